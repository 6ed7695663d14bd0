/*
 * Drives the main player's skill bar: Awake resolves each widget once, by hierarchy path and by
 * position in the attribute list, and binds clicks; OnEnable subscribes to game events and keys
 * and paints the first state; OnDisable removes those same subscriptions. SetPlayerSkill,
 * ResetBloodAwakeSkill or ResetBianShenSkill writes icons and ids into each button's child labels,
 * and UseSkill later reads the SkillId and AtkNum labels back to decide what to cast. Update
 * redraws the cooldown fills, the AP bar, hint timers, the JinYong countdown, the blood awaken
 * button and the war pet cooldown, all from shared player data. The nested SkillCooldown class
 * tracks one skill's cooldown against server time and flags each change of state, so particle
 * effects play only on transitions.
 */
using Games;
using Games.Item;
using Games.LogicObj;
using Games.SkillAnd07;
using Games.Wealth;
using Games.World;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class SkillBarLogic : ComponentBase
{
    /// <summary>
    /// Four cooldown overlay sprites taken from attribute-list entries 1 to 4. Index i is drawn
    /// from SkillCd[i], and its fillAmount is the fraction of the cooldown still left, so a full
    /// sprite means the skill was just used.
    /// </summary>
    public List<UISprite> CooldownSprites = new List<UISprite>();
    /// <summary>
    /// Countdown labels from attribute-list entries 5 to 8, paired by index with CooldownSprites
    /// and SkillCd. UpdateSkillCoolDown rewrites a label only when its whole-second value changes,
    /// and clears it with null once the slot is ready or locked.
    /// </summary>
    public List<UILabel> CoolDownLabels = new List<UILabel>();

    /// <summary>
    /// CDEffect children of Skill1 to Skill4, added in that order, so index i matches the skill
    /// slot number minus one.
    /// </summary>
    private List<GameObject> m_CDEffect = new List<GameObject>();
    /// <summary>
    /// EffectRoot objects of Skill1 to Skill5, so this list has five entries. Index 4 is the Skill5
    /// root, whose parent also holds the AP effect and the mask; ControlEffect toggles that entry
    /// alone.
    /// </summary>
    private List<GameObject> m_SkillEffect = new List<GameObject>();
    /// <summary>
    /// Particle systems under each root's WS_UI_hud_skill_002 child, indexed like m_SkillEffect.
    /// UpdateSkillCoolDown restarts them when a slot enters cooldown.
    /// </summary>
    private List<ParticleSystem[]> m_SkillEffect002 = new List<ParticleSystem[]>();
    /// <summary>
    /// Particle systems under each root's WS_UI_hud_skill_003 child. UpdateSkillCoolDown restarts
    /// them when a slot's cooldown finishes, except on the first pass and right after skills are
    /// rebuilt.
    /// </summary>
    private List<ParticleSystem[]> m_SkillEffect003 = new List<ParticleSystem[]>();



    /// <summary>
    /// Six skill button transforms from attribute-list entries 9 to 14. Index 0 is the basic attack
    /// button, indices 1 to 4 follow SkillCd[0..3], and index 5 is the slot that SetSpecialSkill
    /// shows or hides. Each button carries SkillId and AtkNum label children, which UseSkill reads
    /// back.
    /// </summary>
    public List<Transform> m_SkillList = new List<Transform>();

    /// <summary>
    /// Rate of the AP bar animation, in AP per second. ResetAp multiplies it by 1 when AP rises and
    /// by -2 when it falls, so the bar fills at 200 per second and drains at 400.
    /// </summary>
    private float SpeedRate = 200;
    /// <summary>
    /// Seconds a condition must hold in UpdateExpCSHint before its hint appears.
    /// </summary>
    private float m_WaitTime = 15;
    private SkillCooldown[] SkillCd = new SkillCooldown[4];//依次是技能1,技能2,技能3,技能4
    /// <summary>
    /// True until the first UpdateSkillCoolDown pass. While this or m_IsSetSkill is true, slots
    /// whose cooldown has finished hide their overlay without replaying the finish effect, so
    /// opening the panel does not flash every ready skill.
    /// </summary>
    private bool m_First = true;

    /// <summary>
    /// Eight JinYong overlay slots, filled in InitAttr from attribute-list entries 35 to 42. Slot 0
    /// covers the basic attack; UpdateJinYongSkillCD gates the others by function-open bits.
    /// </summary>
    private GameObject[] m_JinYongObjList = null;
    private UISprite[] m_JinYongIconList = null;
    private UISprite[] m_JinYongCDList = null;
    private UILabel[] m_JinYongLabelList = null;
    /// <summary>
    /// Server time in milliseconds at which the tracked JinYong countdown was adopted; -1 after
    /// ClearJinYongData means nothing is tracked.
    /// </summary>
    private long m_JinYongStartTime = 0;
    /// <summary>
    /// Server time in milliseconds at which the tracked JinYong state ends. GetJinYongEndTime only
    /// ever moves it later, and -1 means nothing is tracked.
    /// </summary>
    private long m_JinYongEndTime = 0;
    private ELimitState m_JinYongState = ELimitState.eLS_None;
    /// <summary>
    /// Set by OnUpdateJinYongData and cleared by ClearJinYongData. While it is true,
    /// UpdateJinYongSkillCD draws the overlays each frame and OnActiveBloodAwakenBtnClick refuses
    /// to send its request.
    /// </summary>
    private bool m_IsUpdateJinYong = false;

    private GameObject m_AutoCombatBtn = null;
    private GameObject m_AutoCombatBtnEffectPoint = null;
    public GameObject m_AutoCombatEffect = null;
    /// <summary>
    /// Fill of the ultimate's AP bar. UseSkill allows AtkNum 5 only when it is exactly 1, and its
    /// parent holds the EffectRoot used for that skill's particles.
    /// </summary>
    public UISprite ApSprite;
    private GameObject m_AdEffect;

    //以下为主动血脉技能的数据
    private int m_BloodAwakeId = -1;
    /// <summary>
    /// Cooldown table id used for the blood awaken button. It stays -1 when SetBloodAwaken finds no
    /// active entry, and UpdateBloodAwaken then does nothing.
    /// </summary>
    private int m_BloodAwakeCdId = -1;
    public UILabel BloodAwakeCDLabel;
    /// <summary>
    /// Set by ResetBloodAwakeSkill to the current server time plus the awaken duration, so
    /// UpdateBloodAwaken subtracts the current time from it to get the time left.
    /// </summary>
    private long m_lBloodAwakeStartTime = 0;
    /// <summary>
    /// Table row of the active blood awaken. Its DurationTime feeds both the end time above and the
    /// progress fraction in UpdateBloodAwaken.
    /// </summary>
    private FB_BloodPossessed m_BloodAwakeData = null;
    /// <summary>
    /// True while blood awaken is active. UpdateSkillCoolDown and UseSkill then treat every slot as
    /// unlocked, OnClickFangAn refuses to switch, and ResetAp keeps GodSkillShadow visible when
    /// function 44 is closed.
    /// </summary>
    private bool m_bIsBloodAwake = false;

    /// <summary>
    /// Mask over Skill5. ResetAp shows it until current AP reaches the cost of the skill whose id
    /// sits in Skill5's SkillId label.
    /// </summary>
    private GameObject GodSkillShadow;

    //攻击按键附加绑定
    private GameObject m_AtkEffectRoot = null;

    //非战斗按钮隐藏显示情况
    private GameObject m_AddHpBtn;
    private GameObject m_SelectTargetBtn;
    private GameObject m_AttackBtn;
    private GameObject m_SkillBtn;
    public GameObject m_BloodBtn;
    private GameObject m_HpUsedObj;
    private GameObject m_GoAutoCombat;
    private GameObject m_GoAutoCombatOn;
    private GameObject m_GoAutoCombatOff;
    private GameObject m_GoAutoCombatTemp;
    public BloodAwakenBtn m_bloodAwakeBtn;


    private GameObject m_AttackBtnScript;
    private GameObject m_HightLightAttackIcon;
    public Transform m_AtkEffect;

    private GameObject m_FlyBtn;
    private GameObject m_RideBtn;

    public BigSkillEffectLogic m_BigSkillEffectLogic;
    public GrayUISprite m_BigSkillSprite;
    public GameObject m_BigSkillEffect;
    private GameObject m_FocusOtherPlayer;
    public UISprite m_FocusOtherPlayerHeadIcon;
    private GameObject m_FocusSelect;

    private string m_lastShouHuNameStr = "";
    private GameObject m_FangAnInfo;

    private GameObject m_ExpCSHint;
    private GameObject m_TransferHint;
    private GameObject m_UltraHint;
    private GameObject m_BigSkillYinDao;
    private GameObject m_ShouHu;
    private GameObject m_StarSoulOtherBtn;

    private GameObject m_StarSoulSkill;
    /// <summary>
    /// Fill of the star soul AP bar. It uses the same drawn AP value as ApSprite, divided by
    /// StarSoulMaxAp instead of MaxAp.
    /// </summary>
    public UISprite m_StarSoulApSprite;
    public GrayUISprite m_StarSoulSkillSprite;
    private GameObject m_StarSoulSkillEffect;
    private GameObject m_StarSoulEffectRoot;
    /// <summary>
    /// Set by each of the three skill painters and cleared after the next UpdateSkillCoolDown pass,
    /// so a rebuild does not replay the finish bursts.
    /// </summary>
    private bool m_IsSetSkill = false;

    private GameObject m_WarPetSkill;
    private GameObject m_WarPetSkill_SkillIcon;
    private GameObject m_WarPetSkill_AddIcon;
    private GameObject m_WarPetSkill_Lock;
    /// <summary>
    /// Cooldown overlay of the war pet button. UpdateWarPetSkillTime fills it, and it shows only
    /// while the pet skill is cooling and its icon is visible.
    /// </summary>
    private UISprite m_WarPetSkill_CdIcon;
    private UILabel m_WarPetSkillCd_Label;

    public List<GameObject> m_KZAwakenEffectList = new List<GameObject>();
    public List<GameObject> m_HLAwakenEffectList = new List<GameObject>();

    /// <summary>
    /// Time.time at which the wait for the transfer hint began; 0 means not waiting.
    /// m_UltraHintTime works the same way for the ultra hint.
    /// </summary>
    private float m_TransferHintTime;
    private float m_UltraHintTime;
    private float CommonCD;
    /// <summary>
    /// Cooldown tracker of MenPaiSkills[0]. InitSkillCoolDownData and ResetBianShenSkill rebuild
    /// it, and UpdateSkillCoolDown reads it for the attack flash and, in scene 1350, for the basic
    /// attack overlay.
    /// </summary>
    private SkillCooldown m_AtkCoolDown;
    /// <summary>
    /// MaxAp and CurAp are copied from AttrData by ResetAp. OldAp is the value drawn on the bar,
    /// and UpdateAp moves it toward CurAp at the signed rate held in ApSpeed.
    /// </summary>
    private int MaxAp;
    private int CurAp;
    private float OldAp;
    private float ApSpeed;

    /// <summary>
    /// Six item ids in two families of three. OnClickShouHu treats them as equipment for the soul
    /// shield slot and ranks them by the order in its switch statements.
    /// </summary>
    private const int YingItemID_1 = 110010043;
    private const int YingItemID_2 = 110010053;
    private const int YingItemID_3 = 110010065;
    private const int RenItemID_1 = 110010063;
    private const int RenItemID_2 = 110010073;
    private const int RenItemID_3 = 110010085;

    /// <summary>
    /// AP the star soul skill consumes, taken from the skill's delete-list entry of type
    /// ChangShouJingNaLingQi. The star soul bar fill is AP divided by this value, and a value of
    /// zero or less stops that bar from updating.
    /// </summary>
    private int StarSoulMaxAp;
    /// <summary>
    /// Whether ZhuanJingList holds the entry for the player's MenPai. While this is false, UseSkill
    /// refuses the star soul skill and UpdateAp stops drawing its bar.
    /// </summary>
    private bool bHasStarSoulSkill;
    /// <summary>
    /// Localized text from dictionary entry 1662378, shown in the ShouHu button's Name label while
    /// nothing is equipped in the soul shield slot.
    /// </summary>
    private string vShouHuStr;

    private UISprite m_puGongCooldownSprite;
    private UILabel m_puGongCoolDownLabel;
    /// <summary>
    /// Starts as an empty array, so the foreach in UpdateSkillCoolDown has nothing to iterate
    /// before InitAttr assigns the real particles.
    /// </summary>
    private ParticleSystem[] m_puGongSkillEffect002 = new ParticleSystem[0];

    /// <summary>
    /// m_SkillGrid lays out the side buttons toggled through OnRepositionSkillGrid. m_MainSkillGrid
    /// lays out the main skill area and is repositioned after the star soul or war pet slot
    /// changes.
    /// </summary>
    private UIGrid m_SkillGrid;
    private UIGrid m_MainSkillGrid;

    private GameObject RedPoint;
    private UILabel m_NoReadCount;
    private GameObject MailPoint;
    private Transform m_MailBtn;


    /// <summary>
    /// The player's function-open bit array. BitOperator.GetBitFlag(bFunctionOpen, n) tests bit n,
    /// and each skill slot, button and feature in this class is gated by its own bit number.
    /// </summary>
    private byte[] bFunctionOpen
    {
        get { return GameManager.gameManager.PlayerDataPool.FunctionOpen; }
    }

    Obj_MainPlayer vMainPlayer
    {
        get
        {
            return ObjManager.Instance.MainPlayer;
        }
    }

    CCoolDownData CdData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.CoolDownData;
        }
    }

    WarPetData WarPetData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WarPetData;
        }
    }

    /// <summary>
    /// Resolves every widget once: first fixed hierarchy paths under
    /// SkillPanel/SkillPanel/layermask, then positional entries of the attribute list, then click
    /// bindings. The indices used here must match the order of objects in that list; a shifted
    /// entry would hand the wrong object to a field, and GetComponent on a mismatched object
    /// returns null, which fails later.
    /// </summary>
    void InitAttr()
    {
        // Eight slots; the loop near the end of this method reads attribute-list entries 35 to 42
        // into them.
        m_JinYongObjList = new GameObject[8];
        m_JinYongIconList = new UISprite[8];
        m_JinYongCDList = new UISprite[8];
        m_JinYongLabelList = new UILabel[8];

        m_AutoCombatBtn = transform.Find("SkillPanel/SkillPanel/layermask/AutoCombat").gameObject;

        m_CDEffect.Add(transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill1/CDEffect").gameObject);
        m_CDEffect.Add(transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill2/CDEffect").gameObject);
        m_CDEffect.Add(transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill3/CDEffect").gameObject);
        m_CDEffect.Add(transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill4/CDEffect").gameObject);

        // Skill1 to Skill5 are each processed the same way, so m_SkillEffect, m_SkillEffect002 and
        // m_SkillEffect003 grow together and share indices 0 to 4.
        GameObject effectRootObj = transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill1/EffectRoot").gameObject;
        m_SkillEffect.Add(effectRootObj);
        m_SkillEffect002.Add(effectRootObj.transform.Find("WS_UI_hud_skill_002").GetComponentsInChildren<ParticleSystem>());
        m_SkillEffect003.Add(effectRootObj.transform.Find("WS_UI_hud_skill_003").GetComponentsInChildren<ParticleSystem>());

        effectRootObj = transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill2/EffectRoot").gameObject;
        m_SkillEffect.Add(effectRootObj);
        m_SkillEffect002.Add(effectRootObj.transform.Find("WS_UI_hud_skill_002").GetComponentsInChildren<ParticleSystem>());
        m_SkillEffect003.Add(effectRootObj.transform.Find("WS_UI_hud_skill_003").GetComponentsInChildren<ParticleSystem>());

        effectRootObj = transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill3/EffectRoot").gameObject;
        m_SkillEffect.Add(effectRootObj);
        m_SkillEffect002.Add(effectRootObj.transform.Find("WS_UI_hud_skill_002").GetComponentsInChildren<ParticleSystem>());
        m_SkillEffect003.Add(effectRootObj.transform.Find("WS_UI_hud_skill_003").GetComponentsInChildren<ParticleSystem>());

        effectRootObj = transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill4/EffectRoot").gameObject;
        m_SkillEffect.Add(effectRootObj);
        m_SkillEffect002.Add(effectRootObj.transform.Find("WS_UI_hud_skill_002").GetComponentsInChildren<ParticleSystem>());
        m_SkillEffect003.Add(effectRootObj.transform.Find("WS_UI_hud_skill_003").GetComponentsInChildren<ParticleSystem>());

        effectRootObj = transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill5/EffectRoot").gameObject;
        m_SkillEffect.Add(effectRootObj);
        m_SkillEffect002.Add(effectRootObj.transform.Find("WS_UI_hud_skill_002").GetComponentsInChildren<ParticleSystem>());
        m_SkillEffect003.Add(effectRootObj.transform.Find("WS_UI_hud_skill_003").GetComponentsInChildren<ParticleSystem>());

        // The AP effect and the Mask both sit under Skill5, the ultimate slot whose fill follows
        // ApSprite.
        m_AdEffect = transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill5/APEffect").gameObject;

        SpeedRate = 200f;
        GodSkillShadow = transform.Find("SkillPanel/SkillPanel/layermask/Skill/Skill5/Mask").gameObject;

        m_AddHpBtn = transform.Find("SkillPanel/SkillPanel/layermask/Hp/Treatment").gameObject;
        m_AttackBtn = transform.Find("SkillPanel/SkillPanel/layermask/Attack").gameObject;
        m_SkillBtn = transform.Find("SkillPanel/SkillPanel/layermask/Skill").gameObject;
        m_HpUsedObj = transform.Find("SkillPanel/SkillPanel/layermask/Hp").gameObject;

        m_FocusOtherPlayer = transform.Find("SkillPanel/SkillPanel/FocusOtherPlayer").gameObject;
        m_FocusSelect = transform.Find("SkillPanel/SkillPanel/FocusOtherPlayer/HeadIcon/Select").gameObject;
        m_ExpCSHint = transform.Find("SkillPanel/SkillPanel/ExpHint").gameObject;
        m_TransferHint = transform.Find("SkillPanel/SkillPanel/ExpHint/TransferHint").gameObject;
        m_UltraHint = transform.Find("SkillPanel/SkillPanel/ExpHint/UltraHint").gameObject;
        m_BigSkillYinDao = transform.Find("SkillPanel/SkillPanel/YinDaoHint").gameObject;

        // From here on, fields come from positional lists: m_lstGameObj for objects, and
        // m_lstUIButton for the buttons whose click handlers are bound at the end of this method.
        AttributeList attrList = GetAttrList();
        List<GameObject> gameObjList = attrList.m_lstGameObj;

        m_AutoCombatEffect = gameObjList[0];
        for (int i = 1; i <= 4; i++)
        {
            CooldownSprites.Add(gameObjList[i].GetComponent<UISprite>());
        }
        for (int i = 5; i <= 8; i++)
        {
            CoolDownLabels.Add(gameObjList[i].GetComponent<UILabel>());
        }

        m_AttackBtnScript = gameObjList[9];

        m_AtkEffectRoot = m_AttackBtnScript.transform.Find("EffectRoot").gameObject;
        m_HightLightAttackIcon = m_AttackBtnScript.transform.Find("background").gameObject;

        // Entries 9 to 14 are the six skill buttons. Each click passes the button itself to
        // UseSkill, which reads its SkillId and AtkNum labels. Entry 9 is also m_AttackBtnScript,
        // the basic attack button.
        for (int i = 9; i <= 14; i++)
        {
            gameObjList[i].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(UseSkill), gameObjList[i]));
            m_SkillList.Add(gameObjList[i].transform);
        }

        ApSprite = gameObjList[15].GetComponent<UISprite>();

        BloodAwakeCDLabel = gameObjList[16].GetComponent<UILabel>();
        m_BloodBtn = gameObjList[17];
        // CheckAndAddComp reuses a BloodAwakenBtn already on the object instead of adding a second
        // one. m_bloodAwakeBtn then receives UpdateBloodAwaken every frame.
        m_bloodAwakeBtn = CheckAndAddComp<BloodAwakenBtn>(m_BloodBtn);

        m_FlyBtn = gameObjList[18];
        m_FlyBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => OnFlyOffClick()));

        m_AtkEffect = gameObjList[19].transform;

        m_BigSkillEffectLogic = CheckAndAddComp<BigSkillEffectLogic>(gameObjList[20]);
        m_BigSkillSprite = gameObjList[21].GetComponent<GrayUISprite>();
        m_BigSkillEffect = gameObjList[22];
        m_FocusOtherPlayerHeadIcon = gameObjList[23].GetComponent<UISprite>();

        m_StarSoulApSprite = gameObjList[24].GetComponent<UISprite>();
        m_StarSoulSkillSprite = gameObjList[25].GetComponent<GrayUISprite>();

        // Entries 26 to 28 and 29 to 31, three objects each, since AddListObj includes both
        // bounds.
        AddListObj(m_KZAwakenEffectList, 26, 28, gameObjList);
        AddListObj(m_HLAwakenEffectList, 29, 31, gameObjList);

        m_RideBtn = gameObjList[32];
        m_RideBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => OnClickRide()));

        m_StarSoulSkill = gameObjList[33];
        m_StarSoulSkill.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => OnStarSoulSkill()));
        m_StarSoulEffectRoot = m_StarSoulSkill.transform.Find("EffectRoot").gameObject;
        m_StarSoulSkillEffect = m_StarSoulEffectRoot.transform.Find("UI_hud_skill_006").gameObject;

        // Reads entries 35 to 42. Each slot needs SkillsPic, JinyongCD and JinyongLabel children.
        for (int i = 0; i < m_JinYongObjList.Length; i++)
        {
            m_JinYongObjList[i] = gameObjList[35 + i];
            m_JinYongIconList[i] = m_JinYongObjList[i].transform.Find("SkillsPic").GetComponent<UISprite>();
            m_JinYongCDList[i] = m_JinYongObjList[i].transform.Find("JinyongCD").GetComponent<UISprite>();
            m_JinYongLabelList[i] = m_JinYongObjList[i].transform.Find("JinyongLabel").GetComponent<UILabel>();
        }

        // Entries 43 to 45 hold the basic attack cooldown sprite, its label, and the parent of its
        // 002 particle set.
        m_puGongCooldownSprite = gameObjList[43].GetComponent<UISprite>();
        m_puGongCoolDownLabel = gameObjList[44].GetComponent<UILabel>();
        m_puGongSkillEffect002 = gameObjList[45].transform.Find("WS_UI_hud_skill_002").GetComponentsInChildren<ParticleSystem>();

        // The war pet button's own click goes to UseWarPetSkill, while its AddIcon child opens the
        // war pet window instead.
        m_WarPetSkill = gameObjList[46];
        m_WarPetSkill.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(UseWarPetSkill), m_WarPetSkill));

        m_WarPetSkill_AddIcon = m_WarPetSkill.transform.Find("AddIcon").gameObject;
        m_WarPetSkill_Lock = m_WarPetSkill.transform.Find("Lock").gameObject;
        m_WarPetSkill_AddIcon.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => OpenWarPetUI()));
        m_WarPetSkill_SkillIcon = m_WarPetSkill.transform.Find("SkillIcon").gameObject;
        m_WarPetSkill_CdIcon = m_WarPetSkill.transform.Find("CDIcon").gameObject.GetComponent<UISprite>();
        m_WarPetSkillCd_Label = m_WarPetSkill.transform.Find("Label").gameObject.GetComponent<UILabel>();

        // Entries 48 to 62 are the grids, side buttons, auto combat state objects and red point
        // widgets.
        m_SkillGrid = gameObjList[48].GetComponent<UIGrid>();
        m_FangAnInfo = gameObjList[49];
        m_SelectTargetBtn = gameObjList[50];
        m_GoAutoCombat = gameObjList[51];
        m_GoAutoCombatOff = gameObjList[52];
        m_GoAutoCombatOn = gameObjList[53];
        m_GoAutoCombatTemp = gameObjList[54];
        m_AutoCombatBtnEffectPoint = gameObjList[55];
        m_StarSoulOtherBtn = gameObjList[56];
        CheckAndAddComp< OtherBtnPanelLogic>(m_StarSoulOtherBtn);
        m_ShouHu = gameObjList[57];
        RedPoint = gameObjList[58];
        m_NoReadCount = gameObjList[59].GetComponent<UILabel>();

        MailPoint = gameObjList[60];
        m_MailBtn = gameObjList[61].transform;
        m_MainSkillGrid = gameObjList[62].GetComponent<UIGrid>();

        // Button entries 0 to 8, each bound to one handler in the order listed.
        List<UIButton> buttonList = attrList.m_lstUIButton;
        buttonList[0].onClick.Add(new EventDelegate(() => OnAutoCombat()));
        buttonList[1].onClick.Add(new EventDelegate(() => SwitchTarget()));
        buttonList[2].onClick.Add(new EventDelegate(() => OnActiveBloodAwakenBtnClick()));
        buttonList[3].onClick.Add(new EventDelegate(() => OnAutoCombatClick()));
        buttonList[4].onClick.Add(new EventDelegate(() => OnClickFangAn()));
        buttonList[5].onClick.Add(new EventDelegate(() => OnClickShouHu()));
        buttonList[6].onClick.Add(new EventDelegate(() => OnClickFocusOtherPlayerBtn()));
        buttonList[7].onClick.Add(new EventDelegate(() => OpenFriendUI()));
        buttonList[8].onClick.Add(new EventDelegate(() => OnBagBtnClick()));

        // Puts the JinYong fields into their -1 / none state before anything reads them, then sets
        // up the war pet slot from current pet data.
        ClearJinYongData();
        SetWarPetSkillState();

        // Hands visibility of the blood and fly buttons to a FunctionOpen component.
        InitFunctionOpen(m_BloodBtn);
        InitFunctionOpen(m_FlyBtn);
    }

    /// <summary>
    /// Attaches or reuses a FunctionOpen component whose hide list holds only the button itself,
    /// lets it check the current state, then relayouts m_SkillGrid so a hidden button leaves no
    /// gap.
    /// </summary>
    private void InitFunctionOpen(GameObject btnObj)
    {
        FunctionOpen function = CheckAndAddComp<FunctionOpen>(btnObj);
        function.m_HideObjList = new List<GameObject>();
        function.m_HideObjList.Add(btnObj);
        function.CheckFunctionOpen();

        OnRepositionSkillGrid(null, false);
    }

    /// <summary>
    /// Appends lstObj[p1] through lstObj[p2], both bounds included; for 26 and 28 that is three
    /// entries.
    /// </summary>
    private void AddListObj(List<GameObject> tmpList, int p1, int p2, List<GameObject> lstObj)
    {
        for (int i = p1; i <= p2; i++)
        {
            tmpList.Add(lstObj[i]);
        }
    }

    /// <summary>
    /// Recreates both awaken lists before InitAttr, so only the six indexed objects end up in them.
    /// InitAttr must run first because every later step here uses fields it sets. Awake also calls
    /// OnEnable itself, which registers events and paints the first state.
    /// </summary>
    public override void Awake()
    {
        m_KZAwakenEffectList = new List<GameObject>();
        m_HLAwakenEffectList = new List<GameObject>();
        InitAttr();

        /////////////////////////绑定事件
        UIEventListener.Get(m_AttackBtnScript).onPress = AttackOnPressed;
        // Builds SkillCd from the current MenPai before the automatic combat check, and before
        // OnEnable's SetPlayerSkill rebuilds it again along with the icons.
        InitSkillCoolDownData();

        //判断是否玩家处于自动战斗模式，是的话就进入自动战斗模式
        if (GameManager.gameManager.IsAutoCombat)
        {
            // Puts the main player back into automatic combat when the game flag says it was on.
            ObjManager.Instance.MainPlayer.EnterAutoCombat();
        }

        // Read once here because UpdateShouHuInfo compares against it on every call.
        vShouHuStr = StrDictionary.GetClientDictionaryString(1662378);
        m_bloodAwakeBtn.SetAwakenEffectByMenPai(false);
        SetBloodAwaken();

        // Adds to the listener of the basic attack button rather than replacing it, so the NGUI
        // click handler bound to UseSkill still runs.
        UIEventListener.Get(m_SkillList[0].gameObject).onClick += OnPressPugong;
        OnEnable();

        // Creates the frame timer for this component.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Stores the press time on the main player. The keyboard path in OnPuGongEvent also calls
    /// this, so mouse and key presses update the same timestamp.
    /// </summary>
    private void OnPressPugong(GameObject go)
    {
        Obj_MainPlayer player = ObjManager.GetInstance().MainPlayer;
        if (player == null)
            return;

        player.LastPressSkillBtnTime = Time.time;
    }
    /// <summary>
    /// Runs the per-frame refreshers in a fixed order. Each reads shared player data directly, so
    /// none needs setup beyond InitAttr.
    /// </summary>
    public override void Update()
    {
        UpdateSkillCoolDown();
        UpdateAp();
        UpdateExpCSHint();
        UpdateFirstBigSkill();
        UpdateJinYongSkillCD();
        UpdateBloodAwaken();
        UpdateWarPetSkillTime();
        UpdateFocusOtherPlayer();
    }

    /// <summary>
    /// Turns the highlighted attack icon on while pressed and off on release; the check avoids
    /// calling SetActive when the state is already right.
    /// </summary>
    private void AttackOnPressed(GameObject vObj, bool bPressed)
    {
        if (m_HightLightAttackIcon.activeSelf != bPressed)
            m_HightLightAttackIcon.SetActive(bPressed);
    }

    private void AddNDeleteAutoCombatBtnEffect(bool bIsAdd)
    {
    }

    /// <summary>
    /// Paints the skills before subscribing, so the SkillId labels and SkillCd are valid before any
    /// event handler reads them. Each RegisterEvent here has a matching UnRegisterEvent in
    /// OnDisable with the same type and handler; adding one without the other would leave a handler
    /// bound to this object after it is disabled.
    /// </summary>
    public override void OnEnable()
    {
        SetPlayerSkill(false);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAp, ResetAp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetApMax, InitAp);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateSkillInfo, SetPlayerSkill);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeBloodAwaken, SetBloodAwaken);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowAutoCombatBtn, ShowAutoCombatBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowHpAndSelectTargetBtn, ShowHpAndSelectTargetBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowAttackBtn, ShowAttackBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowSkillBtn, ShowSkillBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowBloodBtn, ShowBloodBtn);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_BloodActive, ResetBloodAwakeSkill);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowHpUsed, ShowHpUsed);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AutoCombatStatus, UpdateAutoCombatBtn);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_AddAndDeleteAutoCombatBtnEffect, AddNDeleteAutoCombatBtnEffect);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ControlMenuEffect_Blood, ControlEffect);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowFocusOtherPlayer, ShowFocusOtherPlayer);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetSkillEffect, GetSkillEffect);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_TempManualStatus, SetTempManualMode);
        //设置战斗中的活动选中焦点部分
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnFocusTargetChange, OnFocusTargetChange);
        // A ladder move rearranges the side buttons by scene and level; see SkillLadderMove.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SkillLadderMove, SkillLadderMove);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowLadderMainUI, ShowLadderMainUI);
        // The ladder and ChiJi main UI events share ShowLadderMainUI.
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowChiJiMainUI, ShowLadderMainUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnOpenStarSoulSkill, OnOpenStarSoulSkill);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnLearnStarSoulSkill, OnLearnStarSoulSkill);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetZhuanJingList, InitStarSoulSkill);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BloodCD, SetBloodCD);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJinYongData, OnUpdateJinYongData);
        CEventManager.Instance.RegisterEvent(EEventType.Event_StopJinYongData, OnStopJinYongData);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateKuaFuSkill, OnBianShenResetSkill);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_OpenSkillEffectRoot, OpenSkillEffectRoot);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainUIWarPetSkillIcon, UpdateWarPetSkillIcon);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AutoAnchorSkillBar, AnchorStarSoulBtns);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActiveMainSkillBtn, ActiveWarPetMainSkillBtn);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_IsOpenFlyOffBtn, IsCloseFlyBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_FlyShowLandUI, ShowLandUI);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_IsOpenRideOffBtn, IsCloseRideBtn);
        CEventManager.Instance.RegisterEvent<GameObject, bool>(EEventType.Event_RepositionSkillGrid, OnRepositionSkillGrid);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateShouHuInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShouHuInfo, UpdateShouHuInfo);

        CEventManager.Instance.RegisterEvent(EEventType.Event_SetRedPointActive, SetRedPointActive);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshChatMailPoint, RefreshRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetMailPointActive, SetMailPointActive);

        //注册键盘事件
        GameManager.Instance.KeyEvent.RegisterKeyEvent("AutoCombatEvent", OnGKeyEvent, new List<KeyCode>() { KeyCode.Z}, KeyEventState.Down, "None", false, false, new object[0]);

        // Key bindings are named. OnDisable removes each one by the same name, handler and key
        // state, so a new binding needs both calls.
        GameManager.Instance.KeyEvent.RegisterKeyEvent("SwitchTargetKeyEvent", OnSwitchTargetKeyEvent, new List<KeyCode>() { KeyCode.Tab }, KeyEventState.Down, "None", false, false, new object[] { });


        GameManager.Instance.KeyEvent.RegisterKeyEvent("BloodAwakenEvent", OnBloodAwakenEvent, new List<KeyCode>() { KeyCode.E }, KeyEventState.Down, "None", false, false, new object[] { });
        // Only the basic attack key uses Down_Press, so OnPuGongEvent receives "Down", "Press" and
        // "Up" and can drive the highlight as well as the attack.
        GameManager.Instance.KeyEvent.RegisterKeyEvent("UseSkillEvent0", OnPuGongEvent, new List<KeyCode>() { KeyCode.BackQuote }, KeyEventState.Down_Press, "None", false, true, new object[] { });
        GameManager.Instance.KeyEvent.RegisterKeyEvent("UseSkillEvent1", OnUseSkillEvent1, new List<KeyCode>() { KeyCode.Alpha1 }, KeyEventState.Down, "None", false, false, new object[] { });
        GameManager.Instance.KeyEvent.RegisterKeyEvent("UseSkillEvent2", OnUseSkillEvent2, new List<KeyCode>() { KeyCode.Alpha2 }, KeyEventState.Down, "None", false, false, new object[] { });
        GameManager.Instance.KeyEvent.RegisterKeyEvent("UseSkillEvent3", OnUseSkillEvent3, new List<KeyCode>() { KeyCode.Alpha3 }, KeyEventState.Down, "None", false, false, new object[] { });
        GameManager.Instance.KeyEvent.RegisterKeyEvent("UseSkillEvent4", OnUseSkillEvent4, new List<KeyCode>() { KeyCode.Alpha4 }, KeyEventState.Down, "None", false, false, new object[] { });
        GameManager.Instance.KeyEvent.RegisterKeyEvent("UseSkillEvent5", OnUseSkillEvent5, new List<KeyCode>() { KeyCode.Alpha5 }, KeyEventState.Down, "None", false, false, new object[] { });
        // Alpha6 goes to OnUseSkillEvent7, the war pet skill; OnUseSkillEvent6, for the star soul
        // skill, gets no key here.
        GameManager.Instance.KeyEvent.RegisterKeyEvent("UseSkillEvent7", OnUseSkillEvent7, new List<KeyCode>() { KeyCode.Alpha6 }, KeyEventState.Down, "None", false, false, new object[] { });
        GameManager.Instance.KeyEvent.RegisterKeyEvent("OnKeyRideClick", OnKeyRide, new List<KeyCode>() { KeyCode.V }, KeyEventState.Down, "None", false, false, new object[] { });


        // Initial paint: AP bar, friend and mail points, cooldown overlays, star soul slot, ride
        // button and ShouHu button, then one grid layout for whatever these calls toggled.
        InitAp();
        RefreshRedPoint();
        UpdateSkillCoolDown();
        InitStarSoulSkill();
        // Passing true shows the ride button only if the fly function bit is open; see
        // IsCloseRideBtn.
        IsCloseRideBtn(true);
        UpdateShouHuInfo();
        OnRepositionSkillGrid(null, false);
    }

    /// <summary>
    /// Undoes OnEnable in mirror image: every event type with its handler, and every key binding
    /// with its key state.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAp, ResetAp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetApMax, InitAp);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateSkillInfo, SetPlayerSkill);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeBloodAwaken, SetBloodAwaken);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowAutoCombatBtn, ShowAutoCombatBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowHpAndSelectTargetBtn, ShowHpAndSelectTargetBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowAttackBtn, ShowAttackBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowSkillBtn, ShowSkillBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowBloodBtn, ShowBloodBtn);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_BloodActive, ResetBloodAwakeSkill);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowHpUsed, ShowHpUsed);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AutoCombatStatus, UpdateAutoCombatBtn);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_AddAndDeleteAutoCombatBtnEffect, AddNDeleteAutoCombatBtnEffect);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ControlMenuEffect_Blood, ControlEffect);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowFocusOtherPlayer, ShowFocusOtherPlayer);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetSkillEffect, GetSkillEffect);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_TempManualStatus, SetTempManualMode);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnFocusTargetChange, OnFocusTargetChange);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SkillLadderMove, SkillLadderMove);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowLadderMainUI, ShowLadderMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowChiJiMainUI, ShowLadderMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnOpenStarSoulSkill, OnOpenStarSoulSkill);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnLearnStarSoulSkill, OnLearnStarSoulSkill);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetZhuanJingList, InitStarSoulSkill);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJinYongData, OnUpdateJinYongData);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_StopJinYongData, OnStopJinYongData);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BloodCD, SetBloodCD);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateKuaFuSkill, OnBianShenResetSkill);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_OpenSkillEffectRoot, OpenSkillEffectRoot);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainUIWarPetSkillIcon, UpdateWarPetSkillIcon);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AutoAnchorSkillBar, AnchorStarSoulBtns);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActiveMainSkillBtn, ActiveWarPetMainSkillBtn);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_IsOpenFlyOffBtn, IsCloseFlyBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_FlyShowLandUI, ShowLandUI);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_IsOpenRideOffBtn, IsCloseRideBtn);
        CEventManager.Instance.UnRegisterEvent<GameObject, bool>(EEventType.Event_RepositionSkillGrid, OnRepositionSkillGrid);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateShouHuInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShouHuInfo, UpdateShouHuInfo);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetRedPointActive, SetRedPointActive);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshChatMailPoint, RefreshRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetMailPointActive, SetMailPointActive);


        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("AutoCombatEvent", OnGKeyEvent, KeyEventState.Down, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("SwitchTargetKeyEvent", OnSwitchTargetKeyEvent, KeyEventState.Down, false);

        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("BloodAwakenEvent", OnBloodAwakenEvent, KeyEventState.Down, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("UseSkillEvent0", OnPuGongEvent, KeyEventState.Down_Press, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("UseSkillEvent1", OnUseSkillEvent1, KeyEventState.Down, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("UseSkillEvent2", OnUseSkillEvent2, KeyEventState.Down, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("UseSkillEvent3", OnUseSkillEvent3, KeyEventState.Down, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("UseSkillEvent4", OnUseSkillEvent4, KeyEventState.Down, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("UseSkillEvent5", OnUseSkillEvent5, KeyEventState.Down, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("UseSkillEvent7", OnUseSkillEvent7, KeyEventState.Down, false);
        GameManager.Instance.KeyEvent.UnRegisterKeyEvent("OnKeyRideClick", OnKeyRide, KeyEventState.Down, false);

    }

    /// <summary>
    /// Sets side button visibility by scene. Scene 55 keeps FangAn only if function 152 is open and
    /// hides the star soul and ShouHu buttons. Scenes 600 and 1350 hide all three. Other scenes
    /// turn FangAn on with bit 152, the star soul button on at level 50 and ShouHu on at level 90,
    /// and turn nothing off.
    /// </summary>
    private void SkillLadderMove()
    {
        if (GameManager.gameManager.RunningScene == 55)
        {
            if (BitOperator.GetBitFlag(bFunctionOpen, 152))
            {
                OnRepositionSkillGrid(m_FangAnInfo, true);
            }
            OnRepositionSkillGrid(m_StarSoulOtherBtn, false);
            OnRepositionSkillGrid(m_ShouHu, false);
        }
        else if (GameManager.gameManager.RunningScene == 600 || GameManager.gameManager.RunningScene == 1350)
        {
            OnRepositionSkillGrid(m_FangAnInfo, false);
            OnRepositionSkillGrid(m_StarSoulOtherBtn, false);
            OnRepositionSkillGrid(m_ShouHu, false);         
        }
        else
        {
            if (BitOperator.GetBitFlag(bFunctionOpen, 152))
            {
                OnRepositionSkillGrid(m_FangAnInfo, true);
            }
            int myLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            if (myLevel >= 50)
            {
                OnRepositionSkillGrid(m_StarSoulOtherBtn, true);
            }
            if (myLevel >= 90)
            {
                OnRepositionSkillGrid(m_ShouHu, true);
            }
        }
    }

    /// <summary>
    /// Below level 90 the ShouHu button is hidden. Otherwise it shows either the placeholder text
    /// or the equipped item's icon and name. m_lastShouHuNameStr caches what was last written, so
    /// repeated calls do no UI work until the name changes; after equipping, for example, the item
    /// name differs from the cache and the item branch rewrites all three children once.
    /// </summary>
    private void UpdateShouHuInfo()
    {
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 90)
        {
            OnRepositionSkillGrid(m_ShouHu, false);
        }
        else
        {
            OnRepositionSkillGrid(m_ShouHu, true);
            CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent((int)EquipPartType.em_EP_SOULSHIELD);
            // An empty spriteName clears the icon, and Sprite2 is shown instead while the slot is
            // empty.
            if (item == null && !m_lastShouHuNameStr.Equals(vShouHuStr))
            {
                m_ShouHu.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "";
                m_ShouHu.transform.Find("Name").GetComponent<UILabel>().text = vShouHuStr;
                m_ShouHu.transform.Find("Sprite2").gameObject.SetActive(true);
                m_lastShouHuNameStr = vShouHuStr;
            }
            else if (item != null && item.GetCommonItemTab != null && !m_lastShouHuNameStr.Equals(item.GetName()))
            {
                m_ShouHu.transform.Find("Sprite2").gameObject.SetActive(false);
                m_ShouHu.transform.Find("Sprite").GetComponent<UISprite>().spriteName = item.GetIcon();
                m_ShouHu.transform.Find("Name").GetComponent<UILabel>().text = item.GetName();
                m_lastShouHuNameStr = item.GetName();
            }
        }
    }

    /// <summary>
    /// Equips or swaps a soul shield from the backpack. With nothing equipped it searches all six
    /// ids; with something equipped it searches only the other family. If no usable item is found,
    /// UI 379 or the renew UI for an expired item opens, together with a tip.
    /// </summary>
    public void OnClickShouHu()
    {
        // Refused during ladder matches, with tip 71024.
        if (GameManager.gameManager.IsLadderMatch)
        {
            MessageTipManager.ShowTips(71024);
            return;
        }
        #region
        // -1 marks "nothing chosen yet" for both the item id and its guid.
        long nNewGuid = -1;
        long nNewId = -1;
        CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent((int)EquipPartType.em_EP_SOULSHIELD);
        if (item == null)
        {
            //找出最高级的魂盾
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count; i++)
            {
                // Only items with one of the six ids and an ActiveTime not earlier than the
                // current server time are candidates.
                if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == YingItemID_1 ||
                    GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == YingItemID_2 ||
                    GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == YingItemID_3 ||
                    GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == RenItemID_2 ||
                    GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == RenItemID_1 ||
                    GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == RenItemID_3)
                {
                    if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ActiveTime >= ServerTimeHelper.CurServerTime)
                    {
                        // Chooses by the id picked so far. No pick yet, or a tier-1 id, is
                        // replaced by any candidate; a tier-2 id only by tier 3 of the same
                        // family; a tier-3 id is kept. Trace with bag order Ying1, Ren2, Ying3:
                        // Ying1 is taken, Ren2 replaces it, and Ying3 leaves Ren2 in place because
                        // Ren2 only yields to Ren3.
                        switch (nNewId)
                        {
                            case -1:
                                nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                break;
                            case YingItemID_1:
                                nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                break;
                            case YingItemID_2:
                                if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == YingItemID_3)
                                {
                                    nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                    nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                }
                                break;
                            case YingItemID_3:
                                break;
                            case RenItemID_2:
                                if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == RenItemID_3)
                                {
                                    nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                    nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                }
                                break;
                            case RenItemID_1:
                                nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                break;
                            case RenItemID_3:
                                break;
                        }
                    }
                }
            }

            // GuidSwap -1 tells the equip message that nothing is swapped out.
            if (nNewGuid != -1)
            {
                CG_EQUIP_ITEM pMsg = new CG_EQUIP_ITEM();
                pMsg.EquipGuid = nNewGuid;
                pMsg.GuidSwap = -1;
                NetworkSystem.Instance.SendMessage(pMsg);
                MessageTipManager.ShowTips(9502);
            }
            else
            {
                UIManager.ShowUI(379);
                MessageTipManager.ShowTips(9501);
            }
        }
        else
        {
            // OldYingId, OldRenId and NextId hold the three ids of the family opposite the
            // equipped item: the Ying ids for an equipped Ren item, the Ren ids otherwise.
            int OldYingId = 0;
            int OldRenId = 0;
            int NextId = 0;
            int NextBagId = -1;
            if (item.ItemId == RenItemID_3 || item.ItemId == RenItemID_2 || item.ItemId == RenItemID_1)
            {
                OldYingId = YingItemID_1;
                OldRenId = YingItemID_2; //通过当前使用的id判断接口需要几个
                NextId = YingItemID_3; //通过当前使用的id判断接口需要几个
            }
            else
            {
                OldYingId = RenItemID_1;
                OldRenId = RenItemID_2; //通过当前使用的id判断接口需要几个
                NextId = RenItemID_3; //通过当前使用的id判断接口需要几个
            }
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count; i++)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == OldYingId ||
                   GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == OldRenId ||
                   GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == NextId)
                {
                    // The ranking switch is the same as above. An expired candidate is not chosen,
                    // but its id is kept in NextBagId, the last expired one met winning, so the
                    // renew UI can open for it.
                    if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ActiveTime >= ServerTimeHelper.CurServerTime)
                    {
                        switch (nNewId)
                        {
                            case -1:
                                nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                break;
                            case YingItemID_1:
                                nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                break;
                            case YingItemID_2:
                                if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == YingItemID_3)
                                {
                                    nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                    nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                }
                                break;
                            case YingItemID_3:
                                break;
                            case RenItemID_2:
                                if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == RenItemID_3)
                                {
                                    nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                    nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                }
                                break;
                            case RenItemID_1:
                                nNewId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                                nNewGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                                break;
                            case RenItemID_3:
                                break;
                        }
                    }
                    else
                    {
                        NextBagId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                    }
                }
            }

            // The chosen item replaces the equipped one by guid, with sound 30009 and tip 9502.
            if (nNewId != -1)
            {
                CG_EQUIP_ITEM pMsg = new CG_EQUIP_ITEM();
                pMsg.EquipGuid = nNewGuid;
                pMsg.GuidSwap = item.ItemGuid;
                NetworkSystem.Instance.SendMessage(pMsg);

                GameManager.gameManager.SoundManager.PlaySoundEffect(30009);
                MessageTipManager.ShowTips(9502);
            }
            else
            {

                // The renew UI 258 receives NextBagId as its parameter, and UpdateShouHuRenewUI
                // runs as its callback.
                if (NextBagId != -1)
                {
                    UIManager.ShowUI(258, UpdateShouHuRenewUI, NextBagId);
                }
                else
                {
                    UIManager.ShowUI(379);
                }
                MessageTipManager.ShowTips(9501);
            }
        }
        #endregion
    }

    /// <summary>
    /// Builds a CItem carrying only the ItemId from param[0] and fires Event_UpdateShouHuPanel with
    /// it. bSuccess is not read, and param[0] must be a boxed int for the cast to succeed.
    /// </summary>
    private void UpdateShouHuRenewUI(bool bSuccess, object[] param)
    {
        CItem item = new CItem();
        item.ItemId = (int)param[0];
        CEventManager.Instance.FireEvent<CItem>(EEventType.Event_UpdateShouHuPanel, item, null);
    }

    /// <summary>
    /// Rebuilds SkillCd for skill slots 1 to 4 from MenPaiSkills[1..4], then the basic attack
    /// tracker from MenPaiSkills[0]. Nothing happens when the MenPai has no occupation row. A
    /// ShenTong id with the same hundreds prefix replaces the MenPai skill; for example, 2201205
    /// and 2201212 both give 22012, so the cooldown of 2201212 is tracked.
    /// </summary>
    void InitSkillCoolDownData()
    {
        if (FB_OccupationBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.MenPai) == null)
        {
            return;
        }
        FB_SkillEx pData = null;
        var _LsitShenTongSkillId = GameManager.gameManager.PlayerDataPool.GetShenTongList();
        for (int i = 0; i < SkillCd.Length; i++)
        {
            //如果是技能1,技能2,技能3，技能4，技能大招（依次是进攻，技能1，2，3，4）
            pData = null;
            // Stops at the end of MenPaiSkills. With a count of 3, only SkillCd[0] and SkillCd[1]
            // are built, and the rest keep whatever they held.
            if (i + 1 >= GameManager.gameManager.PlayerDataPool.MenPaiSkills.Count)
            {
                break;
            }
            for (int j = 0; j < _LsitShenTongSkillId.Count; j++)
            {
                // Later matches overwrite earlier ones, and ids of 0 or less are skipped.
                if (GameManager.gameManager.PlayerDataPool.MenPaiSkills[i + 1] / 100 == _LsitShenTongSkillId[j] / 100 && _LsitShenTongSkillId[j] > 0)
                {
                    pData = FB_SkillExProvider.Instance.GetDataById(_LsitShenTongSkillId[j]);
                }
            }
            // Without a ShenTong match the MenPai skill's own data is used; a skill without data
            // leaves its slot unchanged.
            if (pData == null)
            {
                pData = FB_SkillExProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.MenPaiSkills[i + 1]);
                if (pData == null)
                {
                    continue;
                }
            }

            // Existing trackers are re-initialised in place, which also raises their
            // m_StateChange, so the next UpdateSkillCoolDown repaints the slot.
            if (SkillCd[i] == null)
            {
                SkillCd[i] = new SkillCooldown(pData.SkillExID);
            }
            else
            {
                SkillCd[i].Init(pData.SkillExID);
            }
        }
        m_AtkCoolDown = new SkillCooldown(GameManager.gameManager.PlayerDataPool.MenPaiSkills[0]);
    }

    /// <summary>
    /// Repaints the six skill buttons for normal play. It first refreshes AP and shows the special
    /// slot, then hands off to ResetBloodAwakeSkill or ResetBianShenSkill when the player is
    /// awakened or transformed. Otherwise it writes icon, lock state and SkillId for every button
    /// and rebuilds cooldowns. IsPlayEffect replays the 003 particles on buttons whose icon
    /// changes.
    /// </summary>
    void SetPlayerSkill(bool IsPlayEffect)
    {
        InitAp();

        //重置终极技能状态
        SetSpecialSkill(true);
        Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
        if (player != null)
        {
            // Awaken takes priority over BianShen; both return without running the normal path
            // below.
            if (player.BloodAwakenId >= 0)
            {
                ResetBloodAwakeSkill(true);
                return;
            }
            else if (player.BianShenId > 0)
            {
                ResetBianShenSkill();
                return;
            }
        }

        // Tells the next UpdateSkillCoolDown not to replay finish effects for slots that are
        // already ready.
        m_IsSetSkill = true;
        if (FB_OccupationBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.MenPai) == null)
        {
            return;
        }
        FB_SkillEx pData = null;
        int SkillId =-1;
        Transform tmpChild = null;
        UISprite tmpSprite = null;

        byte[] byOpen = bFunctionOpen;

        // Builds one id per MenPaiSkills entry: the first ShenTong id with the same id/100, or the
        // MenPai id when none matches (j reaching the list count). Unlike InitSkillCoolDownData,
        // this takes the first match and does not skip ids of 0 or less.
        List<int> _LsitShenTongSkillId = new List<int>();
        List<int> _LsitShenTongList = GameManager.gameManager.PlayerDataPool.GetShenTongList();
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.MenPaiSkills.Count; i++)
        {
            int j = 0;
            for (; j < _LsitShenTongList.Count; j++)
            {
                if (GameManager.gameManager.PlayerDataPool.MenPaiSkills[i] / 100 == _LsitShenTongList[j] / 100)
                {
                    _LsitShenTongSkillId.Add(_LsitShenTongList[j]);
                    break;
                }
            }
            if (j == _LsitShenTongList.Count)
            {
                _LsitShenTongSkillId.Add(GameManager.gameManager.PlayerDataPool.MenPaiSkills[i]);
            }
        }

        // Reads _LsitShenTongSkillId[i] for every button, so MenPaiSkills needs an entry per
        // button. A button whose id has no data keeps its old icon and label.
        for (int i = 0; i < m_SkillList.Count; i++)
        {
            SkillId = _LsitShenTongSkillId[i];
            pData = FB_SkillExProvider.Instance.GetDataById(SkillId);
            if (pData == null)
            {
                continue;
            }
            tmpChild = m_SkillList[i].Find("SkillIcon");
            if (tmpChild != null)
            {
                tmpSprite = tmpChild.GetComponent<GrayUISprite>();
                // The basic attack button uses the icon name with "_Big" appended.
                if (i == 0)
                {
                    UIManager.SetSkillIcon(tmpSprite, pData.Icon + "_Big");
                }
                else
                {
                    // The comparison runs before SetSkillIcon replaces the name, so the effect
                    // plays only on a real change, and only when the caller asks for it, as
                    // OnClickFangAn does.
                    if(tmpSprite.spriteName != pData.Icon && IsPlayEffect)
                    {
                        Transform childTrans = tmpSprite.transform.Find("Effect/WS_UI_hud_skill_003");
                        for (int j = 0; j < childTrans.childCount; j++)
                        {
                            ParticleSystem particleSystem = childTrans.GetChild(j).GetComponent<ParticleSystem>();
                            if(particleSystem)
                            {
                                particleSystem.Stop();
                                particleSystem.Play();
                            }
                        }
                    }
                    UIManager.SetSkillIcon(tmpSprite, pData.Icon);
                }
                
            }

            // Maps button index to function bit: 1 to 140, 2 to 42, 3 to 43, 4 to 64, 5 to 44.
            // Open buttons show the icon and hide Lock, closed ones the reverse; each SetActive is
            // guarded, so unchanged objects are not touched.
            if (i >= 1)
            {
                bool bIsOpen = false;
                switch(i)
                {
                    case 1:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 140);
                        break;
                    case 2:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 42);
                        break;
                    case 3:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 43);
                        break;
                    case 4:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 64);
                        break;
                    case 5:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 44);
                        break;
                }
                if (bIsOpen)
                {
                    if (!m_SkillList[i].Find("SkillIcon").gameObject.activeSelf)
                    {
                        m_SkillList[i].Find("SkillIcon").gameObject.SetActive(true);
                    }
                    if (m_SkillList[i].Find("Lock").gameObject.activeSelf)
                    {
                        m_SkillList[i].Find("Lock").gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (m_SkillList[i].Find("SkillIcon").gameObject.activeSelf)
                    {
                        m_SkillList[i].Find("SkillIcon").gameObject.SetActive(false);
                    }
                    if (!m_SkillList[i].Find("Lock").gameObject.activeSelf)
                    {
                        m_SkillList[i].Find("Lock").gameObject.SetActive(true);

                    }
                }
            }
            // Children used only in BianShen form are hidden on the normal path.
            tmpChild = m_SkillList[i].Find("SkillName");
            if (tmpChild != null)
            {
                tmpChild.gameObject.SetActive(false);
            }
            tmpChild = m_SkillList[i].Find("LevelProgressBarBg");
            if (tmpChild != null)
            {
                tmpChild.gameObject.SetActive(false);
            }
            tmpChild = m_SkillList[i].Find("FakeSkillLock");
            if (tmpChild != null)
            {
                tmpChild.gameObject.SetActive(false);
            }
            (m_SkillList[i].Find("SkillId").GetComponent<UILabel>()).text = SkillId.ToString();
        }

        // Cooldowns and FangAn info are refreshed after the labels, so they see the same MenPai
        // and ShenTong data.
        InitSkillCoolDownData();
        InitActiveFangAnInfo();
    }

    /// <summary>
    /// Shows the FangAn button when function 152 is open and fills it from the active entry of
    /// ChangeShenTong. All four button sprites get the same name, so hover and press do not swap
    /// the image. Automatic combat is reset so it picks up the new set.
    /// </summary>
    public void InitActiveFangAnInfo()
    {
        if (BitOperator.GetBitFlag(bFunctionOpen, 152))
        {
            OnRepositionSkillGrid(m_FangAnInfo, true);
            int nTmpId = GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId;
            // ChangeShenTong is indexed by ActiveChangeShenTongId directly, so the id has to be a
            // valid index into it.
            m_FangAnInfo.transform.Find("Name").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.ChangeShenTong[nTmpId].Name;
            Transform spriteTrans = m_FangAnInfo.transform.Find("Sprite");
            // Sprite names are one-based: id 0 gives "FangAn1", id 2 gives "FangAn3".
            string spriteName = "FangAn" + (nTmpId + 1);
            spriteTrans.GetComponent<UISprite>().spriteName = spriteName;
            UIButton tmpBtn = spriteTrans.GetComponent<UIButton>();
            tmpBtn.normalSprite = spriteName;
            tmpBtn.hoverSprite = spriteName;
            tmpBtn.pressedSprite = spriteName;
            tmpBtn.disabledSprite = spriteName;

            // The reset applies only while automatic combat is on.
            if (GameManager.gameManager.IsAutoCombat)
            {
                vMainPlayer.ResetAutoCombat();
            }
        }
        else
        {
            OnRepositionSkillGrid(m_FangAnInfo, false);
        }
    }

    /// <summary>
    /// Cycles the active set 0, 1, 2, 0 and repaints the skills with effects. Switching is refused
    /// with tip 1718 during blood awaken.
    /// </summary>
    public void OnClickFangAn()
    {
        if (m_bIsBloodAwake)
        {
            MessageTipManager.ShowTips(1718);
            return;
        }

        int tmpValue = GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId + 1;
        if(tmpValue == 3)
        {
            tmpValue = 0;
        }       
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Set n is allowed when bit 151 + n is open: moving from 1 to 2 checks bit 153, and moving
        // to 0 checks 151. A closed bit falls back to set 0.
        if (BitOperator.GetBitFlag(bFunctionOpen, 151 + tmpValue))
        {
            GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId = tmpValue;
        }
        else
        {
            //如果第二档/第三档因为各种原因没排上，则恢复到默认
            GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId = 0;
        }
        MessageTipManager.ShowTips(1739, GameManager.gameManager.PlayerDataPool.ChangeShenTong[GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId].Name);
        SetPlayerSkill(true);
    }

    /// <summary>
    /// Draws each skill slot's cooldown every frame from SkillCd, then the basic attack overlay and
    /// flash. SkillCooldown.IsCoolDown is true when the cooldown has finished and false while it
    /// runs. Reading it also refreshes Reat and m_StateChange, so it has to be read before either.
    /// </summary>
    public void UpdateSkillCoolDown()
    {
        if (vMainPlayer == null)
            return;
        byte[] byOpen = bFunctionOpen;

        // Slot i uses bit 140, 42, 43 or 64 for i = 0 to 3, matching the bits SetPlayerSkill
        // checks for buttons 1 to 4.
        for (int i = 0; i < SkillCd.Length; i++)
        {
            if (SkillCd[i] == null)
            {
                continue;
            }
            bool bIsOpen = true;
            switch (i)
            {
                case 0:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 140);
                    break;
                case 1:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 42);
                    break;
                case 2:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 43);
                    break;
                case 3:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 64);
                    break;
                case 4:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 44);
                    break;
            }
            // A running cooldown on an unlocked slot: the label changes only when the displayed
            // second changes, and the sprite fill tracks Reat. On the transition into cooldown the
            // overlay is shown and the 002 particles restart.
            if(bIsOpen || m_bIsBloodAwake)
            {
                if (!SkillCd[i].IsCoolDown)
                {
                    if(SkillCd[i].LeftTimeStrIsChange())
                    {
                        UIManager.SetLabel(CoolDownLabels[i], SkillCd[i].m_LastLeftTimeForDisplay.ToString());
                    }
                    CooldownSprites[i].fillAmount = SkillCd[i].Reat;
                    if (SkillCd[i].m_StateChange)
                    {
                        SkillCd[i].m_StateChange = false;
                        if (!CooldownSprites[i].gameObject.activeSelf)
                        {
                            CooldownSprites[i].gameObject.SetActive(true);
                        }
                        foreach(ParticleSystem particle in m_SkillEffect002[i])
                        {
                            particle.Stop();
                            particle.Play();
                        }
                    }
                    continue;
                }
            }
            // A finished cooldown with a pending transition: hide the overlay, clear the label,
            // and play the 003 finish burst unless this is the first pass or the skills were just
            // rebuilt.
            if (bIsOpen || m_bIsBloodAwake)
            {
                if (SkillCd[i].m_StateChange)
                {
                    SkillCd[i].m_StateChange = false;
                    if (CooldownSprites[i].gameObject.activeSelf)
                    {
                        CooldownSprites[i].gameObject.SetActive(false);
                    }
                    UIManager.SetLabel(CoolDownLabels[i], null);
                    if (!(m_First || m_IsSetSkill))
                    {
                        foreach (ParticleSystem particle in m_SkillEffect003[i])
                        {
                            particle.Stop();
                            particle.Play();
                        }
                    }
                    continue;
                }
            }
            // Locked slots, and finished slots with no pending transition, end here hidden and
            // without a label.
            if (CooldownSprites[i].gameObject.activeSelf)
            {
                CooldownSprites[i].gameObject.SetActive(false);
            }
            UIManager.SetLabel(CoolDownLabels[i], null);
        }

        //----apex
        if (GameManager.gameManager.RunningScene == 1350)
        {
            // The basic attack gets a cooldown overlay only in scene 1350, and only with SkillEx
            // id 2201001 or 2201003. The running/finished logic is the same as for the skill
            // slots, without a finish burst.
            if (m_AtkCoolDown.SkillExId == 2201001 || m_AtkCoolDown.SkillExId == 2201003)
            {
                if (!m_AtkCoolDown.IsCoolDown)
                {
                    if (m_AtkCoolDown.LeftTimeStrIsChange())
                    {
                        UIManager.SetLabel(m_puGongCoolDownLabel, m_AtkCoolDown.m_LastLeftTimeForDisplay.ToString());
                    }
                    m_puGongCooldownSprite.fillAmount = m_AtkCoolDown.Reat;
                    if (m_AtkCoolDown.m_StateChange)
                    {
                        m_AtkCoolDown.m_StateChange = false;
                        if (!m_puGongCooldownSprite.gameObject.activeSelf)
                        {
                            m_puGongCooldownSprite.gameObject.SetActive(true);
                        }
                        foreach (ParticleSystem particle in m_puGongSkillEffect002)
                        {
                            particle.Stop();
                            particle.Play();
                        }
                    }
                }
                else
                {
                    if (m_AtkCoolDown.m_StateChange)
                    {
                        m_AtkCoolDown.m_StateChange = false;
                        if (m_puGongCooldownSprite.gameObject.activeSelf)
                        {
                            m_puGongCooldownSprite.gameObject.SetActive(false);
                        }
                        UIManager.SetLabel(m_puGongCoolDownLabel, null);
                    }
                    else
                    {
                        if (m_puGongCooldownSprite.gameObject.activeSelf)
                        {
                            m_puGongCooldownSprite.gameObject.SetActive(false);
                        }
                        UIManager.SetLabel(m_puGongCoolDownLabel, null);
                    }
                }
            }            
        }
        else
        {
            // Outside scene 1350 the basic attack overlay is always hidden.
            if (m_puGongCooldownSprite.gameObject.activeSelf)
            {
                m_puGongCooldownSprite.gameObject.SetActive(false);
            }
            UIManager.SetLabel(m_puGongCoolDownLabel, null);
        }
        // Both suppression flags last exactly one pass.
        m_First = false;
        m_IsSetSkill = false;
        // When the basic attack enters cooldown, m_AtkEffect is shown and AfterSetFalse hides it
        // 0.1 s later. In scene 1350 with the two ids above, that block has already cleared
        // m_StateChange, so no flash plays here.
        if (!m_AtkCoolDown.IsCoolDown)
        {
            if (m_AtkCoolDown.m_StateChange)
            {
                m_AtkCoolDown.m_StateChange = false;
                if (!m_AtkEffect.gameObject.activeSelf)
                {
                    m_AtkEffect.gameObject.SetActive(true);
                }
                AddAndProcessCoroutine(AfterSetFalse());
            }
        }
    }

    /// <summary>
    /// Coroutine that hides m_AtkEffect after a 0.1 second wait, unless something has already
    /// hidden it.
    /// </summary>
    IEnumerator AfterSetFalse()
    {
        yield return new WaitForSeconds(0.1f);
        if (m_AtkEffect.gameObject.activeSelf)
        {
            m_AtkEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Replays the 003 particles of one skill root. Index 4 is the Skill5 root; for it the auto
    /// combat preference is set to 127, automatic combat is reset, and the guide hint and
    /// UpdateFirstBigSkill's timer start.
    /// </summary>
    void GetSkillEffect(int nIndex)
    {
        if (nIndex >= 0 && nIndex <= 5)
        {
            Transform tmpTransform = m_SkillEffect[nIndex].transform.Find("WS_UI_hud_skill_003");
            if (tmpTransform != null)
            {
                for (int i = 0; i < tmpTransform.childCount; i++)
                {
                    ParticleSystem particleSystem = tmpTransform.GetChild(i).GetComponent<ParticleSystem>();
                    if (particleSystem)
                    {
                        particleSystem.Stop();
                        particleSystem.Play();
                    }
                }
            }
            if (nIndex == 4)
            {
                //大招
                PlayerPreferenceData.AutoCombatSkillUseDrug = 127;
                ObjManager.GetInstance().MainPlayer.ResetAutoCombat();
                m_bIsFirstBigSkill = true;
                if (!m_BigSkillYinDao.activeSelf)
                {
                    m_BigSkillYinDao.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Shows the star soul button in its empty, greyed state. That needs job level 5, function 197
    /// open, and both the occupation row and the skill row; any missing condition leaves the button
    /// as it was. OnLearnStarSoulSkill and UseSkill later read the SkillId label written here.
    /// </summary>
    private void OnOpenStarSoulSkill()
    {
        if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel != 5)
        {
            return;
        }
        if (!BitOperator.GetBitFlag(bFunctionOpen, 197))
        {
            return;
        }
        int nMenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        FB_OccupationBase occBase = FB_OccupationBaseProvider.Instance.GetDataById(nMenPai);
        if (occBase == null)
        {
            return;
        }
        int nSkillId = occBase.StarSoulSkillId;
        FB_SkillEx skillData = FB_SkillExProvider.Instance.GetDataById(nSkillId);
        if (skillData == null)
        {
            return;
        }
        // The grid is repositioned only when the button actually turns on.
        if (!m_StarSoulSkill.activeSelf)
        {
            m_StarSoulSkill.SetActive(true);
            m_MainSkillGrid.Reposition();
        }
        (m_StarSoulSkill.transform.Find("SkillId").GetComponent<UILabel>()).text = nSkillId.ToString();
        // The bar starts empty; OnLearnStarSoulSkill or UpdateAp fills it once the skill is
        // learned.
        m_StarSoulApSprite.fillAmount = 0f;
        UIManager.SetSkillIcon(m_StarSoulSkillSprite, skillData.Icon);

        m_StarSoulSkillSprite.SetGray();

        if (m_StarSoulSkillEffect.activeSelf)
        {
            m_StarSoulSkillEffect.SetActive(false);
        }
        Transform tmp = m_StarSoulSkill.transform.Find("Lock");
        if (tmp != null && tmp.gameObject.activeSelf)
        {
            tmp.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Recomputes the star soul bar after a skill is learned. It reads the skill id back from the
    /// button label, so it works only after OnOpenStarSoulSkill or InitStarSoulSkill has written
    /// it.
    /// </summary>
    private void OnLearnStarSoulSkill()
    {
        if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel != 5)
        {
            return;
        }
        if (!BitOperator.GetBitFlag(bFunctionOpen, 197))
        {
            return;
        }
        int nSkillId = -1;
        // If the label does not parse, the bar is left as it was.
        if (int.TryParse(m_StarSoulSkill.transform.Find("SkillId").GetComponent<UILabel>().text, out nSkillId))
        {
            FB_SkillEx skillData = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (skillData == null)
            {
                return;
            }
            int nMenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
            List<SMDZhuanJingUnitData> zhuanJings = GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingList;
            if (zhuanJings != null)
            {
                for (int i = 0; i < zhuanJings.Count; i++)
                {
                    SMDZhuanJingUnitData zhuanJing = zhuanJings[i];
                    // The learned entry id is (MenPai / 10) * 100 + 1; MenPai 32 gives 301. A
                    // match sets the flag and stops the loop. Each non-null, non-matching entry
                    // before a match sets it false, and an empty list leaves it as it was.
                    if (zhuanJing != null && zhuanJing.Id == ((nMenPai / 10) * 100 + 1))
                    {
                        bHasStarSoulSkill = true;
                        break;
                    }
                    else if (zhuanJing != null)
                    {
                        bHasStarSoulSkill = false;
                    }
                }

                if (bHasStarSoulSkill)
                {
                    int nNum = -1;
                    // Finds the position of the ChangShouJingNaLingQi type in the skill's delete
                    // list; the cost at that position becomes StarSoulMaxAp. If the type is
                    // absent, the previous value stays.
                    for (nNum = 0; nNum < skillData.DelTypeListLength; nNum++)
                    {
                        if (skillData.GetDelTypeList(nNum) == (int)enPackType.ChangShouJingNaLingQi)
                        {
                            break;
                        }
                    }
                    if (nNum < skillData.DelTypeListLength)
                    {
                        StarSoulMaxAp = skillData.GetDelNumList(nNum);
                    }
                    if (StarSoulMaxAp <= 0)
                    {
                        return;
                    }
                    // With CurAp 300 and StarSoulMaxAp 600 the fill is 0.5, so the icon is grey
                    // and the effect off. With CurAp 600 or more the fill is 1 or above, so the
                    // icon turns normal and the effect shows.
                    m_StarSoulApSprite.fillAmount = CurAp / (float)StarSoulMaxAp;

                    if (m_StarSoulApSprite.fillAmount >= 0f && m_StarSoulApSprite.fillAmount < 1f)
                    {
                        m_StarSoulSkillSprite.SetGray();
                        if (m_StarSoulSkillEffect.activeSelf)
                        {
                            m_StarSoulSkillEffect.SetActive(false);
                        }
                    }
                    else
                    {
                        m_StarSoulSkillSprite.SetNormal();
                        if (!m_StarSoulSkillEffect.activeSelf)
                        {
                            m_StarSoulSkillEffect.SetActive(true);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Full rebuild of the star soul slot. It hides the slot first, so every early return leaves it
    /// hidden. It then applies the same gates and setup as OnOpenStarSoulSkill, followed by the
    /// learned check and AP fill of OnLearnStarSoulSkill. An empty ZhuanJingList clears
    /// bHasStarSoulSkill here.
    /// </summary>
    private void InitStarSoulSkill()
    {
        if (m_StarSoulSkill.activeSelf)
        {
            m_StarSoulSkill.SetActive(false);
            m_MainSkillGrid.Reposition();
        }
        if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel != 5)
        {
            return;
        }
        if (!BitOperator.GetBitFlag(bFunctionOpen, 197))
        {
            return;
        }
        int nMenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        FB_OccupationBase occBase = FB_OccupationBaseProvider.Instance.GetDataById(nMenPai);
        if (occBase == null)
        {
            return;
        }
        int nSkillId = occBase.StarSoulSkillId;
        FB_SkillEx skillData = FB_SkillExProvider.Instance.GetDataById(nSkillId);
        if (skillData == null)
        {
            return;
        }
        m_StarSoulSkill.SetActive(true);
        m_MainSkillGrid.Reposition();
        (m_StarSoulSkill.transform.Find("SkillId").GetComponent<UILabel>()).text = nSkillId.ToString();
        m_StarSoulApSprite.fillAmount = 0f;
        UIManager.SetSkillIcon(m_StarSoulSkillSprite, skillData.Icon);
        m_StarSoulSkillSprite.SetGray();
        if (m_StarSoulSkillEffect.activeSelf)
        {
            m_StarSoulSkillEffect.SetActive(false);
        }
        Transform tmp = m_StarSoulSkill.transform.Find("Lock");
        if (tmp != null && tmp.gameObject.activeSelf)
        {
            tmp.gameObject.SetActive(false);
        }

        // The learned check runs only when the list exists; a null list leaves bHasStarSoulSkill
        // at its previous value.
        List<SMDZhuanJingUnitData> zhuanJings = GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingList;
        if (zhuanJings != null)
        {
            for (int i = 0; i < zhuanJings.Count; i++)
            {
                SMDZhuanJingUnitData zhuanJing = zhuanJings[i];
                if (zhuanJing != null && zhuanJing.Id == ((nMenPai / 10) * 100 + 1))
                {
                    bHasStarSoulSkill = true;
                    break;
                }
                else if (zhuanJing != null)
                {
                    bHasStarSoulSkill = false;
                }
            }
            if (zhuanJings.Count == 0)
            {
                bHasStarSoulSkill = false;
            }
            if (bHasStarSoulSkill)
            {
                int nNum = -1;
                for (nNum = 0; nNum < skillData.DelTypeListLength; nNum++)
                {
                    if (skillData.GetDelTypeList(nNum) == (int)enPackType.ChangShouJingNaLingQi)
                    {
                        break;
                    }
                }
                if (nNum < skillData.DelTypeListLength)
                {
                    StarSoulMaxAp = skillData.GetDelNumList(nNum);
                }
                if (StarSoulMaxAp <= 0)
                {
                    return;
                }
                m_StarSoulApSprite.fillAmount = CurAp / (float)StarSoulMaxAp;

                if (m_StarSoulApSprite.fillAmount >= 0f && m_StarSoulApSprite.fillAmount < 1f)
                {
                    m_StarSoulSkillSprite.SetGray();
                    if (m_StarSoulSkillEffect.activeSelf)
                    {
                        m_StarSoulSkillEffect.SetActive(false);
                    }
                }
                else
                {
                    m_StarSoulSkillSprite.SetNormal();
                    if (!m_StarSoulSkillEffect.activeSelf)
                    {
                        m_StarSoulSkillEffect.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles every skill button and key. It reads the skill id from SkillId and the slot kind
    /// from AtkNum: 1 to 4 are skill slots that also index SkillCd, 5 is the AP ultimate, 6 is the
    /// star soul skill, and other values skip the lock and cooldown checks. The checks run in
    /// order: lock tip, cooldown, table tip, lock return, then resource checks with particles. A
    /// press that passes is queued for automatic combat (except AtkNum 0) and sent to UseSkillOpt.
    /// </summary>
    public void UseSkill(GameObject button)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22041);
        Obj_MainPlayer player = ObjManager.GetInstance().MainPlayer;
        if (player == null)
            return;

        int id = -1;
        // A label that is not a number ends the call after only the click sound.
        if (!int.TryParse(button.transform.Find("SkillId").GetComponent<UILabel>().text, out id))
        {
            return;
        }

        Transform child = button.transform.Find("AtkNum");
        // AtkNum must hold an integer; int.Parse throws otherwise.
        int numAtk = int.Parse(child.GetComponent<UILabel>().text);

        bool bIsOpen = true;
        // Maps slot kind to function bit: 1 to 140, 2 to 42, 3 to 43, 4 to 64, 5 to 44, 6 to 197.
        switch (numAtk)
        {
            case 1:
                bIsOpen = BitOperator.GetBitFlag(bFunctionOpen, 140);
                break;
            case 2:
                bIsOpen = BitOperator.GetBitFlag(bFunctionOpen, 42);
                break;
            case 3:
                bIsOpen = BitOperator.GetBitFlag(bFunctionOpen, 43);
                break;
            case 4:
                bIsOpen = BitOperator.GetBitFlag(bFunctionOpen, 64);
                break;
            case 5:
                bIsOpen = BitOperator.GetBitFlag(bFunctionOpen, 44);
                break;
            case 6:
                bIsOpen = BitOperator.GetBitFlag(bFunctionOpen, 197);
                break;
        }

        // Only a tip here. The call goes on, so the cooldown and ShowTipId tips below may also
        // appear before the return further down.
        if (!m_bIsBloodAwake)
        {
            if (!bIsOpen)
            {
                MessageTipManager.ShowTips(1662379);
            }
        }        

        // For skill slots, IsCoolDown false means the cooldown is still running, so the press is
        // refused with tip 1662380.
        if (numAtk > 0 && numAtk < 5 && !SkillCd[numAtk - 1].IsCoolDown)
        {
            MessageTipManager.ShowTips(1662380);
            return;
        }        

        FB_SkillEx pData = FB_SkillExProvider.Instance.GetDataById(id);
        if (pData != null)
        {
            if (pData.ShowTipId > 0)
                MessageTipManager.ShowTips(pData.ShowTipId);
        }

        // Blood awaken overrides every lock.
        if (m_bIsBloodAwake)
        {
            bIsOpen = true;
        }
        if (!bIsOpen && numAtk >= 1)
        {
            return;
        }

        if (child != null)
        {
            switch (numAtk)
            {
                case 0:
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                    // AtkNum 1 to 4 replay the 001 particles of roots 0 to 3.
                    Transform tmpTransform = m_SkillEffect[numAtk - 1].transform.Find("WS_UI_hud_skill_001");
                    for (int i = 0; i < tmpTransform.childCount; i++)
                    {
                        Component tmp = tmpTransform.GetChild(i);
                        tmp.GetComponent<ParticleSystem>().Stop();
                        tmp.GetComponent<ParticleSystem>().Play();
                    }
                    break;
                case 5:
                    // The ultimate needs a completely full AP bar, fillAmount exactly 1; anything
                    // less shows tip 1662381 and stops. Using it ends the first big skill guide.
                    if (ApSprite.fillAmount == 1)
                    {
                        tmpTransform = ApSprite.transform.parent.Find("EffectRoot").Find("WS_UI_hud_skill_001");
                        for (int i = 0; i < tmpTransform.childCount; i++)
                        {
                            Component tmp = tmpTransform.GetChild(i);
                            tmp.GetComponent<ParticleSystem>().Stop();
                            tmp.GetComponent<ParticleSystem>().Play();
                        }
                    }
                    else
                    {
                        MessageTipManager.ShowTips(1662381);
                        return;
                    }
                    m_bIsFirstBigSkill = false;
                    if (m_BigSkillYinDao.activeSelf)
                    {
                        m_BigSkillYinDao.SetActive(false);
                    }
                    break;
                // Star soul: an unlearned skill shows tip 4333 with the skill's name. A learned
                // one needs CurAp of at least StarSoulMaxAp; 600 of 600 passes, and 599 is refused
                // with tip 1662381.
                case 6:
                    //星魂技能的特殊部分
                    if (!bHasStarSoulSkill)
                    {
                        FB_SkillEx skillData = FB_SkillExProvider.Instance.GetDataById(id);
                        if (skillData == null)
                        {
                            return;
                        }
                        MessageTipManager.ShowTips(4333, skillData.Name);
                        return;
                    }
                    if (CurAp >= StarSoulMaxAp)
                    {
                        tmpTransform = m_StarSoulApSprite.transform.parent.Find("EffectRoot").Find("WS_UI_hud_skill_002");
                        for (int i = 0; i < tmpTransform.childCount; i++)
                        {
                            Component tmp = tmpTransform.GetChild(i);
                            tmp.GetComponent<ParticleSystem>().Stop();
                            tmp.GetComponent<ParticleSystem>().Play();
                        }
                    }
                    else
                    {
                        MessageTipManager.ShowTips(1662381);
                        return;
                    }
                    break;
            }
        }

        // The basic attack, AtkNum 0, is not queued for automatic combat. Every press that passes,
        // including it, goes to UseSkillOpt with the button.
        if (numAtk > 0)
        {
            player.SetAutoCombatNextSkill(id);
        }
        player.UseSkillOpt(id, button);
    }

    /// <summary>
    /// 自动战斗按钮操作
    /// </summary>
    public void OnAutoCombat()
    {
    }

    /// <summary>
    /// While temporary manual mode is active, the On object is hidden and the Temp object shown,
    /// and the reverse when it ends. The bridge flag then mirrors whether On is visible.
    /// </summary>
    void SetTempManualMode(bool bActive)
    {
        if (m_GoAutoCombatOn.gameObject.activeSelf == bActive)
        {
            m_GoAutoCombatOn.gameObject.SetActive(!bActive);
        }
        if(m_GoAutoCombatTemp.gameObject.activeSelf != bActive)
        {
            m_GoAutoCombatTemp.gameObject.SetActive(bActive);
        }
        GfxLogicBrige.Instance.IsAutocombat = m_GoAutoCombatOn.activeSelf;
    }

    /// <summary>
    /// 初始化角色绝技体
    /// </summary>
    void InitAp()
    {
        // Refreshes the AP values, then snaps the drawn value OldAp to CurAp, so the bar jumps
        // straight to the new fill instead of animating. It runs on enable, on a max AP reset, and
        // after skill rebuilds. When function 44 is closed, the fill stays as ResetAp set it.
        ResetAp();
        if (BitOperator.GetBitFlag(bFunctionOpen, 44))
        {
            OldAp = CurAp;
            ApSprite.fillAmount = CurAp / (float)MaxAp;
        }

        // Any fill from 0 up to but not including 1 greys the ultimate icon and hides its ready
        // effect; a full bar makes the icon normal and shows the effect.
        if (ApSprite.fillAmount >= 0f && ApSprite.fillAmount < 1f)
        {
            m_BigSkillSprite.SetGray();
            if (m_BigSkillEffect.activeSelf)
            {
                m_BigSkillEffect.SetActive(false);
            }
        }
        else
        {
            m_BigSkillSprite.SetNormal();
            if (!m_BigSkillEffect.activeSelf)
            {
                m_BigSkillEffect.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 角色当前绝技体改变
    /// </summary>
    void ResetAp()
    {
        // With function 44 closed the bar is empty, and GodSkillShadow is hidden except during
        // blood awaken, when it is shown.
        if (!BitOperator.GetBitFlag(bFunctionOpen, 44))
        {
            ApSprite.fillAmount = 0f;
            if (GodSkillShadow.activeSelf)
            {
                GodSkillShadow.SetActive(false);
            }
            if(m_bIsBloodAwake)
            {
                GodSkillShadow.SetActive(true);
            }
            return;
        }
        CurAp = GameManager.gameManager.PlayerDataPool.AttrData.CurAp;
        MaxAp = GameManager.gameManager.PlayerDataPool.AttrData.MaxAp;

        // Sets the direction of the bar animation: if CurAp 500 exceeds OldAp 300 the rate is
        // +200, otherwise -400. Equal values also give -400, which does nothing because UpdateAp
        // returns early when they match.
        ApSpeed = (CurAp > OldAp ? 1 : -2) * SpeedRate;

        //绝技转圈技能是否显示判断处理
        int nSkillId = -1;
        // GodSkillShadow's parent is Skill5, so this reads the id of the ultimate slot's current
        // skill. The mask hides once CurAp reaches that skill's ChangShouJingNaLingQi cost;
        // without such a cost, or with too little AP, it shows.
        if (int.TryParse(GodSkillShadow.transform.parent.Find("SkillId").GetComponent<UILabel>().text, out nSkillId))
        {
            FB_SkillEx skillData = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (skillData != null)
            {
                int nNum = -1;
                for(nNum = 0;nNum < skillData.DelTypeListLength; nNum++)
                {
                    if (skillData.GetDelTypeList(nNum) == (int)enPackType.ChangShouJingNaLingQi)
                    {
                        break;
                    }
                }
                // The cost is found and met, so the mask is hidden and the method ends here.
                if (nNum < skillData.DelTypeListLength && CurAp >= skillData.GetDelNumList(nNum))
                {
                    if (GodSkillShadow.activeSelf)
                    {
                        GodSkillShadow.SetActive(false);
                    }
                    return;
                }
            }
        }
        if (!GodSkillShadow.activeSelf)
        {
            GodSkillShadow.SetActive(true);
        }
    }
    
    /// <summary>
    /// 绝技体转圈动画
    /// </summary>
    void UpdateAp()
    {
        // Compares the truncated drawn value, so once OldAp is within the same whole number as
        // CurAp the animation stops.
        if ((int)OldAp == CurAp)
            return;

        // Moves OldAp by rate times frame time and clamps it at CurAp. OldAp 300 at rate 200 over
        // 0.5 s gives 400; a later frame that would reach 510 is clamped to 500, and the rate is
        // reset to 0.
        OldAp += ApSpeed * Time.deltaTime;
        if (ApSpeed > 0)
        {
            if (OldAp > CurAp)
            {
                OldAp = CurAp;
                ApSpeed = 0;
            }
        }
        else
        {
            if (OldAp < CurAp)
            {
                OldAp = CurAp;
                ApSpeed = 0;
            }
        }

        // The ultimate bar divides by MaxAp, and the star soul bar below divides the same OldAp by
        // StarSoulMaxAp, so both animate together.
        ApSprite.fillAmount = OldAp / MaxAp;

        if (ApSprite.fillAmount >= 0f && ApSprite.fillAmount < 1f)
        {
            m_BigSkillSprite.SetGray();
            if (m_BigSkillEffect.activeSelf)
            {
                m_BigSkillEffect.SetActive(false);
            }
        }
        else
        {
            m_BigSkillSprite.SetNormal();
            if (!m_BigSkillEffect.activeSelf)
            {
                m_BigSkillEffect.SetActive(true);
            }
        }
        // The star soul bar is drawn only once the skill is learned and its cost is known. The
        // IsGray checks avoid repeating the grey or normal switch every frame.
        if(!bHasStarSoulSkill)
        {
            return;
        }
        if(StarSoulMaxAp <= 0)
        {
            return;
        }
        m_StarSoulApSprite.fillAmount = OldAp / StarSoulMaxAp;

        if (m_StarSoulApSprite.fillAmount >= 0f && m_StarSoulApSprite.fillAmount < 1f)
        {
            if (!m_StarSoulSkillSprite.IsGray)
            {
                m_StarSoulSkillSprite.SetGray();
            }
            if (m_StarSoulSkillEffect.activeSelf)
            {
                m_StarSoulSkillEffect.SetActive(false);
            }
        }
        else
        {
            if (m_StarSoulSkillSprite.IsGray)
            {
                m_StarSoulSkillSprite.SetNormal();
            }
            if (!m_StarSoulSkillEffect.activeSelf)
            {
                m_StarSoulSkillEffect.SetActive(true);
            }
        }
    }

    private int SkillSymbolNum = 0;
    /// <summary>
    /// Returns one decimal digit of SkillSymbolNum: i = 0 gives the units digit, up to i = 4 for
    /// the ten-thousands digit, and i = 5 returns everything from the hundred-thousands place up.
    /// For 123456, i = 0 gives 6, i = 2 gives 4 and i = 5 gives 1. Any other i gives 1.
    /// </summary>
    int GetByteOfSkillSymbol(int i)
    {
        int nTemp = 0;
        switch (i)
        {
            case 0:
                nTemp = SkillSymbolNum % 10;
                break;
            case 1:
                nTemp = (SkillSymbolNum % 100) / 10;
                break;
            case 2:
                nTemp = (SkillSymbolNum % 1000) / 100;
                break;
            case 3:
                nTemp = (SkillSymbolNum % 10000) / 1000;
                break;
            case 4:
                nTemp = (SkillSymbolNum % 100000) / 10000;
                break;
            case 5:
                nTemp = SkillSymbolNum / 100000;
                break;
            default:
                nTemp = 1;
                break;
        }
        return nTemp;
    }

    /// <summary>
    /// 开启血脉回调
    /// </summary>
    public void OnActiveBloodAwakenBtnClick()
    {
        // Asks the server to activate blood awaken after a chain of client checks, each ending in
        // a tip or a silent return. The request is refused when JinYong is active, the scene
        // disallows awakening, the realm is too low in CST_BloodSneakingLevel2, cooldown time is
        // left, the player is dead, no awaken data exists, the cooldown is not out, the player is
        // flying or on a team ship, a big skill was used under 4 s ago, or a skill is in progress
        // in a destiny scene.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22041);
        if (m_IsUpdateJinYong)
        {
            return;
        }
        FB_SceneClass dataClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (dataClass != null)
        {
            if (!dataClass.CanBloodAwake)
            {
                MessageTipManager.ShowTips(1662382);
                return;
            }
        }

        if (dataClass != null && dataClass.SceneID == (int)CopySceneType.CST_BloodSneakingLevel2)
        {
            if ((int)GameManager.gameManager.PlayerDataPool.RealmData.BigLevel < 2)
            {
                MessageTipManager.ShowTips(8504);
                return;
            }
        }

        // Whole seconds left: 60000 total and 59500 elapsed give 500 ms, which truncates to 0 and
        // passes. WhetherOutCd further down can still refuse that case silently.
        int nAllTime = CdData.GetCdTime(m_BloodAwakeCdId);
        int nElapsedTime = CdData.GetCdTimeElapsed(m_BloodAwakeCdId);
        if ((int)((nAllTime - nElapsedTime) / 1000) > 0)
        {
            MessageTipManager.ShowTips(1662380);
            return;
        }

        if (vMainPlayer.IsDie())
        {
            return;
        }

        // With m_BloodAwakeId at -1 no row is found and tip 3416 shows.
        FB_BloodPossessed pData = FB_BloodPossessedProvider.Instance.GetDataById(m_BloodAwakeId);
        if (pData == null)
        {
            MessageTipManager.ShowTips(3416);
            return;
        }

        if (!CdData.WhetherOutCd(m_BloodAwakeCdId))
        {
            return;
        }
        //血脉特殊飞行时不给嗑药 飞行中
        if (vMainPlayer.IsFlying)
        {
            MessageTipManager.ShowTips(3429);
            return;
        }
        //血脉特殊飞行时不给嗑药 组队飞行时
        if (vMainPlayer.IsInTeamShip())
        {
            MessageTipManager.ShowTips(3430);
            return;        
        }        

        // BigSkillTime is compared with Time.time, so it is expected in the same clock.
        if((Time.time - GameManager.gameManager.PlayerDataPool.BigSkillTime) < 4f)
        {
            MessageTipManager.ShowTips(14002001);
            return;
        }
        //关闭血脉对话框
        CEventManager.Instance.FireEvent(EEventType.Event_CloseBloodTips);

        // The request is refused with tip 3441 only while a skill is in progress and only in
        // CST_TheDestiny or another destiny copy scene.
        if (vMainPlayer.IsSkillProgressing)
        {
            int nScene = GameManager.gameManager.RunningScene;
            if (nScene == (int)CopySceneType.CST_TheDestiny ||
                GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(nScene))
            {
                MessageTipManager.ShowTips(3441);
                return;
            }
        }

        // The request message has no fields set; nothing on the bar changes here.
        CG_ActiveBloodAwaken_Ask pMsg = new CG_ActiveBloodAwaken_Ask();
        NetworkSystem.Instance.SendMessage(pMsg);
    }

    /// <summary>
    /// 更新血脉cd
    /// </summary>
    private void UpdateBloodAwaken()
    {
        // Draws the blood awaken button each frame. While active it shows the fraction of the
        // duration left; while inactive, the cooldown progress and an m:ss label.
        if (m_BloodAwakeCdId < 0)
            return;

        if (m_bIsBloodAwake)
        {
            // Seconds left: the end time minus now. With a duration of 30000 ms and 12 s left,
            // fValue is 12 / 30 = 0.4.
            float elapsedTime = (m_lBloodAwakeStartTime - ServerTimeHelper.CurServerTime) / 1000f;
            BloodAwakeCDLabel.text = string.Empty;

            float fValue = elapsedTime / (m_BloodAwakeData.DurationTime / 1000);
            m_bloodAwakeBtn.UpdateBloodAwaken(fValue, true);
        }
        else
        {
            int nAllTime = CdData.GetCdTime(m_BloodAwakeCdId);
            // With no cooldown length recorded, the button is drawn as fully ready, fValue 1.
            float fValue = 1;
            BloodAwakeCDLabel.text = string.Empty;
            if (nAllTime > 0)
            {
                int nElapsedTime = CdData.GetCdTimeElapsed(m_BloodAwakeCdId);
                // Elapsed over total, clamped to 0..1: 45000 of 60000 gives 0.75, and the 15 s
                // left show as "0:15". Under one second left shows no text.
                fValue = Mathf.Clamp01((float)nElapsedTime / (float)nAllTime);
                int nLeftCd = (nAllTime - nElapsedTime) / 1000;
                if (nLeftCd >= 1)
                {
                    BloodAwakeCDLabel.text = GetFormatTime(nLeftCd);
                }
                else
                {
                    BloodAwakeCDLabel.text = string.Empty;
                }
            }

            m_bloodAwakeBtn.UpdateBloodAwaken(fValue, false);
        }
    }

    /// <summary>
    /// Formats whole seconds as minutes:seconds with two-digit seconds: 125 gives "2:05", 7 gives
    /// "0:07", 600 gives "10:00". The builder comes from MyStrBuilder's pool and is handed back
    /// after ToString, so it must not be used after Recycle.
    /// </summary>
    string GetFormatTime(int nTime)
    {
        StringBuilder tmpBuilder = MyStrBuilder.Get();
        string strBuild;
        if ((nTime / 60) > 0)
        {
            int nMinute = (nTime / 60);
            int nSecond = nTime % 60;
            tmpBuilder.Append(nMinute);
            tmpBuilder.Append(":");
            if(nSecond < 10)
            {
                tmpBuilder.Append("0");
            }
            tmpBuilder.Append(nSecond);
        }
        else 
        {
            int nSecond = nTime % 60;
            tmpBuilder.Append(0);
            tmpBuilder.Append(":");
            if (nSecond < 10)
            {
                tmpBuilder.Append("0");
            }
            tmpBuilder.Append(nSecond);
        }
        strBuild = tmpBuilder.ToString();
        MyStrBuilder.Recycle(tmpBuilder);
        return strBuild;
    }

    /// <summary>
    /// 血脉设置时调用
    /// </summary>
    private void SetBloodAwaken()
    {
        // Clears the ids first, so a missing table row leaves the button in its "no awaken" state.
        m_BloodAwakeId = -1;
        m_BloodAwakeCdId = -1;
        int nBloodId = GameManager.gameManager.TheDestinyManager.GetActiveBloodAwakenId();
        m_BloodAwakeData = FB_BloodPossessedProvider.Instance.GetDataById(nBloodId);
        if (m_BloodAwakeData != null)
        {
            m_BloodAwakeId = m_BloodAwakeData.ID;
            //转职任务使用，如果有转职数据且此时使用的血脉为赤罡时使用
            if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel > 0 && m_BloodAwakeId == 1)
            {
                // With ChangeJobLevel above 0 and awaken id 1, the fixed cooldown id 10010 is used
                // instead of the table's CoolDownTimeID.
                m_BloodAwakeCdId = 10010;
            }
            else
            {
                m_BloodAwakeCdId = m_BloodAwakeData.CoolDownTimeID;
            }
        }
        BloodAwakeCDLabel.text = string.Empty;
        // Repaints the button at once instead of waiting for the next frame.
        UpdateBloodAwaken();
    }

    /// <summary>
    /// Reapplies the 10010 rule when the cooldown event arrives, without reloading the awaken row.
    /// </summary>
    private void SetBloodCD()
    {
        if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel > 0 && m_BloodAwakeId == 1)
        {
            m_BloodAwakeCdId = 10010;
        }
    }

    /// <summary>
    /// 切换目标
    /// </summary>
    public void SwitchTarget()
    {
        // The camera shakes even when no main player exists to switch.
        CameraLogic.Instance.BeginShakeCamera();
        Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
        if (player != null)
        {
            player.SwitchTarget();
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    /// <summary>
    /// 显示自动战斗按钮
    /// </summary>
    public void ShowAutoCombatBtn()
    {
        // Each Show handler below only turns its object on, never off.
        if(!m_AutoCombatBtn.activeSelf)
        {
            m_AutoCombatBtn.SetActive(true);
        }
    }

    /// <summary>
    /// 显示OtherBtnPanel
    /// </summary>
    public void ShowHpAndSelectTargetBtn()
    {
        if (!m_AddHpBtn.activeSelf)
        {
            m_AddHpBtn.SetActive(true);
        }
        // The select target button lives in m_SkillGrid, so it is shown through
        // OnRepositionSkillGrid, which relayouts the grid.
        OnRepositionSkillGrid(m_SelectTargetBtn, true);
    }

    /// <summary>
    /// 显示攻击按键
    /// </summary>
    public void ShowAttackBtn()
    {
        if (!m_AttackBtn.activeSelf)
        {
            m_AttackBtn.SetActive(true);
        }
    }

    /// <summary>
    /// 显示技能组UI
    /// </summary>
    public void ShowSkillBtn()
    {
        if (!m_SkillBtn.activeSelf)
        {
            m_SkillBtn.SetActive(true);
        }
    }

    /// <summary>
    /// 显示血脉UI
    /// </summary>
    public void ShowBloodBtn()
    {
        if (!m_BloodBtn.activeSelf)
        {
            m_BloodBtn.SetActive(true);
        }
    }

    /// <summary>
    /// 显示嗑药按钮UI
    /// </summary>
    void ShowHpUsed()
    {

    }

    /// <summary>
    /// Switches the bar into or out of blood awaken. Leaving repaints the normal skills and clears
    /// every cooldown overlay. Entering records the end time, picks the model row for the player's
    /// job level, fills the six buttons and SkillCd from its skill list, then refreshes AP.
    /// </summary>
    void ResetBloodAwakeSkill(bool bActive)
    {
        m_bIsBloodAwake = bActive;
        // The flag is written to the main player before anything else, so both agree even when a
        // later return skips the repaint.
        ObjManager.Instance.MainPlayer.IsBloodAwake = bActive;
        if (!bActive)
        {
            // SetPlayerSkill routes back here with true while the player's BloodAwakenId is 0 or
            // more, so that id has to be below 0 when this branch runs for the normal skills to
            // appear.
            SetPlayerSkill(false);
            byte[] byOpen = bFunctionOpen;
            for (int i = 0; i < SkillCd.Length; i++)
            {
                bool bIsOpen = true;
                switch (i)
                {
                    case 0:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 140);
                        break;
                    case 1:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 42);
                        break;
                    case 2:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 43);
                        break;
                    case 3:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 64);
                        break;
                    case 4:
                        bIsOpen = BitOperator.GetBitFlag(byOpen, 44);
                        break;
                }
                // Overlays are hidden and labels cleared for all four slots regardless of lock
                // state. The trackers were just re-initialised, so the next UpdateSkillCoolDown
                // redraws any running cooldown.
                if (CooldownSprites[i].gameObject.activeSelf)
                {
                    CooldownSprites[i].gameObject.SetActive(false);
                }
                UIManager.SetLabel(CoolDownLabels[i], "");
            }
        }
        else
        {
            // End time in server milliseconds; UpdateBloodAwaken counts down to it.
            m_lBloodAwakeStartTime = ServerTimeHelper.CurServerTime + m_BloodAwakeData.DurationTime;
            if (ObjManager.Instance.MainPlayer == null)
                return;
            FB_BloodPossessed bData = FB_BloodPossessedProvider.Instance.GetDataById(vMainPlayer.BloodAwakenId);
            if (bData == null)
            {
                return;
            }
            // Job level index from MenPai: MenPai 23 gives 23 / 10 - 1 = 1, the second entry of
            // the job model list.
            int nJobLevel = vMainPlayer.MenPai / 10 - 1;
            FB_BloodPossessedModel bModelData = FB_BloodPossessedModelProvider.Instance.GetDataById(bData.GetJobModelIDList(nJobLevel));
            if (bModelData != null)
            {
                // Suppresses the finish bursts on the next cooldown pass, as SetPlayerSkill does.
                m_IsSetSkill = true;
                FB_SkillEx pData = null;
                int SkillId = -1;

                Transform tmpChild = null;
                UISprite tmpSprite = null;
                // Button i gets model skill i, so index 0 is the basic attack and 1 to 5 are the
                // others. Index 0 gets the "_Big" icon, as in SetPlayerSkill.
                for (int i = 0; i < m_SkillList.Count; i++)
                {
                    SkillId = bModelData.GetSkillIDList(i);
                    pData = FB_SkillExProvider.Instance.GetDataById(SkillId);
                    if (pData == null)
                    {
                        continue;
                    }
                    tmpChild = m_SkillList[i].Find("SkillIcon");
                    if (tmpChild != null)
                    {
                        tmpSprite = tmpChild.GetComponent<UISprite>();
                        if (i == 0)
                        {
                            UIManager.SetSkillIcon(tmpSprite, pData.Icon + "_Big");
                        }
                        else
                        {
                            UIManager.SetSkillIcon(tmpSprite, pData.Icon);
                        }

                    }

                    if (i >= 1)
                    {
                        // Index 5 stays gated by function 64; indices 1 to 4 are always unlocked
                        // while awakened.
                        if (i == 5)
                        {
                            //终极技能是否存在判定
                            if (BitOperator.GetBitFlag(bFunctionOpen, 64))
                            {
                                if (!m_SkillList[i].Find("SkillIcon").gameObject.activeSelf)
                                {
                                    m_SkillList[i].Find("SkillIcon").gameObject.SetActive(true);
                                }
                                if (m_SkillList[i].Find("Lock").gameObject.activeSelf)
                                {
                                    m_SkillList[i].Find("Lock").gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                if (m_SkillList[i].Find("SkillIcon").gameObject.activeSelf)
                                {
                                    m_SkillList[i].Find("SkillIcon").gameObject.SetActive(false);
                                }
                                if (!m_SkillList[i].Find("Lock").gameObject.activeSelf)
                                {
                                    m_SkillList[i].Find("Lock").gameObject.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            //技能是否存在判定
                            if (!m_SkillList[i].Find("SkillIcon").gameObject.activeSelf)
                            {
                                m_SkillList[i].Find("SkillIcon").gameObject.SetActive(true);
                            }
                            if (m_SkillList[i].Find("Lock").gameObject.activeSelf)
                            {
                                m_SkillList[i].Find("Lock").gameObject.SetActive(false);
                            }
                        }
                    }
                    tmpChild = m_SkillList[i].Find("SkillName");
                    if (tmpChild != null)
                    {
                        tmpChild.gameObject.SetActive(false);
                    }
                    tmpChild = m_SkillList[i].Find("LevelProgressBarBg");
                    if (tmpChild != null)
                    {
                        tmpChild.gameObject.SetActive(false);
                    }
                    tmpChild = m_SkillList[i].Find("FakeSkillLock");
                    if (tmpChild != null)
                    {
                        tmpChild.gameObject.SetActive(false);
                    }

                    (m_SkillList[i].Find("SkillId").GetComponent<UILabel>()).text = SkillId.ToString();

                }

                for (int i = 0; i < SkillCd.Length; i++)
                {
                    // SkillCd[i] follows model skill i + 1, the same one-slot offset as on the
                    // normal path.
                    pData = FB_SkillExProvider.Instance.GetDataById(bModelData.GetSkillIDList(i + 1));
                    if (pData == null)
                    {
                        continue;
                    }
                    if (SkillCd[i] == null)
                    {
                        SkillCd[i] = new SkillCooldown(pData.SkillExID);
                    }
                    else
                    {
                        SkillCd[i].Init(pData.SkillExID);
                    }
                }

                // Refreshes the AP bar for the awakened skills.
                InitAp();
            }
        }
    }

    /// <summary>
    /// 技能变化回调 - 变身
    /// </summary>
    private void OnBianShenResetSkill()
    {
        // Goes through SetPlayerSkill so its awaken and BianShen checks decide which painter runs.
        SetPlayerSkill(false);
    }

    /// <summary>
    /// Paints the buttons for a BianShen form. It needs the vehicle row of BianShenId and that
    /// row's role base row, but reads skills from MenPaiSkills directly, without ShenTong
    /// substitution. Buttons show names, one skill shows a progress bar and three others a fake
    /// lock, and buttons beyond MenPaiSkills show Lock with its first child hidden. The special
    /// slot is hidden and the cooldowns rebuilt.
    /// </summary>
    void ResetBianShenSkill()
    {
        if (vMainPlayer == null)
            return;
        FB_Vehicle vData = FB_VehicleProvider.Instance.GetDataById(vMainPlayer.BianShenId);
        if (vData == null)
            return;

        FB_RoleBaseAttr bData = FB_RoleBaseAttrProvider.Instance.GetDataById(vData.RoleBaseId);
        if (bData == null)
            return;

        // Suppresses the finish bursts on the next cooldown pass.
        m_IsSetSkill = true;
        FB_SkillEx pData = null;
        int nSkillId = -1;
        Transform tmpChild = null;

        for (int i = 0; i < m_SkillList.Count; i++)
        {
            // Buttons past the end of MenPaiSkills get id -1, which has no data and falls to the
            // locked branch.
            if (i < GameManager.gameManager.PlayerDataPool.MenPaiSkills.Count)
            {
                nSkillId = GameManager.gameManager.PlayerDataPool.MenPaiSkills[i];
            }
            else
            {
                nSkillId = -1;
            }
            pData = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (pData != null)
            {
                tmpChild = m_SkillList[i].Find("SkillIcon");
                if (tmpChild != null)
                {
                    UIManager.SetSkillIcon(tmpChild.GetComponent<GrayUISprite>(), pData.Icon);
                }

                tmpChild = m_SkillList[i].Find("SkillIcon");
                if (tmpChild != null)
                {
                    tmpChild.gameObject.SetActive(true);
                }

                tmpChild = m_SkillList[i].Find("Lock");
                if (tmpChild != null)
                {
                    tmpChild.gameObject.SetActive(false);
                }

                // In BianShen form the SkillName label shows the skill's table name; the other
                // painters hide it.
                tmpChild = m_SkillList[i].Find("SkillName");
                if (tmpChild != null)
                {
                    tmpChild.gameObject.SetActive(true);
                    tmpChild.GetComponent<UILabel>().text = pData.Name;
                }
                tmpChild = m_SkillList[i].Find("LevelProgressBarBg");
                if (tmpChild != null)
                {
                    if (nSkillId == 2202005)
                    {
                        tmpChild.gameObject.SetActive(true);
                        float fProgress = 0f;
                        // The checks run in order and later ones overwrite, so the highest skill
                        // present wins: with 2202002 and 2202003 present the bar is 0.666, and
                        // with 2202004 present it is full.
                        if (GameManager.gameManager.PlayerDataPool.MenPaiSkills.Contains(2202002))
                        {
                            fProgress = 0.333f;
                        }
                        if (GameManager.gameManager.PlayerDataPool.MenPaiSkills.Contains(2202003))
                        {
                            fProgress = 0.666f;
                        }
                        if (GameManager.gameManager.PlayerDataPool.MenPaiSkills.Contains(2202004))
                        {
                            fProgress = 1f;
                        }
                        tmpChild.GetChild(0).GetComponent<UISprite>().fillAmount = fProgress;
                    }
                    else
                    {
                        tmpChild.gameObject.SetActive(false);
                    }
                }

                tmpChild = m_SkillList[i].Find("FakeSkillLock");
                if (tmpChild != null)
                {
                    // FakeSkillLock shows only for skill ids 2202007, 2202008 and 2202009.
                    if (nSkillId == 2202007 || nSkillId == 2202008 || nSkillId == 2202009)
                    {
                        tmpChild.gameObject.SetActive(true);
                    }
                    else
                    {
                        tmpChild.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                tmpChild = m_SkillList[i].Find("SkillIcon");
                if (tmpChild != null)
                {
                    tmpChild.gameObject.SetActive(false);
                }
                tmpChild = m_SkillList[i].Find("Lock");
                if (tmpChild != null)
                {
                    tmpChild.gameObject.SetActive(true);
                    // Lock is shown with its first child hidden.
                    tmpChild.GetChild(0).gameObject.SetActive(false);
                }
                tmpChild = m_SkillList[i].Find("SkillName");
                if (tmpChild != null)
                {
                    tmpChild.gameObject.SetActive(false);
                }
                tmpChild = m_SkillList[i].Find("LevelProgressBarBg");
                if (tmpChild != null)
                {
                    tmpChild.gameObject.SetActive(false);
                }
                tmpChild = m_SkillList[i].Find("FakeSkillLock");
                if (tmpChild != null)
                {
                    tmpChild.gameObject.SetActive(false);
                }
            }
            (m_SkillList[i].Find("SkillId").GetComponent<UILabel>()).text = nSkillId.ToString();

        }
        // Hides the special slot, the auto combat button and, when function 60 is open, the blood
        // button; SetPlayerSkill turns them back on.
        SetSpecialSkill(false);
        pData = null;

        // Cooldowns follow MenPaiSkills[i + 1] directly, without the ShenTong substitution of
        // InitSkillCoolDownData.
        for (int i = 0; i < SkillCd.Length; i++)
        {
            if (i + 1 >= GameManager.gameManager.PlayerDataPool.MenPaiSkills.Count)
            {
                break;
            }
            pData = FB_SkillExProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.MenPaiSkills[i + 1]);
            if (pData == null)
            {
                continue;
            }
            if (SkillCd[i] == null)
            {
                SkillCd[i] = new SkillCooldown(pData.SkillExID);
            }
            else
            {
                SkillCd[i].Init(pData.SkillExID);
            }
        }
        m_AtkCoolDown = new SkillCooldown(GameManager.gameManager.PlayerDataPool.MenPaiSkills[0]);
    }

    /// <summary>
    /// 设置终极技能状态
    /// </summary>
    /// <param name="bActive"></param>
    void SetSpecialSkill(bool bActive)
    {
        // Shows or hides as one group: the auto combat button (through the grid), skill slot 5,
        // the blood button when function 60 is open, and, for players past their first war pet,
        // the war pet lock, which shows when the group is hidden.
        OnRepositionSkillGrid(m_GoAutoCombat, bActive);
        m_SkillList[5].gameObject.SetActive(bActive);        
        if(BitOperator.GetBitFlag(bFunctionOpen, 60))
        {
            m_BloodBtn.SetActive(bActive);
        }
        if (!this.WarPetData.IsFirstGetWarPet())
        {
            m_WarPetSkill_Lock.SetActive(!bActive);
            m_MainSkillGrid.Reposition();
        }
    }

    /// <summary>
    /// 自动战斗按钮回调
    /// </summary>
    public void OnAutoCombatClick()
    {
        // A running auto search is stopped first, and the click ends there; otherwise the click
        // toggles automatic combat on the main player.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (GameManager.gameManager.AutoSearch.IsAutoSearching)
        {
            if(m_GoAutoCombatTemp.activeSelf)
            {
                m_GoAutoCombatTemp.SetActive(false);
            }
            
            GameManager.gameManager.AutoSearch.Stop();
            return;
        }

        if (GameManager.gameManager.IsAutoCombat)
        {
            if (m_GoAutoCombatTemp.activeSelf)
            {
                m_GoAutoCombatTemp.SetActive(false);
            }
            vMainPlayer.LeaveAutoCombat();            
        }
        else
        {
            vMainPlayer.EnterAutoCombat();
        }
    }

    /// <summary>
    /// 更新自动战斗按钮状态
    /// </summary>
    public void UpdateAutoCombatBtn()
    {
        // Counts auto search as automatic combat, so the On object shows during either, and Off
        // shows only when neither runs. The Temp object is always cleared, ending any temporary
        // manual display.
        bool bIsAutoCombat = GameManager.gameManager.AutoSearch.IsAutoSearching || GameManager.gameManager.IsAutoCombat;
        if (m_GoAutoCombatOff.activeSelf == bIsAutoCombat)
        {
            m_GoAutoCombatOff.SetActive(!bIsAutoCombat);
        }
        if (m_GoAutoCombatOn.activeSelf != bIsAutoCombat)
        {
            m_GoAutoCombatOn.SetActive(bIsAutoCombat);
        }                 
        GfxLogicBrige.Instance.IsAutocombat = m_GoAutoCombatOn.activeSelf;
        if (m_GoAutoCombatTemp.activeSelf)
        {
            m_GoAutoCombatTemp.SetActive(false);
        }
    }

    private void ShowLadderMainUI()
    {
        // Delegates entirely to the blood awaken button.
        m_bloodAwakeBtn.ShowLadderMainUI();
    }

    void ControlEffect(bool bIsShow)
    {
        // BloodAwakenBtn.ControlEffect is asked first. When it returns false, the Skill5 effect
        // root and the star soul effect root follow bIsShow, and stay on whenever the copy scene
        // UI is up.
        if (!m_bloodAwakeBtn.ControlEffect(bIsShow))
        {
            bool bFlag = bIsShow || GameManager.gameManager.PlayerDataPool.IsCopySceneUI;
            m_SkillEffect[4].SetActive(bFlag);
            m_StarSoulEffectRoot.SetActive(bFlag);
        }
    }

    /// <summary>
    /// Only inactive roots are touched, so passing false never hides a root that is already shown,
    /// and passing true turns all of them on.
    /// </summary>
    public void OpenSkillEffectRoot(bool bOpen)
    {
        if (m_SkillEffect.Count > 0)
        {
            for (int i = 0; i < m_SkillEffect.Count; i++)
            {
                if (!m_SkillEffect[i].activeSelf)
                {
                    m_SkillEffect[i].SetActive(bOpen);
                }
            }
        }
        if (!m_StarSoulEffectRoot.activeSelf)
        {
            m_StarSoulEffectRoot.SetActive(bOpen);
        }
    }

    /// <summary>
    /// 点击焦点目标头像回调
    /// </summary>
    void OnFocusTargetChange()
    {
        // A change of focus target clears the highlight on the focus head icon.
        if (m_FocusSelect.gameObject.activeSelf)
            m_FocusSelect.gameObject.SetActive(false);
    }

    public void ShowFocusOtherPlayer(bool show)
    {
        // Scenes 55 and 1350 always hide the focus panel. Elsewhere the panel follows show and its
        // highlight is cleared. Hiding it replaces the stored focus player with a new
        // Obj_OtherPlayer, so later reads see that new object rather than the last target.
        if (GameManager.gameManager.RunningScene == 55||GameManager.gameManager.RunningScene==1350)
        {
            if (m_FocusOtherPlayer.activeSelf)
            {
                m_FocusOtherPlayer.SetActive(false);
            }
            return;
        }

        if (m_FocusOtherPlayer.activeSelf != show)
            m_FocusOtherPlayer.SetActive(show);

        if (m_FocusSelect.gameObject.activeSelf)
            m_FocusSelect.gameObject.SetActive(false);

        if (m_FocusOtherPlayer.activeSelf)
        {
            UpdateFocusOtherPlayer();
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.FocusOtherPlayer = new Obj_OtherPlayer();
        }
    }
    public void UpdateFocusOtherPlayer()
    {
        // Redraws the head icon from the stored player's MenPai and Sex each frame while the panel
        // is visible.
        if (m_FocusOtherPlayer.activeSelf)
        {
            //更新
            Obj_OtherPlayer player = GameManager.gameManager.PlayerDataPool.FocusOtherPlayer;
            GameManager.Instance.SetHeadIcon(m_FocusOtherPlayerHeadIcon, player.MenPai, player.Sex);
        }
    }
    public void OnClickFocusOtherPlayerBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // In CST_AUTODICE the click only clears the highlight.
        if (GameManager.gameManager.RunningScene == (int)CopySceneType.CST_AUTODICE)
        {
            if (m_FocusSelect.gameObject.activeSelf)
                m_FocusSelect.gameObject.SetActive(false);
            return;
        }

        if (!m_FocusSelect.gameObject.activeSelf)
            m_FocusSelect.gameObject.SetActive(true);

        // Selects the focus player only when it still has a game object.
        if (GameManager.gameManager.PlayerDataPool.FocusOtherPlayer.gameObject != null)
        {
            ObjManager.Instance.MainPlayer.OnSelectTarget(GameManager.gameManager.PlayerDataPool.FocusOtherPlayer, true);
        }
    }

    /// <summary>
    /// In copy scene 702, shows two hints after m_WaitTime (15 s) of continuous readiness: the
    /// transfer hint when the blood awaken cooldown has no time left, and the ultra hint while the
    /// ultimate's ready effect is shown. The first ready frame only records Time.time; if that is
    /// 100, the hint appears on the first frame at 115 or later. Losing readiness hides the hint
    /// and resets its timer to 0.
    /// </summary>
    public void UpdateExpCSHint()
    {
        if (GameManager.gameManager.PlayerDataPool.CopySceneId == 702)
        {
            if (!m_ExpCSHint.activeSelf)
                m_ExpCSHint.SetActive(true);

            if (CdData.GetCdTimeLeft(m_BloodAwakeCdId) <= 0)
            {
                if (m_TransferHintTime == 0f)
                {
                    m_TransferHintTime = Time.time;
                }
                else if (Time.time - m_TransferHintTime >= m_WaitTime && !m_TransferHint.activeSelf)
                {
                    m_TransferHint.SetActive(true);
                }
            }
            else
            {
                if (m_TransferHint.activeSelf)
                    m_TransferHint.SetActive(false);
                m_TransferHintTime = 0f;
            }

            // InitAp and UpdateAp show m_BigSkillEffect only when the AP bar is full, so the ultra
            // hint tracks a full bar kept for 15 s.
            if (m_BigSkillEffect.activeSelf)
            {
                if (m_UltraHintTime == 0f)
                {
                    m_UltraHintTime = Time.time;
                }
                else if (Time.time - m_UltraHintTime >= m_WaitTime && !m_UltraHint.activeSelf)
                {
                    m_UltraHint.SetActive(true);
                }
            }
            else
            {
                if (m_UltraHint.activeSelf)
                    m_UltraHint.SetActive(false);
                m_UltraHintTime = 0f;
            }
        }
        else
        {
            if (m_ExpCSHint.activeSelf)
                m_ExpCSHint.SetActive(false);
        }
    }

    /// <summary>
    /// Picks which JinYong state to count down. If the tracked state is still active, its end time
    /// is refreshed. Then, unless Speed is tracked, the first active state in the order HP,
    /// AttackAll, PhysDef, Speed, MagDef is offered. GetJinYongEndTime adopts an offer only if it
    /// ends later than the current one.
    /// </summary>
    private void OnUpdateJinYongData()
    {
        if (m_JinYongState == ELimitState.eLS_HP)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_HP))
            {
                GetJinYongEndTime((int)ELimitState.eLS_HP);
            }
        }
        else if (m_JinYongState == ELimitState.eLS_AttackAll)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_AttackAll))
            {
                GetJinYongEndTime((int)ELimitState.eLS_AttackAll);
            }
        }
        else if (m_JinYongState == ELimitState.eLS_PhysDef)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_PhysDef))
            {
                GetJinYongEndTime((int)ELimitState.eLS_PhysDef);
            }
        }
        else if (m_JinYongState == ELimitState.eLS_MagDef)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_MagDef))
            {
                GetJinYongEndTime((int)ELimitState.eLS_MagDef);
            }
        }

        if (m_JinYongState == ELimitState.eLS_Speed)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_Speed))
            {
                GetJinYongEndTime((int)ELimitState.eLS_Speed);
            }
        }
        else
        {
            bool bFirst = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_HP);
            bool bSencod = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_AttackAll);
            bool bThird = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_PhysDef);
            bool bFouth = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_Speed);
            bool bFifth = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_MagDef);
            if (bFirst)
            {
                GetJinYongEndTime((int)ELimitState.eLS_HP);
            }
            else if (bSencod)
            {
                GetJinYongEndTime((int)ELimitState.eLS_AttackAll);
            }
            else if (bThird)
            {
                GetJinYongEndTime((int)ELimitState.eLS_PhysDef);
            }
            else if (bFouth)
            {
                GetJinYongEndTime((int)ELimitState.eLS_Speed);
            }
            else if (bFifth)
            {
                GetJinYongEndTime((int)ELimitState.eLS_MagDef);
            }
        }
        // Set even when no state was adopted; GetJinYongReat then finds nothing tracked and turns
        // updating off.
        m_IsUpdateJinYong = true;
    }

    /// <summary>
    /// Called when the tracked state has ended. It moves along AttackAll to HP, HP to Speed, Speed
    /// to PhysDef and PhysDef to AttackAll, taking the next state only if it is still active and
    /// ends later.
    /// </summary>
    private void OnCheckOtherJinYongState()
    {
        if (m_JinYongState == ELimitState.eLS_AttackAll)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_HP))
            {
                GetJinYongEndTime((int)ELimitState.eLS_HP);
                return;
            }
        }
        else if (m_JinYongState == ELimitState.eLS_HP)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_Speed))
            {
                GetJinYongEndTime((int)ELimitState.eLS_Speed);
                return;
            }
        }
        else if (m_JinYongState == ELimitState.eLS_Speed)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_PhysDef))
            {
                GetJinYongEndTime((int)ELimitState.eLS_PhysDef);
                return;
            }
        }
        else if (m_JinYongState == ELimitState.eLS_PhysDef)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_AttackAll))
            {
                GetJinYongEndTime((int)ELimitState.eLS_AttackAll);
                return;
            }
        }
        else if (m_JinYongState == ELimitState.eLS_AttackAll)
        {
            if (GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_MagDef))
            {
                GetJinYongEndTime((int)ELimitState.eLS_MagDef);
                return;
            }
        }
    }

    /// <summary>
    /// Adopts a state only if it ends later than the one tracked. With nothing tracked the stored
    /// end is -1, so any active state wins. The start is reset to now, so the drawn ratio restarts
    /// at 1 for the new state.
    /// </summary>
    private void GetJinYongEndTime(int state)
    {
        long nEndTime = GameManager.gameManager.PlayerDataPool.StateData.GetLimitEndTime((ELimitState)state);
        if (m_JinYongEndTime < nEndTime)
        {
            m_JinYongEndTime = nEndTime;
            m_JinYongStartTime = ServerTimeHelper.CurServerTime;
            m_JinYongState = (ELimitState)state;
        }
    }

    /// <summary>
    /// Clears tracking and hides the overlays only when none of the five limit states remains; a
    /// single remaining state keeps the countdown running.
    /// </summary>
    private void OnStopJinYongData()
    {
        if (m_IsUpdateJinYong)
        {
            bool bFirst = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_HP);
            bool bSencod = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_AttackAll);
            bool bThird = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_PhysDef);
            bool bFouth = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_Speed);
            bool bFifth = GameManager.gameManager.PlayerDataPool.StateData.IsLimitState(ELimitState.eLS_MagDef);
            if (!bFirst && !bSencod && !bThird && !bFouth && !bFifth)
            {
                ClearJinYongData();
                HideJinYongObjList();
            }
        }
    }

    /// <summary>
    /// Draws the JinYong overlays each frame while tracking is on. All eight slots share one fill
    /// ratio and one seconds label. Slot 0 is hidden for PhysDef, slots 1 to 6 follow bits 140, 42,
    /// 43, 44, 64 and 34, and slot 7 is always shown.
    /// </summary>
    private void UpdateJinYongSkillCD()
    {
        if (vMainPlayer == null)
            return;
        if (!m_IsUpdateJinYong)
        {
            return;
        }
        // A ratio of 0 or less means no state is left to show, so every slot is hidden.
        float nReat = GetJinYongReat();
        if (nReat <= 0f)
        {
            HideJinYongObjList();
            return;
        }
        string strTime = GetJinYongLeftTimeString();
        byte[] byOpen = bFunctionOpen;
        for (int i = 0; i < m_JinYongObjList.Length; i++)
        {
            bool bIsOpen = true;
            switch (i)
            {
                case 0:
                    if (m_JinYongState == ELimitState.eLS_PhysDef)
                    {
                        bIsOpen = false;
                    }
                    break;
                case 1:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 140);
                    break;
                case 2:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 42);
                    break;
                case 3:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 43);
                    break;
                case 4:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 44);
                    break;
                case 5:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 64);
                    break;
                case 6:
                    bIsOpen = BitOperator.GetBitFlag(byOpen, 34);
                    break;
            }
            // Closed slots are hidden every frame instead of being drawn.
            if (!bIsOpen)
            {
                m_JinYongObjList[i].SetActive(false);
                continue;
            }
            m_JinYongObjList[i].SetActive(true);
            m_JinYongCDList[i].fillAmount = nReat;
            UIManager.SetLabel(m_JinYongLabelList[i], strTime);
            // Slot 0 uses a fixed icon; the others use an icon named after the state's numeric
            // value, so a state whose value is 3 gives "2_hud1_SkillsPic_3".
            if (i == 0)
            {
                UIManager.SetSprite(m_JinYongIconList[i], "2_hud1_SkillsPic");
            }
            else
            {
                UIManager.SetSprite(m_JinYongIconList[i], "2_hud1_SkillsPic_" + ((int)m_JinYongState).ToString());
            }
        }
    }

    private void HideJinYongObjList()
    {
        for (int i = 0; i < m_JinYongObjList.Length; i++)
        {
            if (m_JinYongObjList[i] != null)
            {
                m_JinYongObjList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fraction of the tracked state's time still left. An ended or missing state first tries
    /// OnCheckOtherJinYongState; if nothing is tracked after that, updating stops. With start 1000,
    /// end 11000 and now 6000, the result is 5000 / 10000 = 0.5. A negative ratio clears all
    /// JinYong data and returns 0.
    /// </summary>
    private float GetJinYongReat()
    {
        float nReat = 0f;
        if (m_JinYongEndTime < 0 || m_JinYongStartTime < 0 || m_JinYongEndTime < ServerTimeHelper.CurServerTime)
        {
            OnCheckOtherJinYongState();
        }
        if(m_JinYongEndTime < 0 || m_JinYongStartTime < 0)
        {
            m_IsUpdateJinYong = false;
            return nReat;
        }
        long nTotalLeftTime = m_JinYongEndTime - ServerTimeHelper.CurServerTime;
        long nTotalTime = m_JinYongEndTime - m_JinYongStartTime;
        nReat = (float)nTotalLeftTime / (float)nTotalTime;
        if (nReat > 1f)
        {
            nReat = 1f;
        }
        else if (nReat < 0f)
        {
            ClearJinYongData();
            nReat = 0f;
        }
        return nReat;
    }

    /// <summary>
    /// GetJinYongReat treats these -1 values as "nothing tracked".
    /// </summary>
    private void ClearJinYongData()
    {
        m_JinYongStartTime = -1;
        m_JinYongEndTime = -1;
        m_JinYongState = ELimitState.eLS_None;
        m_IsUpdateJinYong = false;
    }

    private string GetJinYongLeftTimeString()
    {
        // Whole seconds left, rounded up by adding one after the integer division: 2500 ms gives
        // 3, 1000 ms gives 2, 999 ms gives 1.
        return ((int)(((m_JinYongEndTime - ServerTimeHelper.CurServerTime) / 1000) + 1)).ToString();
    }

    /// <summary>
    /// Seconds since the ultimate's first-use guide began. GetSkillEffect(4) sets
    /// m_bIsFirstBigSkill; UseSkill clears it for AtkNum 5, and so does UpdateFirstBigSkill after
    /// 20 s.
    /// </summary>
    float m_TotalTime_FirstBigSkill = 0f;
    bool m_bIsFirstBigSkill = false;
    /// <summary>
    /// After 6 s the guide hint hides. After 20 s the auto combat preference goes back from 127 to
    /// 31, automatic combat is reset, and the timer ends.
    /// </summary>
    void UpdateFirstBigSkill()
    {
        if (m_bIsFirstBigSkill)
        {
            m_TotalTime_FirstBigSkill += Time.deltaTime;
            if (m_TotalTime_FirstBigSkill > 6 && m_BigSkillYinDao.activeSelf)
            {
                m_BigSkillYinDao.SetActive(false);
            }
            if(m_TotalTime_FirstBigSkill > 20)
            {
                m_TotalTime_FirstBigSkill = 0f;
                m_bIsFirstBigSkill = false;
                PlayerPreferenceData.AutoCombatSkillUseDrug = 31;
                ObjManager.GetInstance().MainPlayer.ResetAutoCombat();
            }
        }
    }
    //-------------------------------------战魂

    private void OpenWarPetUI()
    {
        // Opens the war pet window through the UI cache, or shows tip 1662379 while the war pet
        // function is closed.
        if (!BitOperator.GetBitFlag(bFunctionOpen, (int)EFunctionOpenId.eFO_WarPet))
        {
            MessageTipManager.ShowTips(1662379);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.AddCacheUIInfoToUI((int)UI_Defined.UI_WarPetMainView, 2);
        UIManager.ShowUI((int)UI_Defined.UI_WarPetMainView);
    }

    /// <summary>
    /// Players past their first war pet get the slot unlocked before the icon is drawn.
    /// </summary>
    private void SetWarPetSkillState()
    {
        if (!this.WarPetData.IsFirstGetWarPet())
        {
            AnchorStarSoulBtns();
        }
        UpdateWarPetSkillIcon();
    }

    /// <summary>
    /// Unlocks the war pet slot and relayouts the main grid; bound to Event_AutoAnchorSkillBar.
    /// </summary>
    void AnchorStarSoulBtns()
    {
        m_WarPetSkill_Lock.SetActive(false);
        m_MainSkillGrid.Reposition();
    }

    /// <summary>
    /// Lock shows while the war pet function is closed. Otherwise either the skill icon shows (a
    /// selected pet with a main skill) or the add icon does. The cooldown sprite and label show
    /// only while cooling and while the skill icon is shown.
    /// </summary>
    private void UpdateWarPetSkillIcon()
    {
        bool bIsOpen = BitOperator.GetBitFlag(bFunctionOpen, (int)EFunctionOpenId.eFO_WarPet);

        bool bShowSkill = SetShowSkillIcon();
        //新主技能格子
        m_WarPetSkill_Lock.SetActive(!bIsOpen);
        m_WarPetSkill_SkillIcon.SetActive(bShowSkill && bIsOpen);
        m_WarPetSkill_AddIcon.SetActive(!bShowSkill && bIsOpen);
        m_WarPetSkill_CdIcon.gameObject.SetActive(WarPetData.WarpetSkillCding && bShowSkill);
        m_WarPetSkillCd_Label.gameObject.SetActive(WarPetData.WarpetSkillCding && bShowSkill);
    }

    /// <summary>
    /// Returns true when the selected pet has a skill whose Component is 0, and as a side effect
    /// draws that skill's icon. With several such skills, the last in the list is used. No
    /// selection (SelectId 0 or less) or no skill data returns false.
    /// </summary>
    private bool SetShowSkillIcon()
    {
        //新框
        if (this.WarPetData.SelectId > 0)
        {
            List<SMDWarPetSkillData> skillDatas = this.WarPetData.GetWarPetSkillData(this.WarPetData.SelectId);
            if (skillDatas == null)
            {
                return false;
            }
            SMDWarPetSkillData data = null;
            for (int i = 0; i < skillDatas.Count; i++)
            {
                if (skillDatas[i].Component == 0)
                {
                    data = skillDatas[i];
                }
            }
            if (data != null)
            {
                Transform tmpChild = m_WarPetSkill.transform.Find("SkillIcon");
                if (tmpChild != null)
                {
                    FB_WarPetSkill skillData = FB_WarPetSkillProvider.Instance.GetDataById(data.SkillTabId);
                    UIManager.SetSkillIcon(tmpChild.GetComponent<GrayUISprite>(), skillData.Icon);
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The click path plays the click sound; UpdateWarPetSkillTime calls the _OnceSound variant
    /// directly, so automatic casts are silent.
    /// </summary>
    private void UseWarPetSkill(GameObject button)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22041);
        UseWarPetSkill_OnceSound(button);
    }

    /// <summary>
    /// Sends the use request when the function is open, the skill is not cooling and a main player
    /// exists. A closed function or a running cooldown shows a tip instead.
    /// </summary>
    private void UseWarPetSkill_OnceSound(GameObject button)
    {
        if (!BitOperator.GetBitFlag(bFunctionOpen, (int)EFunctionOpenId.eFO_WarPet))
        {
            MessageTipManager.ShowTips(1662379);
            return;
        }
        if (this.WarPetData.WarpetSkillCding)
        {
            MessageTipManager.ShowTips(1662380);
            return;
        }
        if (vMainPlayer == null)
            return;
        // The request message has no fields set.
        CG_UseWarPetSkill msg = new CG_UseWarPetSkill();
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Shows the cooldown sprite and label at once; UpdateWarPetSkillTime fills them and hides them
    /// again when the cooldown ends.
    /// </summary>
    private void ActiveWarPetMainSkillBtn()
    {
        //主技能上显示CD的东西
        m_WarPetSkill_CdIcon.gameObject.SetActive(true);
        m_WarPetSkillCd_Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each frame while the war pet function is open, draws the cooldown and, in automatic combat
    /// with bit 7 of the preference set, casts the skill whenever it is not cooling.
    /// </summary>
    private void UpdateWarPetSkillTime()
    {
        if (!BitOperator.GetBitFlag(bFunctionOpen, (int)EFunctionOpenId.eFO_WarPet))
        {
            return;
        }
        if (this.WarPetData.WarpetSkillCding)
        {
            float fRestTime = this.WarPetData.CDTime - ServerTimeHelper.CurServerTime;
            // Simplifies to rest / CDTimeDiff: with CDTimeDiff 10000 and 4000 ms left, the fill is
            // 0.4 and the label shows 4000 / 1000 + 1 = 5. When the fill reaches 0 or below,
            // cooling ends on the client and the overlay hides.
            float fValue = 1 - ((this.WarPetData.CDTimeDiff - fRestTime) / this.WarPetData.CDTimeDiff);
            m_WarPetSkill_CdIcon.fillAmount = fValue;
            UIManager.SetLabel(m_WarPetSkillCd_Label, ((int)(fRestTime / 1000) + 1).ToString());
            if (fValue <= 0)
            {
                this.WarPetData.WarpetSkillCding = false;
                m_WarPetSkill_CdIcon.gameObject.SetActive(false);
                m_WarPetSkillCd_Label.gameObject.SetActive(false);

            }
        }

        // Runs on every frame the conditions hold, so the request is sent again each frame until
        // WarpetSkillCding is set.
        if (GameManager.gameManager.IsAutoCombat && BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 7) && !this.WarPetData.WarpetSkillCding)
        {
            UseWarPetSkill_OnceSound(m_WarPetSkill);
        }
    }

    private void OnFlyOffClick()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        // The fly button toggles flight mode on the main player, if one exists.
        Obj_MainPlayer player = ObjManager.GetInstance().MainPlayer;
        if (player != null)
        {
            player.ChangeFlyModelClick();
        }
    }

    /// <summary>
    /// Shows or hides the fly button. A request that matches the current state returns at once.
    /// With the fly function open, a request to show while the player is already flying becomes a
    /// hide; with it closed, the button can only be hidden.
    /// </summary>
    public void IsCloseFlyBtn(bool isOpen)
    {
        if (m_FlyBtn.activeSelf == isOpen)
        {
            return;
        }

        if (BitOperator.GetBitFlag(bFunctionOpen, (int)EFunctionOpenId.eFO_Fly))
        {
            if (isOpen && ObjManager.Instance.MainPlayer.IsFlying)
            {
                isOpen = false;
            }
            OnRepositionSkillGrid(m_FlyBtn, isOpen);
            return;
        }
        else
        {
            if (m_FlyBtn.activeSelf)
            {
                OnRepositionSkillGrid(m_FlyBtn, false);
            }
            return;
        }
    }

    private void ShowLandUI()
    {
        // Shows the skill root again unless the guide manager still needs its UI, and closes the
        // fly root in either case.
        if(!GameManager.gameManager.GuideManager.ShowNeedUI())
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowSkillRoot);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CloseFlyRoot);        
    }

    private void OnKeyRide(string key, object[] param)
    {
        // The V key works only while the ride button is visible.
        if (m_RideBtn.activeSelf)
        {
            OnClickRide();
        }
    }

    private void OnClickRide()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        // The mount request is refused with tip 2426 under combat limit. Otherwise a MountID below
        // 0 passes true to AskRideMount, and any other value passes false.
        if (vMainPlayer.IsCombatLimit)
        {
            MessageTipManager.ShowTips(2426);
            return;
        }
        vMainPlayer.AskRideMount(vMainPlayer.MountID < 0);
    }

    /// <summary>
    /// 判断界面是否是开启骑乘按钮
    /// </summary>
    /// <param name="isOpen">是否打开开启骑乘按钮</param>
    private void IsCloseRideBtn(bool isOpen)
    {
        // Same pattern as IsCloseFlyBtn, also gated by the fly function bit, but without the
        // flying check.
        if (m_RideBtn.activeSelf == isOpen)
        {
            return;
        }

        if (BitOperator.GetBitFlag(bFunctionOpen, (int)EFunctionOpenId.eFO_Fly))
        {
            OnRepositionSkillGrid(m_RideBtn, isOpen);
            return;
        }
        else
        {
            if (m_RideBtn.activeSelf)
            {
                OnRepositionSkillGrid(m_RideBtn, false);
            }
            return;
        }
    }

    /// <summary>
    /// The one place where grid buttons change visibility. A null object only relayouts. Otherwise
    /// the object is toggled, and the grid relayouted, only when its state actually changes, so
    /// repeated calls do no work.
    /// </summary>
    private void OnRepositionSkillGrid(GameObject obj, bool isActive)
    {
        if (obj == null)
        {
            m_SkillGrid.Reposition();
            return;
        }
        if (obj.activeSelf != isActive)
        {
            obj.SetActive(isActive);
            m_SkillGrid.Reposition();
        }
    }

    #region Event
    /// <summary>
    /// Each key handler below acts only while its button is visible, so keys cannot reach features
    /// the bar currently hides.
    /// </summary>
    private void OnGKeyEvent(string obj, object[] param)
    {
        if (m_GoAutoCombat.activeSelf)
        {
            OnAutoCombatClick();
        }
    }

    private void OnSwitchTargetKeyEvent(string obj, object[] param)
    {
        if (m_SelectTargetBtn.activeSelf)
        {
            SwitchTarget();
        }
    }

    private void OnBloodAwakenEvent(string obj, object[] param)
    {
        if (m_BloodBtn.activeSelf)
        {
            OnActiveBloodAwakenBtnClick();
        }
    }

    /// <summary>
    /// "Down" stamps the press time and casts; "Press" lights the attack icon and "Up" turns it
    /// off.
    /// </summary>
    private void OnPuGongEvent(string obj, object[] param)
    {
        if (m_SkillList[0].gameObject.activeSelf)
        {
            if (obj.Equals("Down"))
            {
                OnPressPugong(m_SkillList[0].gameObject);
                UseSkill(m_SkillList[0].gameObject);
            }
            else if (obj.Equals("Press") || obj.Equals("Up"))
            {
                AttackOnPressed(m_SkillList[0].gameObject, obj.Equals("Press"));
            }
        }
    }

    private void OnUseSkillEvent1(string obj, object[] param)
    {
        if (m_SkillList[1].gameObject.activeSelf)
        {
            UseSkill(m_SkillList[1].gameObject);
        }
    }

    private void OnUseSkillEvent2(string obj, object[] param)
    {
        if (m_SkillList[2].gameObject.activeSelf)
        {
            UseSkill(m_SkillList[2].gameObject);
        }
    }

    private void OnUseSkillEvent3(string obj, object[] param)
    {
        if (m_SkillList[3].gameObject.activeSelf)
        {
            UseSkill(m_SkillList[3].gameObject);
        }
    }

    private void OnUseSkillEvent4(string obj, object[] param)
    {
        if (m_SkillList[4].gameObject.activeSelf)
        {
            UseSkill(m_SkillList[4].gameObject);
        }
    }

    private void OnUseSkillEvent5(string obj, object[] param)
    {
        if (m_SkillList[5].gameObject.activeSelf)
        {
            UseSkill(m_SkillList[5].gameObject);
        }
    }

    /// <summary>
    /// Click handler of the star soul button; casts only while the button is visible.
    /// </summary>
    private void OnStarSoulSkill()
    {
        if (m_StarSoulSkill.activeSelf)
        {
            UseSkill(m_StarSoulSkill);
        }
    }

    /// <summary>
    /// Same as the star soul click handler, shaped for a key binding.
    /// </summary>
    private void OnUseSkillEvent6(string obj, object[] param)
    {
        if (m_StarSoulSkill.activeSelf)
        {
            UseSkill(m_StarSoulSkill);
        }
    }

    /// <summary>
    /// With no pet skill to show, the key opens the war pet window instead of casting.
    /// </summary>
    private void OnUseSkillEvent7(string obj, object[] param)
    {
        if (!SetShowSkillIcon())
        {
            OpenWarPetUI();
            return;
        }
        UseWarPetSkill(m_WarPetSkill);
    }

    private void OpenFriendUI()
    {
        // Returns early when IsInOtherWorld(true) is true. Otherwise it asks the server to sync
        // friends, opens the contact UI with a callback that fires Event_SyncRecnetList, and
        // refreshes the friend red point.
        if (Utils.IsInOtherWorld(true))
        {
            return;
        }
        CG_SyncFriends pMsg = new CG_SyncFriends();
        NetworkSystem.Instance.SendMessage(pMsg);

        UIManager.ShowUI((int)UI_Defined.UI_LIANXIREN_CANSAI, OpenFriendUI_SyncRecnetList);
        SetRedPointInactive();
    }

    private void OpenFriendUI_SyncRecnetList(bool bSync, object[] vParam)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_SyncRecnetList);
    }

    #endregion

    #region -----------------------------mail和friend的红点----------------------------------


    void SetRedPointInactive()
    {
        SetRedPointActive();
    }

    /// <summary>
    /// The red point follows the number of entries in NoReadCountDict, displayed capped at 99, so
    /// 150 entries show "99". With zero entries it is hidden, and the count label is not touched.
    /// </summary>
    void SetRedPointActive()
    {
        int nCount = GameManager.gameManager.FriendManager.NoReadCountDict.Count;
        if (nCount > 0)
        {
            if (nCount > 99)
            {
                nCount = 99;
            }
            if (!RedPoint.activeSelf)
            {
                RedPoint.SetActive(true);
            }
            m_NoReadCount.gameObject.SetActive(true);
            m_NoReadCount.text = nCount.ToString();
        }
        else
        {
            if (RedPoint.activeSelf)
            {
                RedPoint.SetActive(false);
            }
        }
    }

    void SetMailPointInactive()
    {
        if (MailPoint.activeSelf)
        {
            MailPoint.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the mail point and the mail button, then scans a copy of the mail list and calls
    /// SetMailPointActive for the first mail whose MailState is 1 or 2.
    /// </summary>
    void RefreshRedPoint()
    {
        if (MailPoint.activeSelf)
        {
            MailPoint.SetActive(false);
        }

        if (m_MailBtn.gameObject.activeSelf)
        {
            m_MailBtn.gameObject.SetActive(false);
        }

        if (GameManager.gameManager.PlayerDataPool.Mails.Count > 0)
        {
            List<SMDMailData> mailList = new List<SMDMailData>();
            mailList.AddRange(GameManager.gameManager.PlayerDataPool.Mails);
            for (int i = 0; i < mailList.Count; i++)
            {
                if (mailList[i].MailState == 2 || mailList[i].MailState == 1)
                {
                    SetMailPointActive();
                    return;
                }
            }
        }
    }

    void SetMailPointActive()
    {
    }

    #endregion

    #region 背包界面
    /// <summary>
    /// Marks the bag UI in the cache with value 1, then opens it.
    /// </summary>
    public void OnBagBtnClick()
    {
        UIManager.AddCacheUIInfoToUI((int)UI_Defined.UI_Bag, 1);
        UIManager.ShowUI((int)UI_Defined.UI_Bag);
    }
    #endregion

    /// <summary>
    /// Tracks one skill's cooldown from CCoolDownData. Creating it, or calling Init, looks up the
    /// skill's cooldown id. Each IsCoolDown read recomputes the time left from the cooldown unit's
    /// start and length and raises m_StateChange on every flip, which the owner clears after
    /// reacting.
    /// </summary>
    public class SkillCooldown
    {
        private int m_SkillExId;
        /// <summary>
        /// Cooldown table id from the skill's CDTimeId; the key for GetSMDCoolDown.
        /// </summary>
        private int m_CoolDownId;
        /// <summary>
        /// Milliseconds left and total, refreshed by IsCoolDown.
        /// </summary>
        private int m_LeftTime;
        private int m_FullTime;
        /// <summary>
        /// Fraction of the cooldown left, 0 to 1, used directly as the overlay's fillAmount.
        /// </summary>
        public float Reat;
        /// <summary>
        /// True when the cooldown has finished; see IsCoolDown.
        /// </summary>
        private bool m_IsCoolDown;
        /// <summary>
        /// Set on every change of readiness and by the SkillExId setter; UpdateSkillCoolDown clears
        /// it after playing the matching effect.
        /// </summary>
        public bool m_StateChange;
        private const int ComCdTimeId = 0;
        private CCoolDownData CdData;
        /// <summary>
        /// Seconds value last shown, kept by LeftTimeStrIsChange to decide whether the label needs
        /// rewriting.
        /// </summary>
        public int m_LastLeftTimeForDisplay;

        public int SkillExId
        {
            get
            {
                return m_SkillExId;
            }
            // Setting an id that has data, while a cooldown store exists, resets the tracker to
            // ready with Reat 0 and a pending state change, so the next IsCoolDown read decides
            // the real state. Without data or store, only the id changes.
            set
            {
                m_SkillExId = value;
                FB_SkillEx pData = FB_SkillExProvider.Instance.GetDataById(m_SkillExId);
                if (pData == null)
                {
                    return;
                }
                if (CdData == null)
                {
                    return;
                }
                m_CoolDownId = pData.CDTimeId;
                m_LeftTime = CdData.GetCdTimeLeft(m_CoolDownId);
                m_FullTime = CdData.GetCdTime(m_CoolDownId);
                Reat = 0f;
                m_IsCoolDown = true;
                m_StateChange = true;
            }
        }

        /// <summary>
        /// Returns true once the cooldown has run out. It reads the unit for m_CoolDownId; without
        /// a unit, the last value is returned unchanged. A length of 8000 ms started 3000 ms ago
        /// leaves 5000, so Reat is 0.625 and the result false. A left time of 0 or less gives true
        /// and Reat 0; a left time above the length gives Reat 1.
        /// </summary>
        public bool IsCoolDown
        {
            get
            {
                if (CdData != null)
                {
                    SMDCoolDownUnit cdUnit = CdData.GetSMDCoolDown(m_CoolDownId);
                    if (cdUnit == null)
                    {
                        return m_IsCoolDown;
                    }
                    m_FullTime = cdUnit.m_nCdTime;
                    m_LeftTime = m_FullTime - (int)(ServerTimeHelper.CurServerTime - cdUnit.m_nCdStartTime);
                    bool bIsCoolDown = m_LeftTime <= 0;
                    if (bIsCoolDown != m_IsCoolDown)
                    {
                        m_IsCoolDown = bIsCoolDown;
                        m_StateChange = true;
                    }
                    if (m_FullTime <= 0)
                    {
                        Reat = 0f;
                    }
                    else if (m_LeftTime <= 0)
                    {
                        Reat = 0f;
                    }
                    else if (m_LeftTime > m_FullTime)
                    {
                        Reat = 1f;
                    }
                    else
                    {
                        Reat = (float)m_LeftTime / (float)m_FullTime;
                    }
                }
                return m_IsCoolDown;
            }
        }

        public SkillCooldown(int nSkillExId)
        {
            // CdData must be set before Init, because the SkillExId setter returns early while it
            // is null.
            CdData = GameManager.gameManager.PlayerDataPool.CoolDownData;
            Init(nSkillExId);
        }

        public void Init(int nSkillExId)
        {
            SkillExId = nSkillExId;
        }

        /// <summary>
        /// Converts milliseconds left to displayed seconds by integer division plus one, and
        /// reports whether that differs from the last shown value: 4200 and 4000 both show 5, and
        /// 3999 shows 4.
        /// </summary>
        public bool LeftTimeStrIsChange()
        {
            int nLeftTime = m_LeftTime / 1000 + 1;
            if (m_LastLeftTimeForDisplay != nLeftTime)
            {
                m_LastLeftTimeForDisplay = nLeftTime;
                return true;
            }
            return false;
        }
    }

}
