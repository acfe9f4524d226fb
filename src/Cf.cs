/*
 * Global settings: the building ids sent to the server, two int lists for guide areas, and the
 * base address RgNetwork puts before every request.
 */
using System.Collections.Generic;

namespace com.rg.RgOne
{
	/// <summary>
	/// 全局配置
	/// </summary>
	public class Cf
	{
		/// <summary>
		/// 建筑编号，即发给服务器的建筑id
		/// </summary>
		public enum BuildEnum
		{
			/// <summary>
			/// Counting from None = 0, Hospital is 1 and JingJiChang is 11.
			/// </summary>
			None = 0,
			Hospital,
			MagicShop,
			Mined,
			Pool,
			Pubs,
			Transport,
			Summon,
			Strength,
			ShiLianTa,
			YuShenTan,
			JingJiChang
		}

		//引导区域
		public static List<int> RuneTaskListData = new List<int>();
		public static List<int> SummonTaskListData = new List<int>();

		/// <summary>
		/// 服务器地址
		/// </summary>
		public static string serverUrl = "http://127.0.0.1:8090/";
	}
}
