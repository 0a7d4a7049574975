using System;

namespace Example
{
	// dotnet run --project example -- SAVE_FOLDER, then one command a line on standard input (see README.md).
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: Example SAVE_FOLDER");
				return 2;
			}
			GameHost host = GameHost.Start(args[0], Console.Out);
			string line;
			while (!host.ended && (line = Console.ReadLine()) != null)
			{
				host.Run(line);
			}
			return 0;
		}
	}
}
