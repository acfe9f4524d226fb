/*
 * Builds and manages one building in a home scene. It creates the building's GameObject, puts a
 * name sprite and optional clickable notification icons into a HUD container, loads the 3D model
 * for the building, and runs the upgrade prompt and its result. Create fills data, mBuildEnum and
 * the scene reference, then calls Init. Init chooses the HUD placement by building type and then
 * calls ChangeBuildModel with either the player's own record or the matching friend-home record.
 * ChangeBuildModel replaces the model node under tf and, when a scene is present, routes taps to
 * the scene's HouseClicked. UpLeave shows the cost prompt and sends the upgrade request, and
 * ProcessLvUpResult reloads data and model afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace com.rg.RgOne
{
    /// <summary>
    /// One instance exists per building. Its HUD objects live under World.instance.sceneUMain, not
    /// under this GameObject, while its model and particle effects live under tf.
    /// </summary>
    public class EHomeAIHouse : MonoBehaviour
    {
        #region EHomeAIHouse Fields and Properties
        /// <summary>
        /// Awake caches these two fields. ChangeBuildModel parents the model wrapper to tf, the
        /// particle effects are spawned under tf, and SetEffect starts its shader tween on go.
        /// </summary>
        public GameObject go; //obj
        public Transform  tf;
        //** HUD
        public RgContainer cont;
        /// <summary>
        /// Holds the name sprite. It is hidden when the level is below 1 or in the summon view, and
        /// OpenBuild shows it again.
        /// </summary>
        public RgContainer mNameCont;
        /// <summary>
        /// Each of these icon containers is destroyed before its method rebuilds it, so there is at
        /// most one of each at a time.
        /// </summary>
        private RgContainer mSummonIcon;
        private RgContainer mPubIcon;
        private RgContainer mMagicShopIcon;
        private RgContainer mJJCIcon;       //jing ji chang
        public RgSprite     mNameLabel;
        /// <summary>
        /// Copied from data.idEnum in Create. It selects the HUD placement, the model name and
        /// which icon may appear, and its integer value is sent in the upgrade request.
        /// </summary>
        public Cf.BuildEnum mBuildEnum;
        /// <summary>
        /// This is null in the summon view. When it is null, Init builds no HUD and
        /// ChangeBuildModel attaches no tap listeners.
        /// </summary>
        private EHomeScene  mEDragScene;
        //** model
        public GameObject mModelGo; //建筑模型节点
        public Transform mModelTf;

        /// <summary>
        /// Defaults to 20, and Init raises it to 50 for the Hospital building.
        /// </summary>
        public float range = 20f;

        /// <summary>
        /// The building record. OpenBuild sets its lv in place, and ProcessLvUpResult replaces it
        /// with the matching item from the global build list.
        /// </summary>
        public RDBuild.RDBuildItem data;
        /// <summary>
        /// Create sets this when the building is placed under an ESummon. Init passes it as _all,
        /// so the model loads at level 1 with no HUD and no tap handling.
        /// </summary>
        private bool mSummon;           //是否为召唤界面
        //自身发光
        private GameObject mGoEffectStar;
        //** tween
        private RgTweenShader mBodyShaderTween;
        /// <summary>
        /// When this is true, the next ChangeBuildModel call that is not _all fades the model's
        /// alpha from 0 to 1 over 0.5 s, and the flag is cleared when the fade finishes.
        /// </summary>
        private bool mNeedShaderTween;
        //** particle
        private GameObject mBuildUpdateEffect; //升级特效
        /// <summary>
        /// ChangeBuildModel sets this from the level, and OpenBuild forces it to true.
        /// </summary>
        public bool isOpen = false;        //该建筑是否开启
        #endregion

        #region EHomeAIHouse Methods

        #region 对外公开方法

        /// <summary>
        /// The scene takes priority over _summon as parent. If both are null, the object stays at
        /// the root and mSummon stays false. data, mBuildEnum and mEDragScene must be set before
        /// Init, because Init switches on mBuildEnum and reads the scene.
        /// </summary>
        public static EHomeAIHouse Create(EHomeScene _dragScene, RDBuild.RDBuildItem _data, ESummon _summon = null)
        {
            GameObject tGo = new GameObject("建筑:" + _data.idEnum);
            // AddComponent runs Awake at once on the new active object, so go and tf are already
            // cached when Init runs below.
            EHomeAIHouse eaHouse = tGo.AddComponent<EHomeAIHouse>();
            eaHouse.data = _data;
            eaHouse.mBuildEnum = eaHouse.data.idEnum;
            eaHouse.mEDragScene = _dragScene;
            if (_dragScene != null)
            {
                tGo.transform.parent = _dragScene.transform;
            }
            else if (_summon != null)
            {
                eaHouse.mSummon = true;    
                tGo.transform.parent = _summon.transform;
            }  
            // Init runs only after the parent is set, because ChangeBuildModel parents the model
            // under tf.
            eaHouse.Init();
            // The object is marked static only after Init has built its children.
            tGo.isStatic = true;

            return eaHouse;
        }

        /// <summary>
        /// 初始化建筑hudr
        /// </summary>
        private void Init()
        {
            // Enum values not listed in the switch keep (1,1,1) as the position and an empty
            // sprite name. tScale starts at 6.5 and some types multiply it: Hospital gives 6.5 ×
            // 1.3 = 8.45, MagicShop gives 7.15, and the 1.2 cases give 7.8.
            Vector3 tHUDPos = Vector3.one;
            string tStrSpriteName = string.Empty;
            float tScale = 6.5f;
            switch (mBuildEnum)
            {
                case Cf.BuildEnum.Hospital:
                    tHUDPos = new Vector3(-84, 2440, -2209);
                    tStrSpriteName = "wunvshenxiang";
                    range = 50f;
                    tScale *= 1.3f;
                    break;
                case Cf.BuildEnum.MagicShop:
                    tHUDPos = new Vector3(4, 3051, -1530);
                    tStrSpriteName = "jujiuwu";
                    tScale *= 1.1f;
                    break;
                case Cf.BuildEnum.Mined:
                    tHUDPos = new Vector3(-187, 3146, -2735);
                    tStrSpriteName = "huangjinkuangmai";
                    tScale *= 1.2f;
                    break;
                case Cf.BuildEnum.Pool:
                    tHUDPos = new Vector3(13, 2600, -1606);
                    tStrSpriteName = "hongshuijingguang";
                    break;
                case Cf.BuildEnum.Pubs:
                    tHUDPos = new Vector3(292, 2244, -2014);
                    tStrSpriteName = "xuyuanchi";
                    break;
                case Cf.BuildEnum.Transport:
                    tHUDPos = new Vector3(-77, 2759, -1970);
                    tStrSpriteName = "yijiezhimen";
                    break;
                case Cf.BuildEnum.Summon:
                    tHUDPos = new Vector3(-208, 1771, -1468);
                    tStrSpriteName = "huanshenmen";
                    break;
                case Cf.BuildEnum.Strength:
                    tHUDPos = new Vector3(-139, 2283, -1626);
                    tStrSpriteName = "julingshi";
                    break;
                case Cf.BuildEnum.ShiLianTa:
                    tHUDPos = new Vector3(-167, 3854, -4620);
                    tStrSpriteName = "shilianzhita";
                    tScale *= 1.2f;
                    break;
                case Cf.BuildEnum.YuShenTan:
                    tHUDPos = new Vector3(-189, 1820, -925);
                    tStrSpriteName = "yushentan";
                    tScale *= 1.2f;
                    break;
                case Cf.BuildEnum.JingJiChang:
                    tHUDPos = new Vector3(-88, 2291, -1826);
                    tStrSpriteName = "jingjichang";
                    tScale *= 1.2f;
                    break;
                default:
                    break;
            }
           
            // The HUD is built only when a scene is present. Each existing piece is passed to
            // UtilG.Destory before it is recreated, so running this again replaces the pieces
            // instead of stacking them.
            if(mEDragScene != null)
            {
                //AIhouse的cont是tHUDCont的cont
                cont = UtilG.Destory(cont);
                cont = RgCreator.CreateContainer(World.instance.sceneUMain, 
                    "mHUDCont", 0, 0);
                // Copies the scene camera's rotation onto the HUD container, and the name and icon
                // containers are created inside it.
                cont.SetRot(Cam.instance.cameraSceneTf.rotation);

                mNameCont = UtilG.Destory(mNameCont);
                mNameCont = RgCreator.CreateContainer(cont, "mNameCont",
                    0, 0, RgPanel.Depth.Level7, 0 );
                //** Top Info                   
                mNameLabel = UtilG.Destory(mNameLabel);
                // tHUDPos.x and tHUDPos.y become the sprite's position, and tHUDPos.z is passed as
                // the last argument.
                mNameLabel = RgCreator.CreateSprite(mNameCont, "internalNGUI/Atlas/Brand/Brand",tStrSpriteName, tHUDPos.x, tHUDPos.y, 0, UIWidget.Pivot.Center, tHUDPos.z);
                mNameLabel.SetWHScale(tScale);
                // An icon is shown only when its tip counter is above zero and this building has
                // the matching type. Because the four types differ, at most one of these branches
                // runs for a given building.
                if(Dt.inst.dCub.GetTipNum((int)Dt.Tip.LIANJ) > 0 && mBuildEnum == Cf.BuildEnum.Summon)
                {
                    FreeSummon(true);
                }
                if(Dt.inst.dCub.GetTipNum((int)Dt.Tip.PUB) > 0 && mBuildEnum == Cf.BuildEnum.Pubs)
                {
                    FreePub(true);
                }
                if (Dt.inst.dCub.GetTipNum((int)Dt.Tip.SHOP) > 0 && mBuildEnum == Cf.BuildEnum.MagicShop)
                {
                    MagicShopUpdateIcon(true);
                }
                if (Dt.inst.dCub.GetTipNum((int)Dt.Tip.JJC) > 0 && mBuildEnum == Cf.BuildEnum.JingJiChang)
                {
                    JJCUpdateIcon(true);
                }
            }
            
            // In a friend's home, the model comes from the friend's record with the same enum. If
            // the list has no match, ChangeBuildModel is never called and no model is loaded.
            if (EHomeScene.friendHome)
            {
                for (int i = 0,len = Dt.inst.dFriendHome.buildList.Count; i < len ; i++)
                {
                    RDBuild.RDBuildItem b = Dt.inst.dFriendHome.buildList[i];
                    if(b.idEnum == mBuildEnum)
                    {
                        ChangeBuildModel(b);
                        break;
                    }
                }

            }else
            {
                // In the own home, mSummon is passed as _all, so the summon view loads every
                // building at level 1.
                ChangeBuildModel(data, mSummon);
            }
        }
        
        //建筑选中
        public void SetSelected(bool _selected)  
        {
        }
        /// <summary>
        /// 根据等级 改变建筑模型
        /// </summary>
        /// <param name="_build">建筑数据</param>
        ///<param name="_all">加载所有建筑模型</param>
        public void ChangeBuildModel(RDBuild.RDBuildItem _build,bool _all = false)
        {
            // _all forces level 1 and hides the name. Otherwise the level comes from _build, and
            // the None enum keeps level 1 without touching isOpen. Example: lv 0 sets isOpen to
            // false, hides the name and returns below, so any model already loaded stays in place.
            int tLv = 1;
            if(_all)
            {
                tLv = 1;
                if(mNameCont != null)
                {
                    mNameCont.active = false;
                }
            }
            else if(_build.idEnum != Cf.BuildEnum.None)
            {
                tLv = _build.lv;
                isOpen = tLv >= 1;
                if(mNameCont != null && tLv < 1)
                {
                    mNameCont.active = false;
                    isOpen = false;
                }
            }
            // Returns before the old model is destroyed. A locked building therefore keeps
            // whatever model it had, or has none.
            if(tLv < 1)
            {
                return;
            }
            string tBuildName = string.Empty;
            // Each name is used as a prefix. The loaded resource is always that prefix plus "_01",
            // for example "JianZhu_ShenShe_01", whatever the level.
            switch (_build.idEnum)
            {
                case Cf.BuildEnum.Hospital:
                    tBuildName = "JianZhu_ShenShe"; //神社
                    break;
                case Cf.BuildEnum.MagicShop:
                    tBuildName = "JianZhu_JuJiuWu"; //聚灵屋
                    break;
                case Cf.BuildEnum.Mined:
                    tBuildName = "JianZhu_FengNaXiang"; //藏宝库
                    break;
                case Cf.BuildEnum.JingJiChang:
                    tBuildName = "JianZhu_JingJiChang"; //竞技场
                    break;
                case Cf.BuildEnum.Pubs:
                    tBuildName = "JianZhu_XuYuanChi"; //许愿池
                    break;
                case Cf.BuildEnum.Strength:
                    tBuildName = "JianZhu_JuLingTa"; //聚灵塔
                    break;
                case Cf.BuildEnum.Summon:
                    tBuildName = "JianZhu_ZhenYaoShi"; //镇妖室
                    break;
                case Cf.BuildEnum.Transport:
                    tBuildName = "JianZhu_WaiYuZhiMen"; //异界之门
                    break;
                case Cf.BuildEnum.YuShenTan:
                    tBuildName = "JianZhu_YuShenTan"; //育神坛
                    break;
                case Cf.BuildEnum.ShiLianTa:
                    tBuildName = "JianZhu_ShiLianTa"; //试炼之塔
                    break;
                case Cf.BuildEnum.Pool:
                    tBuildName = "JianZhu_ZhaoCaiMao"; //招财猫
                    break;
                default:
                    break;
            }
            //刷新模型
            Destroy(mModelGo);
            // A new wrapper node is made on every call after the old one is destroyed, and
            // mModelTf always points to the current wrapper.
            mModelGo = new GameObject("BuildName");
            mModelTf = mModelGo.transform;
            mModelTf.localPosition = Vector3.zero;
            mModelTf.localRotation = Quaternion.identity;
            mModelTf.localScale = Vector3.one;
            // The wrapper's local values are set before it is parented, and the lines after the
            // instantiation overwrite them again.
            mModelTf.parent = tf;

            Object tModelRes = Resources.Load(tBuildName + "_" + "01",typeof(GameObject));
            GameObject tBuildShow = Instantiate(tModelRes) as GameObject;
            Transform tBuildShowTf = tBuildShow.transform;
            tBuildShowTf.parent = mModelTf;
            // Copies the instance's local transform onto the wrapper and then resets the instance
            // to identity. The prefab's placement then lives on the wrapper, whose position is
            // where the upgrade effects are spawned.
            mModelTf.localPosition = tBuildShowTf.localPosition;
            mModelTf.localRotation = tBuildShowTf.localRotation;
            mModelTf.localScale = tBuildShowTf.localScale;
            tBuildShowTf.localPosition = Vector3.zero;
            tBuildShowTf.localRotation = Quaternion.identity;
            tBuildShowTf.localScale = Vector3.one;
            // The new instance is passed to Util3D.RemoveShadowSet before any colliders are added.
            Util3D.RemoveShadowSet(tBuildShow);
            //模型加载完毕 判断是否为初始化
            if(_all) return;
            // The fade runs only after the new model exists, because SetEffect gathers its
            // materials from mModelGo.
            if(mNeedShaderTween)
            {
                SetEffect(0, 1, 0.5f, () => {
                    mNeedShaderTween = false;
                });
            }
            if (mEDragScene != null)
            {
                // If the prefab root already has a BoxCollider, only that collider's object gets a
                // listener. Otherwise each renderer's object that is not tagged Tag_Particle gets
                // its own BoxCollider and listener. The parameter carries idEnum so HouseClicked
                // can tell which building was tapped.
                BoxCollider tBoxC = tBuildShow.GetComponent<BoxCollider>();
                if (tBoxC == null)
                {
                    //没有设置Colider
                    Renderer[] tBuildRenderer = tBuildShow.GetComponentsInChildren<Renderer>();
                    foreach(Renderer ren in tBuildRenderer)
                    {
                        if (ren != null)
                        {
                            GameObject goCld = ren.gameObject;

                            if (!goCld.tag.Equals("Tag_Particle"))//特效的不用添加碰撞器和点击事件
                            {
                                tBoxC = goCld.AddComponent<BoxCollider>();

                                EEventListener cEE = EEventListener.Get(goCld);
                                cEE.parameter = _build.idEnum;
                                cEE.onTap += this.mEDragScene.HouseClicked;
                            }
                        }
                    }
                }
                else
                {
                    //已设置Colider
                    EEventListener cEE = EEventListener.Get(tBoxC.gameObject);
                    cEE.parameter = _build.idEnum;
                    cEE.onTap += this.mEDragScene.HouseClicked;
                }
            }
        }
        /// <summary>
        /// Coroutine form of the same load. It always requests the "_01" resource, waits for the
        /// request, and then hands the asset to _callback if one was given.
        /// </summary>
        private IEnumerator LoadBuildAsync(string _buildName, MDele.MCallbackParams _callback)
        {
            ResourceRequest tRequest = Resources.LoadAsync(_buildName + "_" +"01" ,typeof(GameObject));
            yield return tRequest;
            if (_callback != null) _callback(tRequest.asset);
        }

        //开启召唤室
        public void FreeSummon(bool _show)
        {
            // Any existing icon is removed first, so FreeSummon(false) just hides it. The icon is
            // placed inside cont, so the HUD from Init must already exist.
            mSummonIcon = UtilG.Destory(mSummonIcon);
            if (_show)
            {            
                mSummonIcon = RgCreator.CreateContainer(cont, "mSummonIcon",
                    -267, 2578, RgPanel.Depth.Level7, -1332);
                // Two stacked sprites at the same point, each scaled 10.5. Only the plain sprite
                // is clickable, and the "_big" one gets a repeating ping-pong alpha tween.
                RgSprite tSummonSprite = RgCreator.CreateSprite(mSummonIcon,
                    "internalNGUI/Atlas/Base/Base", "book_sence", 0, 0, 0, UIWidget.Pivot.Center);
                tSummonSprite.SetWHScale(10.5f);

                RgSprite tSummonShadowSprite = RgCreator.CreateSprite(mSummonIcon,
                    "internalNGUI/Atlas/Base/Base", "book_sence_big", 0, 0, 0, UIWidget.Pivot.Center);
                tSummonShadowSprite.SetWHScale(10.5f);
                //** Tween
                tSummonShadowSprite.SetTweenTowardAlpha(0, 1f, UITweener.Style.PingPong);
                // Tapping the icon opens the summon window through UI.instance.uMain. The icon
                // itself stays until FreeSummon is called again.
                tSummonSprite.GetEventLis(true, true, null).onClick += delegate(GameObject _obj){
                    UI.instance.uMain.UpdateWinSummon();
                };
            }

        }

        //点击开酒馆
        public void FreePub(bool _show)
        {
            // Follows the same build pattern as FreeSummon, with different position and sprite
            // names. A click calls UpdateWinTavern.
            mPubIcon = UtilG.Destory(mPubIcon);
            if (_show)
            {            
                mPubIcon = RgCreator.CreateContainer(cont, "mPubIcon",
                    274, 3098, RgPanel.Depth.Level7, -1939);
                RgSprite tSummonSprite = RgCreator.CreateSprite(mPubIcon,
                    "internalNGUI/Atlas/Base/Base", "pub_sence", 0, 0, 0, UIWidget.Pivot.Center);
                tSummonSprite.SetWHScale(10.5f);

                RgSprite tSummonShadowSprite = RgCreator.CreateSprite(mPubIcon,
                    "internalNGUI/Atlas/Base/Base", "pub_sence_big", 0, 0, 0, UIWidget.Pivot.Center);
                tSummonShadowSprite.SetWHScale(10.5f);
                //** Tween
                tSummonShadowSprite.SetTweenTowardAlpha(0, 1f, UITweener.Style.PingPong);
                tSummonSprite.GetEventLis(true, true, null).onClick += delegate(GameObject _obj)
                {
                    UI.instance.uMain.UpdateWinTavern();
                };
            }
        }

        public void MagicShopUpdateIcon(bool _show)
        {
            // Follows the same pattern for the MagicShop icon. A click calls UpdateWinMagicShop.
            mMagicShopIcon = UtilG.Destory(mMagicShopIcon);
            if (_show)
            {
                mMagicShopIcon = RgCreator.CreateContainer(cont, "mMagicShopIcon",
                    -18, 3835, RgPanel.Depth.Level7, -2055);
                RgSprite tSummonSprite = RgCreator.CreateSprite(mMagicShopIcon,
                    "internalNGUI/Atlas/Base/Base", "magicshop_sence", 0, 0, 0, UIWidget.Pivot.Center);
                tSummonSprite.SetWHScale(10.5f);

                RgSprite tSummonShadowSprite = RgCreator.CreateSprite(mMagicShopIcon,
                    "internalNGUI/Atlas/Base/Base", "magicshop_sence_big", 0, 0, 0, UIWidget.Pivot.Center);
                tSummonShadowSprite.SetWHScale(10.5f);
                //** Tween
                tSummonShadowSprite.SetTweenTowardAlpha(0, 1f, UITweener.Style.PingPong);
                tSummonSprite.GetEventLis(true, true, null).onClick += delegate(GameObject _obj)
                {
                    UI.instance.uMain.UpdateWinMagicShop();
                };
            }
        }

        public void JJCUpdateIcon(bool _show)
        {
            // Follows the same pattern for the JingJiChang icon. A click calls UpdateWinPk.
            mJJCIcon = UtilG.Destory(mJJCIcon);
            if (_show)
            {
                mJJCIcon = RgCreator.CreateContainer(cont, "mJJCIcon",
                   -103, 2279, RgPanel.Depth.Level7, -1936);
                RgSprite tSummonSprite = RgCreator.CreateSprite(mJJCIcon,
                    "internalNGUI/Atlas/Base/Base", "jjc_sence", 0, 0, 0, UIWidget.Pivot.Center);
                tSummonSprite.SetWHScale(10.5f);

                RgSprite tSummonShadowSprite = RgCreator.CreateSprite(mJJCIcon,
                    "internalNGUI/Atlas/Base/Base", "jjc_sence_big", 0, 0, 0, UIWidget.Pivot.Center);
                tSummonShadowSprite.SetWHScale(10.5f);
                //** Tween
                tSummonShadowSprite.SetTweenTowardAlpha(0, 1f, UITweener.Style.PingPong);
                tSummonSprite.GetEventLis(true, true, null).onClick += delegate(GameObject _obj)
                {
                    UI.instance.uMain.UpdateWinPk();
                };
            }
        }
        /// <summary>
        /// 开启升级建筑特效
        /// </summary>
        /// <param name="finish">开启新的等级后 方法回调的参数</param>
        public void OpenBuild(MDele.MCallback finish = null, bool _effect = true)
        {
            // Level 0 is raised to 1 so that ChangeBuildModel below loads a model instead of
            // hiding the name and returning. mNameCont and cont must exist, so this relies on Init
            // having built the HUD in a scene.
            if(data.lv == 0)
            {
                data.lv = 1;
            }
            isOpen = true;
            mNameCont.active = true;
            mNameCont.SetScale(1f);
            // Without the effect, finish fires after 0.01 s. With the effect, it fires after 3.2
            // s, once the name has grown to scale 2 and tweened back to 1.
            float tDelay = 0.01f;
            if(_effect)
            {
                tDelay = 3.2f;
                if(mBuildUpdateEffect != null)
                {
                    // The old effect is removed before the model reload, so two effects never
                    // overlap.
                    Destroy(mBuildUpdateEffect);
                }
                // The model is reloaded before the effect is spawned, so mModelTf.position already
                // refers to the new wrapper.
                ChangeBuildModel(data);
                mBuildUpdateEffect = Util3D.PlayParticleEffect(tf, "Effect/Rg/Prefab/changjingtexiao/changjing_shengjixiaoguo", mModelTf.position);
                mNameCont.SetScale(2);
                mNameCont.SetTweenTowardScale(1,5,UITweener.Style.Once);
                // The scene's light map is refreshed after the new model is in place.
                EHomeScene.instance.InitLightMap();
            }
            else
            {
                ChangeBuildModel(data);
            }
            
            // cont schedules the delayed callback. The callback is null-checked because finish
            // defaults to null.
            cont.RegisterDelay(() => {
                if(finish != null)finish();
            }, tDelay);
        }
        /// <summary>
        /// 升级建筑面板
        /// </summary>
        public void UpLeave(UMain _rt)
        {
            //提示层
            RgContainer mSubmitAlertCont = RgCreator.CreateContainer(_rt, "mSubmitAlertCont",
                0, 0);
            // Both costs come from RDBuild for the current level. Their zero or non-zero values
            // choose the prompt branch below.
            int tGoldCost = 0;
            int tGemCost = 0;
            tGoldCost = RDBuild.GetBuildUpdateGoldCost(data);
            tGemCost = RDBuild.GetBuildUpdateGemCost(data);
            List<string> tList = new List<string>();
            // A copy of data with lv one higher. It is used only to build the upgrade description
            // text, and data itself is not changed.
            RDBuild.RDBuildItem nextLv = new RDBuild.RDBuildItem();
            nextLv.lv = data.lv + 1;
            nextLv.changeValue = data.changeValue;
            nextLv.desc = data.desc;
            nextLv.gemCost = data.gemCost;
            nextLv.goldCost = data.goldCost;
            nextLv.idEnum = data.idEnum;
            nextLv.info = data.info;
            nextLv.maxLv = data.maxLv;
            nextLv.name = data.name;
            nextLv.unlockLv = data.unlockLv;
            
            // The description is fetched only while the next level is within maxLv, so tList stays
            // empty at max level.
            if (nextLv.lv <= data.maxLv)
            {
                tList = RDBuild.GetUpdateText(nextLv);
            }
            string str = string.Empty;
             // Joins the items with " ,". Example: ["A","B","C"] gives "A ,B ,C". An empty list
             // leaves str empty.
             if (tList.Count == 0)
            {

            }else if (tList.Count == 1)
            {
                str = tList[0];
            }else if (tList.Count > 1)
            {
                for (int i = 0; i < tList.Count; i++)
                {
                    if (i != tList.Count - 1)
                    {
                        str = str + tList[i] + " ,";
                    }
                    else
                    {
                        str +=  tList[i];
                    }
                }
            }
            // The checks run in order: locked (shows unlockLv), at or above maxLv, both costs zero
            // (the same top-level message), gem only, gold only, then both. Each branch writes
            // into mSubmitAlertCont, which is created fresh under _rt on every call.
            if (data.lv == 0)
	        {
                UWinTool.ShowSubmitAlert(mSubmitAlertCont,
                        "角色等级达到" + data.unlockLv + "级该建筑开启！", 20, null, null, 1);
	        }
            else if (data.lv >= data.maxLv)
	        {
                UWinTool.ShowSubmitAlert(mSubmitAlertCont,
                        "建筑已升级到顶级！", 20, null, null, 1);
	        }    
            else if(tGoldCost == 0 && tGemCost == 0)
            {
                UWinTool.ShowSubmitAlert(mSubmitAlertCont,
                        "建筑已升级到顶级！", 20, null, null, 1);
            }
            else if(tGoldCost == 0 && tGemCost != 0)
            {
                UWinTool.ShowSubmitAlert(mSubmitAlertCont, "升级" + data.name + "需花费[ffff00]幻神石" + tGemCost + "[-]，确定升级吗？\n[ffff00](升级： " + str + ")[-]",
                    20, () =>
                    {
                       
                        // The gem cost is checked against Dt.inst.dCub.g. If it is short, a second
                        // alert is stacked and the prompt stays open. If it is enough, the upgrade
                        // request with mBuildEnum's integer value is sent and the prompt removed.
                        // This method never changes data itself.
                        if (tGemCost > Dt.inst.dCub.g)
                        {
                            UWinTool.ShowSubmitAlert(mSubmitAlertCont,
                        "幻神石不足！", 21, null, null, 1);
                        }
                        else
                        {
                            RgNetwork.SendHttp(_rt, "action", "&key=b3&a=" + ((int)mBuildEnum).ToString());
                            mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                        }

                    }, () =>
                    {
                        // Cancel only removes the prompt container.
                        mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                    }, 2, false);
            }
            else if(tGemCost == 0 && tGoldCost != 0)
            {
                UWinTool.ShowSubmitAlert(mSubmitAlertCont, "升级" + data.name + "需花费铜钱[ffff00]" + tGoldCost + "[-]，确定升级吗？\n[ffff00](升级：" + str + ")[-]", 20, 
                    () =>
                    {
                        // The gold cost is checked against Dt.inst.dCub.s before the same request
                        // is sent.
                        if (tGoldCost > Dt.inst.dCub.s)
                        {
                            UWinTool.ShowSubmitAlert(mSubmitAlertCont,
                        "铜钱不足！", 21, null, null, 1);
                        }
                        else
                        {
                            RgNetwork.SendHttp(_rt, "action", "&key=b3&a=" + ((int)mBuildEnum).ToString());
                            mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                        }

                    }, () =>
                    {
                        mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                    }, 2,false);
            }
            else 
            {
                UWinTool.ShowSubmitAlert(mSubmitAlertCont, "升级" + data.name + "需花费铜钱[ffff00]" + tGoldCost + "[-],需花费幻神石[ffff00]" + tGemCost + "[-]，确定升级吗？\n[ffff00](升级：" + str + ")[-]", 20,
                    () =>
                    {
                        // Both shortfalls are tested first so the combined message wins. Example:
                        // gold 500 against 300 held and gem 10 against 5 held shows the combined
                        // alert, not the gold-only one.
                        if(tGoldCost > Dt.inst.dCub.s && tGemCost > Dt.inst.dCub.g)
                        {
                            UWinTool.ShowSubmitAlert(mSubmitAlertCont,
                        "铜钱、幻神石不足！", 21, null, null, 1);
                        }
                        else if (tGoldCost > Dt.inst.dCub.s)
                        {
                            UWinTool.ShowSubmitAlert(mSubmitAlertCont,
                        "铜钱不足！", 21, null, null, 1);
                        }
                         else if(tGemCost > Dt.inst.dCub.g)
                        {
                            UWinTool.ShowSubmitAlert(mSubmitAlertCont,
                        "幻神石不足！", 21, null, null, 1);
                        }
                        else
                        {
                            // Sent only when neither balance is short.
                            RgNetwork.SendHttp(_rt, "action", "&key=b3&a=" + ((int)mBuildEnum).ToString());
                            mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                        }
                    }, 
                    () =>
                    {
                        mSubmitAlertCont = UtilG.Destory(mSubmitAlertCont);
                    }, 2,false);
            }
        }
        /// <summary>
        /// On success, the effect spawns at the old wrapper's position before the model is
        /// replaced. Because it is parented to tf, it survives the wrapper being destroyed.
        /// </summary>
        public void ProcessLvUpResult(bool _result, UMain _mrt)
        {
            if(_result)
            {
                //创建升级特效
                if (mBuildUpdateEffect != null)
                {
                    Destroy(mBuildUpdateEffect);
                }
                mBuildUpdateEffect = Util3D.PlayParticleEffect(tf, "Effect/Rg/Prefab/changjingtexiao/changjing_shengjixiaoguo", mModelTf.position);

                // data is swapped for the building of the same type in the global build list. If
                // none matches, data keeps its old value.
                foreach (RDBuild.RDBuildItem b in Dt.inst.dBuild.buildList)
                {
                    if (b.idEnum == mBuildEnum)
                    {
                        data = b;
                        break;
                    }
                }
                ChangeBuildModel(data);
                
                // Some building types need a follow-up request after an upgrade, and the request
                // name depends on the type.
                if (mBuildEnum == Cf.BuildEnum.Mined || mBuildEnum ==  Cf.BuildEnum.Pool)
                {
                    //聚财猫 藏宝库需要重设是否提示来宾可以登门拜访
                    RgNetwork.SendHttp(_mrt, "csb");
                }
                else if (mBuildEnum == Cf.BuildEnum.Strength)
                {
                    //主角增加属性点需重发出战分身协议
                    RgNetwork.SendHttp(_mrt, "summon");
                }
                
                // The home menu is refreshed with the newly loaded record.
                _mrt.uHomeMenu.UpdateMenu(data);
            }
            else
            {
                // Failure only writes a log entry, and the model, data and menu stay as they were.
                UtilG.Log("升级失败？！");
            }
            
        }

        /// <summary>
        /// 模型透明度渐变效果
        /// </summary>
        /// <param name="_from">渐变起始值</param>
        /// <param name="_to">渐变最终值</param>
        /// <param name="_duration">渐变持续时间</param>
        /// <param name="_callback">渐变结束回调</param>
        public void SetEffect(float _from, float _to, float _duration, MDele.MCallback _callback)
        {
            // Unique materials using the "Rg/Diffuse" shader are gathered from every renderer
            // under the model. Renderer.materials returns per-renderer instances, so shared
            // material assets are not changed. The Contains check keeps a material from being
            // added twice.
            List<Material> material = new List<Material>();

            if (mModelGo != null)
            {
                Renderer[] rends = mModelGo.GetComponentsInChildren<Renderer>();
                foreach (var r in rends)
                {
                    var mats = r.materials;
                    foreach (var m in mats)
                    {
                        if (m.shader.name == "Rg/Diffuse" && !material.Contains(m))
                            material.Add(m);
                    }
                }     
            }
            foreach (var m in material)
            {
                // The start value is written at once, so the model shows _from before the tween's
                // first update.
                m.SetFloat("_AlphaTweenFactor", _from);
            }
            // Any running tween is destroyed first, and the new one is started on go rather than
            // on the model node.
            Destroy(mBodyShaderTween);
            mBodyShaderTween = RgTweenShader.Begin(go, _duration,
                material, "_AlphaTweenFactor", _to, UITweener.Style.Once);
            mBodyShaderTween.tweenGroup = 1;
            // The final argument registers the delegate as one-shot, so _callback fires at most
            // once per tween.
            EventDelegate.Add(mBodyShaderTween.onFinished, delegate()
            {
                if (_callback != null)
                    _callback();
            }, true);
        }
        #endregion

        #region Mono
        void Awake()
        {
            // These run inside AddComponent during Create, before Init, so Init and
            // ChangeBuildModel can rely on tf.
            go = gameObject;
            tf = transform;
        }
        #endregion

        #endregion
    }
}
