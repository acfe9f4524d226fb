/*
 * Shape of a server reply mapped from JSON: session fields, status and error text, and optional
 * player, building, map and running data that handlers check for null.
 */
using System.Collections.Generic;
using LitJson;

namespace com.rg.RgOne
{
	/// <summary>
	/// 服务器响应
	/// </summary>
	public class RgModel
	{
		public string usk;
		public string rgusk;
		public string t;
		public string at;
		public string key;
		public string stat;
		public string er;
		public string guidearea1;
		public string guidearea2;
		public int lv;
		public int a;   //b3升级的建筑id
		public JsonData map;
		public JsonData running;
		public RDCub cub;
		public List<RDBuild.RDBuildItem> build;
	}
}
