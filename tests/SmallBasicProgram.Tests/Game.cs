using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace SmallBasicProgram.Tests
{
    /// <summary>
    /// One game: the built program under Mono in a process of its own, on the display that DISPLAY
    /// names. Its console is piped; its buttons are found by caption, clicked and read with xdotool.
    /// </summary>
    sealed class Game : IDisposable
    {
        static readonly TimeSpan Patience = TimeSpan.FromSeconds(20);
        Process process;
        List<string> lines;
        int expected;

        public Game()
        {
            try
            {
                // Now and then Xvfb refuses the program its display, and it ends as it starts: it is started again.
                for (int start = 1; !Started(); start++)
                {
                    if (start == 3) throw new InvalidOperationException("the program ended as it started, three times");
                }
                // Play can be seen before the window has grown to the map's size, and a click there then misses it.
                Until(() => Xdotool("getwindowgeometry " + Window("Graphics Window")).Contains("Geometry: 700x500"),
                    "the window at the map's size");
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        bool Started()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmallBasicProgram.exe");
            var started = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            var printed = new List<string>();
            new Thread(() =>
            {
                string line;
                while ((line = started.StandardOutput.ReadLine()) != null)
                {
                    lock (printed) printed.Add(line);
                }
            }) { IsBackground = true }.Start();
            process = started;
            lines = printed;
            Until(() => started.HasExited || Find("Play") != null, "the program's window");
            return !started.HasExited;
        }

        /// <summary>What the game has printed so far.</summary>
        public List<string> Lines
        {
            get { lock (lines) return lines.ToList(); }
        }

        /// <summary>Waits for the next line, after the last one expected, that starts with text.</summary>
        public string Expect(string text)
        {
            string found = null;
            Until(() =>
            {
                lock (lines)
                {
                    int index = lines.FindIndex(expected, line => line.StartsWith(text));
                    if (index < 0) return false;
                    found = lines[index];
                    expected = index + 1;
                    return true;
                }
            }, "a line starting with \"" + text + "\"");
            return found;
        }

        public void Type(params string[] answers)
        {
            foreach (string answer in answers)
            {
                process.StandardInput.WriteLine(answer);
            }
            process.StandardInput.Flush();
        }

        public void Click(string caption) => Xdotool("mousemove --window " + Window(caption) + " 5 5 click 1");

        /// <summary>Moves to a shop, and returns the price and label of each item once it asks for buy, sell or cancel.</summary>
        public Dictionary<string, (int Price, string Label)> Visit(string shop)
        {
            Click(shop);
            Expect("Welcome To " + shop + "!");
            var prices = new Dictionary<string, (int, string)>();
            foreach (string item in new[] { "Wood", "Iron", "Oil" })
            {
                Match match = Regex.Match(Expect(item + " = "), @"= (\d+) per unit {4}(.*)$");
                prices[item.ToLowerInvariant()] = (int.Parse(match.Groups[1].Value), match.Groups[2].Value);
            }
            Expect("Please type in 'buy', 'sell', or 'cancel'");
            return prices;
        }

        /// <summary>Waits for the message box, closes it, and checks that the program has then ended well.</summary>
        public void CloseMessageAndExpectTheEnd()
        {
            Window("Message");
            Click("OK");
            Assert.True(process.WaitForExit((int)Patience.TotalMilliseconds), "the program is still running");
            Assert.Equal(0, process.ExitCode);
        }

        /// <summary>Waits for a window whose name is caption, and returns its id.</summary>
        public static string Window(string caption)
        {
            string id = null;
            Until(() => (id = Find(caption)) != null, "a window named \"" + caption + "\"");
            return id;
        }

        public static string Find(string caption) =>
            Xdotool("search --onlyvisible --name \"^" + caption + "$\"").Split('\n').FirstOrDefault(id => id.Length > 0);

        public static string Xdotool(string arguments) => Run("xdotool", arguments);

        /// <summary>Runs a program to its end, and returns what it printed.</summary>
        public static string Run(string program, string arguments)
        {
            using (Process run = Process.Start(new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            }))
            {
                string output = run.StandardOutput.ReadToEnd();
                run.WaitForExit();
                return output;
            }
        }

        public static void Until(Func<bool> done, string what)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed > Patience)
                {
                    throw new TimeoutException("waited in vain for " + what);
                }
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit((int)Patience.TotalMilliseconds);
            }
            process.Dispose();
        }
    }
}
