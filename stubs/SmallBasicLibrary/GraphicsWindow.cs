// Replaces Small Basic's runtime library (Microsoft.SmallBasic.Library), which no registry serves:
// the graphics window is one Windows Forms window, run on a thread of its own.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class GraphicsWindow
    {
        static Form window;
        static readonly ManualResetEvent closed = new ManualResetEvent(false);

        public static Primitive Width
        {
            set { Run(() => window.ClientSize = new Size((int)value.Number, window.ClientSize.Height)); }
        }

        public static Primitive Height
        {
            set { Run(() => window.ClientSize = new Size(window.ClientSize.Width, (int)value.Number)); }
        }

        /// <summary>Draws an image that ImageList loaded, its top left corner at x, y.</summary>
        public static void DrawImage(Primitive imageName, Primitive x, Primitive y)
        {
            Image image = ImageList.Get(imageName);
            Run(() =>
            {
                Image canvas = window.BackgroundImage ?? new Bitmap(window.ClientSize.Width, window.ClientSize.Height);
                using (Graphics graphics = Graphics.FromImage(canvas))
                {
                    graphics.DrawImage(image, (float)x.Number, (float)y.Number, image.Width, image.Height);
                }
                window.BackgroundImage = canvas;
                window.Invalidate();
            });
        }

        /// <summary>Shows a message box over the window, and returns once it is closed.</summary>
        public static void ShowMessage(Primitive text, Primitive title) =>
            Run(() => MessageBox.Show(window, text.ToString(), title.ToString()));

        /// <summary>Runs an action on the window's thread, opening the window first where it is not open.</summary>
        internal static void Run(Action action)
        {
            lock (closed)
            {
                if (window == null)
                {
                    Open();
                }
            }
            window.Invoke(action);
        }

        internal static Form Window => window;

        internal static void WaitUntilClosed()
        {
            if (window != null)
            {
                closed.WaitOne();
            }
        }

        /// <summary>Closes the window, where it is open, and ends its thread.</summary>
        internal static void Close()
        {
            if (window != null)
            {
                window.Invoke(new Action(Application.Exit));
            }
        }

        static void Open()
        {
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                window = new Form { Text = "Graphics Window", BackgroundImageLayout = ImageLayout.None };
                window.Shown += (sender, e) => shown.Set();
                window.FormClosed += (sender, e) => closed.Set();
                Application.Run(window);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            shown.WaitOne();
        }
    }
}
