// Starts the kitchen and reads one command a line until end of input or quit.
using System;

var kitchen = new Kitchen();
Console.WriteLine("Kitchen ready. Commands: look NAME [N], take, put, knife, wait SECONDS, click NAME, key U, screen W H, close-ad, no-fill, show, quit");
for (string line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine())
{
    kitchen.Do(line);
}
