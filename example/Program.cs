// Starts the game on "Main Menu" and plays the commands typed on standard input, one a line,
// printing after each what the screen shows.
using System;

Console.WriteLine(Game.Begin());
for (string line; (line = Console.ReadLine()) != null;)
{
    try
    {
        Console.WriteLine(Game.Do(line));
    }
    catch (Exception e)
    {
        Console.WriteLine("? " + e.Message);
    }
}
