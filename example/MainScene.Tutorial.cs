// The main scene: the tutorials, made last (TutorialManager's Awake uses what is above).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class MainScene
{
    static void Tutorial()
    {
        // Needs experience, which Growth() assigned earlier in Build(). If Tutorial() ran first,
        // this line would throw a NullReferenceException on the still-null static field.
        var tutorial = Add<FirstTutorial>("Canvas/Tutorial");
        experience.firstTutRef = tutorial;
        tutorial.dialog = Go("Canvas/Tutorial/Dialog");
        tutorial.animText = Add<AnimatedGameText>("Canvas/Tutorial/Dialog");
        // Tapping the dialog and tapping the separate Next panel both call the same animText.Next,
        // so either one advances the text.
        Btn("Canvas/Tutorial/Dialog", tutorial.animText.Next);
        tutorial.animText.label = Txt("Canvas/Tutorial/Dialog/Text");
        tutorial.dialogArrow = Go("Canvas/Tutorial/Dialog/Arrow");
        tutorial.nextButtonPanel = Btn("Canvas/Tutorial/Next", tutorial.animText.Next).gameObject;
        tutorial.tutorialHand = Off("Canvas/Tutorial/Hand");
        tutorial.foodHand = Off("Canvas/Tutorial/FoodHand");
        tutorial.gachaHand = Off("Canvas/Tutorial/GachaHand");
        tutorial.evoTap = Off("Canvas/Tutorial/EvoTap");
        tutorial.popUp = Off("Canvas/Tutorial/PopUp");
        tutorial.tutorialTextPop = Txt("Canvas/Tutorial/PopUp/Text");
        tutorial.dirtPassing = Off("Canvas/Tutorial/DirtPassing");
        tutorial.screenBlock = Off("Canvas/Tutorial/ScreenBlock");
        tutorial.signalArrow = Off("Canvas/Tutorial/SignalArrow");
        tutorial.showerArrow = Off("Canvas/Tutorial/ShowerArrow");
        tutorial.showerhead = Add<ShowerheadBehaviour>("Shower");
        tutorial.hBehavRef = Add<HungerBehaviour>("Activities");
        tutorial.minigameMenu = Add<MiniGameMenu>("Canvas/Main/MinigameMenu");
        // Same path that Growth() gave the gacha's Retry button.
        tutorial.retryButtonGacha = Go("Canvas/Gacha/Retry");
        tutorial.activities = Go("Canvas/Activities");

        var chestTutorial = Add<ChestTutorial>("Canvas/ChestTutorial");
        // Four chest-tutorial steps here and three egg-store steps below, each object named by the
        // index i in its path.
        chestTutorial.steps = Many(4, i => Off("Canvas/ChestTutorial/Step" + i));
        var eggTutorial = Add<EggStoreTutorial>("Canvas/EggTutorial");
        eggTutorial.steps = Many(3, i => Off("Canvas/EggTutorial/Step" + i));

        // The manager is handed the three tutorial roots as GameObjects rather than as their
        // components. It also gets objects that Canvas() stored on the canvas manager.
        var manager = Add<TutorialManager>("Tutorial");
        manager.firstTutorial = tutorial.gameObject;
        manager.chestTutorial = chestTutorial.gameObject;
        manager.eggTutorial = eggTutorial.gameObject;
        manager.chests = canvas.chestArea;
        // The four bubbles sit on the Hunt, Love, Food and Shower buttons.
        manager.exploreBubble = Off("Canvas/Activities/Hunt/Button/Bubble");
        manager.mainUI = canvas.mainUI;
        manager.loveBubble = Off("Canvas/Main/Lower/LoveButton/Bubble");
        manager.feedBubble = Off("Canvas/Main/Lower/FoodButton/Bubble");
        manager.showerBubble = Off("Canvas/Main/Lower/ShowerButton/Bubble");
        manager.pearltle = canvas.pearltle;
    }
}
