using System.Collections.Generic;

namespace com.rg.RgOne
{
	/// <summary>
	/// 繁體中文
	/// </summary>
	public class ChineseTraditional : Lang
	{
		protected override void Init()
		{
			mPublicDic = new Dictionary<int, string>();
			mViewDic = new Dictionary<int, string>();
			mOtherDic = new Dictionary<int, string>();
			mGuideDic = new Dictionary<int, string>();

			mViewDic[541] = "返回值異常：";
			mViewDic[542] = "通訊異常：";

			mGuideDic[1] = "{0}，歡迎來到你的家園！";
			// {圆圈1, 圆圈2, 文字, 声音, 是否为乔治开口, 左边目标脸, 右边目标脸, 是否启动左目标选中状态, 是否启动右目标选中状态}
			mGuideData[1] = new object[] { 0, 0, mGuideDic[1], "guide_1", true, 1, 0, true, false };
		}
	}
}
