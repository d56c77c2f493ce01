using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using ImageList = Microsoft.SmallBasic.Library.ImageList;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one game that the tests share: the art server's stand-in serves, http_proxy points the
/// game at it, and _Main runs on a background thread. The tests press keys through the window's
/// own key handling and read the program's fields by reflection.
/// </summary>
public sealed class RunningGame
{
    private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static;
    private static readonly FieldInfo[] ProgramFields = typeof(_SmallBasicProgram).GetFields(Hidden);

    private readonly object sync = typeof(GraphicsWindow).GetField("Sync", Hidden).GetValue(null);
    private readonly IDictionary shapes = (IDictionary)typeof(Shapes).GetField("named", Hidden).GetValue(null);
    private readonly List<Dictionary<string, Primitive>> sounds = new List<Dictionary<string, Primitive>>();

    public RunningGame()
    {
        ArtServer.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ArtServer.Port);
        Console.SetOut(new SoundWatcher(this));
        new Thread(_SmallBasicProgram._Main) { IsBackground = true }.Start();
        WaitForTitle();
    }

    public Form Window => (Form)typeof(GraphicsWindow).GetField("Window", Hidden).GetValue(null);

    public static decimal Number(Primitive value) =>
        decimal.TryParse(value?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number) ? number : 0;

    public Primitive Get(string field) => (Primitive)typeof(_SmallBasicProgram).GetField(field, Hidden).GetValue(null);

    public decimal Number(string field) => Number(Get(field));

    public string Text(string field) => Get(field)?.ToString() ?? "";

    public decimal Number(string array, int index) => Number(Item(array, index));

    public Primitive Item(string array, int index) => Primitive.GetArrayValue(Get(array), index);

    public void Set(string field, Primitive value) => typeof(_SmallBasicProgram).GetField(field, Hidden).SetValue(null, value);

    /// <summary>Sets a field again and again until the game shows the wanted effect.</summary>
    public void Bring(string field, Primitive value, Func<bool> until, string what) =>
        WaitUntil(() =>
        {
            Set(field, value);
            return until();
        }, what);

    public void WaitUntil(Func<bool> condition, string what, double seconds = 15)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < end, "Timed out waiting until " + what);
            Thread.Sleep(1);
        }
    }

    public void Press(Keys key) => Key("OnKeyDown", key);

    public void Release(Keys key) => Key("OnKeyUp", key);

    public T OnWindow<T>(Func<Form, T> read) => (T)Window.Invoke(read, Window);

    public bool Visible(Primitive shape) => (bool?)ShapeField(shape, "Visible") ?? false;

    /// <summary>The image a shape shows, or null.</summary>
    public Image ImageOf(Primitive shape) => (Image)ShapeField(shape, "Image");

    public Image Loaded(Primitive imageName) =>
        (Image)typeof(ImageList).GetMethod("Find", Hidden).Invoke(null, new object[] { imageName.ToString() });

    /// <summary>A pixel of the window's drawing, under the shapes.</summary>
    public Color Pixel(int x, int y)
    {
        lock (sync)
        {
            var drawing = (Bitmap)typeof(GraphicsWindow).GetField("drawing", Hidden).GetValue(null);
            return drawing.GetPixel(x, y);
        }
    }

    /// <summary>Waits until a sound rings that fits, doing act once first and poll on every look.</summary>
    public Dictionary<string, Primitive> Sound(Func<Dictionary<string, Primitive>, bool> fits, string what, Action act = null, Action poll = null)
    {
        int seen;
        lock (sounds)
        {
            seen = sounds.Count;
        }
        act?.Invoke();
        Dictionary<string, Primitive> found = null;
        WaitUntil(() =>
        {
            poll?.Invoke();
            lock (sounds)
            {
                found = sounds.Skip(seen).FirstOrDefault(fits);
            }
            return found != null;
        }, what);
        return found;
    }

    /// <summary>Waits for the title screen, with its sprites hopping.</summary>
    public void WaitForTitle()
    {
        WaitUntil(() => Number("distance") == 0 && Visible(Get("titlelogo")), "the title screen shows");
        decimal hop = Number("titlewooser_y");
        WaitUntil(() => Number("titlewooser_y") != hop, "the title sprites hop");
    }

    /// <summary>Presses Space on the title screen until a round runs, ending any round left running.</summary>
    public void StartRound()
    {
        if (!Visible(Get("titlelogo")) && Visible(Get("player_wooser")))
        {
            EndRound();
        }
        WaitForTitle();
        Press(Keys.Space);
        WaitUntil(() => Number("distance") > 0, "Space starts a round");
        Release(Keys.Space);
    }

    /// <summary>Brings the player below the window and waits for the title screen again.</summary>
    public void EndRound()
    {
        string before = Text("gameoverinfo");
        Bring("player_y", 500, () => Text("gameoverinfo") != before, "the player falls out");
        WaitForTitle();
    }

    private void Key(string handler, Keys key)
    {
        MethodInfo method = typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
        Window.Invoke((Action)(() => method.Invoke(Window, new object[] { new KeyEventArgs(key) })));
    }

    private object ShapeField(Primitive shape, string field)
    {
        lock (sync)
        {
            object found = shapes[shape?.ToString() ?? ""];
            return found?.GetType().GetField(field).GetValue(found);
        }
    }

    /// <summary>Takes a copy of the program's fields each time a sound rings, at that moment.</summary>
    private sealed class SoundWatcher : TextWriter
    {
        private readonly RunningGame game;

        public SoundWatcher(RunningGame game) => this.game = game;

        public override Encoding Encoding => Encoding.UTF8;

        public override void Write(char value)
        {
            if (value == '\a')
            {
                var snapshot = ProgramFields.ToDictionary(field => field.Name, field => (Primitive)field.GetValue(null));
                lock (game.sounds)
                {
                    game.sounds.Add(snapshot);
                }
            }
        }
    }
}
