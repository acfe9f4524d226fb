// Stand-in for the game's server, not the server itself: answers the client's requests from the
// player in player.json (kept in memory), on 127.0.0.1 at the port of its first argument (8090).
// Each reply body is "v=" + the URL-escaped JSON reply; one line is printed per request.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using LitJson;

public class GameServer
{
	private static JsonData sPlayer;
	private static readonly string sUsk = Guid.NewGuid().ToString("N");

	public static void Main(string[] _args)
	{
		int tPort = _args.Length > 0 ? int.Parse(_args[0]) : 8090;
		sPlayer = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "player.json")));
		HttpListener tListener = new HttpListener();
		tListener.Prefixes.Add("http://127.0.0.1:" + tPort + "/");
		tListener.Start();
		Console.WriteLine("game server stand-in listening on http://127.0.0.1:" + tPort + "/");
		while (true)
		{
			HttpListenerContext tContext = tListener.GetContext();
			string tReply = Answer(tContext.Request.QueryString).ToJson();
			Console.WriteLine("server: " + tContext.Request.Url.Query);
			byte[] tBody = Encoding.UTF8.GetBytes("v=" + Uri.EscapeDataString(tReply));
			tContext.Response.OutputStream.Write(tBody, 0, tBody.Length);
			tContext.Response.Close();
		}
	}

	private static JsonData Answer(NameValueCollection _query)
	{
		JsonData tReply = new JsonData();
		tReply.SetJsonType(JsonType.Object);
		string tAc = _query["ac"];
		string tKey = _query["key"];
		if (tKey != null) tReply["key"] = tKey;
		if (tAc == "home" || tAc == "build")
		{
			tReply["usk"] = sUsk;
		}
		else if (tAc == "action" && tKey == "b3")
		{
			int tId;
			int.TryParse(_query["a"], out tId);
			tReply["a"] = tId;
			string tEr = LvUp(tId);
			if (tEr != null)
			{
				tReply["er"] = tEr;
				return tReply;
			}
		}
		tReply["t"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
		if (tAc == "home" || tAc == "build" || tAc == "action" && tKey == "b3")
		{
			tReply["cub"] = sPlayer["cub"];
			tReply["build"] = sPlayer["build"];
		}
		return tReply;
	}

	/// <summary>
	/// Raises the building by one level and takes its cost; the reason when it cannot.
	/// </summary>
	private static string LvUp(int _id)
	{
		JsonData tCub = sPlayer["cub"];
		foreach (JsonData tBuild in sPlayer["build"])
		{
			if ((int)tBuild["idEnum"] != _id) continue;
			int tLv = (int)tBuild["lv"];
			if (tLv < 1) return "建筑未开启";
			if (tLv >= (int)tBuild["maxLv"]) return "建筑已升级到顶级";
			int tGold = Cost((string)tBuild["goldCost"], tLv);
			int tGem = Cost((string)tBuild["gemCost"], tLv);
			if (tGold > (int)tCub["s"] || tGem > (int)tCub["g"]) return "铜钱或幻神石不足";
			tCub["s"] = (int)tCub["s"] - tGold;
			tCub["g"] = (int)tCub["g"] - tGem;
			tBuild["lv"] = tLv + 1;
			return null;
		}
		return "没有该建筑";
	}

	// The cost of leaving level _lv: entry _lv - 1 of the list, 0 when there is none.
	private static int Cost(string _costs, int _lv)
	{
		string[] tCosts = _costs.Split(',');
		int tCost;
		return _lv <= tCosts.Length && int.TryParse(tCosts[_lv - 1], out tCost) ? tCost : 0;
	}
}
