// Book, shops and settings: each flow played from the example start, and the rules they rest on.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays a newline-separated command script (click, show, wait, drag, pause, resume) from
/// a prepared Save through Play.Run, or through InProcess.Run when a step must be code passed as an
/// Action, and then asserts on the printed output and on the prefs left behind. Prices and exchange
/// rates are not constants here; they appear only in the arithmetic of the coin and gem assertions.
/// </summary>
public class BookTests
{
    /// <summary>
    /// Ends in a newline so further commands can be appended directly; InProcess.Run takes one
    /// command per argument, so the drag test passes it through Trim().
    /// </summary>
    const string Book = "click Canvas/Main/Upper/BookButton\n";
    /// <summary>
    /// Every test that ends with this first clicks a purchase after its currency has run low, then
    /// expects the header to read "Shop", which shows where an unaffordable purchase leads.
    /// </summary>
    const string Shop = "show Canvas/Book/Header";

    /// <summary>
    /// Builds a finished save with GEMS_AMMOUNT_ set and the given coins; Gems(1, 600) starts with
    /// 1 gem and 600 coins.
    /// </summary>
    static Save Gems(int gems, int coins = 0) => Save.Done(coins: coins).Set("GEMS_AMMOUNT_", gems);
    /// <summary>
    /// Owned items are stored as one pref per item under a shared prefix, such as "AxolFood_" plus
    /// the food id, so counting keys by prefix counts the items owned after the run.
    /// </summary>
    static int Keys(Played run, string prefix) => run.Prefs.Keys.Count(k => k.StartsWith(prefix));

    [Fact]
    public void BookShowsItsIndexAxologAndItemsLogWithTheSelectedItemsDescription()
    {
        // The save owns items 1 and 13 only. The assertions check the index labels, the Axolog
        // page after Previous, and an items log on its next page where item 13 is selected with
        // its description.
        Played run = Play.Run(Book + "show Canvas/Book\nclick Canvas/Book/Index/Axolog\nshow Canvas/Book/Header\nclick Canvas/Book/Axolog/Index/Items\n"
            + "click Canvas/Book/Axolog/Page/Slot1\nshow Canvas/Book/Axolog/Page/Description\nclick Canvas/Book/Axolog/Page/Previous\nshow Canvas/Book/Axolog/Page\nclick Canvas/Book/Back\nclick Canvas/Book/Index/Items\n"
            + "click Canvas/Book/ItemsLog/Next\nclick Canvas/Book/ItemsLog/Page/Slot4\nshow Canvas/Book/ItemsLog\nclick Canvas/Book/Close\nshow Canvas/Main/Upper",
            Save.Done().Set("ITEM_0_1", 1).Set("ITEM_0_13", 1));
        Assert.Contains("Canvas/Book/Header text=\"Index\"", run.After("show Canvas/Book"));
        Assert.Contains("Canvas/Book/Index/Shop/Label text=\"Shop\"", run.After("show Canvas/Book"));
        Assert.Contains("text=\"Axolog\"", run.After("show Canvas/Book/Header"));
        Assert.Contains("text=\"Humans use these to straighten their hair out.\"", run.After("show Canvas/Book/Axolog/Page/Description"));
        Assert.Contains("Page/Slot5 image=Item_59", run.After("show Canvas/Book/Axolog/Page"));
        string log = run.After("show Canvas/Book/ItemsLog");
        Assert.Contains("Selected image=Item_13", log);
        Assert.Contains("Description text=\"Keeps my eyes moist.\"", log);
        Assert.Contains("Dot1 image=DotSelected", log);
        // The save has no ITEM_0_12 key, and its slot is expected black and not interactable,
        // unlike the selected and owned item 13.
        Assert.Contains("Slot3 image=Item_12 color=RGBA(0.000, 0.000, 0.000, 1.000) [button, not interactable]", log);
        // Closing the book must leave the main screen's book button active and clickable again.
        Assert.Contains("BookButton image=BookButton [button]", run.After("show Canvas/Main/Upper"));
    }

