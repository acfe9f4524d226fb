// The host's part, in place of Unity and the player: loads the scene (a GameObject "World" with
// World), runs frames, and reads commands from standard input until it ends:
//   tap NAME       sends OnClick to the first active GameObject whose path ends with NAME
//   wait SECONDS   runs frames for that long
//   dump           prints the scene tree
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;
using com.rg.RgOne;

public class Host
{
	private const float FRAME = 1f / 30f;

	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		new GameObject("World").AddComponent<World>();
		Run(FRAME);
		string tLine;
		while ((tLine = Console.ReadLine()) != null)
		{
			string[] tArgs = tLine.Trim().Split(' ', 2);
			if (tArgs[0] == "tap" && tArgs.Length == 2)
			{
				Tap(tArgs[1]);
				Run(FRAME);
			}
			else if (tArgs[0] == "wait" && tArgs.Length == 2)
			{
				Run(float.Parse(tArgs[1], CultureInfo.InvariantCulture));
			}
			else if (tArgs[0] == "dump")
			{
				foreach (GameObject tRoot in Engine.roots.ToArray()) Dump(tRoot.transform, "");
			}
			else if (tArgs[0] != "")
			{
				Console.WriteLine("commands: tap NAME, wait SECONDS, dump");
			}
		}
	}

	// Runs frames in real time, so that the server's replies can arrive.
	public static void Run(float _seconds)
	{
		for (float t = 0; t < _seconds; t += FRAME)
		{
			Engine.RunFrame(FRAME);
			Thread.Sleep((int)(FRAME * 1000));
		}
	}

	public static void Tap(string _name)
	{
		GameObject tGo = Find(_name);
		if (tGo == null) Console.WriteLine("no active GameObject ends with " + _name);
		else tGo.SendMessage("OnClick");
	}

	public static GameObject Find(string _name)
	{
		foreach (GameObject tRoot in Engine.roots.ToArray())
		{
			GameObject tGo = Find(tRoot.transform, tRoot.name, _name);
			if (tGo != null) return tGo;
		}
		return null;
	}

	private static GameObject Find(Transform _tf, string _path, string _name)
	{
		if (!_tf.gameObject.activeSelf) return null;
		if (_path == _name || _path.EndsWith("/" + _name)) return _tf.gameObject;
		for (int i = 0; i < _tf.childCount; i++)
		{
			Transform tChild = _tf.GetChild(i);
			GameObject tGo = Find(tChild, _path + "/" + tChild.gameObject.name, _name);
			if (tGo != null) return tGo;
		}
		return null;
	}

	private static void Dump(Transform _tf, string _indent)
	{
		GameObject tGo = _tf.gameObject;
		StringBuilder tSb = new StringBuilder(_indent + tGo.name);
		foreach (Component tComp in tGo.GetComponents<Component>())
		{
			if (!(tComp is Transform)) tSb.Append(" [" + tComp.GetType().Name + "]");
		}
		UILabel tLabel = tGo.GetComponent<UILabel>();
		if (tLabel != null) tSb.Append(" text=\"" + tLabel.text + "\"");
		RgSprite tSprite = tGo.GetComponent<RgSprite>();
		if (tSprite != null) tSb.Append(" sprite=" + tSprite.spriteName + " scale=" + _tf.localScale.x);
		if (!tGo.activeSelf) tSb.Append(" (inactive)");
		Console.WriteLine(tSb);
		for (int i = 0; i < _tf.childCount; i++) Dump(_tf.GetChild(i), _indent + "  ");
	}
}
