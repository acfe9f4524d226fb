/*
 * These tests check how the reply decoder turns a server answer into Dt fields and a handler entry
 * in Dt.inst.dReply. Game runs without a server, so each reply is built in the test and handed
 * straight to RgDataDecode.DecodeHttp. The cases cover request errors, bodies without the v=
 * prefix, precedence between usk and rgusk, and keys that pre-processing skips. They also cover
 * the ac-and-key routing table, the steps that follow the handler, and logging long bodies in
 * pieces.
 */
using System.Collections.Generic;
using System.Linq;
using com.rg.RgOne;
using Xunit;

public class DecodeTests
{
	[Fact]
	public void AReplyIsDecodedIntoTheDataAndItsHandler()
	{
		using (Game tGame = new Game(false))
		{
			// The handler entry is keyed Mail and holds the same usk, so both the shared fields
			// and the handler's own copy are checked.
			tGame.Reply("mail", "{\"usk\":\"u1\",\"t\":\"100\",\"at\":\"200\",\"cub\":{\"s\":7,\"g\":8,\"lv\":3,\"tips\":[0,1,0,0]}}");
			Assert.Equal("u1", Dt.inst.dSgUsk);
			Assert.Equal("100", Dt.inst.dt);
			Assert.Equal("200", Dt.inst.dAt);
			Assert.Equal(7, Dt.inst.dCub.s);
			Assert.Equal(1, Dt.inst.dCub.GetTipNum((int)Dt.Tip.PUB));
			Assert.Equal("u1", Dt.inst.dReply["Mail"].usk);
		}
	}

	[Fact]
	public void AFailedRequestOrABodyWithoutThePrefixIsShownAndNotDecoded()
	{
		using (Game tGame = new Game(false))
		{
			// An error entry wins over a well-formed body: the message goes to the network
			// container, and the usk inside the body is never stored.
			RgDataDecode.DecodeHttp(tGame.uMain, new Dictionary<object, object> { { "ac", "mail" }, { "data", "v=%7B%22usk%22%3A%22u%22%7D" }, { "actionCode", 0 }, { "error", "refused" } });
			Assert.Equal("通訊異常：refused", Game.Texts(tGame.uMain.uNetwork.mCont).Single());

			// The leading spaces are trimmed before the prefix check, because the alert shows x=1
			// without them.
			RgDataDecode.DecodeHttp(tGame.uMain, new Dictionary<object, object> { { "ac", "mail" }, { "data", "  x=1" }, { "actionCode", 0 } });
			Assert.Equal("返回值異常：x=1", Game.Texts(Host.Find("UMain/SubmitAlert").transform).Single());
			Assert.Empty(Dt.inst.dReply);
			Assert.Equal("", Dt.inst.dSgUsk);

			// An empty error string counts as no error, and the spaces before v= are tolerated, so
			// the rgusk value is decoded and stored.
			RgDataDecode.DecodeHttp(tGame.uMain, new Dictionary<object, object> { { "ac", "mail" }, { "data", "  v=%7B%22rgusk%22%3A%22r%22%7D" }, { "actionCode", 0 }, { "error", "" } });
			Assert.Equal("r", Dt.inst.dSgUsk);
		}
	}

	[Fact]
	public void UskWinsOverRgUskAndEmptyValuesKeepTheOldOnes()
	{
		using (Game tGame = new Game(false))
		{
			tGame.Reply("mail", "{\"usk\":\"u\",\"rgusk\":\"r\",\"t\":\"1\",\"at\":\"2\"}");
			Assert.Equal("u", Dt.inst.dSgUsk);
			// The empty usk and t leave the stored values in place, so the expected triple is
			// still u, 1, 2.
			tGame.Reply("mail", "{\"usk\":\"\",\"t\":\"\"}");
			Assert.Equal(new[] { "u", "1", "2" }, new[] { Dt.inst.dSgUsk, Dt.inst.dt, Dt.inst.dAt });
		}
	}

