// Care: each flow played from the example start, and the rules they rest on.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays care flows with stat timers back-dated through Ago and Stats and checks stats, experience
/// and rewards; the last tests call timer, date and experience code directly on PlayerPrefs.
/// </summary>
public class CareTests
{
    /// <summary>
    /// Taps(3) yields three "click Pet" lines, each ending in a newline so more commands can
    /// follow.
    /// </summary>
    static string Taps(int n) => string.Concat(Enumerable.Repeat("click Pet\n", n));
    const string Evolve = "click Canvas/Main/EvolutionButton\n";
    /// <summary>
    /// Waits through the serpent path, continues past its new sticker and exits; it ends in a
    /// newline.
    /// </summary>
    const string Path = "wait 5\nshow Canvas/SerpentPath\nclick Canvas/SerpentPath/NewSticker/Continue\nclick Canvas/SerpentPath/Exit\nwait 1\n";
    /// <summary>
    /// Sets each named timer to now minus the given minutes and returns the same save so calls
    /// chain; minutes 0 sets the timers to now.
    /// </summary>
    static Save Ago(Save save, int minutes, params string[] timers)
    {
        foreach (string timer in timers) save.Date(timer, DateTime.Now.AddMinutes(-minutes));
        return save;
    }
    /// <summary>
    /// Back-dates the three stat timers together, on the given save or on a fresh Save.Done().
    /// </summary>
    static Save Stats(int minutes, Save save = null) => Ago(save ?? Save.Done(), minutes, "LoveTimerStart", "HungerTimeStart", "CleanTimerStart");

    [Fact]
    public void FirstRunTutorialReachesEveryStepByPlayerActionsAndEndsWithCoins()
    {
        // No save is passed, so the run starts in the first-run tutorial.
        Played run = Play.Run("click Canvas/Tutorial/Next\nclick Canvas/Tutorial/Next\nclick Canvas/Main/Lower/LoveButton\n" + Taps(3)
            + "click Canvas/Tutorial/Next\nclick Canvas/Main/Lower/FoodButton\n" + string.Concat(Enumerable.Repeat("drag Canvas/FoodMenu/Slot0/Food Pet\n", 3))
            + "click Canvas/Tutorial/Dialog\nclick Canvas/Tutorial/Dialog\nwait 4\nshow Pet/Dirt/Adult\nclick Canvas/Main/Lower/ShowerButton\npress Pet\nwait 8\nrelease\nwait 4\n"
            + Evolve + Taps(10) + "wait 6\nclick Canvas/SerpentPath/NewSticker/Continue\nclick Canvas/SerpentPath/Exit\nwait 1\nclick Canvas/Gacha/Open\nwait 3\n"
            + "click Canvas/Gacha/Exit\nwait 1\nclick Canvas/Tutorial/Dialog\n" + Taps(10) + "wait 4\nshow Canvas/Tutorial/Dialog/Text\nclick Canvas/Tutorial/Dialog\nshow Canvas/Main/Lower");
        // Keeps analytics lines, strips the 11-character "analytics: " prefix, keeps only names
        // defined in eTutorialStep, and Distinct keeps each name's first appearance in order.
        string[] played = run.Output.Split('\n').Where(l => l.StartsWith("analytics: ")).Select(l => l.Substring(11))
            .Where(s => Enum.IsDefined(typeof(eTutorialStep), s)).Distinct().ToArray();
        // Declared step names minus two, so the tutorial must log each other step exactly in
        // declared order.
        string[] steps = Enum.GetNames(typeof(eTutorialStep)).Except(new[] { "INTRODUCTION", "SHOW_CHILD_2" }).ToArray();
        Assert.Equal(steps, played);
        Assert.EndsWith("Pet/Dirt/Adult sprite=DirtAdult", run.After("show Pet/Dirt/Adult"));
        Assert.Contains("text=\"That's all! Take good care of your axolotl.\"", run.After("show Canvas/Tutorial/Dialog/Text"));
        Assert.Contains("LoveButton image=LoveButton [button]", run.After("show Canvas/Main/Lower"));
        Assert.Equal("DONE", run.Prefs["FIRST_TUTORIAL_"]);
        Assert.Equal(100, run.Int("MONEY_AMMOUNT_"));
        Assert.Equal(1, run.Int("DECORATION_0_0"));
        Assert.Equal((int)eAxolotlAge.BABY, run.Int("AXOLOTLAGE_"));
    }

