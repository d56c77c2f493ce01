// Stand-in for the Small Basic runtime library: the form behind GraphicsWindow.
using System;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// The form that shows GraphicsWindow. It repaints when the program changed something, passes
    /// every key on to the program, and ends the program when it is closed.
    /// </summary>
    internal sealed class Window : Form
    {
        private readonly Timer repaint = new Timer { Interval = 15 };

        public Window()
        {
            DoubleBuffered = true;
            StartPosition = FormStartPosition.Manual;
            repaint.Tick += (sender, e) =>
            {
                if (GraphicsWindow.Changed)
                {
                    GraphicsWindow.Changed = false;
                    Invalidate();
                }
            };
            repaint.Start();
        }

        protected override void OnPaint(PaintEventArgs e) => GraphicsWindow.Paint(e.Graphics);

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override bool IsInputKey(Keys keyData) => true;

        protected override void OnKeyDown(KeyEventArgs e) => GraphicsWindow.OnKey(e.KeyCode, true);

        protected override void OnKeyUp(KeyEventArgs e) => GraphicsWindow.OnKey(e.KeyCode, false);

        protected override void OnFormClosed(FormClosedEventArgs e) => Environment.Exit(0);
    }
}
