// Stand-in for the school-finder web server that DownLoadFile fetches its list and files from: it
// serves the files of a folder on this machine over HTTP on 127.0.0.1. Run as the HTTP proxy
// (http_proxy=http://127.0.0.1:PORT), it answers any host, so the game's address stays as it is:
// GET http://www.schoolfinder.example/FindSchool/config.ini gives FOLDER/FindSchool/config.ini.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class SchoolFinder
{
	/// <summary>Starts serving FOLDER on the port (0 for a free one); the address it listens on is in the result's Urls.</summary>
	public static WebApplication Start(string folder, int port)
	{
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.Urls.Add("http://127.0.0.1:" + port);
		app.Run(context =>
		{
			string file = Path.Combine(folder, context.Request.Path.Value.TrimStart('/'));
			if (!File.Exists(file)) { context.Response.StatusCode = 404; return context.Response.CompleteAsync(); }
			return context.Response.SendFileAsync(file);
		});
		app.StartAsync().Wait();
		return app;
	}

	/// <summary>dotnet run --project stubs/SchoolFinder -- FOLDER [PORT]; stops at the end of input.</summary>
	public static void Main(string[] args)
	{
		WebApplication app = Start(Path.GetFullPath(args[0]), args.Length > 1 ? int.Parse(args[1]) : 0);
		Console.WriteLine("SchoolFinder: serving " + args[0] + " on " + app.Urls.First());
		Console.In.ReadToEnd();
		app.StopAsync().Wait();
	}
}