    [Fact]
    public void PettingRaisesLoveAndSpawnsAnExperienceStickerUntilAnotherCareFinishesIt()
    {
        // One tap in love mode must giggle and spawn one experience sticker; after the 8-second
        // wait and switching to food, tapping the pet no longer giggles.
        Played run = Play.Run("click Canvas/Main/Lower/LoveButton\nclick Canvas/Main/Lower/PlayButton\nwait 1\nclick Canvas/Back\nclick Canvas/Main/Lower/LoveButton\nclick Pet\nshow\nwait 8\nclick Canvas/Main/Lower/FoodButton\nclick Pet",
            Stats(30, Save.Done().Set("EXPERIENCE_", 60f)));
        Assert.Contains("sound: giggle", run.Output);
        Assert.Single(run.After("show").Split('\n'), l => l.StartsWith("StickerParticle(Clone) sprite=ExperienceParticle"));
        Assert.DoesNotContain("giggle", run.After("click Pet"));
        Assert.Equal(72.5f, run.Float("AXOLOTLSTAT_LOVE"), 0.3f);
        // Experience starts at 60, so the single sticker adds 1.
        Assert.Equal(61, run.Float("EXPERIENCE_"));
    }

    [Fact]
    public void FeedingByDragFillsHungerAndAPaidFoodNeedsItsCoins()
    {
        const string paid = "drag Canvas/FoodMenu/Slot1/Food Pet\n";
        // Slot 0 is free; slot 1 holds food 3 priced 5 with exactly 5 coins, so the first paid
        // drag eats and the second is refused. The drag to point 540, 1800 drops the food on a
        // screen point rather than on Pet.
        Played run = Play.Run("click Canvas/Main/Lower/FoodButton\nshow Canvas/FoodMenu\ndrag Canvas/FoodMenu/Slot0/Food Pet\nshow Canvas/Main/Lower/FoodBar\nshow Pet\n"
            + "drag Canvas/FoodMenu/Slot1/Food 540 1800\n" + paid + paid + "drag Canvas/FoodMenu/Slot0/Food Pet\nclick Canvas/Main/Lower/FoodButton\nclick Canvas/Main/Lower/FoodButton\nwait 8",
            Stats(30, Save.Done(coins: 5).Set("SlotFood_1", 3).Set("EXPERIENCE_", 60f)));
        Assert.Contains("Slot1/Food/Price text=\"5\"", run.After("show Canvas/FoodMenu"));
        Assert.Contains("sound: munch", run.After("drag Canvas/FoodMenu/Slot0/Food Pet"));
        Assert.Contains("fill=0.72", run.After("show Canvas/Main/Lower/FoodBar"));
        Assert.Contains("Eat", run.After("show Pet"));
        // All lists each occurrence's output in order, so [0] is the first paid drag, which
        // munched; the refusal and missing munch checked through After belong to the second.
        Assert.Contains("sound: munch", run.All(paid.Trim())[0]);
        Assert.Contains("DONT HAVE MONEY", run.After(paid.Trim()));
        Assert.DoesNotContain("munch", run.After(paid.Trim()));
        Assert.Contains("sound: no", run.After("click Canvas/Main/Lower/FoodButton"));
        Assert.Equal(0, run.Int("MONEY_AMMOUNT_"));
        Assert.Equal(100, run.Float("AXOLOTLSTAT_FOOD"));
        // Experience goes from 60 to 63 across the three drags onto the pet that aren't refused.
        Assert.Equal(63, run.Float("EXPERIENCE_"));
    }

