/*
 * Represents the locally controlled player as a subclass of the other-player object. Most
 * attribute properties do not keep their own state: they read and write the global player data
 * pool on GameManager, or the team manager, so the pool holds the real values. The display-model
 * getters pick an id by a fixed priority chain (blood-awaken model, transformation, fashion skin,
 * equipped item, occupation default), and some of them cache the result in ModelID or
 * CurWeaponModelID. Movement gates and the two CheckBeforUseSkill overloads run ordered status
 * checks against the flags below and the skill core. UseSkillOpt resolves the final skill id,
 * picks a target through SelectTargetObj, stores CurUseSkillId, and then calls OnEnterCombat.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.MyGrid;
using Common.Utils;
using com.game.Public.Message;
using com.game.vo;
using Games.CopyScene;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj.PlayerAI;
using Games.Map;
using Games.ServerConstData;
using Games.SkillModle;
using Shark;
using UnityEngine;
using ILRuntime.Runtime.Intepreter;
using hotfix;
using hotfix.FB;

namespace Games.LogicObj
{
    /// <summary>
    /// 主玩家对象
    /// </summary>
    public partial class Obj_MainPlayer : Obj_OtherPlayer
    {
        /// <summary>
        /// 判断是否切换场景，true表示正在切换场景，false表示没有进行场景切换
        /// </summary>
        public bool m_IsChangeScene;
        public bool bLoadModelOver;
        public bool IsSkillProgressing;
        public bool IsRoots;
        public bool IsSilence;
        public bool IsSeal;
        /// <summary>
        /// Used as a timestamp from Time.time. While it is positive and less than one second old,
        /// IsCanOperate_Move refuses movement. Once that window has passed, the method resets it to
        /// -1.
        /// </summary>
        public float RequestSkill;
        private float _lastSendSkillTime;
        /// <summary>
        /// Compared against Time.time in both movement gates. While the running skill has bit value
        /// 4 set in SkillClass, movement stays blocked for 1.5 seconds after this time.
        /// </summary>
        private float m_fLastClickAttackBtTime;
        private long m_CurUseMountItemGuid;
        private AudioListener m_AudioListener;
        private PlayerData m_playDataTool;
        /// <summary>
        /// Backing field for SelectTarget. Assign through the property so that OnSelectTargetChange
        /// receives the previous and the new target.
        /// </summary>
        private Obj_Character m_selectTarget;
        /// <summary>
        /// IsCanMoveByJoyStick allows joystick movement freely only once 0.2 seconds have passed
        /// since this time.
        /// </summary>
        public float LastPressSkillBtnTime { get; set; }
        /// <summary>
        /// Cached child object named "Shadow". ShowShadow looks it up lazily on first use and keeps
        /// it from then on.
        /// </summary>
        private GameObject m_Shadow = null;
        private AnimCurvePlayer m_AnimCurvePlayer;
        /// <summary>
        /// 镜头动画播放
        /// </summary>
        private CameraAnimation m_CameraAnimation;

        public bool m_AutoCombatRelive;
        private bool m_bStartPickCounter = false;
        private float m_fWaitMissAutoSearch;
        private float m_fPickDropCheckTime;

        /// <summary>
        /// 延迟检查物品飞入包裹的时间，延迟时间使用完后重置为0(单位为秒)，特殊场景使用
        /// </summary>
        private float m_fStartPickDropCheckTime;
        private float m_fNextSkillSetTime = 0;

        /// <summary>
        /// 上次自动挂机距离检查时间
        /// </summary>
        private float m_fAutoLastTime;

        private const float TIME_PICKDROP_INTERVAL = 0.5f;
        private const float TIME_STARTPICKDROP_INTERVAL = 3f;

        /// <summary>
        /// 当角色周围没有挂机目标时回调
        /// </summary>
        private OnFindNoEnemy onFindNoEnemy;

        private RoleAttrData m_selfAttr;

        private float m_fLastCheckTargetMove;
        private float m_fLastCheckUseSkill;
        private float m_fPlaySoundTime = 0f;
        private Transform m_GameManagerTrans;

        /// <summary>
        /// 切换场景的消息内容
        /// </summary>
        private object m_ChangeSceneMsg;
        private float m_fTimeDelayOnItemChange;
        long m_lCharmItemGuid = 0;
        private float m_fUserAutoMatchStartTime;
        private bool m_bSendMessage = false;
        private bool isTeamFollowWaiting;
        private bool isChanging;
        private bool isChangeMoveState;
        private Obj_OtherPlayer m_TeamFollowTarget;
        private const float TIME_RELEASE_MANUAL = 2f;
        public int m_fTempManualClickCount;
        private float m_fTempManualClickReleaseTime;
        private float m_fCheckPKDestacneTime;
        private float m_fCheckGuildDestacneTime;
        private bool m_isInGuildDinnerArea;
        private bool m_isLastTimeInGuildScene;
        private List<SMDBossData> WorldBossAtentionData;

        /// <summary>
        /// Mirrors the die flag into the GfxLogicBrige singleton before the base class runs, so the
        /// bridge already holds the new state while the base logic reacts.
        /// </summary>
        public override void SetDie(bool bDie)
        {
            GfxLogicBrige.Instance.MainPlayerDie = bDie;
            base.SetDie(bDie);
        }

        #region 属性

        #region 属性

        /// <summary>
        /// 设置/获取 职业属性
        /// </summary>
        public override int MenPai
        {
            // The getter reads the raw m_MenPai field, while the setter goes through the MenPai
            // property of the pool's attribute data, so reads and writes take different paths.
            get { return GameManager.gameManager.PlayerDataPool.m_AttrData.m_MenPai; }
            set { GameManager.gameManager.PlayerDataPool.m_AttrData.MenPai = value; }
        }

        /// <summary>
        /// 设置/获取 性别
        /// </summary>
        public override int Sex
        {
            // The model getters below treat Sex == 2 as the case that selects the occupation's
            // FemaleModel; every other value takes DefaultModel.
            get { return GameManager.gameManager.PlayerDataPool.m_AttrData.m_Sex; }
            set { GameManager.gameManager.PlayerDataPool.m_AttrData.m_Sex = value; }
        }

        /// <summary>
        /// 设置/获取 基本属性
        /// </summary>
        public override BaseAttr BaseAttr
        {
            get { return GameManager.gameManager.PlayerDataPool.m_MainPlayerBaseAttr; }
            set { GameManager.gameManager.PlayerDataPool.m_MainPlayerBaseAttr = value; }
        }

        /// <summary>
        /// Exposes the current target. The setter must stay the only way the field changes, because
        /// it notifies before storing.
        /// </summary>
        public Obj_Character SelectTarget
        {
            get { return m_selectTarget; }
            set
            {
                // Called before the field is overwritten, so the handler still sees the old target
                // in m_selectTarget. Assigning the same target again still calls it.
                OnSelectTargetChange(m_selectTarget, value);
                m_selectTarget = value;
            }
        }

        public override long GuildGuid
        {
            get { return GameManager.gameManager.PlayerDataPool.m_GuildId; }
        }

        /// <summary>
        /// 获取/设置 坐骑Id,为-1时没有坐骑
        /// </summary>
        public override int MountID
        {
            get
            {
                return GameManager.gameManager.PlayerDataPool.m_MountId;
            }
            set { GameManager.gameManager.PlayerDataPool.m_MountId = value; }
        }

        /// <summary>
        /// 获取 变身数据Id， 为-1时表示没有变身数据，大于0表示已经变身
        /// </summary>
        public override int BianShenId
        {
            get
            {
                return GameManager.gameManager.PlayerDataPool.BianShenId;
            }
            set
            {
                GameManager.gameManager.PlayerDataPool.BianShenId = value;
            }
        }

        /// <summary>
        /// Unlike the other attribute properties, this one lives in the team manager rather than
        /// the player data pool.
        /// </summary>
        public override int TeamShipId
        {
            get { return GameManager.gameManager.m_TeamManager.m_nTeamShipId; }

            set { GameManager.gameManager.m_TeamManager.m_nTeamShipId = value; }
        }
        /// <summary>
        /// 获取/设置 衣服和武器模型属性
        /// </summary>
        public override int ModelVisualID
        {
            get { return GameManager.gameManager.PlayerDataPool.m_ModelVisualID; }
            set { GameManager.gameManager.PlayerDataPool.m_ModelVisualID = value; }
        }

        /// <summary>
        /// 获取显示模型id
        /// </summary>
        public override int ShowModelID
        {
            // Each step returns as soon as its table rows resolve; a missing row falls through to
            // the next step. For example, with m_nBloodAwakenId = 3 and MenPai = 21, the job model
            // list is indexed at 21 / 10 - 1 = 1.
            get
            {
                //1. 优先获取嗜血模型
                if (m_nBloodAwakenId >= 0)
                {
                    FB_BloodPossessed m_FB_BloodPossessed = FB_BloodPossessedProvider.Instance.GetDataById(m_nBloodAwakenId);
                    if (m_FB_BloodPossessed != null)
                    {
                        FB_BloodPossessedModel m_FB_BloodPossessedModel =
                            FB_BloodPossessedModelProvider.Instance.GetDataById(
                                m_FB_BloodPossessed.GetJobModelIDList(MenPai / 10 - 1));
                        if (m_FB_BloodPossessedModel != null)
                        {
                            return m_FB_BloodPossessedModel.CharModelID;
                        }
                    }
                }

                //2. 变身Id 替换 模型
                FB_Vehicle vehiData = FB_VehicleProvider.Instance.GetDataById(BianShenId);
                // The vehicle lookup runs for any BianShenId. The transformation model wins only
                // when both the vehicle row and its RoleBaseAttr row exist.
                if (vehiData != null)
                {
                    FB_RoleBaseAttr roleData = FB_RoleBaseAttrProvider.Instance.GetDataById(vehiData.RoleBaseId);
                    if (roleData != null)
                    {
                        return roleData.CharModelID;
                    }
                }
                //3.时装模型
                if (GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId != -1)
                {
                    FB_PlayerSkinBase skinData =
                        FB_PlayerSkinBaseProvider.Instance.GetDataById
                            (GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId);
                    if (skinData != null)
                    {
                        return skinData.ModelID;
                    }
                }
                //4.默认模型
                if (ModelID < 0)
                {
                    FB_OccupationBase occupation =
                        FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
                    if (occupation != null)
                    {
                        if (Sex == 2)
                            ModelID = occupation.FemaleModel;
                        else
                            ModelID = occupation.DefaultModel;
                    }
                }
                return ModelID;
            }
        }
        /// <summary>
        /// 锁定id表演时的模型id
        /// </summary>
        public int ShowDefaultModelID
        {
            // Ignores the blood-awaken, transformation, skin and cache steps and derives the id
            // from occupation and sex alone.
            get
            {
                FB_OccupationBase occupation =
                    FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
                if (occupation != null)
                {
                    if (Sex == 2)
                        return occupation.FemaleModel;
                    else
                        return occupation.DefaultModel;
                }

                // Fallback when no occupation row exists, using integer division; for example,
                // MenPai 21 gives 1100 + 2 = 1102.
                return 1100 + MenPai / 10;
            }
        }

        /// <summary>
        /// 获取模型武器Id
        /// </summary>
        public override int ShowWeaponModelId
        {
            // Priority is weapon skin, then the item in equip slot 0, then the occupation default
            // weapon. Results from the last two steps are written into CurWeaponModelID.
            get
            {
                //1.时装模型
                if (GameManager.gameManager.PlayerDataPool.AvatarData.EquipWeaponId != -1)
                {
                    FB_PlayerSkinBase skinData =
                            FB_PlayerSkinBaseProvider.Instance.GetDataById
                                (GameManager.gameManager.PlayerDataPool.AvatarData.EquipWeaponId);
                    if (skinData != null)
                    {
                        return skinData.ModelID;
                    }
                }
                //2.武器模型
                Games.Item.CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(0);
                // Overwrites CurWeaponModelID only when slot 0 holds an item with an attribute
                // row. Otherwise the field keeps whatever value it held from an earlier call.
                if (item != null && item.GetEquipAttrTab != null)
                    CurWeaponModelID = item.GetEquipAttrTab.ModelId;
                //3.默认模型
                if (CurWeaponModelID < 0)
                {
                    FB_OccupationBase occupation =
                        FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
                    if (occupation != null)
                    {
                        CurWeaponModelID = occupation.DefaultWeapon;
                    }
                }
                return CurWeaponModelID;
            }
        }

        public int ShowFakeWeaponModelId
        {
            // Same chain as ShowWeaponModelId, except that any active transformation (BianShenId
            // other than -1) returns -1 first.
            get
            {
                if (BianShenId != -1)
                    return -1;
                //1.时装模型
                if (GameManager.gameManager.PlayerDataPool.AvatarData.EquipWeaponId != -1)
                {
                    FB_PlayerSkinBase skinData =
                            FB_PlayerSkinBaseProvider.Instance.GetDataById
                                (GameManager.gameManager.PlayerDataPool.AvatarData.EquipWeaponId);
                    if (skinData != null)
                    {
                        return skinData.ModelID;
                    }
                }
                //2.武器模型
                Games.Item.CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(0);
                if (item != null && item.GetEquipAttrTab != null)
                    CurWeaponModelID = item.GetEquipAttrTab.ModelId;
                //3.默认模型
                if (CurWeaponModelID < 0)
                {
                    FB_OccupationBase occupation =
                        FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
                    if (occupation != null)
                    {
                        CurWeaponModelID = occupation.DefaultWeapon;
                    }
                }
                return CurWeaponModelID;

            }
        }
        public int ShowFakeObjModelId
        {
            // Unlike ShowModelID, this chain returns the occupation default directly without
            // caching it into ModelID. It also adds a face-customisation step first and an
            // equipped-clothing step (slot 1) before the default.
            get
            {
                //1. 捏脸模型
                if (GameManager.gameManager.PlayerDataPool.KneadFaceData.m_ShowKneadFaceModel)
                {
                    FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(ModelID);
                    if (charModel != null)
                    {
                        FB_FakeObject fakeObject = FB_FakeObjectProvider.Instance.GetDataById(charModel.FakeObjId);
                        if (fakeObject != null)
                        {
                            return fakeObject.CharModelId;
                        }
                    }
                }

                //2. 变身Id 替换 模型
                if (BianShenId != -1)
                {
                    FB_Vehicle vehiData = FB_VehicleProvider.Instance.GetDataById(BianShenId);
                    if (vehiData != null)
                    {
                        FB_RoleBaseAttr roleData = FB_RoleBaseAttrProvider.Instance.GetDataById(vehiData.RoleBaseId);
                        if (roleData != null)
                        {
                            return roleData.CharModelID;
                        }
                    }
                }

                //3.时装模型
                if (GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId != -1)
                {
                    FB_PlayerSkinBase skinData =
                        FB_PlayerSkinBaseProvider.Instance.GetDataById
                            (GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId);
                    if (skinData != null)
                    {
                        return skinData.ModelID;
                    }
                }

                //4.衣服模型
                Games.Item.CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(1);
                // An item in slot 1 with an attribute row returns its ModelId directly, even if
                // that id is negative.
                if (item != null)
                    if (item.GetEquipAttrTab != null)
                    {
                        return item.GetEquipAttrTab.ModelId;
                    }
                //5.默认模型
                if (ModelID < 0)
                {
                    FB_OccupationBase occupation =
                        FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
                    if (occupation != null)
                    {
                        if (Sex == 2)
                            return occupation.FemaleModel;
                        else
                            return occupation.DefaultModel;
                    }
                }

                return ModelID;
            }
        }
        public override List<Shark.AvatarColorInfo> AvatarColorInfos
        {
            // While FittingManager reports fitting in progress, the preview dye list is returned
            // instead of the stored one. The setter always writes the stored list, whatever the
            // fitting state.
            get
            {
                if (Singleton<FittingManager>.Instance.IsFitting)
                {
                    return Singleton<FittingManager>.Instance.FittingDyeInfos;
                }
                else
                    return m_AvatarColorInfos;
            }
            set
            {
                m_AvatarColorInfos = value;
            }
        }

        /// <summary>
        /// Always returns the stored list, bypassing any fitting preview.
        /// </summary>
        public List<Shark.AvatarColorInfo> RealAvatarColorInfos
        {
            get { return m_AvatarColorInfos; }
        }
        //--
        public TeamManager TeamManager
        {
            get { return GameManager.gameManager.TeamManager; }
        }
        //--
        public override int PkModle
        {
            get { return GameManager.gameManager.PlayerDataPool.m_nPkModle; }
            set { GameManager.gameManager.PlayerDataPool.m_nPkModle = value; }
        }

        public override int StealthLev
        {
            get { return GameManager.gameManager.PlayerDataPool.m_nStealthLev; }
            set { GameManager.gameManager.PlayerDataPool.m_nStealthLev = value; }
        }

        /// <summary>
        /// 是否能够参加演武台
        /// </summary>
        public bool IsCanPKLegal
        {
            // When true, GetNameBoardColor uses its own colour string instead of the base colour.
            get
            {
                return GameManager.gameManager.PlayerDataPool.m_bIsCanPKLegal;
            }
            set
            {
                GameManager.gameManager.PlayerDataPool.m_bIsCanPKLegal = value;
            }
        }

        /// <summary>
        /// 主角技能信息
        /// </summary>
        public OwnSkillData[] OwnSkillInfo
        {
            get
            {
                return GameManager.gameManager.PlayerDataPool.m_OwnSkillInfo;
            }
            set
            {
                GameManager.gameManager.PlayerDataPool.m_OwnSkillInfo = value;
            }
        }

        public override int ShowStarSoulId
        {
            get { return GameManager.gameManager.PlayerDataPool.StarSoulData.SelectId; }
            set { GameManager.gameManager.PlayerDataPool.StarSoulData.SelectId = value; }
        }

        public override List<int> ShowMaiDianStarSoulId
        {
            get { return GameManager.gameManager.PlayerDataPool.MaiDianStarSoulData.SelectId; }
            set { GameManager.gameManager.PlayerDataPool.MaiDianStarSoulData.SelectId = value; }
        }

        public override long ShowWarPetId
        {
            get { return GameManager.gameManager.PlayerDataPool.WarPetData.SelectId; }
            set { GameManager.gameManager.PlayerDataPool.WarPetData.SelectId = value; }
        }

        public AutoEquipItem AutoEquip
        {
            get
            {
                return GameManager.gameManager.PlayerDataPool.AutoEquip;
            }
        }

        /// <summary>
        /// 星魂id
        /// </summary>
        public override int XingHunSelectId
        {
            get { return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId; }
            set { GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId = value; }
        }
        #endregion

        private int m_lastLevel = -1;

        #endregion

        public float FlyLandSpeedDownInEditor = 60;
        public float FlyLandSpeedForwardInEditor = 10;
        public float FlyStateSpeedInEditor = 100;
        public float FlyVerticalCoefInEditor = 0.6f;

        int m_nSearchRange = 15;

        int m_nHpPercentUseDrug = 50;

        //飞路用的是是那个药品
        int m_nSkillUseDrug = 31;

        //药品绑定物品ID
        int m_nHpDragItemId = 102000001;

        int m_nShopItemId_Hp = 40000001;

        int m_nNextSkill = -1;

        /// <summary>
        /// 小药间隔时间
        /// </summary>
        private float m_BuyHpCDTime = 60f;

        #region 角色自动挂机属性

        public Vector3 m_AutoCombatStarPos = Vector3.zero;

        private MyTimer m_HpDragTimer = new MyTimer();

        private float m_fSecondUpdate = -1f;

        #endregion

        /// <summary>
        /// 首次进入场景时间间隔(单位秒)
        /// </summary>
        public float ShowDialogInterval = -1;
        private int m_nTeamFollowObjId = -1;
        private Vector3 m_vNextPosition = Vector3.zero;

        private float m_fTestRadius = 2;
        //--
        /// <summary>
        /// 是否触发玩家收到图文并貌消息时需释放技能
        /// </summary>
        public float m_fTempManualTime = -1f;

        #region 定时包消息
        private ServerTimeHelper m_ServerTimeHelper = new ServerTimeHelper();
        #endregion

        private int m_nLastBossId = -1;

        /// <summary>
        /// 是否首次登陆
        /// </summary>
        private bool m_isFirstTimeLogin = true;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Obj_MainPlayer()
        {
            // Marks the object as the main player for shared logic. The BaseAttr property is
            // overridden to return the pool's attribute object, so the m_BaseAttr allocated here
            // is not what BaseAttr returns.
            m_ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER;
            m_BaseAttr = new BaseAttr();
            m_AnimCurvePlayer = new AnimCurvePlayer();
            m_CameraAnimation = new CameraAnimation();
        }
        /// <summary>
        /// 初始化主角
        /// </summary>
        /// <param name="initData"></param>
        /// <returns></returns>
        public override bool Init(Obj_Init_Data initData)
        {
            // 主角的 guid 与等级（BaseAttr 即数据池的 MainPlayerBaseAttr）
            GUID = initData.m_Guid;
            BaseAttr.Level = initData.m_nLevel;
            // Goes through the property setter, so the stored list is replaced even while a
            // fitting preview is active.
            AvatarColorInfos = initData.m_AvatarColorList;
            // Init always reports success.
            return true;
        }

        /// <summary>
        /// Coroutine that waits three seconds and then ends; it does nothing after the wait.
        /// </summary>
        private IEnumerator GCAfterMainPlayerCreate()
        {
            yield return new WaitForSeconds(3f);
        }
        #endregion

        #region 坐骑相关
        /// <summary>
        /// 坐骑和脱下坐骑
        /// </summary>
        /// <param name="nMountID">坐骑ID，为-1时脱下坐骑</param>
        public override void RideOrUnMount(int nMountID)
        {
            // The base class applies the mount first. The pool's mount id is then updated, which
            // is the same field the MountID property reads.
            base.RideOrUnMount(nMountID);
            // 更新玩家的坐骑ID
            GameManager.gameManager.PlayerDataPool.m_MountId = nMountID;
        }
        #endregion
        #region 角色状态相关
        /// <summary>
        /// 获取角色名字颜色
        /// </summary>
        /// <returns></returns>
        public override Color GetNameBoardColor()
        {
            // Handles only the IsCanPKLegal case itself; every other case returns the base colour
            // unchanged.
            string Color_str;
            if (IsCanPKLegal)
            {
                Color_str = "003300";
            }
            else
            {
                return base.GetNameBoardColor();
            }

            // As a side effect, the head-info board is switched to red when PkValue is positive
            // and to normal otherwise, but only if head info exists.
            if (m_playerHeadInfo != null)
            {
                if (BaseAttr.PkValue > 0)
                {
                    SetRedNameBoard();
                }
                else
                {
                    SetNormalNameBoard();
                }
            }
            // The returned colour comes from the fixed string set above.
            return Utils.GetColorByString(Color_str, false, 1);
        }

        public override bool IsShowNameBoard()
        {
            // Delegates to the base CanShowNameBoard check.
            return base.CanShowNameBoard();
        }

        public override bool IsShowTitle()
        {
            // Titles are hidden while running scene 1350 and shown in every other scene.
            if (GameManager.gameManager.RunningScene == 1350)
                return false;

            return true;
        }
        #endregion
        #region 操作控制相关

        #region 移动控制
        #region 技能移动速度配置表
        //-s-st-移动速度控制表
        /// <summary>
        /// 获取是否能使用摇杆移动
        /// </summary>
        /// <returns></returns>
        public bool IsCanMoveByJoyStick()
        {
            // For example, with a skill button pressed at 10.0, a call at 10.15 falls to the else
            // branch, which logs an error and allows movement only outside a normal attack. A call
            // at 10.25 returns true.
            if (Time.time - 0.2f > LastPressSkillBtnTime)
            {
                return true;
            }
            else
            {
                LogModule.ErrorLog("can not move!");
                return !IsInPugong();
            }
        }

        public bool IsInPugong()
        {
            // Without a skill core there is no normal attack in progress, so the method reports
            // false.
            if (m_SkillCore == null)
            {
                return false;
            }

            return m_SkillCore.IsInPugong();
        }

        /// <summary>
        /// 判断角色当前是否能移动
        /// </summary>
        /// <returns></returns>
        public bool IsCanOperate_Move()
        {
            //己方死亡，不能移动
            if (IsDie())
            {
                return false;
            }
            //使用的是上坐骑技能，不能移动
            if (RequestSkill > 0 && Time.time - RequestSkill < 1f)
            {
                return false;
            }
            RequestSkill = -1;
            //眩晕状态，不能移动
            if (m_IsStun || IsRoots || m_IsFrozen || IsImprisoned)
            {
                return false;
            }
            //是否正在晕眩
            if (IsJiFei)
            {
                return false;
            }
            //技能移动配置表方法
            #region
            if (m_SkillCore != null && m_SkillCore.IsUsingSkill &&
                m_SkillCore.UsingSkillBaseInfo != null && m_SkillCore.UsingSkillExInfo != null)
            {
                //如果衣服有自动重复使用功能， 并且发送了自动使用消息， 可以打断
                if (m_SkillCore.CanBreakAutoRepeatSkill)
                {
                    return true;
                }

                //其他模式， UseMove_Move和UseMove_BeginMove可以打断技能移动
                //UseMove_NotMove不可以打断
                if (m_SkillCore.UsingSkillBaseInfo.IsMove == 0 && m_SkillCore.UsingSkillBaseInfo.IsMoveBreak == 0)
                {
                    return false;
                }

                //在攻击状态下如果已经间隔1.5s，可以移动
                //IsInPugong()之前设置为2s，貌似可以移动，但常规攻击貌似只有拿远攻打人的
                //时候才会有效果,近战不会有移动间隙，改为1.5s
                if ((m_SkillCore.UsingSkillBaseInfo.SkillClass & 4) != 0 &&
                    Time.time - m_fLastClickAttackBtTime < 1.5f)
                {
                    return false;
                } 
            }
            #endregion
            // Blood-awaken and jump animation states block movement whatever the skill state.
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_BLOODAWAKE)
            {
                return false;
            }
            else if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.State_Jump)
            {
                return false;
            }

            // Movement is blocked while the camera is in chat mode.
            if (CameraLogic.Instance.IsChating)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A stricter variant of IsCanOperate_Move. It adds checks for light state, team-ship
        /// immobility, binding and BindParent, but has no RequestSkill window. The early true from
        /// CanBreakAutoRepeatSkill also skips the BindParent check further down.
        /// </summary>
        public bool IsCanOperate_MoveOfStopCurrentSkill()
        {
            if (IsLightState) return false;

            if (IsInTeamShipCanNotMove()) return false;

            if (m_bIsInBind)
            {
                return false;
            }
            //己方死亡，不能移动
            if (IsDie())
            {
                return false;
            }
            //眩晕状态，不能移动
            if (m_IsStun || IsRoots || m_IsFrozen || IsImprisoned)
            {
                return false;
            }
            //是否正在晕眩
            if (IsJiFei)
            {
                return false;
            }
            //技能移动配置表方法
            #region
            if (m_SkillCore != null && m_SkillCore.IsUsingSkill &&
                m_SkillCore.UsingSkillBaseInfo != null && m_SkillCore.UsingSkillExInfo != null)
            {
                //如果衣服有自动重复使用功能， 并且发送了自动使用消息， 可以打断
                if (m_SkillCore.CanBreakAutoRepeatSkill)
                {
                    return true;
                }

                //其他模式， UseMove_Move和UseMove_BeginMove可以打断技能移动
                //UseMove_NotMove不可以打断
                if (m_SkillCore.UsingSkillBaseInfo.IsMove == 0 && m_SkillCore.UsingSkillBaseInfo.IsMoveBreak == 0)
                {
                    return false;
                }

                //在攻击状态下如果已经间隔1.5s，可以移动
                if ((m_SkillCore.UsingSkillBaseInfo.SkillClass & 4) != 0 &&
                    Time.time - m_fLastClickAttackBtTime <1.5f)
                {
                    return false;
                }
            }
            #endregion

            //绑定时不可以移动
            if (BindParent > 0)
            {
                return false;
            }
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_BLOODAWAKE)
            {
                return false;
            }
            else if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.State_Jump)
            {
                return false;
            }
            if (CameraLogic.Instance.IsChating)
            {
                return false;
            }
            return true;
        }
        public void AdjustMainPlayerEnterSceneRotate(float fDir)
        {
            // Converts the server's direction value into a client rotation through
            // Utils.DirServerToClient.
            ObjTransform.rotation = Utils.DirServerToClient(fDir);
        }
        #endregion

        #region 阴影相关

        /// <summary>
        /// 设置阴影的显示
        /// </summary>
        /// <param name="bShow">如果阴影存在则取阴影的显示状态，不存在默认显示</param>
        public void ShowShadow(bool bShow)
        {
            // If ObjTransform is null or has no "Shadow" child, the cache stays empty and the call
            // does nothing. The lookup is retried on later calls.
            if (null == m_Shadow && null != ObjTransform)
            {
                Transform lightTransform = ObjTransform.Find("Shadow");
                if (null != lightTransform)
                {
                    m_Shadow = lightTransform.gameObject;
                }
            }
            // SetActive is called only when the state actually changes.
            if (null != m_Shadow && m_Shadow.activeSelf != bShow)
            {
                m_Shadow.SetActive(bShow);
            }
        }
        #endregion

        #region 使用技能相关

        public int GetSkillIndexById(int nSkillId)
        {
            // Linear search over the pool's skill array that returns the first matching index, or
            // -1. The array must be non-null, since its Length is read.
            for (int nIndex = 0; nIndex < OwnSkillInfo.Length; ++nIndex)
            {
                if (OwnSkillInfo[nIndex].SkillId == nSkillId)
                {
                    return nIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Ordered gate run before a skill is cast; the first failing check returns false. Steps
        /// are: skill core, death, binding, cooldown, table rows, blood-awaken whitelist, the
        /// running-skill interrupt rules, status effects, team ship, blood-awaken animation, and
        /// resource costs.
        /// </summary>
        public bool CheckBeforUseSkill(int nSkillId)
        {
            if (m_SkillCore == null)
            {
                return false;
            }

            //检查角色是否死亡
            if (IsDie())
            {
                return false;
            }

            //绑定状态不能使用技能
            if (m_bIsInBind)
            {
                return false;
            }

            int nSkillIndex = GetSkillIndexById(nSkillId);

            // Cooldown is checked only for skills found in OwnSkillInfo. A skill the player does
            // not own skips this check.
            if (nSkillIndex >= 0 && nSkillIndex < OwnSkillInfo.Length &&
                OwnSkillInfo[nSkillIndex].CDTime > 0)
            {
                return false;
            }

            FB_SkillEx skillExinfo = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (skillExinfo == null)
            {
                return false;
            }
            FB_SkillBase skillInfo = FB_SkillBaseProvider.Instance.GetDataById(skillExinfo.BaseId);
            if (skillInfo == null)
            {
                return false;
            }

            // While blood-awakened, only skills in the awakened model's skill list are allowed,
            // plus normal attacks. The job index is MenPai / 10 - 1.
            if (BloodAwakenId > 0)
            {
                FB_BloodPossessed m_FB_BloodPossessed = FB_BloodPossessedProvider.Instance.GetDataById(BloodAwakenId);
                if (m_FB_BloodPossessed != null)
                {

                    FB_BloodPossessedModel m_FB_BloodPossessedModel =
                        FB_BloodPossessedModelProvider.Instance.GetDataById(
                            m_FB_BloodPossessed.GetJobModelIDList(MenPai / 10 - 1));
                    if (m_FB_BloodPossessedModel != null)
                    {
                        List<int> skillIds = FBTools.GetListInt(m_FB_BloodPossessedModel.GetSkillIDList,
                            m_FB_BloodPossessedModel.SkillIDListLength);
                        if (!skillIds.Contains(nSkillId) && !skillExinfo.IsPuGong)
                        {
                            return false;
                        }
                    }
                }
            }

            //判断技能是否正在使用, 这个技能处于自动重复使用状态
            if (m_SkillCore.UsingSkillExInfo != null)
            {
                //如果攻击类型技能攻击还没有结束, 攻击会打断攻击
                if ((m_SkillCore.UsingSkillBaseInfo != null &&
                    (m_SkillCore.UsingSkillBaseInfo.SkillClass & 4) == 0))
                {
                    return false;
                }

                //自己打断自己，这个技能可以自动打断自己
                if (m_SkillCore.UsingSkillExInfo.SkillExID == nSkillId &&
                    !m_SkillCore.IsCanBreakAutoRepeatSkillBySelf)
                {
                    return false;
                }

                //就算是打断别人的技能， 也不是随意打断， 是由衣服控制， 服务器会一直发送， 客户端衣服控制
                if (!m_SkillCore.CanBreakAutoRepeatSkill)
                {
                    return false;
                }
            }


            // A running skill that cannot be broken by movement also blocks new skills.
            if (m_SkillCore.IsUsingSkill && m_SkillCore.UsingSkillBaseInfo != null &&
                m_SkillCore.UsingSkillBaseInfo.IsMove == 0 && m_SkillCore.UsingSkillBaseInfo.IsMoveBreak == 0)
            {
                return false;
            }

            // Stun, freeze and imprisonment allow only skills with a nonzero Forced value.
            if (m_IsStun || m_IsFrozen || IsImprisoned)
            {
                if (skillExinfo.Forced == 0)
                {
                    return false;
                }
            }

            if (IsSilence)
            {
                //如果静默了，只能使用肉身技能（可强制的技能），不限制，IsSilence设置成false，就能使用
                if ((skillInfo.SkillClass & 4) == 0 && skillExinfo.Forced == 0)
                {
                    return false;
                }
            }

            if (IsSeal)
            {
                //封印状态，除了强制技能，不能用其他技能
                if (skillExinfo.Forced == 0 && !skillExinfo.IsPuGong)
                {
                    return false;
                }
            }

            // On a team ship, only skills flagged CanUseInNotIdle may be used.
            if (IsInTeamShip() && !skillExinfo.CanUseInNotIdle)
            {
                ////在载具上?不能使用技能
                return false;
            }

            //判断是否是嗜血状态，嗜血状态不能用技能
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_BLOODAWAKE)
            {
                return false;
            }


            // DelTypeList and DelNumList are paired by index. Each cost type and amount must pass
            // CheckForUseSkillNeed, and the first shortfall rejects the skill.
            for (int i = 0; i < skillExinfo.DelTypeListLength; i++)
            {
                ESkillDelGainsType deleteIndex = (ESkillDelGainsType)skillExinfo.GetDelTypeList(i);
                int deleteNum = skillExinfo.GetDelNumList(i);
                if (!CheckForUseSkillNeed(deleteIndex, deleteNum))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Variant where the caller supplies the skill row and the team-ship state. It skips the
        /// death, binding, cooldown and FB_SkillEx lookup checks. skillExByID must be non-null,
        /// since it is dereferenced at once.
        /// </summary>
        public bool CheckBeforUseSkill(int nSkillId, FB_SkillEx skillExByID, bool isInTeam)
        {
            if (m_SkillCore == null)
            {
                return false;
            }

            FB_SkillBase skillInfo = FB_SkillBaseProvider.Instance.GetDataById(skillExByID.BaseId);
            if (skillInfo == null)
            {
                return false;
            }

            if (BloodAwakenId > 0)
            {
                FB_BloodPossessed m_FB_BloodPossessed = FB_BloodPossessedProvider.Instance.GetDataById(BloodAwakenId);
                if (m_FB_BloodPossessed != null)
                {

                    FB_BloodPossessedModel m_FB_BloodPossessedModel =
                        FB_BloodPossessedModelProvider.Instance.GetDataById(
                            m_FB_BloodPossessed.GetJobModelIDList(MenPai / 10 - 1));
                    if (m_FB_BloodPossessedModel != null)
                    {
                        List<int> skillIds = FBTools.GetListInt(m_FB_BloodPossessedModel.GetSkillIDList,
                            m_FB_BloodPossessedModel.SkillIDListLength);
                        if (!skillIds.Contains(nSkillId) && !skillExByID.IsPuGong)
                        {
                            return false;
                        }
                    }
                }
            }

            //判断技能是否正在使用, 这个技能处于自动重复使用状态
            if (m_SkillCore.UsingSkillExInfo != null)
            {
                //如果攻击类型技能攻击还没有结束, 攻击会打断攻击
                if ((m_SkillCore.UsingSkillBaseInfo != null &&
                    (m_SkillCore.UsingSkillBaseInfo.SkillClass & 4) == 0))
                {
                    return false;
                }

                //自己打断自己，这个技能可以自动打断自己
                if (m_SkillCore.UsingSkillExInfo.SkillExID == nSkillId &&
                    !m_SkillCore.IsCanBreakAutoRepeatSkillBySelf)
                {
                    return false;
                }

                //就算是打断别人的技能， 也不是随意打断， 是由衣服控制， 服务器会一直发送， 客户端衣服控制
                if (!m_SkillCore.CanBreakAutoRepeatSkill)
                {
                    return false;
                }
            }

            if (m_SkillCore.IsUsingSkill && m_SkillCore.UsingSkillBaseInfo != null &&
                m_SkillCore.UsingSkillBaseInfo.IsMove == 0 && m_SkillCore.UsingSkillBaseInfo.IsMoveBreak == 0)
            {
                return false;
            }

            if (m_IsStun || m_IsFrozen || IsImprisoned)
            {
                if (skillExByID.Forced == 0)
                {
                    return false;
                }
            }

            if (IsSilence)
            {
                //如果静默了，只能使用肉身技能（可强制的技能），不限制，IsSilence设置成false，就能使用
                if ((skillInfo.SkillClass & 4) == 0 && skillExByID.Forced == 0)
                {
                    return false;
                }
            }

            if (IsSeal)
            {
                //封印状态，除了强制技能，不能用其他技能
                if (skillExByID.Forced == 0 && !skillExByID.IsPuGong)
                {
                    return false;
                }
            }

            // Uses the caller's isInTeam flag instead of querying IsInTeamShip.
            if (isInTeam && !skillExByID.CanUseInNotIdle)
            {

                ////在载具上?不能使用技能
                return false;

            }

            //判断是否是嗜血状态，嗜血状态不能用技能
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_BLOODAWAKE)
            {
                return false;
            }

            for (int i = 0; i < skillExByID.DelTypeListLength; i++)
            {
                ESkillDelGainsType deleteIndex = (ESkillDelGainsType)skillExByID.GetDelTypeList(i);
                int deleteNum = skillExByID.GetDelNumList(i);
                if (!CheckForUseSkillNeed(deleteIndex, deleteNum))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when bit value 1 of TargetType is clear and either SelLogic is 0 or
        /// IsAutoSelectTar is set. For example, TargetType 2, SelLogic 3 and IsAutoSelectTar false
        /// gives false.
        /// </summary>
        public bool IsSkillNeedSelectTar(FB_SkillBase _skillBase, FB_SkillEx _skillEx)
        {
            if (_skillBase == null || _skillEx == null)
            {
                return false;
            }
            if ((_skillBase.TargetType & 1) == 0 && (_skillBase.SelLogic == 0 || _skillBase.IsAutoSelectTar))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Entry point for casting from a button. A non-null button means a manual press, which
        /// cancels a pending switch into auto combat before anything else.
        /// </summary>
        public void UseSkillOpt(int nSkillId, GameObject skillBtn)
        {
            if (null != skillBtn)
            {
                //手动挂机时，点击技能释放
                //镜头不会拉回
                BreakWillEnterAutoCombat();
            }

            FB_SkillEx skillExinfo = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (skillExinfo == null)
            {
                return;
            }

            FB_SkillBase skillInfo = FB_SkillBaseProvider.Instance.GetDataById(skillExinfo.BaseId);
            if (skillInfo == null)
            {
                return;
            }

            // A queued next-skill value of -2 is cleared to -1 before the new cast.
            if (SkillCore.NextSkillId == -2)
            {
                SkillCore.NextSkillId = -1;
            }

            int replaceSkillId = nSkillId;
            // Combo chaining: a normal attack is replaced by the next id of the previous normal
            // attack if that attack happened less than 2 seconds ago. For example, if the last
            // attack was at 10.0 with NextSkillExId 1002, a press at 11.5 casts 1002, while a
            // press at 12.1 keeps the original id.
            if (skillExinfo.IsPuGong)
            {
                FB_SkillEx lastSkillExinfo = FB_SkillExProvider.Instance.GetDataById(m_SkillCore.LastPugongSkillId);

                if (lastSkillExinfo != null && lastSkillExinfo.IsPuGong
                    && lastSkillExinfo.NextSkillExId != -1 && (Time.time - m_SkillCore.LastPugongSkillTime < 2f))
                {
                    //技能替换
                    replaceSkillId = lastSkillExinfo.NextSkillExId;
                }
            }

            nSkillId = replaceSkillId;

            //对角色选择对象进行判断
            Obj_Character skillTar = SelectTargetObj(nSkillId);

            // The resolved id is stored before OnEnterCombat, which receives only the target.
            CurUseSkillId = nSkillId;

            OnEnterCombat(skillTar);
        }

        /// <summary>
        /// Same id resolution as the button overload, but the caller supplies the target. It does
        /// no target validation and does not cancel pending auto combat.
        /// </summary>
        public void UseSkillOpt(Obj_Character target,int nSkillId)
        {
            FB_SkillEx skillExinfo = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (skillExinfo == null)
            {
                return;
            }

            FB_SkillBase skillInfo = FB_SkillBaseProvider.Instance.GetDataById(skillExinfo.BaseId);
            if (skillInfo == null)
            {
                return;
            }

            if (SkillCore.NextSkillId == -2)
            {
                SkillCore.NextSkillId = -1;
            }

            int replaceSkillId = nSkillId;
            if (skillExinfo.IsPuGong)
            {
                FB_SkillEx lastSkillExinfo = FB_SkillExProvider.Instance.GetDataById(m_SkillCore.LastPugongSkillId);

                if (lastSkillExinfo != null && lastSkillExinfo.IsPuGong
                    && lastSkillExinfo.NextSkillExId != -1 && (Time.time - m_SkillCore.LastPugongSkillTime < 2f))
                {
                    //技能替换
                    replaceSkillId = lastSkillExinfo.NextSkillExId;

                }
            }

            nSkillId = replaceSkillId;

            CurUseSkillId = nSkillId;


            OnEnterCombat(target);
        }

        /// <summary>
        /// 根据技能选择目标, 首先判断角色是否有选择对象
        /// </summary>
        /// <param name="nSkillId"></param>
        /// <returns></returns>
        private Obj_Character SelectTargetObj(int nSkillId)
        {
            Obj_Character selectTar = null;
            //如果角色选择了对象，对象不为角色自己的情况下
            if (SelectTarget != null && SelectTarget.ServerID != ServerID)
            {
                selectTar = SelectTarget;

                // NPCs are validated only by their existence in ObjManager, so the GameObject
                // checks below do not apply to them.
                if (SelectTarget.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                {
                    if (!Singleton<ObjManager>.Instance.IsObjExist(SelectTarget.ServerID))
                    {
                        selectTar = null;
                    }
                }
                else if (SelectTarget.gameObject == null)
                {
                    selectTar = null;
                }

                else if (!SelectTarget.gameObject.activeSelf)
                {
                    selectTar = null;
                }

                else if (selectTar.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
                {
                    Obj_OtherPlayer other = selectTar as Obj_OtherPlayer;
                    if (other != null)
                    {
                        //同一队伍的队长选择了另一个队长， 此队长跟着选择这个目标，虽然这个队长已经不属于这个队伍， 但是还被滞留选择， 只能在这里做第二次检查
                        if (other.m_bInTeamShipNotCanAttacked)
                        {
                            selectTar = null;
                        }
                        //已死亡的角色
                        if (other.IsDie())
                        {
                            selectTar = null;
                            MessageTipManager.ShowTips(12118);
                        }

                        // In scene 1350, a player more than 25 units away is dropped whenever
                        // IsExistNearerCanSelectOtherPlayer reports a nearer valid candidate.
                        if (GameManager.gameManager.RunningScene == 1350)
                        {
                            //拍卖行地图敌人过远
                            float dist = Vector3.Distance(this.Position, other.Position);
                            if (dist > 25f)
                            {
                                if ( IsExistNearerCanSelectOtherPlayer(nSkillId, other.ServerID, dist) )
                                {
                                    selectTar = null;
                                }
                            }
                        }
                    }

                }
            }

            // Returns null when the skill rows are missing, even if a valid target was found
            // above.
            FB_SkillEx skillExinfo = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (skillExinfo == null)
            {
                return null;
            }

            FB_SkillBase skillInfo = FB_SkillBaseProvider.Instance.GetDataById(skillExinfo.BaseId);
            if (skillInfo == null)
            {
                return null;
            }

            //如果技能要选择目标
            if (selectTar == null || selectTar.IsDie())
            {
                if (IsSkillNeedSelectTar(skillInfo, skillExinfo))
                {
                    selectTar = SelectSkillTarget(nSkillId);

                    if (selectTar != null)
                    {
                        if (selectTar.ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                        {
                            OnSelectTarget(selectTar, false);
                        }
                    }
                    else
                    {
                        //如果是选择敌人，必须是有一个符合技能的敌人
                        OnSelectTarget(null, false);
                    }
                }
            }
            else
            {
                //如果有选择对象，但其声望类型不是0，会选择自动放时选择的类型
                if ((int)Reputation.GetObjReputionType(selectTar, -1, -1, -1) != 0)
                {
                    Obj_Character otherPlayer = SelectSkillTarget(nSkillId);
                    if (otherPlayer != null && otherPlayer.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                    {
                        selectTar = otherPlayer;
                    }
                }
            }
            return selectTar;
        }
        #endregion

        #endregion
        #endregion
    }
}
