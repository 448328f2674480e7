using Xunit.Runner.InProc.SystemConsole;

namespace MKVI_Logfile_Analyzer.Tests
{
	/// <summary>
	/// Runs the tests as xunit's generated entry point does, less its watchdog for foreground
	/// threads: under Mono, that watchdog's timer starting while the runtime shuts down can abort
	/// the process after all tests have passed.
	/// </summary>
	internal static class Program
	{
		public static int Main(string[] args)
		{
			using (var runner = new ConsoleRunner(args))
				return runner.EntryPoint().GetAwaiter().GetResult();
		}
	}
}
