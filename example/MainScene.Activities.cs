// The main scene: activities. The treasure hunt and its cove, the party, crustaceans, ads, the golden cat,
// sharing and the minigames.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class MainScene
{
    /// <summary>
    /// Builds the hunt, cove, chest, party, crabs, ads, daily reward, sharing, camera drag and play
    /// button. Each step adds components at scene paths and fills their fields with the objects
    /// they work with.
    /// </summary>
    static void Activities()
    {
        var love = Add<LoveBehaviour>("Activities");
        var hunger = Add<HungerBehaviour>("Activities");
        // The hunt keeps the love and hunger behaviours added just above as references.
        var hunt = Add<TreasureHuntBehaviour>("Canvas/Activities/Hunt");
        hunt.treasureHuntButton = Btn("Canvas/Activities/Hunt/Button", hunt.Trigger);
        hunt.buttonAnimator = Add<Animator>("Canvas/Activities/Hunt");
        Btn("Canvas/Activities/Hunt/Button/Travel", hunt.Travel);
        // The travel price label is written once, from travelCost as it stands when this runs.
        Txt("Canvas/Activities/Hunt/Button/Travel/Price", hunt.travelCost.ToString());
        hunt.tapTutorial = Off("Canvas/Activities/Hunt/Button/TapTutorial");
        hunt.fullChestPopUp = Off("Canvas/Activities/Hunt/FullChest");
        hunt.lovBehRef = love;
        hunt.hungBehRef = hunger;
        hunt.animTransition = transition;
        hunt.treasureCove = canvas.treasureCove;

        var cove = Add<WorldItemsManager>("TreasureCove");
        // World 0 pairs with the room 0 item count used for the cove's items below.
        cove.worldID = 0;
        cove.goBackUI = Off("Canvas/CoveUI/Back");
        cove.tanksAbeEdit = Go("Aquarium/Decor");
        // These objects are handed to the cove as its list to hide: the main UI, money, plants and
        // activities.
        cove.toHide = new[] { Go("Canvas/Main"), Go("Canvas/Money"), Go("Aquarium/Plants"), Go("Canvas/Activities") };
        cove.treasureCovePos = Go("TreasureCove/Floor", 0, -3).transform;
        cove.animTransition = transition;
        var description = Add<LoadItemDescription>("Canvas/CoveUI");
        description.descriptionBox = Off("Canvas/CoveUI/Description");
        description.description = Txt("Canvas/CoveUI/Description/Text");
        Btn("Canvas/CoveUI/Description", () => description.descriptionBox.SetActive(false));
        // Back runs the cove's exit first, then hides the back button and any open description, in
        // that order.
        Btn("Canvas/CoveUI/Back", cove.OnExit, () => cove.goBackUI.SetActive(false), () => description.descriptionBox.SetActive(false));
        // There is one item per room 0 item limit. X spreads from -12 toward 12 and y staggers
        // over three rows. With a limit of 12, item 3 gets x = -12 + 24*3/12 = -6 and y = -4 + 3 %
        // 3 = -4.
        cove.items = Many(ItemController.ItemLimits[0], i =>
        {
            Spr("TreasureCove/Item" + i, "Item_" + i).transform.localPosition = new Vector3(-12 + 24f * i / ItemController.ItemLimits[0], -4 + i % 3, 0);
            // i is the lambda's own parameter, not a shared loop variable, so each item's tap
            // reports its own index.
            Add<Button>("TreasureCove/Item" + i).onClick.AddListener(() => description.OnTap(i));
            return Go("TreasureCove/Item" + i);
        });
        // The cove starts inactive and becomes active only through the book's Cove button below.
        cove.gameObject.SetActive(false);
        // the cove visited from the book: a button of the Axolog index beside Items and Habitats
        Btn("Canvas/Book/Axolog/Index/Cove", () => canvas.CloseBook(false), () => cove.gameObject.SetActive(true), cove.InitializeFromMenu);

        var chest = canvas.BfdChest;
        Set(chest, "itemImage", Img("Canvas/BFDChest/Item", "Empty"));
        Set(chest, "itemDescription", Txt("Canvas/BFDChest/Description"));
        chest.itemsWorldManagerRef = cove;
        chest.shareButton = Btn("Canvas/BFDChest/Share", chest.ShareScreen).gameObject;
        chest.screenshotRect = (RectTransform)chest.transform;
        chest.screenshotRect.sizeDelta = new Vector2(9, 9);
        // the reward is taken once: its button hides itself and shows again with the next chest
        GameObject reward = Go("Canvas/BFDChest/Reward");
        // The click gives the reward and then hides the reward button in the same tap.
        Btn("Canvas/BFDChest/Reward", chest.GiveReward, () => reward.SetActive(false));
        Add<ShowOnEnable>("Canvas/BFDChest").toShow = reward;
        Btn("Canvas/BFDChest/Exit", chest.ExitBFD);
        chest.gameObject.SetActive(false);

        // The party reads its cost and experience from the fields set here.
        var party = Add<PartyEnable>("Canvas/Activities/Party");
        party.partyButton = Btn("Canvas/Activities/Party/Button", party.StartParty).gameObject;
        // The label text "100" is written separately from partyCost below. Change both together or
        // the shown price and the charged price differ.
        Txt("Canvas/Activities/Party/Button/Price", "100");
        party.partyAnim = Add<Animator>("Canvas/Activities/Party");
        party.exp = 1;
        party.partyCost = 100;
        // The party music plays through the Game/Music AudioSource with the partyMusic clip.
        party.partyMus = Add<PartyMusic>("Game");
        party.partyMus.source = Add<AudioSource>("Game/Music");
        party.partyMus.partyClip = Assets.Clip("partyMusic");
        party.tapTutorial = Off("Canvas/Activities/Party/Button/TapTutorial");

        var crabs = Add<CrustaceanManager>("Crustaceans");
        Set(crabs, "_closeButton", canvas.treasureUICloseButton);
        // More crabs than may be in the room at once, all named alike: a tap finds whichever shows.
        crabs.allCrustaceans = Many(8, i =>
        {
            string at = "Crustaceans/Crab" + i;
            // Crabs line up from x = -5 in steps of 1.4, so crab 7 sits at 4.8, all at y = -8.
            Spr(at, "Crab").transform.localPosition = new Vector3(-5 + 1.4f * i, -8, 0);
            Add<Animator>(at);
            var crab = Add<SceneCrustaceans>(at);
            // Renaming after creation gives every crab the object name Crab, whatever path it was
            // built at.
            crab.name = "Crab";
            // All crabs start inactive and the manager holds the whole list of eight.
            crab.gameObject.SetActive(false);
            return crab;
        }).ToList();

        var ad = Add<RewardedAd>("Game");
        // The ad pop-up is the one already on the canvas, not built here.
        ad.rewardedAdObject = canvas.adPopUp;
        Btn("Canvas/Main/AdBubble", ad.RedeemAd);
        var xp = Add<RewardedXPAD>("Game");
        // The XP ad bubble and its button share one path, so the object the ad uses is the same
        // one the player taps.
        xp.rewardedAdObject = Off("Canvas/Main/XPAdBubble");
        Btn("Canvas/Main/XPAdBubble", xp.RedeemAd);
        var medusa = Add<MedusadBehaviour>("Game");
        medusa.rewardedAdObject = Off("Medusa", 3, 2);
        medusa.medusadAnimator = Add<Animator>("Medusa");
        Spr("Medusa");
        // The jellyfish object takes its tap through a Button added to it directly rather than
        // through a canvas button.
        Add<Button>("Medusa").onClick.AddListener(medusa.RedeemAd);
        var cat = Add<FlyingAd>("Game");
        cat.SceneCatObject = Off("GoldenCat", -3, 3);
        Spr("GoldenCat");
        var catTap = Add<Button>("GoldenCat");
        catTap.onClick.AddListener(cat.GiveReward);
        // The cat's tap calls GiveReward directly. The same onClick is also passed to
        // PlayerHost.Wire with the method name GiveSingleReward.
        PlayerHost.Wire(catTap.onClick, cat, "GiveSingleReward");

        var pearltle = Add<Pearltle>("Canvas/Main/Pearltle");
        // The turtle opens the canvas's daily reward object, and its own Close button only
        // deactivates that object.
        pearltle.dailyReward = canvas.dailyReward;
        Btn("Canvas/Main/Pearltle", pearltle.OpenPearltle);
        Btn("Canvas/DailyReward/Close", () => canvas.dailyReward.SetActive(false));

        var share = Add<BFDTakeScreenshotAndShare>("Canvas/Main/Upper/Share");
        // Only the lower bar goes in goToHide. The show and canvas lists are empty arrays rather
        // than null.
        share.goToHide = new[] { Go("Canvas/Main/Lower") };
        share.goToShow = new GameObject[0];
        share.canvasToHide = new CanvasGroup[0];
        // The screenshot area is the whole canvas's RectTransform.
        share.screeenShotArea = (RectTransform)Go("Canvas").transform;
        share.logo = Go("Canvas/Logo");
        Btn("Canvas/Main/Upper/Share", share.TakeScreenshot);
        Go("Aquarium/Plants");
        var drag = Add<CameraDrag>("Aquarium");
        drag.mCamera = camera;
        drag.MainCanvasGroup = Add<CanvasGroup>("Canvas");
        drag.TargetFocus = Go("Pet").transform;
        // The drag is bounded in x from -15 to 15.
        drag.limitMinX = -15;
        drag.limitMaxX = 15;
        drag.mCollider = Add<BoxCollider2D>("Aquarium");
        ((BoxCollider2D)drag.mCollider).size = new Vector2(40, 20);
        Add<FunBehaviour>("Canvas/Main/Lower/PlayButton").fillImage = Img("Canvas/Main/Lower/PlayButton/Fill", "Bar");
        // The handler looks up FunBehaviour with GetComponent at tap time, so it uses whichever
        // one sits on the play button then, and starts the game named Snake.
        canvas.playButton.onClick.AddListener(() => canvas.playButton.GetComponent<FunBehaviour>().StartGame("Snake"));
        Add<FunBehaviour>("Canvas/Main/Lower/PlayButton").funTimer = Add<FunTimer>("Timers");
    }

    /// <summary>
    /// Builds the menu and one starter per game, then the bubble, dance and ball games. Each game's
    /// object starts inactive until its starter shows it.
    /// </summary>
    static void Minigames()
    {
        var menu = Add<MiniGameMenu>("Canvas/Main/MinigameMenu");
        Add<Animator>("Canvas/Main/MinigameMenu");
        menu.menu = Off("Canvas/Main/MinigameMenu/Menu");
        Btn("Canvas/Main/Lower/MinigameButton", menu.Toggle);
        // Each game's bar and exit button show while it runs; the games' starters sit on the menu, awake from the start.
        string[] games = { "Bubbles", "Dance", "Ball" };
        // Each game gets one MinigameBubble, all added to the menu's own object. Their order
        // follows games, so starts[0] is Bubbles, starts[1] is Dance and starts[2] is Ball.
        var starts = games.Select(g =>
        {
            var bubble = menu.gameObject.AddComponent<MinigameBubble>();
            bubble.miniGameMenu = menu;
            GameObject ui = Off("Canvas/Minigames/" + g);
            // A starter tap runs the bubble's click handler, then shows that game's UI. Exit
            // finishes the game, then hides the UI. Each lambda captures its own ui.
            Btn("Canvas/Main/MinigameMenu/Menu/" + g, bubble.OnPointerClick, () => ui.SetActive(true));
            Btn("Canvas/Minigames/" + g + "/Exit", bubble.FinishGame, () => ui.SetActive(false));
            return bubble;
        }).ToArray();
        // These read back the exit objects built in the loop above, so they must come after it.
        canvas.exitMinigameBubbles = Go("Canvas/Minigames/Bubbles/Exit").GetComponent<Button>();
        canvas.exitMinigameDance = Go("Canvas/Minigames/Dance/Exit").GetComponent<Button>();
        canvas.exitMinigameBall = Go("Canvas/Minigames/Ball/Exit").GetComponent<Button>();

        // Bubbles rise; a popped one's clip shows the pop and sends it back down.
        starts[0].miniGame = canvas.minigameBubbles = Off("Minigames/Bubbles", 0, 0);
        Image bubbleBar = Img("Canvas/Minigames/Bubbles/Bar", "Bar");
        // Six bubbles share one fill bar. Only the last, index 5, is a bomb.
        for (int i = 0; i < 6; i++)
        {
            string at = "Minigames/Bubbles/Bubble" + i;
            var bubble = Add<Bubble>(at);
            Spr(at, "Bubble");
            bubble.isBomb = i == 5;
            // Every bubble gets the same three sprites, Bubble0 to Bubble2.
            bubble.bubbles = Assets.Sprites("Bubble", 3);
            bubble.popSprite = S("BubblePop");
            bubble.bombSprite = S("Bomb");
            bubble.fill = bubbleBar;
            var anim = Add<Animator>(at);
            // Two events on the Pop clip, at 0.1 and 0.5, so the pop sprite change comes before
            // the reset within one playing of the clip.
            PlayerHost.ClipEvent(anim, "Pop", 0.1f, "ChangePopSprite");
            PlayerHost.ClipEvent(anim, "Pop", 0.5f, "ResetPositionAndColor");
        }

        var dance = Add<MemoryDanceGame>("Canvas/Dance");
        starts[1].miniGame = canvas.minigameDance = dance.gameObject;
        // Five arrows and five fill images, matched by index, with stepNumber also 5.
        dance.arrowImages = Many(5, i => (RectTransform)Img("Canvas/Dance/Arrow" + i, "Arrow").transform);
        dance.arrowFillImages = Many(5, i => Img("Canvas/Dance/Arrow" + i + "/Fill", "ArrowFill"));
        dance.stepNumber = 5;
        dance.swipeText = Txt("Canvas/Dance/Text");
        Add<Animator>("Canvas/Dance/Text");
        dance.inpManagerRef = Add<InputManager>("Game");
        // Right steps are marked white and wrong ones black, alongside their own sprites.
        dance.rightColor = Color.white;
        dance.wrongColor = Color.black;
        dance.rightSprite = S("ArrowRight");
        dance.wrongSprite = S("ArrowWrong");
        dance.fill = Img("Canvas/Minigames/Dance/Bar", "Bar");
        dance.gameObject.SetActive(false);

        // Balls fall from the pivot to one of three lanes; the catcher follows taps left and right.
        var ball = Add<BallMinigame>("Minigames/Ball");
        starts[2].miniGame = canvas.minigameBall = ball.gameObject;
        ball.moveCurve = Linear;
        // The time between items is bounded by 1.5 and 2.5.
        ball.minItemTime = 1.5f;
        ball.maxItemTime = 2.5f;
        ball.shootingPivot = Go("Minigames/Ball/Pivot", 0, 6).transform;
        // Lane i gets arguments -3 + 3i and -8, which gives -3, 0 and 3 for lanes 0 to 2.
        ball.finalPositions = Many(3, i => Go("Minigames/Ball/Lane" + i, -3 + 3 * i, -8).transform);
        ball.catcher = Spr("Minigames/Ball/Catcher", "Catcher").transform;
        ball.basket = Off("Minigames/Ball/Basket");
        // Five basket balls start inactive and the same array goes to every catch item.
        GameObject[] caught = Many(5, i => { var b = Spr("Minigames/Ball/Basket/Ball" + i, "Ball").gameObject; b.SetActive(false); return b; });
        Image ballBar = Img("Canvas/Minigames/Ball/Bar", "Bar");
        // Four catch items share speed 2, linear curves and the ball bar.
        ball.items = Many(4, i =>
        {
            var item = Add<BallMinigame_CatchItem>("Minigames/Ball/Item" + i);
            Spr("Minigames/Ball/Item" + i, "Ball");
            item.speed = 2;
            item.xCurve = Linear;
            item.yCurve = Linear;
            item.fill = ballBar;
            item.basketBalls = caught;
            return item;
        });
        ball.gameObject.SetActive(false);
    }

}
