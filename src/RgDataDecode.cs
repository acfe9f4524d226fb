/*
 * Decodes one server response dictionary and routes its content into game state. The constructor
 * validates first: a non-empty error entry, or a data body without the "v=" prefix, is logged,
 * shown as an alert and then stops processing. Otherwise the private DecodeHttp strips the prefix,
 * URL-unescapes and logs the body, and parses it as JSON into an RgModel. It then stores session
 * fields, runs a shared pre-processing step, and calls one handler chosen by the ac entry, or by
 * the model's key when ac is "action". Trailing checks act on optional model fields such as level,
 * map, error text and guide areas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace com.rg.RgOne
{
    /// <summary>
    /// 响应数据解码
    /// </summary>
    public class RgDataDecode
    {
        /// <summary>
        /// 响应头
        /// </summary>
        private const string RESPONSE_PREF = "v=";

        /// <summary>
        /// Kept from the constructor so that every handler call in the private DecodeHttp gets the
        /// same UMain. The constructor checks it for null, but the decoding path reads its uNetwork
        /// directly, so that path needs a non-null UMain.
        /// </summary>
        private UMain mContext;

        /// <summary>
        /// 响应解码
        /// </summary>
        /// <param name="_uMain">UMain</param>
        /// <param name="_response">Response</param>
        public RgDataDecode(UMain _uMain, Dictionary<object, object> _response)
        {
            mContext = _uMain;
            // 响应数据错误检查
            if (_response.ContainsKey("error"))
            {
                // The entry is cast straight to string, so a non-string error value throws. A null
                // or empty string counts as no error and falls through to the data check.
                string tError = (string)_response["error"];
                if (!string.IsNullOrEmpty(tError))
                {
                    UtilG.LogError("通讯异常: tError = " + tError);
                    if (_uMain != null)
                    {
                        // The alert text is view-text entry 542 from Lang followed by the raw
                        // error. It is shown on the network component's mCont when a uNetwork
                        // exists, otherwise on the UMain itself. Returning here leaves the object
                        // built but nothing decoded.
                        UWinTool.ShowSubmitAlert(_uMain.uNetwork != null ? _uMain.uNetwork.mCont : _uMain, Lang.inst().Get(2, 542) + tError, 2000);
                    }
                    return;
                }
            }
            // This runs whenever the error above is missing or empty, so the "v=" check
            // applies to every body that is decoded.
            string tData = _response["data"].ToString();
            tData = tData.TrimStart(); // 去掉前面的空白字符
            // A missing "data" key throws in the indexer above. The prefix test is case-sensitive,
            // so a body starting with "V=" is rejected too.
            if (!tData.StartsWith(RESPONSE_PREF)) // 判断数据头
            {
                UtilG.LogError("返值异常: tData = " + tData);
                if (_uMain != null)
                {
                    // This alert uses view-text entry 541 and always attaches to the UMain, never
                    // to the network component.
                    UWinTool.ShowSubmitAlert(_uMain, Lang.inst().Get(2, 541) + tData, 2000);
                }
                return;
            }

            // 解响应
            DecodeHttp(_response);
        }

        /// <summary>
        /// 解析本地数据
        /// </summary>
        /// <param name="_uMain">UMain</param>
        /// <param name="_response">Response</param>
        public static RgDataDecode DecodeHttp(UMain _uMain, Dictionary<object, object> _response)
        {
            // The returned instance exposes no decoded data. Every effect, including alerts and
            // state updates, has already happened inside the constructor by the time it returns.
            return new RgDataDecode(_uMain, _response);
        }

        /// <summary>
        /// 解析网络数据
        /// </summary>
        /// <param name="_response">Response</param>
        private void DecodeHttp(Dictionary<object, object> _response)
        {
            // All three keys must be present or the indexer throws. ac picks the handler below,
            // and actionCode goes to every handler except SetBuild. Convert.ToInt32 accepts
            // numeric strings as well as boxed numbers.
            string ac = _response["ac"].ToString();
            string tData = _response["data"].ToString();
            int activityOptCode = Convert.ToInt32(_response["actionCode"]);

            // 整合数据，去掉响应头、UrlDecode
            tData = tData.TrimStart(); // 去掉前面的空白字符
            // Leading whitespace is trimmed again because this reads the raw entry, not the
            // constructor's trimmed copy. The two-character prefix is then cut and the rest
            // URL-unescaped, so "  v=%7B%7D" becomes "{}".
            tData = WWW.UnEscapeURL(tData.Substring(RESPONSE_PREF.Length));
            int tLength = tData.Length;
            // Bodies longer than this many characters are logged in pieces rather than as one
            // line.
            int tSegmentSize = 8192;

            // ================= DEBUG : 分段显示 ==================
            if (tLength > tSegmentSize)
            {
                // The count rounds up: a 20000-character body gives ceil(20000 / 8192) = 3 pieces
                // of 8192, 8192 and 3616 characters.
                int tSegment = Mathf.CeilToInt(tData.Length / (tSegmentSize * 1f));

                for (int i = 0; i < tSegment; i++)
                {
                    // Each piece starts at i * 8192 and takes the smaller of 8192 and the
                    // characters left, so the last piece never reads past the end.
                    UtilG.Log("响应片段" + i + ":" + tData.Substring(i * tSegmentSize, Mathf.Min(tSegmentSize, tLength - i * tSegmentSize)));
                }
            }
            else
            {
                UtilG.Log("响应:" + tData);
            }

            // JsonMapper maps the JSON onto RgModel's members. Malformed JSON throws here, before
            // any state update or handler below has run.
            RgModel tModel = JsonMapper.ToObject<RgModel>(tData);
            
            // usk takes priority over rgusk when both are non-empty. If neither has a value, the
            // value already in Dt.inst.dSgUsk is kept.
            if (!string.IsNullOrEmpty(tModel.usk))
            {
                Dt.inst.dSgUsk = tModel.usk;
            }
            else if (!string.IsNullOrEmpty(tModel.rgusk))
            {
                Dt.inst.dSgUsk = tModel.rgusk;
            }
            // t and at are overwritten only by non-empty values, so a response without them leaves
            // the earlier values in place.
            if (!string.IsNullOrEmpty(tModel.t))
            {
                Dt.inst.dt = tModel.t;
            }
            if (!string.IsNullOrEmpty(tModel.at))
            {
                Dt.inst.dAt = tModel.at;
            }

            // 根据控制器设置数据
            if (ac.Equals("action"))
            {
                // When ac is "action", the keys h3, b1 and b2 skip SetPreProcess. A null key, and
                // every other ac, always get SetPreProcess. It therefore runs before the specific
                // handler chosen in the switch below.
                if (tModel.key != null)
                {
                    if (!tModel.key.Equals("h3") && !tModel.key.Equals("b1") && !tModel.key.Equals("b2"))
                    {
                        RgDataGet.SetPreProcess(mContext, tModel, activityOptCode);
                    }
                    // For b1 and b2, TimeDownAll replaces SetPreProcess, but only when a network
                    // component exists. Their own handlers still run in the action switch.
                    if (tModel.key.Equals("b1") || tModel.key.Equals("b2"))
                    {
                        if (mContext.uNetwork != null)
                        {
                            mContext.uNetwork.TimeDownAll();
                        }
                    }
                }
                else
                {
                    RgDataGet.SetPreProcess(mContext, tModel, activityOptCode);
                }
            }
            else
            {
                RgDataGet.SetPreProcess(mContext, tModel, activityOptCode);
            }

            // Cases match exactly and case-sensitively. An ac with no case still gets the
            // pre-processing above and the trailing checks below. Several ac values share one
            // handler; for example, daily, challenge and honor all go to SetTask.
            switch (ac)
            {

                // 初始化
                case "server":
                    RgDataGet.SetServerList(mContext, tModel, activityOptCode);
                    break;
                case "getName":
                    RgDataGet.SetReName(mContext, tModel, activityOptCode);
                    break;
                case "login":
                    RgDataGet.SetLogin(mContext, tModel, activityOptCode);
                    break;
                case "home":
                    RgDataGet.SetHome(mContext, tModel, activityOptCode);
                    break;
                case "build":
                    // SetBuild is the only handler here that is called without actionCode.
                    RgDataGet.SetBuild(mContext, tModel);
                    break;
                case "payratio":
                    RgDataGet.SetPayratio(mContext, tModel, activityOptCode);
                    break;
                case "map":
                    RgDataGet.SetMap(mContext, tModel, activityOptCode);
                    break;
                case "summon":
                    RgDataGet.SetSummon(mContext, tModel, activityOptCode); // 召唤(简单的点击召唤:c1) 免费召唤(c2)
                    break;
                case "essence":
                    RgDataGet.SetCompound(mContext, tModel, activityOptCode); // 合成
                    break;
                case "pub":
                    RgDataGet.SetTavern(mContext, tModel, activityOptCode); // 酒馆
                    break;
                case "mail":
                    RgDataGet.SetMail(mContext, tModel, activityOptCode); // 邮件
                    break;
                case "daily":
                    RgDataGet.SetTask(mContext, tModel, activityOptCode); // 每日任务
                    break;
                case "pvp":
                    RgDataGet.SetPVP(mContext, tModel, activityOptCode); // PVP
                    break;
                case "challenge":
                    RgDataGet.SetTask(mContext, tModel, activityOptCode); // 竞技场
                    break;
                case "honor":
                    RgDataGet.SetTask(mContext, tModel, activityOptCode); // 时空战场
                    break;
                case "task":
                    RgDataGet.SetAllTask(mContext, tModel, activityOptCode); // 征途
                    break;
                case "honorshop":
                    RgDataGet.SetHonorShop(mContext, tModel, activityOptCode); // 时空战场商店
                    break;
                case "magicshop":
                    RgDataGet.SetMagicshop(mContext, tModel, activityOptCode); // 迷宫商店
                    break;
                case "pvpsys":
                    RgDataGet.SetPVPSys(mContext, tModel, activityOptCode); // 竞技场列表
                    break;
                case "signin":
                    RgDataGet.SetSignin(mContext, tModel, activityOptCode); // 签到
                    break;
                case "online":
                    RgDataGet.SetOnline(mContext, tModel, activityOptCode); // 在线奖励
                    break;
                case "timing":
                    RgDataGet.SetTiming(mContext, tModel, activityOptCode); // 整点礼包
                    break;
                case "levelup":
                    RgDataGet.SetActLevelup(mContext, tModel, activityOptCode); // 新手目标
                    break;
                case "dayline":
                    RgDataGet.SetActLiBao(mContext, tModel, activityOptCode);  // 充值礼包
                    break;
                case "plutus":
                    RgDataGet.SetZhaocaimao(mContext, tModel, activityOptCode); // 招财猫
                    break;
                case "convert": //精华分解
                    RgDataGet.SetPetResolve(mContext, tModel, activityOptCode);
                    break;
                case "petfuse": //精灵合体
                    RgDataGet.SetPetFuse(mContext, tModel, activityOptCode);
                    break;

                // These five ac values all go to SetShilianta, the same handler the action keys q1
                // and q2 use.
                case "stageaward":
                case "towerank":
                case "matchaward":
                case "tower":
                case "towertips":
                    RgDataGet.SetShilianta(mContext, tModel, activityOptCode);
                    break;
                case "friendadd": //增加好友
                    RgDataGet.SetFriendadd(mContext, tModel, activityOptCode);
                    break;
                case "friendinvite": //好友邀请
                    RgDataGet.SetFriendinvite(mContext, tModel, activityOptCode);
                    break;
                case "friendlist": //好友列表
                    RgDataGet.SetFriendlist(mContext, tModel, activityOptCode);
                    break;
                case "friendpet": //好友宠物信息
                    RgDataGet.SetFriendpet(mContext, tModel, activityOptCode);
                    break;
                case "scroll": //免费转盘
                    RgDataGet.SetScroll(mContext, tModel, activityOptCode);
                    break;
                case "guide": //新手引导
                    RgDataGet.SetGuide(mContext, tModel, activityOptCode);
                    break;
                case "fdefence": //好友防卫
                    RgDataGet.SetFriendDef(mContext, tModel, activityOptCode);
                    break;
                case "fhome":  //看家
                    RgDataGet.SetFriendHome(mContext, tModel, activityOptCode);
                    break;
                case "image": // 神谕之石-星盘显示可分解的属性
                    RgDataGet.SetImage(mContext, tModel, activityOptCode);
                    break;
                case "activitynews": // 活动公告
                    RgDataGet.SetActivityNotice(mContext, tModel, activityOptCode);
                    break;
                case "saleact"://团购
                    RgDataGet.SetSaleact(mContext, tModel, activityOptCode);
                    break;
                case "dailypay": // 好礼相送-每日充值
                    RgDataGet.SetDailypay(mContext, tModel, activityOptCode);
                    break;
                case "paygoldrank": //土豪王座
                    RgDataGet.SetPaygoldrank(mContext, tModel, activityOptCode);
                    break;
                case "discountshop": //限时直购
                    RgDataGet.SetDiscountshop(mContext, tModel, activityOptCode);
                    break;
                case "growth": //成长豪礼
                    RgDataGet.SetActivityGrowth(mContext, tModel, activityOptCode);
                    break;
                case "firstpaybag":
                    RgDataGet.SetFirstPayBag(mContext, tModel, activityOptCode);
                    break;
                case "paycard": //二十日特权卡
                    RgDataGet.SetPayCard(mContext, tModel, activityOptCode);
                    break;
                case "share": //分享
                    RgDataGet.SetShare(mContext, tModel, activityOptCode);
                    break;
                case "searchguild": //搜索，申请，解散，离开工会
                    RgDataGet.SetSearchguild(mContext, tModel, activityOptCode);
                    break;
                case "guildshop": //工会商店
                    RgDataGet.SetGuildShop(mContext, tModel, activityOptCode);
                    break;
                case "guild": //工会信息
                    RgDataGet.SetGuildData(mContext, tModel, activityOptCode);
                    break;
                case "guserslist":
                    RgDataGet.SetGuserslist(mContext, tModel, activityOptCode);
                    break;
                case "gapply": //申请列表
                    RgDataGet.SetGApply(mContext, tModel, activityOptCode);
                    break;
                case "guildwar"://初始化工会战
                    RgDataGet.SetGuildWarMap(mContext, tModel, activityOptCode);
                    break;
                // Three ac values share SetGDefense, which the action key s1 also uses.
                case "gdefense": // 工会防守
                case "gwaruserdek": // 会长结束备战后修改防守宠物
                case "gwaruserdef": // 会长结束备战后修改防守宠物
                    RgDataGet.SetGDefense(mContext, tModel, activityOptCode);
                    break;
                case "gwarusers": //工会成员列表
                    RgDataGet.SetWarMember(mContext, tModel, activityOptCode);
                    break;
                // gwardek, gwardef, gwarrecord, gwarcont, guildranking and gwarweekawd are
                // separate cases but behave as one group, since each calls SetGfMessage.
                case "gwardek": //侦察
                    RgDataGet.SetGfMessage(mContext, tModel, activityOptCode);
                    break;
                case "gwardef": //防守
                    RgDataGet.SetGfMessage(mContext, tModel, activityOptCode);
                    break;
                case "gwarrecord": // 工会战战报
                    RgDataGet.SetGfMessage(mContext, tModel, activityOptCode);
                    break;
                case "gwarcont": // 工会战领土
                    RgDataGet.SetGfMessage(mContext, tModel, activityOptCode);
                    break;
                case "guildranking": //工会排行
                    RgDataGet.SetGfMessage(mContext, tModel, activityOptCode);
                    break;
                case "gwarweekawd": //工会周活动
                    RgDataGet.SetGfMessage(mContext, tModel, activityOptCode);
                    break;
                case "ctb":
                    RgDataGet.SetCtb(mContext, tModel, activityOptCode);
                    break;
                // 动作
                case "action":
                    // A switch on a null string matches no case. So an action response without a
                    // key does nothing here beyond the SetPreProcess it already received.
                    string key = tModel.key;
                    switch (key)
                    {
                        case "a1": // 改名
                        case "a2": // 随机改名
                            // a1 and a2 share SetReName with the ac value getName.
                            RgDataGet.SetReName(mContext, tModel, activityOptCode);
                            break;
                        case "b1": // 抽太阳神之力
                            // b1 and b2 reach their handlers here after skipping SetPreProcess and
                            // stopping timers above.
                            RgDataGet.SetActionB1(mContext, tModel, activityOptCode);
                            break;
                        case "b2": // 抽酒馆对象
                            RgDataGet.SetActionB2(mContext, tModel, activityOptCode);
                            break;
                        case "b3": // 领主升级
                            RgDataGet.SetLvUpResult(mContext, tModel, activityOptCode);
                            break;
                        case "b4": // 购买精灵蛋转蛋机成功
                            RgDataGet.SetBuyPetBoxSuc(mContext, tModel, activityOptCode);
                            break;

                        case "d1": //征途，副本
                            RgDataGet.SetActionD1(mContext, tModel, activityOptCode);
                            break;
                        case "d2": //副本/竞技场/PVP/征途– 开始战斗
                            RgDataGet.SetActionD2(mContext, tModel, activityOptCode);
                            break;
                        case "f3": // 迷宫
                            RgDataGet.SetActionF3(mContext, tModel, activityOptCode);//迷宫开始战斗.
                            break;
                        case "f4": //迷宫开始战斗.
                            RgDataGet.SetActionF4(mContext, tModel, activityOptCode);
                            break;
                        case "c1":
                        case "c2":
                            // 简单的点击召唤：c1
                            // 一次免费召唤：c2
                            // 共用同一个函数
                            RgDataGet.SetSummon(mContext, tModel, activityOptCode);
                            break;
                        case "d3": // 副本闯关/扫荡
                            RgDataGet.SetActionD3(mContext, tModel, activityOptCode);
                            break;
                        case "g6": //PVP战斗挑战
                            RgDataGet.SetActionG6(mContext, tModel, activityOptCode);
                            break;
                        case "g7": //竞技场开始挑战
                            RgDataGet.SetActionG7(mContext, tModel, activityOptCode);
                            break;
                        case "g8":
                        case "g9":
                        case "g10":
                            //竞技场/PVP/征途/时空战场– 刷新挑战对手 g8
                            //副本– 发起扫荡 g9
                            //世界地图关卡 - 发起扫荡 g10
                            RgDataGet.SetActionG8(mContext, tModel, activityOptCode);
                            break;

                        case "h1": // 合成
                            // h1 shares SetCompound with the ac value essence, and h2 below shares
                            // SetTavern with pub.
                            RgDataGet.SetCompound(mContext, tModel, activityOptCode); //合成
                            break;
                        case "h2": // 召唤酒馆猎取目标
                            RgDataGet.SetTavern(mContext, tModel, activityOptCode);
                            break;
                        //迷宫商店
                        case "j1": //刷新
                            // j1, j2 and j3 all call SetMagicshop, the same handler as the ac
                            // value magicshop. j4 to j6 have their own handlers.
                            RgDataGet.SetMagicshop(mContext, tModel, activityOptCode);
                            break;
                        case "j2": //恢复流逝的时间
                            RgDataGet.SetMagicshop(mContext, tModel, activityOptCode);
                            break;
                        case "j3": //购物
                            RgDataGet.SetMagicshop(mContext, tModel, activityOptCode);
                            break;
                        case "j4": ///迷宫里的购买
                            RgDataGet.SetActionJ4(mContext, tModel, activityOptCode);
                            break;
                        case "j5"://领取5层钥匙
                            RgDataGet.SetActionJ5(mContext, tModel, activityOptCode);
                            break;
                        case "j6"://购买限时商品
                            RgDataGet.SetActionJ6(mContext, tModel, activityOptCode);
                            break;
                        case "k1": // 征途,副本，时空战场领取赏金
                        case "k2":
                        case "k3":
                            // k1 to k3 reuse SetTask, like the daily, challenge and honor ac
                            // values.
                            RgDataGet.SetTask(mContext, tModel, activityOptCode);
                            break;
                        case "k4": // 邮件删除,批量删除
                        case "k5":
                            // k4 and k5 share SetMail with the ac value mail.
                            RgDataGet.SetMail(mContext, tModel, activityOptCode);
                            break;

                        case "f1": // 副本战斗
                        case "f2": // 竞技场战斗
                        case "g1": // 时空战场战斗
                        case "g4": // 世界地图挑战像素boss关卡
                        case "g5": // 世界地图挑战像素boss宠物
                        case "f6": // 征途世界地图关卡 - 发起扫荡
                            // These six keys all go to SetFightResult.
                            RgDataGet.SetFightResult(mContext, tModel, activityOptCode);
                            break;
                        case "f5": // 选择副本/城区
                            RgDataGet.SetSelectLevesOrCity(mContext, tModel, activityOptCode);//返回数据，选择副本/城区
                            break;
                        case "i1": // 神谕之石-星盘镶嵌
                            RgDataGet.SetRuneSet(mContext, tModel, activityOptCode);
                            break;
                        case "i2": // 神谕之石-星盘卸载
                            RgDataGet.SetRuneRemove(mContext, tModel, activityOptCode);
                            break;
                        case "i3": // 神谕之石-分散核心强化
                            RgDataGet.SetRuneStrength(mContext, tModel, activityOptCode);
                            break;
                        case "i4": // 神谕之石-其他碎片界面分解
                            RgDataGet.SetRuneSale(mContext, tModel, activityOptCode);
                            break;
                        case "e1": // 精灵培养
                            RgDataGet.SetPetStrength(mContext, tModel, activityOptCode); // 普通强化、暴击强化
                            break;
                        case "e2": // 精灵进化
                            RgDataGet.SetPetEvolve(mContext, tModel, activityOptCode);
                            break;
                        case "g2": // pvp刷新挑战对手
                            RgDataGet.SetUpdatePVPUser(mContext, tModel, activityOptCode);
                            break;
                        case "g3": // pvp是否改变排名
                            RgDataGet.SetUpdatePVPRank(mContext, tModel, activityOptCode);
                            break;
                        case "h3": // 属性变化时候提升头像
                            // h3 reaches this handler without the SetPreProcess step that most
                            // other keys receive.
                            RgDataGet.SetReplaceHead(mContext, tModel, activityOptCode);
                            break;
                        case "h4": // 添加聊天内容
                            RgDataGet.SetSetChat(mContext, tModel, activityOptCode);
                            break;
                        case "h5": // 每日任务领取宝箱奖励
                            RgDataGet.SetTaskCompletAward(mContext, tModel, activityOptCode);
                            break;
                        case "h6":
                            RgDataGet.SetExchangeAward(mContext, tModel, activityOptCode);
                            break;
                        case "h8"://洗练卷增加核心属性
                            RgDataGet.SetActionH8(mContext, tModel, activityOptCode);
                            break;
                        case "l1": // 购买VIP礼包
                            RgDataGet.SetActionL1(mContext, tModel, activityOptCode);
                            break;
                        case "l2": // 购买VIP土豪礼包
                            RgDataGet.SetActionL2(mContext, tModel, activityOptCode);
                            break;
                        case "l3": // 领取VIP礼包
                            RgDataGet.SetActionL3(mContext, tModel, activityOptCode);
                            break;
                        case "l4": // 获取月卡
                            RgDataGet.SetActionL4(mContext, tModel, activityOptCode);
                            break;
                        case "l5": // 领取日卡
                            RgDataGet.SetActionL5(mContext, tModel, activityOptCode);
                            break;
                        case "l6": // 领取VIP每日礼包
                            RgDataGet.SetActionL6(mContext, tModel, activityOptCode);
                            break;
                        case "l7": // 一键领取日卡
                            RgDataGet.SetActionL7(mContext, tModel, activityOptCode);
                            break;
                        case "n1": // 刷新夺宝任务
                            RgDataGet.SetActionN1(mContext, tModel, activityOptCode);
                            break;

                        case "o1":
                            // o1 to o6 reuse the handlers of the ac values plutus, online, timing,
                            // levelup, dayline and payratio. One handler therefore serves both the
                            // plain load and the action result.
                            RgDataGet.SetZhaocaimao(mContext, tModel, activityOptCode); // 免费招财猫
                            break;
                        case "o2":
                            RgDataGet.SetOnline(mContext, tModel, activityOptCode); // 在线奖励
                            break;
                        case "o3":
                            RgDataGet.SetTiming(mContext, tModel, activityOptCode); // 整点礼包
                            break;
                        case "o4":
                            RgDataGet.SetActLevelup(mContext, tModel, activityOptCode); // 新手目标
                            break;
                        case "o5":
                            RgDataGet.SetActLiBao(mContext, tModel, activityOptCode);  // 充值礼包
                            break;
                        case "o6":
                            RgDataGet.SetPayratio(mContext, tModel, activityOptCode);
                            break;
                        case "o8": // 活动中心数据
                            RgDataGet.SetActionO8(mContext, tModel, activityOptCode);
                            break;

                        case "o10": // 成长豪礼-领取红包
                        case "o11": // 成长豪礼-领取奖励
                            // o10 and o11 share SetActivityGrowth with the ac value growth. o12,
                            // o16 and o17 likewise reuse the handlers of firstpaybag, share and
                            // dailypay.
                            RgDataGet.SetActivityGrowth(mContext, tModel, activityOptCode);
                            break;
                        case "o12": // 充值赠送
                            RgDataGet.SetFirstPayBag(mContext, tModel, activityOptCode);
                            break;
                        case "o13": // 免费转盘抽奖
                            RgDataGet.SetActionO13(mContext, tModel, activityOptCode);
                            break;
                        case "o14"://完成图鉴任务
                            RgDataGet.SetActionO14(mContext, tModel, activityOptCode);
                            break;
                        case "o15"://限时活动
                            RgDataGet.SetActionO15(mContext, tModel, activityOptCode);
                            break;
                        case "o16"://分享
                            RgDataGet.SetShare(mContext, tModel, activityOptCode);
                            break;
                        case "o17": // 领取好礼相送每日充值
                            RgDataGet.SetDailypay(mContext, tModel, activityOptCode);
                            break;
                        case "o18": // 充值排行-领取
                            RgDataGet.SetActionO18(mContext, tModel, activityOptCode);
                            break;

                        case "m1": //新创建一个工会
                            RgDataGet.SetActionM1(mContext, tModel, activityOptCode);
                            break;
                        case "m13": //工会商店兑换
                            RgDataGet.SetGuildShop(mContext, tModel, activityOptCode);
                            break;
                        case "m2": //搜索工会
                            // Guild keys are grouped by handler. SetSearchguild takes m2, m4 and
                            // m5; SetGApply takes m6, m7 and m14; SetGuserslist takes m8, m10 and
                            // m11.
                            RgDataGet.SetSearchguild(mContext, tModel, activityOptCode);
                            break;
                        case "m3": //申请公会
                            RgDataGet.SetGuildData(mContext, tModel, activityOptCode);
                            break;
                        case "m4": //撤销申请公会
                            RgDataGet.SetSearchguild(mContext, tModel, activityOptCode);
                            break;
                        case "m5": //解散工会
                            RgDataGet.SetSearchguild(mContext, tModel, activityOptCode);
                            break;
                        case "m6": //同意申请加入工会
                            RgDataGet.SetGApply(mContext, tModel, activityOptCode);
                            break;
                        case "m7": //拒绝申请加入工会
                            RgDataGet.SetGApply(mContext, tModel, activityOptCode);
                            break;
                        case "m8": //开除成员
                            RgDataGet.SetGuserslist(mContext, tModel, activityOptCode);
                            break;
                        case "m9": //编辑公告
                            RgDataGet.SetActionM9(mContext, tModel, activityOptCode);
                            break;
                        case "m10": //设置申请条件
                            RgDataGet.SetGuserslist(mContext, tModel, activityOptCode);
                            break;
                        case "m11": //转让会长
                            RgDataGet.SetGuserslist(mContext, tModel, activityOptCode);
                            break;
                        case "m12": //升级科技
                            RgDataGet.SetActionM12(mContext, tModel, activityOptCode);
                            break;
                        case "m14": // 批阅外部申请
                            RgDataGet.SetGApply(mContext, tModel, activityOptCode);
                            break;
                        case "m15": // 贡献值兑换工会增益
                            RgDataGet.SetActionM15(mContext, tModel, activityOptCode);
                            break;

                        case "s1": // 工会战设置防守加布阵
                            RgDataGet.SetGDefense(mContext, tModel, activityOptCode);
                            break;
                        case "s4": // 打工会战-某队结束 或 别人已攻打
                            RgDataGet.SetActionS4(mContext, tModel, activityOptCode);
                            break;
                        case "s5": // 开启宝箱-不打
                            RgDataGet.SetActionS5(mContext, tModel, activityOptCode);
                            break;

                        case "q1": // 闯塔
                        case "q2": // 闯塔
                            // q1 and q2 share SetShilianta with the five tower-related ac values.
                            RgDataGet.SetShilianta(mContext, tModel, activityOptCode);
                            break;
                        case "r2":
                            // r2, r3 and r4 all call SetPetResolve, as the ac value convert does.
                            // r1 goes to SetPetFuse, as petfuse does.
                            RgDataGet.SetPetResolve(mContext, tModel, activityOptCode); //添加宠物到精华分解表
                            break;
                        case "r3":
                            RgDataGet.SetPetResolve(mContext, tModel, activityOptCode); //精华分解重置
                            break;
                        case "r4":
                            RgDataGet.SetPetResolve(mContext, tModel, activityOptCode);  //精华分解分解
                            break;
                        case "r1":
                            RgDataGet.SetPetFuse(mContext, tModel, activityOptCode);  //精灵合体融合预览
                            break;

                        case "p1":
                        case "p2":
                            // p1 and p2 use the same handler as the ac value payratio. p3, p4 and
                            // p6 use the Android variant, and p5 has no case.
                            RgDataGet.SetPayratio(mContext, tModel, activityOptCode);
                            break;
                        case "p3":
                        case "p4": // Android渠道的充值列表
                        case "p6":
                            RgDataGet.SetPayratioForAndroid(mContext, tModel, activityOptCode);
                            break;

                        case "s2": // 工会战布阵成功.
                            RgDataGet.SetActionS2(mContext, tModel, activityOptCode);
                            break;
                        case "s3": // 如果领土被打下或在工会战失落之地领奖成功.
                            RgDataGet.SetActionS3(mContext, tModel, activityOptCode);
                            break;
                        case "s6": // 侦察.
                            RgDataGet.SetActionS6(mContext, tModel, activityOptCode);
                            break;
                    }
                    // An action key not listed falls out of the inner switch with no handler
                    // called.
                    break;
                default:
                    break;
            }

            // 显示悄悄说的内容
            if (!string.IsNullOrEmpty(tModel.stat))
            {
                // stat is unescaped only for this log line. It is not stored anywhere.
                string stat = WWW.UnEscapeURL(tModel.stat);
                UtilG.Log("小李悄悄的说:" + stat);
            }

            // 领主升级
            if (tModel.lv > 0)
            {
                // Any positive lv calls SetLvUp after the main handler, including for b3 responses
                // that already went through SetLvUpResult. The last argument is passed as null.
                RgDataGet.SetLvUp(mContext, tModel, activityOptCode, null);
            }

            // 世界地图
            if (tModel.map != null
                && !ac.Equals("home"))
            {
                // The map is ignored when ac is "home". For any other response that carries one,
                // Dt.inst.dMapTest is rebuilt from it. CityTimeDown then runs only if a network
                // component exists.
                Dt.inst.dMapTest = RD.Create<RDNMap>(tModel.map);
                if (mContext.uNetwork != null)
                {
                    mContext.uNetwork.CityTimeDown();
                }
            }

            // 网络问题检查
            if (!string.IsNullOrEmpty(tModel.er))
            {
                // This runs after the handler and the steps above. A response carrying er has
                // therefore already had its handler and state updates applied.
                RgDataGet.SetNetworkError(mContext, tModel, activityOptCode);
            }

            if (!string.IsNullOrEmpty(tModel.guidearea1) && !tModel.guidearea1.Equals("0"))
            {
                string[] ra = tModel.guidearea1.Split(',');
                // The list is cleared before the length check. So "5" empties it, "3,7,9" leaves
                // it holding 3 and 7, and parts after the second are ignored. An empty or "0"
                // value skips this block and keeps the old contents.
                Cf.RuneTaskListData.Clear();
                if (ra.Length >= 2)
                {
                    Cf.RuneTaskListData.Add(UtilG.Int(ra[0]));
                    Cf.RuneTaskListData.Add(UtilG.Int(ra[1]));
                }
            }

            if (!string.IsNullOrEmpty(tModel.guidearea2) && !tModel.guidearea2.Equals("0"))
            {
                string[] ra = tModel.guidearea2.Split(',');
                // Same rule as guidearea1, applied to Cf.SummonTaskListData.
                Cf.SummonTaskListData.Clear();
                if (ra.Length >= 2)
                {
                    Cf.SummonTaskListData.Add(UtilG.Int(ra[0]));
                    Cf.SummonTaskListData.Add(UtilG.Int(ra[1]));
                }
            }

            if(tModel.running != null)
            {
                // SetRunning is the last step and runs only when the model's running member is
                // non-null.
                RgDataGet.SetRunning(mContext, tModel, activityOptCode);
            }
        }
    }
}
