// The main scene: the book (index, axolog and habitats, items log, settings), the shops and the markets.
using System.Linq;
using HyperStore;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

public static partial class MainScene
{
    /// <summary>
    /// Attaches a LanguageLocalize to the object at path, pointed at that object's own text and the
    /// given text id.
    /// </summary>
    static void Label(string path, string id)
    {
        var label = Add<LanguageLocalize>(path);
        label.label = Txt(path);
        label.id = id;
    }

    /// <summary>
    /// Builds the book's index buttons and labels, the Axolog page and habitats, the items log,
    /// settings and the rate prompt.
    /// </summary>
    static void Book()
    {
        Btn("Canvas/Book/Index/Axolog", canvas.OpenAxolog);
        Label("Canvas/Book/Index/Axolog/Label", "Index_0");
        Btn("Canvas/Book/Index/FoodMarket", canvas.OpenFoodMarket);
        Label("Canvas/Book/Index/FoodMarket/Label", "Market_1");
        Btn("Canvas/Book/Index/EggMarket", canvas.OpenEggMarket);
        Label("Canvas/Book/Index/EggMarket/Label", "Market_2");
        Btn("Canvas/Book/Index/HatMarket", canvas.OpenBoutique);
        Label("Canvas/Book/Index/HatMarket/Label", "Market_3");
        Btn("Canvas/Book/Index/Shop", canvas.OpenShop);
        Label("Canvas/Book/Index/Shop/Label", "Index_3");
        // CloseAllBookPages runs first in each of these buttons. Only then is the chosen page
        // shown.
        Btn("Canvas/Book/Index/Settings", canvas.CloseAllBookPages, () => canvas.settings.SetActive(true));
        // The Items button also calls ChangeText on a ChangeTextLocalizedUI added to the button
        // itself, as the third step.
        Btn("Canvas/Book/Index/Items", canvas.CloseAllBookPages, () => canvas.itemsLog.SetActive(true), Add<ChangeTextLocalizedUI>("Canvas/Book/Index/Items").ChangeText);
        Btn("Canvas/Book/Index/SerpentPath", canvas.CloseAllBookPages, canvas.snakePath.Open);

        // Axolog: its index, a page of the items it knows, and the habitats.
        var page = Add<AxologPage>("Canvas/Book/Axolog/Page");
        // The description loader shares its object with the page, and its box starts hidden.
        var description = Add<LoadItemDescription>("Canvas/Book/Axolog/Page");
        description.descriptionBox = Off("Canvas/Book/Axolog/Page/Description");
        description.description = Txt("Canvas/Book/Axolog/Page/Description/Text");
        Btn("Canvas/Book/Axolog/Page/Description", () => description.descriptionBox.SetActive(false));
        // Six slots. A tap reads the slot's itemID at tap time, so the description follows
        // whatever item the slot holds after page changes.
        page._slots = Many(6, i => Slot("Canvas/Book/Axolog/Page/Slot" + i, s => description.OnTap(s.itemID)));
        Btn("Canvas/Book/Axolog/Page/Next", page.MoveNextPage);
        Btn("Canvas/Book/Axolog/Page/Previous", page.MovePreviousPage);
        canvas.axologPage.SetActive(false);
        // The Items entry hides the index, shows the page, then draws page 0, so the page always
        // opens on its first page.
        Btn("Canvas/Book/Axolog/Index/Items", () => { canvas.axologIndex.SetActive(false); canvas.axologPage.SetActive(true); page.DrawItemsOnPage(0); });
        GameObject habitatScreen = Off("Canvas/Book/Axolog/Habitat");
        Btn("Canvas/Book/Axolog/Index/Habitats", () => { canvas.axologIndex.SetActive(false); habitatScreen.SetActive(true); });
        // This call on the same path as the Axolog index entry above hides the habitat screen, so
        // reopening Axolog does not leave it showing.
        Btn("Canvas/Book/Index/Axolog", () => habitatScreen.SetActive(false));
        var habitats = Add<HabitatUI>("Canvas/Book/Axolog/Habitat");
        // Three habitats, each with as many slots as HabitatController.GetHabitatLength returns
        // for its id. Only habitat 0 starts active.
        habitats.habitats = Many(3, h =>
        {
            string at = "Canvas/Book/Axolog/Habitat/Habitat" + h;
            var habitat = Add<HabitatObject>(at);
            habitat.HabitatId = h;
            // The level list is an empty array, not null.
            habitat.LevelPairs = new HabitatLevelList[0];
            habitat.BGParent = Go(at + "/Background").transform;
            habitat.axolots = Many(HabitatController.GetHabitatLength(h), i =>
            {
                var slot = Add<HabitatAxolotl>(at + "/Slot" + i);
                Img(at + "/Slot" + i, "HabitatSlot");
                slot.group = Add<CanvasGroup>(at + "/Slot" + i);
                slot.LockedSprite = S("Lock");
                slot.face = Img(at + "/Slot" + i + "/Face", "Face");
                slot.swaper = Add<SpriteSwaper>(at + "/Slot" + i + "/Face");
                Set(slot.swaper, "imageRenderer", slot.face);
                // Each face swaps between two sprites, Face0 and Face1.
                slot.swaper.sprites = Assets.Sprites("Face", 2);
                return slot;
            });
            if (h > 0) habitat.gameObject.SetActive(false);
            var button = Add<HabitatButton>("Canvas/Book/Axolog/Habitat/Button" + h);
            button.habitat = habitats;
            // h is the lambda's parameter, so each button passes its own habitat index.
            Btn("Canvas/Book/Axolog/Habitat/Button" + h, () => button.OnTap(h));
            return habitat.gameObject;
        });

        // Items log: the treasures, by pages, and the selected one's description.
        var log = Add<ItemLog>("Canvas/Book/ItemsLog");
        log.mainPage = Add<ItemPage>("Canvas/Book/ItemsLog/Page");
        // Nine slots, each calling its own OnTap through the slot Slot passes back.
        log.mainPage._slots = Many(9, i => Slot("Canvas/Book/ItemsLog/Page/Slot" + i, s => s.OnTap()));
        log.SelectedSprite = S("DotSelected");
        log.UnselectedSprite = S("Dot");
        log.selectedRenderer = Img("Canvas/Book/ItemsLog/Selected", "Empty");
        log.selectedDescription = Txt("Canvas/Book/ItemsLog/Description");
        // Seven page dots.
        Set(log, "dots", Many(7, i => Img("Canvas/Book/ItemsLog/Dots/Dot" + i, "Dot")));
        Btn("Canvas/Book/ItemsLog/Next", log.MovePagesForward);
        Btn("Canvas/Book/ItemsLog/Previous", log.MovePagesBackward);

        // Settings: volume, notifications and the language.
        var settings = Add<Settings>("Canvas/Book/Settings");
        Label("Canvas/Book/Settings/Title", "Settings_0");
        settings.VolumeSlider = Add<Slider>("Canvas/Book/Settings/Volume");
        ((RectTransform)settings.VolumeSlider.transform).sizeDelta = new Vector2(8, 1);
        // The slider's new value is dropped, so SetVolume gets nothing from the event but the
        // call. The toggle below works the same way.
        settings.VolumeSlider.onValueChanged.AddListener(v => settings.SetVolume());
        settings.NotificationToggle = Add<Toggle>("Canvas/Book/Settings/Notifications");
        settings.NotificationToggle.onValueChanged.AddListener(v => settings.ToggleNotification());
        settings.flag = Img("Canvas/Book/Settings/Flag", "FlagEnglish");
        settings.englishFlag = S("FlagEnglish");
        settings.languageText = Txt("Canvas/Book/Settings/Language");
        settings.languagesTexts = new TextMeshProUGUI[0];
        // Ten languages, each paired with its name in its own language. The flag sprite is "Flag"
        // plus the enum name, for example FlagSpanish.
        settings.allFlags = new[] { (SystemLanguage.English, "English"), (SystemLanguage.Spanish, "Español"), (SystemLanguage.French, "Français"), (SystemLanguage.German, "Deutsch"),
            (SystemLanguage.Italian, "Italiano"), (SystemLanguage.Portuguese, "Português"), (SystemLanguage.Russian, "Русский"), (SystemLanguage.Japanese, "日本語"),
            (SystemLanguage.Korean, "한국어"), (SystemLanguage.Thai, "ไทย") }
            .Select(l => new languageFlag { language = l.Item1, flag = S("Flag" + l.Item1), languageName = l.Item2 }).ToArray();
        foreach (languageFlag f in settings.allFlags)
        {
            // Each language button is at Languages/ plus the enum name, for example
            // Languages/French, and its image takes that language's flag.
            Btn("Canvas/Book/Settings/Languages/" + f.language).GetComponent<Image>().sprite = f.flag;
            var button = Add<LanguageButton>("Canvas/Book/Settings/Languages/" + f.language);
            button.language = f.language;
            button.isActive = Color.white;
            // An inactive language is shown at half grey, an active one at white.
            button.notActive = new Color(0.5f, 0.5f, 0.5f);
        }

        var rate = Add<RateMe>("Canvas/RateUs");
        // All three answers run their rate call, then hide the prompt.
        Btn("Canvas/RateUs/Rate", rate.Rate, () => canvas.rateUs.SetActive(false));
        Btn("Canvas/RateUs/Dont", rate.DontRate, () => canvas.rateUs.SetActive(false));
        Btn("Canvas/RateUs/Later", rate.RemindLater, () => canvas.rateUs.SetActive(false));
    }

