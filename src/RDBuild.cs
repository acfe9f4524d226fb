/*
 * Holds the building list and reads per-level values packed into strings: cost lists split on ','
 * are indexed by the current level, and upgrade text is split on '|' with {0} replaced by that
 * level's value.
 */
using System.Collections.Generic;

namespace com.rg.RgOne
{
	/// <summary>
	/// 建筑数据
	/// </summary>
	public class RDBuild : RD
	{
		public List<RDBuildItem> buildList = new List<RDBuildItem>();

		public class RDBuildItem
		{
			public Cf.BuildEnum idEnum;
			public int lv;
			public int maxLv;
			public int unlockLv;
			public string name;
			public string desc;         //升级文字，'|'分隔，{0}为该级数值
			public string info;
			public string changeValue;  //每级数值，','分隔，第一个为1级
			public string goldCost;     //每次升级花费，','分隔，第一个为1级升2级
			public string gemCost;
		}

		public static int GetBuildUpdateGoldCost(RDBuildItem _item)
		{
			return GetCost(_item.goldCost, _item.lv);
		}

		public static int GetBuildUpdateGemCost(RDBuildItem _item)
		{
			return GetCost(_item.gemCost, _item.lv);
		}

		// 未开启或超出列表为0
		private static int GetCost(string _costs, int _lv)
		{
			// With goldCost "100,250,600", lv 2 gives 250, while lv 0 or lv 4 gives 0; a null
			// string becomes one empty entry passed to UtilG.Int.
			string[] tCosts = (_costs ?? "").Split(',');
			if (_lv < 1 || _lv > tCosts.Length)
			{
				return 0;
			}
			return UtilG.Int(tCosts[_lv - 1]);
		}

		/// <summary>
		/// 该等级的升级文字
		/// </summary>
		public static List<string> GetUpdateText(RDBuildItem _item)
		{
			List<string> tList = new List<string>();
			string[] tValues = (_item.changeValue ?? "").Split(',');
			if (string.IsNullOrEmpty(_item.desc) || _item.lv < 1 || _item.lv > tValues.Length)
			{
				return tList;
			}
			foreach (string tText in _item.desc.Split('|'))
			{
				// With desc "Heal {0}|Cap {0}", changeValue "5,8" and lv 2, the list is "Heal 8",
				// "Cap 8".
				tList.Add(tText.Replace("{0}", tValues[_item.lv - 1]));
			}
			return tList;
		}
	}
}
