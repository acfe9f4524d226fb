/*
 * Main UI container; each window opener sends one request action, and the reply returns through
 * RgNetwork's coroutine running on this UMain.
 */
namespace com.rg.RgOne
{
	/// <summary>
	/// 主界面
	/// </summary>
	public class UMain : RgContainer
	{
		public UNetwork uNetwork;
		public UHomeMenu uHomeMenu;

		//召唤窗口
		public void UpdateWinSummon()
		{
			RgNetwork.SendHttp(this, "summon");
		}

		//酒馆窗口
		public void UpdateWinTavern()
		{
			RgNetwork.SendHttp(this, "pub");
		}

		//迷宫商店窗口
		public void UpdateWinMagicShop()
		{
			RgNetwork.SendHttp(this, "magicshop");
		}

		//竞技场窗口
		public void UpdateWinPk()
		{
			RgNetwork.SendHttp(this, "pvp");
		}
	}
}
