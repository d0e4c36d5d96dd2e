using System;
using UnityEngine;

// The start: `dotnet run --project example [savefile]`, then one command a line on standard input.
public static class Program
{
    public static void Main(string[] args)
    {
        string save = args.Length > 0 ? args[0] : null;
        Play.Start("Prepare", () => { if (save != null) Engine.LoadPrefs(save); });
        Console.WriteLine("scene loaded: Prepare");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#")) Console.WriteLine("> " + line.Trim());
            string output = Play.Run(line);
            if (output != "") Console.WriteLine(output);
        }
        if (save != null) Engine.SavePrefs(save);
    }
}
