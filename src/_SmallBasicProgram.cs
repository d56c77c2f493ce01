/*
 * A vertical jumping game on the Small Basic library, where _Main, the two keyboard handlers and
 * the drawing helpers share every value through static Primitive fields. _Main loads images and
 * builds the star and overlay shapes once, then loops forever through a title screen, a play phase
 * and a game-over phase. The play phase is a frame loop paced to about 30 ms. Each frame it moves
 * falling platforms, applies landing and gravity to the player, charges and releases jumps, awards
 * points and falling coins, and raises the speed rank as distance grows. The key handlers only
 * turn the last key into the key_stick and key_trig codes, which the loops poll on their next
 * frame. calcbgcolor fills the band color arrays, and it must run before any helper reads them.
 */
#pragma warning disable 109

using System;


/// <summary>
/// Every game variable is a static Primitive here, so the event handlers and the helpers see the
/// same values as _Main. Each array write assigns the result of SetArrayValue back to its field.
/// </summary>
internal sealed class _SmallBasicProgram {
    /// <summary>
    /// Direction code written by subkeydown: 3 for Right, 7 for Left, 1 for Up, 5 for Down, and 0
    /// otherwise or after any key release. The frame loop tests 3 and 7 to move and 1 to jump.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive key_stick;
    
    /// <summary>
    /// 1 from a Space key-down until the next key event of any kind, else 0. It ends the title
    /// screen, and during play it switches wooser_status from 1 to 2.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive key_trig;
    
    /// <summary>
    /// Speed rank. A run starts at 0, and each speed-up sets it to floor(distance / 500) + 1, so
    /// the first raise at distance 500 goes straight to 2. It scales points per tick, platform
    /// respawn speeds and the height of each coin-type band.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_rank;
    
    /// <summary>
    /// Frames elapsed in the current run, raised by one per frame-loop pass. Many timers are
    /// remainders of it: score every 10, score bar every 20, item spawn windows every 200 and
    /// background repaint every 400.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive distance;
    
    private static Microsoft.SmallBasic.Library.Primitive score;
    
    /// <summary>
    /// Best score seen so far; it is raised only inside subscoreshow, so a new best shows up when
    /// that helper next runs.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive hiscore;
    
    /// <summary>
    /// The star loops run from 0 to stars_count inclusive, so 10 gives 11 stars.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive stars_count;
    
    /// <summary>
    /// Key name read from GraphicsWindow.LastKey by both handlers; only subkeydown compares it.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive lkey;
    
    private static Microsoft.SmallBasic.Library.Primitive tmpstring1;
    
    /// <summary>
    /// Base location joined in front of each image file name when loading.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive path;
    
    /// <summary>
    /// Player image for wooser_status 0; also restored after a status 2 jump and used for title
    /// shape 0.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img1;
    
    /// <summary>
    /// Player image while wooser_status is 1, after a coin pickup in status 0; also the first title
    /// bounce shape.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img1a;
    
    /// <summary>
    /// Player image while wooser_status is 2, after Space is pressed in status 1; also the second
    /// title bounce shape.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img1b;
    
    /// <summary>
    /// One-pixel image used for every star shape.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img2;
    
    /// <summary>
    /// Overlay placed at 60,300 when a run starts and removed at distance 100.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img3;
    
    /// <summary>
    /// Overlay placed at 15,200 for the game-over phase.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img4;
    
    /// <summary>
    /// Overlay placed at 80,300 when a pickup turns status 0 into 1; it is removed when the pickup
    /// text expires or when the run ends.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img5;
    
    /// <summary>
    /// Label placed at 5,5 beside the jump power bar that subjumppowershow paints.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img6;
    
    /// <summary>
    /// Title logo, placed at 26,150 on each title screen.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img7;
    
    /// <summary>
    /// img8 and img9 become speedupinfo entries 0 and 1, the two frames that alternate during the
    /// speed-up flash.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img8;
    
    private static Microsoft.SmallBasic.Library.Primitive img9;
    
    /// <summary>
    /// Coin images at indexes 0 to 5, chosen by item_type and paired one-to-one with item_bonus.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive img_coin;
    
    /// <summary>
    /// Base value per coin type: 1, 5, 10, 50, 100 and 500 for indexes 0 to 5. A pickup pays 100
    /// times this, and twice that in status 1.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive item_bonus;
    
    /// <summary>
    /// Shared loop index for _Main. stars_scroll keeps its own counter, so calling it inside the
    /// title loop leaves i intact.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive i;
    
    /// <summary>
    /// Column of each star, chosen once at startup; a star that wraps keeps its column.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive stars_x;
    
    /// <summary>
    /// Row of each star, increased by its speed on each stars_scroll call.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive stars_y;
    
    /// <summary>
    /// Fall speed of each star in pixels per call, chosen again whenever the star wraps to the top.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive stars_addy;
    
    /// <summary>
    /// Shape names of the star images, indexed like stars_x.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive stars;
    
    /// <summary>
    /// Three hidden player shapes built from img1, img1a and img1b. The title bounce shows indexes
    /// 1 and 2 in turn, and index 0 is only ever hidden.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive titlewooser;
    
    /// <summary>
    /// Two hidden flash shapes built from img8 and img9; every speed-up reuses them, and they are
    /// hidden when the flash ends.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive speedupinfo;
    
    private static Microsoft.SmallBasic.Library.Primitive titlelogo;
    
    /// <summary>
    /// Row of the bouncing title shape. Its speed rises by 2 per frame, so the path is a parabola.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive titlewooser_y;
    
    /// <summary>
    /// Starts at -20 for each bounce, so the arc is symmetric and returns to 115 after 21 frames.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive titlewooser_addy;
    
    /// <summary>
    /// Inner loop index for the title bounce, the platform row picks and the game-over frames.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive j;
    
    /// <summary>
    /// Left edge of the player's collision box. It moves 15 per frame and wraps at the window
    /// sides.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive player_x;
    
    /// <summary>
    /// Top of the player's collision box. The landing test uses feet 32 below it, and a value past
    /// 480 ends the run.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive player_y;
    
    /// <summary>
    /// Vertical speed in pixels per frame, negative upwards. Gravity adds 1 per airborne frame up
    /// to 14, and a jump sets it negative.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive player_addy;
    
    /// <summary>
    /// Frames left in the speed-up flash; each speed-up sets it to 100, and it counts down once per
    /// frame.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive messagedeletecount;
    
    /// <summary>
    /// Charge built while standing, 1.2 per standing frame, capped at 14 and cleared by each jump.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive jump_power;
    
    private static Microsoft.SmallBasic.Library.Primitive superjump_message_count;
    
    /// <summary>
    /// Player state. 0 is normal. 1 follows a coin pickup and doubles both per-tick points and coin
    /// value. 2 follows Space in state 1, makes the next jump a fixed -30 launch, and then returns
    /// to 0.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive wooser_status;
    
    /// <summary>
    /// Clock reading taken right after each frame's delay; the next frame measures its own work
    /// time from it.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive msec_counter;
    
    /// <summary>
    /// Frames left to draw the pickup text. At 0 the text strip is erased once, and the counter
    /// moves to -1 so the erase does not repeat.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive submessage_count;
    
    /// <summary>
    /// Left edge of the falling coin, a random 1 to 440 on spawn.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive item_x;
    
    /// <summary>
    /// Top of the falling coin. It starts at -32 and grows by 4.5 per frame in play and by 3 per
    /// frame after game over.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive item_y;
    
    /// <summary>
    /// The text True while a coin is falling and False otherwise; every test compares it as a
    /// string.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive item_available;
    
    /// <summary>
    /// Index into img_coin and item_bonus, recomputed from item_y on each frame the coin falls.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive item_type;
    
    /// <summary>
    /// Highest platform slot index; 15 gives slots 0 to 15, and slot 0 is the wide starting ground.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_total;
    
    /// <summary>
    /// Highest slot index that still respawns at the top after falling off. It starts equal to
    /// block_total, and each speed-up recomputes it.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_count;
    
    /// <summary>
    /// Shape name of the player sprite; it is replaced by a new shape whenever wooser_status
    /// changes.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive player_wooser;
    
    /// <summary>
    /// Width of each slot's platform, used both for its rectangle and for the landing test.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_width;
    
    /// <summary>
    /// Rectangle height of each slot; every assignment sets it to 14.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_height;
    
    /// <summary>
    /// Left edge of each platform, chosen again on respawn so the platform fits inside 480 pixels.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_x;
    
