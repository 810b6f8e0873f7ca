// The host's part: registers the runner scene as level 0, loads it and plays it on typed lines,
// printing one status line after each.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.levels[0] = Scene.Build;
		Application.LoadLevel(0);
		Host.Run(0.5f);
		Console.WriteLine(Scene.Status());
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			KeyCode key;
			float number;
			if (words.Length == 0) continue;
			if (words[0] == "send" && words.Length > 2 && GameObject.Find(words[1]) != null)
			{
				object arg = words.Length < 4 ? null : float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : words[3];
				GameObject.Find(words[1]).SendMessage(words[2], arg);
			}
			else if (words[0] == "trigger" && words.Length == 2) Scene.Trigger(words[1]);
			else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) Host.Run(number);
			else if (words.Length == 1 && Enum.TryParse(words[0], out key)) Host.Press(key);
			else
			{
				Console.WriteLine("? KEY | send OBJECT MESSAGE [ARG] | trigger TAG | wait SECONDS");
				continue;
			}
			Host.Run(0.5f);
			Console.WriteLine(Scene.Status());
		}
	}
}
