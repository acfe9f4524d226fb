/*
 * Applies server replies to client state. SetPreProcess refreshes the player record; the building
 * handlers (home, friend home, upgrade result, lord level-up) write Dt.inst.dBuild or dFriendHome
 * and then act through EHomeScene.instance, so the home scene must have woken first.
 * SetNetworkError shows an alert, and every other handler only stores its reply in Dt.inst.dReply
 * under its own name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace com.rg.RgOne
{
	/// <summary>
	/// 响应处理：RgDataDecode按ac与key调用
	/// </summary>
	public class RgDataGet
	{
		/// <summary>
		/// 每个响应先更新玩家数据
		/// </summary>
		public static void SetPreProcess(UMain _uMain, RgModel _model, int _code)
		{
			// The whole record is replaced, not merged; a reply without cub leaves the previous
			// player data, tips included, in place.
			if (_model.cub != null)
			{
				Dt.inst.dCub = _model.cub;
			}
		}

		public static void SetHome(UMain _uMain, RgModel _model, int _code)
		{
			// The flag is cleared before the rebuild, so anything reading friendHome during
			// InitBuild sees false.
			EHomeScene.friendHome = false;
			SetBuild(_uMain, _model);
		}

		public static void SetBuild(UMain _uMain, RgModel _model)
		{
			// A reply with no build list keeps the stored list, yet the houses are still destroyed
			// and recreated from it.
			if (_model.build != null)
			{
				Dt.inst.dBuild.buildList = _model.build;
			}
			EHomeScene.instance.InitBuild();
		}

		//看家
		public static void SetFriendHome(UMain _uMain, RgModel _model, int _code)
		{
			// A missing list is stored as an empty one, so dFriendHome.buildList is not left null
			// here; friendHome is set before the rebuild runs.
			Dt.inst.dFriendHome.buildList = _model.build ?? new List<RDBuild.RDBuildItem>();
			EHomeScene.friendHome = true;
			EHomeScene.instance.InitBuild();
		}

		//建筑升级结果(b3)
		public static void SetLvUpResult(UMain _uMain, RgModel _model, int _code)
		{
			if (_model.build != null)
			{
				Dt.inst.dBuild.buildList = _model.build;
			}
			// Field a carries the upgraded building's id; the list is replaced but houses are not
			// recreated, and only a house found for that id hears the outcome.
			EHomeAIHouse tHouse = EHomeScene.instance.GetHouse((Cf.BuildEnum)_model.a);
			if (tHouse != null)
			{
				// Success means er is null or empty; any error text marks the upgrade as failed.
				tHouse.ProcessLvUpResult(string.IsNullOrEmpty(_model.er), _uMain);
			}
		}

		//领主升级：开启达到等级的建筑
		public static void SetLvUp(UMain _uMain, RgModel _model, int _code, MDele.MCallback _finish)
		{
			Dt.inst.dCub.lv = _model.lv;
			// Every enum value is tried, None included; ids without a house give null from
			// GetHouse and are skipped.
			foreach (Cf.BuildEnum tId in Enum.GetValues(typeof(Cf.BuildEnum)))
			{
				EHomeAIHouse tHouse = EHomeScene.instance.GetHouse(tId);
				// Only houses still at level 0 whose unlock level is at most the new level open:
				// with lv 5, a house needing 5 opens, one needing 6 stays shut, and one already at
				// level 1 is left alone.
				if (tHouse != null && tHouse.data.lv == 0 && tHouse.data.unlockLv <= _model.lv)
				{
					// The same _finish goes to each house opened, so when two houses open in one
					// reply both receive it.
					tHouse.OpenBuild(_finish);
				}
			}
		}

		public static void SetNetworkError(UMain _uMain, RgModel _model, int _code)
		{
			// The alert goes under the network layer container when UMain has a UNetwork, else
			// under UMain itself; its text is language entry (2, 542) followed by the server's
			// error text.
			UWinTool.ShowSubmitAlert(_uMain.uNetwork != null ? _uMain.uNetwork.mCont : _uMain, Lang.inst().Get(2, 542) + _model.er, 2000);
		}

		// 其余处理保存响应，键为去掉Set的函数名
		private static void Keep(RgModel _model, [CallerMemberName] string _name = "")
		{
			// CallerMemberName supplies the calling method's name and Substring(3) drops its first
			// three letters: SetMail stores under "Mail", SetActionB1 under "ActionB1". Each call
			// overwrites the earlier reply under that key, so only the latest survives. A caller
			// name shorter than three characters would throw, so Keep is called without a name
			// argument from the Set methods here.
			Dt.inst.dReply[_name.Substring(3)] = _model;
		}

		/// <summary>
		/// Each handler from here on only calls Keep, so its reply changes nothing in Dt but its
		/// dReply entry.
		/// </summary>
		public static void SetActLevelup(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActLiBao(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionB1(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionB2(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionD1(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionD2(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionD3(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionF3(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionF4(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionG6(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionG7(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionG8(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionH8(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionJ4(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionJ5(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionJ6(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionL1(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionL2(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionL3(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionL4(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionL5(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionL6(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionL7(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionM1(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		/// <summary>
		/// Keys keep the full suffix, so ActionM12 and ActionM1 are separate entries.
		/// </summary>
		public static void SetActionM12(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionM15(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionM9(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionN1(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionO13(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionO14(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionO15(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionO18(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionO8(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionS2(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionS3(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionS4(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionS5(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActionS6(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActivityGrowth(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetActivityNotice(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetAllTask(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetBuyPetBoxSuc(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetCompound(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetCtb(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetDailypay(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetDiscountshop(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetExchangeAward(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetFightResult(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetFirstPayBag(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetFriendDef(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetFriendadd(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetFriendinvite(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetFriendlist(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetFriendpet(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetGApply(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetGDefense(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetGfMessage(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetGuide(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetGuildData(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetGuildShop(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetGuildWarMap(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetGuserslist(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetHonorShop(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetImage(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		/// <summary>
		/// The login reply is only stored; nothing here copies its usk or t fields into Dt.
		/// </summary>
		public static void SetLogin(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetMagicshop(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetMail(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetMap(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetOnline(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPVP(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPVPSys(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPayCard(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPaygoldrank(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPayratio(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		/// <summary>
		/// Stored as "PayratioForAndroid", apart from the "Payratio" entry above.
		/// </summary>
		public static void SetPayratioForAndroid(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPetEvolve(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPetFuse(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPetResolve(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetPetStrength(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetReName(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetReplaceHead(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetRuneRemove(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetRuneSale(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetRuneSet(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetRuneStrength(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetRunning(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetSaleact(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetScroll(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetSearchguild(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetSelectLevesOrCity(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetServerList(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		/// <summary>
		/// Only the first three letters are removed, so this reply is kept under "SetChat".
		/// </summary>
		public static void SetSetChat(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetShare(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetShilianta(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetSignin(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetSummon(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetTask(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetTaskCompletAward(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetTavern(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetTiming(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetUpdatePVPRank(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetUpdatePVPUser(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetWarMember(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
		public static void SetZhaocaimao(UMain _uMain, RgModel _model, int _code) { Keep(_model); }
	}
}
