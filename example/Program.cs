// Plays the game from standard input: one command a line (see README), a frame after each, the screen's changes printed.
using System;
using System.Text;

Console.OutputEncoding = Encoding.UTF8;
Host host = new Host(Console.Out);
host.Start();
string line;
while (!host.quit && (line = Console.ReadLine()) != null)
    host.Do(line);