    [Fact]
    public void FoodMarketGivesTheFirstFoodThenSellsOneFor250AndEquipsByTap()
    {
        // With 260 coins, two purchases add foods and 10 coins remain, so the first costs nothing
        // and the second 250; the third purchase click cannot be paid and leads to the shop.
        Played run = Play.Run(Book + "click Canvas/Book/Index/FoodMarket\nclick Canvas/Book/FoodMarket/Purchase\nwait 4\nclick Canvas/Book/FoodMarket/Slots/Slot1\n"
            + "click Canvas/Book/FoodMarket/Purchase\nwait 4\nclick Canvas/Book/FoodMarket/Menu/Slot0\nshow Canvas/Book/FoodMarket/Menu\nclick Canvas/Book/FoodMarket/Purchase\n" + Shop,
            Save.Done(coins: 260));
        Assert.Equal(10, run.Int("MONEY_AMMOUNT_"));
        Assert.Equal(2, Keys(run, "AxolFood_"));
        // Tapping Menu/Slot0 stores -1 in SlotFood_0, while SlotFood_1 must name a food that has
        // its own AxolFood_ key and whose image the menu shows.
        Assert.Equal(-1, run.Int("SlotFood_0"));
        Assert.True(run.Prefs.ContainsKey("AxolFood_" + run.Int("SlotFood_1")));
        Assert.Contains("Menu/Slot1/Food image=Food_" + run.Int("SlotFood_1"), run.After("show Canvas/Book/FoodMarket/Menu"));
        Assert.Contains("text=\"Shop\"", run.After(Shop));
    }

    [Fact]
    public void HatBoutiqueSellsAHatFor2GemsAndThePetWearsTheEquippedHat()
    {
        // AxolHat_0 is already owned, so this purchase is priced rather than free: 3 gems minus 2
        // leave 1, and the later purchase click with 1 gem goes to the shop. Two AxolHat_ keys are
        // expected: the preset hat and the bought one.
        Played run = Play.Run(Book + "click Canvas/Book/Index/HatMarket\nclick Canvas/Book/HatMarket/Slots/Slot0\nshow Pet/Skins/Adult\n"
            + "click Canvas/Book/HatMarket/Purchase\nwait 4\nclick Canvas/Book/HatMarket/Equipped/Unequip\nshow Pet/Skins/Adult/Hat\nclick Canvas/Book/HatMarket/Purchase\n" + Shop,
            Gems(3).Set("AxolHat_0", 1));
        Assert.Contains("Hat sprite=Hat_0", run.After("show Pet/Skins/Adult"));
        Assert.Contains("Hat sprite=Empty", run.After("show Pet/Skins/Adult/Hat"));
        Assert.Equal(1, run.Int("GEMS_AMMOUNT_"));
        Assert.Equal(2, Keys(run, "AxolHat_"));
        // After Unequip the pet's hat sprite is Empty and CurrentHat_0 holds -99, not a hat id.
        Assert.Equal(-99, run.Int("CurrentHat_0"));
        Assert.Contains("text=\"Shop\"", run.After(Shop));
    }

    [Fact]
    public void DraggingAnOwnedFoodOrHatOntoAMenuSlotEquipsItWhileALockedOneDragsNothing()
    {
        // Filled by the Action during the run, because the drag image's and the target slot's
        // positions exist only while the scene is live; they are compared after the run.
        Vector3 image = default, target = default;
        // Owned food 3 starts in menu slot 1 and hat 2 is owned. Food 2 has no AxolFood_ key, and
        // dragging Slots/Slot2 onto Menu/Slot0 is expected to leave Food_0 there.
        Played run = InProcess.Run(Save.Done().Set("AxolFood_3", 1).Set("SlotFood_1", 3).Set("AxolHat_2", 1), Book.Trim(), "click Canvas/Book/Index/FoodMarket",
            "drag Canvas/Book/FoodMarket/Slots/Slot1 Canvas/Book/FoodMarket/Menu/Slot2",
            (Action)(() => (image, target) = (Program.Find("Canvas/Book/FoodMarket/Drag").transform.position, Program.Find("Canvas/Book/FoodMarket/Menu/Slot2").transform.position)),
            "drag Canvas/Book/FoodMarket/Slots/Slot2 Canvas/Book/FoodMarket/Menu/Slot0", "show Canvas/Book/FoodMarket/Menu", "click Canvas/Book/Back", "click Canvas/Book/Index/HatMarket",
            "drag Canvas/Book/HatMarket/Slots/Slot0 Canvas/Book/HatMarket/Equipped", "show Pet/Skins/Adult/Hat");
        string menu = run.After("show Canvas/Book/FoodMarket/Menu");
        // The trailing newline pins the image to exactly Food_0; "Menu/Slot1/Food" followed by a
        // newline has no image at all, because its food moved to slot 2 and SlotFood_1 became -1.
        Assert.Contains("Menu/Slot0/Food image=Food_0\n", menu);
        Assert.Contains("Menu/Slot1/Food\n", menu);
        Assert.Contains("Menu/Slot2/Food image=Food_3", menu);
        // The Vector3 values convert to Vector2, dropping z, and their distance must be 0 to three
        // decimals, so the drag image sits on Menu/Slot2 at that moment.
        Assert.Equal(0, Vector2.Distance(target, image), 3);
        Assert.Contains("Hat sprite=Hat_2", run.After("show Pet/Skins/Adult/Hat"));
        Assert.Equal(-1, run.Int("SlotFood_1"));
        Assert.Equal(2, run.Int("CurrentHat_0"));
    }

