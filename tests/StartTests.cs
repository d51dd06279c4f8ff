/*
 * Two tests run the example program through Play.Run with a prepared save and check the printed
 * scene and the prefs saved on quit. One starts with no finished tutorial and a coin amount; the
 * other starts with a finished tutorial and a love timer begun thirty minutes earlier.
 */
using System;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstLaunchResetsTheSaveAndShowsTheFirstTutorialText()
    {
        // Without FIRST_TUTORIAL_ in the save, the launch counts as a first one.
        Played run = Play.Run("show Canvas/Tutorial/Dialog/Text\nshow Pet/Skins/Adult/Head", new Save().Set("MONEY_AMMOUNT_", 500));
        Assert.Contains("text=\"Hello! Welcome to your new home.\"", run.After("show Canvas/Tutorial/Dialog/Text"));
        Assert.Contains("sprite=Pink_Simple_head", run.After("show Pet/Skins/Adult/Head"));
        Assert.Equal((int)eAxolotlAge.ADULT, run.Int("AXOLOTLAGE_"));
        Assert.Equal((int)eAxolType.Pink_Simple, run.Int("AXOLOTLTYPE_ID_"));
        Assert.Equal(0, run.Int("SlotFood_0"));
        Assert.False(run.Prefs.ContainsKey("MONEY_AMMOUNT_"));
    }

    [Fact]
    public void ReturningLaunchComputesStatsFromTheSavedDatesAndSavesOnQuit()
    {
        Save save = Save.Done().Date("LoveTimerStart", DateTime.Now.AddMinutes(-30));
        Played run = Play.Run("wait 1\nwait soon\nshow Canvas/Tutorial\nshow Pet\npause\nresume", save);
        // Expected love is 100 - 1500/3300*100, about 54.5, compared to one decimal place.
        Assert.Equal(100 - 1500 / 3300f * 100, run.Float("AXOLOTLSTAT_LOVE"), 1);
        // Done() saves no hunger or clean dates, and both stats come back as zero.
        Assert.Equal((0f, 0f), (run.Float("AXOLOTLSTAT_FOOD"), run.Float("AXOLOTLSTAT_CLEAN")));
        string pet = run.After("show Pet");
        Assert.Contains("Pet animator{sad=True", pet);
        Assert.Contains("Pet/Hungry/Adult\n", pet);
        // After() stops at the next command, so the dirt object must be the last thing show Pet
        // prints.
        Assert.EndsWith("Pet/Dirt/Adult sprite=DirtAdult", pet);
        Assert.Contains("(Canvas/Tutorial is not active)", run.After("show Canvas/Tutorial"));
        Assert.Contains("notification scheduled", run.After("pause"));
        Assert.Contains("badge: 0", run.After("resume"));
        Assert.True(run.Prefs.ContainsKey("PAUSE_KEY_"));
    }
}
