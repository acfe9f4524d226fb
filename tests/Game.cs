using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.rg.RgOne;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the host starts it, for one test: a fresh scene with World, the server stand-in on a
/// free loopback port (or nothing listening there), the console captured.
/// </summary>
public sealed class Game : IDisposable
{
	public UMain uMain;
	public readonly List<string> serverLines = new List<string>();
	private readonly Process mServer;
	private readonly StringWriter mLog = new StringWriter();
	private readonly TextWriter mOut = Console.Out;
	private readonly TextWriter mErr = Console.Error;

	public Game(bool _server = true)
	{
		foreach (GameObject tRoot in Engine.roots.ToArray()) UnityEngine.Object.Destroy(tRoot);
		Dt.inst = new Dt();
		EHomeScene.friendHome = false;
		Cf.RuneTaskListData.Clear();
		Cf.SummonTaskListData.Clear();
		TcpListener tFree = new TcpListener(IPAddress.Loopback, 0);
		tFree.Start();
		int tPort = ((IPEndPoint)tFree.LocalEndpoint).Port;
		tFree.Stop();
		Cf.serverUrl = "http://127.0.0.1:" + tPort + "/";
		if (_server)
		{
			ProcessStartInfo tInfo = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "GameServer.dll") + "\" " + tPort);
			tInfo.RedirectStandardOutput = true;
			mServer = Process.Start(tInfo);
			mServer.OutputDataReceived += (s, e) => { lock (serverLines) { if (e.Data != null) serverLines.Add(e.Data); } };
			mServer.BeginOutputReadLine();
			SpinWait.SpinUntil(() => { lock (serverLines) return serverLines.Count > 0; }, 15000);
		}
		Console.SetOut(mLog);
		Console.SetError(mLog);
		new GameObject("World").AddComponent<World>();
		uMain = UI.instance.uMain;
		if (_server) RunUntil(() => House(Cf.BuildEnum.Hospital) != null);
	}

	public string Log { get { return mLog.ToString(); } }

	public bool ServerSaw(string _request)
	{
		Thread.Sleep(100);
		lock (serverLines) return serverLines.Any(l => l.Contains(_request));
	}

	public static EHomeAIHouse House(Cf.BuildEnum _id)
	{
		return EHomeScene.instance.GetHouse(_id);
	}

	/// <summary>
	/// Frames on the game's clock alone, for what waits on time.
	/// </summary>
	public static void Frames(float _seconds)
	{
		for (float t = 0; t < _seconds; t += 0.05f) Engine.RunFrame(0.05f);
	}

	/// <summary>
	/// Frames in real time until the condition holds, for what waits on the server.
	/// </summary>
	public static void RunUntil(Func<bool> _done)
	{
		Stopwatch tWatch = Stopwatch.StartNew();
		while (!_done() && tWatch.Elapsed.TotalSeconds < 15) Host.Run(0.02f);
		Assert.True(_done());
	}

	/// <summary>
	/// Hands a reply to the decoder as RgNetwork does.
	/// </summary>
	public void Reply(string _ac, string _json)
	{
		RgDataDecode.DecodeHttp(uMain, new Dictionary<object, object> { { "ac", _ac }, { "data", "v=" + Uri.EscapeDataString(_json) }, { "actionCode", 0 } });
	}

	public static string[] Texts(Component _root)
	{
		return _root.GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
	}

	public static string[] Names(Component _root)
	{
		return _root.GetComponentsInChildren<Transform>().Select(t => t.gameObject.name).ToArray();
	}

	public void Dispose()
	{
		Console.SetOut(mOut);
		Console.SetError(mErr);
		if (mServer != null) mServer.Kill();
	}
}
