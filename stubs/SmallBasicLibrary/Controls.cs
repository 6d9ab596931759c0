// Replaces Small Basic's runtime library (Microsoft.SmallBasic.Library), which no registry serves:
// buttons on the graphics window, and their clicks.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class Controls
    {
        static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
        static readonly BlockingCollection<string> clicks = new BlockingCollection<string>();
        static int added;

        static SmallBasicCallback buttonClicked;

        /// <summary>
        /// Raised for each click, one at a time and in click order, on a thread of its own. Clicks
        /// made before the first handler is added wait for it.
        /// </summary>
        public static event SmallBasicCallback ButtonClicked
        {
            add
            {
                bool first = buttonClicked == null;
                buttonClicked += value;
                if (first)
                {
                    new Thread(RaiseClicks) { IsBackground = true }.Start();
                }
            }
            remove { buttonClicked -= value; }
        }

        /// <summary>The name of the button whose click is being handled.</summary>
        public static Primitive LastClickedButton { get; private set; }

        /// <summary>Adds a button sized to its caption; its name is never given to another button.</summary>
        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            string name = "Button" + Interlocked.Increment(ref added);
            GraphicsWindow.Run(() =>
            {
                var button = new Button
                {
                    Text = caption.ToString(),
                    Left = (int)left.Number,
                    Top = (int)top.Number,
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                };
                button.Click += (sender, e) => clicks.Add(name);
                buttons[name] = button;
                GraphicsWindow.Window.Controls.Add(button);
            });
            return name;
        }

        /// <summary>Removes the named button; does nothing for a name that no button has.</summary>
        public static void Remove(Primitive controlName)
        {
            GraphicsWindow.Run(() =>
            {
                if (buttons.TryGetValue(controlName.ToString(), out Button button))
                {
                    buttons.Remove(controlName.ToString());
                    button.Dispose();
                }
            });
        }

        static void RaiseClicks()
        {
            foreach (string name in clicks.GetConsumingEnumerable())
            {
                LastClickedButton = name;
                buttonClicked?.Invoke();
            }
        }
    }
}
