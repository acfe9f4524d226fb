/*
 * Starts the game through the Game test host, with or without a server, and checks the home scene
 * built from the home reply: one child per building, name label sprites and scales, a clickable
 * model, tip markers on the right buildings and a hidden, model-less locked building. The second
 * test shows that with no server the request fails into the network alert and no building is
 * created.
 */
using System.Linq;
using com.rg.RgOne;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void HomeComesFromTheServerWithOneHousePerBuilding()
	{
		using (Game tGame = new Game())
		{
			// The usk value is left out of the match, and the next line checks that a key was
			// stored.
			Assert.True(tGame.ServerSaw("?ac=home&usk="));
			Assert.False(string.IsNullOrEmpty(Dt.inst.dSgUsk));
			Transform tScene = EHomeScene.instance.transform;
			Assert.Equal(11, tScene.childCount);
			Assert.Equal("建筑:Hospital", tScene.GetChild(0).gameObject.name);

			EHomeAIHouse tHospital = Game.House(Cf.BuildEnum.Hospital);
			Assert.Equal("wunvshenxiang", tHospital.mNameLabel.spriteName);
			Assert.Equal(8.45f, tHospital.mNameLabel.transform.localScale.x, 3);
			Assert.Equal(7.15f, Game.House(Cf.BuildEnum.MagicShop).mNameLabel.transform.localScale.x, 3);
			Assert.Equal(6.5f, Game.House(Cf.BuildEnum.Pool).mNameLabel.transform.localScale.x, 3);
			GameObject tModel = Host.Find("建筑:Hospital/BuildName/JianZhu_ShenShe_01(Clone)/Model");
			Assert.NotNull(tModel.GetComponent<BoxCollider>());
			Assert.NotNull(tModel.GetComponent<EEventListener>());

			// tips [1, 0, 2, 1]: summon, magic shop and arena, on their own building only
			Assert.Contains("book_sence", Game.Names(Game.House(Cf.BuildEnum.Summon).cont));
			Assert.DoesNotContain("pub_sence", Game.Names(Game.House(Cf.BuildEnum.Pubs).cont));
			Assert.Contains("magicshop_sence", Game.Names(Game.House(Cf.BuildEnum.MagicShop).cont));
			Assert.Contains("jjc_sence", Game.Names(Game.House(Cf.BuildEnum.JingJiChang).cont));
			// The count matches the three tip markers asserted above.
			Assert.Equal(3, World.instance.sceneUMain.GetComponentsInChildren<UIEventListener>().Length);

			// level 0: no model, name hidden
			EHomeAIHouse tLocked = Game.House(Cf.BuildEnum.ShiLianTa);
			Assert.Null(tLocked.mModelGo);
			Assert.False(tLocked.mNameCont.active);
		}
	}

	[Fact]
	public void WithoutTheServerTheNetworkAlertOpens()
	{
		using (Game tGame = new Game(false))
		{
			// The failure arrives over later frames, so frames run until the alert holds text.
			Game.RunUntil(() => Game.Texts(tGame.uMain.uNetwork.mCont).Length > 0);
			Assert.StartsWith("通訊異常：", Game.Texts(tGame.uMain.uNetwork.mCont).Single());
			Assert.Equal(0, EHomeScene.instance.transform.childCount);
		}
	}
}
