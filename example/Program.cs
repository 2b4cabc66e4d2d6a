using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the host's part: starts the game at "MENU PAGES" and acts on one command a line from
/// standard input until its end. PlayerPrefs are kept in ~/.game-prefs between runs.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.PrefsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-prefs");
        Scenes.Register();
        Host.Load("MENU PAGES");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                Commands.Do(line);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
