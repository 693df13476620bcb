// The start: builds a level (default Logo), then reads one command a line from standard input.
using System;

static class Program
{
    static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "Logo");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Do(line)) { }
    }
}