    /// <summary>
    /// Top of each platform; it grows by block_addy each frame, so platforms fall down the screen.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_y;
    
    /// <summary>
    /// Horizontal speed of each slot; every assignment sets it to 0.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_addx;
    
    /// <summary>
    /// Fall speed of each slot in pixels per frame, chosen again on respawn.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block_addy;
    
    /// <summary>
    /// Rectangle shape names, one per slot.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive block;
    
    /// <summary>
    /// The text True once a speed-up flash has run; after the flash ends, both flash frames are
    /// then hidden on every frame.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive needdelete;
    
    /// <summary>
    /// Start overlay shape made from img3 for each run.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive gamestartinfo;
    
    /// <summary>
    /// Jump power label shape made from img6 for each run.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive jumppowerinfo;
    
    /// <summary>
    /// Clock reading at the top of a frame; its difference from msec_counter sizes the delay stored
    /// in msec_s.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive msec_counter_after;
    
    private static Microsoft.SmallBasic.Library.Primitive msec_s;
    
    /// <summary>
    /// The text True when the player stands on a platform this frame. It picks standing over
    /// gravity and gates jumping.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive boolland;
    
    /// <summary>
    /// Highest snap position found by the landing test this frame; 999 means none was found.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive player_y_tmp;
    
    /// <summary>
    /// jump_power before this frame's charge, so the bar is repainted only when the value moved.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive before_jump_power;
    
    /// <summary>
    /// Score multiplier for the current tick: 2 in status 1, otherwise 1.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive tmpwooserstatus_bonus;
    
    private static Microsoft.SmallBasic.Library.Primitive messagedata;
    
    /// <summary>
    /// Pickup text such as GET 1000pts, drawn while submessage_count is positive.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive submessage;
    
    /// <summary>
    /// bgcolor_r, bgcolor_g and bgcolor_b hold the red, green and blue parts of four band colors,
    /// index 0 at the top to 3 at the bottom, all filled by calcbgcolor.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive bgcolor_r;
    
    private static Microsoft.SmallBasic.Library.Primitive bgcolor_g;
    
    private static Microsoft.SmallBasic.Library.Primitive bgcolor_b;
    
    /// <summary>
    /// Super jump overlay shape, created on a status 0 pickup.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive superjumpinfo;
    
    /// <summary>
    /// Shape name of the falling coin, replaced whenever item_type changes.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive item_shape;
    
    /// <summary>
    /// item_type from before this frame's recalculation; a difference triggers a sprite swap.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive changed_item_type;
    
    /// <summary>
    /// Points for the current pickup before they are added to score.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive tmpbonus;
    
    /// <summary>
    /// Game-over overlay shape made from img4.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive gameoverinfo;
    
    /// <summary>
    /// Loop index used only by stars_scroll.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive stars_scroll_loop;
    
    /// <summary>
    /// distance / 200 capped at 80; calcbgcolor builds every band color from this step.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive tmpval;
    
