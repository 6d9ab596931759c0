// Replaces Small Basic's runtime library (Microsoft.SmallBasic.Library), which no registry serves:
// the program itself, random numbers, and the delegate that events call.
using System;
using System.IO;
using System.Reflection;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    public static class Program
    {
        /// <summary>The folder that the program was started from.</summary>
        public static Primitive Directory => Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

        /// <summary>
        /// Ends the program at once. The windows are closed first: under Mono, a window left
        /// open can crash the exit after a message box.
        /// </summary>
        public static void End()
        {
            GraphicsWindow.Close();
            Environment.Exit(0);
        }
    }

    public static class Math
    {
        static readonly Random random = new Random();

        /// <summary>A whole number from 1 to maxNumber.</summary>
        public static Primitive GetRandomNumber(Primitive maxNumber) => random.Next(1, (int)maxNumber.Number + 1);
    }

    namespace Internal
    {
        public static class SmallBasicApplication
        {
            /// <summary>Nothing to set up: the graphics window opens when it is first used.</summary>
            public static void BeginProgram()
            {
            }

            /// <summary>Nothing to wait for: the program ends as its Main returns.</summary>
            public static void EndProgram()
            {
            }
        }
    }
}
