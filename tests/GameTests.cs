/*
 * Tests the game as it really runs, from the title screen through whole rounds, by pressing keys,
 * polling the program's fields by name and waiting until a condition is seen. xUnit gives every
 * test in this class the one RunningGame fixture and runs them one at a time, so the game is
 * shared across tests. Each test therefore starts from the title screen or a fresh round and ends
 * its own round. Where play would only reach a state by chance, a test writes the fields that
 * cause it, then checks what the game's code did next. SeesMoves, SeesScoreRise and TouchACoin are
 * polling steps that several tests reuse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Math = System.Math;
using Xunit;

/// <summary>
/// One test for each part of play, each through _Main as it runs, from the title screen to the
/// end of its round. Where a state comes only by chance in play, a test sets the program's fields
/// that bring it about, and checks what the program's code did with it.
/// </summary>
public sealed class GameTests : IClassFixture<RunningGame>
{
    private readonly RunningGame game;

    public GameTests(RunningGame game) => this.game = game;

    /// <summary>
    /// Reads one field from a snapshot of fields, such as the one game.Sound returns, as a decimal.
    /// </summary>
    private static decimal Number(Dictionary<string, Primitive> snapshot, string field) => RunningGame.Number(snapshot[field]);

    [Fact]
    public void StartOpensTheFixedCentredWindowAndLoadsTheArtUpToTheTitleScreen()
    {
        game.WaitForTitle();
        var window = game.OnWindow(form => new { form.Text, form.ClientSize, form.FormBorderStyle, form.MaximizeBox, form.Location, form.Visible });
        Rectangle screen = Screen.PrimaryScreen.Bounds;
        Assert.Equal("WOOSER JUMP", window.Text);
        Assert.Equal(new Size(480, 480), window.ClientSize);
        Assert.Equal(FormBorderStyle.FixedSingle, window.FormBorderStyle);
        Assert.False(window.MaximizeBox);
        // The window is centred on the primary screen; on a 1920×1080 screen that puts it at
        // ((1920−480)/2, (1080−480)/2) = (720, 300).
        Assert.Equal(new Point((screen.Width - 480) / 2, (screen.Height - 480) / 2), window.Location);
        Assert.True(window.Visible);
        string[] images = { "img1", "img1a", "img1b", "img2", "img3", "img4", "img5", "img6", "img7", "img8", "img9" };
        // Besides the eleven named images, six coin images are expected, at indices 0 to 5 of
        // img_coin.
        Assert.All(images.Select(game.Get).Concat(Enumerable.Range(0, 6).Select(i => game.Item("img_coin", i))),
            image => Assert.NotNull(game.Loaded(image)));
        // The title logo shape must show the very image object loaded for img7, not a copy of it.
        Assert.Same(game.Loaded(game.Get("img7")), game.ImageOf(game.Get("titlelogo")));
    }

    [Fact]
    public void TitleScreenHopsTheSpritesInTurnsWrapsTheStarsAndSpaceStartsARound()
    {
        game.WaitForTitle();
        var lastY = new decimal[11];
        bool wrapped = false, first = false, second = false;
        // Tracks the highest point reached, which is the smallest y; it starts at 115, and the
        // wait only ends once it has reached 5.
        decimal peak = 115;
        game.WaitUntil(() =>
        {
            for (int star = 0; star <= 10; star++)
            {
                decimal y = game.Number("stars_y", star);
                // A wrap is a star that was below 480 at the last poll and is now at −5.
                wrapped |= y == -5 && lastY[star] > 480;
                lastY[star] = y;
            }
            bool one = game.Visible(game.Item("titlewooser", 1)), two = game.Visible(game.Item("titlewooser", 2));
            // Seeing each sprite visible while the other is hidden shows that the two take turns.
            first |= one && !two;
            second |= two && !one;
            peak = Math.Min(peak, game.Number("titlewooser_y"));
            return wrapped && first && second && peak == 5;
        }, "a star wraps to -5 and both sprites hop to 5 in turns");
        // Sprite 0 is hidden at this moment of the title screen.
        Assert.False(game.Visible(game.Item("titlewooser", 0)));

        game.StartRound();
        Assert.False(game.Visible(game.Get("titlelogo")));
        Assert.True(game.Visible(game.Get("player_wooser")));
        game.EndRound();
    }

    [Fact]
    public void KeysSetTheStickAndTriggerAndAnyReleaseClearsBoth()
    {
        game.WaitForTitle();
        // Each arrow key sets key_stick to its own direction number (Up 1, Right 3, Down 5, Left
        // 7), and none of them sets the trigger.
        foreach (var (key, stick) in new[] { (Keys.Right, 3), (Keys.Left, 7), (Keys.Up, 1), (Keys.Down, 5) })
        {
            game.Press(key);
            Assert.Equal(stick, game.Number("key_stick"));
            Assert.Equal(0, game.Number("key_trig"));
        }
        // Releasing the last key pressed clears the stick.
        game.Release(Keys.Down);
        Assert.Equal(0, game.Number("key_stick"));

        game.Press(Keys.Right);
        // Space sets the trigger and clears the stick even while Right is still held.
        game.Press(Keys.Space);
        Assert.Equal(1, game.Number("key_trig"));
        Assert.Equal(0, game.Number("key_stick"));
        game.WaitUntil(() => game.Number("distance") > 0, "Space starts a round");
        // Releasing Right, not Space, also clears the trigger, because any release clears both.
        game.Release(Keys.Right);
        Assert.Equal(0, game.Number("key_trig"));
        game.EndRound();
    }

    [Fact]
    public void LeftAndRightMoveFifteenAFrameAndWrapAtTheEdges()
    {
        game.StartRound();
        // Right steps +15 and wraps from 465 to 0. Left steps −15 and wraps from below 15 to 448.
        Assert.True(SeesMoves(Keys.Right, (from, to) => to == from + 15) && SeesMoves(Keys.Right, (from, to) => from == 465 && to == 0));
        Assert.True(SeesMoves(Keys.Left, (from, to) => to == from - 15) && SeesMoves(Keys.Left, (from, to) => from < 15 && to == 448));
        game.EndRound();
    }

    /// <summary>
    /// Holds the key and polls player_x. A change counts only if the predicate accepts the pair of
    /// values, so a poll that spans two frames fails the predicate, and the wait goes on until a
    /// single step is caught.
    /// </summary>
    private bool SeesMoves(Keys key, Func<decimal, decimal, bool> move)
    {
        game.Press(key);
        decimal last = game.Number("player_x");
        bool seen = false;
        game.WaitUntil(() =>
        {
            decimal x = game.Number("player_x");
            seen |= x != last && move(last, x);
            last = x;
            return seen;
        }, key + " moves the player");
        game.Release(key);
        return seen;
    }

    [Fact]
    public void StandingChargesToFourteenUpJumpsWithAClickAndGravityPullsBack()
    {
        game.StartRound();
        decimal most = 0, last = 0;
        bool charged = false;
        game.WaitUntil(() =>
        {
            decimal power = game.Number("jump_power");
            // Charging counts only when one poll sees exactly 1.2 more than the last. Steps of 1.2
            // go 13.2 then 14.4, so a value of exactly 14 shows the power is capped.
            charged |= power == last + 1.2m;
            most = Math.Max(most, last = power);
            return charged && most == 14 && power == 14;
        }, "standing charges the jump power by 1.2 a frame to 14");

        // jump is the snapshot of fields taken at the click whose player_addy is negative.
        var jump = game.Sound(sound => Number(sound, "player_addy") < 0, "Up jumps with a click", () => game.Press(Keys.Up));
        game.Release(Keys.Up);
        // An ordinary jump launches at −20 and uses up all the stored power.
        Assert.Equal(-20, Number(jump, "player_addy"));
        Assert.Equal(0, Number(jump, "jump_power"));
        decimal x = Number(jump, "player_x"), y = Number(jump, "player_y");
        decimal Block(string array, int i) => RunningGame.Number(Primitive.GetArrayValue(jump[array], i));
        // The player stood on some block at the jump: its top is 20 below player_y, and player_x
        // lies between the block's x − 34 and its x + width.
        Assert.Contains(Enumerable.Range(0, 16), i =>
            Block("block_y", i) == y + 20 && x > Block("block_x", i) - 34 && x < Block("block_x", i) + Block("block_width", i));

        decimal speed = game.Number("player_addy");
        bool pulled = false;
        game.WaitUntil(() =>
        {
            decimal now = game.Number("player_addy");
            // Gravity is seen as player_addy rising by exactly 1 between polls while the player
            // still moves upward.
            pulled |= now == speed + 1 && speed < 0;
            speed = now;
            return pulled;
        }, "gravity adds 1 a frame");
        // lastY holds platforms 1 to 15 at indices 0 to 14. A respawn shows up as a platform more
        // than 100 higher than before.
        var lastY = Enumerable.Range(1, 15).Select(i => game.Number("block_y", i)).ToArray();
        game.WaitUntil(() => Enumerable.Range(1, 15).Any(i => game.Number("block_y", i) < lastY[i - 1] - 100), "a platform respawns at the top");
        game.EndRound();
    }

    [Fact]
    public void ScoreRisesByHeightBandAndDoublesWhileHoldingACoin()
    {
        game.StartRound();
        // The check uses y 190 to 330, inside the 184 to 334 band, which leaves a margin at both
        // ends.
        Assert.True(SeesScoreRise(3), "standing at 184..334 at rank 0 earns (0 + 1) × 3");
        // Setting wooser_status to 1 means holding a coin, which doubles the 3 points to 6.
        game.Set("wooser_status", 1);
        Assert.True(SeesScoreRise(6), "holding a coin doubles it");
        game.EndRound();
    }

    private bool SeesScoreRise(decimal points)
    {
        decimal last = game.Number("score");
        bool seen = false;
        game.WaitUntil(() =>
        {
            decimal score = game.Number("score"), y = game.Number("player_y");
            seen |= score == last + points && y >= 190 && y < 330;
            last = score;
            return seen;
        }, "the score rises by " + points);
        return seen;
    }

    [Fact]
    public void ACoinTouchedAddsItsValueTimesAHundredChimesAndArmsTheSuperJump()
    {
        game.StartRound();
        string normal = game.Text("player_wooser");
        var first = TouchACoin(200);
        // A coin's value is looked up in item_bonus by its item_type.
        decimal value = RunningGame.Number(Primitive.GetArrayValue(first["item_bonus"], first["item_type"]));
        // The type is the band of the coin's height: item_y 250 gives floor(250 / 80) = 3.
        Assert.Equal(Math.Floor(Number(first, "item_y") / 80), Number(first, "item_type"));
        // A first coin earns 100 times its value.
        Assert.Equal(value * 100, Number(first, "tmpbonus"));
        Assert.Equal("GET " + value * 100 + "pts ", first["submessage"].ToString());
        Assert.Equal(150, Number(first, "submessage_count"));
        Assert.Equal(1, Number(first, "wooser_status"));
        Assert.Same(game.Loaded(game.Get("img1a")), game.ImageOf(first["player_wooser"]));
        Assert.NotEqual(normal, first["player_wooser"].ToString());
        Assert.True(game.Visible(first["superjumpinfo"]));

        var second = TouchACoin(200);
        value = RunningGame.Number(Primitive.GetArrayValue(second["item_bonus"], second["item_type"]));
        // A second coin taken while still holding one earns double, 200 times its value, but the
        // message still shows 100 times its value and adds "x2 BONUS!".
        Assert.Equal(value * 200, Number(second, "tmpbonus"));
        Assert.Equal("GET " + value * 100 + "pts  x2 BONUS!", second["submessage"].ToString());
        Assert.Equal(1, Number(second, "wooser_status"));
        Assert.True(game.Visible(first["superjumpinfo"]));
        // With the count set to 1 the banner expires on the next frame, and the count then rests
        // at −1.
        game.Set("submessage_count", 1);
        game.WaitUntil(() => !game.Visible(first["superjumpinfo"]), "the banner goes");
        Assert.Equal(-1, game.Number("submessage_count"));
        game.EndRound();
    }

    /// <summary>Brings the distance near a coin's start, waits for the coin, and brings it to the player.</summary>
    private Dictionary<string, Primitive> TouchACoin(int start)
    {
        // Brings the distance to 10 short of start so the test does not wait through the whole
        // climb.
        if (game.Number("distance") < start - 10)
        {
            game.Bring("distance", start - 10, () => game.Number("distance") >= start - 10, "the distance nears " + start);
        }
        decimal coinY = -100, seenAt = 0;
        bool falls = false;
        game.WaitUntil(() =>
        {
            decimal y = game.Number("item_y");
            // A falling coin is seen when one is available and its y rose by exactly 4.5 since the
            // last poll.
            falls |= game.Text("item_available") == "True" && y == coinY + 4.5m;
            // Records the distance at which a coin is first seen available, and keeps that first
            // value.
            seenAt = seenAt == 0 && game.Text("item_available") == "True" ? game.Number("distance") : seenAt;
            coinY = y;
            return falls;
        }, "a coin falls 4.5 a frame");
        Assert.True(seenAt >= start, "no coin before distance " + start);
        // The coin is lined up beside the player, clear of it, and moved onto it only after two
        // frames, so that its value comes from where the game itself has it at the touch.
        int beside = game.Number("player_x") > 200 ? 0 : 400;
        decimal from = game.Number("distance");
        game.WaitUntil(() =>
        {
            // Holds the coin at the player's height but clear of the player, on the far side,
            // until at least one frame has passed with it there.
            game.Set("item_x", beside);
            game.Set("item_y", game.Get("player_y"));
            return game.Number("distance") > from;
        }, "the coin lines up beside the player");
        from = game.Number("distance");
        game.WaitUntil(() => game.Number("distance") >= from + 2, "two frames pass");
        decimal before = game.Number("score");
        // Each poll moves the coin onto the player until a snapshot shows the chime with
        // submessage_count at 150.
        var chime = game.Sound(sound => Number(sound, "submessage_count") == 150, "touching the coin chimes",
            poll: () => game.Set("item_x", game.Get("player_x")));
        // The score rises by at least the bonus, and by more if the height band also scored in the
        // same frames.
        Assert.True(Number(chime, "score") >= before + Number(chime, "tmpbonus"));
        return chime;
    }

    [Fact]
    public void SpaceWhileArmedTurnsThePlayerDarkAndTheNextJumpLaunchesAtThirty()
    {
        game.StartRound();
        TouchACoin(200);
        game.Press(Keys.Space);
        // Space while holding a coin swaps the player to the dark img1b and sets wooser_status to
        // 2.
        game.WaitUntil(() => game.ImageOf(game.Get("player_wooser")) == game.Loaded(game.Get("img1b")), "Space turns the player dark");
        game.Release(Keys.Space);
        Assert.Equal(2, game.Number("wooser_status"));
        Assert.True(game.Visible(game.Get("player_wooser")));

        var jump = game.Sound(sound => Number(sound, "player_addy") < 0, "Up jumps with a click", () => game.Press(Keys.Up));
        game.Release(Keys.Up);
        // The armed jump launches at −30, then returns the status to 0 and the image to img1.
        Assert.Equal(-30, Number(jump, "player_addy"));
        Assert.Equal(0, Number(jump, "wooser_status"));
        Assert.Same(game.Loaded(game.Get("img1")), game.ImageOf(jump["player_wooser"]));
        game.EndRound();
    }

    [Fact]
    public void PastFiveHundredTheRankRisesANewFloorFallsAndTheBannerFlashes()
    {
        game.StartRound();
        game.WaitUntil(() => game.Number("jump_power") > 0, "the player stands");
        // Moves the distance to 500 and waits until messagedeletecount is above 0, which the wait
        // text names as the end of the speed-up.
        game.Bring("distance", 500, () => game.Number("messagedeletecount") > 0, "the speed up runs to its end");
        Assert.Equal(2, game.Number("block_rank"));
        Assert.Equal(19, game.Number("block_count"));
        // The new floor, block 0, is 480 wide, the window's whole width, and falls at 2.
        Assert.Equal(480, game.Number("block_width", 0));
        Assert.Equal(2, game.Number("block_addy", 0));
        Assert.True(game.Visible(game.Item("block", 0)));
        game.WaitUntil(() => game.Visible(game.Item("speedupinfo", 0)) || game.Visible(game.Item("speedupinfo", 1)), "the SPEED UP banner shows");
        // 0.8 + 2 / 6.5 = 1.10769…, so its fraction is 0.10769…. Only the fraction is compared,
        // within 0.0001, because the whole part of a platform's speed may differ.
        decimal rankTwoFraction = (0.8m + 2m / 6.5m) % 1;
        game.WaitUntil(() => Enumerable.Range(1, 15).Any(i => Math.Abs(game.Number("block_addy", i) % 1 - rankTwoFraction) < 0.0001m),
            "a platform respawns at rank 2's speed");
        game.EndRound();
    }

    [Fact]
    public void TheBandsLightenWithDistanceUpToTheCapAndAreRepaintedEveryFourHundred()
    {
        game.WaitForTitle();
        game.Set("distance", 4000);
        _SmallBasicProgram.calcbgcolor();
        // At distance 4000, band 0 is (40, 40, 80).
        Assert.Equal(new[] { 40m, 40m, 80m }, new[] { "bgcolor_r", "bgcolor_g", "bgcolor_b" }.Select(band => game.Number(band, 0)));
        game.Set("distance", 40000);
        _SmallBasicProgram.calcbgcolor();
        // At distance 40000, band 2 is #1E1E38, that is (30, 30, 56), and band 0 has reached the
        // cap (70, 70, 140).
        Assert.Equal("#1E1E38", GraphicsWindow.GetColorFromRGB(game.Item("bgcolor_r", 2), game.Item("bgcolor_g", 2), game.Item("bgcolor_b", 2)).ToString());
        Assert.Equal(new[] { 70m, 70m, 140m }, new[] { "bgcolor_r", "bgcolor_g", "bgcolor_b" }.Select(band => game.Number(band, 0)));
        // Resets the distance so that the round below starts from the darkest bands.
        game.Set("distance", 0);

        game.StartRound();
        // At the start of a round the pixel at (240, 420) is (0, 0, 10).
        Assert.Equal(Color.FromArgb(0, 0, 10), game.Pixel(240, 420));
        game.Bring("distance", 15999, () => game.Number("distance") >= 15999, "the distance nears 16000");
        // 16000 is 40 × 400, so crossing it repaints the bands, and the same pixel becomes (11,
        // 11, 26).
        game.WaitUntil(() => game.Number("distance") > 16000, "the distance passes 16000");
        Assert.Equal(Color.FromArgb(11, 11, 26), game.Pixel(240, 420));
        game.EndRound();
    }

    [Fact]
    public void FallingOutShowsGameOverRaisesTopAndReturnsToTheTitle()
    {
        game.WaitForTitle();
        decimal top = game.Number("hiscore");
        game.Set("score", (double)(top + 100));
        // subscoreshow raises hiscore to a higher score, and a score equal to hiscore leaves it
        // unchanged.
        _SmallBasicProgram.subscoreshow();
        Assert.Equal(top + 100, game.Number("hiscore"));
        game.Set("score", (double)top);
        _SmallBasicProgram.subscoreshow();
        Assert.Equal(top + 100, game.Number("hiscore"));
        game.Set("score", 0);

        game.StartRound();
        // distance % 20 == 5 makes the wait end at a fixed point of a 20-step cycle, after the
        // status bar has been drawn.
        game.WaitUntil(() => game.Number("jump_power") > 0 && game.Number("distance") % 20 == 5, "the player stands, the status bar drawn");
        // The score is set 1000 above hiscore, so game over must raise hiscore: top + 100 + 1000 =
        // top + 1100.
        game.Set("score", (double)(game.Number("hiscore") + 1000));
        string before = game.Text("gameoverinfo");
        // A player_y of 500 is below the 480-high window, and the wait ends once the game-over
        // text changes.
        game.Bring("player_y", 500, () => game.Text("gameoverinfo") != before, "the player falls out");
        Assert.True(game.Visible(game.Get("gameoverinfo")));
        Assert.False(game.Visible(game.Get("player_wooser")));
        Assert.Equal(game.Number("score"), game.Number("hiscore"));
        decimal platform = game.Number("block_y", 1);
        // The platforms go on moving after game over.
        game.WaitUntil(() => game.Number("block_y", 1) != platform, "the platforms keep moving");

        game.WaitForTitle();
        Assert.False(game.Visible(game.Get("gameoverinfo")));
        // Back on the title screen, all 16 blocks are hidden and the raised hiscore is kept.
        Assert.All(Enumerable.Range(0, 16), i => Assert.False(game.Visible(game.Item("block", i))));
        Assert.Equal(top + 1100, game.Number("hiscore"));
    }
}