    [Fact]
    public void ShowerOverThePetCleansItsDirtAndStopsThreeSecondsAfterRelease()
    {
        // The clean timer is 70 minutes back so dirt shows. Three seconds under the shower clears
        // the dirt's alpha; two seconds after release the head is still shown, and 3.5 seconds
        // after release it is inactive.
        Played run = Play.Run("wait 1\nshow Pet/Dirt\nclick Canvas/Main/Lower/ShowerButton\npress Pet\nwait 3\nshow Pet/Dirt/Adult\nrelease\nwait 2\nshow Shower\nwait 1.5\nshow Shower/Head\nwait 8",
            Ago(Save.Done().Set("EXPERIENCE_", 60f), 70, "CleanTimerStart"));
        Assert.EndsWith("Adult sprite=DirtAdult", run.After("show Pet/Dirt"));
        Assert.Contains("RGBA(1.000, 1.000, 1.000, 0.000)", run.After("show Pet/Dirt/Adult"));
        Assert.Contains("sound: showerStart", run.After("press Pet"));
        Assert.Contains("Shower/Head", run.After("show Shower"));
        Assert.Contains("(Shower/Head is not active)", run.After("show Shower/Head"));
        Assert.InRange(run.Float("AXOLOTLSTAT_CLEAN"), 50, 68);
        Assert.InRange(run.Float("EXPERIENCE_"), 63, 64);
    }

