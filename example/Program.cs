// Starts the game in the scene named on the command line ("start" when none is given) and plays it
// from commands read one a line from standard input.
using System;

public static class Program {
	public static void Main(string[] args) {
		Host.Start(args.Length > 0 ? args[0] : "start");
		Host.Frame();
		Console.WriteLine(Host.Report());
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				if (!Host.Run(line)) break;
			} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine(e.Message);
			}
		}
	}
}
