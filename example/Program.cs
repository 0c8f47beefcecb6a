// The host: loads the scene named on the command line and plays the command script, from the file
// named after it or else from standard input.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: Example \"<scene>\" [commands-file]");
			return 2;
		}
		using (TextReader commands = args.Length > 1 ? File.OpenText(args[1]) : Console.In)
			return Host.Run(args[0], commands) ? 0 : 1;
	}
}