    [Fact]
    public void StatBarsAndFillsFollowTheStats()
    {
        Played run = Play.Run("wait 1\nshow Canvas/Main\nclick Canvas/Main/Lower/LoveButton\n" + Taps(3) + "show Canvas/Main", Stats(30));
        // before is the output up to the first click command, so it holds only the first "show
        // Canvas/Main".
        string before = run.Output.Substring(0, run.Output.IndexOf("> click")), after = run.After("show Canvas/Main");
        // Reads the number right after a label, allowing a minus sign, with the invariant culture.
        float Shown(string text, string what) => float.Parse(Regex.Match(text, Regex.Escape(what) + "(-?[0-9.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
        // At 30 minutes a stat reads about 54.55, as in the decay test, shown as fill 0.545 and a
        // Love height of -70; three taps raise Love's height to 14.9 and remove the fill attribute
        // from LoveBar and the play button, while food keeps -70 and 0.545.
        Assert.Equal(-70, Shown(before, "Stats/Love size=100x"), 0.5f);
        Assert.Equal(0.545f, Shown(before, "LoveBar image=Bar fill="), 0.005f);
        Assert.Equal(0.545f, Shown(before, "PlayButton/Fill image=Bar fill="), 0.005f);
        Assert.Contains("Stats/Love size=100x14.9", after);
        Assert.Equal(-70, Shown(after, "Stats/Food size=100x"), 0.5f);
        Assert.Contains("LoveBar image=Bar\n", after);
        Assert.Contains("PlayButton/Fill image=Bar\n", after);
        Assert.Equal(0.545f, Shown(after, "FoodBar image=Bar fill="), 0.005f);
    }

    [Fact]
    public void TappedStickersFlyToTheirTargetsAndGiveExperienceAndACoin()
    {
        const string tap = "wait 1\nclick StickerParticle(Clone)\nshow Game\n";
        // A tapped sticker flies as a CurvedParticle: first the experience sticker from petting,
        // then, after the 61-second wait, the coin sticker from the crab.
        Played run = Play.Run("click Canvas/Main/Lower/LoveButton\nclick Pet\n" + tap + "wait 61\nclick Crustaceans/Crab\n" + tap + "wait 2", Stats(30, Save.Done(coins: 10).Set("EXPERIENCE_", 60f)));
        string[] flying = run.All("show Game");
        Assert.Contains("Game/CurvedParticle(Clone) sprite=ExperienceParticle", flying[0]);
        Assert.Contains("Game/CurvedParticle(Clone) sprite=CoinSticker", flying[1]);
        Assert.Equal(61, run.Float("EXPERIENCE_"));
        // Experience gains 1 from the first sticker; coins gain two over the starting 10.
        Assert.Equal(10 + 1 + 1, run.Int("MONEY_AMMOUNT_"));
    }

    [Theory]
    [InlineData(1, 20f, Evolve, "Child")]
    [InlineData(0, 0f, "", "Baby")]
    public void FullExperienceAndTenTapsEvolveToTheNextAgeAndItsLook(int age, float exp, string button, string next)
    {
        // At age 1 with 20 experience the evolution button shows its particles and arrow and is
        // clicked; at age 0 with none, the ten taps alone evolve. Stats 70 minutes old are at 0 in
        // the decay test, and the pet ends Sad after resume.
        Played run = Play.Run("wait 1\nshow Canvas/Main/EvolutionButton\n" + button + Taps(10) + "wait 3\nshow Pet/Skins\nclick Canvas/EvolutionBFD\nshow Canvas/RateUs\nshow Canvas/Main/Lower\nshow Canvas/Main/Pearltle\nclick Pet\npause\nresume\nwait 1\nshow Pet",
            Stats(70, Save.Done(age).Set("EXPERIENCE_", exp)));
        if (age > 0) Assert.Contains("EvolutionButton image=EvolutionButton [button]\nCanvas/Main/EvolutionButton/Particles\nCanvas/Main/EvolutionButton/Arrow", run.After("show Canvas/Main/EvolutionButton"));
        Assert.Contains("sound: evoStepTap10", run.Output);
        Assert.Contains("Pet/Skins/" + next + "/Head sprite=" + next + "Head", run.After("show Pet/Skins"));
        Assert.Contains("(Canvas/RateUs is not active)", run.After("show Canvas/RateUs"));
        Assert.Contains("LoveButton image=LoveButton [button]", run.After("show Canvas/Main/Lower"));
        Assert.Contains("Pearltle image=Pearltle [button]", run.After("show Canvas/Main/Pearltle"));
        Assert.Contains("sound: axolote2", run.After("click Pet"));
        Assert.Contains("Sad=True", run.After("show Pet"));
        Assert.Equal(age + 1, run.Int("AXOLOTLAGE_"));
    }

    [Theory]
    [InlineData(0, "New decoration!", "DECORATION_0_0", 1, 1)]
    [InlineData(1, "Bonus coins!", "MONEY_AMMOUNT_", 100, 100)]
    [InlineData(2, "Bonus pearls!", "GEMS_AMMOUNT_", 1, 3)]
    public void ReleasedAdultJoinsTheSerpentPathWhoseRewardFollowsThePathCountThenANewEgg(int paths, string title, string key, int min, int max)
    {
        // For paths 0, 1 and 2 the serpent path gives a decoration, 100 coins or 1 to 3 pearls.
        // The released adult's colour, Pink_Simple, is stored under index paths, the count rises
        // by one, and the new egg starts at 0 experience.
        Played run = Play.Run(Evolve + Taps(10) + Path + "show Canvas/Gacha/Open\nshow Pet/Skins/Egg", Stats(0, Save.Done(paths: paths).Set("EXPERIENCE_", 145f)));
        Assert.Contains("sound: Whoosh1", run.Output);
        Assert.Contains("Title text=\"" + title + "\"", run.After("show Canvas/SerpentPath"));
        Assert.InRange(run.Int(key), min, max);
        Assert.Contains("Open image=Open [button]", run.After("show Canvas/Gacha/Open"));
        Assert.Contains("Pet/Skins/Egg/Egg sprite=", run.After("show Pet/Skins/Egg"));
        Assert.Equal((int)eAxolType.Pink_Simple, run.Int("SERPENTPATH_COLORA_" + paths));
        Assert.Equal(paths + 1, run.Int("SERPENTPATH_COUNT"));
        Assert.Equal((int)eAxolotlAge.EGG, run.Int("AXOLOTLAGE_"));
        Assert.Equal(0, run.Float("EXPERIENCE_"));
    }

    [Fact]
    public void GachaShowsTheNewEggAndRetriesByAdThenCoinsThenTheShop()
    {
        // The script is split into single commands so the ad-ready Action can be slotted in before
        // Exit; the string ends without a newline, so no empty command results.
        Played run = InProcess.Run(Stats(0, Save.Done(paths: 0, coins: 50).Set("EXPERIENCE_", 145f)),
            (Evolve + Taps(10) + "wait 5\nclick Canvas/SerpentPath/NewSticker/Continue").Split('\n').Cast<object>()
            .Concat(new object[] { (Action)HyperAds.MakeAdReadyForTest, "click Canvas/SerpentPath/Exit", "wait 1", "show Canvas/Gacha/Retry/Ad", "click Canvas/Gacha/Open", "wait 3",
                "show Canvas/Gacha/Egg", "click Canvas/Gacha/Retry", "wait 4", "show Canvas/Gacha/Retry", "click Canvas/Gacha/Retry", "wait 4", "click Canvas/Gacha/Retry",
                "show Canvas/Book/Header", "click Canvas/Book/Close", "click Canvas/Gacha/Exit", "wait 1", "show Canvas/Gacha", "show Canvas/Main/Upper" }).ToArray());
        Assert.Contains("Retry/Ad text=\"AD\"", run.After("show Canvas/Gacha/Retry/Ad"));
        Assert.Matches(@"Gacha/Egg image=\w+_egg", run.After("show Canvas/Gacha/Egg"));
        Assert.Contains("ads: rewarded video shown", run.Output);
        // The first retry uses the ad, the second costs 50 coins and plays bellStore, and the
        // third, with 0 coins, opens the shop.
        Assert.Contains("Retry/Price text=\"50\"", run.After("show Canvas/Gacha/Retry"));
        Assert.Contains("sound: bellStore", run.After("click Canvas/Gacha/Retry"));
        Assert.Contains("text=\"Shop\"", run.After("show Canvas/Book/Header"));
        Assert.Contains("(Canvas/Gacha is not active)", run.After("show Canvas/Gacha"));
        Assert.Contains("BookButton image=BookButton [button]", run.After("show Canvas/Main/Upper"));
        Assert.Equal(0, run.Int("MONEY_AMMOUNT_"));
    }

    [Theory]
    [InlineData("Rate", 2)]
    [InlineData("Dont", 0)]
    [InlineData("Later", 1)]
    public void ReachingChildOnEveryThirdPathAsksForARating(string button, int later)
    {
        // A baby with 25 experience and 2 earlier paths evolves to child and is asked to rate;
        // each button stores its own RateUsLater value, only Rate prints a store link, and the
        // Rate button is hidden afterwards.
        Played run = Play.Run(Evolve + Taps(10) + "wait 3\nshow Canvas/RateUs\nclick Canvas/RateUs/" + button + "\nshow Canvas/RateUs/Rate",
            Stats(0, Save.Done((int)eAxolotlAge.BABY, paths: 2).Set("EXPERIENCE_", 25f)));
        Assert.Contains("Canvas/RateUs/Later image=Later [button]", run.After("show Canvas/RateUs"));
        Assert.Equal(button == "Rate", run.Output.Contains("store link: "));
        Assert.Contains("(Canvas/RateUs/Rate is not active)", run.After("show Canvas/RateUs/Rate"));
        Assert.Equal(later, run.Int("RateUsLater"));
    }

    [Theory]
    [InlineData(2, 0, 100f)]
    [InlineData(30, 0, 54.55f)]
    [InlineData(70, 0, 0f)]
    [InlineData(30, 18, 72.55f)]
    [InlineData(8, 18, 100f)]
    [InlineData(0, -50, 50f)]
    public void StatsDecayOverAnHourAfterAFiveMinuteCooldownAndAddValueMovesTheirDate(int minutesAgo, int add, float expected)
    {
        // The expected values fit a linear fall from 100 at 5 minutes to 0 at 60: 30 minutes gives
        // 100 × 30/55 ≈ 54.55, 2 minutes still 100, 70 minutes 0. AddValue then adds within 0 to
        // 100: 54.55 + 18 = 72.55, 94.5 + 18 caps at 100, and 100 - 50 = 50.
        Save save = Stats(minutesAgo).Set("AXOLOTLSTAT_LOVE", 80f).Set("AXOLOTLSTAT_FOOD", 80f).Set("AXOLOTLSTAT_CLEAN", 80f);
        Played run = InProcess.Run(save, (Action)(() =>
        {
            // With add 0 nothing is called, so the wait reads plain decay.
            if (add == 0) return;
            LoveTimer.instance.AddValue(add);
            HungerTimer.instance.AddValue(add);
            CleanTimer.instance.AddValue(add);
        }), "wait 0.1");
        foreach (string stat in new[] { "LOVE", "FOOD", "CLEAN" }) Assert.Equal(expected, run.Float("AXOLOTLSTAT_" + stat), 0.2f);
    }

    [Fact]
    public void DateEventsSaveEachDateUnderANumberedKeyAndLoadThemBack()
    {
        // Clears prefs and the static date cache so saved keys start at index 0.
        PlayerPrefs.DeleteAll();
        DateEvents.dates = null;
        var date = new DateTime(2024, 5, 6, 7, 8, 9);
        DateEvents.UpdateDatePair("A", date);
        DateEvents.UpdateDatePair("B", DateTime.MinValue);
        CultureInfo device = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        DateEvents.UpdateDatePair("A", date.AddHours(1));
        // Updating A again keeps it at index 0 rather than adding a key, so index 2 stays empty.
        Assert.Equal(new[] { "A", "B", "" }, new[] { 0, 1, 2 }.Select(i => PlayerPrefs.GetString("SavedTime_Key_" + i)));
        // Forces the dates to be read again from prefs, here under a different culture; the saved
        // date must still parse back to the same value.
        DateEvents.DataLoaded = false;
        // the device's culture changed since the date was saved
        CultureInfo.CurrentCulture = new CultureInfo("en-GB");
        try { Assert.Equal(date.AddHours(1), DateEvents.GetDate("A")); }
        finally { CultureInfo.CurrentCulture = device; }
        // B saved as MinValue reads back as MinValue, and so does C, which was never saved.
        Assert.Equal(DateTime.MinValue, DateEvents.GetDate("B"));
        Assert.Equal(DateTime.MinValue, DateEvents.GetDate("C"));
    }

    [Theory]
    [InlineData(false, 0, "5 20 30 40")]
    [InlineData(true, 1, "5 20 60 115")]
    [InlineData(true, 2, "5 25 75 145")]
    public void ExperienceNeededByAgeDependsOnTheTutorialAndThePathCount(bool tutorialDone, int paths, string needed)
    {
        // Clears prefs so only the tutorial key and path count set here affect the list.
        PlayerPrefs.DeleteAll();
        if (tutorialDone) PlayerPrefs.SetString(TutorialManager.firstTutorialKey, "DONE");
        PlayerPrefs.SetInt("SERPENTPATH_COUNT", paths);
        // experienceNedded must reflect the prefs set just above each time it is read; only its
        // first four values are compared.
        Assert.Equal(needed, string.Join(" ", ExperienceBehaviour.experienceNedded.Take(4)));
    }
}
