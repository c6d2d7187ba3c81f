// The one start: `dotnet run --project example`, then one command a line (a button's name, or "wait SECONDS").
using System;

public static class Program
{
	public static void Main()
	{
		Game.Start();
		foreach (string line in Game.Status()) Console.WriteLine(line);
		string command;
		while (!UnityEngine.Player.quit && (command = Console.ReadLine()) != null)
		{
			if (command.Trim() == "") continue;
			Console.WriteLine("> " + command);
			string said = Game.Do(command);
			if (said != null) Console.WriteLine(said);
			foreach (string line in Game.Status()) Console.WriteLine(line);
		}
	}
}
