// The start: plays Unity's part. Builds the scene named on the command line (homePage by
// default), then reads one command a line from standard input and prints the screen after each.
using System;
using UnityEngine;

Scenes.Register();
Host.Load(args.Length > 0 ? args[0] : "homePage");
Host.Frame();
Console.Write(Commands.Screen());
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
	try
	{
		Console.Write(Commands.Do(line) ? Commands.Screen() : Commands.Help + "\n");
	}
	catch (Exception e)
	{
		Console.WriteLine(e.Message);
	}
}