    [Fact]
    public void EggMarketSellsAnEggGroupFor20GemsAndTurnsPages()
    {
        // EggGroup_3 is owned and 20 gems buy one more group, leaving 0; the next purchase click
        // then leads to the shop.
        Played run = Play.Run(Book + "click Canvas/Book/Index/EggMarket\nclick Canvas/Book/EggMarket/Purchase\nwait 4\nshow Canvas/Book/EggMarket/New\n"
            + "click Canvas/Book/EggMarket/Next\nshow Canvas/Book/EggMarket/Nodes\nclick Canvas/Book/EggMarket/Purchase\n" + Shop, Gems(20).Set("EggGroup_3", 1));
        Assert.Equal(0, run.Int("GEMS_AMMOUNT_"));
        Assert.Equal(2, Keys(run, "EggGroup_"));
        // The new key is the EggGroup_ key other than the preset one; Substring(9) strips the nine
        // characters of "EggGroup_", and the number left is cast to eRaces to build the expected
        // image name.
        string egg = run.Prefs.Keys.Single(k => k.StartsWith("EggGroup_") && k != "EggGroup_3").Substring(9);
        Assert.Contains("image=EggGroup_" + (eRaces)int.Parse(egg), run.After("show Canvas/Book/EggMarket/New"));
        Assert.Contains("Node1/Mark image=DotSelected", run.After("show Canvas/Book/EggMarket/Nodes"));
        Assert.Contains("text=\"Shop\"", run.After(Shop));
    }

    [Fact]
    public void ShopExchangesPearlsAndCoinsShowsStorePricesAndARefusedPurchaseGivesNothing()
    {
        const string pearl = "click Canvas/Book/Shop/Exchange/PearlToCoins\nwait 3\n", coins = "click Canvas/Book/Shop/Exchange/CoinsToPearl\n";
        Played run = Play.Run(Book + "click Canvas/Book/Index/Shop\nwait 0.5\nshow Canvas/Book/Shop\n" + pearl + pearl + coins + coins
            + "click Canvas/Book/Shop/Product3\nclick Canvas/Book/Shop/Deal\nwait 3", Gems(1, 600));
        Assert.Contains("Product0/Price text=\"$0.99\"", run.After("show Canvas/Book/Shop"));
        Assert.Contains("Product3/Price text=\"$9.99\"", run.After("show Canvas/Book/Shop"));
        // Without approval the billing console refuses each purchase, so neither the Product3 pack
        // nor the deal adds currency; the totals below come from the exchanges alone.
        Assert.Contains("billing: purchase of gems_150_coins_3000 refused (unpaid)", run.After("click Canvas/Book/Shop/Product3"));
        Assert.Contains("billing: purchase of special_deal_0 refused (unpaid)", run.After("click Canvas/Book/Shop/Deal"));
        // Read with the chest test, where 500 coins become one pearl, the totals fit one pearl
        // trading for 300 coins: 600 + 300 = 900 with 0 pearls, the second PearlToCoins has no
        // pearl to trade, 900 - 500 = 400 with 1 pearl, and the second CoinsToPearl cannot pay
        // another 500.
        Assert.Equal(400, run.Int("MONEY_AMMOUNT_"));
        Assert.Equal(1, run.Int("GEMS_AMMOUNT_"));
    }

