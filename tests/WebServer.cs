using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The web stand-ins (stubs/WebServices, built before the tests by tests/Tests.csproj) started on a
/// free loopback port with the given settings, e.g. "--AdEnabled=false"; stopped on Dispose.
/// </summary>
public sealed class WebServer : IDisposable
{
	public readonly int Port;
	public readonly string Folder;
	readonly Process process;

	public WebServer(params string[] settings)
	{
		// Binding port 0 lets the OS pick a free port, which is released again for the server to
		// bind.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		// The stand-in's build sits at the same bin/<configuration>/<framework> under its project as the tests'.
		string tests = AppContext.BaseDirectory;
		// Walks up from the test binaries to the folder holding Tests.csproj.
		while (!File.Exists(Path.Combine(tests, "Tests.csproj")))
			tests = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(tests));
		Folder = Path.Combine(tests, "..", "stubs", "WebServices", Path.GetRelativePath(tests, AppContext.BaseDirectory));
		// DOTNET_HOST_PATH, when set, names the dotnet host running the tests; otherwise dotnet is
		// looked up on the PATH.
		ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
		{
			UseShellExecute = false,
			RedirectStandardOutput = true,
		};
		foreach (string argument in new[] { "exec", Path.Combine(Folder, "WebServices.dll"), "--urls", Url("") })
			start.ArgumentList.Add(argument);
		foreach (string setting in settings)
			start.ArgumentList.Add(setting);
		process = Process.Start(start);
		// Output is read asynchronously so the child never blocks on a full pipe.
		process.BeginOutputReadLine();
		using HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(5) };
		for (Stopwatch watch = Stopwatch.StartNew(); !Answers(client); Thread.Sleep(100))
		{
			if (process.HasExited || watch.Elapsed > TimeSpan.FromSeconds(60))
			{
				Dispose();
				throw new InvalidOperationException("The web stand-ins did not start from " + Folder);
			}
		}
	}

	public string Url(string path)
	{
		return "http://127.0.0.1:" + Port + "/" + path;
	}

	bool Answers(HttpClient client)
	{
		try
		{
			// Any HTTP response, even an error status, counts as up; only a failed request,
			// wrapped in AggregateException by .Result, means not yet.
			client.GetAsync(Url("exec")).Result.Dispose();
			return true;
		}
		catch (AggregateException)
		{
			return false;
		}
	}

	public void Dispose()
	{
		if (!process.HasExited)
			process.Kill(true);
		process.WaitForExit();
		process.Dispose();
	}
}
