// Stand-in for the billing SDK's server, a billing service that is not rebuilt: a small HTTP
// listener on this machine. It answers GET /app_version/apps/{appId}?market_id={id} from the
// versions it was started with, and an "ng" reply for an app it doesn't know. Runs and tests
// reach it through the setting http_proxy=http://127.0.0.1:PORT.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Stubs
{
	public class AppVersionEntry
	{
		public int latest { get; set; }
		public int must { get; set; }
		public int examination { get; set; }
		public string market_url { get; set; }
	}

	public sealed class SdkServer : IDisposable
	{
		/// <summary>The error code of the reply for an app the server doesn't know.</summary>
		public const long UnknownAppCode = 10210100;

		readonly HttpListener listener = new HttpListener();
		readonly IDictionary<int, AppVersionEntry> versions;

		public SdkServer(int port, IDictionary<int, AppVersionEntry> versions)
		{
			this.versions = versions;
			listener.Prefixes.Add("http://*:" + port + "/");
			listener.Start();
			Task.Run(Serve);
		}

		async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				Answer(context);
			}
		}

		void Answer(HttpListenerContext context)
		{
			var match = Regex.Match(context.Request.Url.AbsolutePath, @"^/app_version/apps/(\d+)$");
			AppVersionEntry entry;
			object reply;
			if (!match.Success)
			{
				context.Response.StatusCode = 404;
				reply = new { status = "ng" };
			}
			else if (versions.TryGetValue(int.Parse(match.Groups[1].Value), out entry))
				reply = new { status = "ok", versions = new[] { entry } };
			else
				reply = new { status = "ng", error = new { code = UnknownAppCode } };
			var body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply));
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
