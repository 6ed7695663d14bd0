/*
 * Client-side logic for a player character other than the local one, which the local player reuses
 * as well (the code checks `ObjType` and `this is Obj_MainPlayer`). `Init` copies a server init
 * record into attributes, resolves the displayed model, sizes the collider and starts the
 * head-info board load, nav agent and flight state. Each frame `Update` runs effect delays,
 * flight, ground movement, the mount, idle recreation animations, the wing effect timer and the
 * blood-awakening expiry. Flight is a state machine in `curFlyState`: a request goes to the
 * server, the response calls `SetFlyMode`, and animation-finish callbacks plus `UpdateFly` move
 * the character through take-off, idle, move and landing. The head-info board loads
 * asynchronously, so every board method first checks `m_playerHeadInfo` for null.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Shark;
using Games.Animation_Modle;
using Games.GlobeDefine;
using Games.LogicObj;
using static Games.GlobeDefine.CharacterDefine;


namespace Games.LogicObj
{
    /// <summary>
    /// Displayed character for another player. Main-player-only behaviour is gated on `ObjType` or
    /// on identity with `ObjManager.MainPlayer`, so only the local player sends network messages or
    /// touches the camera and UI.
    /// </summary>
    public class Obj_OtherPlayer : Obj_Character
    {
        /// <summary>
        /// Per-frame tag. `Update` resets it to empty after the mount update, so a value set
        /// elsewhere lasts at most until the next `Update`.
        /// </summary>
        public string OtherPlayerMoveTag = string.Empty;

        /// <summary>
        /// Component on the loaded head-info board. It stays null until `OnLoadNameBoard` runs,
        /// which is why the board methods guard against null.
        /// </summary>
        public PlayerHeadInfo m_playerHeadInfo = null;
        private string m_strTitleInvestitive;
		/// <summary>
		/// Current title id, set in `Init` and read or written through `CurTitleID`.
		/// </summary>
		private int m_CurTitleID = 0;

        /// <summary>
        /// Server GUID, -1 until `Init`. `UpdateNameBoardInfo` and `UpdateChiJiRankId` compare it
        /// with the main player's GUID or with list entries to pick their data source.
        /// </summary>
        private long m_GUID = -1;
        public long m_GuildGuid = -1;
        /// <summary>
        /// Virtual so a subclass can supply the guild id from its own data. The base version just
        /// stores the value.
        /// </summary>
        public virtual long GuildGuid 
        {
            get { return m_GuildGuid;}
            set
            {
                m_GuildGuid = value;
            }
        }
        /// <summary>
        /// Guild position and name. `UpdateNameBoardInfo` reads these for non-local players; for
        /// the local player it reads the data pool instead.
        /// </summary>
        public virtual int GuildPosition { get; set; }
        public virtual string GuildName { get; set; }
        /// <summary>
        /// Partner name and GUID. `UpdateNameBoardInfo` shows the partner label only when
        /// `PartnerGuid` is greater than 0.
        /// </summary>
        public virtual string PartnerName { get; set; }
        public virtual long PartnerGuid { get; set; }
        /// <summary>
        /// Effect currently played by `ShowKylinAndAttrEffect`, kept so it can be stopped before a
        /// new one starts. -1 means none.
        /// </summary>
        private int m_kylinEffectId = -1;
        /// <summary>
        /// Level, sect (`MenPai`) and sex start at -1 until `Init` fills them. `MenPai / 10 - 1` is
        /// used throughout as a sect index, so sect values are multiples of 10.
        /// </summary>
        private int m_nLevel = -1;
        private int m_nMenPai = -1;
        private int m_nSex = -1;
        /// <summary>
        /// VIP cost. Writing it through `VipCost` refreshes the name board via `OnVipCostChange`.
        /// </summary>
        private int  m_nVipCost = -1;
        /// <summary>
        /// PK mode from the server. `Init` writes it twice; the second write is followed by
        /// `OptChangPKModle`, which recolours the name board.
        /// </summary>
        public int m_nPkModle = -1;
        private bool m_bIsInMainPlayerPKList = false;
        /// <summary>
        /// Mount id. Code tests `&gt; 0` for "riding" and -1 for none. The id is kept even while
        /// the model is hidden so `SetVisible` can ride later.
        /// </summary>
        private int m_MountID = -1;
        public virtual int PvpCamp { get; set;}
        /// <summary>
        /// Set from init data and reset to false in the constructor.
        /// </summary>
        public bool IsWildEnemyForMainPlayer { get; set; }
        public bool IsInShareBossArea { get; set;}
        /// <summary>
        /// Mount component owning the mount GameObject while riding. Null when on foot.
        /// </summary>
        private Obj_Mount m_MountObj = null;
        /// <summary>
        /// Vehicle table id for a transformation. When the row exists it overrides the displayed
        /// model, and it blocks mounting and wings.
        /// </summary>
        private int m_BianShenId = -1;
        /// <summary>
        /// Visual id copied from init data; only stored here.
        /// </summary>
        private int m_ModelVisualID = -1;
        /// <summary>
        /// Weapon, hair and face model ids. -1 means unset; `ShowWeaponModelId`, `ShowHairId` and
        /// `ShowFaceId` supply fallbacks.
        /// </summary>
        private int m_CurWeaponModelID = -1;
        private int m_CurHairModelID = -1;
        private int m_CurFaceModelID = -1;
        /// <summary>
        /// Team id, exposed through the virtual `TeamId` property.
        /// </summary>
        public int m_nTeamId;
        /// <summary>
        /// While true, `UpdateFly` skips all flight movement and `CanPlayRecreationAnimation`
        /// refuses idle animations.
        /// </summary>
        public bool m_bInTeamShipNotCanAttacked;
        /// <summary>
        /// Guardian id. `ShowShouHu` compares it to skip reloading the same guardian; `EndShouHu`
        /// can reset it to -1.
        /// </summary>
        public int ShouHuId = -1;
        /// <summary>
        /// Team-ship id, used by `OnBindOpt` to look up the ship's mount and bind points.
        /// </summary>
        private int m_nTeamShipId = -1;
        /// <summary>
        /// Blood-awakening id, -1 when inactive. The `BloodAwakenId` setter maps 0 to -1, so only
        /// negative means inactive. A value of 0 or more switches the displayed model.
        /// </summary>
        protected int m_nBloodAwakenId = -1;
        /// <summary>
        /// Guardian component created by `ShowShouHu` or `DelayShowShouHu`. Its active state
        /// follows the model visibility in `SetVisible`.
        /// </summary>
        public Obj_ShouHu ShouHuLogic = null;
        /// <summary>
        /// Selected star-soul unit id, set by `Init` and `InitXingHunObj`.
        /// </summary>
        private int m_XingHunId = -1;
        /// <summary>
        /// `Time.time` at which `UdpateBlood` ends blood awakening. -1 disables the check.
        /// </summary>
        private float m_BloodAwakenEndTime = -1;

        /// <summary>
        /// Equipment star count, passed to `Utils.OnEquipStarCountChange` when the weapon reloads.
        /// </summary>
        public int StarCount = 0;

        /// <summary>
        /// Set to true when a positive blood-awakening id is applied, and passed to the graphics
        /// bridge.
        /// </summary>
        public bool IsEnteringBlood = false;
        /// <summary>
        /// Star-soul companion object. `ShowNameBoard`, `UnMount`, flight transitions and
        /// move-speed changes all forward to it when present.
        /// </summary>
        private Obj_XingHun m_XingHunObj;

        /// <summary>
        /// Face-customisation data copied from init data.
        /// </summary>
        public Shark.SMDKneadFaceFinalData m_KneadFaceData = null;
        /// <summary>
        /// While true, `CanPlayRecreationAnimation` refuses to start idle recreation animations.
        /// </summary>
        private bool m_IsSpecialFit = false;
        /// <summary>
        /// Flag exposed through `IsOnBloodAwakenDie`; only stored here.
        /// </summary>
        private bool isOnBloodAwakenDie = false;
        /// <summary>
        /// Compared with the main player's camp in scene 1650 to colour names and drive camp icons.
        /// </summary>
        private int m_battleCamp = -1; //阵营
        /// <summary>
        /// Passed to the head info in scene 1650. Outside that scene 0 is shown instead.
        /// </summary>
        private int m_QXSubmitType = 0; //是否已经提交过设计图

		/// <summary>
		/// Colour entries applied by `InitModelColor`. `ChangePlayerWeaponModel` copies them into a
		/// pooled list for each weapon piece it loads.
		/// </summary>
		protected List<AvatarColorInfo> m_AvatarColorInfos = null;

        /// <summary>
        /// Read by `SetLingGangValueCDState`: true stops the step-level effect, false plays it.
        /// </summary>
        private  bool m_bIsLingGangValueCD = true;          //控制灵纲气值条变灰标识符
        public  bool IsLingGangValueCD
        {
        	get { return m_bIsLingGangValueCD; }
        	set
	        {
	        	m_bIsLingGangValueCD = value;
	        }
        }
        /// <summary>
        /// Id in the step table. -1 finds no row, so `SetLingGangValueCDState` then shows nothing.
        /// </summary>
        private  int m_nLingGangStepLevel = -1;             //控制灵纲气值条特效组显示级别
        public  int LingGangStepLevel
        {
        	get { return m_nLingGangStepLevel; }
        	set
	        {
	        	m_nLingGangStepLevel = value;
	        }
        }

        /// <summary>
        /// Effect table id. `InitFly` reads its path into `m_AccelerateEffectPath` for the
        /// camera-attached speed-up effect.
        /// </summary>
        private const int ACCELERATE_EFFECT_ID = 3000;
        /// <summary>
        /// String-dictionary ids for tips: above the maximum height, below the minimum height, and
        /// wing power exhausted.
        /// </summary>
        private const int DICTSTR_FLY_MAX = 11201;
        private const int DICTSTR_FLY_MIN = 11202;
        private const int DICTSTR_WINGPOW_COST = 11205;
        //二，飞行相关数据及属性
        //飞行相关数据
        //速度
        private float m_fFlySpeed = 12f;                                    //飞行速度默认值
        /// <summary>
        /// Speed while boosting. For the main player, `FlySpeedUp` reads the wing data instead.
        /// </summary>
        private float m_fFlySpeedUp = 18f;                                  //飞行加速速度默认值
        private float m_fFlyVerticalCoef = 0.8f;                            //垂直飞行速度系数
        /// <summary>
        /// Vertical speed during take-off (`UpdateFlyUp`), landing descent (`UpdateFlyDown`) and
        /// the forward speed while landing. The main player uses its editor-tuned values instead.
        /// </summary>
        private float m_fFlyStateUpSpeed = 100f;                            //起飞速度
        private float m_fFlyStateDownSpeed = 60;                            //降落速度
        private float m_fFlyStateFowardSpeed = 10f;                         //降落前进速度
        //高度
        private float m_fFlyLine_Min = 30f;                                 //最低飞行高度
        /// <summary>
        /// `InitFly` overwrites the minimum, maximum, default and path heights from the scene-class
        /// table, so these initialisers apply only before that call. `FlyMoveInDir` and
        /// `GoToFlyIdle` clamp y to [min, max].
        /// </summary>
        private float m_fFlyLine_Max = 100f;                                //最高飞行高度
        private float m_fFlyLine_PathMin = 0;                               //飞行的地形高度
        private float m_fFlyLine_Default = 40;                              //默认飞行高度
        //边界线
        private float m_fFlyXMin = 0;                                       // x坐标最小值
        /// <summary>
        /// Horizontal flight box filled by `InitFly`: x in [-OffX, Width], z in [-OffZ, Length].
        /// Example: OffX 50 and Width 512 give x from -50 to 512. `FlyMoveInDir` clamps the
        /// position to it.
        /// </summary>
        private float m_fFlyXMax = 0;                                       // x坐标最大值
        private float m_fFlyZMin = 0;                                       // z坐标最小值
        private float m_fFlyZMax = 0;                                       // z坐标最大值
        //方向
        private Vector3 m_vOptVertDir = Vector3.zero;   // 飞行垂直操作方向    
        /// <summary>
        /// The Opt* values are what the player requests now. The Cur* values are what was last
        /// accepted and sent. `FlyMove` compares the two so it only acts when the input changed.
        /// </summary>
        private Vector3 m_vOptHorDir = Vector3.zero;    // 飞行水平操作方向
        private Vector3 m_vCurVertDir = Vector3.zero;   // 飞行当前垂直方向
        private Vector3 m_vCurHorDir = Vector3.zero;    // 飞行当前水平方向
        //速度
        private float m_fOptSpeed = 0;						// 操作速度
        private float m_fCurSpeed = 0;						// 当前速度  用于判断操作是否有改变
        /// <summary>
        /// Only reachable through `DelayTime`, whose setter clamps negative values to 0.
        /// </summary>
        private float m_lDelayTime = 0;						// 延迟时间

        //同步位置及朝向
        private Vector3 m_vSyncPos = Vector3.zero;          // 同步位置
        /// <summary>
        /// Server-sent overrides. `UpdateFlyMove` applies each once and zeroes it, so
        /// `Vector3.zero` means "nothing pending".
        /// </summary>
        private Vector3 m_vSynFace = Vector3.zero;          // 同步朝向

        /// <summary>
        /// `Vector3.zero` means "no target". `UpdateFlyMove` clears the flight input once the
        /// movement direction no longer points toward this point.
        /// </summary>
        private Vector3 pathTargetPos = Vector3.zero;       // 自动寻路开始前 保存的目的位置 用以下次补偿

        //每次飞行时 都会碰到边线  这里根据 m_LastCollisionPosition 参考点 防止通讯信息的发送

        private float m_fAnimationTimer;                    // 动画计时器

        /// <summary>
        /// Seconds since the height tip was shown. `UpdateFly` counts them up and resets them to -1
        /// after 30 s, so the tip can appear again.
        /// </summary>
        private float m_fDelayMin = -1;                     // 超低空界线计时器  -1 代表不计 
        private float m_fDelayMax = -1;                     // 超高空界线计时器  -1 代表不计

        /// <summary>
        /// Set by `ChangeFlyModeRequest`. When true, `ChangeFlyModeResponse` clears any path target
        /// on take-off or landing.
        /// </summary>
        private bool m_bIsRestPathTarget = true;            // 起飞降落的动作完成后是否恢复自动寻路的目的地 

        /// <summary>
        /// Backing field for `IsFlying`. The setter fires side effects only on a real change.
        /// </summary>
        private bool m_bIsFlying;
        /// <summary>
        /// Set only by `SetSpeedUpResponse`, i.e. after the server answers, not when the request is
        /// sent.
        /// </summary>
        private bool m_bIsSpeedup;
        /// <summary>
        /// Guards the coroutine in `ExeDelayUnloadWing`. `ChangeFlyModelClick` clears it, which
        /// cancels a pending unload.
        /// </summary>
        private bool m_IsDelayUnLoadWing;
        /// <summary>
        /// Flight sub-state, written through `CurFlyState` so the idle and move timers stay
        /// consistent.
        /// </summary>
        private GameDefine_Globe.FLY_STATE curFlyState;
        /// <summary>
        /// Terrain point under the character when landing starts. `UpdateFlyDown` descends until y
        /// reaches it, then snaps there.
        /// </summary>
        private Vector3 landTargetPos;

        /// <summary>
        /// Loaded wing model and optional extra model, both parented under the bind point given by
        /// the wing table.
        /// </summary>
        private GameObject m_WingGo;
        private GameObject m_WingExtraGo;
        /// <summary>
        /// One-shot callbacks stored by `TakeOff` and `Land`. They are invoked and cleared in
        /// `OnFlyTakeOffFinish` and `OnFlyLand`.
        /// </summary>
        private FlyDelegate m_TakeOffDelegate;
        private FlyDelegate m_LandDelegate;
        /// <summary>
        /// Speed-up effect. It is parented to the main camera once loaded; `m_LoadAccEffect` stops
        /// a second load while the first is still pending.
        /// </summary>
        private string m_AccelerateEffectPath;
        private GameObject m_AcceEffect;
        private bool m_LoadAccEffect;
        /// <summary>
        /// True after `ShowWing`, false after `HideWing`. `ChangeWingEffect` skips the effect while
        /// a visible wing model exists.
        /// </summary>
        private bool IsShowWing;
        /// <summary>
        /// Set while a random fancy flight animation plays. Cleared on every flight animation
        /// finish.
        /// </summary>
        public bool bFancyFlying;

        /// <summary>
        /// Sentinel meaning "no collision recorded". `SendFlyMoveMsg` resets
        /// `m_LastCollisionPosition` to it, so the next collision is reported again.
        /// </summary>
        private static readonly Vector3 CannotReachPos = new Vector3(-1000, -1000, -1000);
        private Vector3 m_LastCollisionPosition = CannotReachPos;

        /// <summary>
        /// The random idle or move wait before a fancy animation is drawn from [5, 7) seconds.
        /// </summary>
        const float Idle_Random_Min = 5.0f;                 //飞行中随即停留动作
        const float Idle_Random_Max = 7.0f;
        private float idleRandom = 0.0f;
        /// <summary>
        /// The anim randoms lie in [0, 1]. Rounding them picks fancy animation 1 or 2.
        /// </summary>
        private float flyRandom = 0.0f;
        private float idleAnimRandom = 0.0f;
        private float flyAnimRandom = 0.0f;
        /// <summary>
        /// `realtimeSinceStartup` when fly idle or move began, or -1 when the timer is off. The
        /// `CurFlyState` setter keeps these in step with the state.
        /// </summary>
        private float idleTime = 0.0f;
        private float moveTime = 0.0f;

        /// <summary>
        /// -1 means "not yet received from the server", in which case `CurWingPower` reports the
        /// maximum.
        /// </summary>
        private float m_nCurWingPower = -1f;
        /// <summary>
        /// Read from the local player's data pool even on other players' instances.
        /// </summary>
        public int MaxWingPower
        {
            get { return GameManager.gameManager.PlayerDataPool.WingData.WingPowerMax; }
        }

        public int WingPowRecoveryPS
        {
            get { return GameManager.gameManager.PlayerDataPool.WingData.WingPowerRecover; }
        }

        /// <summary>
        /// Reports the maximum until a value is set, and clamps stored values above the maximum
        /// down to it. Example: stored 130 with max 100 becomes 100.
        /// </summary>
        public float CurWingPower
        {
            get
            {
                if (m_nCurWingPower == -1f)
                {
                    return GameManager.gameManager.PlayerDataPool.WingData.WingPowerMax;
                }

                if (m_nCurWingPower > MaxWingPower)
                {
                    m_nCurWingPower = MaxWingPower;
                }

                return m_nCurWingPower;
            }

            set { m_nCurWingPower = value; }
        }

        /// <summary>
        /// Multiplier in the drain formula of `UpdateWingPower`.
        /// </summary>
        int m_nWingPowerCostPTS = 1;

        /// <summary>
        /// Last wing id given to `InitWing`. `ChangeWingEffect` skips reloading while the id is
        /// unchanged.
        /// </summary>
        private int m_nCachedWingId = -1;
        /// <summary>
        /// Wing-effect timer. It starts at 10 against a 15 s period, so the first
        /// `ChangeWingEffect` fires after about 5 s. Each call resets it to 0, giving 15 s until
        /// the next.
        /// </summary>
        private const float WingShowInitStart = 10f;
        public const float WingShowInitDelay = 15f;
        private float WingShowDelay = WingShowInitDelay;
        private float m_fWingCurrentDelay = WingShowInitStart;

        /// <summary>
        /// Callback type for the take-off and landing completion hooks.
        /// </summary>
        public delegate void FlyDelegate();

        public Vector3 SyncPos
        {
            get { return m_vSyncPos; }
            set { m_vSyncPos = value; }
        }

        public float DelayTime
        {
            get { return m_lDelayTime; }
            set
            {
                if (value < 0)
                {
                    m_lDelayTime = 0;
                }
                else
                {
                    m_lDelayTime = value;
                }
            }
        }

        public Vector3 SynFace
        {
            get { return m_vSynFace; }
            set { m_vSynFace = value; }
        }

        public float OptSpeed
        {
            get { return m_fOptSpeed;}
            set {m_fOptSpeed = value;}
        }

        public Vector3 OptHorDir
        {
            get { return m_vOptHorDir; }
            set { m_vOptHorDir = value; }
        }

        public Vector3 OptVertDir
        {
            get { return m_vOptVertDir; }
            set { m_vOptVertDir = value; }
        }

        /// <summary>
        /// The main player derives its speed from wing data divided by 20 (e.g. 240 gives 12).
        /// Others use the stored value, default 12.
        /// </summary>
        public float FlySpeed
        {
            get 
            {
                if(ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    return GameManager.gameManager.PlayerDataPool.WingData.WingFlySpeed / 20f;
                }
                return m_fFlySpeed;
            }
            set { m_fFlySpeed = value; }
        }

        public float FlySpeedUp
        {
            get 
            {
                if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    return GameManager.gameManager.PlayerDataPool.WingData.WingQuickenFlySpeed / 20f; 
                }
                return m_fFlySpeedUp;
            }
            set { m_fFlySpeedUp = value; }
        }

        public float FlyLineMin
        {
            get { return m_fFlyLine_Min; }
            set { m_fFlyLine_Min = value; }
        }

        public float FlyLineMax
        {
            get { return m_fFlyLine_Max; }
            set { m_fFlyLine_Max = value; }
        }

        public float FlyLinePathMin
        {
            get { return m_fFlyLine_PathMin; }
            set { m_fFlyLine_PathMin = value; }
        }

        public float FlyLineDefault
        {
            get { return m_fFlyLine_Default; }
            set { m_fFlyLine_Default = value; }
        }

        /// <summary>
        /// The main player reads its editor-tuned take-off speed. The cast holds because `ObjType`
        /// is main player only on `Obj_MainPlayer`.
        /// </summary>
        public float FlyStateUpSpeed
        {
            get 
            {
                if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    Obj_MainPlayer player = (Obj_MainPlayer)this;
                    return player.FlyStateSpeedInEditor;
                }
                return m_fFlyStateUpSpeed; 
            }
            set { m_fFlyStateUpSpeed = value; }
        }

        public float FlyStateDownSpeed
        {
            get 
            {
                if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    Obj_MainPlayer player = (Obj_MainPlayer)this;
                    return player.FlyLandSpeedDownInEditor;
                }
                return m_fFlyStateDownSpeed; 
            }
            set { m_fFlyStateDownSpeed = value; }
        }

        public float FlyStateFowardSpeed
        {
            get 
            {
                if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    Obj_MainPlayer player = (Obj_MainPlayer)this;
                    return player.FlyLandSpeedForwardInEditor;
                }
                return m_fFlyStateFowardSpeed; 
            }
            set { m_fFlyStateFowardSpeed = value; }
        }

        public float FlyVerticalCoef
        {
            get
            {
                if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    Obj_MainPlayer player = (Obj_MainPlayer)this;
                    return player.FlyVerticalCoefInEditor;
                }
                return m_fFlyVerticalCoef; 
            }
            set { m_fFlyVerticalCoef = value; }
        }

        public bool IsSpeedup
        {
            get { return m_bIsSpeedup; }
        }

        /// <summary>
        /// Side effects fire only when the value actually changes: flight UI/camera/wing-effect
        /// handling, plus the graphics bridge for the main player.
        /// </summary>
        public bool IsFlying
        {
            get { return m_bIsFlying; }
            set
            {
                if (m_bIsFlying != value)
                {
                    m_bIsFlying = value;
                    OnFlyStateChange(m_bIsFlying);
                    if (m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                    {
                        GfxLogicBrige.Instance.SetIsInSky(value);
                    }
                }
            }
        }

        /// <summary>
        /// Steering input is accepted only while hovering or moving, never mid take-off or landing.
        /// </summary>
        public bool IsCanFlyOperate
        {
            get
            {
                return curFlyState == GameDefine_Globe.FLY_STATE.STATE_IDLE || curFlyState == GameDefine_Globe.FLY_STATE.STATE_MOVE;
            }
        }

        /// <summary>
        /// Blocked during a world-transfer request or any take-off or landing sub-state.
        /// </summary>
        public bool IsCanFlyStateChange
        {
            get
            {
                if (GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans)
                {
                    return false;
                }

                return curFlyState != GameDefine_Globe.FLY_STATE.STATE_TAKEOFF && curFlyState != GameDefine_Globe.FLY_STATE.STATE_UP && 
                        curFlyState != GameDefine_Globe.FLY_STATE.STATE_UPTOLINE && curFlyState != GameDefine_Globe.FLY_STATE.STATE_LAND && 
                        curFlyState != GameDefine_Globe.FLY_STATE.STATE_DOWNTOLINE && curFlyState != GameDefine_Globe.FLY_STATE.STATE_DOWN;
            }
        }

        public bool IsFlyMoving
        {
            get { return curFlyState == GameDefine_Globe.FLY_STATE.STATE_MOVE; }
        }

        /// <summary>
        /// True only when terrain under the current position is reachable and not above the
        /// character. Unreachable terrain gives false.
        /// </summary>
        public bool IsCanLand
        {
            get
            {
                bool canReach = false;
                Vector3 pos = Games.Scene.ActiveScene.GetTerrainPosition(Position, out canReach);
                if (canReach)
                {
                    return pos.y <= Position.y;
                }
                return canReach;
            }
        }

        /// <summary>
        /// With reachable terrain it returns the `GetPositionCanLand` probe result; otherwise it
        /// returns the terrain query result directly.
        /// </summary>
        public Vector3 GetLandPosition()
        {
            bool canReach = false;
            Vector3 pos = Games.Scene.ActiveScene.GetTerrainPosition(Position, out canReach);
            if (canReach)
            {
                return GetPositionCanLand();
            }
            return pos;
        }

        /// <summary>
        /// Probes the four axis directions at distances 1, 2, 4 and 8, in that order. It returns
        /// the first probe the terrain query reports unreachable, or `Vector3.zero` after all 16
        /// probes.
        /// </summary>
        private Vector3 GetPositionCanLand()
        {
            bool canReach = false;

            Vector3[] directions = new[]
            {
                Vector3.left, Vector3.right,
                Vector3.forward, Vector3.back,
            };

            // `dis` doubles each pass: 1, 2, 4, 8. Reaching 16 ends the loop.
            for (int dis = 1; dis < 16; dis *= 2)
            {
                for (int i = 0; i < directions.Length; i++)
                {
                    Vector3 pos = Games.Scene.ActiveScene.GetTerrainPosition(Position + directions[i] * dis, out canReach);
                    if (!canReach)
                    {
                        return pos;
                    }
                }
            }

            return Vector3.zero;
        }


        public bool IsSpecialFit
        {
            get { return m_IsSpecialFit; }
            set { m_IsSpecialFit = value;}
        }

		public virtual int TeamShipId
        {
            get { return m_nTeamShipId; }
            set 
            {
                m_nTeamShipId = value;
            }
        }

        public virtual int XingHunSelectId
        {
            get { return m_XingHunId; }
            set 
            {
                m_XingHunId = value;
            }
        }

        public Obj_XingHun XingHunObj
        {
            get { return m_XingHunObj; }
            set { m_XingHunObj = value; }
        }

        public virtual int BattleCamp
        {
            get { return m_battleCamp; }
            set
            {
                m_battleCamp = value;
            }
        }

        public virtual int QXSubmitType
        {
            get { return m_QXSubmitType; }
            set
            {
                m_QXSubmitType = value;
            }
        }

        public bool IsOnBloodAwakenDie
        {
            get { return isOnBloodAwakenDie; }
            set { isOnBloodAwakenDie = value; }
        }

        public long GUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        public int CurTitleID
        {
            get { return m_CurTitleID; }
            set { m_CurTitleID = value; }
        }

        public virtual int MenPai
        {
            get { return m_nMenPai; }
            set { m_nMenPai = value; }
        }

        public virtual int Sex
        {
            get { return m_nSex; }
            set { m_nSex = value; }
        }

        public virtual int Level
        {
            get { return m_nLevel; }
            set { m_nLevel = value; }
        }

        public int VipCost
        {
            get { return m_nVipCost; }
            set
            {
                m_nVipCost = value;
                OnVipCostChange();
            }
        }

        public virtual int PkModle
        {
            get { return m_nPkModle; }
            set { m_nPkModle = value; }
        }

        public bool IsInMainPlayerPKList
        {
            get { return m_bIsInMainPlayerPKList; }
            set { m_bIsInMainPlayerPKList = value; }
        }

        /// <summary>
        /// Compared with the old value before assignment, so the main player's mount flag on the
        /// bridge is sent only on a change.
        /// </summary>
        public Obj_Mount MountObj
        {
            get { return m_MountObj; }
            set
            {
                if (MountObj != value && m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    GfxLogicBrige.Instance.SetIsMount(value != null);
                }
                m_MountObj = value;
            }
        }

        public virtual int MountID
        {
            get { return m_MountID; }
            set { m_MountID = value; }
        }

        public virtual int ModelVisualID
        {
            get { return m_ModelVisualID; }
            set { m_ModelVisualID = value; }
        }

        public virtual int CurWeaponModelID
        {
            get { return m_CurWeaponModelID; }
            set { m_CurWeaponModelID = value; }
        }

        public virtual int CurHairModelID
        {
            get { return m_CurHairModelID; }
            set { m_CurHairModelID = value; }
        }

        public virtual int CurFaceModelID
        {
            get { return m_CurFaceModelID; }
            set { m_CurFaceModelID = value; }
        }

        public virtual List<AvatarColorInfo> AvatarColorInfos
        {
            get { return m_AvatarColorInfos; }
            set { m_AvatarColorInfos = value; }
        }

        public virtual int BianShenId
        {
            get { return m_BianShenId; }
            set { m_BianShenId = value; }
        }

        /// <summary>
        /// Starts as an other-player object; subclasses can overwrite `m_ObjType`.
        /// </summary>
        public Obj_OtherPlayer()
        {
            IsWildEnemyForMainPlayer = false;
            m_ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER;
        }

        /// <summary>
        /// Order matters. Fields read by `ShowModelID` (blood id, vehicle id, model id, sect, sex)
        /// are set before it is queried. A missing model row returns false before names, GUID, nav
        /// agent and flight are set up.
        /// </summary>
        public override bool Init(Obj_Init_Data initData)
        {
            if (null == ObjTransform)
            {
                m_ObjTransform = gameObject.transform;
            }
            // Spawn height comes from the terrain under the init x/z, not from the server.
            ObjTransform.position = Games.Scene.ActiveScene.GetTerrainPosition(new Vector3(initData.m_fX, 0f, initData.m_fZ));
            m_KneadFaceData = initData.m_KneadfaceData;
            ServerID = initData.m_ServerID;
            BaseAttr.RoleBaseID = initData.m_RoleBaseID;
            // Placeholder speed. It is overwritten with the server value after the model check.
            BaseAttr.MoveSpeed = 6f;
            MenPai = initData.m_nMenPai;
            Sex = initData.m_Sex;
            Level = initData.m_nLevel;
            BaseAttr.Level = initData.m_nLevel;
            BaseAttr.BigLevel = initData.m_bigLevel;
            BaseAttr.SmallLevel = initData.m_smallLevel;
            BaseAttr.WingId = initData.m_wingId;
            BaseAttr.TitleId = initData.m_CurTitleID;
            BianShenId = initData.m_BianShenId;
            ModelVisualID = initData.m_ModelVisualID;
            ModelID = initData.m_CharModelID;
            CurWeaponModelID = initData.m_WeaponModelID;
            CurHairModelID = initData.m_HairModelID;
            AvatarColorInfos = initData.m_AvatarColorList;
            m_nBloodAwakenId = initData.ActiveBloodAwakenId;
            BaseAttr.PkValue = initData.m_nPkValue;
            PvpCamp = initData.m_PvpCamp;

            // Also stored as the animation model id, so animation lookups match the displayed body
            // rather than the base model.
            int showModelId = ShowModelID;
            AnimationCharModelId = showModelId;
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(showModelId);
            if (charModel == null)
            {
                return false;
            }

            BaseAttr.RoleBaseID = initData.m_RoleBaseID;
            BaseAttr.HeadPic = Utils.GetHeadNameByMenPai((Games.GlobeDefine.CharacterDefine.MenPai)initData.m_nMenPai);
            BaseAttr.RoleName = initData.m_StrName;
            BaseAttr.MoveSpeed = initData.m_MoveSpeed;
            GUID = initData.m_Guid;
            DeltaHeight = charModel.HeadInfoHeight;
            SetDie(initData.m_IsDie);
            BaseAttr.Force = initData.m_Force;
            PkModle = initData.m_PkModel;
            VipCost = initData.m_nOtherVipCost;
            GuildGuid = initData.m_GuildGuid;
            GuildName = initData.m_GuildName;
            GuildPosition = initData.m_GuildPosition;
            PvpCamp = initData.m_PvpCamp;
            QQData = initData.QQData;
            IsWildEnemyForMainPlayer = initData.m_bIsWildEnemyForMainPlayer;
            PartnerName = initData.m_PartnerName;
            PartnerGuid = initData.m_PartnerGuid;
            BaseAttr.ChangeJobLevel = initData.m_ChangeJobLevel;
            BaseAttr.ActicityAvatarId = initData.m_nActivityAvatarId;
            BaseAttr.ServerName = initData.m_ServerName;
            BaseAttr.IsInOtherWorld = initData.IsInOtherWorld;
            BaseAttr.GZLYEffectId = initData.m_GZLYEffectId;
            BaseAttr.LongHunEffectId = initData.m_LongHunEffectId;

            if (AnimLogic == null)
            {
                // On Android the animation logic also keeps a back reference to this player.
                AnimLogic = this.CheckAndAddComp<AnimationLogic>(this, null, true, null);
                if (EnvUtils.IsUNITY_ANDROID() && AnimLogic != null)
                {
                    AnimLogic.IsOtherPlayer = true;
                    AnimLogic.OtherPlayer = this;
                }
            }
            if (ObjEffectLogic == null)
            {
                ObjEffectLogic = this.CheckAndAddComp<EffectLogic>(this, null, true, null);
            }
            InitEffect();
            // The nav agent is created before `MoveTo`, which needs it, and before `InitFly`,
            // which may disable or recreate it.
            InitNavAgent();
            if (initData.m_bIsMoving)
            {
                MoveTo(Games.Scene.ActiveScene.GetTerrainPosition(new Vector3(initData.m_TargetMovePos.x, 0f, initData.m_TargetMovePos.z)), null, 0f);
            }
            // May unmount a non-flying mount and jump straight to fly idle if the init data says
            // the player is airborne.
            InitFly(initData.m_FlyData);

            m_strTitleInvestitive = initData.m_strTitleName;
            m_CurTitleID = initData.m_CurTitleID;
            m_bIsInMainPlayerPKList = initData.m_isInMainPlayerPKList;
            PkModle = initData.m_PkModel;
            // Recolours the name board. The board may still be loading; colour is applied again in
            // `ShowNameBoard`.
            OptChangPKModle();
            StealthLev = initData.m_StealthLev;
            // Applies the stealth level just set.
            OptStealthLevChange();
            MountID = initData.m_MountID;
            BattleCamp = initData.m_BattleCamp;
            QXSubmitType = initData.m_QXSubmitType;
            TeamId = initData.m_nTeamId;
            m_nTeamShipId = initData.m_nTeamShipId;

            // The transform is scaled, so the collider is given in unscaled local units. Example:
            // model height 2 at scale 1.25 gives collider height 1.6 with centre y 0.8.
            ObjTransform.localScale = new Vector3(charModel.Scale, charModel.Scale, charModel.Scale);
            CapsuleCollider collider = ObjTransform.GetComponent<CapsuleCollider>();
            if (null != collider)
            {
                collider.height = charModel.ModelHeight / charModel.Scale;
                collider.radius = charModel.ModelRadius / charModel.Scale;
                collider.center = new Vector3(0f, collider.height / 2f, 0f);
            }
            // Server direction is converted to a client rotation.
            ObjTransform.localRotation = Utils.DirServerToClient(initData.m_fDir);

            // Either resets the existing board or starts the asynchronous board load.
            InitNameBoard();
            CombatState = initData.CombatState;
            ShowStarSoulId = initData.m_nShowStarSoul;
            ShowMaiDianStarSoulId = initData.m_nMaiDianShowStarSoul;
            ShowWarPetId = initData.m_nShowWarPet;
            XingHunSelectId = initData.m_nXingHunId;
            ShouHuId = initData.m_nShouHuId;
            StarCount = initData.m_nStarCount;
            // Companion references are cleared; they are recreated from the `Show*` ids just set.
            m_StarSoulObj = null;
            m_WarPetObj = null;
            IsLingGangValueCD = initData.m_bIsLingGangValueCD;
            LingGangStepLevel = initData.m_nLingGangStepLevel;
            return true;
        }

        public override int ShowModelID
        {
            get
            {
                // Priority: blood-awakening model, then vehicle model, then the base model. The
                // blood model list is indexed by `MenPai / 10 - 1` (sect 30 uses index 2).
                if (m_nBloodAwakenId >= 0)
                {
                    FB_BloodPossessed bloodPossessed = FB_BloodPossessedProvider.Instance.GetDataById(m_nBloodAwakenId);
                    if (bloodPossessed != null)
                    {
                        FB_BloodPossessedModel bloodModel = FB_BloodPossessedModelProvider.Instance.GetDataById(bloodPossessed.GetJobModelIDList(MenPai / 10 - 1));
                        if (bloodModel != null)
                        {
                            return bloodModel.CharModelID;
                        }
                    }
                }

                FB_Vehicle vehicle = FB_VehicleProvider.Instance.GetDataById(BianShenId);
                if (vehicle != null)
                {
                    FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(vehicle.RoleBaseId);
                    if (roleBase != null)
                    {
                        return roleBase.CharModelID;
                    }
                }

                // With no model id, the occupation default is chosen (female model when `Sex` is
                // 2) and cached in `ModelID`, so later reads skip the lookup.
                if (ModelID < 0)
                {
                    FB_OccupationBase occupation = FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
                    if (occupation != null)
                    {
                        if (Sex == 2)
                        {
                            ModelID = occupation.FemaleModel;
                        }
                        else
                        {
                            ModelID = occupation.DefaultModel;
                        }
                    }
                }
                return ModelID;
            }
        }

        public int ShowDefaultModelId
        {
            get
            {
                // Same priority as `ShowModelID`, but the occupation default wins over `ModelID`
                // whenever the occupation row exists, and nothing is cached.
                if (m_nBloodAwakenId >= 0)
                {
                    FB_BloodPossessed bloodPossessed = FB_BloodPossessedProvider.Instance.GetDataById(m_nBloodAwakenId);
                    if (bloodPossessed != null)
                    {
                        FB_BloodPossessedModel bloodModel = FB_BloodPossessedModelProvider.Instance.GetDataById(bloodPossessed.GetJobModelIDList(MenPai / 10 - 1));
                        if (bloodModel != null)
                        {
                            return bloodModel.CharModelID;
                        }
                    }
                }

                FB_Vehicle vehicle = FB_VehicleProvider.Instance.GetDataById(BianShenId);
                if (vehicle != null)
                {
                    FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(vehicle.RoleBaseId);
                    if (roleBase != null)
                    {
                        return roleBase.CharModelID;
                    }
                }

                FB_OccupationBase occupation = FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
                if (occupation != null)
                {
                    if (Sex == 2)
                    {
                        return occupation.FemaleModel;
                    }
                    return occupation.DefaultModel;
                }
                return ModelID;
            }
        }

        public int ShowHairId
        {
            get
            {
                // Unset (negative) hair id falls back to 101.
                if (m_CurHairModelID < 0)
                {
                    return 101;
                }
                return m_CurHairModelID;
            }
            set { m_CurHairModelID = value; }
        }

        public int ShowFaceId
        {
            get
            {
                if (m_CurFaceModelID < 0)
                {
                    return 101;
                }
                return m_CurFaceModelID;
            }
        }

        public virtual int ShowWeaponModelId
        {
            get
            {
                // A missing weapon id is filled from the occupation's default weapon and cached in
                // `CurWeaponModelID`.
                if (CurWeaponModelID < 0)
                {
                    FB_OccupationBase occupation = FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
                    if (occupation != null)
                    {
                        CurWeaponModelID = occupation.DefaultWeapon;
                    }
                }
                return CurWeaponModelID;
            }
        }

        public virtual int TeamId
        {
            get { return m_nTeamId; }
            set { m_nTeamId = value; }
        }

        public int BloodAwakenId
        {
            get { return m_nBloodAwakenId; }
            set
            {
                m_nBloodAwakenId = value;
                // 0 is normalised to -1, so checks can use `>= 0` for "awakened".
                if (m_nBloodAwakenId == 0)
                {
                    m_nBloodAwakenId = -1;
                }
            }
        }

        public virtual bool InTeamShipNotCanAttacked
        {
            get { return m_bInTeamShipNotCanAttacked; }
            set { m_bInTeamShipNotCanAttacked = value; }
        }

        public override void OnReloadModelOver(GameObject objModel, int nCharModelId)
        {
            base.OnReloadModelOver(objModel, nCharModelId);
            // After a model swap mid-flight, fly idle is restored unless the character is bound to
            // another object.
            if (IsFlying && CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_BIND)
            {
                SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE, -1, true);
            }
        }

        public override void OnReloadModleOver()
        {
            base.OnReloadModleOver();
            // A recorded mount id is re-ridden once the new body is ready.
            if (MountID != -1)
            {
                RideOrUnMount(MountID);
            }
        }

        /// <summary>
        /// Unity visibility callback. It restores the board and model, resets the animation state
        /// so the right clip resumes, and reapplies the corpse pose if dead.
        /// </summary>
        private void OnBecameVisible()
        {
            ModelInViewPort = true;
            if (null != m_HeadInfoBoard && !m_HeadInfoBoard.activeSelf)
            {
                m_HeadInfoBoard.SetActive(true);
            }
            if (null != ModelNode && IsVisibleChar())
            {
                if (!ModelNode.activeSelf)
                {
                    ModelNode.SetActive(true);
                }
                ResetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_INVAILD, -1);
            }
            if (IsDie())
            {
                OnCorpse();
            }
        }

        private void OnBecameInvisible()
        {
            ModelInViewPort = false;
            // The board is hidden only for characters visible by game rules.
            if (null != m_HeadInfoBoard && IsVisibleChar() && m_HeadInfoBoard.activeSelf)
            {
                m_HeadInfoBoard.SetActive(false);
            }
            if (null != ModelNode && ModelNode.activeSelf)
            {
                ModelNode.SetActive(false);
            }
        }

        /// <summary>
        /// Needs the left-upper-arm bind point; without it the stored id becomes -1. The previous
        /// effect is stopped before a new one plays, and a negative id only stops.
        /// </summary>
        protected void ShowKylinAndAttrEffect(int kylinEffectID, int attrEffectID)
        {
            if (ObjEffectLogic == null || !ObjEffectLogic.IsHaveBindPoint("LUpperArmPoint"))
            {
                m_kylinEffectId = -1;
                return;
            }
            if (m_kylinEffectId >= 0)
            {
                ObjEffectLogic.StopEffect(m_kylinEffectId, true, false);
            }
            m_kylinEffectId = kylinEffectID;
            if (m_kylinEffectId >= 0)
            {
                ObjEffectLogic.PlayEffect(m_kylinEffectId, null, null, null);
            }
        }

        private void Awake()
        {
            // Blood expiry is disabled until `OnBloodAwaken` schedules it.
            m_BloodAwakenEndTime = -1f;
        }

        /// <summary>
        /// Flight updates only while airborne. `UpdateTargetMove` itself skips ground movement when
        /// flying. The blood expiry check runs last.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            UpdateEffectDelay();
            if (IsFlying)
            {
                UpdateFly();
            }
            UpdateTargetMove();
            UpdateJiFei();
            UpdateAnimation();
            if (m_SkillCore != null)
            {
                m_SkillCore.CheckSkillShouldFinish();
            }
            if (MountObj != null)
            {
                MountObj.MyUpdate();
            }
            OtherPlayerMoveTag = string.Empty;
            UpdateRecreations();
            UpdateWingEffect();
            UpdateSkillName();
            UdpateBlood();
        }

        public override void LateUpdate()
        {
            base.LateUpdate();
            // When the owner is gone, its head-info board is deactivated.
            if (gameObject == null && m_playerHeadInfo != null)
            {
                m_playerHeadInfo.gameObject.SetActive(false);
            }
            if (m_playerHeadInfo != null && m_playerHeadInfo.m_BillBoard != null)
            {
                // The billboard runs in `LateUpdate` so it follows the position after this frame's
                // movement.
                m_playerHeadInfo.m_BillBoard.RunUpdate();
            }
        }

        protected override void UpdateTargetMove()
        {
            // Ground navigation is skipped while flying, because flight moves the position
            // directly.
            if (IsFlying)
            {
                return;
            }
            base.UpdateTargetMove();
        }

        public override bool IsShowNameBoard()
        {
            return CanShowNameBoard();
        }

        public virtual bool IsShowTitle()
        {
            return CanShowTitle();
        }

        public override void ShowNameBoard()
        {
            // Enables the board, refreshes name, realm, icons and colours, then hides parts the
            // current rules forbid.
            if (m_HeadInfoBoard != null && !m_HeadInfoBoard.activeSelf)
            {
                m_HeadInfoBoard.SetActive(true);
            }
            if (m_playerHeadInfo != null)
            {
                m_playerHeadInfo.ShowOriginalHeadInfo(true);
                m_playerHeadInfo.ShowTitle(true);
                FB_AdvancedBase advancedBase = RealmData.GetAdvancedDataByLevel(BaseAttr.BigLevel);
                m_NameBoard.text = BaseAttr.RoleName;
                // In a ShenYu scene, when `IsSameWithOwnCamp(Force)` is true, the name uses
                // item-quality colour 5.
                if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId) && IsSameWithOwnCamp(BaseAttr.Force))
                {
                    UIManager.SetLabelColor(m_NameBoard, ColorManager.ItemQualityColor[5]);
                }
                if (advancedBase != null)
                {
                    m_playerHeadInfo.UpdateJingJie(advancedBase.Name, BaseAttr.BigLevel);
                }
                m_playerHeadInfo.UpdataDaWanKaIcon(QQData);
                // The awake icon shows only on the player the world-boss drop NPC names as reward
                // target (see `CanShowAwakeIcon`).
                if (CanShowAwakeIcon())
                {
                    ShowHeadAwakeIcon();
                }
                else
                {
                    HideHeadAwakeIcon();
                }
                SetHeadZhanLingIcon(CanShowZhanLingIcon());
            }
            SetNameBoardColor();
            UpdateNameBoardOutLineColor();
            UpdateNameBoardInfo();
            UpdateChiJiRankId();

            // Each companion's own board is refreshed only when the companion is active.
            if (m_StarSoulObj != null && m_StarSoulObj.gameObject != null && m_StarSoulObj.gameObject.activeSelf)
            {
                m_StarSoulObj.ShowNameBoard();
            }
            if (m_WarPetObj != null && m_WarPetObj.gameObject != null && m_WarPetObj.gameObject.activeSelf)
            {
                m_WarPetObj.ShowNameBoard();
            }
            if (m_MaiDianStarSoulObj != null && m_MaiDianStarSoulObj.gameObject != null && m_MaiDianStarSoulObj.gameObject.activeSelf)
            {
                m_MaiDianStarSoulObj.ShowNameBoard();
            }
            if (m_MaiDianStarSoulObj2 != null && m_MaiDianStarSoulObj2.gameObject != null && m_MaiDianStarSoulObj2.gameObject.activeSelf)
            {
                m_MaiDianStarSoulObj2.ShowNameBoard();
            }
            if (XingHunObj != null && XingHunObj.gameObject.activeSelf)
            {
                XingHunObj.ShowNameBoard();
            }

            // For other players, a forbidden name hides the name part and companion boards but may
            // keep the title. A forbidden title hides only the title. Both forbidden closes the
            // board.
            if (ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
            {
                bool canShowName = CanShowNameBoard();
                bool canShowTitle = CanShowTitle();
                if (!canShowName && !canShowTitle)
                {
                    CloseNameBoard(false);
                }
                else if (!canShowName)
                {
                    if (m_playerHeadInfo != null)
                    {
                        m_playerHeadInfo.ShowOriginalHeadInfo(false);
                    }
                    if (m_StarSoulObj != null)
                    {
                        m_StarSoulObj.HideNameBoard();
                    }
                    if (m_MaiDianStarSoulObj != null)
                    {
                        m_MaiDianStarSoulObj.HideNameBoard();
                    }
                    if (m_MaiDianStarSoulObj2 != null)
                    {
                        m_MaiDianStarSoulObj2.HideNameBoard();
                    }
                    if (m_WarPetObj != null)
                    {
                        m_WarPetObj.HideNameBoard();
                    }
                    if (XingHunObj != null)
                    {
                        XingHunObj.HideNameBoard();
                    }
                }
                else if (!canShowTitle && m_playerHeadInfo != null)
                {
                    m_playerHeadInfo.ShowTitle(false);
                }
            }
            else if (GameManager.gameManager.RunningScene == 1350 && m_playerHeadInfo != null)
            {
                m_playerHeadInfo.ShowTitle(false);
            }

            // Outside scene 1350, the chicken icons and blood bar on the board are switched off.
            if (m_playerHeadInfo != null && GameManager.gameManager.RunningScene != 1350)
            {
                if (m_playerHeadInfo.m_chickenLittleEagleIcon.activeSelf)
                {
                    m_playerHeadInfo.SetChickenLittleEagleIconActive(false);
                }
                if (m_playerHeadInfo.m_chickenLittleBlood.activeSelf)
                {
                    m_playerHeadInfo.SetChickenLittleBloodActive(false);
                }
            }
            if (m_playerHeadInfo != null)
            {
                // Levels above 350 switch the board's level display.
                if (BaseAttr.Level > 350)
                {
                    m_playerHeadInfo.UpdateBetterLvl(true);
                }
                else
                {
                    m_playerHeadInfo.UpdateBetterLvl(false);
                }
            }
            if (m_playerHeadInfo != null)
            {
                // Billboard attributes are reapplied and its position reset after the content
                // changed.
                GameManager.gameManager.BillSetAttr(m_playerHeadInfo.m_BillBoard);
                m_playerHeadInfo.m_BillBoard.ResetBillBoardPosition();
            }
            // Runs every refresh, so camp icons follow scene changes.
            UpdateQXCollectState();
        }

        /// <summary>
        /// Maps force 6, 7 and 8 to camps 1, 2 and 3; any other force gives -1. Returns true when
        /// that camp differs from the main player's ShenYu camp. Example: force 7 with own camp 2
        /// returns false.
        /// </summary>
        public bool IsSameWithOwnCamp(int camp)
        {
            int ownCamp = -1;
            switch (camp)
            {
                case 6:
                    ownCamp = 1;
                    break;
                case 7:
                    ownCamp = 2;
                    break;
                case 8:
                    ownCamp = 3;
                    break;
            }
            return !(ownCamp == GameManager.gameManager.PlayerDataPool.ShenYuData.Camp);
        }

        /// <summary>
        /// In scene 1650 the camp icon and submit state are shown and the camp button is enabled.
        /// Elsewhere they are hidden and the state is shown as 0. Each call fires the button event.
        /// </summary>
        public void UpdateQXCollectState()
        {
            if (m_playerHeadInfo == null)
            {
                return;
            }
            if (GameManager.gameManager.RunningScene == 1650)
            {
                m_playerHeadInfo.SetQingXuanZhenYingIcon(true, BattleCamp);
                CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetQXZhenYingBtnActive, true, null);
                m_playerHeadInfo.UpdateQingXuanState(QXSubmitType, BattleCamp);
                return;
            }
            m_playerHeadInfo.SetQingXuanZhenYingIcon(false, BattleCamp);
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetQXZhenYingBtnActive, false, null);
            m_playerHeadInfo.HideQingXuanStateIcon();
            m_playerHeadInfo.UpdateQingXuanState(0, BattleCamp);
        }

        public override void CloseNameBoard(bool isPhoto = false)
        {
            base.CloseNameBoard(isPhoto);
            if (XingHunObj != null)
            {
                XingHunObj.HideNameBoard();
            }
        }

        protected override bool CanShowNameBoard()
        {
            return base.CanShowNameBoard();
        }

        /// <summary>
        /// A title is hidden when the name-board hide mask is on, when titles are turned off in
        /// preferences, or in scene 1350.
        /// </summary>
        protected override bool CanShowTitle()
        {
            if (Singleton<ObjManager>.Instance.GetHideMask(GameDefine_Globe.HideMask.NameBoard))
            {
                return false;
            }
            if (PlayerPreferenceData.SystemTitle)
            {
                return false;
            }
            if (GameManager.gameManager.RunningScene == 1350)
            {
                return false;
            }
            return true;
        }

        protected void InitNameBoard()
        {
            // An existing board is reset instead of reloaded.
            if (m_HeadInfoBoard != null)
            {
                ResetNameBoard();
                return;
            }
            // The load completes in `OnLoadNameBoard`. Until then `m_playerHeadInfo` is null.
            ResourceManager.LoadHeadInfoPrefab(33, gameObject, "PlayerHeadInfo", new ResourceManager.LoadHeadInfoDelegate(OnLoadNameBoard));
        }

        /// <summary>
        /// Called when the board prefab loads. If the owner is gone the board is destroyed; if the
        /// owner is inactive the board starts inactive.
        /// </summary>
        private void OnLoadNameBoard(GameObject objNameBoard)
        {
            if (gameObject == null)
            {
                UnityEngine.Object.Destroy(objNameBoard);
            }
            else if (!gameObject.activeInHierarchy)
            {
                objNameBoard.SetActive(false);
            }
            m_HeadInfoBoard = objNameBoard;
            if (m_HeadInfoBoard == null)
            {
                return;
            }

            // Wires the labels and attaches a billboard bound to the camera and this object, then
            // shows the board and applies the PK-based name style.
            m_playerHeadInfo = this.CheckAndAddComp<PlayerHeadInfo>(this, m_HeadInfoBoard, true, null);
            if (m_playerHeadInfo != null)
            {
                m_playerHeadInfo.InitAttr();
                m_playerHeadInfo.SetPlayer(this);
                m_NameBoard = m_playerHeadInfo.m_LabelName;
                m_OwerName = m_playerHeadInfo.m_OwnerName;
                m_ChameName = m_playerHeadInfo.m_ChameName;
                m_playerHeadInfo.ShowVipIcon(false);
                BillBoard billBoard = m_HeadInfoBoard.GetComponent<BillBoard>();
                if (billBoard != null)
                {
                    billBoard.enabled = true;
                    m_playerHeadInfo.m_BillBoard = billBoard;
                }
                else
                {
                    m_playerHeadInfo.m_BillBoard = m_HeadInfoBoard.AddComponent<BillBoard>();
                }
                if (GameManager.gameManager.ActiveScene.MainCamera != null)
                {
                    m_playerHeadInfo.m_BillBoard.MainCarmra = GameManager.gameManager.ActiveScene.MainCamera;
                }
                m_playerHeadInfo.m_BillBoard.InitCameraPos();
                m_playerHeadInfo.m_BillBoard.BindObj = gameObject;
                if (gameObject != null && !gameObject.activeInHierarchy)
                {
                    m_playerHeadInfo.gameObject.SetActive(false);
                }
            }
            ShowNameBoard();
            if (m_playerHeadInfo != null)
            {
                // A positive PK value selects the red style; otherwise the normal style is used.
                if (BaseAttr.PkValue > 0)
                {
                    SetRedNameBoard();
                    return;
                }
                SetNormalNameBoard();
            }
        }

        public void SetRedNameBoard()
        {
        }

        public void SetNormalNameBoard()
        {
        }

        public virtual void UpdateCombatValue()
        {
        }

        protected override void UpdateChiJiRankId()
        {
            // Resets the rank label and icon first, so they stay hidden outside scene class 600 or
            // when the player is not in the list.
            if (m_playerHeadInfo == null)
            {
                return;
            }
            if (m_playerHeadInfo.m_ChiJiRankId != null && m_playerHeadInfo.m_ChiJiRankId.gameObject.activeSelf)
            {
                m_playerHeadInfo.m_ChiJiRankId.gameObject.SetActive(false);
            }
            m_playerHeadInfo.ShowChiJiIcon(false);
            if (m_playerHeadInfo != null && 600 == GameManager.gameManager.PlayerDataPool.CurSceneClassId)
            {
                bool isRuMo = false;
                int index = 0;
                for (; index < GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count; index++)
                {
                    if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[index].PlayerGuid == GUID)
                    {
                        isRuMo = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[index].IsRuMo;
                        break;
                    }
                }
                if (index >= GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count)
                {
                    return;
                }
                // The rank group is position / 5 + 1. Example: list index 7 gives rank 2.
                m_playerHeadInfo.UpdateChiJiRankId(index / 5 + 1);
                m_playerHeadInfo.ShowChiJiIcon(isRuMo);
            }
        }

        /// <summary>
        /// Rebuilds VIP, realm, title, guild and partner lines. For the local player, guild and
        /// partner come from the data pool instead of this object's fields.
        /// </summary>
        protected override void UpdateNameBoardInfo()
        {
            if (m_playerHeadInfo == null)
            {
                return;
            }
            m_playerHeadInfo.UpdateVipInfo(m_nVipCost);
            FB_AdvancedBase advancedBase = RealmData.GetAdvancedDataByLevel(BaseAttr.BigLevel);
            if (advancedBase != null)
            {
                m_playerHeadInfo.UpdateJingJie(advancedBase.Name, BaseAttr.BigLevel);
            }
            m_playerHeadInfo.ShowChiJiIcon(m_IsChiJiRuMo);

            string titleName = "";
            int titleQuality = 1;
            FB_TitleBase titleBase = null;
            int guildPosition = -1;
            string guildName = "";
            if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId) && IsSameWithOwnCamp(BaseAttr.Force))
            {
                UIManager.SetLabelColor(m_NameBoard, ColorManager.ItemQualityColor[5]);
            }
            if (GUID == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                guildPosition = GameManager.gameManager.PlayerDataPool.GuildPosition;
                guildName = GameManager.gameManager.PlayerDataPool.GuildName;
            }
            else
            {
                guildPosition = GuildPosition;
                guildName = GuildName;
            }

            // Title id 130000001 shows a guild-based title; -100 shows a partner title suffixed by
            // a dictionary string chosen by sex; any other non-zero id uses its table name. 0
            // shows no title.
            if (BaseAttr.TitleId != 0)
            {
                if (130000001 == BaseAttr.TitleId)
                {
                    titleBase = FB_TitleBaseProvider.Instance.GetDataById(130000001);
                    if (titleBase != null)
                    {
                        titleQuality = titleBase.Quality;
                    }
                    if (!string.IsNullOrEmpty(guildName))
                    {
                        titleName = GameManager.gameManager.PlayerDataPool.HonorData.MakeGuildTitleName(guildName, guildPosition);
                    }
                }
                else if (-100 == BaseAttr.TitleId)
                {
                    titleBase = FB_TitleBaseProvider.Instance.GetDataById(130000001);
                    if (titleBase != null)
                    {
                        titleQuality = titleBase.Quality;
                    }
                    if (GUID == Singleton<ObjManager>.Instance.MainPlayer.GUID)
                    {
                        if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                        {
                            titleName = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003239);
                        }
                        else
                        {
                            titleName = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003240);
                        }
                    }
                    else if (Sex == 1)
                    {
                        titleName = PartnerName + StrDictionary.GetClientDictionaryString(2003239);
                    }
                    else
                    {
                        titleName = PartnerName + StrDictionary.GetClientDictionaryString(2003240);
                    }
                }
                else
                {
                    titleBase = FB_TitleBaseProvider.Instance.GetDataById(BaseAttr.TitleId);
                    if (titleBase != null)
                    {
                        titleName = titleBase.Name;
                        titleQuality = titleBase.Quality;
                    }
                }
            }
            m_playerHeadInfo.UpdateTitle(titleBase, titleName, titleQuality);
            // Whether a guild line appears is passed on so the partner label can be placed
            // accordingly.
            bool hasGuildName = m_playerHeadInfo.UpdateGuildName(guildName, guildPosition, BaseAttr.ServerName, BaseAttr.IsInOtherWorld);

            if (GUID == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                if (GameManager.gameManager.PlayerDataPool.PartnerGuid > 0L)
                {
                    string partnerText = "";
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                    {
                        partnerText = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003239);
                    }
                    else
                    {
                        partnerText = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003240);
                    }
                    m_playerHeadInfo.UpdatePartner(partnerText, hasGuildName);
                }
                else
                {
                    m_playerHeadInfo.ClearPartner();
                }
            }
            else if (PartnerGuid > 0L)
            {
                string partnerText = "";
                // Without a role-base row the partner label is cleared and the method ends early.
                if (FB_RoleBaseAttrProvider.Instance.GetDataById(BaseAttr.RoleBaseID) == null)
                {
                    m_playerHeadInfo.ClearPartner();
                    return;
                }
                if (Sex == 1)
                {
                    partnerText = PartnerName + StrDictionary.GetClientDictionaryString(2003239);
                }
                else
                {
                    partnerText = PartnerName + StrDictionary.GetClientDictionaryString(2003240);
                }
                m_playerHeadInfo.UpdatePartner(partnerText, hasGuildName);
            }
            else
            {
                m_playerHeadInfo.ClearPartner();
            }

            // Scene class 600 hides title, partner, title effect and label, and blanks the realm.
            if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 600)
            {
                if (m_playerHeadInfo.m_spriteTitle.gameObject.activeSelf)
                {
                    m_playerHeadInfo.m_spriteTitle.gameObject.SetActive(false);
                }
                if (m_playerHeadInfo.m_PartnerLabel.gameObject.activeSelf)
                {
                    m_playerHeadInfo.m_PartnerLabel.gameObject.SetActive(false);
                }
                if (m_playerHeadInfo.m_titleEffectPoint.gameObject.activeSelf)
                {
                    m_playerHeadInfo.m_titleEffectPoint.gameObject.SetActive(false);
                }
                if (m_playerHeadInfo.m_labelTitle.gameObject.activeSelf)
                {
                    m_playerHeadInfo.m_labelTitle.gameObject.SetActive(false);
                }
                m_playerHeadInfo.UpdateJingJie("", Shark.eBigLevel.Level1);
            }
        }

        protected virtual void OnVipCostChange()
        {
            UpdateNameBoardInfo();
        }

        /// <summary>
        /// Each board type reads a hex colour from the dictionary table, with a literal fallback
        /// when the row is missing. Only other players get the scene-specific fallbacks below.
        /// </summary>
        public override Color GetNameBoardColor()
        {
            string colorText = "FFFFFF";
            GameDefine_Globe.ENameBoardType boardType = Reputation.GetOtherPlayerNameBoardType(this);
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            switch (boardType)
            {
                case GameDefine_Globe.ENameBoardType.MainPlayer:
                {
                    FB_StrDictionary dict = FB_StrDictionaryProvider.Instance.GetDataById(11129);
                    if (dict == null)
                    {
                        colorText = "FFFFFF";
                    }
                    else
                    {
                        colorText = dict.StrDictionary;
                    }
                    break;
                }
                case GameDefine_Globe.ENameBoardType.TeamMember:
                {
                    FB_StrDictionary dict = FB_StrDictionaryProvider.Instance.GetDataById(11132);
                    if (dict == null)
                    {
                        colorText = "01F549";
                    }
                    else
                    {
                        colorText = dict.StrDictionary;
                    }
                    break;
                }
                case GameDefine_Globe.ENameBoardType.OtherPlayer:
                {
                    FB_StrDictionary dict = FB_StrDictionaryProvider.Instance.GetDataById(11131);
                    if (dict == null)
                    {
                        // Cross-server players from a different server get one colour. In scene
                        // 1650, a different battle camp turns red and the same camp keeps the
                        // white default.
                        if (Utils.IsInOtherWorld(false, 0) && BaseAttr.ServerName != mainPlayer.BaseAttr.ServerName)
                        {
                            colorText = "FF5D6B";
                        }
                        else if (GameManager.gameManager.RunningScene == 1650)
                        {
                            if (BattleCamp != Singleton<ObjManager>.Instance.MainPlayer.BattleCamp)
                            {
                                colorText = "FF0000";
                            }
                        }
                        else
                        {
                            colorText = "1FA7E4";
                        }

                        // In scene 1350, once the main player has an identity, a player with the
                        // same identity, or identity 101 against the main player's 100, is
                        // coloured as friendly; any other listed player as hostile.
                        if (GameManager.gameManager.RunningScene == 1350)
                        {
                            PlayerData playerData = GameManager.gameManager.PlayerDataPool;
                            if (playerData.MainPlayerChickenLittleIdentity > 0)
                            {
                                List<int> objIdList = playerData.ChickenLittleObjIdList;
                                for (int i = 0; i < objIdList.Count; i++)
                                {
                                    if (objIdList[i] == ServerID)
                                    {
                                        if (playerData.ChickenLittlePlayerIdentityList[i] == playerData.MainPlayerChickenLittleIdentity)
                                        {
                                            colorText = "1FA7E4";
                                            break;
                                        }
                                        if (playerData.MainPlayerChickenLittleIdentity == 100 && playerData.ChickenLittlePlayerIdentityList[i] == 101)
                                        {
                                            colorText = "1FA7E4";
                                            break;
                                        }
                                        colorText = "FF5D6B";
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        colorText = dict.StrDictionary;
                    }
                    break;
                }
                case GameDefine_Globe.ENameBoardType.Villain:
                {
                    FB_StrDictionary dict = FB_StrDictionaryProvider.Instance.GetDataById(11140);
                    if (dict == null)
                    {
                        colorText = "EC001D";
                    }
                    else
                    {
                        colorText = dict.StrDictionary;
                    }
                    break;
                }
                case GameDefine_Globe.ENameBoardType.Killer:
                {
                    FB_StrDictionary dict = FB_StrDictionaryProvider.Instance.GetDataById(11135);
                    if (dict == null)
                    {
                        colorText = "FF0000";
                    }
                    else
                    {
                        colorText = dict.StrDictionary;
                    }
                    break;
                }
            }
            // Re-applies the PK name style after computing the colour.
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
            return Utils.GetColorByString(colorText, false, 1);
        }

        /// <summary>
        /// The outline colour comes from reputation rules. The highlight colour is fixed.
        /// </summary>
        public override void UpdateNameBoardOutLineColor()
        {
            if (m_playerHeadInfo == null)
            {
                return;
            }
            Color outLineColor = Utils.GetColorByString(Reputation.GetOtherPlayerOutLineColor(this), false, 1);
            Color highLightColor = Utils.GetColorByString("FF9224", false, 1);
            m_playerHeadInfo.SetNameOutLineColor(outLineColor, highLightColor);
        }

        public void ShowHeadAwakeIcon()
        {
            if (m_playerHeadInfo != null)
            {
                m_playerHeadInfo.ShowAwakeIcon(true);
            }
        }

        public void HideHeadAwakeIcon()
        {
            if (m_playerHeadInfo != null)
            {
                m_playerHeadInfo.ShowAwakeIcon(false);
            }
        }

        public void ShowChiJiRuMo()
        {
            if (m_playerHeadInfo != null)
            {
                m_playerHeadInfo.ShowChiJiIcon(true);
            }
        }

        public void HideChiJiRuMo()
        {
            if (m_playerHeadInfo != null)
            {
                m_playerHeadInfo.ShowChiJiIcon(false);
            }
        }

        public bool CanShowZhanLingIcon()
        {
            return Singleton<ObjManager>.Instance.CanShowZhanLingIcon(m_ServerID);
        }

        public virtual void SetHeadZhanLingIcon(bool bShow)
        {
            if (m_playerHeadInfo != null)
            {
                m_playerHeadInfo.ShowZhanLingIcon(bShow);
            }
        }

        public virtual void OptChangPKModle()
        {
            SetNameBoardColor();
        }

        /// <summary>
        /// Mount-specific board height, plus the mount's flight offset while flying. No mount or
        /// row gives 0.
        /// </summary>
        public float GetMountNameBoardHeight()
        {
            if (MountID < 0)
            {
                return 0f;
            }
            FB_CharMount charMount = FB_CharMountProvider.Instance.GetDataById(MountID);
            if (charMount == null)
            {
                return 0f;
            }
            float height = GetMountNameBoardHeight(charMount, MenPai);
            if (IsFlying)
            {
                height += charMount.FlyAddHeight;
            }
            return height;
        }

        /// <summary>
        /// Index 0 to 3 by sect. For the last two sects the female list is used when the local
        /// player's data-pool sex is 2; that is not this object's `Sex`. Other sects give 0.
        /// </summary>
        public float GetMountNameBoardHeight(FB_CharMount nCharMoudel, int nMenPai)
        {
            float height = 0f;
            switch ((GameDefine_Globe.EMenPaiType)nMenPai)
            {
                case GameDefine_Globe.EMenPaiType.JingLong:
                    height = nCharMoudel.GetHeadInfoAddHeightList(0);
                    break;
                case GameDefine_Globe.EMenPaiType.LingXiao:
                    height = nCharMoudel.GetHeadInfoAddHeightList(1);
                    break;
                case GameDefine_Globe.EMenPaiType.QiMeng:
                    if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 1)
                    {
                        height = nCharMoudel.GetHeadInfoAddHeightList(2);
                    }
                    else if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 2)
                    {
                        height = nCharMoudel.GetFemaleHeadInfoAddHeightList(2);
                    }
                    else
                    {
                        height = nCharMoudel.GetHeadInfoAddHeightList(2);
                    }
                    break;
                case GameDefine_Globe.EMenPaiType.QingLuo:
                    if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 1)
                    {
                        height = nCharMoudel.GetHeadInfoAddHeightList(3);
                    }
                    else if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 2)
                    {
                        height = nCharMoudel.GetFemaleHeadInfoAddHeightList(3);
                    }
                    else
                    {
                        height = nCharMoudel.GetHeadInfoAddHeightList(3);
                    }
                    break;
            }
            return height;
        }

        /// <summary>
        /// True only when the world-boss drop NPC exists and names this player's server id as
        /// reward target.
        /// </summary>
        public bool CanShowAwakeIcon()
        {
            Obj_NPC dropNpc = Singleton<ObjManager>.Instance.FindObjCharacterInScene(GameManager.gameManager.PlayerDataPool.WorldBossDropNPCId) as Obj_NPC;
            if (dropNpc == null)
            {
                return false;
            }
            if (m_ServerID == dropNpc.WorldBossRewardObjId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes this board. When the drop NPC exists, it also refreshes every other player
        /// board, since the awake icon depends on it.
        /// </summary>
        public void OnTeamIdChange()
        {
            ShowNameBoard();
            if (!(Singleton<ObjManager>.Instance.FindObjCharacterInScene(GameManager.gameManager.PlayerDataPool.WorldBossDropNPCId) is Obj_NPC))
            {
                return;
            }
            List<int> keys = Singleton<ObjManager>.Instance.ObjPoolsKeys;
            List<Obj> values = Singleton<ObjManager>.Instance.ObjPoolsValues;
            // Keys and values are parallel lists of the object pool.
            for (int i = 0; i < keys.Count; i++)
            {
                if (keys[i] != m_ServerID && (values[i].ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER || values[i].ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER))
                {
                    Obj_OtherPlayer player = values[i] as Obj_OtherPlayer;
                    if (player != null)
                    {
                        player.ShowNameBoard();
                    }
                }
            }
        }

        /// <summary>
        /// Mounting needs function bit 38 open, no active transformation, no blood awakening, no
        /// binding, and a scene row that allows mounts.
        /// </summary>
        public bool IsCanMount()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 38))
            {
                return false;
            }
            if (BianShenId > 0 && FB_VehicleProvider.Instance.GetDataById(BianShenId) != null)
            {
                return false;
            }
            if (BloodAwakenId >= 0)
            {
                return false;
            }
            if (m_bIsInBind)
            {
                return false;
            }
            FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            if (sceneClass == null)
            {
                return false;
            }
            if (sceneClass.IsCanMount)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A hidden other player only records the id, so `SetVisible` rides when it becomes
        /// visible. Ids of 0 or less dismount; with no mount object, an other player just records
        /// the id.
        /// </summary>
        public virtual void RideOrUnMount(int nMountID)
        {
            if (!m_bVisibleModel && m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                MountID = nMountID;
                return;
            }
            if (nMountID > 0)
            {
                RideMount(nMountID);
            }
            else
            {
                if (m_MountObj == null)
                {
                    if (m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
                    {
                        MountID = nMountID;
                    }
                    return;
                }
                UnMount();
            }
            // Shadow projector size is refreshed after the body change.
            ProjectorManager.Instance.ChangeSize();
        }

        private void RideMount(int nMountID)
        {
            if (MountObj != null)
            {
                // Riding the same mount again is a no-op. A different mount first dismounts the
                // current one.
                if (MountID > 0 && MountID == nMountID)
                {
                    return;
                }
                UnMount();
            }
            MountID = nMountID;
            FB_CharMount charMount = FB_CharMountProvider.Instance.GetDataById(MountID);
            if (charMount == null)
            {
                return;
            }
            // The mount lives on its own GameObject. `InitMount` starts the asynchronous model
            // load, and `ObjManager` finishes the attachment.
            GameObject mountGo = new GameObject("MountPlayer");
            MountObj = this.CheckAndAddComp<Obj_Mount>(this, mountGo, true, null);
            if (MountObj != null)
            {
                InitMount(nMountID);
            }
            // Only the main player plays the mount sound and widens the camera to the mount's
            // distance when it is closer.
            if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(30007, 1f);
                Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
                if (mainPlayer != null)
                {
                    mainPlayer.ShowShadow(!GameManager.gameManager.ShowShadowProjector);
                    if (CameraLogic.Instance.GetDistance() <= charMount.CameraDis)
                    {
                        CameraLogic.Instance.SetMainPlayerCameraDistance(charMount.CameraDis, mainPlayer.gameObject);
                    }
                }
            }
        }

        private void InitMount(int nMountID)
        {
            if (m_MountObj == null)
            {
                return;
            }
            FB_CharMount charMount = FB_CharMountProvider.Instance.GetDataById(nMountID);
            if (charMount == null)
            {
                return;
            }
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(charMount.ModelId);
            if (charModel == null)
            {
                return;
            }
            if (gameObject == null)
            {
                return;
            }
            m_MountObj.FirstRide = true;
            MountID = nMountID;
            // Offset index is `(MenPai / 10 - 1) * 2 + Sex - 1`. Example: sect 20, sex 2 gives 1 *
            // 2 + 1 = 3. Out-of-range indices fall back to the mount's single y offset.
            int offsetIndex = (MenPai / 10 - 1) * 2 + Sex - 1;
            float offsetY = 0f;
            if (offsetIndex >= 0 && offsetIndex < charMount.EffecOffsetYListLength)
            {
                offsetY = charMount.GetEffecOffsetYList(offsetIndex);
            }
            else
            {
                offsetY = charMount.EffectOffsetY;
            }
            SetEffectOffset(new Vector3(charMount.EffectOffsetX, offsetY, charMount.EffectOffsetZ));
            // Character effects are hidden when the mount rescales the player.
            if (charMount.PlayerScale != 1f)
            {
                SetEffectActive(false);
            }
            GameManager.Instance.PreLoadMgr.PreloadMountAnim(charMount);
            Singleton<ObjManager>.GetInstance().ReloadMountModel(gameObject, charModel.ResPath, new CharModelLoadTask.LoadSingleFinish(Singleton<ObjManager>.Instance.OnAsycLoadMount), this, charMount);
        }

        /// <summary>
        /// Refreshes the head picture from the sect and the board height from the displayed model,
        /// falling back to the role-base model when that row is missing.
        /// </summary>
        public void ChangeHeadPic()
        {
            Games.GlobeDefine.CharacterDefine.MenPai menPai = (Games.GlobeDefine.CharacterDefine.MenPai)MenPai;
            BaseAttr.HeadPic = Utils.GetHeadNameByMenPai(menPai);
            OptHeadPicChange();
            FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(BaseAttr.RoleBaseID);
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(ShowModelID);
            if (charModel == null && roleBase != null)
            {
                charModel = FB_CharModelProvider.Instance.GetDataById(roleBase.CharModelID);
            }
            if (charModel != null)
            {
                DeltaHeight = charModel.HeadInfoHeight;
            }
        }

        /// <summary>
        /// Moves the player body from under the mount back under this transform, recycles any model
        /// already there, then destroys the mount. Without a body under the mount, only the mount
        /// is destroyed.
        /// </summary>
        public void UnMount()
        {
            MountID = -1;
            if (MountObj != null)
            {
                SetEffectOffset(new Vector3(0f, 0f, 0f));
                SetEffectActive(true);
                Transform playerModel = MountObj.transform.Find("Model");
                if (playerModel == null || playerModel.gameObject == null)
                {
                    DestroyMount(MountObj);
                    MountObj = null;
                    return;
                }
                if (gameObject != null)
                {
                    playerModel.parent = ObjTransform;
                    // Temporarily renamed so `Find("Model")` below returns the old model rather
                    // than the one just moved in.
                    playerModel.name = "Player";
                    UnBindChildren();
                    Transform oldModel = ObjTransform.Find("Model");
                    if (null != oldModel)
                    {
                        oldModel.parent = null;
                        GameManager.gameManager.ABManager.Recycle(oldModel.gameObject);
                    }
                    playerModel.name = "Model";
                    playerModel.localPosition = Vector3.zero;
                    playerModel.localRotation = Quaternion.identity;
                    playerModel.localScale = Vector3.one;
                    if (!playerModel.gameObject.activeSelf)
                    {
                        playerModel.gameObject.SetActive(true);
                    }
                    ModelNode = playerModel.gameObject;
                    DestroyMount(MountObj);
                    MountObj = null;
                    // A skill pose on the mount cannot continue on foot, so the normal state is
                    // forced. Otherwise the animation is reset.
                    if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_USESKILL)
                    {
                        SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, -1, true);
                    }
                    else
                    {
                        ResetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_INVAILD, -1);
                    }
                    if (m_playerHeadInfo != null && m_playerHeadInfo.m_BillBoard != null)
                    {
                        if (m_playerHeadInfo.m_BillBoard.BindObj != null)
                        {
                            m_playerHeadInfo.m_BillBoard.BindObj = gameObject;
                        }
                        GameManager.gameManager.BillSetAttr(m_playerHeadInfo.m_BillBoard);
                    }
                    Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
                    if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER && mainPlayer != null)
                    {
                        mainPlayer.ShowShadow(!GameManager.gameManager.ShowShadowProjector);
                        // Main-player camera distance is raised to at least 8 after dismounting.
                        if (CameraLogic.Instance.GetDistance() <= 8f)
                        {
                            CameraLogic.Instance.SetMainPlayerCameraDistance(8f, mainPlayer.gameObject);
                        }
                    }
                    // Dismounting mid-flight reloads the wing and drops any fancy flight
                    // animation.
                    if (IsFlying)
                    {
                        InitWingModel();
                        StopFlyFancy();
                    }
                    ResetVisibal();
                }
                // The main player plays the dismount sound whenever a mount object existed, even
                // if the owner is gone.
                if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    GameManager.gameManager.SoundManager.PlaySoundEffect(30008, 1f);
                }
            }
            if (XingHunObj != null)
            {
                XingHunObj.ResetOffsetY();
            }
        }

        public override void ResetNameBoardOnReloadModelOver()
        {
            // Rebinds the billboard to this object after a reload and reapplies its settings.
            if (m_playerHeadInfo.m_BillBoard != null)
            {
                m_playerHeadInfo.m_BillBoard.BindObj = gameObject;
                GameManager.gameManager.BillSetAttr(m_playerHeadInfo.m_BillBoard);
            }
        }

        /// <summary>
        /// The component is unregistered from the factory before its GameObject is destroyed
        /// immediately.
        /// </summary>
        private void DestroyMount(Obj_Mount vMountObj)
        {
            if (vMountObj == null)
            {
                return;
            }
            GameObject mountGo = vMountObj.gameObject;
            if (mountGo != null)
            {
                ComponentFactory.Inst.RemoveComponent(vMountObj);
                UnityEngine.Object.DestroyImmediate(mountGo);
            }
        }

        public override void OptNameChange()
        {
            // A name change rebuilds the whole board.
            ShowNameBoard();
        }

        public override void OptForceChange()
        {
            base.OptForceChange();
        }

        public override bool OnCorpse()
        {
            base.OnCorpse();
            return true;
        }

        public override bool OnDie(bool bAttackFly, bool bCanPlayDeathAnim = true, float attackFlyRange = 0f, int attackFlyTime = 0)
        {
            // Returns false when already dead, so the death handling and wing effect stop run
            // once.
            if (IsDie())
            {
                return false;
            }
            base.OnDie(bAttackFly, bCanPlayDeathAnim, 0f, 0);
            StopWingEffect();
            return true;
        }

        public override bool OnRelife()
        {
            base.OnRelife();
            // Stops effect 10 and reactivates companions that exist.
            StopEffect(10, true);
            if (StarSoulObj != null)
            {
                ResetStarSoulActive();
            }
            if (WarPetObj != null)
            {
                ResetWarPetActive();
            }
            if (MaiDianStarSoulObj != null)
            {
                ResetMaiDianStarSoulActive();
            }
            if (MaiDianStarSoul2 != null)
            {
                ResetMaiDianStarSoul2Active();
            }
            return true;
        }

        public void ReloadWeaponEffectGem()
        {
            List<string> bindPoints = MyListPool<string>.Get();
            if (MenPai == 20)
            {
                bindPoints.Add("Weapon_R");
            }
            else if (MenPai == 40)
            {
                bindPoints.Add("Weapon_R");
            }
            else
            {
                bindPoints.Add("Weapon_R");
            }
            for (int i = 0; i < bindPoints.Count; i++)
            {
                GameObject root;
                if (MountObj == null)
                {
                    root = gameObject;
                }
                else
                {
                    if (MountObj.AnimLogic == null)
                    {
                        break;
                    }
                    root = MountObj.AnimLogic.gameObject;
                }
                if (root != null)
                {
                    Transform model = root.transform.Find("Model");
                    if (model == null)
                    {
                        break;
                    }
                    Transform all = model.Find("all");
                    if (all == null || all.Find(bindPoints[i]) == null)
                    {
                        break;
                    }
                }
            }
            MyListPool<string>.Recycle(bindPoints);
        }

        /// <summary>
        /// The old visibility is read before the base call changes it. Becoming visible resets the
        /// animation and rides a mount recorded while hidden.
        /// </summary>
        public override void SetVisible(bool bShowModel, bool bShowEffect)
        {
            bool wasVisible = m_bVisibleModel;
            base.SetVisible(bShowModel, bShowEffect);
            if (!wasVisible && bShowModel)
            {
                ResetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_INVAILD, -1);
                if (MountID > 0 && m_MountObj == null)
                {
                    RideMount(MountID);
                }
            }
            // The guardian follows model visibility, except while it is hidden for a photo.
            if (wasVisible != bShowModel && ShouHuLogic != null && !ShouHuLogic.IsHideByTakePhoto && ShouHuLogic.gameObject.activeSelf != bShowModel)
            {
                ShouHuLogic.gameObject.SetActive(bShowModel);
            }
        }

        public override void ResetVisibal()
        {
            // Scene 1350 always shows everything.
            if (GameManager.gameManager.RunningScene == 1350)
            {
                SetVisible(true, true);
                return;
            }
            bShowModel = true;
            bShowEffect = true;
            // Preferences can hide other players' models or effects. `ObjManager` can still veto
            // showing the object.
            if (PlayerPreferenceData.SystemHidePlayerModel && ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                bShowModel = false;
            }
            if (PlayerPreferenceData.SystemPlayerEffect && ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                bShowEffect = false;
            }
            if ((bShowModel || bShowEffect) && !Singleton<ObjManager>.Instance.CanShowObj(this))
            {
                bShowModel = false;
                bShowEffect = false;
            }
            SetVisible(bShowModel, bShowEffect);
        }

        public override bool CanActiveModel()
        {
            // Player models are never activated while the hide-player preference is on.
            if (PlayerPreferenceData.SystemHidePlayerModel)
            {
                return false;
            }
            if (!base.CanActiveModel())
            {
                return false;
            }
            return true;
        }

        public override bool CanActiveEffect()
        {
            // Player effects are not activated while the effect preference is on.
            if (PlayerPreferenceData.SystemPlayerEffect)
            {
                return false;
            }
            if (!base.CanActiveModel())
            {
                return false;
            }
            return true;
        }

        public override bool CanActiveStarSoul()
        {
            if (!base.CanActiveStarSoul())
            {
                return false;
            }
            if (!base.CanActiveWarPet())
            {
                return false;
            }
            // Companions are not activated while flying; `SetFlyMode` and `GoToFlyIdle` deactivate
            // them.
            return !IsFlying;
        }

        public override bool CanActiveWarPet()
        {
            if (!base.CanActiveWarPet())
            {
                return false;
            }
            return !IsFlying;
        }

        /// <summary>
        /// Follows the bound parent at a spacing of its slot index + 1, with one more unit if the
        /// parent rides and one per mounted sibling. The follower speeds up when lagging.
        /// </summary>
        public void UpdateTeamFormation()
        {
            if (BindParent == -1)
            {
                return;
            }
            Obj_OtherPlayer parent = Singleton<ObjManager>.Instance.FindObjInScene(BindParent) as Obj_OtherPlayer;
            if (parent == null)
            {
                return;
            }
            BaseAttr.MoveSpeed = parent.BaseAttr.MoveSpeed;
            float followDistance = parent.GetBindChildIndex(ServerID) + 1;
            if (parent.MountID > 0)
            {
                followDistance++;
            }
            for (int i = 0; i < parent.BindChildren.Count; i++)
            {
                if (parent.BindChildren[i] != -1)
                {
                    Obj_OtherPlayer child = Singleton<ObjManager>.Instance.FindObjInScene(parent.BindChildren[i]) as Obj_OtherPlayer;
                    if (child != null && child.MountID > 0)
                    {
                        followDistance++;
                    }
                }
            }
            float distance = Vector3.Distance(ObjTransform.position, parent.Position);
            // Extra speed is the lag beyond 0.5 divided by 0.5. Example: parent speed 6, distance
            // 5, spacing 2 gives 6 + 3 / 0.5 = 12.
            if (distance - followDistance > 0.5f)
            {
                BaseAttr.MoveSpeed += (distance - followDistance) / 0.5f;
            }
            if (NavAgent != null && NavAgent.speed != BaseAttr.MoveSpeed)
            {
                NavAgent.speed = BaseAttr.MoveSpeed;
            }
            MoveTo(parent.Position, null, followDistance);
        }

        public override void OnBindOpt(Obj_Character obj, EObjBindType type)
        {
            // The incoming object is first released at this object's position.
            obj.OnUnBindOpt(ObjTransform.position);
            if (type != EObjBindType.TeamShip)
            {
                return;
            }
            FB_TeamShip teamShip = FB_TeamShipProvider.Instance.GetDataById(TeamShipId);
            if (teamShip == null)
            {
                return;
            }
            FB_CharMount charMount = FB_CharMountProvider.Instance.GetDataById(teamShip.CharMountID);
            if (charMount == null)
            {
                return;
            }
            FB_MountBindPoint bindPoint = FB_MountBindPointProvider.Instance.GetDataById(charMount.BindID);
            if (bindPoint == null)
            {
                return;
            }
            int bindIndex = GetBindIndex(charMount.BindID);
            // An invalid bind index or negative animation id falls back to the base binding.
            if (bindIndex < 0 || bindIndex >= bindPoint.BindPointListLength || bindIndex >= bindPoint.BindPointAniIDListLength || bindPoint.GetBindPointAniIDList(bindIndex) < 0)
            {
                base.OnBindOpt(obj, type);
                return;
            }
            BindObj(obj, bindPoint.GetBindPointList(bindIndex), bindPoint.GetBindPointAniIDList(bindIndex));
            if (teamShip != null)
            {
                obj.PlayEffect(teamShip.EnterEffectId, null, null, null);
            }
            obj.OnBind();
        }

        /// <summary>
        /// A bound player's wing is hidden while attached.
        /// </summary>
        public override void BindObj(Obj_Character obj, string strBindPath, int nAnimaId)
        {
            base.BindObj(obj, strBindPath, nAnimaId);
            Obj_OtherPlayer player = obj as Obj_OtherPlayer;
            if (player != null)
            {
                player.HideWing();
            }
        }

        /// <summary>
        /// Detaches, places at the parent's position, restores visibility and shadow, then resumes
        /// fly idle or lands. Renderer layers are reset to the root's layer.
        /// </summary>
        public override void OnUnBindOpt(Vector3 parentPos)
        {
            ObjTransform.parent = null;
            ObjTransform.position = parentPos;
            SetVisible(true, true);
            PlayShadowEffect();
            if (m_bIsFlying)
            {
                GoToFlyIdle(parentPos, Vector3.zero, Vector3.zero, 0f, -1, false);
            }
            else
            {
                GoToLand(parentPos);
            }
            foreach (MeshRenderer meshRenderer in ObjTransform.GetComponentsInChildren<MeshRenderer>())
            {
                // Child renderers are put back on the root's layer.
                meshRenderer.gameObject.layer = ObjTransform.gameObject.layer;
            }
            foreach (SkinnedMeshRenderer skinnedRenderer in ObjTransform.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                skinnedRenderer.gameObject.layer = ObjTransform.gameObject.layer;
            }
            m_bIsInBind = false;
        }

        public override void OnBind()
        {
            base.OnBind();
            // Binding turns the speed blur off.
            OptBlur(false);
        }

        protected override bool OnPlayJumpAnima()
        {
            if (!base.OnPlayJumpAnima())
            {
                return false;
            }
            // A jump during blood awakening cancels the awakening and reports no jump.
            if (BloodAwakenId > 0)
            {
                OnBloodAwaken(-1);
                return false;
            }
            // Plays five consecutive effect ids chosen by sect and sex. Example: sect 30 with sex
            // 2 plays 2536 to 2540.
            if (MenPai == 10)
            {
                for (int effectId = 2511; effectId < 2516; effectId++)
                {
                    PlayEffect(effectId, null, null, null);
                }
            }
            else if (MenPai == 20)
            {
                for (int effectId = 2521; effectId < 2526; effectId++)
                {
                    PlayEffect(effectId, null, null, null);
                }
            }
            else if (MenPai == 30)
            {
                if (Sex == 1)
                {
                    for (int effectId = 2531; effectId < 2536; effectId++)
                    {
                        PlayEffect(effectId, null, null, null);
                    }
                }
                else
                {
                    for (int effectId = 2536; effectId < 2541; effectId++)
                    {
                        PlayEffect(effectId, null, null, null);
                    }
                }
            }
            else if (MenPai == 40)
            {
                if (Sex == 1)
                {
                    for (int effectId = 2541; effectId < 2546; effectId++)
                    {
                        PlayEffect(effectId, null, null, null);
                    }
                }
                else
                {
                    for (int effectId = 2546; effectId < 2551; effectId++)
                    {
                        PlayEffect(effectId, null, null, null);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reloads the default body resource toward the displayed model id. The pooled parameter
        /// list (this, weapon id, old blood id) is handed to `AsyncChangeModelOver`.
        /// </summary>
        public void ChangeModel(int nWeaponId, int nOldBloodAwakenId)
        {
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(ShowModelID);
            if (charModel == null)
            {
                return;
            }
            List<object> param = MyListPool<object>.Get();
            param.Add(this);
            param.Add(nWeaponId);
            param.Add(nOldBloodAwakenId);
            FB_CharModel defaultModel = FB_CharModelProvider.Instance.GetDataById(ShowDefaultModelId);
            ObjManager.ReloadModel(gameObject, defaultModel.ResPath, param, null, charModel.Id, new CharModelLoadTask.LoadSingleFinish(Singleton<ObjManager>.Instance.AsyncChangeModelOver), null);
        }

        /// <summary>
        /// Applies a new blood id, reloads the model and schedules the end time. Calling with the
        /// current id does nothing, and -1 ends the awakening.
        /// </summary>
        public virtual void OnBloodAwaken(int nBloodAwakenId)
        {
            if (BloodAwakenId == nBloodAwakenId)
            {
                return;
            }
            int oldBloodAwakenId = BloodAwakenId;
            BloodAwakenId = nBloodAwakenId;
            if (BloodAwakenId > 0)
            {
                IsEnteringBlood = true;
            }
            GfxLogicBrige.Instance.SetIsBloodAwaken(IsEnteringBlood);
            ChangeModel(-1, oldBloodAwakenId);
            ProjectorManager.Instance.ChangeSize();
            RemoveEffectOnAvtiveBlood();
            FB_BloodPossessed bloodPossessed = FB_BloodPossessedProvider.Instance.GetDataById(nBloodAwakenId);
            if (bloodPossessed != null)
            {
                int changeJobLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel;
                FB_CoolDownTime coolDown = FB_CoolDownTimeProvider.Instance.GetDataById(bloodPossessed.CoolDownTimeID);
                // With a job change and blood id 1, a different cool-down row and an event are
                // used. The job-change level is read from the main player's data.
                if (changeJobLevel > 0 && nBloodAwakenId == 1)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_BloodCD, null);
                    coolDown = FB_CoolDownTimeProvider.Instance.GetDataById(10010);
                }
                if (coolDown != null)
                {
                    // End time is now plus the cool-down in ms / 1000, plus 2 s. Example: 60000 ms
                    // gives Time.time + 62.
                    m_BloodAwakenEndTime = Time.time + coolDown.CDTime / 1000f + 2f;
                }
            }
        }

        private void UdpateBlood()
        {
            if (m_BloodAwakenEndTime < 0f)
            {
                return;
            }
            if (Time.time >= m_BloodAwakenEndTime)
            {
                EndBlood();
            }
        }

        private void EndBlood()
        {
            // The timer is cleared before `OnBloodAwaken(-1)`, so expiry triggers only once.
            m_BloodAwakenEndTime = -1f;
            if (BloodAwakenId > 0)
            {
                OnBloodAwaken(-1);
            }
        }

        public override void OnAnimationFinish(int animationID)
        {
            // Flight stages advance from animation finishes. Animation 27 also rebinds the board
            // to this object.
            base.OnAnimationFinish(animationID);
            OnFlyAnimationFinish(animationID);
            if (animationID == 27 && HeadInfoBoard != null && m_playerHeadInfo.m_BillBoard != null)
            {
                m_playerHeadInfo.m_BillBoard.BindObj = ObjTransform.gameObject;
            }
        }

        public void ChangePlayerWeaponModel()
        {
            // Weapons are not reloaded during blood awakening. The main player's try-on weapon
            // takes precedence.
            if (BloodAwakenId >= 0)
            {
                return;
            }
            if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
            {
                int tryId = Singleton<FittingManager>.Instance.GetTryId(EFittingType.Weapon);
                if (tryId > 0)
                {
                    Singleton<FittingManager>.Instance.ReloadFittingModel(EFittingType.Weapon, tryId, false);
                    return;
                }
            }
            int weaponModelId = ShowWeaponModelId;
            FB_WeaponModel weaponModel = FB_WeaponModelProvider.Instance.GetDataById(weaponModelId);
            if (weaponModel == null)
            {
                return;
            }
            for (int i = 0; i < weaponModel.ResPathListLength; i++)
            {
                // Pieces whose path contains "nil" or "Nil" are skipped. Each loaded piece gets
                // its own pooled colour and parameter lists.
                if (!weaponModel.GetResPathList(i).Contains("nil") && !weaponModel.GetResPathList(i).Contains("Nil"))
                {
                    List<AvatarColorInfo> colorInfos = MyListPool<AvatarColorInfo>.Get();
                    colorInfos.AddRange(AvatarColorInfos);
                    List<object> param = MyListPool<object>.Get();
                    param.Add(weaponModel.GetBindPointList(i));
                    param.Add(weaponModel.Scale);
                    param.Add(weaponModel.SoundId);
                    param.Add(weaponModelId);
                    param.Add(colorInfos);
                    Singleton<ObjManager>.Instance.ReloadWeapon(gameObject, weaponModel.GetResPathList(i), null, param, this);
                }
            }
            // The main player passes old and current equipment star counts; others pass
            // `StarCount` twice.
            if (this is Obj_MainPlayer)
            {
                Utils.OnEquipStarCountChange(gameObject, GameManager.Instance.PlayerDataPool.OldStarCount, GameManager.Instance.PlayerDataPool.EquipPack.GetEquipStarCount(), MenPai);
                return;
            }
            Utils.OnEquipStarCountChange(gameObject, StarCount, StarCount, MenPai);
        }

        public void OnRideMount()
        {
        }

        public virtual bool IsOnMount()
        {
            // Riding needs a live character, a positive mount id and a mount object.
            return !IsDie() && MountID > 0 && MountObj != null;
        }

        public virtual bool IsFlyMount()
        {
            // Linear scan of the pet-mount table for a row whose model id equals `MountID`. No
            // match means a ground mount.
            List<FB_PetMount> petMounts = FB_PetMountProvider.Instance.ListData;
            for (int i = 0; i < petMounts.Count; i++)
            {
                if (petMounts[i].ModelID == MountID)
                {
                    return petMounts[i].FlyMount;
                }
            }
            return false;
        }

        public virtual bool IsBianShenFly()
        {
            FB_Vehicle vehicle = FB_VehicleProvider.Instance.GetDataById(BianShenId);
            if (vehicle != null && vehicle.CanFly)
            {
                return true;
            }
            return false;
        }

        public virtual void PlayPose(FB_PoseBase vPoseBase)
        {
            // Poses play only out of combat, on the ground and in the normal state. A speech
            // bubble shows for 3 s when the pose uses one.
            if (!IsCanPlayPose())
            {
                return;
            }
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR)
            {
                m_AnimLogic.Play(vPoseBase.AnimationID);
                if (vPoseBase.IsUsePaoPao)
                {
                    ShowPaoPao(vPoseBase.TextID, 3f, false);
                }
            }
        }

        public bool IsCanPlayPose()
        {
            if (CombatState != ECombatState.None)
            {
                return false;
            }
            if (IsFlying)
            {
                return false;
            }
            if (CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR)
            {
                return false;
            }
            return true;
        }

        public void OnModelChange()
        {
            // Only the main player refreshes the scene occlusion effect.
            if (this is Obj_MainPlayer)
            {
                RefreshSenceOcclusionEffect();
            }
        }

        public void UnBindChildren()
        {
            // Each bound child is released at this object's current position.
            for (int i = 0; i < BindChildren.Count; i++)
            {
                Obj_OtherPlayer child = Singleton<ObjManager>.Instance.FindObjCharacterInScene(BindChildren[i]) as Obj_OtherPlayer;
                if (child != null)
                {
                    child.OnUnBindOpt(ObjTransform.position);
                }
            }
        }

        public override void UpdateShoadowEffect()
        {
            int level = GameManager.gameManager.ProjectorManager.Level;
            // Projector levels 0 and 1 show the shadow on the ground only; other levels stop it.
            if (level == 0 || level == 1)
            {
                if (!IsFlying)
                {
                    PlayShadowEffect();
                }
            }
            else
            {
                StopShadowEffect();
            }
        }

        public override void InitModelColor(int nModelId)
        {
            FittingTool.ChangePlayerColor(this, nModelId, AvatarColorInfos);
        }

        public void ShowBloodAwakenEffect()
        {
            // Plays the awakened model's effect, using the same sect index as `ShowModelID`.
            if (m_nBloodAwakenId < 0)
            {
                return;
            }
            FB_BloodPossessed bloodPossessed = FB_BloodPossessedProvider.Instance.GetDataById(m_nBloodAwakenId);
            if (bloodPossessed == null)
            {
                return;
            }
            FB_BloodPossessedModel bloodModel = FB_BloodPossessedModelProvider.Instance.GetDataById(bloodPossessed.GetJobModelIDList(MenPai / 10 - 1));
            if (bloodModel == null)
            {
                return;
            }
            PlayEffect(bloodModel.EffectID, null, null, null);
        }

        public void ResetRecreations()
        {
            m_RecStartTime = Time.time;
            // The next recreation waits `Range(1000, 2001)` / 100 seconds, roughly 10 to 20 s.
            m_RecDuration = RandomHelper.Instance.Range(1000, 2001) / 100f;
        }

        protected void UpdateRecreations()
        {
            // Starts an idle recreation animation once the wait has elapsed and nothing blocks it.
            if (!CanPlayRecreationAnimation())
            {
                return;
            }
            SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_RECREATIONS, -1, true);
        }

        protected virtual bool CanPlayRecreationAnimation()
        {
            if (CombatState != ECombatState.None)
            {
                return false;
            }
            if (CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR)
            {
                return false;
            }
            if (m_bInTeamShipNotCanAttacked)
            {
                return false;
            }
            if (m_IsSpecialFit)
            {
                return false;
            }
            // Blocks until start time plus duration has passed.
            if (m_RecStartTime + m_RecDuration >= Time.time)
            {
                return false;
            }
            return true;
        }

        public void RemoveEffectOnAvtiveBlood()
        {
            // Only with a positive blood id.
            if (BloodAwakenId > 0 && ObjEffectLogic != null)
            {
                ObjEffectLogic.RemoveEffectOnAvtiveBlood();
            }
        }

        public void ShowShouHu(int nId, bool bFirstGet = false)
        {
            FB_ShouHuBase shouHuBase = FB_ShouHuBaseProvider.Instance.GetDataById(nId);
            // The same guardian already shown is not rebuilt. An unknown id leaves the current
            // guardian in place.
            if (ShouHuLogic != null && ShouHuId == nId)
            {
                return;
            }
            if (shouHuBase == null)
            {
                return;
            }
            if (ShouHuLogic != null)
            {
                ComponentFactory.Inst.RemoveComponent(ShouHuLogic);
                ShouHuLogic = null;
            }
            // A first acquisition shows the guardian after 1.5 s and plays the fitting camera
            // effect, unless mid-jump.
            if (bFirstGet)
            {
                StartCoroutineManager.inst.StartCoroutine(DelayShowShouHu(nId));
                if (CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.State_Jump)
                {
                    Singleton<ObjManager>.Instance.MainPlayer.ShowShouHuFittingCameraEffect();
                }
            }
            else
            {
                // The guardian gets its own GameObject and is registered with the game manager for
                // updates.
                GameObject shouHuGo = new GameObject("ShouHuObj");
                ShouHuLogic = this.CheckAndAddComp<Obj_ShouHu>(this, shouHuGo, true, null);
                ShouHuLogic.Init(this, nId);
                GameManager.gameManager.AddComponentBase<Obj_ShouHu>(ShouHuLogic);
                ShouHuId = nId;
            }
        }

        /// <summary>
        /// Delayed variant of the immediate branch in `ShowShouHu`. It does not recheck whether
        /// another guardian was created meanwhile.
        /// </summary>
        private IEnumerator DelayShowShouHu(int nId)
        {
            yield return new WaitForSeconds(1.5f);
            GameObject shouHuGo = new GameObject("ShouHuObj");
            ShouHuLogic = this.CheckAndAddComp<Obj_ShouHu>(this, shouHuGo, true, null);
            ShouHuLogic.Init(this, nId);
            GameManager.gameManager.AddComponentBase<Obj_ShouHu>(ShouHuLogic);
            ShouHuId = nId;
        }

        public void EndShouHu(bool ResetId = true)
        {
            if (ShouHuLogic != null && ShouHuLogic.gameObject != null)
            {
                ComponentFactory.Inst.RemoveComponent(ShouHuLogic);
            }
            ShouHuLogic = null;
            // Passing false keeps `ShouHuId`.
            if (ResetId)
            {
                ShouHuId = -1;
            }
        }

        public void UpdateBetterLevel()
        {
            if (m_playerHeadInfo == null)
            {
                return;
            }
            if (BaseAttr.Level > 350)
            {
                m_playerHeadInfo.UpdateBetterLvl(true);
                return;
            }
            m_playerHeadInfo.UpdateBetterLvl(false);
        }

        public virtual void ShowAvtivityAvatar(int nEffectId, int nIndex)
        {
            // Effect index is `nIndex * 2 + Sex - 1`. Example: index 1 with sex 2 gives 3. An
            // effect already playing is not restarted.
            int effectIndex = nIndex * 2 + Sex - 1;
            FB_ActivityShowBase activityShow = FB_ActivityShowBaseProvider.Instance.GetDataById(nEffectId);
            if (activityShow != null && ObjEffectLogic != null && !ObjEffectLogic.ContainsEffect(activityShow.GetEffectIDList(effectIndex)))
            {
                ObjEffectLogic.PlayEffect(activityShow.GetEffectIDList(effectIndex), null, null, null);
            }
        }

        public virtual void HideActivityAvatar(int nEffectId, int nIndex)
        {
            int effectIndex = nIndex * 2 + Sex - 1;
            FB_ActivityShowBase activityShow = FB_ActivityShowBaseProvider.Instance.GetDataById(nEffectId);
            if (activityShow != null && ObjEffectLogic != null)
            {
                ObjEffectLogic.StopEffect(activityShow.GetEffectIDList(effectIndex), true, false);
                ObjEffectLogic.RemoveEffect(activityShow.GetEffectIDList(effectIndex));
            }
        }

        public void ResetActivityAvatar(int nIndex)
        {
            // Same index rule, using the activity id stored in the base attributes.
            int effectIndex = nIndex * 2 + Sex - 1;
            FB_ActivityShowBase activityShow = FB_ActivityShowBaseProvider.Instance.GetDataById(BaseAttr.ActicityAvatarId);
            if (activityShow != null && ObjEffectLogic != null)
            {
                ObjEffectLogic.PlayEffect(activityShow.GetEffectIDList(effectIndex), null, null, null);
            }
        }

        public void InitXingHunObj(int nId)
        {
            // A negative id or a missing table row leaves everything unchanged. The selected id is
            // stored before the model rows are checked.
            if (nId < 0)
            {
                return;
            }
            FB_XingHunUnitBase unitBase = FB_XingHunUnitBaseProvider.Instance.GetDataById(nId);
            if (unitBase == null)
            {
                return;
            }
            XingHunSelectId = nId;
            FB_CharXingHun charXingHun = FB_CharXingHunProvider.Instance.GetDataById(unitBase.CharXingHunId);
            if (charXingHun == null)
            {
                return;
            }
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(charXingHun.CharModelId);
            if (charModel == null)
            {
                return;
            }
            GameObject xingHunGo = null;
            if (m_XingHunObj != null)
            {
                xingHunGo = m_XingHunObj.gameObject;
            }
            else
            {
                // A new star soul is created from the NPC root prefab, named "XingHun_" plus the
                // server id, with its collider disabled.
                xingHunGo = UnityEngine.Object.Instantiate<GameObject>(GameManager.NpcRootPrefab);
                if (xingHunGo != null)
                {
                    StringBuilder builder = MyStrBuilder.Get();
                    builder.Append("XingHun_");
                    builder.Append(ServerID);
                    string goName = builder.ToString();
                    MyStrBuilder.Recycle(builder);
                    xingHunGo.name = goName;
                    CapsuleCollider collider = xingHunGo.GetComponent<CapsuleCollider>();
                    if (collider != null)
                    {
                        collider.enabled = false;
                    }
                }
            }
            // The model loads asynchronously onto the reused or new object.
            ObjManager.ReloadXingHunModel(xingHunGo, charModel.ResPath, charXingHun, null, this);
        }

        public override void SetXingHunActiveFalse()
        {
            if (XingHunObj != null)
            {
                XingHunObj.SetActive(false);
            }
        }

        public override void ResetXingHunActive()
        {
            if (XingHunObj != null)
            {
                // Reactivation follows `CanActiveXingHun`.
                XingHunObj.SetActive(CanActiveXingHun());
            }
        }

        public void RemoveXingHun()
        {
            if (XingHunObj != null)
            {
                XingHunObj.OnRemoveXingHun();
                UnityEngine.Object.Destroy(XingHunObj.gameObject);
            }
        }

        public override void OnMoveSpeedChange(float nMoveSpeed)
        {
            base.OnMoveSpeedChange(nMoveSpeed);
            if (XingHunObj != null)
            {
                // The star soul's speed follows the owner's.
                XingHunObj.ResetMoveSpeed();
            }
        }

        public void ChangeLingGangValueCDState(bool bState)
        {
            // Re-applying the same state is skipped.
            if (m_bIsLingGangValueCD == bState)
            {
                return;
            }
            SetLingGangValueCDState(bState);
        }

        public virtual void SetLingGangValueCDState(bool bState)
        {
            m_bIsLingGangValueCD = bState;
            FB_LingGangStepBase stepBase = FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel);
            if (stepBase == null)
            {
                return;
            }
            int effectId;
            // Sects 10, 20 and 30 use the common effect; sect 40 uses its own. Other sects show
            // nothing.
            switch (MenPai)
            {
                case 10:
                case 20:
                case 30:
                    effectId = stepBase.EffectId;
                    break;
                case 40:
                    effectId = stepBase.JianKeEffectId;
                    break;
                default:
                    return;
            }
            // During cool-down the effect stops. Otherwise it plays unless already playing.
            if (m_bIsLingGangValueCD)
            {
                StopEffect(effectId, true);
                return;
            }
            if (ObjEffectLogic != null && !ObjEffectLogic.ContainsEffect(effectId))
            {
                ObjEffectLogic.PlayEffect(effectId, null, null, null);
            }
        }

        public void ChangeLingGangStepLevel(int nLevel)
        {
            if (LingGangStepLevel == nLevel)
            {
                return;
            }
            // The old level's effect is stopped before switching, then the cool-down state is
            // re-applied to show the new level's effect.
            FB_LingGangStepBase stepBase = FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel);
            if (stepBase != null)
            {
                switch (MenPai)
                {
                    case 10:
                    case 20:
                    case 30:
                        StopEffect(stepBase.EffectId, true);
                        break;
                    case 40:
                        StopEffect(stepBase.JianKeEffectId, true);
                        break;
                }
            }
            LingGangStepLevel = nLevel;
            SetLingGangValueCDState(m_bIsLingGangValueCD);
        }

        public virtual void ShowGZLYEffect(int vSuitId)
        {
            FB_MaiDianSuit suit = FB_MaiDianSuitProvider.Instance.GetDataById(vSuitId);
            // A missing suit or non-positive wear id does nothing. The effect is not restarted if
            // already playing.
            if (suit == null || suit.Wear <= 0)
            {
                return;
            }
            if (ObjEffectLogic != null && !ObjEffectLogic.ContainsEffect(suit.Wear))
            {
                ObjEffectLogic.PlayEffect(suit.Wear, null, null, null);
            }
        }

        public virtual void HideGZLYEffect(int vSuitId)
        {
            FB_MaiDianSuit suit = FB_MaiDianSuitProvider.Instance.GetDataById(vSuitId);
            if (suit == null || suit.Wear <= 0)
            {
                return;
            }
            if (ObjEffectLogic != null)
            {
                ObjEffectLogic.StopEffect(suit.Wear, true, false);
                ObjEffectLogic.RemoveEffect(suit.Wear);
            }
        }

        public void ResetGZLYEffect()
        {
            int suitId = BaseAttr.GZLYEffectId;
            FB_MaiDianSuit suit = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
            if (suit == null || suit.Wear <= 0)
            {
                return;
            }
            if (ObjEffectLogic != null)
            {
                ObjEffectLogic.PlayEffect(suit.Wear, null, null, null);
            }
        }

        /***************************飞行相关函数***************************/
        //设置当前飞行状态
        public GameDefine_Globe.FLY_STATE CurFlyState
        {
            get { return curFlyState; }
            set
            {
                // Entering idle stamps the idle timer; any other state disables it. Leaving move
                // disables the move timer. This keeps fancy animations from firing across states.
                if (GameDefine_Globe.FLY_STATE.STATE_IDLE == value)
                {
                    idleTime = Time.realtimeSinceStartup;
                }
                else
                {
                    idleTime = -1;
                }
                if (GameDefine_Globe.FLY_STATE.STATE_MOVE != value)
                {
                    moveTime = -1;
                }
                curFlyState = value;
            }
        }

        /// <summary>
        /// Loads scene flight limits and the speed-up effect path, then puts the character into fly
        /// idle or on the ground according to the init data. The random fancy timers are rolled
        /// last.
        /// </summary>
        public void InitFly(FlyData m_InitFlyData)
        {
            FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            m_fFlyLine_Min = sceneClass.FlyHeightMin;
            m_fFlyLine_Max = sceneClass.FlyHeightMax;
            m_fFlyLine_Default = sceneClass.FlyHeightDefault;
            m_fFlyLine_PathMin = sceneClass.FlyPathMin;
            m_fFlyXMin = -sceneClass.OffX;
            m_fFlyXMax = sceneClass.Width;
            m_fFlyZMin = -sceneClass.OffZ;
            m_fFlyZMax = sceneClass.Length;
            FB_Effect accelerateEffect = FB_EffectProvider.Instance.GetDataById(ACCELERATE_EFFECT_ID);
            m_AccelerateEffectPath = accelerateEffect.Path;
            // Entering a scene airborne drops a non-flying mount and resumes the sent direction
            // and speed. A character flagged as flying but not airborne in the data lands at the
            // sent x/z.
            if (m_InitFlyData.IsFlying)
            {
                if (IsOnMount() && !IsFlyMount())
                {
                    UnMount();
                }
                Vector3 flyPos = new Vector3(m_InitFlyData.X, m_InitFlyData.Y, m_InitFlyData.Z);
                GoToFlyIdle(flyPos, m_InitFlyData.HorDir, m_InitFlyData.VertDir, m_InitFlyData.FlySpeed, m_InitFlyData.FlyAnimId, m_InitFlyData.NeedFaceTo);
            }
            else if (IsFlying)
            {
                GoToLand(new Vector3(m_InitFlyData.X, 0f, m_InitFlyData.Z));
            }
            else
            {
                GoToLand(ObjTransform.position);
            }
            // Called directly because the `IsFlying` setter fires only on a change.
            OnFlyStateChange(m_InitFlyData.IsFlying);
            CameraLogic.Instance.UpdateLookTarget();
            ResetWingEffectDelay();
            idleRandom = UnityEngine.Random.Range(Idle_Random_Min, Idle_Random_Max);
            flyRandom = UnityEngine.Random.Range(Idle_Random_Min, Idle_Random_Max);
            idleAnimRandom = UnityEngine.Random.Range(0f, 1f);
            flyAnimRandom = UnityEngine.Random.Range(0f, 1f);
        }

        /// <summary>
        /// Coroutine turning toward `dest`. The step is `deltaTime / angle * 180`, so the turn
        /// lasts about angle/180 s (90° ≈ 0.5 s) while easing by `deltaTime * 5`.
        /// </summary>
        private IEnumerator FlyRotate(Vector3 dest)
        {
            Vector3 direction = dest - ObjTransform.position;
            Quaternion lookAtRot = Quaternion.LookRotation(direction);
            float degree = Quaternion.Angle(ObjTransform.rotation, lookAtRot);
            for (float t = 0f; t < 1f; t += Time.deltaTime / degree * 180f)
            {
                yield return new WaitForEndOfFrame();
                ObjTransform.rotation = Quaternion.Lerp(ObjTransform.rotation, lookAtRot, Time.deltaTime * 5f);
            }
        }

        /// <summary>
        /// Steers toward `dest`. The zero vector means "no target", so it is ignored, as is any
        /// input outside idle or move.
        /// </summary>
        public void FlyToDest(Vector3 dest, Vector3 vLookPos = default(Vector3))
        {
            if (dest.Equals(Vector3.zero))
            {
                return;
            }
            if (!IsCanFlyOperate)
            {
                return;
            }
            GameDefine_Globe.OBJ_ANIMSTATE animState;
            if (IsSpeedup)
            {
                animState = GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_SPEEDUP;
            }
            else
            {
                animState = GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE;
            }
            // Faces the target only when it differs horizontally. During auto-travel the turn is
            // smoothed by `FlyRotate`.
            if (dest.x != Position.x || dest.z != Position.z)
            {
                if (GameManager.gameManager.AutoSearch.IsInBus)
                {
                    StartCoroutineManager.inst.StartCoroutine(FlyRotate(dest));
                }
                else
                {
                    ObjTransform.LookAt(dest);
                }
            }
            float yaw = ObjTransform.localRotation.eulerAngles.y;
            Vector3 forward = Quaternion.Euler(0f, yaw, 0f) * Vector3.forward;
            OptHorDir = forward.normalized;
            Vector3 moveDir = (dest - Position).normalized;
            // Vertical input is the move direction minus the facing. Their sum, which
            // `FlyMoveInDir` uses, then equals the direction to the target.
            OptVertDir = moveDir - OptHorDir;
            m_fOptSpeed = IsSpeedup ? FlySpeedUp : FlySpeed;
            vLookPos -= Position;
            // For a purely vertical move with a look point, horizontal and vertical input cancel
            // in x/z, leaving only the y part while the body faces the look point.
            if (moveDir.x == 0f && moveDir.z == 0f && !vLookPos.Equals(Vector3.zero))
            {
                OptHorDir = new Vector3(vLookPos.x, 0f, vLookPos.z);
                OptVertDir = new Vector3(-vLookPos.x, moveDir.y, -vLookPos.z);
                ObjTransform.forward = OptHorDir;
            }
            pathTargetPos = dest;
            FlyMove((int)animState, true);
        }

        private void OnSpeedChange(bool bIsSpeedUp)
        {
            // A speed change mid path-flight re-sends the movement with the new speed and matching
            // animation.
            if (IsFlying && IsFlyMoving && !pathTargetPos.Equals(Vector3.zero))
            {
                if (bIsSpeedUp)
                {
                    m_fOptSpeed = FlySpeedUp;
                    FlyMove((int)GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_SPEEDUP, true);
                    return;
                }
                m_fOptSpeed = FlySpeed;
                FlyMove((int)GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE, true);
            }
        }

        private void ClearFlyMoveOpt()
        {
            // Clearing the target to zero also stops the target check in `UpdateFlyMove`.
            OptHorDir = Vector3.zero;
            OptVertDir = Vector3.zero;
            pathTargetPos = Vector3.zero;
            m_fOptSpeed = 0f;
        }

        private void ResetPathTarget()
        {
            if (pathTargetPos != Vector3.zero)
            {
                ClearFlyMoveOpt();
            }
        }

        /// <summary>
        /// Flies along the camera forward rotated by `angle` degrees about world up. The camera is
        /// rotated only to read that direction and is restored. A free move drops any path target.
        /// </summary>
        public void FlyFowardMove(float angle)
        {
            ResetPathTarget();
            GameDefine_Globe.OBJ_ANIMSTATE animState;
            if (m_bIsSpeedup)
            {
                animState = GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_SPEEDUP;
            }
            else
            {
                animState = GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE;
            }
            NavAgent.enabled = false;
            Transform cameraTransform = Camera.main.transform;
            Vector3 oldForward = cameraTransform.forward;
            cameraTransform.Rotate(Vector3.up, angle);
            Vector3 newForward = cameraTransform.forward;
            OptHorDir = newForward.normalized;
            cameraTransform.forward = oldForward;
            // Combined with vertical input the speed is scaled. Example: 12 × 0.8 = 9.6.
            if (m_bIsSpeedup)
            {
                if (Vector3.zero.Equals(OptVertDir))
                {
                    m_fOptSpeed = FlySpeedUp;
                }
                else
                {
                    m_fOptSpeed = FlySpeedUp * FlyVerticalCoef;
                }
            }
            else if (Vector3.zero.Equals(OptVertDir))
            {
                m_fOptSpeed = FlySpeed;
            }
            else
            {
                m_fOptSpeed = FlySpeed * FlyVerticalCoef;
            }
            FlyMove((int)animState, true);
        }

        public void FlyUpDown(bool isUp)
        {
            // Sets vertical input. It only starts moving when there is no horizontal input;
            // otherwise the next horizontal `FlyMove` picks it up.
            ResetPathTarget();
            GameDefine_Globe.OBJ_ANIMSTATE animState;
            if (isUp)
            {
                OptVertDir = ObjTransform.up;
                animState = GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_UP;
            }
            else
            {
                OptVertDir = -ObjTransform.up;
                animState = GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_DOWN;
            }
            if (OptHorDir.Equals(Vector3.zero))
            {
                if (m_bIsSpeedup)
                {
                    m_fOptSpeed = FlySpeedUp * FlyVerticalCoef;
                }
                else
                {
                    m_fOptSpeed = FlySpeed * FlyVerticalCoef;
                }
                FlyMove((int)animState, false);
            }
        }

        public bool IsSpeedupRequest { get; set; }

        /// <summary>
        /// Marks a request pending. Only the main player actually sends it; the state changes in
        /// `SetSpeedUpResponse`.
        /// </summary>
        public void SetSpeedUp(bool isSpeedUp)
        {
            IsSpeedupRequest = true;
            SetSpeedUpRequest(isSpeedUp);
        }

        public void SetSpeedUpRequest(bool bIsSpeedUp)
        {
            if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
            {
                CG_FlySpeedUp msg = new CG_FlySpeedUp();
                msg.IsSpeedUp = bIsSpeedUp;
                NetworkSystem.Instance.SendMessage(msg);
            }
        }

        public void InitFlyAceEffect()
        {
            m_LoadAccEffect = false;
        }

        public void SetSpeedUpResponse(bool bIsSpeedUp, int nCurrentWingPower)
        {
            // Applies the server answer: stores wing power (a tip when empty), sets the flag, and
            // for the main player toggles blur and the camera-attached effect. It then re-sends
            // path movement at the new speed.
            IsSpeedupRequest = false;
            CurWingPower = nCurrentWingPower;
            if (CurWingPower <= 0f)
            {
                MessageTipManager.ShowTips(DICTSTR_WINGPOW_COST);
            }
            m_bIsSpeedup = bIsSpeedUp;
            if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
            {
                CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateFlySpeedup, m_bIsSpeedup, null);
                OptBlur(m_bIsSpeedup);
                if (m_bIsSpeedup)
                {
                    // The effect prefab loads once. The callback uses the flag current at load
                    // time, so a boost that ended meanwhile leaves it inactive.
                    if (m_AcceEffect == null && !m_LoadAccEffect)
                    {
                        m_LoadAccEffect = true;
                        GameManager.gameManager.ABManager.AddLoadTask(new PrefabLoadTask(m_AccelerateEffectPath, new PrefabLoadTask.OnPrefabLoadDelegate((GameObject instGo, object p1, object p2, object p3) =>
                        {
                            m_AcceEffect = instGo;
                            Transform effectTransform = m_AcceEffect.transform;
                            if (m_AcceEffect.activeSelf != m_bIsSpeedup)
                            {
                                m_AcceEffect.SetActive(m_bIsSpeedup);
                            }
                            effectTransform.parent = GameManager.gameManager.ActiveScene.MainCamera.transform;
                            effectTransform.localPosition = Vector3.zero;
                            effectTransform.localRotation = Quaternion.identity;
                            effectTransform.localScale = Utils.GetAdapterScale();
                        }), gameObject, null, null, null));
                    }
                    if (m_AcceEffect != null && !m_AcceEffect.activeSelf)
                    {
                        m_AcceEffect.SetActive(true);
                    }
                }
                else if (m_AcceEffect != null && m_AcceEffect.activeSelf)
                {
                    m_AcceEffect.SetActive(false);
                }
            }
            OnSpeedChange(bIsSpeedUp);
        }

        /// <summary>
        /// Acts only in idle, move or invalid state. It sends movement only when direction or speed
        /// changed, so repeated calls with the same input are cheap.
        /// </summary>
        public void FlyMove(int animId = -1, bool needFaceTo = false)
        {
            if (curFlyState != GameDefine_Globe.FLY_STATE.STATE_IDLE && curFlyState != GameDefine_Globe.FLY_STATE.STATE_MOVE && curFlyState != GameDefine_Globe.FLY_STATE.STATE_INVAILD)
            {
                return;
            }
            if (needFaceTo)
            {
                ObjTransform.forward = OptHorDir;
            }
            // Directions are compared as 3-decimal strings, so differences below 0.001 do not
            // count. (0.70712, 0, 0.70712) equals (0.7071, 0, 0.7071).
            if (!OptHorDir.ToString("f3").Equals(m_vCurHorDir.ToString("f3")) || !m_fOptSpeed.Equals(m_fCurSpeed) || !m_vCurVertDir.ToString("f3").Equals(OptVertDir.ToString("f3")))
            {
                if (animId != -1)
                {
                    // A plain move animation does not override a fancy move animation already
                    // playing.
                    if (animId != (int)GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE ||
                        (CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE1 && CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE2))
                    {
                        SetAnimState((GameDefine_Globe.OBJ_ANIMSTATE)animId);
                    }
                }
                CurFlyState = GameDefine_Globe.FLY_STATE.STATE_MOVE;
                m_vCurHorDir = OptHorDir;
                m_fCurSpeed = m_fOptSpeed;
                m_vCurVertDir = OptVertDir;
                SendFlyMoveMsg(animId, needFaceTo);
            }
        }

        /// <summary>
        /// Main player only. The timestamp is server time minus half the ping. Facing is sent only
        /// when requested, and the target only when set.
        /// </summary>
        private void SendFlyMoveMsg(int nAnimId, bool bNeedFaceTo)
        {
            if (Singleton<ObjManager>.GetInstance().MainPlayer != null && this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                CG_FLYMOVE msg = new CG_FLYMOVE();
                msg.speed = m_fOptSpeed;
                msg.animId = nAnimId;
                msg.vertDirX = OptVertDir.x;
                msg.vertDirY = OptVertDir.y;
                msg.vertDirZ = OptVertDir.z;
                msg.isFaceTo = bNeedFaceTo;
                msg.posX = Position.x;
                msg.posY = Position.y;
                msg.posZ = Position.z;
                msg.serverTime = (long)(NetworkSystem.Instance.GetServerTime() - NetworkSystem.Instance.PingRec.m_Ping / 2f);
                if (bNeedFaceTo)
                {
                    msg.horDirX = OptHorDir.x;
                    msg.horDirY = OptHorDir.y;
                    msg.horDirZ = OptHorDir.z;
                }
                if (pathTargetPos != Vector3.zero)
                {
                    msg.targetX = pathTargetPos.x;
                    msg.targetY = pathTargetPos.y;
                    msg.targetZ = pathTargetPos.z;
                }
                NetworkSystem.Instance.SendMessage(msg);
                // Resetting the sentinel lets the next obstacle be reported again.
                m_LastCollisionPosition = CannotReachPos;
            }
        }

        /// <summary>
        /// Advances by `(hor + vert) * speed * dt`. Ahead of that, a ray from 1 unit above checks
        /// the step plus 1.5. On a hit the position stays put, and the main player reports each new
        /// hit point once.
        /// </summary>
        private void FlyMoveInDir(bool bIsCaredCollision = true)
        {
            float oldY = Position.y;
            Vector3 moveDir = OptHorDir + OptVertDir;
            Vector3 newPos = Position + moveDir * m_fOptSpeed * Time.deltaTime;
            float checkDistance = (moveDir * m_fOptSpeed * Time.deltaTime).magnitude + 1.5f;
            RaycastHit hit;
            if (Physics.Raycast(Position + new Vector3(0f, 1f, 0f), moveDir.normalized, out hit, checkDistance, GetFlySceneMask()) && bIsCaredCollision)
            {
                newPos = Position;
                if (m_LastCollisionPosition.ToString("f3").Equals(CannotReachPos.ToString("f3")) || !m_LastCollisionPosition.ToString("f3").Equals(hit.point.ToString("f3")))
                {
                    if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                    {
                        CG_FlyCollision_Ask msg = new CG_FlyCollision_Ask();
                        msg.posX = newPos.x;
                        msg.posY = newPos.y;
                        msg.posZ = newPos.z;
                        NetworkSystem.Instance.SendMessage(msg);
                    }
                    m_LastCollisionPosition = hit.point;
                }
            }
            // x and z are clamped to the scene box from `InitFly`.
            if (newPos.x < m_fFlyXMin)
            {
                newPos.x = m_fFlyXMin;
            }
            else if (newPos.x > m_fFlyXMax)
            {
                newPos.x = m_fFlyXMax;
            }
            if (newPos.z < m_fFlyZMin)
            {
                newPos.z = m_fFlyZMin;
            }
            else if (newPos.z > m_fFlyZMax)
            {
                newPos.z = m_fFlyZMax;
            }
            // y is clamped to the flight band. A fresh crossing resets the tip timer so the tip
            // shows immediately.
            if (newPos.y < FlyLineMin)
            {
                newPos.y = FlyLineMin;
                if (oldY > FlyLineMin)
                {
                    m_fDelayMin = -1f;
                }
                OnFlyOutMin();
            }
            else if (newPos.y > FlyLineMax)
            {
                if (oldY < FlyLineMax)
                {
                    m_fDelayMax = -1f;
                }
                newPos.y = FlyLineMax;
                OnFlyOutMax();
            }
            Position = newPos;
        }

        /// <summary>
        /// Fixed layer mask used by all flight raycasts.
        /// </summary>
        public int GetFlySceneMask()
        {
            return 65012224;
        }

        public void StopFly()
        {
            pathTargetPos = Vector3.zero;
            StopFlyFoward();
            StopFlyUpDown();
        }

        public void StopFlyFoward()
        {
            OptHorDir = Vector3.zero;
            m_vCurHorDir = Vector3.zero;
            m_fCurSpeed = 0f;
            m_fOptSpeed = 0f;
        }

        /// <summary>
        /// Clears vertical input. With horizontal input left, speed returns to the horizontal
        /// value; otherwise flight speed drops to 0.
        /// </summary>
        public void StopFlyUpDown()
        {
            OptVertDir = Vector3.zero;
            m_vCurVertDir = Vector3.zero;
            if (!Vector3.zero.Equals(OptHorDir))
            {
                if (IsSpeedup)
                {
                    m_fOptSpeed = FlySpeedUp;
                    return;
                }
                m_fOptSpeed = FlySpeed;
                return;
            }
            m_fCurSpeed = 0f;
            m_fOptSpeed = 0f;
        }

        /// <summary>
        /// Levels the body to yaw only and asks to end speed-up. With `bNotify`, the main player
        /// sends a stop message and clears all input.
        /// </summary>
        public void ResetToFlyIdle(bool bNotify = true)
        {
            CameraLogic.Instance.StopAutoPathingCamera();
            CurFlyState = GameDefine_Globe.FLY_STATE.STATE_IDLE;
            SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE);
            Vector3 euler = ObjTransform.localRotation.eulerAngles;
            ObjTransform.localRotation = Quaternion.AngleAxis(euler.y, Vector3.up);
            SetSpeedUp(false);
            if (bNotify && Singleton<ObjManager>.GetInstance().MainPlayer != null && this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                CG_FLYSTOPMOVE msg = new CG_FLYSTOPMOVE();
                msg.posX = Position.x;
                msg.posY = Position.y;
                msg.posZ = Position.z;
                msg.faceX = ObjTransform.forward.x;
                msg.faceY = ObjTransform.forward.y;
                msg.faceZ = ObjTransform.forward.z;
                NetworkSystem.Instance.SendMessage(msg);
                StopFly();
            }
        }

        public void ResetFlyPos(Vector3 Pos)
        {
            // Drops to non-flying with the idle sub-state when airborne.
            if (IsFlying || IsFlyMoving)
            {
                IsFlying = false;
                CurFlyState = GameDefine_Globe.FLY_STATE.STATE_IDLE;
            }
        }

        public void UpdateFly()
        {
            // The height-tip timers run out after 30 s so the tip can show again.
            if (m_fDelayMax != -1f)
            {
                m_fDelayMax += Time.deltaTime;
                if (m_fDelayMax >= 30f)
                {
                    m_fDelayMax = -1f;
                }
            }
            if (m_fDelayMin != -1f)
            {
                m_fDelayMin += Time.deltaTime;
                if (m_fDelayMin >= 30f)
                {
                    m_fDelayMin = -1f;
                }
            }
            // No flight movement while bound to a team ship.
            if (m_bInTeamShipNotCanAttacked)
            {
                return;
            }
            switch (curFlyState)
            {
                case GameDefine_Globe.FLY_STATE.STATE_UP:
                    UpdateFlyUp();
                    break;
                case GameDefine_Globe.FLY_STATE.STATE_IDLE:
                    UpdateFlyIdle();
                    break;
                case GameDefine_Globe.FLY_STATE.STATE_MOVE:
                    UpdateFlyMove();
                    break;
                case GameDefine_Globe.FLY_STATE.STATE_DOWN:
                    UpdateFlyDown();
                    break;
            }
        }

        /// <summary>
        /// Rises at take-off speed until the flight line, snaps to it, starts take-off stage 3 and
        /// waits in up-to-line for the animation to finish. Blur and wing follow after 0.5 s.
        /// </summary>
        private void UpdateFlyUp()
        {
            Vector3 upDir = ObjTransform.up;
            if (Position.y < GetFlyLineTerrain())
            {
                FlyMoveForTakeoff(upDir, FlyStateUpSpeed);
                if (Position.y >= GetFlyLineTerrain())
                {
                    Position = new Vector3(Position.x, GetFlyLineTerrain(), Position.z);
                    SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_TAKEOFF_03);
                    CurFlyState = GameDefine_Globe.FLY_STATE.STATE_UPTOLINE;
                    m_fAnimationTimer = 0f;
                    StartCoroutineManager.inst.StartCoroutine(CloseBlur());
                }
            }
        }

        private IEnumerator CloseBlur()
        {
            yield return new WaitForSeconds(0.5f);
            OptBlur(false);
            ShowWing();
        }

        private void UpdateFlyIdle()
        {
            FancyFlyIdle();
        }

        /// <summary>
        /// Server sync overrides are applied once and the move is skipped that frame. Passing the
        /// path target (dot product ≤ 0) clears input, which then drops into fly idle.
        /// </summary>
        private void UpdateFlyMove()
        {
            FancyFlyMove();
            if (!Vector3.zero.Equals(SynFace))
            {
                ObjTransform.forward = SynFace;
                SynFace = Vector3.zero;
            }
            if (!Vector3.zero.Equals(SyncPos))
            {
                ObjTransform.position = SyncPos;
                SyncPos = Vector3.zero;
                return;
            }
            if (pathTargetPos != Vector3.zero && Vector3.Dot(OptHorDir + OptVertDir, pathTargetPos - Position) <= 0f)
            {
                ClearFlyMoveOpt();
            }
            FlyMoveInDir(true);
            if (OptHorDir.Equals(Vector3.zero) && OptVertDir.Equals(Vector3.zero))
            {
                ResetToFlyIdle(true);
            }
        }

        /// <summary>
        /// Descends until the terrain point, snaps to it, then finishes landing.
        /// </summary>
        private void UpdateFlyDown()
        {
            Vector3 downDir = -ObjTransform.up;
            if (Position.y > landTargetPos.y)
            {
                FlyMoveForTakeoff(downDir, FlyStateDownSpeed);
            }
            if (Position.y <= landTargetPos.y)
            {
                Position = landTargetPos;
                CurFlyState = GameDefine_Globe.FLY_STATE.STATE_DOWNTOLINE;
                OnFlyLand();
            }
        }

        /// <summary>
        /// Main player only, not mounted or in auto-travel. After `flyRandom` seconds of the plain
        /// move animation, one of two fancy animations plays and is broadcast.
        /// </summary>
        private void FancyFlyMove()
        {
            if (IsOnMount())
            {
                return;
            }
            if (GameManager.gameManager.AutoSearch.IsInBus)
            {
                return;
            }
            if (Singleton<ObjManager>.GetInstance().MainPlayer != null && this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                if (moveTime == -1f)
                {
                    moveTime = Time.realtimeSinceStartup;
                }
                if (IsSpeedup || CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE)
                {
                    moveTime = -1f;
                }
                if (moveTime != -1f && Time.realtimeSinceStartup - moveTime > flyRandom)
                {
                    bFancyFlying = true;
                    // Rounding a [0, 1] random gives an offset of 0 or 1 from the first fancy
                    // state.
                    int animIndex = (int)(flyAnimRandom + 0.5);
                    GameDefine_Globe.OBJ_ANIMSTATE fancyState = (GameDefine_Globe.OBJ_ANIMSTATE)((int)GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE1 + animIndex);
                    SetAnimState(fancyState);
                    moveTime = -1f;
                    CG_FLYANIMSTATE msg = new CG_FLYANIMSTATE();
                    msg.animId = (int)fancyState;
                    NetworkSystem.Instance.SendMessage(msg);
                }
            }
        }

        private void FancyFlyIdle()
        {
            if (IsOnMount())
            {
                return;
            }
            // Same scheme for idle, using `idleTime` and `idleRandom`. The idle timer is turned
            // off until the animation finishes.
            if (Singleton<ObjManager>.GetInstance().MainPlayer != null && this == Singleton<ObjManager>.GetInstance().MainPlayer && idleTime != -1f && Time.realtimeSinceStartup - idleTime > idleRandom)
            {
                int animIndex = (int)(idleAnimRandom + 0.5);
                GameDefine_Globe.OBJ_ANIMSTATE fancyState = (GameDefine_Globe.OBJ_ANIMSTATE)((int)GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE1 + animIndex);
                SetAnimState(fancyState);
                CG_FLYANIMSTATE msg = new CG_FLYANIMSTATE();
                msg.animId = (int)fancyState;
                NetworkSystem.Instance.SendMessage(msg);
                idleTime = -1f;
            }
        }

        public void StopFlyFancy()
        {
            // Returns to the plain animation and restarts the matching timer.
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE1 || CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE2)
            {
                SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE);
                moveTime = Time.realtimeSinceStartup;
            }
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE1 || CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE2)
            {
                SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE);
                idleTime = Time.realtimeSinceStartup;
            }
        }

        /// <summary>
        /// Applies a fancy animation received for this player, but only from the matching plain
        /// state.
        /// </summary>
        public void SetFancyAnimState(int animId)
        {
            GameDefine_Globe.OBJ_ANIMSTATE animState = (GameDefine_Globe.OBJ_ANIMSTATE)animId;
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE)
            {
                if (animState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE1 || animState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE2)
                {
                    SetAnimState(animState);
                }
            }
            if (CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE)
            {
                if (animState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE1 || animState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE2)
                {
                    SetAnimState(animState);
                }
            }
        }

        public void ChangeFlyModeRequest(bool bIsFlying, bool isReset = true)
        {
            // Take-off is refused when already above the flight line.
            if (bIsFlying && GetFlyLineTerrain() < Position.y)
            {
                LogModule.ErrorLog("current y is greater than take off y:" + GetFlyLineTerrain());
                return;
            }
            m_bIsRestPathTarget = isReset;
            // Other players enter flying immediately. The main player waits for the server, whose
            // answer calls `ChangeFlyModeResponse`.
            if (bIsFlying && ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
            {
                IsFlying = true;
            }
            if (Singleton<ObjManager>.GetInstance().MainPlayer != null && this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                CG_FLYSTATE msg = new CG_FLYSTATE();
                msg.isFly = bIsFlying;
                msg.posX = Position.x;
                msg.posY = Position.y;
                msg.posZ = Position.z;
                msg.faceX = ObjTransform.forward.x;
                msg.faceY = ObjTransform.forward.y;
                msg.faceZ = ObjTransform.forward.z;
                // Take-off sends the flight line as target height; landing sends 0.
                if (bIsFlying)
                {
                    msg.targetY = GetFlyLineTerrain();
                }
                else
                {
                    msg.targetY = 0f;
                }
                NetworkSystem.Instance.SendMessage(msg);
            }
        }

        public void ChangeFlyModeResponse(bool bIsRequestToFly)
        {
            SetFlyMode(bIsRequestToFly);
            if (m_bIsRestPathTarget)
            {
                ResetPathTarget();
            }
            // Auto-search is told about the new state only on take-off.
            if (GameManager.gameManager.AutoSearch != null && GameManager.gameManager.AutoSearch.IsAutoSearching && bIsRequestToFly)
            {
                GameManager.gameManager.AutoSearch.OnFlyStateChange();
            }
        }

        private void OnFlyStateChange(bool isFlying)
        {
            // Main-player UI switches, and flight forces 3D camera mode. Wing effects stop for
            // every instance.
            if (Singleton<ObjManager>.GetInstance().MainPlayer != null && this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                ChangeFlyUI();
                if (isFlying)
                {
                    CameraLogic.Set3DMode(true);
                    CEventManager.Instance.FireEvent(EEventType.Event_Update3DView, null);
                }
            }
            StopWingEffect();
        }

        /// <summary>
        /// The callback is stored after the request and runs when take-off completes.
        /// </summary>
        public void TakeOff(FlyDelegate takeoffDelegate)
        {
            ChangeFlyModeRequest(true, false);
            m_TakeOffDelegate = takeoffDelegate;
        }

        public void Land(FlyDelegate landDelegate)
        {
            ChangeFlyModeRequest(false, false);
            m_LandDelegate = landDelegate;
        }

        /// <summary>
        /// Take-off path: load the wing hidden, set flying, disable the nav agent, start take-off
        /// stage 1 and deactivate companions. Landing path: end speed-up, level the body and
        /// descend to the terrain below (or land at once if not flying).
        /// </summary>
        private void SetFlyMode(bool isFlying)
        {
            IsMoving = false;
            if (isFlying)
            {
                SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, -1, true);
                LoadWing(ObjTransform, BaseAttr.WingId, HideWing);
                IsFlying = true;
                CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, m_bIsFlying, null);
                OptBlur(true);
                NavAgent.enabled = false;
                CurFlyState = GameDefine_Globe.FLY_STATE.STATE_TAKEOFF;
                SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_TAKEOFF_01);
                m_fAnimationTimer = 0f;
                // A missing board is logged; take-off continues.
                if (m_playerHeadInfo == null)
                {
                    LogModule.ErrorLog("ObjType = " + ObjType + "----PlayerHeadInfo Is Null");
                }
                else if (m_playerHeadInfo.m_BillBoard != null)
                {
                    GameManager.gameManager.BillSetAttr(m_playerHeadInfo.m_BillBoard);
                }
                StopShadowEffect();
                SetStarSoulActiveFalse();
                SetWarPetActiveFalse();
                SetNpcMissionActiveFalse();
                SetMaiDianStarSoulActiveFalse();
                SetMaiDianStarSoul2ActiveFalse();
                return;
            }

            SetSpeedUp(false);
            if (this is Obj_MainPlayer)
            {
                OptBlur(false);
                // Landing restores the player's preferred camera mode.
                if (PlayerPreferenceData.IsSet3DView != CameraLogic.Is3DMode)
                {
                    CameraLogic.Set3DMode(PlayerPreferenceData.IsSet3DView);
                    CEventManager.Instance.FireEvent(EEventType.Event_Update3DView, null);
                }
            }
            Vector3 euler = ObjTransform.localRotation.eulerAngles;
            ObjTransform.localRotation = Quaternion.AngleAxis(euler.y, Vector3.up);
            CurFlyState = GameDefine_Globe.FLY_STATE.STATE_LAND;
            SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_LAND_02);
            bool canReach = false;
            landTargetPos = Games.Scene.ActiveScene.GetTerrainPosition(Position, out canReach);
            if (IsFlying)
            {
                EVENT_FLYDOWN();
                return;
            }
            GoToLand(landTargetPos);
        }

        private void OnFlyOutMin()
        {
            // Main player only, during controllable flight. The tip shows once per cooldown, and
            // the opposite tip's cooldown is reset.
            if (Singleton<ObjManager>.GetInstance().MainPlayer != null && this == Singleton<ObjManager>.GetInstance().MainPlayer && IsFlying && IsCanFlyOperate && m_fDelayMin == -1f)
            {
                MessageTipManager.ShowTips(DICTSTR_FLY_MIN);
                m_fDelayMin = 0f;
                m_fDelayMax = -1f;
            }
        }

        private void OnFlyOutMax()
        {
            if (Singleton<ObjManager>.GetInstance().MainPlayer != null && this == Singleton<ObjManager>.GetInstance().MainPlayer && IsFlying && IsCanFlyOperate && m_fDelayMax == -1f)
            {
                MessageTipManager.ShowTips(DICTSTR_FLY_MAX);
                m_fDelayMax = 0f;
                m_fDelayMin = -1f;
            }
        }

        public void OnFlyTakeOffFinish()
        {
            // Only the up-to-line stage switches to idle. The take-off callback and movement sync
            // run in any case.
            if (CurFlyState == GameDefine_Globe.FLY_STATE.STATE_UPTOLINE)
            {
                CurFlyState = GameDefine_Globe.FLY_STATE.STATE_IDLE;
                SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE);
            }
            if (m_TakeOffDelegate != null)
            {
                m_TakeOffDelegate();
                m_TakeOffDelegate = null;
            }
            ClearFlyMoveOpt();
            // An empty move message sends the hover position to the server.
            SendFlyMoveMsg(-1, false);
            if (ShouHuLogic != null)
            {
                ShouHuLogic.SetFlyState(true);
            }
            if (m_XingHunObj != null)
            {
                m_XingHunObj.SetFlyState(true);
            }
            m_fAnimationTimer = -1f;
        }

        public void OnFlyLand()
        {
            OptBlur(false);
            // The agent is enabled, destroyed and recreated so ground navigation starts fresh at
            // the landing spot.
            NavAgent.enabled = true;
            UnityEngine.Object.DestroyImmediate(gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>());
            InitNavAgent();
            SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_LAND_03);
            CurFlyState = GameDefine_Globe.FLY_STATE.STATE_INVAILD;
            IsFlying = false;
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, IsFlying, null);
            IsMoving = false;
            if (m_LandDelegate != null)
            {
                m_LandDelegate();
                m_LandDelegate = null;
            }
            if (HeadInfoBoard != null && m_playerHeadInfo.m_BillBoard != null)
            {
                GameManager.gameManager.BillSetAttr(m_playerHeadInfo.m_BillBoard);
            }
            PlayShadowEffect();
            if (ShouHuLogic != null)
            {
                ShouHuLogic.SetFlyState(false);
            }
            if (m_XingHunObj != null)
            {
                m_XingHunObj.SetFlyState(false);
            }
            if (StarSoulObj != null)
            {
                ResetStarSoulActive();
            }
            if (NpcMissionObj != null)
            {
                ResetNpcMissionActive();
            }
            if (WarPetObj != null)
            {
                ResetWarPetActive();
            }
            if (MaiDianStarSoulObj != null)
            {
                ResetMaiDianStarSoulActive();
            }
            if (MaiDianStarSoulObj2 != null)
            {
                ResetMaiDianStarSoul2Active();
            }
            // Main player lifts the flight limit on landing.
            if (this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                CG_SetFlyLimit msg = new CG_SetFlyLimit();
                msg.IsLimit = false;
                NetworkSystem.Instance.SendMessage(msg);
            }
        }

        public float GetFlyLineTerrain()
        {
            // Take-off target height is the scene's flight path minimum.
            return FlyLinePathMin;
        }

        public void EVENT_FLYDOWN()
        {
            CurFlyState = GameDefine_Globe.FLY_STATE.STATE_DOWN;
        }

        private void OptBlur(bool isShow)
        {
            // Camera effect 2 is toggled only for the main player.
            if (this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                if (isShow)
                {
                    GameManager.gameManager.ShowCameraEffect(2);
                    return;
                }
                GameManager.gameManager.HideCameraEffect(2);
            }
        }

        private void FlyMoveForTakeoff(Vector3 flyDir, float speed)
        {
            // Plain directional step with no collision or bounds checks; used during take-off and
            // landing.
            Vector3 newPos = Position + flyDir * speed * Time.deltaTime;
            Position = newPos;
        }

        public void SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE objAnimState)
        {
            // Re-setting the current state is skipped so the clip does not restart.
            if (objAnimState != CurObjAnimState)
            {
                SetObjAnimState(objAnimState, -1, true);
            }
        }

        /// <summary>
        /// Puts the character into flight at `pos`, clamped to the band. A non-zero speed resumes
        /// movement (facing only with horizontal input); otherwise it hovers. Wing visibility and
        /// companions are updated.
        /// </summary>
        public void GoToFlyIdle(Vector3 pos, Vector3 horDir, Vector3 vertDir, float speed, int animId, bool isNeedFaceTo)
        {
            IsFlying = true;
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, IsFlying, null);
            NavAgent.enabled = false;
            if (pos.y < FlyLineMin)
            {
                pos.y = FlyLineMin;
            }
            if (pos.y > FlyLineMax)
            {
                pos.y = FlyLineMax;
            }
            Position = pos;
            if (speed != 0f)
            {
                OptHorDir = horDir;
                OptVertDir = vertDir;
                OptSpeed = speed;
                if (OptHorDir.Equals(Vector3.zero))
                {
                    isNeedFaceTo = false;
                }
                else
                {
                    isNeedFaceTo = true;
                }
                FlyMove(animId, isNeedFaceTo);
            }
            else
            {
                CurFlyState = GameDefine_Globe.FLY_STATE.STATE_IDLE;
                SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE);
            }
            // Without a wing yet, it is loaded hidden when mounted or bound. An existing wing is
            // just shown or hidden.
            if (Wing == null && ModelNode != null)
            {
                if (IsOnMount() || BindParent > 0)
                {
                    LoadWing(ObjTransform, BaseAttr.WingId, HideWing);
                }
                else
                {
                    LoadWing();
                }
            }
            else if (IsOnMount() || BindParent > 0)
            {
                HideWing();
            }
            else
            {
                ShowWing();
            }
            if (ShouHuLogic != null)
            {
                ShouHuLogic.SetFlyState(true);
            }
            if (m_XingHunObj != null)
            {
                m_XingHunObj.SetFlyState(true);
            }
            SetStarSoulActiveFalse();
            SetWarPetActiveFalse();
            SetNpcMissionActiveFalse();
            SetMaiDianStarSoulActiveFalse();
            SetMaiDianStarSoul2ActiveFalse();
        }

        /// <summary>
        /// Same wing decision after a fitting reload.
        /// </summary>
        public void AsycFittingReloadOverFlying()
        {
            if (Wing == null && ModelNode != null)
            {
                if (IsOnMount() || BindParent > 0)
                {
                    LoadWing(ObjTransform, BaseAttr.WingId, HideWing);
                    return;
                }
                LoadWing();
                return;
            }
            if (IsOnMount() || BindParent > 0)
            {
                HideWing();
                return;
            }
            ShowWing();
        }

        public void GoToLand(Vector3 pos)
        {
            // Snaps to terrain, rebuilds the nav agent, resets animation and sub-state, removes
            // the wing and ends speed-up. The main player also lifts the flight limit and stops
            // auto-search.
            if (IsFlying)
            {
                IsFlying = false;
                IsMoving = false;
            }
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChangeMiniMapHeroSign, IsFlying, null);
            Position = Games.Scene.ActiveScene.GetTerrainPosition(pos);
            NavAgent.enabled = true;
            UnityEngine.Object.DestroyImmediate(gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>());
            InitNavAgent();
            SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR);
            CurFlyState = GameDefine_Globe.FLY_STATE.STATE_INVAILD;
            UnLoadWing();
            HideWing();
            if (m_bIsSpeedup)
            {
                SetSpeedUp(false);
            }
            OptBlur(false);
            if (this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                CG_SetFlyLimit msg = new CG_SetFlyLimit();
                msg.IsLimit = false;
                NetworkSystem.Instance.SendMessage(msg);
                if (GameManager.gameManager.AutoSearch.IsAutoSearching)
                {
                    GameManager.gameManager.AutoSearch.Stop();
                }
            }
            if (ShouHuLogic != null)
            {
                ShouHuLogic.SetFlyState(false);
            }
            if (m_XingHunObj != null)
            {
                m_XingHunObj.SetFlyState(false);
            }
            if (StarSoulObj != null)
            {
                ResetStarSoulActive();
            }
            if (WarPetObj != null)
            {
                ResetWarPetActive();
            }
            if (MaiDianStarSoulObj != null)
            {
                ResetMaiDianStarSoulActive();
            }
            if (MaiDianStarSoulObj2 != null)
            {
                ResetMaiDianStarSoul2Active();
            }
        }

        public void ResponseSetSpeedUp(bool isSpeedUp)
        {
            // Server-forced end of speed-up for the main player; the argument is not read.
            if (this == Singleton<ObjManager>.GetInstance().MainPlayer)
            {
                SetSpeedUp(false);
                CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateFlySpeedup, m_bIsSpeedup, null);
                MessageTipManager.ShowTips(DICTSTR_WINGPOW_COST);
            }
        }

        public bool IsCanTakeOff()
        {
            // Needs no combat limit and no transition in progress. A ceiling found by the upward
            // ray within the flight line must be at least the minimum height. Example: ceiling at
            // 20 with minimum 30 refuses.
            if (Singleton<ObjManager>.GetInstance().MainPlayer.IsCombatLimit)
            {
                return false;
            }
            if (!IsCanFlyStateChange)
            {
                return false;
            }
            RaycastHit hit;
            float flyLine = GetFlyLineTerrain();
            if (Physics.Raycast(new Ray(Position, Vector3.up), out hit, flyLine, GetFlySceneMask()))
            {
                if (hit.point.y >= FlyLineMin)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        public bool IsCanFly()
        {
            // Needs function bit 39 and a scene allowing flight. Scene 600 instead depends on the
            // data pool flag. A non-flying transformation or a binding refuses.
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 39))
            {
                return false;
            }
            FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            if (sceneClass == null)
            {
                return false;
            }
            if (!sceneClass.IsCanFly && GameManager.gameManager.RunningScene != 600)
            {
                return false;
            }
            if (GameManager.gameManager.RunningScene == 600 && !GameManager.gameManager.PlayerDataPool.IsCanFly)
            {
                return false;
            }
            if (BianShenId > 0)
            {
                FB_Vehicle vehicle = FB_VehicleProvider.Instance.GetDataById(BianShenId);
                if (vehicle != null && !vehicle.CanFly)
                {
                    return false;
                }
            }
            if (m_bIsInBind)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Flight line if nothing is above, the ceiling height if above the minimum, otherwise -1.
        /// </summary>
        public float GetTakeOffHeight()
        {
            RaycastHit hit;
            float flyLine = GetFlyLineTerrain();
            if (Physics.Raycast(new Ray(Position, Vector3.up), out hit, flyLine, GetFlySceneMask()))
            {
                if (hit.point.y > FlyLineMin)
                {
                    return hit.point.y;
                }
                return -1f;
            }
            return flyLine;
        }

        public void UpdateWingPower()
        {
            // Boosting drains 10 × cost points per second (the factor is `WingShowInitStart`).
            // Example: 0.5 s drains 5. Otherwise power recovers at the per-second rate up to the
            // maximum.
            if (IsFlying && m_bIsSpeedup)
            {
                CurWingPower -= Time.deltaTime * WingShowInitStart * m_nWingPowerCostPTS;
                if (CurWingPower < 0f)
                {
                    CurWingPower = 0f;
                }
            }
            else if (CurWingPower < MaxWingPower)
            {
                CurWingPower += Time.deltaTime * WingPowRecoveryPS;
                if (CurWingPower >= MaxWingPower)
                {
                    CurWingPower = MaxWingPower;
                }
            }
        }

        public void InitWingModel()
        {
            // Reloads the wing only when airborne and on foot. `SwitchWing` then decides
            // visibility.
            if (IsOnMount())
            {
                return;
            }
            if (!IsFlying)
            {
                return;
            }
            LoadWing(ObjTransform, BaseAttr.WingId, SwitchWing);
        }

        private void SwitchWing()
        {
            if (m_WingGo == null)
            {
                return;
            }
            // Hidden when bound to an existing parent, mounted or transformed. Otherwise shown
            // only while flying.
            if (BindParent > 0 && Singleton<ObjManager>.Instance.FindObjCharacterInScene(BindParent) != null)
            {
                HideWing();
                return;
            }
            if (IsOnMount() || BianShenId > 0)
            {
                HideWing();
                return;
            }
            if (IsFlying)
            {
                ShowWing();
                return;
            }
            HideWing();
        }

        public void LoadWing()
        {
            LoadWing(ObjTransform, BaseAttr.WingId, null);
        }

        public void LoadWing(int nId)
        {
            LoadWing(ObjTransform, nId, null);
        }

        /// <summary>
        /// Loads the wing for the given transmog id asynchronously. It skips when dead, mounted or
        /// transformed, or when the sect's model entry is missing.
        /// </summary>
        private void LoadWing(Transform parent, int nId, Action vAction)
        {
            if (IsDie())
            {
                return;
            }
            if (IsOnMount())
            {
                return;
            }
            if (BianShenId > 0)
            {
                return;
            }
            FB_WingTransmog wingTransmog = FB_WingTransmogProvider.Instance.GetDataById(nId);
            if (wingTransmog == null)
            {
                return;
            }
            int jobIndex = MenPai / 10 - 1;
            if (jobIndex >= 0 && wingTransmog.WingModelIDListLength <= jobIndex)
            {
                return;
            }
            FB_CharWing charWing = FB_CharWingProvider.Instance.GetDataById(wingTransmog.GetWingModelIDList(jobIndex));
            if (charWing == null)
            {
                return;
            }
            int extraModelId = -1;
            if (wingTransmog.ExtraModelId != -1)
            {
                extraModelId = wingTransmog.ExtraModelId + MenPai + Sex - 1;
            }
            string modelPath = charWing.MountModel;
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("Model/");
            builder.Append(charWing.BindPoint);
            string bindPath = builder.ToString();
            MyStrBuilder.Recycle(builder);
            // The parameter order (parent, bind path, wing row, callback, extra id) must match the
            // unpacking in `AsyncLoadWingOK`.
            List<object> param = MyListPool<object>.Get();
            param.Add(parent);
            param.Add(bindPath);
            param.Add(charWing);
            param.Add(vAction);
            param.Add(extraModelId);
            GameManager.gameManager.ABManager.AddLoadTask(new CharModelLoadTask(modelPath, 11, parent.gameObject, new CharModelLoadTask.LoadSingleFinish(AsyncLoadWingOK), param, null, null));
        }

        private void AsyncLoadWingOK(string name, GameObject objInst, object param1, object param2, object param3)
        {
            // Unpacks the pooled list and recycles it, then replaces any wing and extra already
            // there. The callback runs now, or after the extra model loads.
            List<object> param = param1 as List<object>;
            int extraModelId = -1;
            Transform parent = param[0] as Transform;
            string bindPath = param[1] as string;
            FB_CharWing charWing = param[2] as FB_CharWing;
            Action callback = null;
            if (param[3] != null)
            {
                callback = param[3] as Action;
            }
            if (param.Count > 4 && param[4] != null)
            {
                extraModelId = (int)param[4];
            }
            MyListPool<object>.Recycle(param);
            m_WingGo = objInst;
            Transform bindPoint = parent.Find(bindPath);
            if (bindPoint == null)
            {
                return;
            }
            Transform oldWing = bindPoint.Find("Wing");
            if (oldWing != null)
            {
                UnityEngine.Object.DestroyImmediate(oldWing.gameObject);
            }
            if (m_WingExtraGo != null)
            {
                UnityEngine.Object.DestroyImmediate(m_WingExtraGo);
            }
            Transform wingTransform = objInst.transform;
            wingTransform.parent = bindPoint;
            wingTransform.localPosition = Vector3.zero;
            wingTransform.localRotation = Quaternion.identity;
            wingTransform.localScale = new Vector3(charWing.ScaleX, charWing.ScaleY, charWing.ScaleZ);
            // The "Wing" name is what the next load looks for to remove the old one.
            objInst.name = "Wing";
            if (gameObject != null)
            {
                int layer = gameObject.layer;
                foreach (SkinnedMeshRenderer skinnedRenderer in objInst.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    skinnedRenderer.gameObject.layer = layer;
                }
            }
            Obj_Wing wing = ObjFactory.Inst.CheckAndCreateObj<Obj_Wing>(objInst, true, null);
            wing.Init(charWing, this);
            Wing = wing;
            if (extraModelId == -1)
            {
                if (callback != null)
                {
                    callback();
                }
            }
            else
            {
                LoadExtraWing(parent, extraModelId, callback);
            }
            OnModelChange();
        }

        /// <summary>
        /// Same load pattern. The null in slot 2 keeps the layout `LoadExtraWingOk` expects.
        /// </summary>
        private void LoadExtraWing(Transform parent, int nId, Action vAction)
        {
            FB_WingExtraModelPoint extraPoint = FB_WingExtraModelPointProvider.Instance.GetDataById(nId);
            if (extraPoint == null)
            {
                return;
            }
            string modelPath = extraPoint.MountModel;
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("Model/");
            builder.Append(extraPoint.BindPoint);
            string bindPath = builder.ToString();
            MyStrBuilder.Recycle(builder);
            List<object> param = MyListPool<object>.Get();
            param.Add(parent);
            param.Add(bindPath);
            param.Add(null);
            param.Add(vAction);
            param.Add(nId);
            GameManager.gameManager.ABManager.AddLoadTask(new CharModelLoadTask(modelPath, 11, parent.gameObject, new CharModelLoadTask.LoadSingleFinish(LoadExtraWingOk), param, null, null));
        }

        private void LoadExtraWingOk(string name, GameObject objInst, object param1, object param2, object param3)
        {
            List<object> param = param1 as List<object>;
            Transform parent = param[0] as Transform;
            string bindPath = param[1] as string;
            Action callback = null;
            int extraId = -1;
            if (param[3] != null)
            {
                callback = param[3] as Action;
            }
            if (param.Count > 4 && param[4] != null)
            {
                extraId = (int)param[4];
            }
            MyListPool<object>.Recycle(param);
            FB_WingExtraModelPoint extraPoint = FB_WingExtraModelPointProvider.Instance.GetDataById(extraId);
            if (extraPoint == null)
            {
                return;
            }
            // With the bind point found, the extra replaces any previous one and gets the table
            // offset, rotation and scale (y fixed at 1). Otherwise the instance is destroyed and
            // the callback never runs.
            Transform bindPoint = parent.Find(bindPath);
            if (bindPoint != null)
            {
                m_WingExtraGo = objInst;
                Transform oldExtra = bindPoint.Find("WingExtra");
                if (oldExtra != null)
                {
                    UnityEngine.Object.DestroyImmediate(oldExtra.gameObject);
                }
                Transform extraTransform = objInst.transform;
                extraTransform.parent = bindPoint;
                extraTransform.localPosition = new Vector3(extraPoint.PosX, extraPoint.PosY, extraPoint.PosZ);
                extraTransform.localRotation = Quaternion.Euler(extraPoint.RotaX, extraPoint.RotaY, extraPoint.RotaZ);
                extraTransform.localScale = new Vector3(extraPoint.Scale, 1f, extraPoint.Scale);
                objInst.name = "WingExtra";
                if (callback != null)
                {
                    callback();
                }
            }
            else
            {
                LogModule.ErrorLog("Not Find WingExtra Point ,Check WingExtraModelPoint 表");
                UnityEngine.Object.DestroyImmediate(objInst);
            }
        }

        private void UnLoadWing()
        {
            // Unregisters the wing object, destroys both models and refreshes occlusion.
            if (Wing != null)
            {
                ObjFactory.Inst.RemoveComponent(Wing);
                Wing = null;
            }
            if (m_WingGo != null)
            {
                UnityEngine.Object.DestroyImmediate(m_WingGo);
            }
            if (m_WingExtraGo != null)
            {
                UnityEngine.Object.DestroyImmediate(m_WingExtraGo);
            }
            OnModelChange();
        }

        public void DelayUnloadWing()
        {
            // Unloads after 1.5 s unless the flag is cleared first.
            m_IsDelayUnLoadWing = true;
            StartCoroutineManager.inst.ProcessFun(ExeDelayUnloadWing());
        }

        public IEnumerator ExeDelayUnloadWing()
        {
            yield return new WaitForSeconds(1.5f);
            if (m_IsDelayUnLoadWing)
            {
                UnLoadWing();
            }
        }

        /// <summary>
        /// Re-enables the wing renderer, its effects and the extra's renderer (or its children). It
        /// stays hidden when mounted or in a flying transformation.
        /// </summary>
        public void ShowWing()
        {
            if (IsOnMount())
            {
                return;
            }
            if (IsBianShenFly())
            {
                return;
            }
            if (m_WingGo == null)
            {
                return;
            }
            SkinnedMeshRenderer wingRenderer = m_WingGo.GetComponentInChildren<SkinnedMeshRenderer>(true);
            if (wingRenderer != null && !wingRenderer.gameObject.activeSelf)
            {
                wingRenderer.gameObject.SetActive(true);
            }
            EffectSettingCollection[] effects = m_WingGo.GetComponentsInChildren<EffectSettingCollection>(true);
            for (int i = 0; i < effects.Length; i++)
            {
                if (!effects[i].gameObject.activeSelf)
                {
                    effects[i].gameObject.SetActive(true);
                }
            }
            if (m_WingExtraGo != null)
            {
                MeshRenderer extraRenderer = m_WingExtraGo.GetComponent<MeshRenderer>();
                if (extraRenderer != null)
                {
                    extraRenderer.gameObject.SetActive(true);
                }
                else
                {
                    Transform extraTransform = m_WingExtraGo.transform;
                    for (int i = 0; i < extraTransform.childCount; i++)
                    {
                        extraTransform.GetChild(i).gameObject.SetActive(true);
                    }
                }
            }
            IsShowWing = true;
        }

        /// <summary>
        /// Mirror of `ShowWing`.
        /// </summary>
        public void HideWing()
        {
            if (m_WingGo == null)
            {
                return;
            }
            SkinnedMeshRenderer wingRenderer = m_WingGo.GetComponentInChildren<SkinnedMeshRenderer>(true);
            if (wingRenderer != null && wingRenderer.gameObject.activeSelf)
            {
                wingRenderer.gameObject.SetActive(false);
            }
            EffectSettingCollection[] effects = m_WingGo.GetComponentsInChildren<EffectSettingCollection>(true);
            for (int i = 0; i < effects.Length; i++)
            {
                if (effects[i].gameObject.activeSelf)
                {
                    effects[i].gameObject.SetActive(false);
                }
            }
            if (m_WingExtraGo != null)
            {
                MeshRenderer extraRenderer = m_WingExtraGo.GetComponent<MeshRenderer>();
                if (extraRenderer != null)
                {
                    extraRenderer.gameObject.SetActive(false);
                }
                else
                {
                    Transform extraTransform = m_WingExtraGo.transform;
                    for (int i = 0; i < extraTransform.childCount; i++)
                    {
                        extraTransform.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }
            IsShowWing = false;
        }

        public float GetFlyNameBoardHeight()
        {
            // Extra board height while flying on foot, from the occupation row, or 0.5 without
            // one.
            if (!IsFlying)
            {
                return 0f;
            }
            if (IsOnMount())
            {
                return 0f;
            }
            FB_OccupationBase occupation = FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
            if (occupation != null)
            {
                return occupation.HghtAdjstNmbrd;
            }
            return 0.5f;
        }

        public void UpdateWingEffect()
        {
            // When the timer elapses, the wing effect is refreshed, using the try-on wing while
            // the main player is fitting.
            m_fWingCurrentDelay += Time.deltaTime;
            if (m_fWingCurrentDelay >= WingShowDelay)
            {
                if (this is Obj_MainPlayer && Singleton<FittingManager>.Instance.IsFitting)
                {
                    ChangeWingEffect(Singleton<FittingManager>.Instance.GetTryId(EFittingType.Wing));
                    return;
                }
                ChangeWingEffect(BaseAttr.WingId);
            }
        }

        private void ResetWingEffectDelay()
        {
            m_fWingCurrentDelay = WingShowInitStart;
        }

        public void SetWingEffectDelay(float fTime)
        {
            WingShowDelay = fTime;
        }

        public void ChangeWingEffect(int nWingId)
        {
            // Without the wing bind point, the timer is not reset, so the check repeats every
            // frame.
            if (!IsHaveBindPoint("WingPoint"))
            {
                return;
            }
            m_fWingCurrentDelay = 0f;
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 39))
            {
                return;
            }
            // No effect while a flying wing model is used, transformed, awakened, dead,
            // transferring, with the camera locked, or while a wing model is visible.
            if (IsFlying && !IsOnMount())
            {
                return;
            }
            if (BianShenId != -1)
            {
                return;
            }
            if (BloodAwakenId >= 0)
            {
                return;
            }
            if (IsDie())
            {
                return;
            }
            if (GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans)
            {
                return;
            }
            if (CameraLogic.Instance.m_bIsLock)
            {
                return;
            }
            if (m_WingGo != null && IsShowWing)
            {
                return;
            }
            // A real id stops the effect and reinitialises only when the id changed. -1 clears the
            // effect ids before playing.
            if (nWingId != -1)
            {
                StopWingEffect();
                if (m_nCachedWingId != nWingId)
                {
                    m_nCachedWingId = nWingId;
                    InitWing(nWingId);
                }
            }
            else
            {
                ExtraWingEffecId = -1;
                m_CurrentWingEffectId = -1;
            }
            PlayWingEffect();
        }

        public void ChangeFlyUI()
        {
            // Airborne shows the flight controls; on the ground the take-off button shows,
            // provided a scene row exists.
            if (IsFlying)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowFlyRoot, null);
            }
            else if (FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene) != null)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowFlyTakeOff, null);
            }
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChangeBottomRightMenuByFly, IsFlying, null);
        }

        /// <summary>
        /// Main player's fly toggle. Checks run in order, each with its own tip. Landing needs
        /// reachable ground below. Take-off first destroys any leftover wing object.
        /// </summary>
        public void ChangeFlyModelClick()
        {
            Obj_MainPlayer mainPlayer = this as Obj_MainPlayer;
            if (mainPlayer == null)
            {
                return;
            }
            if (mainPlayer.IsDie())
            {
                return;
            }
            if (mainPlayer.IsInTeamShipCanNotMove())
            {
                MessageTipManager.ShowTips(1070);
                return;
            }
            if (mainPlayer.BloodAwakenId >= 0)
            {
                MessageTipManager.ShowTips(3422);
                return;
            }
            if (!mainPlayer.IsCanFly())
            {
                MessageTipManager.ShowTips(11206);
                return;
            }
            if (mainPlayer.IsCombatLimit)
            {
                MessageTipManager.ShowTips(11203);
                return;
            }
            if (!mainPlayer.IsCanFlyStateChange)
            {
                return;
            }
            bool isFlying = mainPlayer.IsFlying;
            if (isFlying)
            {
                if (!mainPlayer.IsCanLand)
                {
                    MessageTipManager.ShowTips(11204);
                    return;
                }
            }
            else if (mainPlayer.Wing != null)
            {
                UnityEngine.Object.DestroyImmediate(mainPlayer.Wing.gameObject);
            }
            // Cancels a pending delayed unload before the request.
            m_IsDelayUnLoadWing = false;
            mainPlayer.OnPlayerOptMove();
            mainPlayer.ChangeFlyModeRequest(!isFlying, true);
        }

        /// <summary>
        /// Override without a body, so the base handling of animation stops does not run.
        /// </summary>
        public override void OnAnimationStop(int animationID)
        {
        }

        public void OnFlyAnimationFinish(int animationID)
        {
            // Animation 205 removes the wing and returns to the normal state even when not flying.
            if (animationID == 205)
            {
                HideWing();
                UnLoadWing();
                SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR);
            }
            if (!IsFlying)
            {
                return;
            }
            bFancyFlying = false;
            // Animation 206 leads to take-off stage 2 and the rising state, 208 completes
            // take-off, 210/211 return to idle, and 212/213 return to move, each re-rolling its
            // random wait and choice.
            switch (animationID)
            {
                case 206:
                    SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_TAKEOFF_02);
                    CurFlyState = GameDefine_Globe.FLY_STATE.STATE_UP;
                    m_fAnimationTimer = -1f;
                    break;
                case 208:
                    OnFlyTakeOffFinish();
                    break;
                case 210:
                case 211:
                    SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_IDLE);
                    idleTime = Time.realtimeSinceStartup;
                    idleRandom = UnityEngine.Random.Range(Idle_Random_Min, Idle_Random_Max);
                    idleAnimRandom = UnityEngine.Random.Range(0f, 1f);
                    break;
                case 212:
                case 213:
                    SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_FLY_MOVE);
                    moveTime = Time.realtimeSinceStartup;
                    flyRandom = UnityEngine.Random.Range(Idle_Random_Min, Idle_Random_Max);
                    flyAnimRandom = UnityEngine.Random.Range(0f, 1f);
                    break;
            }
        }
    }
}