    [Fact]
    public void AMarketsFirstItemIsFreeAndTheNextHasAPrice()
    {
        const string at = "Canvas/Book/HatMarket/Purchase";
        // No hat is owned, so the Purchase button shows a FREE label and no Price child; after the
        // free purchase a price appears, and the next click, with no gems, leads to the shop.
        Played run = Play.Run(Book + "click Canvas/Book/Index/HatMarket\nshow " + at + "\nclick " + at + "\nwait 4\nshow " + at + "/Price\nclick " + at + "\n" + Shop, Save.Done());
        Assert.Contains("Free text=\"FREE\"", run.After("show " + at));
        Assert.DoesNotContain("Price", run.After("show " + at));
        Assert.Contains("Price text=", run.After("show " + at + "/Price"));
        Assert.Equal(1, Keys(run, "AxolHat_"));
        Assert.Contains("text=\"Shop\"", run.After(Shop));
    }

    [Fact]
    public void AMarketUnlocksOnlyWhatIsLockedAndHidesItsPurchaseWhenAllAreOwned()
    {
        const string at = "Canvas/Book/FoodMarket/Purchase";
        Save save = Save.Done(coins: 250);
        // The loop covers 1 to TotalFoods - 1 but skips 5, so AxolFood_5 is the key left out; the
        // purchase must unlock that food, spend all 250 coins, and then hide the Purchase button.
        for (int i = 1; i < FoodDataManager.TotalFoods; i++) if (i != 5) save.Set("AxolFood_" + i, 1);
        Played run = Play.Run(Book + "click Canvas/Book/Index/FoodMarket\nclick " + at + "\nwait 4\nshow " + at, save);
        Assert.Equal(1, run.Int("AxolFood_5"));
        Assert.Equal(0, run.Int("MONEY_AMMOUNT_"));
        Assert.Contains("(" + at + " is not active)", run.After("show " + at));
    }

    [Fact]
    public void PaidPurchasesGiveTheirProductsRewards()
    {
        // Each approve call comes right before a purchase click so that click is paid; without it
        // the billing console refuses, as in the exchange test.
        Action approve = UnityEngine.Purchasing.StoreConsole.ApproveNextPurchaseForTest;
        Played run = InProcess.Run(Save.Done(), "click Canvas/Main/Upper/BookButton", "click Canvas/Book/Index/Shop", "wait 0.5", "click Canvas/Book/Close",
            "click Canvas/Main/Lower/PlayButton", "click Canvas/Back", "click Canvas/Main/Upper/BookButton", "click Canvas/Book/Index/Shop", "wait 0.5",
            approve, "click Canvas/Book/Shop/Product0", "wait 3", approve, "click Canvas/Book/Shop/Product3", "wait 3", approve, "click Canvas/Book/Shop/Deal", "wait 1");
        Assert.Contains("billing: purchase of gems_20 paid", run.Output);
        Assert.Contains("analytics: FirstPurchase", run.Output);
        // 20 gems from gems_20, 150 gems and 3000 coins from gems_150_coins_3000, and the
        // remaining 1 gem from the deal.
        Assert.Equal(20 + 150 + 1, run.Int("GEMS_AMMOUNT_"));
        Assert.Equal(3000, run.Int("MONEY_AMMOUNT_"));
    }

    [Fact]
    public void CurrencyLabelsAreZeroPaddedAndFollowEveryChange()
    {
        Played run = Play.Run("show Canvas/Money\n" + Book + "click Canvas/Book/Index/Shop\nclick Canvas/Book/Shop/Exchange/QuickPearlToCoins\nclick Canvas/Book/Close\nshow Canvas/Money/Coins\nshow Canvas/Money/Gems", Gems(42, 7));
        // Labels pad to three digits: 7 reads "007" and 42 reads "042"; one QuickPearlToCoins
        // trade then shows 7 + 300 = "307" and 42 - 1 = "041".
        Assert.Contains("Coins text=\"007\"", run.After("show Canvas/Money"));
        Assert.Contains("Gems text=\"042\"", run.After("show Canvas/Money"));
        Assert.Contains("text=\"307\"", run.After("show Canvas/Money/Coins"));
        Assert.Contains("text=\"041\"", run.After("show Canvas/Money/Gems"));
    }

