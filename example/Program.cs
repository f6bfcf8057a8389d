// The start: plays Unity's part and no more. It builds the scene objects the scripts look for,
// runs the frames, and prints what the scripts did.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Gallerex.GALLANO;
using Stubs;
using UnityEngine;
using Version = Gallerex.GALLANO.Version;

static class Program
{
	static void Main()
	{
		Host.Root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-host-example");
		VersionCheck();
	}

	/// <summary>The billing SDK asks its server (the stand-in, through http_proxy) whether the app must update.</summary>
	static void VersionCheck()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);

		new GameObject("GallerexEventManager").AddComponent<GallerexEventManager>();
		Settings.Initialize(1, "user-1", RuntimePlatform.Android, ENV_TYPE.SAND);
		Settings.CurrentAppVersion = 3;
		Settings.NetworkTimeOut = 5;
		var versions = new Dictionary<int, AppVersionEntry> {
			{ 1, new AppVersionEntry { latest = 5, must = 2, examination = 6, market_url = "market://details?id=example" } } };
		using (new SdkServer(port, versions))
		{
			string answer = null;
			GallerexEventManager.checkUpdateSuccessEvent = code => answer = "update " + (Version.UpdateType)code;
			GallerexEventManager.checkUpdateErrorEvent = code => answer = "error " + code + " " + ErrorCode.GetErrorMessage(code);
			Version.CheckUpdate();
			Host.RunUntil(() => answer != null, 10);
			Console.WriteLine("Version check (current 3): " + (answer ?? "no answer"));
			Console.WriteLine("Released: " + Version.IsReleased() + ", market URL: " + Version.GetMarketURL());
		}
	}
}
