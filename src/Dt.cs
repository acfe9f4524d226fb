/*
 * One shared instance, Dt.inst, holds client state: session strings, player and building records,
 * and the latest reply per handler name that RgDataGet.Keep writes.
 */
using System.Collections.Generic;

namespace com.rg.RgOne
{
	/// <summary>
	/// 客户端数据
	/// </summary>
	public class Dt
	{
		public static Dt inst = new Dt();

		public string dSgUsk = string.Empty;
		public string dt = string.Empty;
		public string dAt = string.Empty;
		public RDNMap dMapTest = new RDNMap();
		public RDCub dCub = new RDCub();
		public RDBuild dBuild = new RDBuild();
		public RDBuild dFriendHome = new RDBuild();
		//各处理函数最后收到的响应
		public Dictionary<string, RgModel> dReply = new Dictionary<string, RgModel>();

		/// <summary>
		/// 免费提示，RDCub.tips的下标
		/// </summary>
		public enum Tip
		{
			LIANJ,
			PUB,
			SHOP,
			JJC
		}
	}
}
