// Stand-in for the Small Basic runtime library: shapes above the window's drawing.
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// Images and filled rectangles that lie above the drawing, each later one above the earlier.
    /// A new shape is visible at (0, 0). A name that was never made, or was removed, is ignored.
    /// </summary>
    public static class Shapes
    {
        private sealed class Shape
        {
            public Image Image;
            public Color? Fill;
            public float X, Y, Width, Height;
            public bool Visible = true;
        }

        private static readonly Dictionary<string, Shape> named = new Dictionary<string, Shape>();
        private static readonly List<Shape> stacked = new List<Shape>();
        private static int made;

        /// <summary>A shape showing an image that ImageList loaded; empty for any other name.</summary>
        public static Primitive AddImage(Primitive imageName)
        {
            // Only a name that ImageList gave is found here, and any other name gives an empty
            // image shape; Small Basic also loads an image straight from a URL or file path passed
            // to AddImage.
            Image image = ImageList.Find(imageName.ToString());
            return Add("Image", new Shape
            {
                Image = image,
                Width = image?.Width ?? 0,
                Height = image?.Height ?? 0,
            });
        }

        /// <summary>A rectangle filled with the brush colour of the moment.</summary>
        public static Primitive AddRectangle(Primitive width, Primitive height) => Add("Rectangle", new Shape
        {
            Fill = GraphicsWindow.CurrentBrushColor,
            Width = (float)Primitive.NumberOf(width),
            Height = (float)Primitive.NumberOf(height),
        });

        public static void Move(Primitive shapeName, Primitive x, Primitive y) => Change(shapeName, shape =>
        {
            shape.X = (float)Primitive.NumberOf(x);
            shape.Y = (float)Primitive.NumberOf(y);
        });

        public static void ShowShape(Primitive shapeName) => Change(shapeName, shape => shape.Visible = true);

        public static void HideShape(Primitive shapeName) => Change(shapeName, shape => shape.Visible = false);

        public static void Remove(Primitive shapeName) => Change(shapeName, shape =>
        {
            named.Remove(shapeName.ToString());
            stacked.Remove(shape);
        });

        internal static void RemoveAll()
        {
            named.Clear();
            stacked.Clear();
        }

        internal static void Paint(Graphics graphics)
        {
            foreach (Shape shape in stacked)
            {
                if (!shape.Visible)
                {
                    continue;
                }
                if (shape.Image != null)
                {
                    graphics.DrawImage(shape.Image, shape.X, shape.Y, shape.Width, shape.Height);
                }
                else if (shape.Fill.HasValue)
                {
                    using (var brush = new SolidBrush(shape.Fill.Value))
                    {
                        // The rectangle is only filled in this stub, with no edge; Small Basic
                        // also outlines it with the pen colour.
                        graphics.FillRectangle(brush, shape.X, shape.Y, shape.Width, shape.Height);
                    }
                }
            }
        }

        private static Primitive Add(string kind, Shape shape)
        {
            lock (GraphicsWindow.Sync)
            {
                string name = kind + ++made;
                named[name] = shape;
                stacked.Add(shape);
                GraphicsWindow.Changed = true;
                return name;
            }
        }

        private static void Change(Primitive shapeName, System.Action<Shape> change)
        {
            lock (GraphicsWindow.Sync)
            {
                if (named.TryGetValue(shapeName?.ToString() ?? "", out Shape shape))
                {
                    change(shape);
                    GraphicsWindow.Changed = true;
                }
            }
        }
    }
}
