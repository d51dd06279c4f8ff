// The main scene: growth. Experience and evolution, the release, the serpent path and the egg gacha.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class MainScene
{
    static void Growth()
    {
        // ExperienceBehaviour is put on the Pet object and this method fills its references.
        // Tutorial() later reads this static field to attach the first tutorial, so Growth() has
        // to run before it.
        experience = Add<ExperienceBehaviour>("Pet");
        // Uses the same path as the egg sprite that Pet() gave the Egg skin.
        experience.EggRenderer = Add<SpriteRenderer>("Pet/Skins/Egg/Egg");
        // The age order Egg, Baby, Child, Adult matches the skins made in Pet(), so index 0 is the
        // egg and index 3 the adult.
        experience.axolotlPrefabs = new[] { "Egg", "Baby", "Child", "Adult" }.Select(a => Go("Pet/Skins/" + a)).ToArray();
        experience.evoBarFill = Img("Canvas/Main/Upper/EvoBar/Fill", "EvoFill");
        experience.evoBarSlider = Add<Slider>("Canvas/Main/Upper/EvoBar/Slider");
        // Made non-interactable so touches can't move the slider.
        experience.evoBarSlider.interactable = false;
        experience.evoStrongestImage = Img("Canvas/Main/Upper/EvoBar/Face");
        experience.evoStrongestAnimator = Add<Animator>("Canvas/Main/Upper/EvoBar/Face");
        experience.evoStrongestBackImage = Img("Canvas/Main/Upper/EvoBar/FaceBack");
        // An empty array rather than null: no stat bubble buttons are wired in this scene.
        experience.statBubbles = new Button[0];
        experience.evolutionButton = canvas.evoButton;
        // Canvas() made this button non-interactable. The listener is attached now, but Unity
        // fires it only once the button is interactable again.
        canvas.evoButton.onClick.AddListener(experience.SetEvolutionState);
        experience.evolutionButtonParticles = Off("Canvas/Main/EvolutionButton/Particles");
        experience.evolveArrow = Off("Canvas/Main/EvolutionButton/Arrow");
        // The lit and dark steps are ten each, built from the same index i in their paths, so
        // entry i of one pairs by name with entry i of the other.
        experience.evolutionSteps = Many(10, i => Off("Canvas/EvolutionSteps/Step" + i));
        experience.evolutionStepsDark = Many(10, i => Off("Canvas/EvolutionSteps/Dark" + i));
        experience.evoBacklight = Go("Pet/Backlight");
        experience.BFD = Off("Canvas/EvolutionBFD");
        // A tap on the overlay hides it again, through the BFD reference assigned on the line
        // above.
        Btn("Canvas/EvolutionBFD", () => experience.BFD.SetActive(false));
        experience.bfdBackground = Go("Canvas/EvolutionBFD/Background").transform;
        experience.bfdPetPos = Go("Canvas/EvolutionBFD/PetPosition").transform;
        experience.progressBar = Img("Canvas/EvolutionBFD/Progress");
        experience.axolotlfaceProgressBar = Many(4, i => Img("Canvas/EvolutionBFD/Face" + i, "Face"));
        experience.bfdCenterTransform = Go("Main Camera/Center").transform;
        // The transition animator comes from Canvas(), which Build() runs before Growth(). The
        // release below is given the same animator.
        experience.animTransition = transition;
        experience.evolutionSnap = Assets.Snapshot("Evolution");
        experience.closedBookSnap = Assets.Snapshot("CloseBook");
        // The evolution loop gets its own AudioSource, on the Pet object alongside
        // ExperienceBehaviour.
        experience.evolutionLoopSource = Add<AudioSource>("Pet");
        experience.evolutionLoop = Assets.Clip("evolutionLoop");
        experience.bfdLoop = Assets.Clip("bfdLoop");
        experience.specialDealSticker = Off("Canvas/Main/Upper/SpecialDeal");
        experience.specialhatSticker = Off("Canvas/Main/Upper/SpecialHat");
        experience.specialEggsSticker = Off("Canvas/Main/Upper/SpecialEggs");
        experience.lovBehRef = Add<LoveBehaviour>("Activities");
        experience.hungBehRef = Add<HungerBehaviour>("Activities");

        // The release: its clip, on enabling, moves the pet to the centre (PositionEvent).
        var release = Add<ReleaseEvent>("Release");
        // Deactivated right after creation. The experience keeps its object as releaseObj, which
        // is also the release's own releaseScene.
        release.gameObject.SetActive(false);
        experience.releaseObj = release.gameObject;
        release.expBehRef = experience;
        release.releaseNet = Off("Release/Net");
        release.releaseBFD = Go("Release/BFD");
        release.relPos = Go("Release/Position").transform;
        // mainScene points at the Aquarium root, while releaseScene is the release object itself.
        release.mainScene = Go("Aquarium");
        release.releaseScene = release.gameObject;
        release.bfdBackground = Go("Release/BFD/Background").transform;
        release.animTransition = transition;
        PlayerHost.ClipEvent(Add<Animator>("Release"), null, 1.5f, "PositionEvent");

        // Canvas() created this component under Canvas/SerpentPath. Here it is hidden and linked
        // both ways with the release, each holding the other.
        var path = canvas.snakePath;
        path.gameObject.SetActive(false);
        release.serpentPath = path;
        path.releaser = release;
        path.CoinSprite = S("Coins");
        path.GemSprite = S("Pearls");
        path.UsedSprite = S("UsedNode");
        // Three reward kinds, each with a normal value of 1 and an empty randomValues array rather
        // than null.
        path.rewards = new[] { SerpentPath.eSerpentReward.Decoration, SerpentPath.eSerpentReward.Gold, SerpentPath.eSerpentReward.Gem }
            .Select(r => new SerpentRewardPair { type = r, normalValue = 1, randomValues = new int[0] }).ToArray();
        path.Nodes = Many(6, i => Img("Canvas/SerpentPath/Node" + i, "Node"));
        path.NewPieceShine = Go("Canvas/SerpentPath/Shine");
        path.bfdTitle = Txt("Canvas/SerpentPath/Title");
        // titleText and bfdTitle are the same text component.
        path.titleText = path.bfdTitle;
        // Three colours, the same count as the reward entries above.
        path.textColors = new[] { new Color(0.4f, 0.8f, 0.4f), new Color(1, 0.8f, 0.2f), new Color(0.6f, 0.4f, 1) };
        path.backTextures = Many(4, i => Assets.Texture("PathBack" + i));
        path.backgroundSrpites = Assets.Sprites("PathBackground", 4);
        path.backRawImage = Add<RawImage>("Canvas/SerpentPath/BackRaw");
        path.background = Img("Canvas/SerpentPath/Background");
        // The exit button carries both CloseCodex and a handler that hides the path object.
        path.exitButton = Btn("Canvas/SerpentPath/Exit", path.CloseCodex, () => path.gameObject.SetActive(false));
        var sticker = Add<BFDNewSticker>("Canvas/SerpentPath/NewSticker");
        sticker.gameObject.SetActive(false);
        path.NewItemScreen = sticker;
        sticker.itemDisplay = Img("Canvas/SerpentPath/NewSticker/Item");
        sticker.shareBTN = Btn("Canvas/SerpentPath/NewSticker/Share", sticker.ShareScreen).gameObject;
        // Continue runs the sticker's TutorialStep and also hides the sticker screen.
        Btn("Canvas/SerpentPath/NewSticker/Continue", sticker.TutorialStep, () => sticker.gameObject.SetActive(false));

        // Made by Canvas(). Here it is hidden, given its item image and a close button that hides
        // it again.
        var newItem = canvas.BfdNewItem;
        newItem.gameObject.SetActive(false);
        newItem.itemDisplay = Img("Canvas/BFDNewItem/Item");
        Btn("Canvas/BFDNewItem/Close", () => newItem.gameObject.SetActive(false));

        // The egg gacha starts hidden under the canvas, and the release holds its object as
        // eggGacha.
        var gacha = Add<GashaponManager>("Canvas/Gacha");
        gacha.gameObject.SetActive(false);
        release.eggGacha = gacha.gameObject;
        gacha.gashaAnim = Add<Animator>("Canvas/Gacha");
        // Three clip events are registered on the gacha animator, one each for the Shuffle, Retry
        // and Exit clips.
        PlayerHost.ClipEvent(gacha.gashaAnim, "Shuffle", 2, "TriggerGachaSFX");
        PlayerHost.ClipEvent(gacha.gashaAnim, "Retry", 1, "AddToCount");
        PlayerHost.ClipEvent(gacha.gashaAnim, "Exit", 0.5f, "DeactivateGasha");
        Add<AudioSource>("Canvas/Gacha").clip = Assets.Clip("gachaOpen");
        gacha.retryTimes = 1;
        // Set before the price label below, which copies the cost into its text once. Changing
        // retryCost afterwards would leave the label showing 50.
        gacha.retryCost = 50;
        gacha.egg = Img("Canvas/Gacha/Egg");
        gacha.eggsShuffling = Many(3, i => Img("Canvas/Gacha/Shuffle" + i, "Egg"));
        gacha.button = Btn("Canvas/Gacha/Open", gacha.TriggerGasha).gameObject;
        gacha.eggDiscoverred = Go("Canvas/Gacha/Discovered");
        gacha.gachaSnap = Assets.Snapshot("Gacha");
        gacha.closedBookSnap = Assets.Snapshot("CloseBook");
        // Only the upper bar of the main UI is listed here.
        gacha.hideOnEnable = new[] { Go("Canvas/Main/Upper") };
        Btn("Canvas/Gacha/Retry", gacha.Retry);
        gacha.adTXT = Txt("Canvas/Gacha/Retry/Ad", "AD").gameObject;
        gacha.priceTXT = Txt("Canvas/Gacha/Retry/Price", gacha.retryCost.ToString()).gameObject;
        gacha.coinForPrice = Img("Canvas/Gacha/Retry/Coin").gameObject;
        Btn("Canvas/Gacha/Exit", gacha.ExitGasha);
        gacha.newEgg = Add<CanvasGroup>("Canvas/Gacha/NewEgg");
        gacha.moreEggs = Add<CanvasGroup>("Canvas/Gacha/MoreEggs");
        // With interactable off, Unity treats every button inside the group as non-interactable.
        // So the MoreEggs button wired below can't be pressed while the group stays at these
        // starting values.
        gacha.moreEggs.alpha = 0;
        gacha.moreEggs.interactable = false;
        Btn("Canvas/Gacha/MoreEggs", canvas.OpenEggMarket);
        gacha.eggCount = Txt("Canvas/Gacha/MoreEggs/Count");
    }
}
