using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// One start of the game, as `dotnet run --project example -- FOLDER` does it, in its own load context so that
	// every start begins with the game's static state as a new process would.
	public sealed class GameSession
	{
		/// <summary>
		/// Only these assemblies are loaded anew into each context. For any other name, Load
		/// returns null, so it resolves from the default context as usual.
		/// </summary>
		static readonly string[] own = { "Example", "Game", "UnityEngine", "NGUI", "Android" };
		readonly object host;
		readonly MethodInfo run;
		readonly StringWriter output = new StringWriter();
		public readonly string Folder;
		public readonly string StartOutput;
		public readonly Assembly GameAssembly;

		sealed class Context : AssemblyLoadContext
		{
			public Context() : base(isCollectible: true) { }

			protected override Assembly Load(AssemblyName name)
			{
				// The game's dlls must sit in the test output folder, under their assembly names.
				return Array.IndexOf(own, name.Name) < 0 ? null : LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
			}
		}

		public static string NewFolder()
		{
			// Each session without a folder gets a new GUID-named folder under the temp path, so
			// it starts as a new player.
			string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		public GameSession(string folder = null)
		{
			Folder = folder ?? NewFolder();
			Context context = new Context();
			Type hostType = context.LoadFromAssemblyName(new AssemblyName("Example")).GetType("Example.GameHost");
			GameAssembly = context.LoadFromAssemblyName(new AssemblyName("Game"));
			// GameHost.Start takes the save folder and the writer that everything the game prints
			// goes to.
			host = hostType.GetMethod("Start").Invoke(null, new object[] { Folder, output });
			run = hostType.GetMethod("Run");
			// Take clears the writer, so StartOutput holds only what the start printed and each
			// Run answers only its own commands.
			StartOutput = Take();
		}

		string Take()
		{
			string text = output.ToString();
			output.GetStringBuilder().Clear();
			return text;
		}

		// Runs the commands and answers what they printed.
		public string Run(params string[] commands)
		{
			// Exceptions thrown by the game reach the test wrapped in a TargetInvocationException.
			foreach (string command in commands) run.Invoke(host, new object[] { command });
			return Take();
		}

		// A static member of the game's own code, read in this start's context.
		public object Static(string type, string member)
		{
			Type t = GameAssembly.GetType(type);
			FieldInfo f = t.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
			// A field is tried first, then a property. A name that is neither throws.
			return f != null ? f.GetValue(null) : t.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}
	}
}
