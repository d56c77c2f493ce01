// Stand-in for the Small Basic runtime library: the game's one window, on Windows Forms.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    /// <summary>
    /// The window. The program draws onto its drawing, which lies under every shape, from its own
    /// thread; the window lives on the thread that SmallBasicApplication.BeginProgram starts and
    /// repaints from what the program left there.
    /// </summary>
    public static class GraphicsWindow
    {
        /// <summary>Guards the drawing and the shapes, which both threads touch.</summary>
        internal static readonly object Sync = new object();

        internal static volatile bool Changed;

        internal static Window Window;

        private static readonly Dictionary<decimal, Font> fonts = new Dictionary<decimal, Font>();
        private static Bitmap drawing = NewDrawing(640, 480);
        private static Color brushColor = Color.SlateBlue;
        private static Font font = FontOfSize(12);
        private static volatile string lastKey = "";

        public static event SmallBasicCallback KeyDown;

        public static event SmallBasicCallback KeyUp;

        public static Primitive Width
        {
            set { Resize(Primitive.NumberOf(value), drawing.Height); }
        }

        public static Primitive Height
        {
            set { Resize(drawing.Width, Primitive.NumberOf(value)); }
        }

        public static Primitive Title
        {
            set { OnWindow(w => w.Text = value.ToString()); }
        }

        public static Primitive Left
        {
            set { OnWindow(w => w.Left = (int)Primitive.NumberOf(value)); }
        }

        public static Primitive Top
        {
            set { OnWindow(w => w.Top = (int)Primitive.NumberOf(value)); }
        }

        public static Primitive CanResize
        {
            set
            {
                bool resizable = Primitive.ConvertToBoolean(value);
                OnWindow(w =>
                {
                    w.FormBorderStyle = resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
                    w.MaximizeBox = resizable;
                });
            }
        }

        public static Primitive BrushColor
        {
            set { brushColor = ColorOf(value.ToString()); }
        }

        public static Primitive FontSize
        {
            set { font = FontOfSize(Primitive.NumberOf(value)); }
        }

        /// <summary>The name of the last key pressed, such as "Right" or "Space".</summary>
        public static Primitive LastKey => lastKey;

        public static void Show() => OnWindow(w =>
        {
            w.Show();
            w.Activate();
        });

        public static void Hide() => OnWindow(w => w.Hide());

        /// <summary>Wipes the drawing and removes every shape.</summary>
        public static void Clear() => Draw(graphics =>
        {
            graphics.Clear(Color.White);
            Shapes.RemoveAll();
        });

        public static void DrawText(Primitive x, Primitive y, Primitive text) => Draw(graphics =>
        {
            using (var brush = new SolidBrush(brushColor))
            {
                graphics.DrawString(text.ToString(), font, brush, (float)Primitive.NumberOf(x), (float)Primitive.NumberOf(y));
            }
        });

        public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height) => Draw(graphics =>
        {
            using (var brush = new SolidBrush(brushColor))
            {
                graphics.FillRectangle(brush, (float)Primitive.NumberOf(x), (float)Primitive.NumberOf(y),
                    (float)Primitive.NumberOf(width), (float)Primitive.NumberOf(height));
            }
        });

        /// <summary>Gives "#RRGGBB", each part clamped to 0..255 with its fraction dropped.</summary>
        public static Primitive GetColorFromRGB(Primitive red, Primitive green, Primitive blue) =>
            string.Format("#{0:X2}{1:X2}{2:X2}", ColorPart(red), ColorPart(green), ColorPart(blue));

        internal static Color CurrentBrushColor => brushColor;

        internal static Color ColorOf(string name) => name.StartsWith("#")
            ? Color.FromArgb(255, Color.FromArgb(int.Parse(name.Substring(1), NumberStyles.HexNumber)))
            : Color.FromName(name);

        /// <summary>Paints the drawing and, above it, the shapes; the window calls it to repaint.</summary>
        internal static void Paint(Graphics graphics)
        {
            lock (Sync)
            {
                graphics.DrawImageUnscaled(drawing, 0, 0);
                Shapes.Paint(graphics);
            }
        }

        /// <summary>Runs the program's handlers for a key the window received.</summary>
        internal static void OnKey(Keys key, bool down)
        {
            if (down)
            {
                lastKey = key.ToString();
            }
            (down ? KeyDown : KeyUp)?.Invoke();
        }

        private static int ColorPart(Primitive part) => System.Math.Max(0, System.Math.Min(255, (int)Primitive.NumberOf(part)));

        private static Font FontOfSize(decimal size)
        {
            if (!fonts.TryGetValue(size, out Font found))
            {
                found = new Font(FontFamily.GenericSansSerif, (float)size, GraphicsUnit.Pixel);
                fonts[size] = found;
            }
            return found;
        }

        private static Bitmap NewDrawing(decimal width, decimal height)
        {
            var bitmap = new Bitmap(System.Math.Max(1, (int)width), System.Math.Max(1, (int)height));
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
            }
            return bitmap;
        }

        /// <summary>Sets the drawing area's size, keeping what was drawn.</summary>
        private static void Resize(decimal width, decimal height)
        {
            lock (Sync)
            {
                Bitmap old = drawing;
                drawing = NewDrawing(width, height);
                using (var graphics = Graphics.FromImage(drawing))
                {
                    graphics.DrawImageUnscaled(old, 0, 0);
                }
                old.Dispose();
            }
            Changed = true;
            OnWindow(w => w.ClientSize = new Size((int)width, (int)height));
        }

        private static void Draw(System.Action<Graphics> draw)
        {
            lock (Sync)
            {
                using (var graphics = Graphics.FromImage(drawing))
                {
                    draw(graphics);
                }
            }
            Changed = true;
        }

        /// <summary>Hands a change of the window to the window's own thread, in the order made.</summary>
        private static void OnWindow(System.Action<Window> change) => Window.BeginInvoke(change, Window);
    }
}