    ///<summary>
    ///Entry point of the program
    ///</summary>
    internal static void _Main() {
        // Starts the Small Basic runtime before any other library call.
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        // The window stays hidden while its size, title and position are set, so it first appears
        // already centred.
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        key_stick = ((Microsoft.SmallBasic.Library.Primitive)(0));
        key_trig = ((Microsoft.SmallBasic.Library.Primitive)(0));
        block_rank = ((Microsoft.SmallBasic.Library.Primitive)(0));
        distance = ((Microsoft.SmallBasic.Library.Primitive)(0));
        score = ((Microsoft.SmallBasic.Library.Primitive)(0));
        hiscore = ((Microsoft.SmallBasic.Library.Primitive)(0));
        stars_count = ((Microsoft.SmallBasic.Library.Primitive)(10));
        Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(10)));
        Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
        // The window cannot be resized; every drawing position in this file is a fixed pixel
        // coordinate inside 480 by 480.
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = ((Microsoft.SmallBasic.Library.Primitive)("false"));
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = ((Microsoft.SmallBasic.Library.Primitive)(480));
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = ((Microsoft.SmallBasic.Library.Primitive)(480));
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = ((Microsoft.SmallBasic.Library.Primitive)("WOOSER JUMP"));
        // Centres the 480-pixel window: on a 1920-wide desktop, Left is (1920 - 480) / 2 = 720.
        Microsoft.SmallBasic.Library.GraphicsWindow.Left = ((Microsoft.SmallBasic.Library.Desktop.Width - ((Microsoft.SmallBasic.Library.Primitive)(480))) / ((Microsoft.SmallBasic.Library.Primitive)(2)));
        Microsoft.SmallBasic.Library.GraphicsWindow.Top = ((Microsoft.SmallBasic.Library.Desktop.Height - ((Microsoft.SmallBasic.Library.Primitive)(480))) / ((Microsoft.SmallBasic.Library.Primitive)(2)));
        // Both handlers only write key_stick and key_trig. The loops in _Main poll those fields
        // each frame rather than reacting to the events themselves.
        Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += new Microsoft.SmallBasic.Library.SmallBasicCallback(subkeydown);
        Microsoft.SmallBasic.Library.GraphicsWindow.KeyUp += new Microsoft.SmallBasic.Library.SmallBasicCallback(subkeyup);
        Microsoft.SmallBasic.Library.GraphicsWindow.Show();
        // Paints the four background bands; with distance still 0, calcbgcolor gives the darkest
        // colors.
        clearscreen2();
        Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(10)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(14));
        // Drawn on the canvas and later covered by the next clearscreen2 repaint.
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(20)), ((Microsoft.SmallBasic.Library.Primitive)(200)), ((Microsoft.SmallBasic.Library.Primitive)("Loading ...")));
        Microsoft.SmallBasic.Library.GraphicsWindow.Show();
        path = ((Microsoft.SmallBasic.Library.Primitive)("http://quaronia.example/resources/wooser_jump/"));
        // The images load one after another before the title appears, and the Loading text stays
        // up until then.
        img1 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("40wooser.png")));
        img1a = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("40wooser2.png")));
        img1b = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("40darthwooser_effected.png")));
        img2 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("white1px.png")));
        img3 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("wooser_start.png")));
        img4 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("wooser_dead2.png")));
        img5 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("superjump.png")));
        img6 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("jump_power.png")));
        img7 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("wooser_jump.png")));
        img8 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("speedup_1.png")));
        img9 = Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("speedup_2.png")));
        // Each coin image goes into slot 0 to 5 of img_coin, matching the index used for
        // item_bonus below.
        img_coin = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("1yen_32.png"))), img_coin, ((Microsoft.SmallBasic.Library.Primitive)(0)));
        img_coin = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("5yen_32.png"))), img_coin, ((Microsoft.SmallBasic.Library.Primitive)(1)));
        img_coin = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("10yen_32.png"))), img_coin, ((Microsoft.SmallBasic.Library.Primitive)(2)));
        img_coin = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("50yen_32.png"))), img_coin, ((Microsoft.SmallBasic.Library.Primitive)(3)));
        img_coin = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("100yen_32.png"))), img_coin, ((Microsoft.SmallBasic.Library.Primitive)(4)));
        img_coin = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage(path + ((Microsoft.SmallBasic.Library.Primitive)("500yen_32.png"))), img_coin, ((Microsoft.SmallBasic.Library.Primitive)(5)));
        Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(10)));
        // Coin base values by type; a type 3 pickup pays 50 * 100 = 5000 points, or 10000 in
        // status 1.
        item_bonus = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(1)), item_bonus, ((Microsoft.SmallBasic.Library.Primitive)(0)));
        item_bonus = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(5)), item_bonus, ((Microsoft.SmallBasic.Library.Primitive)(1)));
        item_bonus = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(10)), item_bonus, ((Microsoft.SmallBasic.Library.Primitive)(2)));
        item_bonus = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(50)), item_bonus, ((Microsoft.SmallBasic.Library.Primitive)(3)));
        item_bonus = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(100)), item_bonus, ((Microsoft.SmallBasic.Library.Primitive)(4)));
        item_bonus = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(500)), item_bonus, ((Microsoft.SmallBasic.Library.Primitive)(5)));
        i = ((Microsoft.SmallBasic.Library.Primitive)(0));
        // Builds stars 0 to stars_count once; they are never removed and are only moved
        // afterwards, across all runs.
        while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= stars_count))) {
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
            // Random column 1 to 480 and start row 1 to 20. All stars begin near the top and
            // spread out because they fall at different speeds.
            stars_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(480))), stars_x, i);
            stars_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(20))), stars_y, i);
            // Speeds from 1.6 to 9.6 pixels per call; the 0.6 offset keeps every star moving.
            stars_addy = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(9))) + ((Microsoft.SmallBasic.Library.Primitive)(0.6))), stars_addy, i);
            stars = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(img2), stars, i);
            Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars_x, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars_y, i));
            Microsoft.SmallBasic.Library.Shapes.ShowShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars, i));
            i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
        }
        // The title bounce shapes are made once and stay hidden until the title loop shows them.
        titlewooser = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(img1), titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(0)));
        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(0))));
        titlewooser = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(img1a), titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(1)));
        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(1))));
        titlewooser = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(img1b), titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(2)));
        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(2))));
        speedupinfo = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(img8), speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(0)));
        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(0))));
        speedupinfo = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddImage(img9), speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(1)));
        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(1))));
        // The logo shape is made once, hidden, and shown again on each title screen.
        titlelogo = Microsoft.SmallBasic.Library.Shapes.AddImage(img7);
        Microsoft.SmallBasic.Library.Shapes.HideShape(titlelogo);
        // Each pass is one title screen, one run and one game-over sequence; nothing leaves this
        // loop.
        while (true) {
            // Repaints with colors for the previous run's final distance, because distance is
            // reset only a few lines below.
            clearscreen2();
            // Shows the previous run's score, and may raise hiscore, before score is cleared on
            // the next line.
            subscoreshow();
            score = ((Microsoft.SmallBasic.Library.Primitive)(0));
            distance = ((Microsoft.SmallBasic.Library.Primitive)(0));
            Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(14));
            Microsoft.SmallBasic.Library.Shapes.Move(titlelogo, ((Microsoft.SmallBasic.Library.Primitive)(26)), ((Microsoft.SmallBasic.Library.Primitive)(150)));
            Microsoft.SmallBasic.Library.Shapes.ShowShape(titlelogo);
            Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(14));
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("white"));
            // Title texts are drawn onto the canvas and stay there until the clearscreen2 call
            // after Space is pressed.
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(130)), ((Microsoft.SmallBasic.Library.Primitive)(320)), ((Microsoft.SmallBasic.Library.Primitive)("PUSH SPACE KEY TO START")));
            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("white"));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(50)), ((Microsoft.SmallBasic.Library.Primitive)(370)), ((Microsoft.SmallBasic.Library.Primitive)("(C) 2011 quaronia")));
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(50)), ((Microsoft.SmallBasic.Library.Primitive)(390)), ((Microsoft.SmallBasic.Library.Primitive)("wooser charactor icon designed by wooser")));
            // Set by the innermost loop when key_trig is seen, then used to break out of the two
            // loops around it.
            bool titleexit = false;
            while (!titleexit) {
                // Alternates title shapes 1 and 2, one full bounce each, until Space is pressed.
                i = ((Microsoft.SmallBasic.Library.Primitive)(1));
                while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= ((Microsoft.SmallBasic.Library.Primitive)(2))))) {
                    Microsoft.SmallBasic.Library.Shapes.ShowShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, i));
                    titlewooser_y = ((Microsoft.SmallBasic.Library.Primitive)(115));
                    titlewooser_addy = (-((Microsoft.SmallBasic.Library.Primitive)(20)));
                    j = ((Microsoft.SmallBasic.Library.Primitive)(0));
                    // 26 frames per bounce. After n frames y is 115 - 20n + n(n - 1): 5 at the top
                    // after 10 frames and back at 115 after 21. The j > 20 check then holds it
                    // there for the rest of the bounce.
                    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((j <= ((Microsoft.SmallBasic.Library.Primitive)(25))))) {
                        // 20 ms per frame, so one bounce lasts at least 26 * 20 = 520 ms.
                        Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(20)));
                        // Stars keep falling behind the title.
                        stars_scroll();
                        titlewooser_y = (titlewooser_y + titlewooser_addy);
                        titlewooser_addy = (titlewooser_addy + ((Microsoft.SmallBasic.Library.Primitive)(2)));
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((j > ((Microsoft.SmallBasic.Library.Primitive)(20))))) {
                            titlewooser_y = ((Microsoft.SmallBasic.Library.Primitive)(115));
                        }
                        Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, i), ((Microsoft.SmallBasic.Library.Primitive)(210)), titlewooser_y);
                        // key_trig is checked every frame, so Space ends the title within about
                        // one frame.
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((key_trig != ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                            titleexit = true;
                            break;
                        }
                        j = (j + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                    }
                    // Passes the inner break out to the while (!titleexit) loop.
                    if (titleexit) {
                        break;
                    }
                    // Hides the finished shape before the next index shows, so only one bounce
                    // shape is visible at a time.
                    Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, i));
                    i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                }
            }
            // Hides all three shapes, because Space can arrive mid-bounce with one still shown.
            Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(0))));
            Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(1))));
            Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(titlewooser, ((Microsoft.SmallBasic.Library.Primitive)(2))));
            Microsoft.SmallBasic.Library.Shapes.HideShape(titlelogo);
            // Repaints the bands, clearing the title texts before the run starts.
            clearscreen2();
            // The player starts at 240,20, above the starting ground at y 200, and falls onto it.
            player_x = ((Microsoft.SmallBasic.Library.Primitive)(240));
            player_y = ((Microsoft.SmallBasic.Library.Primitive)(20));
            player_addy = ((Microsoft.SmallBasic.Library.Primitive)(0));
            messagedeletecount = ((Microsoft.SmallBasic.Library.Primitive)(0));
            jump_power = ((Microsoft.SmallBasic.Library.Primitive)(0));
            superjump_message_count = (-((Microsoft.SmallBasic.Library.Primitive)(1)));
            wooser_status = ((Microsoft.SmallBasic.Library.Primitive)(0));
            block_rank = ((Microsoft.SmallBasic.Library.Primitive)(1));
            // Seeds the frame timer so the first frame's delay is measured from here.
            msec_counter = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
            submessage_count = ((Microsoft.SmallBasic.Library.Primitive)(0));
            item_x = ((Microsoft.SmallBasic.Library.Primitive)(0));
            item_y = ((Microsoft.SmallBasic.Library.Primitive)(0));
            // item_available, boolland and needdelete hold the strings True or False.
            item_available = ((Microsoft.SmallBasic.Library.Primitive)("False"));
            item_type = (-((Microsoft.SmallBasic.Library.Primitive)(1)));
            // The run starts at rank 0; the speed-up check raises it.
            block_rank = ((Microsoft.SmallBasic.Library.Primitive)(0));
            block_total = ((Microsoft.SmallBasic.Library.Primitive)(15));
            // All 16 slots respawn until a speed-up lowers block_count below block_total.
            block_count = block_total;
            // The player sprite is made anew for each run and removed when the run ends.
            player_wooser = Microsoft.SmallBasic.Library.Shapes.AddImage(img1);
            // block generate
            i = ((Microsoft.SmallBasic.Library.Primitive)(0));
            // Creates slots 0 to block_total with one rectangle each.
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= block_total))) {
                // Slots 1 onward are ordinary platforms; the else branch builds slot 0 as the
                // ground.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i != ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                    // Width (r + 14) * 12 for r from 1 to 12, giving 180 to 312 pixels.
                    block_width = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(12))) + ((Microsoft.SmallBasic.Library.Primitive)(14))) * ((Microsoft.SmallBasic.Library.Primitive)(12))), block_width, i);
                    block_height = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(14)), block_height, i);
                    // x runs from 1 to 480 - width, keeping the platform inside the window; width
                    // 180 gives 1 to 300.
                    block_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(480)) - Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_width, i)), block_x, i);
                    block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Math.Round(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(8)))) * ((Microsoft.SmallBasic.Library.Primitive)(16))), block_y, i);
                    j = ((Microsoft.SmallBasic.Library.Primitive)(0));
                    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((j <= i))) {
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) == Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, j)))) {
                            block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Math.Round(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(12)))) * ((Microsoft.SmallBasic.Library.Primitive)(16))), block_y, i);
                        }
                        j = (j + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                    }
                    // Every platform slot starts at y 400, whatever row the lines above picked.
                    // The different block_addy speeds then spread the slots apart as they fall off
                    // and respawn at the top.
                    block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(400)), block_y, i);
                    block_addx = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(0)), block_addx, i);
                    // Starting fall speed of 1 to 3 pixels per frame.
                    block_addy = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(3))), block_addy, i);
                }
                else {
                    // Slot 0 is 640 wide at y 200 and falls 1 per frame. It is wider than the 480
                    // window, so it spans the whole width as a starting floor.
                    block_width = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(640)), block_width, i);
                    block_height = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(14)), block_height, i);
                    block_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(0)), block_x, i);
                    block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(200)), block_y, i);
                    block_addx = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(0)), block_addx, i);
                    block_addy = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(1)), block_addy, i);
                }
                Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
                // White rectangles; respawns in the frame loop may replace them with light gray
                // ones.
                block = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddRectangle(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_width, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_height, i)), block, i);
                i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
            }
            // No speed-up flash has run yet in this run.
            needdelete = ((Microsoft.SmallBasic.Library.Primitive)("False"));
            // The start overlay is created per run and removed once distance reaches 100.
            gamestartinfo = Microsoft.SmallBasic.Library.Shapes.AddImage(img3);
            Microsoft.SmallBasic.Library.Shapes.Move(gamestartinfo, ((Microsoft.SmallBasic.Library.Primitive)(60)), ((Microsoft.SmallBasic.Library.Primitive)(300)));
            Microsoft.SmallBasic.Library.Shapes.ShowShape(gamestartinfo);
            // The jump power label is created per run and removed after the game-over phase.
            jumppowerinfo = Microsoft.SmallBasic.Library.Shapes.AddImage(img6);
            Microsoft.SmallBasic.Library.Shapes.Move(jumppowerinfo, ((Microsoft.SmallBasic.Library.Primitive)(5)), ((Microsoft.SmallBasic.Library.Primitive)(5)));
            Microsoft.SmallBasic.Library.Shapes.ShowShape(jumppowerinfo);
            // main loop
            while (true) {
                // timer
                msec_counter_after = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
                // Aims for a 30 ms frame. If the previous frame's work took 12 ms the delay is 30
                // - 12 = 18 ms; if it took 45 ms, the result -15 is raised to 0 below.
                msec_s = (((Microsoft.SmallBasic.Library.Primitive)(30)) - (msec_counter_after - msec_counter));
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((msec_s < ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                    msec_s = ((Microsoft.SmallBasic.Library.Primitive)(0));
                }
                // Caps the delay at 30 ms, covering a clock difference that comes out negative.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((msec_s > ((Microsoft.SmallBasic.Library.Primitive)(30))))) {
                    msec_s = ((Microsoft.SmallBasic.Library.Primitive)(30));
                }
                Microsoft.SmallBasic.Library.Program.Delay(msec_s);
                // Read right after the delay, so the next frame measures only its own work time.
                msec_counter = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
                // Score bar refresh every 20 frames, tested before distance is incremented later
                // in this frame.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Math.Remainder(distance, ((Microsoft.SmallBasic.Library.Primitive)(20))) == ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                    subscoreshow();
                }
                // Moves 15 pixels per frame while Right or Left is the last key held.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((key_stick == ((Microsoft.SmallBasic.Library.Primitive)(3))))) {
                    // right key
                    player_x = (player_x + ((Microsoft.SmallBasic.Library.Primitive)(15)));
                }
                else {
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((key_stick == ((Microsoft.SmallBasic.Library.Primitive)(7))))) {
                        // left key
                        player_x = (player_x - ((Microsoft.SmallBasic.Library.Primitive)(15)));
                    }
                }
                // Wraps horizontally: past 470 the player reappears at 0, and below 0 at 448.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_x > ((Microsoft.SmallBasic.Library.Primitive)(470))))) {
                    player_x = ((Microsoft.SmallBasic.Library.Primitive)(0));
                }
                else {
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_x < ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                        player_x = ((Microsoft.SmallBasic.Library.Primitive)(448));
                    }
                }
                // Space in status 1 switches to status 2 and the img1b sprite. The next line
                // positions the new shape in the same frame.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((wooser_status == ((Microsoft.SmallBasic.Library.Primitive)(1))), (key_trig == ((Microsoft.SmallBasic.Library.Primitive)(1)))))) {
                    wooser_status = ((Microsoft.SmallBasic.Library.Primitive)(2));
                    Microsoft.SmallBasic.Library.Shapes.HideShape(player_wooser);
                    Microsoft.SmallBasic.Library.Shapes.Remove(player_wooser);
                    player_wooser = Microsoft.SmallBasic.Library.Shapes.AddImage(img1b);
                }
                // The sprite is drawn 4 pixels up and left of the collision box.
                Microsoft.SmallBasic.Library.Shapes.Move(player_wooser, (player_x - ((Microsoft.SmallBasic.Library.Primitive)(4))), (player_y - ((Microsoft.SmallBasic.Library.Primitive)(4))));
                // Moves every platform slot. Slots above block_count keep falling but do not
                // respawn.
                i = ((Microsoft.SmallBasic.Library.Primitive)(0));
                while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= block_total))) {
                    // block_addx is 0 for every slot, so x changes only on respawn.
                    block_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_x, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_addx, i)), block_x, i);
                    block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_addy, i)), block_y, i);
                    // Slots above block_count are not respawned here; the lost ground check drops
                    // them.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) > ((Microsoft.SmallBasic.Library.Primitive)(480))), (i <= block_count)))) {
                        // Slot 0 is not recycled. It is parked at y 700 and its shape removed
                        // until the next speed-up rebuilds it.
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i == ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                            block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(700)), block_y, ((Microsoft.SmallBasic.Library.Primitive)(0)));
                            Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, ((Microsoft.SmallBasic.Library.Primitive)(0))));
                            Microsoft.SmallBasic.Library.Shapes.Remove(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, ((Microsoft.SmallBasic.Library.Primitive)(0))));
                        }
                        else {
                            // Respawns just above the visible area, at y -2.
                            block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((-((Microsoft.SmallBasic.Library.Primitive)(2))), block_y, i);
                            // GetRandomNumber(10) above 8 means 9 or 10: a 2 in 10 chance of a new
                            // width and a light gray rectangle. Otherwise the old shape and width
                            // are reused.
                            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(10))) > ((Microsoft.SmallBasic.Library.Primitive)(8))))) {
                                // Width (r + 9) * 9 for r from 1 to 16, giving 90 to 225 pixels.
                                block_width = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(16))) + ((Microsoft.SmallBasic.Library.Primitive)(9))) * ((Microsoft.SmallBasic.Library.Primitive)(9))), block_width, i);
                                Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i));
                                Microsoft.SmallBasic.Library.Shapes.Remove(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i));
                                // Light gray (230, 230, 230) marks platforms rebuilt with a new
                                // width.
                                Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(((Microsoft.SmallBasic.Library.Primitive)(230)), ((Microsoft.SmallBasic.Library.Primitive)(230)), ((Microsoft.SmallBasic.Library.Primitive)(230)));
                                block = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddRectangle(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_width, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_height, i)), block, i);
                            }
                            // New fall speed grows with rank. At rank 0 it is a random 1 to 5 plus
                            // 0.8, so 1.8 to 5.8 pixels per frame. Higher ranks raise both the
                            // random range and the fixed part, rank / 6.5.
                            block_addy = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(5)) + (block_rank / ((Microsoft.SmallBasic.Library.Primitive)(2.7)))) + ((Microsoft.SmallBasic.Library.Primitive)(0.8))) + (block_rank / ((Microsoft.SmallBasic.Library.Primitive)(6.5))))), block_addy, i);
                            // x is chosen again so the platform fits inside the window at its
                            // current width.
                            block_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(480)) - Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_width, i)), block_x, i);
                        }
                    }
                    Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_x, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i));
                    i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                }
                // Reset each frame. Only the downward branch can set it to True, so a rising
                // player never lands.
                boolland = ((Microsoft.SmallBasic.Library.Primitive)("False"));
                // While rising, with negative speed, no landing test runs and the player passes up
                // through platforms.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_addy < ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                    // going up
                }
                else {
                    // going down
                    player_y_tmp = ((Microsoft.SmallBasic.Library.Primitive)(999));
                    // check ground
                    i = ((Microsoft.SmallBasic.Library.Primitive)(0));
                    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= block_total))) {
                        // Horizontal overlap means player_x lies between block_x - 34 and block_x
                        // + width. A platform at x 100, width 180, accepts player_x from 67 to
                        // 279.
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.op_And((player_x > (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_x, i) - ((Microsoft.SmallBasic.Library.Primitive)(34)))), (player_x < (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_x, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_width, i))))))) {
                            // The feet, player_y + 32, must lie strictly between the platform top
                            // and 15 below it. With block_y 300 that is player_y between 268 and
                            // 283, exclusive.
                            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.op_And(((player_y + ((Microsoft.SmallBasic.Library.Primitive)(32))) > Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i)), ((player_y + ((Microsoft.SmallBasic.Library.Primitive)(32))) < (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) + ((Microsoft.SmallBasic.Library.Primitive)(15)))))))) {
                                boolland = ((Microsoft.SmallBasic.Library.Primitive)("True"));
                                // Keeps the smallest snap target, block_y - 20, so when two
                                // platforms catch the feet the higher one wins.
                                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_y_tmp > (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) - ((Microsoft.SmallBasic.Library.Primitive)(20)))))) {
                                    player_y_tmp = (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) - ((Microsoft.SmallBasic.Library.Primitive)(20)));
                                }
                            }
                        }
                        i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                    }
                    // This is after the loop, so every slot is tested against the same feet and
                    // player_y is snapped once, to the highest platform.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.op_And((player_y_tmp != ((Microsoft.SmallBasic.Library.Primitive)(999))), (boolland == ((Microsoft.SmallBasic.Library.Primitive)("True"))))))) {
                        // Snapping to block_y - 20 puts the feet 12 below the platform top. They
                        // stay inside the next frame's window as long as the platform falls less
                        // than 12 pixels per frame, so the player keeps standing.
                        player_y = player_y_tmp;
                    }
                    before_jump_power = jump_power;
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((boolland == ((Microsoft.SmallBasic.Library.Primitive)("True"))))) {
                        // Charges 1.2 per standing frame: 11 frames give 13.2, and the 12th
                        // reaches 14.4, which is clamped to 14.
                        jump_power = (jump_power + ((Microsoft.SmallBasic.Library.Primitive)(1.2)));
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((jump_power > ((Microsoft.SmallBasic.Library.Primitive)(14))))) {
                            jump_power = ((Microsoft.SmallBasic.Library.Primitive)(14));
                        }
                    }
                    // Redraws the bar only when the charge changed, so a full bar is not repainted
                    // every frame.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((before_jump_power != jump_power))) {
                        subjumppowershow();
                    }
                    // lost ground check
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((block_count < ((Microsoft.SmallBasic.Library.Primitive)(20))))) {
                        // Slots above block_count that are found below the screen get their
                        // geometry zeroed and their shapes removed. A zero width makes the landing
                        // test impossible for them.
                        i = block_count;
                        while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= ((Microsoft.SmallBasic.Library.Primitive)(20))))) {
                            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) > ((Microsoft.SmallBasic.Library.Primitive)(480))))) {
                                block_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(0)), block_x, i);
                                block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(0)), block_y, i);
                                block_width = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(0)), block_width, i);
                                Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i));
                                Microsoft.SmallBasic.Library.Shapes.Remove(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i));
                            }
                            i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                        }
                    }
                }
                // Airborne: gravity adds 1 per frame up to 14, then the position moves by the
                // speed. Standing frames skip this, so player_addy keeps its last value while
                // standing.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((boolland == ((Microsoft.SmallBasic.Library.Primitive)("False"))))) {
                    player_addy = (player_addy + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_addy > ((Microsoft.SmallBasic.Library.Primitive)(14))))) {
                        player_addy = ((Microsoft.SmallBasic.Library.Primitive)(14));
                    }
                    player_y = (player_y + player_addy);
                }
                // jump!
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((key_stick == ((Microsoft.SmallBasic.Library.Primitive)(1))), (player_addy > (-((Microsoft.SmallBasic.Library.Primitive)(1))))), (boolland == ((Microsoft.SmallBasic.Library.Primitive)("True")))))) {
                    // yes, it's ok to jump!
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((wooser_status == ((Microsoft.SmallBasic.Library.Primitive)(2))))) {
                        // darth wooser jump!
                        player_addy = (-((Microsoft.SmallBasic.Library.Primitive)(30)));
                        // The -30 launch rises 29 + 28 + ... + 1 = 435 pixels before gravity
                        // brings the speed to 0. It returns the player to status 0 with the img1
                        // sprite.
                        wooser_status = ((Microsoft.SmallBasic.Library.Primitive)(0));
                        Microsoft.SmallBasic.Library.Shapes.HideShape(player_wooser);
                        Microsoft.SmallBasic.Library.Shapes.Remove(player_wooser);
                        player_wooser = Microsoft.SmallBasic.Library.Shapes.AddImage(img1);
                    }
                    else {
                        // Normal jump speed is -(jump_power + 6), from -6 uncharged to -20 at full
                        // charge. A -20 jump rises 19 + 18 + ... + 1 = 190 pixels; a -6 jump rises
                        // only 15.
                        player_addy = (-(jump_power + ((Microsoft.SmallBasic.Library.Primitive)(6))));
                    }
                    // Each jump spends the whole charge. The bar is redrawn on the next standing
                    // frame, when the charge moves from 0 to 1.2.
                    jump_power = ((Microsoft.SmallBasic.Library.Primitive)(0));
                    Microsoft.SmallBasic.Library.Sound.PlayClick();
                }
                // over the screen
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_y > ((Microsoft.SmallBasic.Library.Primitive)(480))))) {
                    // Falling past the bottom of the window ends the run and starts the game-over
                    // phase.
                    break;
                }
                // distance
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Math.Remainder(distance, ((Microsoft.SmallBasic.Library.Primitive)(400))) == ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                    // Every 400 frames the background is repainted with calcbgcolor's gradually
                    // brighter colors. This also paints over bars and text drawn on the canvas.
                    clearscreen2();
                }
                // add score
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Math.Remainder(distance, ((Microsoft.SmallBasic.Library.Primitive)(10))) == ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                    // Score multiplier for this tick: 1 normally, 2 in status 1.
                    tmpwooserstatus_bonus = ((Microsoft.SmallBasic.Library.Primitive)(1));
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((wooser_status == ((Microsoft.SmallBasic.Library.Primitive)(1))))) {
                        tmpwooserstatus_bonus = ((Microsoft.SmallBasic.Library.Primitive)(2));
                    }
                    // Point bands by height, with larger factors lower down. Above y 16 nothing;
                    // then rank, (rank + 1) * 2, * 3, * 5 and * 7; nothing from y 474. At rank 2,
                    // y 350, status 1: (2 + 1) * 5 * 2 = 30 per tick.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_y < ((Microsoft.SmallBasic.Library.Primitive)(16))))) {
                    }
                    else {
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_y < ((Microsoft.SmallBasic.Library.Primitive)(80))))) {
                            score = (score + (block_rank * tmpwooserstatus_bonus));
                        }
                        else {
                            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_y < ((Microsoft.SmallBasic.Library.Primitive)(184))))) {
                                score = (score + ((((block_rank + ((Microsoft.SmallBasic.Library.Primitive)(1))) * ((Microsoft.SmallBasic.Library.Primitive)(2))) * tmpwooserstatus_bonus)));
                            }
                            else {
                                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_y < ((Microsoft.SmallBasic.Library.Primitive)(334))))) {
                                    score = (score + ((((block_rank + ((Microsoft.SmallBasic.Library.Primitive)(1))) * ((Microsoft.SmallBasic.Library.Primitive)(3))) * tmpwooserstatus_bonus)));
                                }
                                else {
                                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_y < ((Microsoft.SmallBasic.Library.Primitive)(400))))) {
                                        score = (score + ((((block_rank + ((Microsoft.SmallBasic.Library.Primitive)(1))) * ((Microsoft.SmallBasic.Library.Primitive)(5))) * tmpwooserstatus_bonus)));
                                    }
                                    else {
                                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((player_y < ((Microsoft.SmallBasic.Library.Primitive)(474))))) {
                                            score = (score + ((((block_rank + ((Microsoft.SmallBasic.Library.Primitive)(1))) * ((Microsoft.SmallBasic.Library.Primitive)(7))) * tmpwooserstatus_bonus)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // One frame of distance. Every test after this line sees the new value.
                distance = (distance + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                // Recomputed every frame, but the new colors reach the screen only when a helper
                // repaints with them.
                calcbgcolor();
                // speed up!
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((distance > (block_rank * ((Microsoft.SmallBasic.Library.Primitive)(500)))), (distance > ((Microsoft.SmallBasic.Library.Primitive)(499)))))) {
                    messagedata = ((Microsoft.SmallBasic.Library.Primitive)("SPEED UP !!"));
                    block_rank = (Microsoft.SmallBasic.Library.Math.Floor((distance / ((Microsoft.SmallBasic.Library.Primitive)(500)))) + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                    // Slots 0..block_count are kept, fewer as distance grows, with 8 as the floor.
                    // For example, distance 1001 gives ceil(20 - 2.002) = 18, and from distance
                    // 6000 on the result is at or below 8.
                    block_count = Microsoft.SmallBasic.Library.Math.Ceiling((((Microsoft.SmallBasic.Library.Primitive)(20)) - (distance / ((Microsoft.SmallBasic.Library.Primitive)(500)))));
                    // Slots above block_count stop respawning only once it drops below 15. At 500
                    // it is 19, above block_total, and it first becomes 14 at the speed-up at
                    // distance 3001.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((block_count < ((Microsoft.SmallBasic.Library.Primitive)(8))))) {
                        block_count = ((Microsoft.SmallBasic.Library.Primitive)(8));
                    }
                    // Rebuilds slot 0 as a 480-wide white floor at y 0 falling 2 per frame, a
                    // fresh landing strip after each speed-up.
                    block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(0)), block_y, ((Microsoft.SmallBasic.Library.Primitive)(0)));
                    block_addy = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(2)), block_addy, ((Microsoft.SmallBasic.Library.Primitive)(0)));
                    block_width = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(480)), block_width, ((Microsoft.SmallBasic.Library.Primitive)(0)));
                    block_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(0)), block_x, ((Microsoft.SmallBasic.Library.Primitive)(0)));
                    block_height = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(14)), block_height, ((Microsoft.SmallBasic.Library.Primitive)(0)));
                    Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(((Microsoft.SmallBasic.Library.Primitive)(255)), ((Microsoft.SmallBasic.Library.Primitive)(255)), ((Microsoft.SmallBasic.Library.Primitive)(255)));
                    block = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddRectangle(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_width, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_height, ((Microsoft.SmallBasic.Library.Primitive)(0)))), block, ((Microsoft.SmallBasic.Library.Primitive)(0)));
                    // Starts a 100-frame flash.
                    messagedeletecount = ((Microsoft.SmallBasic.Library.Primitive)(100));
                }
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((messagedeletecount > ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                    // The flash alternates by remainder: 11 to 19 shows image 1, 0 to 10 shows
                    // image 0. From 100 that gives image 0 at 100, image 1 from 99 down to 91,
                    // then image 0 from 90 down to 80.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Math.Remainder(messagedeletecount, ((Microsoft.SmallBasic.Library.Primitive)(20))) > ((Microsoft.SmallBasic.Library.Primitive)(10))))) {
                        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(0))));
                        Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(1))), ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(40)));
                        Microsoft.SmallBasic.Library.Shapes.ShowShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(1))));
                    }
                    else {
                        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(1))));
                        Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(0))), ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(40)));
                        Microsoft.SmallBasic.Library.Shapes.ShowShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(0))));
                    }
                    messagedeletecount = (messagedeletecount - ((Microsoft.SmallBasic.Library.Primitive)(1)));
                    // Marks that a flash ran, so the else branch hides both frames after the count
                    // ends.
                    needdelete = ((Microsoft.SmallBasic.Library.Primitive)("True"));
                }
                else {
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((needdelete == ((Microsoft.SmallBasic.Library.Primitive)("True"))))) {
                        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(0))));
                        Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(1))));
                    }
                }
                // remove game start info
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((distance == ((Microsoft.SmallBasic.Library.Primitive)(100))))) {
                    // The start overlay stays for the first 100 frames, about 3 s at 30 ms per
                    // frame.
                    Microsoft.SmallBasic.Library.Shapes.HideShape(gamestartinfo);
                    Microsoft.SmallBasic.Library.Shapes.Remove(gamestartinfo);
                }
                // get item sub
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((submessage_count > ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                    // Counts down the pickup text and redraws it on every frame.
                    submessage_count = (submessage_count - ((Microsoft.SmallBasic.Library.Primitive)(1)));
                    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(14));
                    // The text color cycles with distance: remainders 0 to 3 give white, 4 to 7
                    // yellow, 8 and 9 black.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Math.Remainder(distance, ((Microsoft.SmallBasic.Library.Primitive)(10))) < ((Microsoft.SmallBasic.Library.Primitive)(4))))) {
                        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
                    }
                    else {
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Math.Remainder(distance, ((Microsoft.SmallBasic.Library.Primitive)(10))) < ((Microsoft.SmallBasic.Library.Primitive)(8))))) {
                            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Yellow"));
                        }
                        else {
                            Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
                        }
                    }
                    // Drawn at 170,40, inside the strip that is erased when the count runs out.
                    Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(170)), ((Microsoft.SmallBasic.Library.Primitive)(40)), submessage);
                }
                else {
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((submessage_count == ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                        // Moving the count to -1 makes this erase run only once.
                        submessage_count = (submessage_count - ((Microsoft.SmallBasic.Library.Primitive)(1)));
                        calcbgcolor();
                        // Erases the text strip with band 0's current color. The rectangle starts
                        // at y 40 and is 30 high, which lies within band 0 (y 0 to 100).
                        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(0))));
                        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(140)), ((Microsoft.SmallBasic.Library.Primitive)(40)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(30)));
                        // Also takes down the super jump overlay shown on a status 0 pickup.
                        Microsoft.SmallBasic.Library.Shapes.HideShape(superjumpinfo);
                        Microsoft.SmallBasic.Library.Shapes.Remove(superjumpinfo);
                    }
                }
                // stars scroll
                stars_scroll();
                // item management
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And((Microsoft.SmallBasic.Library.Math.Remainder(distance, ((Microsoft.SmallBasic.Library.Primitive)(200))) < ((Microsoft.SmallBasic.Library.Primitive)(10))), (item_available == ((Microsoft.SmallBasic.Library.Primitive)("False")))), (distance > ((Microsoft.SmallBasic.Library.Primitive)(199)))))) {
                    // Spawns a coin during the first 10 frames of each 200-frame window from
                    // distance 200 on, if none is falling. A coin nobody picks up needs about 512
                    // / 4.5 ≈ 114 frames to fall from -32 past 480.
                    item_x = Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(440)));
                    // Starts 32 pixels above the top edge.
                    item_y = (-((Microsoft.SmallBasic.Library.Primitive)(32)));
                    item_available = ((Microsoft.SmallBasic.Library.Primitive)("True"));
                    // Starts as type 0; the falling code below recomputes the type from height on
                    // each frame.
                    item_type = ((Microsoft.SmallBasic.Library.Primitive)(0));
                    item_shape = Microsoft.SmallBasic.Library.Shapes.AddImage(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(img_coin, item_type));
                    Microsoft.SmallBasic.Library.Shapes.ShowShape(item_shape);
                }
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((item_available == ((Microsoft.SmallBasic.Library.Primitive)("True"))))) {
                    // The coin falls 4.5 pixels per frame during play.
                    item_y = (item_y + ((Microsoft.SmallBasic.Library.Primitive)(4.5)));
                    // Past the bottom the coin is removed, and a new one can spawn in a later
                    // window.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((item_y > ((Microsoft.SmallBasic.Library.Primitive)(480))))) {
                        Microsoft.SmallBasic.Library.Shapes.HideShape(item_shape);
                        Microsoft.SmallBasic.Library.Shapes.Remove(item_shape);
                        item_available = ((Microsoft.SmallBasic.Library.Primitive)("False"));
                    }
                    changed_item_type = item_type;
                    // Coin value rises as the coin falls: type = floor(item_y / (80 - 2 * rank)).
                    // At rank 2 each band is 76 pixels, so item_y 200 gives type 2. After distance
                    // 1000 one more is added, and the result is capped at 5.
                    item_type = Microsoft.SmallBasic.Library.Math.Floor((item_y / (((Microsoft.SmallBasic.Library.Primitive)(80)) - (block_rank * ((Microsoft.SmallBasic.Library.Primitive)(2))))));
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((distance > ((Microsoft.SmallBasic.Library.Primitive)(1000))))) {
                        item_type = (item_type + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                    }
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((item_type > ((Microsoft.SmallBasic.Library.Primitive)(5))))) {
                        item_type = ((Microsoft.SmallBasic.Library.Primitive)(5));
                    }
                    // Swaps in the image for the new type only when the type changed, so a new
                    // shape is not made on every frame.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((changed_item_type != item_type))) {
                        Microsoft.SmallBasic.Library.Shapes.Remove(item_shape);
                        item_shape = Microsoft.SmallBasic.Library.Shapes.AddImage(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(img_coin, item_type));
                    }
                    Microsoft.SmallBasic.Library.Shapes.Move(item_shape, item_x, item_y);
                }
                // Box overlap test that treats the player and the coin as 40 by 40 squares at
                // player_x, player_y and item_x, item_y.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(((player_x + ((Microsoft.SmallBasic.Library.Primitive)(40))) > item_x), ((player_y + ((Microsoft.SmallBasic.Library.Primitive)(40))) > item_y)), (player_x < (item_x + ((Microsoft.SmallBasic.Library.Primitive)(40))))), (player_y < (item_y + ((Microsoft.SmallBasic.Library.Primitive)(40))))), (item_available == ((Microsoft.SmallBasic.Library.Primitive)("True")))))) {
                    // get item
                    item_available = ((Microsoft.SmallBasic.Library.Primitive)("False"));
                    // Worth item_bonus * 100; type 4 gives 100 * 100 = 10000.
                    tmpbonus = (Microsoft.SmallBasic.Library.Primitive.GetArrayValue(item_bonus, item_type) * ((Microsoft.SmallBasic.Library.Primitive)(100)));
                    submessage = ((Microsoft.SmallBasic.Library.Primitive)("GET ")) + tmpbonus + ((Microsoft.SmallBasic.Library.Primitive)("pts "));
                    // Status 1 doubles the pickup and says so in the text.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((wooser_status == ((Microsoft.SmallBasic.Library.Primitive)(1))))) {
                        submessage = submessage + ((Microsoft.SmallBasic.Library.Primitive)(" x2 BONUS!"));
                        tmpbonus = (tmpbonus * ((Microsoft.SmallBasic.Library.Primitive)(2)));
                    }
                    // Rounds up to a whole number before adding.
                    tmpbonus = Microsoft.SmallBasic.Library.Math.Ceiling(tmpbonus);
                    score = (score + tmpbonus);
                    Microsoft.SmallBasic.Library.Shapes.HideShape(item_shape);
                    Microsoft.SmallBasic.Library.Shapes.Remove(item_shape);
                    // Shows the pickup text for 150 frames.
                    submessage_count = ((Microsoft.SmallBasic.Library.Primitive)(150));
                    // Only a pickup in status 0 grants status 1 and the super jump overlay. In
                    // status 1 or 2 a pickup only adds points.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((wooser_status == ((Microsoft.SmallBasic.Library.Primitive)(0))))) {
                        wooser_status = ((Microsoft.SmallBasic.Library.Primitive)(1));
                        // The new sprite gets its position from the Move near the top of the next
                        // frame.
                        Microsoft.SmallBasic.Library.Shapes.Remove(player_wooser);
                        player_wooser = Microsoft.SmallBasic.Library.Shapes.AddImage(img1a);
                        superjumpinfo = Microsoft.SmallBasic.Library.Shapes.AddImage(img5);
                        Microsoft.SmallBasic.Library.Shapes.Move(superjumpinfo, ((Microsoft.SmallBasic.Library.Primitive)(80)), ((Microsoft.SmallBasic.Library.Primitive)(300)));
                        Microsoft.SmallBasic.Library.Shapes.ShowShape(superjumpinfo);
                    }
                    // Sound cue for the pickup.
                    Microsoft.SmallBasic.Library.Sound.PlayChime();
                }
            }
            // The run has ended: the sprite is removed and the final score shown, which may raise
            // hiscore.
            Microsoft.SmallBasic.Library.Shapes.HideShape(player_wooser);
            Microsoft.SmallBasic.Library.Shapes.Remove(player_wooser);
            subscoreshow();
            gameoverinfo = Microsoft.SmallBasic.Library.Shapes.AddImage(img4);
            Microsoft.SmallBasic.Library.Shapes.Move(gameoverinfo, ((Microsoft.SmallBasic.Library.Primitive)(15)), ((Microsoft.SmallBasic.Library.Primitive)(200)));
            Microsoft.SmallBasic.Library.Shapes.ShowShape(gameoverinfo);
            j = ((Microsoft.SmallBasic.Library.Primitive)(0));
            // 201 frames of 20 ms, about 4 s, in which platforms, the last coin and the stars keep
            // moving without a player.
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((j <= ((Microsoft.SmallBasic.Library.Primitive)(200))))) {
                Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(20)));
                // coin fall   
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((item_available == ((Microsoft.SmallBasic.Library.Primitive)("True"))))) {
                    // The coin falls 3 per frame here, slower than the 4.5 in play, and can no
                    // longer be picked up.
                    item_y = (item_y + ((Microsoft.SmallBasic.Library.Primitive)(3)));
                    Microsoft.SmallBasic.Library.Shapes.Move(item_shape, item_x, item_y);
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((item_y > ((Microsoft.SmallBasic.Library.Primitive)(480))))) {
                        Microsoft.SmallBasic.Library.Shapes.HideShape(item_shape);
                        Microsoft.SmallBasic.Library.Shapes.Remove(item_shape);
                        item_available = ((Microsoft.SmallBasic.Library.Primitive)("False"));
                    }
                }
                // block management
                i = ((Microsoft.SmallBasic.Library.Primitive)(0));
                // Every slot from 0 to block_total keeps recycling here, slot 0 included, whatever
                // block_count is.
                while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= block_total))) {
                    // move block
                    block_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_x, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_addx, i)), block_x, i);
                    block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_addy, i)), block_y, i);
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i) > ((Microsoft.SmallBasic.Library.Primitive)(480))))) {
                        block_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((-((Microsoft.SmallBasic.Library.Primitive)(2))), block_y, i);
                        // Width (r + 8) * 8 for r from 1 to 16, giving 72 to 192 pixels, always
                        // rebuilt as a white rectangle.
                        block_width = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(16))) + ((Microsoft.SmallBasic.Library.Primitive)(8))) * ((Microsoft.SmallBasic.Library.Primitive)(8))), block_width, i);
                        block_x = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(480)) - Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_width, i)), block_x, i);
                        // Slower respawn speeds than in play: at rank 0 a random 1 to 3 plus 0.3,
                        // so 1.3 to 3.3 pixels per frame.
                        block_addy = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(3)) + (block_rank / ((Microsoft.SmallBasic.Library.Primitive)(4)))) + ((Microsoft.SmallBasic.Library.Primitive)(0.3))) + (block_rank / ((Microsoft.SmallBasic.Library.Primitive)(8))))), block_addy, i);
                        // The old rectangle is removed before its replacement is created in the
                        // same slot.
                        Microsoft.SmallBasic.Library.Shapes.Remove(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i));
                        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
                        block = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddRectangle(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_width, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_height, i)), block, i);
                    }
                    Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_x, i), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block_y, i));
                    i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
                }
                // star
                stars_scroll();
                j = (j + ((Microsoft.SmallBasic.Library.Primitive)(1)));
            }
            i = ((Microsoft.SmallBasic.Library.Primitive)(0));
            // Hides and removes slot indices 0..20, more than the 16 slots that are used.
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= ((Microsoft.SmallBasic.Library.Primitive)(20))))) {
                Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i));
                Microsoft.SmallBasic.Library.Shapes.Remove(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(block, i));
                i = (i + ((Microsoft.SmallBasic.Library.Primitive)(1)));
            }
            // Pauses with the game-over overlay still up before removing it and returning to the
            // title.
            Microsoft.SmallBasic.Library.Program.Delay(((Microsoft.SmallBasic.Library.Primitive)(1000)));
            Microsoft.SmallBasic.Library.Shapes.HideShape(gameoverinfo);
            Microsoft.SmallBasic.Library.Shapes.Remove(gameoverinfo);
            // Removes the overlays made during the run. The speedupinfo shapes are only hidden,
            // since later runs show them again.
            Microsoft.SmallBasic.Library.Shapes.HideShape(superjumpinfo);
            Microsoft.SmallBasic.Library.Shapes.Remove(superjumpinfo);
            Microsoft.SmallBasic.Library.Shapes.HideShape(jumppowerinfo);
            Microsoft.SmallBasic.Library.Shapes.Remove(jumppowerinfo);
            Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(0))));
            Microsoft.SmallBasic.Library.Shapes.HideShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(speedupinfo, ((Microsoft.SmallBasic.Library.Primitive)(1))));
        }
    }
    
    /// <summary>
    /// Turns the last pressed key into the codes the loops poll. Both codes are cleared first, so
    /// any other key leaves them at 0 and only the latest key counts: pressing Space while holding
    /// Right drops the Right movement.
    /// </summary>
    internal static void subkeydown() {
        lkey = Microsoft.SmallBasic.Library.GraphicsWindow.LastKey;
        key_stick = ((Microsoft.SmallBasic.Library.Primitive)(0));
        key_trig = ((Microsoft.SmallBasic.Library.Primitive)(0));
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((lkey == ((Microsoft.SmallBasic.Library.Primitive)("Right"))))) {
            key_stick = ((Microsoft.SmallBasic.Library.Primitive)(3));
        }
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((lkey == ((Microsoft.SmallBasic.Library.Primitive)("Left"))))) {
            key_stick = ((Microsoft.SmallBasic.Library.Primitive)(7));
        }
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((lkey == ((Microsoft.SmallBasic.Library.Primitive)("Up"))))) {
            key_stick = ((Microsoft.SmallBasic.Library.Primitive)(1));
        }
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((lkey == ((Microsoft.SmallBasic.Library.Primitive)("Down"))))) {
            key_stick = ((Microsoft.SmallBasic.Library.Primitive)(5));
        }
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((lkey == ((Microsoft.SmallBasic.Library.Primitive)("Space"))))) {
            key_trig = ((Microsoft.SmallBasic.Library.Primitive)(1));
        }
    }
    
    /// <summary>
    /// Moves every star down by its own speed. A star passing y 490 restarts at -5 in the same
    /// column with a new speed. The title, play and game-over loops each call this once per frame.
    /// </summary>
    internal static void stars_scroll() {
        stars_scroll_loop = ((Microsoft.SmallBasic.Library.Primitive)(0));
        while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((stars_scroll_loop <= stars_count))) {
            stars_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars_y, stars_scroll_loop) + Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars_addy, stars_scroll_loop)), stars_y, stars_scroll_loop);
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars_y, stars_scroll_loop) > ((Microsoft.SmallBasic.Library.Primitive)(490))))) {
                stars_y = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((-((Microsoft.SmallBasic.Library.Primitive)(5))), stars_y, stars_scroll_loop);
                stars_addy = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(9))) + ((Microsoft.SmallBasic.Library.Primitive)(0.6))), stars_addy, stars_scroll_loop);
            }
            Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars, stars_scroll_loop), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars_x, stars_scroll_loop), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(stars_y, stars_scroll_loop));
            stars_scroll_loop = (stars_scroll_loop + ((Microsoft.SmallBasic.Library.Primitive)(1)));
        }
    }
    
    /// <summary>
    /// Any key release clears both codes, even while another key is still held, so movement stops
    /// until a new key-down event arrives.
    /// </summary>
    internal static void subkeyup() {
        lkey = Microsoft.SmallBasic.Library.GraphicsWindow.LastKey;
        key_stick = ((Microsoft.SmallBasic.Library.Primitive)(0));
        key_trig = ((Microsoft.SmallBasic.Library.Primitive)(0));
    }
    
    /// <summary>
    /// Draws the bottom status bar as a 1-pixel white frame around a black box, then the text.
    /// hiscore is updated first, so a new best shows in the TOP field of the same draw.
    /// </summary>
    internal static void subscoreshow() {
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(3)), ((Microsoft.SmallBasic.Library.Primitive)(457)), ((Microsoft.SmallBasic.Library.Primitive)(470)), ((Microsoft.SmallBasic.Library.Primitive)(22)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(4)), ((Microsoft.SmallBasic.Library.Primitive)(458)), ((Microsoft.SmallBasic.Library.Primitive)(468)), ((Microsoft.SmallBasic.Library.Primitive)(20)));
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((hiscore < score))) {
            hiscore = score;
        }
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(14));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(8)), ((Microsoft.SmallBasic.Library.Primitive)(459)), ((((((((Microsoft.SmallBasic.Library.Primitive)("SC：")) + score) + ((Microsoft.SmallBasic.Library.Primitive)("  TOP：")))
                        + hiscore) + ((Microsoft.SmallBasic.Library.Primitive)("  Distance：")))
                        + distance) + ((Microsoft.SmallBasic.Library.Primitive)("m  RANK：")))
                        + block_rank);
    }
    
    /// <summary>
    /// Repaints the power track at 120,10 in band 0's color, then a yellow bar jump_power * 25
    /// pixels wide; a full charge of 14 fills 350 of the 360-pixel track. The bgcolor arrays must
    /// already be filled by calcbgcolor.
    /// </summary>
    internal static void subjumppowershow() {
        tmpstring1 = ((Microsoft.SmallBasic.Library.Primitive)(""));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(0))));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(120)), ((Microsoft.SmallBasic.Library.Primitive)(10)), ((Microsoft.SmallBasic.Library.Primitive)(360)), ((Microsoft.SmallBasic.Library.Primitive)(8)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Yellow"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(120)), ((Microsoft.SmallBasic.Library.Primitive)(10)), (jump_power * ((Microsoft.SmallBasic.Library.Primitive)(25))), ((Microsoft.SmallBasic.Library.Primitive)(8)));
    }
    
    /// <summary>
    /// Draws a black bar framed in white at y 570 with fixed instruction text, in the same frame
    /// style as the score bar.
    /// </summary>
    internal static void subinfoshow() {
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(3)), ((Microsoft.SmallBasic.Library.Primitive)(570)), ((Microsoft.SmallBasic.Library.Primitive)(796)), ((Microsoft.SmallBasic.Library.Primitive)(24)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(4)), ((Microsoft.SmallBasic.Library.Primitive)(571)), ((Microsoft.SmallBasic.Library.Primitive)(794)), ((Microsoft.SmallBasic.Library.Primitive)(22)));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(14));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("White"));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(8)), ((Microsoft.SmallBasic.Library.Primitive)(573)), ((Microsoft.SmallBasic.Library.Primitive)("十字キーで移動、ESCキーでギブアップ。")));
    }
    
    /// <summary>
    /// Fills a 640 by 480 area with black from the top left corner.
    /// </summary>
    internal static void clearscreen() {
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(640)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
    }
    
    /// <summary>
    /// Recomputes the colors, then paints four bands, each later fill covering part of the one
    /// before. The visible bands are y 0 to 100 in color 0, 100 to 200 in color 1, 200 to 350 in
    /// color 2 and 350 to 480 in color 3.
    /// </summary>
    internal static void clearscreen2() {
        calcbgcolor();
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(0))));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(100)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(1))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(1))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(1))));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(100)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(200)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(2))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(2))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(2))));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(200)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(400)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(3))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(3))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(3))));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(350)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(480)));
    }
    
    /// <summary>
    /// Repaints only the top band with the current color 0, without recomputing it.
    /// </summary>
    internal static void clearscreen2_1() {
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetColorFromRGB(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(0))), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(0))));
        Microsoft.SmallBasic.Library.GraphicsWindow.FillRectangle(((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(480)), ((Microsoft.SmallBasic.Library.Primitive)(100)));
    }
    
    /// <summary>
    /// Derives four band colors from distance. tmpval = distance / 200 is added in different
    /// fractions to fixed bases, so every band brightens as a run goes on. At distance 0, band 0 is
    /// (30, 30, 60) and band 3 is (0, 0, 10); at the cap, band 0 is (70, 70, 140).
    /// </summary>
    internal static void calcbgcolor() {
        tmpval = (distance / ((Microsoft.SmallBasic.Library.Primitive)(200)));
        // The cap of 80 is reached at distance 16000, after which the colors stop changing.
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tmpval > ((Microsoft.SmallBasic.Library.Primitive)(80))))) {
            tmpval = ((Microsoft.SmallBasic.Library.Primitive)(80));
        }
        bgcolor_r = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(30)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(2)))), bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(0)));
        bgcolor_g = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(30)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(2)))), bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(0)));
        bgcolor_b = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(60)) + tmpval), bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(0)));
        bgcolor_r = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(20)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(3)))), bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(1)));
        bgcolor_g = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(20)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(3)))), bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(1)));
        bgcolor_b = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(40)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(2)))), bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(1)));
        bgcolor_r = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(10)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(4)))), bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(2)));
        bgcolor_g = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(10)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(4)))), bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(2)));
        bgcolor_b = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(30)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(3)))), bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(2)));
        bgcolor_r = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(0)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(7)))), bgcolor_r, ((Microsoft.SmallBasic.Library.Primitive)(3)));
        bgcolor_g = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(0)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(7)))), bgcolor_g, ((Microsoft.SmallBasic.Library.Primitive)(3)));
        bgcolor_b = Microsoft.SmallBasic.Library.Primitive.SetArrayValue((((Microsoft.SmallBasic.Library.Primitive)(10)) + (tmpval / ((Microsoft.SmallBasic.Library.Primitive)(5)))), bgcolor_b, ((Microsoft.SmallBasic.Library.Primitive)(3)));
    }
}
