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
		DebugMenu();
		BattleScene.Play();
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

	/// <summary>The debug menu: some buttons pressed, then what it shows and what it sent to the server.</summary>
	static void DebugMenu()
	{
		SaveData.CreateSaveFile();
		var buttons = DebugMenuScene.Build();
		var divers = SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets;
		divers[101] = new DiversData.DiverData { name = "Aqua", sell_flag = 1 };
		divers[102] = new DiversData.DiverData { name = "Blaze", sell_flag = 1 };
		Host.Frame();
		foreach (int button in new[] { 2, 6, 9, 11, 13 }) buttons.Press(button);
		Host.Frame();
		Console.WriteLine("Debug menu:");
		for (int i = 2; i <= 14; i++) Console.WriteLine("  btn_{0:D2}: {1}", i, DebugMenuScene.ButtonLabel(i));
		foreach (var name in DebugMenuScene.StatusLabels) Console.WriteLine("  {0}: {1}", name, DebugMenuScene.Label(name).Replace("\n", " | "));
		Console.WriteLine("Sent to the server: " + string.Join(" ", ServerClient.Instance.sent));
	}
}
