/*
 * Drives building upgrades: tapping a model opens UHomeMenu, UpLeave opens a confirm prompt found
 * by its object name, OK sends an action request, and the reply raises the house's level. Item
 * builds a YuShenTan record whose gold costs and change values are comma lists indexed by level.
 * Each test picks a prompt branch by setting lv, the costs and the player's coins in Dt.inst.dCub.
 * Tests built with Game(false) have no server, so any request they send ends in a network alert.
 */
using System.Linq;
using com.rg.RgOne;
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	private static RDBuild.RDBuildItem Item(int _lv, int _maxLv, string _goldCost, string _gemCost)
	{
		return new RDBuild.RDBuildItem { idEnum = Cf.BuildEnum.YuShenTan, name = "育神坛", lv = _lv, maxLv = _maxLv, unlockLv = 20,
			goldCost = _goldCost, gemCost = _gemCost, changeValue = "1,2,3", desc = "培养次数+{0}|经验+{0}%" };
	}

	// The prompt that UpLeave opened, or null.
	private static GameObject Prompt()
	{
		return Host.Find("mSubmitAlertCont");
	}

	[Fact]
	public void TapABuildingThenUpgradeItThroughTheServer()
	{
		using (Game tGame = new Game())
		{
			UHomeMenu tMenu = tGame.uMain.uHomeMenu;
			Host.Tap("建筑:Hospital/BuildName/JianZhu_ShenShe_01(Clone)/Model");
			Assert.True(tMenu.active);
			Assert.Equal("神社 Lv.1", Game.Texts(tMenu).Single());

			Host.Tap("BtnUpLeave");
			Assert.Equal("升级神社需花费铜钱[ffff00]100[-]，确定升级吗？\n[ffff00](升级：体力恢复+8% ,治疗速度+8%)[-]", Game.Texts(Prompt().transform).Single());
			Host.Tap("mSubmitAlertCont/SubmitAlert/BtnOk");
			Assert.Null(Prompt());
			// The reply comes back over later frames, so frames run until the label shows the new
			// level.
			Game.RunUntil(() => Game.Texts(tMenu).Single() == "神社 Lv.2");

			Assert.True(tGame.ServerSaw("?ac=action&key=b3&a=1&usk=" + Dt.inst.dSgUsk));
			Assert.Equal(4900, Dt.inst.dCub.s);
			EHomeAIHouse tHouse = Game.House(Cf.BuildEnum.Hospital);
			// The house shares its data object with the first build list entry.
			Assert.Same(Dt.inst.dBuild.buildList[0], tHouse.data);
			Assert.NotNull(Host.Find("建筑:Hospital/changjing_shengjixiaoguo(Clone)"));
			Assert.NotNull(Host.Find("建筑:Hospital/BuildName/JianZhu_ShenShe_01(Clone)/Model"));
			// Upgrading the hospital sends neither follow-up request, unlike the two buildings
			// below.
			Assert.False(tGame.ServerSaw("?ac=csb") || tGame.ServerSaw("?ac=summon"));
		}
	}

	[Fact]
	public void UpgradeRepliesSendTheFollowUpsOrReportTheFailure()
	{
		using (Game tGame = new Game())
		{
			foreach (Cf.BuildEnum tId in new[] { Cf.BuildEnum.Mined, Cf.BuildEnum.Strength })
			{
				Game.House(tId).UpLeave(tGame.uMain);
				Host.Tap("mSubmitAlertCont/SubmitAlert/BtnOk");
				Game.RunUntil(() => Game.House(tId).data.lv == 2);
			}
			Game.RunUntil(() => tGame.ServerSaw("?ac=csb&usk=") && tGame.ServerSaw("?ac=summon&usk="));

			// A reply with er set counts as a failure: it is logged, its er text follows the alert
			// prefix, and the hospital stays at level 1.
			tGame.Reply("action", "{\"key\":\"b3\",\"a\":1,\"er\":\"建筑已升级到顶级\"}");
			Assert.Contains("升级失败？！", tGame.Log);
			Assert.Equal("通訊異常：建筑已升级到顶级", Game.Texts(tGame.uMain.uNetwork.mCont).Single());
			Assert.Equal(1, Game.House(Cf.BuildEnum.Hospital).data.lv);
		}
	}

	[Fact]
	public void UpLeaveChoosesItsPromptInBranchOrder()
	{
		using (Game tGame = new Game(false))
		{
			EHomeAIHouse tHouse = EHomeAIHouse.Create(null, Item(1, 3, "", ""));
			var tCases = new[]
			{
				(Item(0, 3, "400", "4"), "角色等级达到20级该建筑开启！", 1),
				(Item(3, 3, "400,800,1200", "4"), "建筑已升级到顶级！", 1),
				(Item(1, 3, "0", ""), "建筑已升级到顶级！", 1),
				(Item(1, 3, "", "4"), "升级育神坛需花费[ffff00]幻神石4[-]，确定升级吗？\n[ffff00](升级： 培养次数+2 ,经验+2%)[-]", 2),
				(Item(2, 3, "400,800", ""), "升级育神坛需花费铜钱[ffff00]800[-]，确定升级吗？\n[ffff00](升级：培养次数+3 ,经验+3%)[-]", 2),
				(Item(1, 3, "400", "4"), "升级育神坛需花费铜钱[ffff00]400[-],需花费幻神石[ffff00]4[-]，确定升级吗？\n[ffff00](升级：培养次数+2 ,经验+2%)[-]", 2),
			};
			foreach (var (tData, tText, tButtons) in tCases)
			{
				tHouse.data = tData;
				tHouse.UpLeave(tGame.uMain);
				Assert.Equal(tText, Game.Texts(Prompt().transform).Single());
				// Information prompts have one button and confirm prompts have two.
				Assert.Equal(tButtons, Prompt().GetComponentsInChildren<UIEventListener>().Length);
				Object.Destroy(Prompt());
			}
		}
	}

	[Fact]
	public void ShortOfGoldOrGemsSendsNothingAndCancelCloses()
	{
		using (Game tGame = new Game(false))
		{
			EHomeAIHouse tHouse = EHomeAIHouse.Create(null, Item(1, 3, "", ""));
			var tCases = new[]
			{
				("400", "", 0, 100, "铜钱不足！"),
				("", "4", 1000, 0, "幻神石不足！"),
				("400", "4", 0, 100, "铜钱不足！"),
				("400", "4", 1000, 0, "幻神石不足！"),
				("400", "4", 0, 0, "铜钱、幻神石不足！"),
			};
			foreach (var (tGold, tGem, tS, tG, tText) in tCases)
			{
				tHouse.data = Item(1, 3, tGold, tGem);
				Dt.inst.dCub = new RDCub { s = tS, g = tG };
				tHouse.UpLeave(tGame.uMain);
				Host.Tap("mSubmitAlertCont/SubmitAlert/BtnOk");
				// The shortage message is the prompt's last text and names every coin that falls
				// short.
				Assert.Equal(tText, Game.Texts(Prompt().transform).Last());
				Host.Tap("mSubmitAlertCont/SubmitAlert/BtnCancel");
				Assert.Null(Prompt());
			}
			// Nothing was sent: each request fails into a network alert, and only the home request's is there.
			Game.RunUntil(() => Game.Texts(tGame.uMain.uNetwork.mCont).Length > 0);
			// This gives any late request time to fail before the alerts are counted.
			Host.Run(0.3f);
			Assert.Single(Game.Texts(tGame.uMain.uNetwork.mCont));
		}
	}

	[Fact]
	public void BuildCostsAndTextsFollowTheLevel()
	{
		RDBuild.RDBuildItem tItem = Item(0, 5, "100,200", "");
		// GetBuildUpdateGoldCost reads index lv-1, so level 0 and level 3, which fall outside the
		// two costs, both give 0.
		Assert.Equal(0, RDBuild.GetBuildUpdateGoldCost(tItem));
		tItem.lv = 2;
		Assert.Equal(200, RDBuild.GetBuildUpdateGoldCost(tItem));
		Assert.Equal(0, RDBuild.GetBuildUpdateGemCost(tItem));
		tItem.lv = 3;
		Assert.Equal(0, RDBuild.GetBuildUpdateGoldCost(tItem));

		// GetUpdateText splits desc on the bar and fills each part with index lv-1 of changeValue,
		// so lv 3 gives 3. Lv 4 falls past the three values, and an empty desc also gives nothing.
		Assert.Equal(new[] { "培养次数+3", "经验+3%" }, RDBuild.GetUpdateText(tItem));
		tItem.lv = 4;
		Assert.Empty(RDBuild.GetUpdateText(tItem));
		tItem.lv = 1;
		tItem.desc = "";
		Assert.Empty(RDBuild.GetUpdateText(tItem));
	}
}
