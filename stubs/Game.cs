// Stand-in for the game's random map host, its part and no more: it turns each NAME=VALUE
// argument into a variable, calls the script's Main() and prints what the script asked for.
using System;

public static class Game
{
	static void Main(string[] args)
	{
		RMScript map = new RMScript();
		foreach (string arg in args)
		{
			int split = arg.IndexOf('=');
			if (split > 0)
				map.Variables[arg.Substring(0, split)] = arg.Substring(split + 1);
		}

		map.Main();

		Console.WriteLine("Status: " + map.StatusText);
		foreach (string line in map.Log)
			Console.WriteLine(line);
		foreach (Trigger trigger in map.Triggers)
		{
			Console.WriteLine("Trigger " + trigger);
			foreach (string condition in trigger.Conditions)
				Console.WriteLine("\tif " + condition);
			foreach (string effect in trigger.Effects)
				Console.WriteLine("\tdo " + effect);
		}
	}
}
