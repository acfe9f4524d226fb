/*
 * Network prompt layer: mCont hosts network alerts, TimeDownAll sets the free-use icon on four
 * home buildings from the player's tip counts, and CityTimeDown records the current game time.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 网络提示与倒计时
	/// </summary>
	public class UNetwork : RgContainer
	{
		public RgContainer mCont;   //网络提示层
		private float mCityTime;    //城区倒计时起点

		/// <summary>
		/// 按玩家的免费次数刷新家园图标
		/// </summary>
		public void TimeDownAll()
		{
			EHomeScene tScene = EHomeScene.instance;
			RDCub tCub = Dt.inst.dCub;
			EHomeAIHouse tHouse = tScene.GetHouse(Cf.BuildEnum.Summon);
			// A house gets true when its count is above 0; a missing house is skipped, and a tips
			// array too short reads as 0, so false.
			if (tHouse != null) tHouse.FreeSummon(tCub.GetTipNum((int)Dt.Tip.LIANJ) > 0);
			tHouse = tScene.GetHouse(Cf.BuildEnum.Pubs);
			if (tHouse != null) tHouse.FreePub(tCub.GetTipNum((int)Dt.Tip.PUB) > 0);
			tHouse = tScene.GetHouse(Cf.BuildEnum.MagicShop);
			if (tHouse != null) tHouse.MagicShopUpdateIcon(tCub.GetTipNum((int)Dt.Tip.SHOP) > 0);
			tHouse = tScene.GetHouse(Cf.BuildEnum.JingJiChang);
			if (tHouse != null) tHouse.JJCUpdateIcon(tCub.GetTipNum((int)Dt.Tip.JJC) > 0);
		}

		//城区倒计时从现在重新开始
		public void CityTimeDown()
		{
			mCityTime = Time.time;
		}
	}
}
