using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The scene, the frames and PlayerPrefs are one per process, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the host for the tests: a fresh data folder, the proxy setting, a fresh scene per test.</summary>
public abstract class HostTest
{
	public static readonly int Port = FreePort();

	[ModuleInitializer]
	internal static void Init()
	{
		Host.Root = Path.Combine(Path.GetTempPath(), "unity-host-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
	}

	protected HostTest()
	{
		Host.Reset();
	}

	static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>Sets a field as Unity's serializer would, whatever its access.</summary>
	protected static void Set(object target, string field, object value)
	{
		for (var t = target.GetType(); t != null; t = t.BaseType)
		{
			var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (f != null) { f.SetValue(target, value); return; }
		}
		throw new ArgumentException(field);
	}
}
