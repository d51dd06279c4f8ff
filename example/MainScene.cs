// The main scene (build index 1): the aquarium with the axolotl, its canvas and the game's managers, wired as
// the scene's inspector wires them. Objects are made in the project's script execution order: the camera, the
// pet, the timers and the canvas before TutorialManager, whose Awake uses them.
using System.Linq;
using HyperStore;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class MainScene
{
    /// <summary>
    /// The layer number that Pet() puts the Pet object on.
    /// </summary>
    public const int PetLayer = 8;
    /// <summary>
    /// Static fields shared across the partial class: Canvas() reads camera for sizing, Growth()
    /// and Tutorial() read canvas, Tutorial() reads experience, and Growth() reads transition.
    /// </summary>
    static Camera camera;
    static CanvasManager canvas;
    static ExperienceBehaviour experience;
    static Animator transition;

    /// <summary>
    /// Program.Start registers this as build index 1. Each step relies on static fields set by
    /// earlier steps: Canvas() needs camera, Growth() reads canvas.evoButton, canvas.snakePath and
    /// transition, and Tutorial() reads experience. Moving a call ahead of the step that sets its
    /// field leaves that field null when it is read.
    /// </summary>
    public static void Build()
    {
        Begin();
        // An EventSystem with a StandaloneInputModule is what Unity routes UI clicks through.
        Add<UnityEngine.EventSystems.EventSystem>("EventSystem");
        Add<UnityEngine.EventSystems.StandaloneInputModule>("EventSystem");
        camera = Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // With an unrotated, unscaled camera at (0, 0, -10), this local offset of (0, -3, 10)
        // lands on world (0, -3, 0), on the z = 0 plane, when the object hangs under the camera.
        Go("Main Camera/Center").transform.localPosition = new Vector3(0, -3, 10);
        Pet();
        Timers();
        Canvas();
        Care();
        Growth();
        Managers();
        Book();
        Shops();
        Activities();
        Minigames();
        Tutorial();
    }

    static void Pet()
    {
        GameObject pet = Go("Pet", 0, -3);
        pet.layer = PetLayer;
        // A 3 by 3 box collider on the Pet object, the area a 2D physics hit test can find.
        Add<BoxCollider2D>("Pet").size = new Vector2(3, 3);
        Add<PetInput>("Pet");
        Add<SpriteController>("Pet").petAnim = Add<Animator>("Pet");
        var body = Add<PetBehaviour>("Pet");
        body.CenterPosition = Go("Main Camera/Center").transform;
        body.Chest = Add<AxolotlChest>("Pet/Chest");
        body.Chest.chestRenderer = Spr("Pet/Chest", "Chest");
        body.Chest.gameObject.SetActive(false);
        // Seven parts, in the order every body array below follows: for each age, index 0 is Head
        // and index 6 is LimbBR.
        string[] parts = { "Head", "Tail", "Body", "LimbFL", "LimbFR", "LimbBL", "LimbBR" };
        // Each age gets a hidden skin object. The egg gets only a hat and its egg sprite, because
        // the continue skips the body setup.
        foreach (string age in new[] { "Egg", "Baby", "Child", "Adult" })
        {
            var skin = Add<PetSkinController>("Pet/Skins/" + age);
            skin.gameObject.SetActive(false);
            skin.hat = Spr("Pet/Skins/" + age + "/Hat", "Empty");
            if (age == "Egg") { skin.egg = Spr("Pet/Skins/Egg/Egg", "Egg"); continue; }
            // Sprite names join age and part. For example, Adult and Tail give the sprite
            // AdultTail on the path Pet/Skins/Adult/Tail.
            skin.body = parts.Select(p => Spr("Pet/Skins/" + age + "/" + p, age + p)).ToArray();
            skin.gills = Many(2, i => Spr("Pet/Skins/" + age + "/Gills" + i, age + "Gills"));
            // Every non-egg skin, whatever its own age, gets the same baby and child sprite sets.
            // So the Adult skin also holds BabyHead through BabyLimbBR.
            skin.babyBody = parts.Select(p => S("Baby" + p)).ToArray();
            skin.childBody = parts.Select(p => S("Child" + p)).ToArray();
            // The index i is unused, so both entries name the same gills sprite.
            skin.babyGills = Many(2, i => S("BabyGills"));
            skin.childGills = Many(2, i => S("ChildGills"));
            skin.defaultMaterial = Assets.Material("AxolotlDefault");
        }
        foreach (string age in new[] { "Baby", "Child", "Adult" })
        {
            Off("Pet/Hungry/" + age);
            // Dirt sprites start at alpha 0, fully transparent. This loop has no Egg entry, so the
            // egg gets no dirt or hunger object.
            Spr("Pet/Dirt/" + age, "Dirt" + age).color = new Color(1, 1, 1, 0);
        }
        Off("Pet/Backlight");
    }

    static void Timers()
    {
        var hunger = Add<HungerTimer>("Timers");
        // Looked up by the same paths Pet() used for the hunger objects, so Pet() must come first.
        // The array order is Baby, Child, Adult, with no Egg.
        hunger.hungerParticles = new[] { "Baby", "Child", "Adult" }.Select(a => Go("Pet/Hungry/" + a)).ToArray();
        // RestartTimers is given the love, hunger, sleep and fun timers. The clean timer is added
        // separately and not handed to it.
        var restart = Add<RestartTimers>("Timers");
        restart.love = Add<LoveTimer>("Timers");
        restart.hunger = hunger;
        restart.sleep = Add<SleepTimer>("Timers");
        restart.fun = Add<FunTimer>("Timers");
        Add<CleanTimer>("Timers").showerhead = Add<ShowerheadBehaviour>("Shower");
    }

    static void Canvas()
    {
        canvas = Add<CanvasManager>("Canvas");
        // the canvas spans the camera's view, as a Screen Space - Camera canvas does
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(2 * camera.orthographicSize * Screen.width / Screen.height, 2 * camera.orthographicSize);
        Add<CanvasGroup>("Canvas");
        canvas.openBook = Assets.Snapshot("OpenBook");
        canvas.closeBook = Assets.Snapshot("CloseBook");
        canvas.mainUI = Go("Canvas/Main");
        canvas.uppperButtons = Go("Canvas/Main/Upper");
        canvas.LowerButtons = Go("Canvas/Main/Lower");
        canvas.bookButton = Go("Canvas/Main/Upper/BookButton");
        canvas.realBookButton = Btn("Canvas/Main/Upper/BookButton", () => canvas.OpenBook(true));
        canvas.loveButton = Btn("Canvas/Main/Lower/LoveButton");
        canvas.foodButton = Btn("Canvas/Main/Lower/FoodButton");
        canvas.sleepButton = Btn("Canvas/Main/Lower/ShowerButton");
        canvas.playButton = Btn("Canvas/Main/Lower/PlayButton");
        canvas.minigameButton = Go("Canvas/Main/Lower/MinigameButton");
        canvas.evoButton = Btn("Canvas/Main/EvolutionButton");
        // Starts non-interactable. Growth() attaches its click listener later.
        canvas.evoButton.interactable = false;
        canvas.moneysUI = Go("Canvas/Money");
        canvas.foodMenu = Off("Canvas/FoodMenu");
        canvas.funMenu = Go("Canvas/Main/Lower/PlayButton");
        canvas.mainGame = Go("Aquarium");
        canvas.minigameCanvas = Off("Canvas/Minigames");
        canvas.adPopUp = Off("Canvas/Main/AdBubble");
        canvas.treasureHuntButton = Go("Canvas/Activities/Hunt/Button");
        canvas.partyButton = Go("Canvas/Activities/Party/Button");
        canvas.pearltle = Go("Canvas/Main/Pearltle");
        canvas.dailyReward = Off("Canvas/DailyReward");
        canvas.chestArea = Go("Canvas/Main/Chests");
        canvas.rateUs = Off("Canvas/RateUs");
        canvas.snakePath = Add<SerpentPath>("Canvas/SerpentPath");
        canvas.BfdNewItem = Add<BFDNewItem>("Canvas/BFDNewItem");
        canvas.BfdChest = Add<BFD_Chest>("Canvas/BFDChest");
        canvas.treasureCove = Go("TreasureCove");
        canvas.bookMenu = Off("Canvas/Book");
        canvas.bookAnimator = Add<Animator>("Canvas/Book");
        canvas.header = Txt("Canvas/Book/Header");
        Btn("Canvas/Book/Close", () => canvas.CloseBook(false));
        Btn("Canvas/Book/Back", () => canvas.OpenBook(true));
        canvas.index = Go("Canvas/Book/Index");
        // All eight book pages are first named through Off. The Go lookups below then fetch them
        // by the same paths.
        foreach (string page in new[] { "Hats", "Shop", "FoodMarket", "EggMarket", "HatMarket", "Axolog", "Settings", "ItemsLog" }) Off("Canvas/Book/" + page);
        canvas.hats = Go("Canvas/Book/Hats");
        // Both shop fields get the same object.
        canvas.shop = canvas.Shop = Go("Canvas/Book/Shop");
        canvas.foodMarket = Go("Canvas/Book/FoodMarket");
        canvas.eggMarket = Go("Canvas/Book/EggMarket");
        canvas.hatMarket = Go("Canvas/Book/HatMarket");
        canvas.axolog = Go("Canvas/Book/Axolog");
        canvas.axologIndex = Go("Canvas/Book/Axolog/Index");
        canvas.axologPage = Go("Canvas/Book/Axolog/Page");
        canvas.settings = Go("Canvas/Book/Settings");
        canvas.itemsLog = Go("Canvas/Book/ItemsLog");
        // Same path as the close button given a CloseBook handler above.
        canvas.treasureUICloseButton = Btn("Canvas/Book/Close");
        // Kept in a static field because Growth() later hands it to both the experience and the
        // release.
        transition = Add<Animator>("Canvas/Transition");
        var money = Add<CurrencyArea>("Canvas/Money");
        money.coinLabel = Txt("Canvas/Money/Coins");
        money.gemLabel = Txt("Canvas/Money/Gems");
        money.CurrencyAnimator = Add<Animator>("Canvas/Money");
        // Each tuple pairs a label with a stat. For example, Love yields Canvas/Main/Stats/Love
        // for the fill and Canvas/Main/Lower/LoveBar for the button bar, both set to
        // eAxolotlStat.LOVE.
        foreach (var bar in new[] { ("Love", eAxolotlStat.LOVE), ("Food", eAxolotlStat.FOOD), ("Clean", eAxolotlStat.CLEAN) })
        {
            Add<UpdateStatFill>("Canvas/Main/Stats/" + bar.Item1).stat = bar.Item2;
            Img("Canvas/Main/Lower/" + bar.Item1 + "Bar", "Bar");
            Add<UpdateButtonBar>("Canvas/Main/Lower/" + bar.Item1 + "Bar").stat = bar.Item2;
        }
    }

    static void Managers()
    {
        var audio = Add<AudioManager>("Game");
        audio.source = Add<AudioSource>("Game");
        // Enum.GetNames orders names by the constants' values. So when those values run 0, 1, 2
        // and so on, a clip's index here equals its enum value.
        audio.clips = System.Enum.GetNames(typeof(eSoundClips)).Select(Assets.Clip).ToArray();
        Add<SongOfTime>("Game");
        Add<NotificationController>("Game");
        Add<HabitatItemController>("Game");
        Add<TravelBehaviour>("Game");
        Add<ScreenTaker>("Game");
        Add<HyperStoreManager>("Game");
        Add<InputManager>("Game");
        var skinner = Add<Skinner>("Game");
        skinner.axolotls = Assets.Axolotls;
        // The eggs and emoji arrays run parallel to Assets.Axolotls: index i in each belongs to
        // the same axolotl type.
        skinner.eggs = Assets.Axolotls.Select(a => a.egg).ToArray();
        skinner.eggEmoji = Assets.Axolotls.Select(a => a.emoji).ToArray();
        skinner.emptySprite = S("Empty");
        // Local helper giving one material pair per type: its colour material, plus empty gill and
        // pattern id arrays rather than null.
        AxolMaterialPair Pair(AxolotlType a) => new AxolMaterialPair { main = a.colorMaterial, gillId = new int[0], patternId = new int[0] };
        // Baby and child each get their own array, built from fresh pairs by a separate Select
        // call.
        Set(skinner, "babyPairs", Assets.Axolotls.Select(Pair).ToArray());
        Set(skinner, "childPairs", Assets.Axolotls.Select(Pair).ToArray());
        // Each adult type wraps a one-element materials array.
        skinner.adultPairs = Assets.Axolotls.Select(a => new AxolAdultType { materials = new[] { Pair(a) } }).ToArray();

        var particles = Add<ParticleManager>("Game");
        GameObject curved = Go("CurvedParticle");
        var flying = curved.AddComponent<CurvedAnimation>();
        flying.mRenderer = Spr("CurvedParticle", "Particle");
        // The template is deactivated before MakePrefab. The manager keeps the CurvedAnimation
        // found on the returned object.
        curved.SetActive(false);
        particles.prefab = PlayerHost.MakePrefab(curved).GetComponent<CurvedAnimation>();
        // Five targets, with the evolution bar filling the first three slots, then the coin
        // counter and the hunt button.
        particles.ParticleTargets = new[] { "Canvas/Main/Upper/EvoBar", "Canvas/Main/Upper/EvoBar", "Canvas/Main/Upper/EvoBar", "Canvas/Money/Coins", "Canvas/Activities/Hunt/Button" }
            .Select(p => Go(p).transform).ToArray();
        particles.ParticleSprites = new[] { "HeartParticle", "ExperienceParticle", "StarParticle", "TapParticle", "CoinParticle", "PearlParticle" }.Select(S).ToArray();
        particles.particleColors = new[] { Color.white };

        var emitter = Add<ParticleEmitterController>("Game");
        // Five particle systems under Particles/, in the order Heart, Tap, EggTap, Spark, Poof.
        Set(emitter, "Systems", new[] { "Heart", "Tap", "EggTap", "Spark", "Poof" }.Select(n => Add<ParticleSystem>("Particles/" + n)).ToArray());

        var stickers = Add<StickerController>("Game");
        GameObject sticker = Go("StickerParticle");
        var particle = sticker.AddComponent<StickerParticle>();
        particle.mRenderer = Spr("StickerParticle", "Sticker");
        particle.tween = sticker.AddComponent<ScaleTweener>();
        particle.translationCurve = Linear;
        // The sticker template follows the curved particle's pattern: a Button on it is wired
        // through PlayerHost.Wire with the name Tap, then the object is hidden and made into a
        // prefab.
        PlayerHost.Wire(sticker.AddComponent<Button>().onClick, particle, "Tap");
        sticker.SetActive(false);
        stickers.ParticlePrefab = PlayerHost.MakePrefab(sticker).GetComponent<StickerParticle>();
        stickers.coinSprite = S("CoinSticker");
        stickers.mapSprite = S("MapSticker");
        stickers.goldSprite = S("GoldSticker");
        // The sticker target and its ScaleTweener both sit on the evolution bar object.
        stickers.stickerTarget = Go("Canvas/Main/Upper/EvoBar").transform;
        stickers.barTween = Add<ScaleTweener>("Canvas/Main/Upper/EvoBar");
        stickers.stickerColors = new[] { Color.white, Color.white, Color.white };

        var share = Add<AxolScreenShare>("Game");
        // Canvas/Main is the only entry in goToHide, and the screenshot area is the whole canvas
        // rect.
        share.goToHide = new[] { Go("Canvas/Main") };
        share.goToShow = new GameObject[0];
        share.canvasToHide = new CanvasGroup[0];
        share.screeenShotArea = (RectTransform)Go("Canvas").transform;
        share.logo = Off("Canvas/Logo");
    }
}