    [Fact]
    public void ColourChangeOffersUnlockedColoursAndBuyingOneChangesTheAxolotlsColour()
    {
        // Four colours are unlocked, and Blue_Draco's key carries an ADULT_ part. Buying from slot
        // 0 costs 100 of the 150 coins; the second visit, with 50 left, goes from slot 1 to the
        // shop.
        Played run = Play.Run("click Canvas/Main/Upper/EvoBar/ColorButton\nshow Canvas/ColorWindow\nclick Canvas/ColorWindow/Slots/Slot0\nwait 2\nshow Canvas/Main/Upper/EvoBar/Face\n"
            + "show Canvas/ColorWindow/Slots\nclick Canvas/Main/Upper/EvoBar/ColorButton\nclick Canvas/ColorWindow/Slots/Slot0\nclick Canvas/ColorWindow/Slots/Slot1\nwait 2\n" + Shop,
            Save.Done(coins: 150).Set("COLOR_UNLOCKED_Pink_Simple", 1).Set("COLOR_UNLOCKED_ADULT_Blue_Draco", 1).Set("COLOR_UNLOCKED_Teal_Gem", 1).Set("COLOR_UNLOCKED_Red_Simple", 1));
        string window = run.After("show Canvas/ColorWindow");
        Assert.Contains("Brush image=Blue_Draco_emoji", window);
        Assert.Contains("Brush image=Teal_Gem_emoji", window);
        Assert.Contains("Brush image=Red_Simple_emoji", window);
        // The test does not fix which colour lands in slot 0, so any of the three offered brushes
        // is accepted, but the face emoji must match the colour that was saved.
        var colour = (eAxolType)run.Int("AXOLOTLTYPE_ID_");
        Assert.Contains(colour, new[] { eAxolType.Blue_Draco, eAxolType.Teal_Gem, eAxolType.Red_Simple });
        Assert.Contains("Face image=" + colour + "_emoji", run.After("show Canvas/Main/Upper/EvoBar/Face"));
        Assert.Equal(50, run.Int("MONEY_AMMOUNT_"));
        Assert.Contains("(Canvas/ColorWindow/Slots is not active)", run.After("show Canvas/ColorWindow/Slots"));
        Assert.Contains("text=\"Shop\"", run.After(Shop));
    }

    [Fact]
    public void ChestPopUpFollowsTheSlotStatesAndALockedSlotUnlocksFor5Gems()
    {
        const string unlock = "click Canvas/Main/Chests/Open\nclick Canvas/ChestPopUp/Unlock\nclick Canvas/ChestPurchaser/Confirm\n";
        // Slot 0 holds 4 with a date an hour past; slot 2 is unlocked, holds 7 and has a date an
        // hour ahead. The run opens slot 0's chest and then tries the 5-gem unlock twice.
        Save save = Gems(4, 500).Set("CHEST_SLOT_0", 4).Date("CHEST_SLOT_DATE_0", DateTime.Now.AddHours(-1))
            .Set("CHEST_SLOT_UNLOCKED_2", 1).Set("CHEST_SLOT_2", 7).Date("CHEST_SLOT_DATE_2", DateTime.Now.AddHours(1));
        // The first unlock runs with 4 gems and is followed by a pearl exchange on the shop page;
        // 500 coins become one pearl, making 5, and the second unlock spends them, so both
        // currencies end at 0.
        Played run = Play.Run("click Canvas/Main/Chests/Open\nshow Canvas/ChestPopUp\nclick Canvas/ChestPopUp/Open\nshow Canvas/BFDChest\nclick Canvas/BFDChest/Exit\n" + unlock
            + "click Canvas/Book/Shop/Exchange/CoinsToPearl\nclick Canvas/Book/Close\n" + unlock + "click Canvas/Main/Chests/Open\nshow Canvas/ChestPopUp/Unlock\nshow Canvas/ChestPopUp/Trigger", save);
        string[] confirm = run.All("click Canvas/ChestPurchaser/Confirm");
        // bellStore plays on the first confirm, made with too few gems, and not on the second.
        Assert.Contains("sound: bellStore", confirm[0]);
        Assert.DoesNotContain("bellStore", confirm[1]);
        string first = run.After("show Canvas/ChestPopUp");
        Assert.Contains("ChestPopUp/Open image=Open [button]", first);
        Assert.DoesNotContain("Trigger", first);
        Assert.Contains("ChestPopUp/Unlock image=Unlock [button]", first);
        // The opened chest yields Item_4, matching slot 0's value; afterwards ITEM_0_4 is set and
        // CHEST_SLOT_0 is removed.
        Assert.Contains("Item image=Item_4", run.After("show Canvas/BFDChest"));
        Assert.Contains("Description text=\"An ancient dreidel.\"", run.After("show Canvas/BFDChest"));
        Assert.Contains("[button, not interactable]", run.After("show Canvas/ChestPopUp/Unlock"));
        Assert.Contains("Trigger image=Trigger [button]", run.After("show Canvas/ChestPopUp/Trigger"));
        Assert.Equal((0, 0), (run.Int("GEMS_AMMOUNT_"), run.Int("MONEY_AMMOUNT_")));
        Assert.Equal(1, run.Int("CHEST_SLOT_UNLOCKED_1"));
        Assert.Equal(1, run.Int("ITEM_0_4"));
        Assert.False(run.Prefs.ContainsKey("CHEST_SLOT_0"));
    }

