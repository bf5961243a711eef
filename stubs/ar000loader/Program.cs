using System;
using System.IO;

// Stand-in for the simulator's loader (ar000loader.exe), which starts no simulator here: it
// only records the arguments it was started with in ar000loader.args beside itself.
internal static class Program
{
    private static void Main(string[] args)
    {
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ar000loader.args"), string.Join(" ", args));
    }
}
