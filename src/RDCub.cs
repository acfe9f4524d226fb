/*
 * Player record; GetTipNum reads a free-tip count by Dt.Tip index, giving 0 for a null array or
 * out-of-range index.
 */
namespace com.rg.RgOne
{
	/// <summary>
	/// 玩家数据
	/// </summary>
	public class RDCub : RD
	{
		public int s;   //铜钱
		public int g;   //幻神石
		public int lv;
		public int[] tips = new int[0]; //按Dt.Tip

		public int GetTipNum(int _idx)
		{
			if (tips == null || _idx < 0 || _idx >= tips.Length)
			{
				return 0;
			}
			return tips[_idx];
		}
	}
}
