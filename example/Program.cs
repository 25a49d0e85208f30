// The start: the host's part that Unity would play. Registers the scenes, loads the first one
// and reads commands, one a line, from standard input or from the file given as argument.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Scenes.RegisterAll();
		SceneManager.LoadScene(0);
		FrameLoop.Step();
		Console.WriteLine("ready: scene " + SceneManager.GetActiveScene().name + " (type commands; 'quit' ends)");
		string line;
		while (!Application.quitRequested && (line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (!Commands.Run(line, Console.Out)) break;
		}
		PlayerPrefs.Save();
		return 0;
	}
}