	[Fact]
	public void PreProcessSkipsH3B1AndB2()
	{
		using (Game tGame = new Game(false))
		{
			foreach (string tKey in new[] { "h3", "b1", "b2" })
			{
				// With key h3, b1 or b2 the cub block is not applied, so s stays 0, yet each key
				// still reaches its handler.
				tGame.Reply("action", "{\"key\":\"" + tKey + "\",\"cub\":{\"s\":9}}");
				Assert.Equal(0, Dt.inst.dCub.s);
			}
			Assert.True(Dt.inst.dReply.ContainsKey("ActionB1") && Dt.inst.dReply.ContainsKey("ActionB2") && Dt.inst.dReply.ContainsKey("ReplaceHead"));
			tGame.Reply("action", "{\"cub\":{\"s\":5}}");
			Assert.Equal(5, Dt.inst.dCub.s);
			// Only exact keys are skipped: b3x, like a missing key, lets cub through.
			tGame.Reply("action", "{\"key\":\"b3x\",\"cub\":{\"s\":6}}");
			Assert.Equal(6, Dt.inst.dCub.s);
		}
	}

	[Theory]
	[InlineData("mail", null, "Mail")]
	[InlineData("action", "k4", "Mail")]
	[InlineData("gwardek", null, "GfMessage")]
	[InlineData("guildranking", null, "GfMessage")]
	[InlineData("action", "p4", "PayratioForAndroid")]
	[InlineData("action", "p2", "Payratio")]
	[InlineData("getName", null, "ReName")]
	[InlineData("action", "a2", "ReName")]
	[InlineData("towertips", null, "Shilianta")]
	[InlineData("action", "q2", "Shilianta")]
	[InlineData("honor", null, "Task")]
	[InlineData("action", "o1", "Zhaocaimao")]
	[InlineData("action", "j4", "ActionJ4")]
	[InlineData("action", "g10", "ActionG8")]
	[InlineData("action", "f6", "FightResult")]
	[InlineData("gwaruserdef", null, "GDefense")]
	[InlineData("action", "s1", "GDefense")]
	[InlineData("action", "m11", "Guserslist")]
	[InlineData("ctb", null, "Ctb")]
	public void EachAcAndKeyReachesItsHandler(string _ac, string _key, string _handler)
	{
		using (Game tGame = new Game(false))
		{
			tGame.Reply(_ac, _key == null ? "{}" : "{\"key\":\"" + _key + "\"}");
			// Each reply must create exactly one handler entry, so the key list has to equal the
			// single expected name.
			Assert.Equal(new[] { _handler }, Dt.inst.dReply.Keys);
		}
	}

	[Fact]
	public void StepsAfterTheHandler()
	{
		using (Game tGame = new Game(false))
		{
			RDNMap tMap = Dt.inst.dMapTest;
			// On home, an empty map leaves dMapTest as the same object, while the mail reply below
			// replaces it. The stat value arrives URL-escaped and is logged decoded as "a b".
			tGame.Reply("home", "{\"map\":{},\"stat\":\"a%20b\"}");
			Assert.Same(tMap, Dt.inst.dMapTest);
			Assert.Contains("小李悄悄的说:a b", tGame.Log);
			tGame.Reply("mail", "{\"map\":{},\"running\":{},\"er\":\"bad\"}");
			Assert.NotSame(tMap, Dt.inst.dMapTest);
			Assert.True(Dt.inst.dReply.ContainsKey("Running"));
			Assert.Equal("通訊異常：bad", Game.Texts(tGame.uMain.uNetwork.mCont).Single());

			// The lists carry over between rounds. A "0" area keeps the previous list ([3,7] for
			// runes, [5,6] for summons), "3,7,9" gives [3,7], and "3" alone gives an empty list.
			var tGuides = new[] { ("3,7,9", "", new[] { 3, 7 }, new int[0]), ("0", "5,6", new[] { 3, 7 }, new[] { 5, 6 }), ("3", "0", new int[0], new[] { 5, 6 }) };
			foreach (var (tArea1, tArea2, tRune, tSummon) in tGuides)
			{
				tGame.Reply("mail", "{\"guidearea1\":\"" + tArea1 + "\",\"guidearea2\":\"" + tArea2 + "\"}");
				Assert.Equal(tRune, Cf.RuneTaskListData);
				Assert.Equal(tSummon, Cf.SummonTaskListData);
			}
		}
	}

	[Fact]
	public void ALongBodyIsLoggedInPieces()
	{
		using (Game tGame = new Game(false))
		{
			// A 20000-character value makes the body long enough for exactly two logged pieces and
			// no whole-body line.
			tGame.Reply("mail", "{\"t\":\"" + new string('x', 20000) + "\"}");
			Assert.Contains("响应片段2:", tGame.Log);
			Assert.DoesNotContain("响应片段3:", tGame.Log);
			Assert.DoesNotContain("响应:", tGame.Log);
		}
	}
}
