/*
 * Checks text lookups that need no running game: FightBuff's reward strings per win level, Lang's
 * table lookup with placeholder filling, and the guide dialogue record built from that table.
 */
using com.rg.RgOne;
using Xunit;

public class TextTests
{
	[Fact]
	public void BuffNextGivesTheRewardOfEachWinLevel()
	{
		Assert.Equal("体力+5%", FightBuff.BuffNext(0));
		Assert.Equal("攻速+5%  荣誉+1", FightBuff.BuffNext(4));
		Assert.Equal("暴击伤害+15%", FightBuff.BuffNext(9));
		// Levels outside 0 to 9 give an empty string, not an exception.
		Assert.Equal("", FightBuff.BuffNext(10));
		Assert.Equal("", FightBuff.BuffNext(11));
		Assert.Equal("", FightBuff.BuffNext(-1));
	}

	[Fact]
	public void BuffStyleSkipsZerosAndPutsHonourLast()
	{
		Assert.Equal("", FightBuff.BuffStyle(0));
		// Each stat entry ends in three spaces, so trailing spaces stay when honour is absent.
		Assert.Equal("体力 +5%   ", FightBuff.BuffStyle(1));
		Assert.Equal("体力 +10%   攻击 +5%   防御 +5%   攻速 +5%   荣誉 +1", FightBuff.BuffStyle(5));
		Assert.Equal("体力 +15%   攻击 +10%   防御 +5%   攻速 +5%   暴击 +5%   抵抗 +5%   命中 +5%   爆伤 +15%   荣誉 +1", FightBuff.BuffStyle(10));
		// An unknown id gives null.
		Assert.Null(RDPVPUser.GetById(11));
	}

	[Fact]
	public void LangGetFindsTheTextAndFillsItsPlaceholders()
	{
		Assert.Equal("返回值異常：", Lang.inst().Get(2, 541));
		Assert.Equal("通訊異常：", Lang.inst().Get(2, 542));
		Assert.Equal("小明，歡迎來到你的家園！", Lang.inst().Get(4, 1, "小明"));
		// With no arguments the placeholder stays in the text.
		Assert.Equal("{0}，歡迎來到你的家園！", Lang.inst().Get(4, 1));
		// Unknown groups or ids give an empty string.
		Assert.Equal("", Lang.inst().Get(5, 541));
		Assert.Equal("", Lang.inst().Get(2, 1));
	}

	[Fact]
	public void GuideSayDataReadsTheNineItems()
	{
		GuideSayData tSay = Lang.inst().GetGuideSayData(1);
		Assert.Equal(Lang.inst().Get(4, 1), tSay.sayStr);
		Assert.Equal("guide_1", tSay.soundName);
		Assert.True(tSay.whoSay && tSay.isLeftTween && !tSay.isRightTween);
		Assert.Equal(1, tSay.leftFaceId);
		// A missing guide id still gives a record, with null text.
		Assert.Null(Lang.inst().GetGuideSayData(2).sayStr);
	}
}
