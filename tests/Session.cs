using System;
using System.Diagnostics;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the example as a player would: a fresh process in its own working folder (so its own saved
// progress), the commands on standard input; returns what it printed.
public class Session
{
	public readonly string Folder = Directory.CreateTempSubdirectory("session").FullName;

	public string Run(string commands, string args = "")
	{
		var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\" " + args)
		{
			WorkingDirectory = Folder, RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
		};
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(commands.Replace("; ", "\n"));
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}
}