    [Fact]
    public void LanguageButtonChangesLabelsHeaderAndDescriptionsAndSettingsShowItsName()
    {
        // Four languages are chosen in turn and only the last, Spanish, must stick; after Back the
        // index labels and an item description are checked in Spanish too.
        Played run = Play.Run(Book + "click Canvas/Book/Index/Settings\nclick Canvas/Book/Settings/Languages/German\nclick Canvas/Book/Settings/Languages/French\n"
            + "click Canvas/Book/Settings/Languages/Russian\nclick Canvas/Book/Settings/Languages/Spanish\nshow Canvas/Book/Settings\nclick Canvas/Book/Back\n"
            + "show Canvas/Book\nclick Canvas/Book/Index/Items\nclick Canvas/Book/ItemsLog/Page/Slot1\nshow Canvas/Book/ItemsLog/Description", Save.Done().Set("ITEM_0_1", 1));
        string settings = run.After("show Canvas/Book/Settings");
        Assert.Contains("Language text=\"Español\"", settings);
        Assert.Contains("Title text=\"Ajustes\" font=Relay-Bold SDF", settings);
        Assert.Contains("Languages/Spanish image=FlagSpanish [button]", settings);
        // The unselected English flag is dimmed to half grey, while Spanish shows as a plain
        // button.
        Assert.Contains("Languages/English image=FlagEnglish color=RGBA(0.500, 0.500, 0.500, 1.000)", settings);
        Assert.Contains("Header text=\"Índice\"", run.After("show Canvas/Book"));
        Assert.Contains("Shop/Label text=\"Tienda\"", run.After("show Canvas/Book"));
        Assert.Contains("text=\"Usado por humanos para alaciar pelo.\"", run.After("show Canvas/Book/ItemsLog/Description"));
        Assert.Equal((int)SystemLanguage.Spanish, run.Int("SAVED_LANGUAGE"));
    }

    [Theory]
    [InlineData(SystemLanguage.English, "Keeps my eyes moist.", "Shop")]
    [InlineData(SystemLanguage.Spanish, "Mantiene la humedad de los ojos.", "Tienda")]
    [InlineData(SystemLanguage.French, "Pour garder les yeux mouillés.", "Shop")]
    [InlineData(SystemLanguage.Portuguese, "Mantém meus olhos molhados.", "Shop")]
    [InlineData(SystemLanguage.Russian, "Глаза запотели.", "Shop")]
    [InlineData(SystemLanguage.ChineseSimplified, "能让我的眼睛保持湿润。", "Shop")]
    [InlineData(SystemLanguage.ChineseTraditional, "這能讓我的眼睛濕潤。", "Shop")]
    [InlineData(SystemLanguage.Japanese, "目が乾かない。", "Shop")]
    [InlineData(SystemLanguage.German, "Hält meine Augen feucht.", "Shop")]
    [InlineData(SystemLanguage.Italian, "Mantiene gli occhi umidi.", "Shop")]
    [InlineData(SystemLanguage.Korean, "눈을 촉촉하게 지켜줍니다.", "Shop")]
    [InlineData(SystemLanguage.Thai, "ทำให้ตาของฉันชุ่มชื้นอยู่เสมอ", "Shop")]
    public void EachLanguageReadsItsOwnColumn(SystemLanguage language, string item13, string shop)
    {
        // The language is written straight to PlayerPrefs and deleted in finally, so it doesn't
        // carry into other tests that read the same prefs.
        PlayerPrefs.SetInt("SAVED_LANGUAGE", (int)language);
        try
        {
            Assert.Equal(item13, LanguageWizard.GetItemDescription(13, 0));
            // Index_3 is looked up both by its generated row id and by its name string, and the
            // two must agree; of these languages only Spanish translates it.
            Assert.Equal(shop, LanguageWizard.GetGameText(Google2u.Game.rowIds.Index_3));
            Assert.Equal(shop, LanguageWizard.GetGameText("Index_3"));
        }
        finally { PlayerPrefs.DeleteKey("SAVED_LANGUAGE"); }
    }

