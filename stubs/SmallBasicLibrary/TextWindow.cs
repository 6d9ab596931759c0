// Replaces Small Basic's runtime library (Microsoft.SmallBasic.Library), which no registry serves:
// the text window is this process's console.
using System;

namespace Microsoft.SmallBasic.Library
{
    public static class TextWindow
    {
        public static void WriteLine(Primitive data) => Console.WriteLine(data);

        /// <summary>One line typed; empty once the input has ended.</summary>
        public static Primitive Read() => Console.ReadLine() ?? "";

        /// <summary>A number typed. A line that is not a number is not taken, and the next one is read.</summary>
        public static Primitive ReadNumber()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (Primitive.TryNumber(line, out double number))
                {
                    return Primitive.FromNumber(number);
                }
            }
            return 0;
        }

        /// <summary>
        /// Keeps the program running while the graphics window is open, so that its events still
        /// arrive, and leaves the console input to them.
        /// </summary>
        public static void PauseIfVisible() => GraphicsWindow.WaitUntilClosed();
    }
}
