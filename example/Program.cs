// The start: builds the game's scene, then plays it from commands typed on standard input, one a
// line: click NAME, drag NAME PIXELS, wait SECONDS. After each it prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scene.Build();
string line;
while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
	{
		continue;
	}
	string name = string.Join(" ", words.Skip(1).SkipLast(words[0] == "drag" ? 1 : 0));
	GameObject target = Host.Find(name);
	float number;
	if (words[0] == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
	{
		Host.Run(number);
	}
	else if ((words[0] == "click" || words[0] == "drag") && name.Length > 0 && target == null)
	{
		Console.WriteLine(name + " is not on screen");
		continue;
	}
	else if (words[0] == "click" && target != null)
	{
		Host.Click(target);
	}
	else if (words[0] == "drag" && target != null && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
	{
		Host.Drag(target, number);
	}
	else
	{
		Console.WriteLine("unknown command: " + line);
		continue;
	}
	foreach (string shown in Host.ScreenLines())
	{
		Console.WriteLine(shown);
	}
}
if (Host.QuitCalled)
{
	Console.WriteLine("Application.Quit: the game has quit");
}