    [Fact]
    public void SettingsStoreTheVolumeIn005StepsAndTheNotificationsToggle()
    {
        // The slider is dragged to screen point 700, 960, which must store a music level of 0.7 to
        // three decimals.
        Played run = Play.Run(Book + "click Canvas/Book/Index/Settings\ndrag Canvas/Book/Settings/Volume 700 960\nclick Canvas/Book/Settings/Notifications\nshow Canvas/Book/Settings", Save.Done());
        Assert.Contains("Notifications toggle=off", run.After("show Canvas/Book/Settings"));
        Assert.Equal(0.7f, run.Float("MUSIC_LEVEL"), 3);
        Assert.Equal(1, run.Int("NOTIFLOCK"));
    }

    /// <summary>
    /// Each match gives "date time", a badge number and the message; the date is parsed exactly
    /// with the invariant culture and turned into hours from now, so each value falls slightly
    /// short of its scheduled offset by the time since scheduling.
    /// </summary>
    static (double hours, int badge, string text)[] Scheduled(string output) =>
        Regex.Matches(output, @"notification scheduled: (\S+ \S+) badge (\d+): (.*)").Select(m =>
            ((DateTime.ParseExact(m.Groups[1].Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) - DateTime.Now).TotalHours, int.Parse(m.Groups[2].Value), m.Groups[3].Value)).ToArray();

    [Fact]
    public void GoingToTheBackgroundSchedulesTheNotificationsAndComingBackCancelsThem()
    {
        // Pausing with a Full() save must schedule five notifications; resuming must cancel them
        // and clear the badge.
        Played run = Play.Run("pause\nresume", Save.Done().Full());
        var all = Scheduled(run.After("pause"));
        Assert.Equal(new[] { 2, 6, 7, 8, 9 }, all.Select(n => n.badge));
        Assert.InRange(all[0].hours, 1, 2);
        // Past the first, offsets are rounded to whole hours, which absorbs the seconds between
        // scheduling and parsing.
        Assert.Equal(new[] { 23, 48, 120, 168 }, all.Skip(1).Select(n => (int)Math.Round(n.hours)));
        Assert.Contains(all[0].text, new[] { "Your axolotl wants to play with you!", "Your axolotl is waving at you!", "Someone wants a cuddle!", "Your axolotl is bored. Come say hi!", "Your axolotl has a surprise for you!" });
        Assert.Contains("notifications: 5 scheduled cancelled", run.After("resume"));
        Assert.Contains("badge: 0", run.After("resume"));
    }

    [Theory]
    [InlineData(false, 6)]
    [InlineData(true, 0)]
    public void AnExpiredStatAddsTheForgotNotificationAndNotiflockSchedulesNone(bool locked, int count)
    {
        // Without Full() the same pause schedules six, the first being badge 1 five minutes ahead
        // with the care message; with NOTIFLOCK set it schedules none.
        Played run = Play.Run("pause", locked ? Save.Done().Set("NOTIFLOCK", 1) : Save.Done());
        var all = Scheduled(run.Output);
        Assert.Equal(count, all.Length);
        // Stops here when none are scheduled, since all[0] would not exist.
        if (count == 0) return;
        Assert.Equal(1, all[0].badge);
        // hours * 60 gives minutes, compared with 5 at precision 0.
        Assert.Equal(5, all[0].hours * 60, 0);
        Assert.Equal("Your axolotl needs you! Come and take care of it.", all[0].text);
    }