    /// <summary>
    /// Adds an ItemSlot at path with an Empty image and a button that hands the slot itself to
    /// onTap. Callers therefore read the slot's current state on each tap rather than a value
    /// captured at build time.
    /// </summary>
    static ItemSlot Slot(string path, System.Action<ItemSlot> onTap)
    {
        var slot = Add<ItemSlot>(path);
        slot.display = Img(path, "Empty");
        slot.button = Btn(path, () => onTap(slot));
        return slot;
    }

    /// <summary>
    /// Builds the currency shop, the food, hat and egg markets, the colour window, and the chest
    /// slots with their purchaser and pop-up.
    /// </summary>
    static void Shops()
    {
        var store = Add<StoreUI>("Canvas/Book/Shop");
        // One product entry per store product, indexed as in Assets.Register, where each index
        // also selects the title and price.
        for (int i = 0; i < HyperStoreManager._products.Length; i++)
        {
            var product = Add<StoreProduct>("Canvas/Book/Shop/Product" + i);
            product.index = i;
            product.text = Txt("Canvas/Book/Shop/Product" + i + "/Price");
            Btn("Canvas/Book/Shop/Product" + i, product.BuyProductID);
        }
        var gems = Add<GemShop>("Canvas/Book/Shop/Exchange");
        Btn("Canvas/Book/Shop/Exchange/PearlToCoins", gems.ChangeGemsToCoins);
        Btn("Canvas/Book/Shop/Exchange/CoinsToPearl", gems.ChangeCoinsToGems);
        // The quick exchange passes the Exchange object's transform to the store.
        Btn("Canvas/Book/Shop/Exchange/QuickPearlToCoins", () => store.TransformGemsToCoins(Go("Canvas/Book/Shop/Exchange").transform));
        var deal = Add<StoreButtonUI>("Canvas/Book/Shop/Deal");
        // Index 4 in Assets' product arrays is the first "Special deal", priced "$1.99".
        deal.index = 4;
        Btn("Canvas/Book/Shop/Deal", () => store.TriggerTestStorePurcaseGems(deal));

        // One input module is shared: it is passed to every Market call and set as each market's
        // system.
        StandaloneInputModule input = Add<StandaloneInputModule>("EventSystem");
        var foods = Add<FoodMarket>("Canvas/Book/FoodMarket");
        // Three menu slots at -3 + 3i, that is -3, 0 and 3. Food is dropped onto them, a tap
        // unequips, and the automatic menu manager gets the same array.
        foods.MenuSlots = Many(3, i =>
        {
            Go("Canvas/Book/FoodMarket/Menu/Slot" + i, -3 + 3 * i, -7);
            var slot = Add<FoodMenuSlot>("Canvas/Book/FoodMarket/Menu/Slot" + i);
            slot.id = i;
            slot.FoodRenderer = Img("Canvas/Book/FoodMarket/Menu/Slot" + i + "/Food", "Empty");
            Btn("Canvas/Book/FoodMarket/Menu/Slot" + i, slot.UnequipFood);
            On("Canvas/Book/FoodMarket/Menu/Slot" + i, EventTriggerType.Drop, slot.Drop);
            return slot;
        });
        Add<AutomaticFoodMenuManager>("Canvas/Book/FoodMarket").allMySlots = foods.MenuSlots;
        // Eight slots by arithmetic: i % 4 gives -3, -1, 1 and 3, and i / 4 gives 4 then 1. Slot
        // 5, for example, gets -1 and 1.
        foods.slots = Many(8, i =>
        {
            Go("Canvas/Book/FoodMarket/Slots/Slot" + i, -3 + 2 * (i % 4), 4 - 3 * (i / 4));
            var slot = Add<FoodMarketSlot>("Canvas/Book/FoodMarket/Slots/Slot" + i);
            slot.foodRenderer = Img("Canvas/Book/FoodMarket/Slots/Slot" + i, "Empty");
            slot.Lock = Go("Canvas/Book/FoodMarket/Slots/Slot" + i + "/Lock");
            slot.LockedColor = Color.black;
            Btn("Canvas/Book/FoodMarket/Slots/Slot" + i, slot.OnTap);
            On("Canvas/Book/FoodMarket/Slots/Slot" + i, EventTriggerType.BeginDrag, slot.StartDrag);
            On("Canvas/Book/FoodMarket/Slots/Slot" + i, EventTriggerType.EndDrag, slot.EndDrag);
            return slot;
        });
        foods.PurchaseFoodButton = Btn("Canvas/Book/FoodMarket/Purchase", foods.TryPurchaseNewFood).gameObject;
        // Market fills seven fields through out parameters. The label reads 250 and the currency
        // is Coin because the path ends in FoodMarket.
        Market("Canvas/Book/FoodMarket", input, out foods.newFoodBfdRenderer, out foods.ChefAnimator, out foods.dragObject, out foods.freeTXT, out foods.priceTXT, out foods.coinForPrice, out foods.raycastBlocker, "250");
        foods.system = input;
        foods.pages = Many(3, i => Img("Canvas/Book/FoodMarket/Pages/Page" + i, "Dot"));
        foods.SelectedSprite = S("DotSelected");
        foods.UnselectedSprite = S("Dot");
        Btn("Canvas/Book/FoodMarket/Next", foods.MoveNextPage);
        Btn("Canvas/Book/FoodMarket/Previous", foods.MovePreviousPage);

        var hats = Add<HatMarket>("Canvas/Book/HatMarket");
        Go("Canvas/Book/HatMarket/Equipped", 0, -7);
        var equipped = Add<HatsEquipedSlot>("Canvas/Book/HatMarket/Equipped");
        equipped.HatRenderer = Img("Canvas/Book/HatMarket/Equipped/Hat", "Empty");
        equipped.crossToUnequip = Btn("Canvas/Book/HatMarket/Equipped/Unequip", hats.UnequipHat).gameObject;
        On("Canvas/Book/HatMarket/Equipped", EventTriggerType.Drop, equipped.Drop);
        // The hat market's only menu slot is the equipped hat, which takes drops and has an
        // unequip cross.
        hats.MenuSlots = new[] { equipped };
        hats.slots = Many(8, i =>
        {
            Go("Canvas/Book/HatMarket/Slots/Slot" + i, -3 + 2 * (i % 4), 4 - 3 * (i / 4));
            var slot = Add<HatsMarketSlot>("Canvas/Book/HatMarket/Slots/Slot" + i);
            slot.hatRenderer = Img("Canvas/Book/HatMarket/Slots/Slot" + i, "Empty");
            slot.Lock = Go("Canvas/Book/HatMarket/Slots/Slot" + i + "/Lock");
            slot.LockedColor = Color.black;
            // invisibleColor is white with alpha 0.
            slot.invisibleColor = new Color(1, 1, 1, 0);
            Btn("Canvas/Book/HatMarket/Slots/Slot" + i, slot.OnTap);
            On("Canvas/Book/HatMarket/Slots/Slot" + i, EventTriggerType.BeginDrag, slot.StartDrag);
            On("Canvas/Book/HatMarket/Slots/Slot" + i, EventTriggerType.EndDrag, slot.EndDrag);
            return slot;
        });
        hats.PurchaseHatButton = Btn("Canvas/Book/HatMarket/Purchase", hats.TryPurchaseNewHat).gameObject;
        // The hat price label reads 2 with a Pearl icon, since the path does not end in
        // FoodMarket.
        Market("Canvas/Book/HatMarket", input, out hats.newHatBfdRenderer, out hats.ChefAnimator, out hats.dragObject, out hats.freeTXT, out hats.priceTXT, out hats.coinForPrice, out hats.raycastBlocker, "2");
        hats.system = input;
        hats.pages = Many(5, i => Img("Canvas/Book/HatMarket/Pages/Page" + i, "Dot"));
        hats.SelectedSprite = S("DotSelected");
        hats.UnselectedSprite = S("Dot");
        Btn("Canvas/Book/HatMarket/Next", hats.MoveNextPage);
        Btn("Canvas/Book/HatMarket/Previous", hats.MovePreviousPage);

        var eggs = Add<EggsGroupMarket>("Canvas/Book/EggMarket");
        // Two egg pages of eight slots each, and both pages start inactive.
        eggs.pages = Many(2, p =>
        {
            var eggPage = Add<EggsGroupPage>("Canvas/Book/EggMarket/Page" + p);
            eggPage.slots = Many(8, i =>
            {
                string at = "Canvas/Book/EggMarket/Page" + p + "/Slot" + i;
                var slot = Add<EggsGroupMarketSlot>(at);
                slot.eggGroupRenderer = Img(at, "Empty");
                slot.Lock = Go(at + "/Lock");
                slot.LockedColor = Color.black;
                slot.LockedEgg = S("LockedEgg");
                return slot;
            });
            eggPage.gameObject.SetActive(false);
            return eggPage;
        });
        eggs.PurchaseEggGroupButton = Btn("Canvas/Book/EggMarket/Purchase", eggs.TryPurchase).gameObject;
        // The egg price label reads 20 with a Pearl icon.
        Market("Canvas/Book/EggMarket", input, out eggs.newEggBfdRenderer, out eggs.ChefAnimator, out eggs.dragObject, out eggs.freeTXT, out eggs.priceTXT, out eggs.coinForPrice, out eggs.raycastBlocker, "20");
        eggs.system = input;
        eggs.PageNodes = Many(2, i => Go("Canvas/Book/EggMarket/Nodes/Node" + i).transform);
        // The node mark is built under node 0, so it starts on the first page's node.
        eggs.currentNodeMark = Img("Canvas/Book/EggMarket/Nodes/Node0/Mark", "DotSelected").transform;
        eggs.gashaponMngr = Add<GashaponManager>("Canvas/Gacha");
        Btn("Canvas/Book/EggMarket/Next", eggs.MoveNextPage);
        Btn("Canvas/Book/EggMarket/Previous", eggs.MovePreviousPage);

        // The colour change window, opened from the evolution bar's face.
        var colours = Add<ChangeColorWindow>("Canvas/ColorWindow");
        // Three brushes, each with a price label and a lock built inactive.
        colours.slots = Many(3, i =>
        {
            string at = "Canvas/ColorWindow/Slots/Slot" + i;
            var brush = Add<BrushSlot>(at);
            brush.brushRenderer = Img(at + "/Brush", "Empty");
            brush.priceLabel = Txt(at + "/Price");
            brush.Lock = Off(at + "/Lock");
            brush.LockedColor = Color.black;
            Btn(at, brush.OnBrushTap);
            return brush;
        });
        Btn("Canvas/ColorWindow/Close", colours.Disable);
        colours.gameObject.SetActive(false);
        // The window is opened from the evolution bar's colour button and closed with Disable.
        Btn("Canvas/Main/Upper/EvoBar/ColorButton", colours.Trigger);

        // The chests: three slots, the purchase of a locked one, and the pop-up of what can be done.
        var purchaser = Add<ChestPurchaser>("Canvas/ChestPurchaser");
        Btn("Canvas/ChestPurchaser/Confirm", purchaser.ConfirmPurchase);
        Btn("Canvas/ChestPurchaser/Cancel", purchaser.Close);
        purchaser.gameObject.SetActive(false);
        var popUp = Add<PopUpChest>("Canvas/ChestPopUp");
        // Three chest slots, each with its id and the shared purchaser.
        popUp.slots = Many(3, i =>
        {
            var slot = Add<ChestSlot>("Canvas/Main/Chests/Slot" + i);
            slot.id = i;
            slot.purchaser = purchaser;
            Btn("Canvas/Main/Chests/Slot" + i, slot.OnTap);
            return slot;
        });
        popUp.OpenButton = Btn("Canvas/ChestPopUp/Open", popUp.TryOpenSlot);
        popUp.TriggerButton = Btn("Canvas/ChestPopUp/Trigger", popUp.TryTriggerSlot);
        // Of the three pop-up actions, only Trigger starts hidden. Open and Unlock stay active.
        popUp.TriggerButton.gameObject.SetActive(false);
        popUp.UnlockButton = Btn("Canvas/ChestPopUp/Unlock", popUp.TryUnlockSlot);
        Btn("Canvas/ChestPopUp/Close", popUp.Disable);
        popUp.gameObject.SetActive(false);
        // The Open button only activates the pop-up.
        Btn("Canvas/Main/Chests/Open", () => popUp.gameObject.SetActive(true));
    }

    /// <summary>
    /// Builds the parts every market shares and returns them through out parameters. cost only sets
    /// the price label's text. at must be the market's own root, since every child path and the
    /// coin-or-pearl choice come from it.
    /// </summary>
    static void Market(string at, StandaloneInputModule input, out Image bfd, out Animator chef, out Image drag, out GameObject free, out GameObject price, out GameObject coin, out GameObject blocker, string cost)
    {
        bfd = Img(at + "/New", "Empty");
        chef = Add<Animator>(at + "/Chef");
        drag = Img(at + "/Drag", "Empty");
        // The drag image starts inactive.
        drag.gameObject.SetActive(false);
        free = Txt(at + "/Purchase/Free", "FREE").gameObject;
        price = Txt(at + "/Purchase/Price", cost).gameObject;
        // Only paths ending in FoodMarket show Coin. Every other market shows Pearl.
        coin = Img(at + "/Purchase/Currency", at.EndsWith("FoodMarket") ? "Coin" : "Pearl").gameObject;
        blocker = Off(at + "/RaycastBlocker");
    }
}
