// The start: builds a level (default Logo), then reads one command a line from standard input.
using System;
using System.Globalization;

static class Program
{
    static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Start(args.Length > 0 ? args[0] : "Logo");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Do(line)) { }
    }
}
