using System;
using UnityEngine;

// The start: plays the game at a console, one command a line, until the input ends or the game quits.
var game = new Game();
Console.WriteLine(Game.Commands);
Console.WriteLine(game.Look());
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    Console.WriteLine(game.Run(line));
}
// The Unity player saves the player's data on quit.
PlayerPrefs.Save();
