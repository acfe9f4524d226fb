using System.Collections.Generic;
using System.Linq;
using com.rg.RgOne;
using UnityEngine;
using Xunit;

public class HomeTests
{
	[Fact]
	public void FreeActionIconsAskTheServerAndFollowTheTips()
	{
		using (Game tGame = new Game())
		{
			var tIcons = new[] { ("book_sence", "summon", "Summon"), ("magicshop_sence", "magicshop", "Magicshop"), ("jjc_sence", "pvp", "PVP") };
			foreach (var (tIcon, tAc, tHandler) in tIcons)
			{
				Host.Tap(tIcon);
				Game.RunUntil(() => Dt.inst.dReply.ContainsKey(tHandler));
				// The request must carry the session key that the home reply stored, in the form
				// ?ac=...&usk=...
				Assert.True(tGame.ServerSaw("?ac=" + tAc + "&usk=" + Dt.inst.dSgUsk));
			}

			// b1 refreshes the icons from the tips the player has now
			Dt.inst.dCub.tips = new[] { 0, 1, 0, 1 };
			tGame.Reply("action", "{\"key\":\"b1\"}");
			Assert.Null(Host.Find("book_sence"));
			Assert.Null(Host.Find("magicshop_sence"));
			Assert.NotNull(Host.Find("jjc_sence"));
			Host.Tap("pub_sence");
			Game.RunUntil(() => Dt.inst.dReply.ContainsKey("Tavern"));
		}
	}

	[Fact]
	public void ReachingTheUnlockLevelOpensTheLockedBuilding()
	{
		using (Game tGame = new Game())
		{
			EHomeAIHouse tHouse = Game.House(Cf.BuildEnum.ShiLianTa);
			// Level 19 leaves ShiLianTa at level 0 without a model, and level 20 raises it to
			// level 1 with its model, the upgrade effect and a label at scale 2.
			tGame.Reply("login", "{\"lv\":19}");
			Assert.Equal(19, Dt.inst.dCub.lv);
			Assert.Equal(0, tHouse.data.lv);
			Assert.Null(tHouse.mModelGo);

			tGame.Reply("login", "{\"lv\":20}");
			Assert.Equal(1, tHouse.data.lv);
			Assert.True(tHouse.isOpen && tHouse.mNameCont.active);
			Assert.Equal(2f, tHouse.mNameCont.transform.localScale.x);
			Assert.NotNull(Host.Find("建筑:ShiLianTa/BuildName/JianZhu_ShiLianTa_01(Clone)/Model"));
			Assert.NotNull(Host.Find("建筑:ShiLianTa/changjing_shengjixiaoguo(Clone)"));
			Assert.All(EHomeScene.instance.GetComponentsInChildren<Renderer>(), r => Assert.Equal(0, r.lightmapIndex));
			// the open ones are left as they were
			Assert.Null(Host.Find("建筑:Hospital/changjing_shengjixiaoguo(Clone)"));
			// Six seconds of game clock are enough for the label's scale to settle from 2 back to
			// 1.
			Game.Frames(6);
			Assert.Equal(1f, tHouse.mNameCont.transform.localScale.x, 3);
		}
	}

	[Fact]
	public void OpenBuildRunsItsCallbackAfterTheEffect()
	{
		using (Game tGame = new Game())
		{
			List<string> tCalls = new List<string>();
			Game.House(Cf.BuildEnum.Hospital).OpenBuild(() => tCalls.Add("effect"));
			Game.House(Cf.BuildEnum.ShiLianTa).OpenBuild(() => tCalls.Add("plain"), false);
			// without the effect the locked building still gets its model and tap collider
			Assert.NotNull(Host.Find("建筑:ShiLianTa/BuildName/JianZhu_ShiLianTa_01(Clone)/Model").GetComponent<BoxCollider>());
			Assert.Null(Host.Find("建筑:ShiLianTa/changjing_shengjixiaoguo(Clone)"));
			// The plain call runs its callback within 0.1 seconds, while the effect's callback
			// comes only after about 3.3 seconds in all.
			Game.Frames(0.1f);
			Assert.Equal(new[] { "plain" }, tCalls);
			Game.Frames(3);
			Assert.Single(tCalls);
			Game.Frames(0.2f);
			Assert.Equal(new[] { "plain", "effect" }, tCalls);
		}
	}

	[Fact]
	public void FriendHomeShowsTheFriendsLevelsThenHomeComesBack()
	{
		using (Game tGame = new Game())
		{
			// The HUD root holds 11 children both during the visit and after home comes back, so
			// swapping between homes leaves that count unchanged.
			tGame.Reply("fhome", "{\"build\":[{\"idEnum\":1,\"lv\":3},{\"idEnum\":9,\"lv\":2}]}");
			Assert.True(EHomeScene.friendHome);
			Assert.Equal(11, World.instance.sceneUMain.transform.childCount);
			Assert.NotNull(Game.House(Cf.BuildEnum.ShiLianTa).mModelGo);
			Assert.Null(Game.House(Cf.BuildEnum.MagicShop).mModelGo);

			RgNetwork.SendHttp(tGame.uMain, "home");
			Game.RunUntil(() => !EHomeScene.friendHome);
			Assert.Null(Game.House(Cf.BuildEnum.ShiLianTa).mModelGo);
			Assert.NotNull(Game.House(Cf.BuildEnum.MagicShop).mModelGo);
			Assert.Equal(11, World.instance.sceneUMain.transform.childCount);
		}
	}

	[Fact]
	public void SummonViewHoldsALevelOneModelWithoutLabelOrColliders()
	{
		using (Game tGame = new Game(false))
		{
			ESummon tSummon = new GameObject("ESummon").AddComponent<ESummon>();
			RDBuild.RDBuildItem tItem = new RDBuild.RDBuildItem { idEnum = Cf.BuildEnum.Summon };
			EHomeAIHouse tHouse = EHomeAIHouse.Create(null, tItem, tSummon);
			Assert.Same(tSummon.transform, tHouse.transform.parent);
			Assert.NotNull(Host.Find("ESummon/建筑:Summon/BuildName/JianZhu_ZhenYaoShi_01(Clone)/Model"));
			Assert.Null(tHouse.cont);
			Assert.Empty(tSummon.GetComponentsInChildren<BoxCollider>());
		}
	}

	[Fact]
	public void SetEffectFadesTheModelAndTheLastCallWins()
	{
		using (Game tGame = new Game(false))
		{
			EHomeAIHouse tHouse = EHomeAIHouse.Create(null, new RDBuild.RDBuildItem { idEnum = Cf.BuildEnum.Pool, lv = 1 });
			Material tMaterial = tHouse.mModelGo.GetComponentsInChildren<Renderer>().Single().materials[0];
			int tFirst = 0;
			int tSecond = 0;
			// The second call at 0.1 seconds replaces the first: the first callback never runs,
			// the factor jumps to 0, and it is near halfway after 0.25 seconds and at 1 after a
			// further second.
			tHouse.SetEffect(1, 0, 0.5f, () => tFirst++);
			Game.Frames(0.1f);
			tHouse.SetEffect(0, 1, 0.5f, () => tSecond++);
			Assert.Equal(0f, tMaterial.GetFloat("_AlphaTweenFactor"));
			Game.Frames(0.25f);
			Assert.InRange(tMaterial.GetFloat("_AlphaTweenFactor"), 0.3f, 0.7f);
			Game.Frames(1);
			Assert.Equal(1f, tMaterial.GetFloat("_AlphaTweenFactor"));
			Assert.Equal(0, tFirst);
			Assert.Equal(1, tSecond);
		}
	}
}
