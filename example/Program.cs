// The start: one command a line from standard input, until it ends.
using System;

Console.WriteLine(Game.Help);
Game game = new Game();
string line;
while ((line = Console.ReadLine()) != null) {
	game.Run(line);
}
