// Starts the game: `dotnet run --project play -- [--server URL] [--save DIR]`, then reads typed commands on standard input.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string server = Environment.GetEnvironmentVariable("GROWTOWER_SERVER") ?? "http://127.0.0.1:5080/";
        string save = Environment.GetEnvironmentVariable("GROWTOWER_SAVE") ?? "save";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--server") server = args[i + 1];
            else if (args[i] == "--save") save = args[i + 1];
        }

        GameStart.Boot(save, server);
        HostConsole.RunLoop(Console.In);
        return 0;
    }
}
