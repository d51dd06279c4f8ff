// Activities: each flow played from the example start, and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the game's activities from a finished-tutorial save and checks the printed screen, the
/// sounds and the saved values. Most tests pass a command script and a Save to Play.Run, then read
/// the Played result by what was printed after a command (After, All) or by saved keys (Int,
/// Float). Tests that must react to the live scene use Live, which passes command lines and Actions
/// to InProcess.Run while every printed line is gathered in seen. Between commands, these Actions
/// read the scene through Program.Find, advance time with PlayerHost.Frame or Run, and send input
/// through Program.Command, often in loops capped by a frame count.
/// </summary>
public class ActivityTests
{
    /// <summary>
    /// Opens the minigame menu and ends with the menu's path, so a test appends a minigame's name,
    /// as Menu + "Dance", to click its entry.
    /// </summary>
    const string Menu = "click Canvas/Main/Lower/MinigameButton\nclick Canvas/Main/MinigameMenu/Menu/";
    /// <summary>
    /// Every line printed during the current Live run; it is cleared when the run starts and read
    /// by Heard and by the steps inside the run.
    /// </summary>
    static readonly List<string> seen = new List<string>();

    /// <summary>In-process play that keeps what the game printed, so that a step can look at the screen as the player does.</summary>
    static Played Live(Save save, params object[] steps)
    {
        // Keeps the previous output sink so printed lines still reach it, and the finally block
        // puts it back even when a step's assertion throws.
        Action<string> before = PlayerHost.Output;
        seen.Clear();
        PlayerHost.Output = s => { seen.Add(s); before(s); };
        // A string step is split into one command per line, and any other step, such as an Action,
        // is passed on unchanged in its place in the order.
        try { return InProcess.Run(save, steps.Select(s => s is string c ? c.Split('\n') : new[] { s }).SelectMany(s => s).ToArray()); }
        finally { PlayerHost.Output = before; }
    }
    /// <summary>
    /// Prefix match: a line "sound: danceGameUp" counts for Heard("danceGame"), while log lines
    /// must equal "log: " plus the name exactly.
    /// </summary>
    static int Heard(string sound) => seen.Count(l => l.StartsWith("sound: " + sound) || l == "log: " + sound);
    static Vector3 At(string path) => Program.Find(path).transform.position;
    /// <summary>
    /// Counts lines, not occurrences, so a line holding the part twice counts once.
    /// </summary>
    static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));

    /// <summary>
    /// Drags 400 pixels from the screen centre (540, 960), echoing each command with "&gt; "; any
    /// word but Up, Down or Right gives Left, and "Up" ends at (540, 1360).
    /// </summary>
    static void Swipe(string direction)
    {
        (int dx, int dy) = direction switch { "Up" => (0, 400), "Down" => (0, -400), "Right" => (400, 0), _ => (-400, 0) };
        foreach (string c in new[] { "press 540 960", "move " + (540 + dx) + " " + (960 + dy), "release" }) { Console.WriteLine("> " + c); Program.Command(c); }
    }

    /// <summary>The player watches the lowest ball still to come, reads its lane from where it drifts, and taps towards it.</summary>
    static void CatchBalls(int count)
    {
        // The goal is counted from the WIN lines already heard, so the helper can be called again
        // in one run, as with 4 and then 1 in the ball test.
        int goal = Heard("WIN") + count;
        // At most 1500 iterations; if the goal is not reached by then, the final assertion fails.
        for (int f = 0; f < 1500 && Heard("WIN") < goal; f++)
        {
            float pivot = At("Minigames/Ball/Pivot").x;
            // Balls at or below y = -6 are skipped, and of the rest the lowest one is chosen.
            var ball = Object.FindObjectsOfType<BallMinigame_CatchItem>().Where(b => b.transform.position.y > -6).OrderBy(b => b.transform.position.y).FirstOrDefault();
            // With no ball left the offset is 0, which picks the middle lane.
            float dx = ball == null ? 0 : ball.transform.position.x - pivot;
            // Within 0.01 of the pivot reads as lane 1, left of it as lane 0, right of it as lane
            // 2; dx = -0.5 gives lane 0.
            int lane = Math.Abs(dx) < 0.01f ? 1 : dx < 0 ? 0 : 2;
            // Already in the ball's lane: one frame passes and the ball is looked at again.
            if (lane == BallMinigame.lineID) { PlayerHost.Frame(); continue; }
            // A press on the left (x 200) or right (x 880) of the screen moves the catcher one
            // lane, so each iteration taps once towards the ball.
            Program.Command(lane < BallMinigame.lineID ? "press 200 960" : "press 880 960");
            Program.Command("release");
        }
        Assert.Equal(goal, Heard("WIN"));
    }

    /// <summary>The player holds the half of the screen that turns the axolotl towards the target, or lets go where turning would circle it.</summary>
    static void Steer(Func<Vector3?> target, Func<bool> done)
    {
        // The player's up vector is used as its heading.
        Transform player = Program.Find("Player").transform;
        // The side pressed now: 1 for the left half, -1 for the right, 0 for none; presses change
        // only when the wanted turn changes.
        int held = 0;
        // At most 4000 frames; if done is still false then, the final assertion fails.
        for (int f = 0; f < 4000 && !done(); f++)
        {
            int turn = 0;
            // A null target gives no turn, so the axolotl swims straight on.
            if (target() is Vector3 t)
            {
                Vector3 up = player.up, d = t - player.position;
                // Sign of the 2D cross product of heading and direction: positive when the target
                // is to the left; up (0, 1) and d (-1, 0) give 0·0 - 1·(-1) = 1.
                int side = up.x * d.y - up.y * d.x > 0 ? 1 : -1;
                // Centre of a turning circle of radius 1.95 on that side, along the heading's left
                // normal times side.
                Vector3 centre = player.position + 1.95f * side * new Vector3(-up.y, up.x, 0);
                // Turns only when the heading is more than about 5.7 degrees off (dot below 0.995)
                // and the target lies outside that circle, since one inside it would only be
                // circled.
                if (Vector3.Dot(up, d.normalized) < 0.995f && Vector2.Distance(centre, t) > 1.95f) turn = side;
            }
            // Same wanted press as before: just advance one frame.
            if (turn == held) { PlayerHost.Frame(); continue; }
            // A change is a release of the old side followed by a press of the new one.
            if (held != 0) Program.Command("release");
            if (turn != 0) Program.Command(turn > 0 ? "press 200 960" : "press 880 960");
            held = turn;
        }
        // Lets go at the end so no press stays held for the commands that follow.
        if (held != 0) Program.Command("release");
        Assert.True(done());
    }

    [Fact]
    public void TreasureHuntUnlocksTheLastLockedItemShowsItPutsItInTheCoveAndThenCannotStartAgain()
    {
        // Every item of the first group but item 7 is owned, leaving 7 as the only locked item.
        Save save = Save.Done(paths: 3, coins: 200);
        for (int i = 0; i < ItemController.ItemLimits[0]; i++) if (i != 7) save.Set("ITEM_0_" + i, 1);
        // The Hunt button is clicked again at the end to check that it is no longer active once
        // all items are unlocked.
        Played run = Play.Run("click Canvas/Activities/Hunt/Button\nclick Canvas/Activities/Hunt/Button/Travel\nwait 2\nshow Pet/Chest\nshow Canvas/Money\nclick Pet\n"
            + "show Canvas/BFDChest\nclick Canvas/BFDChest/Reward\nclick Canvas/BFDChest/Reward\nclick Canvas/BFDChest/Exit\nwait 2.5\nshow TreasureCove\nclick Canvas/CoveUI/Back\nwait 2\n"
            + "show Canvas/Main/Lower\nclick Canvas/Activities/Hunt/Button", save);
        Assert.Contains("Pet/Chest sprite=Chest", run.After("show Pet/Chest"));
        Assert.Contains("Coins text=\"150\"", run.After("show Canvas/Money"));
        string chest = run.After("show Canvas/BFDChest");
        Assert.Contains("Item image=Item_7", chest);
        Assert.Contains("Description text=\"" + LanguageWizard.GetItemDescription(7, 0) + "\"", chest);
        Assert.Contains("sound: itemPoof", run.After("wait 2.5"));
        Assert.Contains("TreasureCove/Item7 sprite=Item_7", run.After("show TreasureCove"));
        Assert.Contains("LoveButton image=LoveButton [button]\n", run.After("show Canvas/Main/Lower"));
        Assert.Contains("(Canvas/Activities/Hunt/Button is not active)", run.After("click Canvas/Activities/Hunt/Button"));
        Assert.Equal(155, run.Int("MONEY_AMMOUNT_"));
        Assert.Equal(1, run.Int("ITEM_0_7"));
        Assert.Equal(1, run.Int("ALL_ITEMS_UNLOCKED"));
    }

    [Fact]
    public void TheCoveFromTheBookShowsTheFoundItemsAndTheirDescriptionsThenBackLeadsHome()
    {
        // Two items are marked as found, so the first cove view must show exactly two item
        // sprites.
        Played run = Play.Run("click Canvas/Main/Upper/BookButton\nclick Canvas/Book/Index/Axolog\nclick Canvas/Book/Axolog/Index/Cove\nwait 2\nshow TreasureCove\n"
            + "click TreasureCove/Item13\nshow Canvas/CoveUI/Description\nclick Canvas/CoveUI/Back\nwait 2\nshow TreasureCove\nshow Canvas/Main/Lower\nshow Canvas/CoveUI", Save.Done().Set("ITEM_0_3", 1).Set("ITEM_0_13", 1));
        string[] cove = run.All("show TreasureCove");
        Assert.Equal(2, Count(cove[0], "sprite=Item_"));
        Assert.Contains("TreasureCove/Item13 sprite=Item_13", cove[0]);
        Assert.Contains("Text text=\"Keeps my eyes moist.\"", run.After("show Canvas/CoveUI/Description"));
        Assert.Contains("(TreasureCove is not active)", cove[1]);
        Assert.Contains("LoveButton image=LoveButton [button]", run.After("show Canvas/Main/Lower"));
        // After Back, the CoveUI node prints with nothing listed under it.
        Assert.Equal("> show Canvas/CoveUI\nCanvas/CoveUI", run.After("show Canvas/CoveUI").TrimEnd());
    }

    /// <summary>
    /// 49 coins is one short of the travel price (200 falls to 150 in the hunt test) and 99 one
    /// short of the party price (150 falls to 50 in the party test); either way the shop opens, the
    /// pet neither dances nor gets a chest, and no coins are spent.
    /// </summary>
    [Theory]
    [InlineData("Canvas/Activities/Hunt/Button/Travel", 49)]
    [InlineData("Canvas/Activities/Party/Button", 99)]
    public void TravelOrPartyShortOfCoinsOpensTheShop(string button, int coins)
    {
        Played run = Play.Run("click " + button + "\nshow Canvas/Book/Shop\nshow Pet", Save.Done(paths: 3, coins: coins));
        Assert.Contains("Canvas/Book/Shop", run.After("show Canvas/Book/Shop"));
        Assert.DoesNotContain("Dance=True", run.After("show Pet"));
        Assert.DoesNotContain("Chest", run.After("show Pet"));
        Assert.Equal(coins, run.Int("MONEY_AMMOUNT_"));
    }

    [Fact]
    public void BubblesPopWhereThePetReachesThemEveryFifthGivesACoinAndABombResetsTheStreak()
    {
        // Clicking a bubble sends the pet to it, and 35 seconds are waited for it to arrive.
        string Pop(int i) => "click Minigames/Bubbles/Bubble" + i + "\nwait 35\n";
        const string Bar = "show Canvas/Minigames/Bubbles/Bar";
        Played run = Play.Run(Menu + "Bubbles\nwait 1\n" + Pop(0) + Pop(1) + Pop(2) + Pop(3) + Bar + "\n" + Pop(4) + Bar + "\nclick StickerParticle(Clone)\n" + Pop(0) + Bar
            + "\n" + Pop(5) + Bar + "\nshow Pet\nclick Canvas/Minigames/Bubbles/Exit\nshow Canvas/Main\nshow Canvas/Minigames\n"
            + "click Canvas/Main/Lower/LoveButton\nclick Canvas/Main/Lower/MinigameButton\nclick Canvas/Main/Lower/MinigameButton\nshow Canvas/Main/MinigameMenu", Save.Done(coins: 10));
        // Four pops fill the bar to 0.784 and the fifth empties it for a coin sticker; after that
        // one pop gives 0.16, and bubble 5, the bomb, empties it with an error sound and a shocked
        // pet.
        Assert.Equal(new[] { "fill=0.784", "fill=0", "fill=0.16", "fill=0" }, run.All(Bar).Select(b => b.Split(' ').Last().Trim()));
        Assert.Contains("sound: minigameError", run.Output);
        Assert.Contains(",Shock}", run.After("show Pet"));
        string main = run.After("show Canvas/Main");
        Assert.Contains("Lower/MinigameButton", main);
        Assert.Contains("MinigameMenu/Menu/Dance", main);
        Assert.Contains("(Canvas/Minigames is not active)", run.After("show Canvas/Minigames"));
        // After going home, opening and closing the menu leaves MinigameMenu without its menu
        // entries.
        Assert.DoesNotContain("MinigameMenu/Menu", run.After("show Canvas/Main/MinigameMenu"));
        // The 10 saved coins plus the one from the fifth pop.
        Assert.Equal(11, run.Int("MONEY_AMMOUNT_"));
    }

    [Fact]
    public void MemoryDanceComparesEachSwipeWithTheShownArrowsThenStartsANewRound()
    {
        List<string> shown = null;
        Played run = Live(Save.Done(), Menu + "Dance\nwait 10", (Action)(() =>
        {
            // Each arrow shown is heard as "sound: danceGame" plus its direction; Substring(16)
            // keeps just the direction, as "Up" from "sound: danceGameUp".
            shown = seen.Where(l => l.StartsWith("sound: danceGame")).Select(l => l.Substring(16)).ToList();
            Assert.Equal(5, shown.Count);
            // The first swipe differs from the first arrow and the other four copy theirs, which
            // gives one wrong and four right arrows, and one Shock then four Celebrate triggers.
            Swipe(shown[0] == "Up" ? "Down" : "Up");
            foreach (string d in shown.Skip(1)) Swipe(d);
        }), "show Canvas/Dance\nshow Canvas/Minigames/Dance/Bar\nshow Pet\nwait 10\nclick Canvas/Minigames/Dance/Exit", (Action)(() =>
        {
            // After Exit, five swipes must add no error or dance sound, and the main lower bar
            // must be back.
            int scored = Heard("minigameError") + Heard("danceGame");
            for (int i = 0; i < 5; i++) Swipe("Up");
            Assert.Equal(scored, Heard("minigameError") + Heard("danceGame"));
            Assert.True(Program.Find("Canvas/Main/Lower").activeInHierarchy);
        }), "click Canvas/Main/MinigameMenu/Menu/Dance\nwait 10", (Action)(() =>
        {
            // Started again from the menu, a single swipe is scored, adding exactly one error or
            // dance sound.
            int scored = Heard("minigameError") + Heard("danceGame");
            Swipe("Up");
            Assert.Equal(scored + 1, Heard("minigameError") + Heard("danceGame"));
        }));
        string dance = run.After("show Canvas/Dance");
        Assert.Contains("Arrow0/Fill image=ArrowWrong", dance);
        Assert.Equal(4, Count(dance, "Fill image=ArrowRight"));
        Assert.Contains("fill=0.784", run.After("show Canvas/Minigames/Dance/Bar"));
        Assert.Contains("triggers: Shock,Celebrate,Celebrate,Celebrate,Celebrate", run.After("show Pet"));
        Assert.Equal(5, Count(run.After("wait 10"), "sound: danceGame"));
    }

    [Fact]
    public void BallCatchFillsTheBarAndEveryFifthBallGivesACoinSticker()
    {
        // Four catches leave the bar at 0.784 and four balls in the basket; one more empties the
        // bar and leaves a coin sticker.
        Played run = Live(Save.Done(), Menu + "Ball\nwait 1", (Action)(() => CatchBalls(4)), "show Canvas/Minigames/Ball\nshow Minigames/Ball/Basket",
            (Action)(() => CatchBalls(1)), "show Canvas/Minigames/Ball/Bar\nshow StickerParticle(Clone)");
        Assert.Contains("Bar image=Bar fill=0.784", run.After("show Canvas/Minigames/Ball"));
        Assert.Equal(4, Count(run.After("show Minigames/Ball/Basket"), "sprite=Ball"));
        Assert.EndsWith("Bar image=Bar fill=0", run.After("show Canvas/Minigames/Ball/Bar").Trim());
        Assert.Contains("sprite=CoinSticker [button]", run.After("show StickerParticle(Clone)"));
    }

    /// <summary>
    /// Lanes stay within 0 to 2: three left taps end at 0, and RRRL ends at 1 because the third
    /// right tap does nothing at lane 2.
    /// </summary>
    [Theory]
    [InlineData("LLL", 0)]
    [InlineData("RR", 2)]
    [InlineData("RRRL", 1)]
    public void BallCatcherMovesOneLaneATapWithinTheThree(string taps, int lane)
    {
        var steps = new List<object> { Menu + "Ball\nwait 1.1" };
        foreach (char t in taps) steps.Add(t == 'L' ? "press 200 960\nrelease" : "press 880 960\nrelease");
        steps.Add((Action)(() =>
        {
            Assert.Equal(lane, BallMinigame.lineID);
            // The catcher's x must match the lane marker's x to 3 decimal places.
            Assert.Equal(At("Minigames/Ball/Lane" + lane).x, At("Minigames/Ball/Catcher").x, 3);
        }));
        Live(Save.Done(), steps.ToArray());
    }

    /// <summary>
    /// Each row presses at (600, 960), holds for hold seconds, then drags by dx, dy; a 200 by 400
    /// drag, about 27 degrees off the axis, is Up in four directions but UpRight in eight, a
    /// 60-pixel move reads as a tap, and a drag after a 1.2 s hold gives nothing.
    /// </summary>
    [Theory]
    [InlineData(0, 400, 0, "four Up, eight Up")]
    [InlineData(400, 0, 0, "four Right, eight Right")]
    [InlineData(0, -400, 0, "four Down, eight Down")]
    [InlineData(-400, 0, 0, "four Left, eight Left")]
    [InlineData(200, 400, 0, "four Up, eight UpRight")]
    [InlineData(400, -200, 0, "four Right, eight RightDown")]
    [InlineData(-200, -400, 0, "four Down, eight DownLeft")]
    [InlineData(-400, 200, 0, "four Left, eight LeftUp")]
    [InlineData(60, 0, 0, "tap right")]
    [InlineData(-400, 0, 1.2f, "")]
    public void SwipesAreReadByTheirAngleAndShortOnesAreTaps(int dx, int dy, float hold, string heard)
    {
        var got = new List<string>();
        Live(Save.Done(), "wait 0.1", (Action)(() =>
        {
            InputManager input = Object.FindObjectOfType<InputManager>();
            // Subscribed before the press, so every reading of the gesture is collected in the
            // order the events fire.
            input.fourDirections += d => got.Add("four " + d);
            input.eightDirections += d => got.Add("eight " + d);
            input.tapRight += () => got.Add("tap right");
            input.tapLeft += () => got.Add("tap left");
        }), "press 600 960\nwait " + hold + "\nmove " + (600 + dx) + " " + (960 + dy) + "\nrelease");
        Assert.Equal(heard, string.Join(", ", got));
    }

    [Fact]
    public void SnakeCollectibleRaisesLoveAHazardSpinsACoinPaysFiveAndBackLeadsHome()
    {
        int coins = 0;
        // the axolotl swims on by itself: a fixed seed puts the worm out of its way for the first second
        Played run = Live(Save.Done(coins: 10), (Action)(() => UnityEngine.Random.InitState(1)), "click Canvas/Main/Lower/PlayButton\nwait 1\nshow Canvas/Love", (Action)(() =>
        {
            float love = AxolotlStats.GetStat(eAxolotlStat.LOVE);
            Assert.Equal((0f, 10), (love, Inventory.GetCoinCount()));
            Vector3 worm = At("Collectible");
            // Steers to the worm until love rises; the worm must add exactly 3 and move elsewhere.
            Steer(() => At("Collectible"), () => AxolotlStats.GetStat(eAxolotlStat.LOVE) > love);
            Assert.Equal(love + 3, AxolotlStats.GetStat(eAxolotlStat.LOVE));
            Assert.NotEqual(worm, At("Collectible"));

            Transform player = Program.Find("Player").transform;
            HazardsSpawner hazards = Object.FindObjectOfType<HazardsSpawner>();
            Vector3 last = Vector3.zero;
            // Steers at the nearest hazard until the player's position is the same on two checks
            // in a row, meaning it has stopped.
            Steer(() => hazards.hazardsOn.Select(h => (Vector3?)h.transform.position).OrderBy(p => Vector3.Distance(p.Value, player.position)).FirstOrDefault(),
                () => { bool still = player.position == last; last = player.position; return still; });
            // For the next half second the player must stay in place while its angle changes.
            float angle = player.eulerAngles.z;
            PlayerHost.Run(0.5f);
            Assert.Equal(last, player.position);
            Assert.NotEqual(angle, player.eulerAngles.z);

            PlayerHost.Run(2.5f);
            coins = Inventory.GetCoinCount();
            // A coin at x of -50 or less counts as absent, so the axolotl swims straight until one
            // appears; the steering ends when the coin count rises.
            Steer(() => At("Coin").x > -50 ? At("Coin") : (Vector3?)null, () => Inventory.GetCoinCount() > coins);
        }), "show Canvas/Love\nclick Canvas/Back\nshow Canvas/Main/Lower");
        string[] love = run.All("show Canvas/Love");
        Assert.NotEqual(love[0], love[1]);
        Assert.Contains("Lower/PlayButton", run.After("show Canvas/Main/Lower"));
        // coins was read just before the coin was caught, so the extra 5 is that coin's payout.
        Assert.Equal(coins + 5, run.Int("MONEY_AMMOUNT_"));
    }

    [Fact]
    public void PartyCostsItsPriceDancesGivesSevenStickersAndTakesHalfTheStats()
    {
        // stickers tapped during the dance go back to the pool while they fly: with this seed the next coin stickers reuse them
        string taps = string.Concat(Enumerable.Repeat("\nclick StickerParticle(Clone)", 6));
        // 150 coins less the 100-coin party price leaves the 50 in the final check.
        Played run = Live(Save.Done(paths: 3, coins: 150).Full(), (Action)(() => UnityEngine.Random.InitState(10)),
            "click Canvas/Activities/Party/Button\nshow Canvas/Main\nshow Pet\nwait 4.8" + taps + "\nwait 2.5\nshow Pet\nshow Canvas/Activities/Party\nwait 10");
        Assert.Contains("sound: partyMusic", run.After("click Canvas/Activities/Party/Button"));
        Assert.Contains("(Canvas/Main is not active)", run.After("show Canvas/Main"));
        string[] pet = run.All("show Pet");
        Assert.Contains("Dance=True", pet[0]);
        Assert.Contains("Dance=False", pet[1]);
        Assert.Contains("Party/Button image=Button [button]", run.After("show Canvas/Activities/Party"));
        Assert.Equal(50 + 3, run.Int("MONEY_AMMOUNT_")); // three of the tapped stickers are coins
        Assert.Equal(7, run.Float("EXPERIENCE_"));
        // Love, food and clean must each be exactly 50 after the party, starting from a Full()
        // save.
        foreach (string stat in new[] { "LOVE", "FOOD", "CLEAN" }) Assert.Equal(50, run.Float("AXOLOTLSTAT_" + stat), 0);
    }

    [Fact]
    public void CrustaceanTapsGiveACoinAndACoinStickerAndTheThirdRemovesIt()
    {
        // Waiting 61 s goes past the latest first-crab time of 60 s.
        Played run = Play.Run("wait 61\nshow Crustaceans\nclick Crustaceans/Crab\nclick Crustaceans/Crab\nshow Crustaceans/Crab\nclick Crustaceans/Crab\nshow Crustaceans\nshow StickerParticle(Clone)\nshow Particles/Poof",
            Save.Done(coins: 10));
        // One to four crabs may be in the room, so the later counts are taken relative to this
        // one.
        int crabs = Count(run.All("show Crustaceans")[0], "Crustaceans/Crab sprite=Crab");
        Assert.InRange(crabs, 1, 4);
        Assert.Contains("triggers: Tap,Tap", run.After("show Crustaceans/Crab"));
        Assert.Equal(3, Count(run.Output, "sound: tapburbuja"));
        // The third tap removes one crab, both from the room and from the saved count.
        Assert.Equal(crabs - 1, Count(run.All("show Crustaceans")[1], "Crustaceans/Crab sprite=Crab"));
        Assert.Contains("sprite=CoinSticker", run.After("show StickerParticle(Clone)"));
        Assert.Contains("Particles/Poof [playing]", run.After("show Particles/Poof"));
        Assert.Equal(13, run.Int("MONEY_AMMOUNT_"));
        Assert.Equal(crabs - 1, run.Int("CrustaceansInRoom"));
    }

    [Theory]
    [InlineData(true, 11, 6)]
    [InlineData(false, 0, 0)]
    public void CrustaceansComeOnlyOutsideTheTutorialAndNeverMoreThanSix(bool done, int added, int most)
    {
        // after the first crab (15 to 60 s) one comes every second: the first and ten more in 10.5 s
        Played run = Live(done ? Save.Done() : new Save(), (Action)(() =>
        {
            // Sets the gap between crabs to exactly 1 s, then runs up to 1800 frames until the
            // first crab is announced.
            Object.FindObjectOfType<CrustaceanManager>().secondsBetweenCrustaceans = new Vector2(1, 1);
            for (int f = 0; f < 1800 && Heard("Adding Crustacean") == 0; f++) PlayerHost.Frame();
        }), "wait 10.5\nshow Crustaceans");
        // Eleven crabs are announced, but only six stay in the room and in the save; a new Save,
        // still in the tutorial, gets none.
        Assert.Equal(added, Heard("Adding Crustacean"));
        Assert.Equal(most, Count(run.After("show Crustaceans"), "Crustaceans/Crab"));
        Assert.Equal(most, run.Int("CrustaceansInRoom"));
    }

    [Fact]
    public void HabitatScreenShowsEachHabitatsSlotsAndItsButtonsSwitchHabitats()
    {
        Played run = Play.Run("click Canvas/Main/Upper/BookButton\nclick Canvas/Book/Index/Axolog\nclick Canvas/Book/Axolog/Index/Habitats\nshow Canvas/Book/Axolog/Habitat\n"
            + "click Canvas/Book/Axolog/Habitat/Button1\nshow Canvas/Book/Axolog/Habitat/Habitat1\nclick Canvas/Book/Axolog/Habitat/Button2\nshow Canvas/Book/Axolog/Habitat/Habitat2"
            + "\nclick Canvas/Book/Close\nclick Canvas/Main/Upper/BookButton\nclick Canvas/Book/Index/Axolog\nshow Canvas/Book/Axolog",
            Save.Done().Set("HABITAT_AXOLOTL_MAINBRANCH_1_1", 19).Set("HABITAT_AXOLOTL_SUBTYPE_1_1", 0));
        string first = run.After("show Canvas/Book/Axolog/Habitat");
        Assert.Contains("Habitat0/Slot0 image=Lock", first);
        // Only the selected habitat is listed: the first view has Habitat0 and no Habitat1.
        Assert.DoesNotContain("Habitat1", first);
        string second = run.After("show Canvas/Book/Axolog/Habitat/Habitat1");
        Assert.Contains("Slot1 image=HabitatSlot", second);
        Assert.Contains("Slot1/Face image=Face", second);
        Assert.Equal(2, Count(second, "image=Lock"));
        Assert.Equal(12, Count(run.After("show Canvas/Book/Axolog/Habitat/Habitat2"), "image=Lock"));
        // After the book is closed and reopened, the habitat page is not shown.
        Assert.DoesNotContain("Habitat/", run.After("show Canvas/Book/Axolog"));
    }

    [Fact]
    public void CameraPansWithADragWithinItsLimitsSlidesOnAndFollowsThePetWhenAsked()
    {
        float far = 0;
        float Away() => Math.Abs(At("Main Camera").x - At("Pet").x);
        // A small drag moves the view to between 4 and 6, and it slides on for up to 2 seconds; a
        // 3000-pixel drag stops at the 9.33 limit.
        Played run = Live(Save.Done(), "drag Aquarium 100 960\nshow Main Camera\nwait 2\nshow Main Camera\ndrag Aquarium -3000 960\nwait 2\nshow Main Camera",
            (Action)(() => far = Away()), "click Pet\nwait 1", (Action)(() => Assert.True(Away() < far - 1)));
        // Reads the number after "view x=" in each camera print, parsed with the invariant culture
        // so the decimal point reads the same on any machine.
        float[] view = run.All("show Main Camera").Select(v => float.Parse(v.Split("view x=")[1].Split('\n')[0], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        Assert.InRange(view[0], 4, 6);
        Assert.InRange(view[1], view[0] + 1, 9);
        Assert.Equal(9.33f, view[2], 2);
    }

    [Fact]
    public void PearltleOpensTheDailyRewardExceptWhileAnActivityHasClosedIt()
    {
        Played run = Play.Run("click Canvas/Main/Pearltle\nshow Canvas/DailyReward\nclick Canvas/DailyReward/Close\nshow Canvas/DailyReward\n" + Menu + "Bubbles\n"
            + "click Canvas/Main/Pearltle\nshow Canvas/DailyReward", Save.Done());
        string[] daily = run.All("show Canvas/DailyReward");
        Assert.Contains("Canvas/DailyReward/Close image=Close [button]", daily[0]);
        Assert.Contains("(Canvas/DailyReward is not active)", daily[1]);
        // During the Bubbles minigame, a Pearltle click leaves the daily reward closed.
        Assert.Contains("(Canvas/DailyReward is not active)", daily[2]);
    }

    [Fact]
    public void DeveloperKeysFillStatsGiveTheMedusaRewardTryRateMeAndEmptyStats()
    {
        // Three Space presses leave RateUs closed and the fourth opens it; the saved stats are
        // read after the final G key and the 3-second wait.
        Played run = Play.Run("key A\nkey D\nkey F\nwait 1\nshow Canvas/Main/Lower\nkey Space\nkey Space\nkey Space\nshow Canvas/RateUs\nkey Space\nshow Canvas/RateUs\nkey G\nwait 3", Save.Done());
        string bars = run.After("show Canvas/Main/Lower");
        Assert.Contains("LoveBar image=Bar fill=0.05", bars);
        Assert.Contains("FoodBar image=Bar fill=0.05", bars);
        string[] rate = run.All("show Canvas/RateUs");
        Assert.Contains("(Canvas/RateUs is not active)", rate[0]);
        Assert.Contains("Canvas/RateUs/Rate", rate[1]);
        Assert.Equal(75, run.Int("MONEY_AMMOUNT_"));
        Assert.Equal(5, run.Float("AXOLOTLSTAT_SLEEP"));
        Assert.Equal(0, run.Float("AXOLOTLSTAT_LOVE"));
        Assert.Equal(0, run.Float("AXOLOTLSTAT_FOOD"));
    }
}
