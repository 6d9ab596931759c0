// The program's start: C# needs a Main, and the compiled Small Basic program begins at _Main.
internal static class Start
{
    static void Main() => _SmallBasicProgram._Main();
}
