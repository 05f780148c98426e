using System;

/// <summary>
/// The start: loads the scene, then reads one command a line from standard input and prints what
/// the player sees after each. PlayerPrefs live in game.prefs in the working folder.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameHost game = GameHost.Start("game.prefs");
        Console.WriteLine(game.Show());
        string line;
        while (!game.Ended && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            Console.WriteLine(game.Run(line));
        }
        game.Close();
    }
}