    [Fact]
    public void ShareButtonsShareTheScreenOrARectWithTheLocalizedTextAndGiveCoins()
    {
        Save save = Save.Done().Set("CHEST_SLOT_0", 4).Date("CHEST_SLOT_DATE_0", DateTime.Now.AddHours(-1));
        Played run = Play.Run("click Canvas/Main/Upper/Share\nwait 0.1\nshow Canvas/Main/Lower/LoveButton\nclick Canvas/Main/Chests/Open\nclick Canvas/ChestPopUp/Open\nclick Canvas/BFDChest/Share\nwait 0.2", save);
        // The main share picks one of five captions with a 1080x1920 image; after slot 0's chest
        // is opened, its share uses a fixed caption with an 864x864 image.
        Assert.Matches(@"share: (Look at my cute axolotl!|Meet my axolotl!|My axolotl is the cutest!|Say hi to my axolotl!|What a happy axolotl!) \[image 1080x1920\]", run.After("wait 0.1"));
        Assert.Contains("LoveButton image=LoveButton [button]", run.After("show Canvas/Main/Lower/LoveButton"));
        Assert.Contains("share: My axolotl found a treasure! [image 864x864]", run.After("wait 0.2"));
        // The coin total is asserted as 50 + 15 after both shares.
        Assert.Equal(50 + 15, run.Int("MONEY_AMMOUNT_"));
    }

    [Fact]
    public void ReadyAdsRewardCoinsAndExperienceStickers()
    {
        // Each ready call precedes a step that shows a rewarded video; the Medusa one gets 16
        // seconds of waiting before it is clicked.
        Action ready = HyperAds.MakeAdReadyForTest;
        Played run = InProcess.Run(Save.Done().Full().Set("CanShowXPAD", 1).Set("CanShowMEDUSAD", 1),
            ready, "wait 0.2", "click Canvas/Main/AdBubble", "wait 3", "show Canvas/Money/Coins",
            ready, "wait 2", "click Canvas/Main/XPAdBubble", "wait 10", ready, "wait 16", "click Medusa", "wait 3");
        Assert.Contains("text=\"100\"", run.After("show Canvas/Money/Coins"));
        Assert.Contains("ads: rewarded video shown (getotherReward)", run.After("click Canvas/Main/XPAdBubble"));
        // The XP ad spawns ten stickers, each playing expSpawn, and after the wait EXPERIENCE_
        // must be 10.
        Assert.Equal(10, Regex.Matches(run.After("wait 10"), "sound: expSpawn").Count);
        Assert.Equal(10, run.Float("EXPERIENCE_"));
        Assert.Contains("ads: rewarded video shown", run.After("click Medusa"));
        // 100 coins from the AdBubble, then 75 from Medusa's ad.
        Assert.Equal(100 + 75, run.Int("MONEY_AMMOUNT_"));
        Assert.True(run.Prefs.ContainsKey("NEXTREWARDEDAD") && run.Prefs.ContainsKey("NEXTREWARDEDXPAD") && run.Prefs.ContainsKey("MEDUSADAD"));
    }

    [Fact]
    public void WithNoAdReadyNoAdShowsAndTheGoldenCatGivesCoinsWhileTapped()
    {
        // Same ad flags as the ads test, but no ad is made ready and NEXTFLYINGAD is an hour past.
        Save save = Save.Done().Full().Set("CanShowXPAD", 1).Set("CanShowMEDUSAD", 1).Date("NEXTFLYINGAD", DateTime.Now.AddHours(-1));
        Played run = Play.Run("wait 20\nshow Canvas/Main\nshow Medusa\npause\nresume\nclick GoldenCat\nclick GoldenCat\nclick GoldenCat\nwait 8\nshow GoldenCat", save);
        Assert.DoesNotContain("AdBubble", run.After("show Canvas/Main"));
        Assert.Contains("(Medusa is not active)", run.After("show Medusa"));
        Assert.Contains("(GoldenCat is not active)", run.After("show GoldenCat"));
        // Three taps on GoldenCat give three coins, and eight seconds later it is inactive.
        Assert.Equal(3, run.Int("MONEY_AMMOUNT_"));
    }
}
