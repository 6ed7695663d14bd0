using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using ProtoBuf;
using Shark;
using ShiXuePo;
using MiniJSON;
using Games;
using Games.GlobeDefine;
using Ball;
using Games.NewChang;
using Games.FakeObject;
using Games.Item;
using Games.Mission;
using Game.NetPacket;
using Games.Skill;
using Games.Buff;

/// <summary>
/// Derives from ComponentBase, whose GetAttrList supplies the serialized widget lists indexed by
/// the EArtifact* enums, and whose CheckAndAddComp attaches the child logic components used for the
/// combat display, the cost item and the class 3 and 5 panels.
/// </summary>
public class ArtifactUnitUILogic : ComponentBase
{
    /// <summary>
    /// Read-only view of CurId for outside callers; it stays -1 until Init has been called at least
    /// once.
    /// </summary>
    public int CurShowId
    {
        get { return CurId; }
    }

    /// <summary>
    /// Looked up from the player data pool on every access rather than cached, so it always
    /// reflects the latest unit list the client holds.
    /// </summary>
    private ArtifactData ArtifactData
    {
        get { return GameManager.gameManager.PlayerDataPool.ArtifactData; }
    }

    /// <summary>
    /// Only ShenQi is compared by name in this class; the other class numbers 2 to 5 are matched as
    /// raw integers in InitPanel and Init.
    /// </summary>
    private enum ArtifactTypeDefine
    {
        //神器
        ShenQi = 1,
        //神兵
        ShenBing = 2,
        //皇权
        WangQuan = 3,
    }

    /// <summary>
    /// PlayerTween sets this to true and Init sets it back to false when it finishes.
    /// </summary>
    public bool IsClock = true; //入场动画控制

    /// <summary>
    /// Id of the artifact on screen and the key for every table lookup below; -1 means Init has not
    /// run yet.
    /// </summary>
    private int CurId = -1;
    /// <summary>
    /// Earliest Time.time at which OnGotoCopySceneBtnClick may send another request; -1 lets the
    /// first click through at once.
    /// </summary>
    private float ClickTime = -1;
    private GameObject[] AttrEffect = new GameObject[4];

    private GameObject DescPanel;
    //神器名字
    private GameObject ArtifactName;
    private GameObject GrowUpRedPoint;
    //方形窗口
    private GameObject m_RightPanel;
    private UILabel ArtifactNameLabel;
    //标题
    private UILabel ArtifactTitle;
    private UILabel ArtifactSubTitle;
    //简介
    private UILabel ArtifactDesc;
    //技能名字
    private UILabel SkillName;
    //技能图标
    private UISprite SkillIcon;
    private UISprite ArtifactActived;
    //模型显示
    private UITexture FakeObjTexture;
    //技能描述面板
    private GameObject SkillDescPanel;
    //一般技能描述
    private UILabel SkillDesc;
    //获得途径
    private UILabel ArtifactGetPath;
    //获得状态
    private UILabel ArtifactGetState;
    //八卦炉技能描述面板
    private GameObject SkillDescBaGuaLuPanel;
    /// <summary>
    /// The BGL* widgets belong to the experience-bar variant of the description panel, used when
    /// the artifact row has LevelUpType 2.
    /// </summary>
    private UILabel BGLSkillDesc;
    private UILabel BGLDesc;
    private UILabel BGLArtifactGetPath;
    private UILabel BGLArtifactGetState;
    private UILabel BGLLevel;
    private UILabel BGLCurAttrValue;
    private UILabel BGLNextAttrValue;
    private UIProgressBar BGLExp;
    private UISprite BGLCurExp;
    private UILabel BGLExpLabel;
    private GameObject BGLAddVipBtn;
    private UILabel BGLUnActiveLabel;
    private UILabel BGLUnActiveDesc;
    private GameObject BGLExpEffect;
    private GameObject BGLExpEffectPrefab;
    /// <summary>
    /// Parent for the BGLExpEffect instance that Awake spawns, which is then moved along the bar to
    /// the current fill point.
    /// </summary>
    private Transform BGLExpEffectRoot;
    private GameObject BGLVipDesc;
    //神器界面
    private GameObject LevelUpPanel;
    private UILabel LevelLabel;
    private UILabel NextLevel;
    /// <summary>
    /// Attribute rows of the level-up panel, indexed by EArtifactAttr; ShowLevelUpPanle fills one
    /// row per table entry and hides the rest.
    /// </summary>
    private Transform[] AttrList;
    /// <summary>
    /// Arrow tweens that are replayed when the next level will unlock a passive skill.
    /// </summary>
    private TweenPosition[] ArrowList;
    /// <summary>
    /// Shows the level-up cost item with the owned count against the needed count.
    /// </summary>
    private UIItemCtrl ItemCtrl;
    private GameObject ButtonGo;
    private GameObject MaxLevel;
    /// <summary>
    /// Slot for the artifact's first passive skill; its GameObject name is overwritten with the
    /// skill id so that OnSkillBtnClick can parse it back.
    /// </summary>
    private Transform FirstSkill;
    /// <summary>
    /// Slots for the skills unlocked by level, in LevelAddPassiveSkillList order; like FirstSkill,
    /// each slot's name holds its skill id once the panel has been drawn.
    /// </summary>
    private Transform[] SkillList;
    /// <summary>
    /// One highlight per skill slot, replayed on level-up for the slot whose progress ring is
    /// showing.
    /// </summary>
    private Transform[] SkillEffectList;
    private GameObject LevelUpRedPoint;
    private UILabel UnLockSkillDesc;
    //亮按钮
    private GameObject LevelUpBtn;
    //灰按钮
    private GameObject GrowUpBtn;

    private GameObject LevelUpTitle;
    private GameObject UnLockTitle;
    private GameObject GrowUpTitle;

    private GameObject LevelUpItemTitle;
    private GameObject GrowUpItemTitle;

    private GameObject m_CombatPrefab;
    private GameObject m_CombatRoot;
    /// <summary>
    /// Combat-power display spawned from m_CombatPrefab under m_CombatRoot in Awake; classes 2 and
    /// 4 (when not owned) and unknown classes hide it.
    /// </summary>
    private CombatShow m_CombatShow;
    /// <summary>
    /// Bit flags for the item show types, computed once in Awake and passed to ItemCtrl.ChangeItem
    /// each time the cost item is drawn.
    /// </summary>
    private int m_ArtifactItemCtrlBitNum;

    private GameObject AttrEffectPrefab;
    /// <summary>
    /// Effect parents for attribute gains: index 0 plays on every level-up, and index k (k ≥ 1)
    /// plays only when attribute k-1 grew.
    /// </summary>
    private GameObject[] AttrEffectParent;

    private GameObject DelItemEffectPrefab;
    /// <summary>
    /// Each effect parent holds one effect instance created in InitEffect; toggling the parent off
    /// and on replays that instance.
    /// </summary>
    private GameObject DelItemEffectParent;
    private GameObject DelItemEffect;

    //技能解锁的时候图标背后闪烁
    private GameObject SkillUnLockEffectPrefab;
    private GameObject SkillUnLockEffectParent;
    private GameObject SkillUnLockEffect;

    //神器升级成功后
    private GameObject LevelUpEffectPrefab;
    private GameObject LevelUpEffectParent;
    private GameObject LevelUpEffect;

    //切换按钮
    private GameObject LeftBtn;
    private Vector3 m_normalLeftV3 = new Vector3(-578f, 0, 0);
    private Vector3 m_renZhuLeftV3 = new Vector3(-597f, 0, 0);
    private GameObject RightBtn;
    private Vector3 m_normalRight = new Vector3(88, 0, 0);
    private Vector3 m_renZhuRight = new Vector3(598, 0, 0);
    private GameObject GotoCopySceneBtn;
    private Vector3 m_normalTitleName = new Vector3(0, 284, 0);
    private Vector3 m_renZhuTitleName = new Vector3(1, 276, 0);
    private Vector3 m_normalModelShowV3 = new Vector3(-210, 0, 0);
    private Vector3 m_renZhuModelShowV3 = new Vector3(-372, 0, 0);
    private TweenAlpha AlphaTween;
    private GameObject GoToBtnEffectPrefab;
    private GameObject GoToBtnEffect;

    /// <summary>
    /// Ladder panel widgets, used for class 4 and for any class InitPanel does not recognize.
    /// </summary>
    private GameObject LadderPanel;
    private GameObject BeginPanel;
    private GameObject EndPanel;
    private GameObject AttrPanel;
    private UILabel LadderArtifactTitle;
    private UILabel LadderArtifactDesc;
    private UISprite LadderIcon;
    private UILabel LadderScore;
    private UILabel LadderLevel;
    private UILabel LadderDesc;
    /// <summary>
    /// Regular ladder attribute labels fed from attribute indices 0 upward.
    /// </summary>
    private UILabel[] LadderAttr;
    private GameObject LadderSpecialAttrTitle;
    /// <summary>
    /// Special ladder attribute labels fed from attribute indices 3 upward; their title shows only
    /// when at least one is filled.
    /// </summary>
    private UILabel[] LadderSpecialAttr;
    private UILabel LadderBeginDesc;
    private UILabel LadderEndDesc;
    private UILabel LadderBeginTitle;
    private UILabel LadderEndTitle;
    //神兵界面
    private GameObject ShenBingPanel;
    /// <summary>
    /// Handles the whole panel for class 3 artifacts; it is initialized lazily the first time
    /// InitPanel reaches that class.
    /// </summary>
    private ShenBingItensifyLogic shenBingIntensifyScpt;
    private bool bShenBingPanel;

    //皇权界面
    private GameObject m_shenQiRenZhuPanel;
    //皇权描述
    //页签按钮
    private Transform m_DescAloneTabBtn;
    private UILabel m_artifactRenZhuTitle;
    private UILabel m_artifactRenZhuSubTitle;
    private UILabel m_artifactRenZhuDesc;
    private GameObject m_renZhuGotoCopySceneBtn;
    private GameObject m_renZhuAddVipBtn;
    private GameObject m_renZhuSkillDescPanel;
    private GameObject m_renZhuSkillDescBaGuaLuPanel;
    private UILabel m_renZhuSkillName;
    private UISprite m_renZhuSkillIcon;
    private UILabel m_renZhuBGLSkillDesc;
    private UILabel m_renZhuBGLArtifactGetPath;
    private UILabel m_renZhuBGLLevel;
    private UIProgressBar m_renZhuBGLExp;
    private Transform m_renZhuBGLExpEffectRoot;
    private UISprite m_renZhuBGLCurExp;
    private UILabel m_renZhuBGLExpLabel;
    private UILabel m_renZhuBGLCurAttrValue;
    private UILabel m_renZhuBGLNextAttrValue;
    private UILabel m_renZhuBGLDesc;
    private UILabel m_renZhuBGLUnActiveLabel;
    private UILabel m_renZhuBGLUnActiveDesc;
    private UILabel m_renZhuSkillDesc;
    private UILabel m_renZhuArtifactGetPath;
    private UILabel m_renZhuArtifactGetState;
    private UILabel m_renZhuBGLArtifactGetState;
    private UISprite m_renZhuArtifactActived;
    private GameObject m_renZhuBGLExpEffect;

    //远神器背景回退
    private GameObject m_renZhuBg;
    private UITexture m_normalBg;

    //传世神器专属文字
    private UILabel m_PrivilegeStateLabel;

    private GameObject ZhuShenPanel;
    private ZhuShenPanelLogic zhuShenLogic;
    /// <summary>
    /// Set in Init from Class 5, just as bShenBingPanel is set from Class 3.
    /// </summary>
    private bool bZhuShenPanel;

    private UILabel DescHightLabel;
    private UILabel DescNormalLabel;
    private UILabel LvHighLabel;
    private UILabel LvNormalLabel;

    /// <summary>
    /// Holds an ArtifactPanelType value; Invalid after Awake, then set by Init, the tab handlers or
    /// the switch-panel event before each InitPanel call.
    /// </summary>
    private int PanelState;

    /// <summary>
    /// Level of the current artifact when the last level-up request was sent; ShowLevelUpPanle
    /// compares it to the new level to pick effects.
    /// </summary>
    private int oldLevel;
    private Shark.FB_ArtifactBase CurData;

    private string m_SQDescName;
    private string m_SQLevelName;
    private string m_SBDescName;
    private string m_SBLevelName;
    private string m_Ji;

    /// <summary>
    /// Setup that must run before Init is called: widget lookup, effect spawning, fixed label text
    /// and event registration.
    /// </summary>
    public override void Awake()
    {
        // Must come first, because every field used below (FakeObjTexture, the effect prefabs and
        // roots, UnLockSkillDesc, m_CombatRoot) is still null until InitAttr has filled it.
        InitAttr();
        m_ArtifactItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.ArtifacItenCtrlShow);
        // Points the model texture at the render target of the camera on the scene's FakeObjRoot,
        // so the model FakeObject loads there appears inside this UI.
        FakeObjTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        PanelState = (int)ArtifactPanelType.Invalid;
        // One experience-edge effect per bar: this one follows BGLExp and the next one follows the
        // other bar; both come from the same prefab.
        BGLExpEffect = GameObject.Instantiate(BGLExpEffectPrefab, BGLExpEffectRoot);
        m_renZhuBGLExpEffect = GameObject.Instantiate(BGLExpEffectPrefab, m_renZhuBGLExpEffectRoot);
        UIManager.SetLabel(UnLockSkillDesc, StrDictionary.GetClientDictionaryString(11912));
        GameObject CombatObj = NGUITools.AddChild(m_CombatRoot, m_CombatPrefab);
        // The combat display component lives on the spawned child, not on this object.
        m_CombatShow = CheckAndAddComp<CombatShow>(CombatObj, true);
        m_SQDescName = StrDictionary.GetClientDictionaryString(2002328);
        m_SQLevelName = StrDictionary.GetClientDictionaryString(2002329);
        m_SBDescName = StrDictionary.GetClientDictionaryString(2002330);
        m_SBLevelName = StrDictionary.GetClientDictionaryString(2002331);
        m_Ji = Utils.Ji;
        // Needs the prefabs and parents that InitAttr has already resolved.
        InitEffect();
        // The event handlers are registered once, here, and removed in OnDestroy with the same
        // four signatures.
        HandlerOnEnable();
    }

    /// <summary>
    /// Copies references from the ComponentBase attribute lists into named fields and wires the
    /// button callbacks; each index is an enum value, so the serialized lists must follow the enum
    /// order.
    /// </summary>
    private void InitAttr()
    {
        // Each array is sized by its enum's Max member, and the assignments below fill the slots
        // by enum value.
        AttrEffectParent = new GameObject[(int)EArtifactAttrParent.Max];
        AttrList = new Transform[(int)EArtifactAttr.Max];
        SkillList = new Transform[(int)EArtifactSkill.Max];
        SkillEffectList = new Transform[(int)EArtifactSkill.Max];
        ArrowList = new TweenPosition[(int)EArtifactSkill.Max];
        LadderAttr = new UILabel[(int)ELadderAttr.Max];
        LadderSpecialAttr = new UILabel[(int)ELadderSpecialAttr.Max];
        AttributeList attr = GetAttrList();
        DescPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.DescPanel];
        SkillDescPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillDescPanel];
        SkillDescBaGuaLuPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillDescBaGuaLuPanel];
        BGLExp = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BGLExp].GetComponent<UIProgressBar>();
        BGLAddVipBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BGLAddVipBtn];
        BGLExpEffectPrefab = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BGLExpEffectPrefab];
        BGLExpEffectRoot = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BGLExpEffectRoot].transform;
        LevelUpPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LevelUpPanel];
        AttrList[(int)EArtifactAttr.First] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrFirst].transform;
        AttrList[(int)EArtifactAttr.Second] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrSecond].transform;
        AttrList[(int)EArtifactAttr.Third] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrThird].transform;
        // Adds the UIItemCtrl component to the item object if it is not already present.
        ItemCtrl = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[(int)EArtifactUILogicGameObj.ItemCtrl], true);
        ButtonGo = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.ButtonGo];
        MaxLevel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.MaxLevel];
        FirstSkill = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.FirstSkill].transform;
        SkillList[(int)EArtifactSkill.First] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillFirst].transform;
        SkillList[(int)EArtifactSkill.Second] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillSecond].transform;
        SkillList[(int)EArtifactSkill.Third] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillThird].transform;
        SkillList[(int)EArtifactSkill.Fourth] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillFourth].transform;
        LevelUpRedPoint = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LevelUpRedPoint];
        LevelUpBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LevelUpBtn];
        GrowUpBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.GrowUpBtn];
        LevelUpTitle = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LevelUpTitle];
        UnLockTitle = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.UnLockTitle];
        GrowUpTitle = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.GrowUpTitle];
        LevelUpItemTitle = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LevelUpItemTitle];
        GrowUpItemTitle = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.GrowUpItemTitle];
        m_CombatPrefab = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.CombatPrefab];
        m_CombatRoot = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.CombatRoot];
        AttrEffectPrefab = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrEffectPrefab];
        AttrEffectParent[(int)EArtifactAttrParent.First] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrEffectParentFirst];
        AttrEffectParent[(int)EArtifactAttrParent.Second] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrEffectParentSecond];
        AttrEffectParent[(int)EArtifactAttrParent.Third] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrEffectParentThird];
        AttrEffectParent[(int)EArtifactAttrParent.Fourth] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrEffectParentFourth];
        DelItemEffectPrefab = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.DelItemEffectPrefab];
        DelItemEffectParent = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.DelItemEffectParent];
        SkillUnLockEffectPrefab = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillUnLockEffectPrefab];
        SkillUnLockEffectParent = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillUnLockEffectParent];
        LevelUpEffectPrefab = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LevelUpEffectPrefab];
        LevelUpEffectParent = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LevelUpEffectParent];
        LeftBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LeftBtn];
        RightBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RightBtn];
        GotoCopySceneBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.GotoCopySceneBtn];
        AlphaTween = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AlphaTween].GetComponent<TweenAlpha>();
        GoToBtnEffectPrefab = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.GoToBtnEffectPrefab];
        LadderPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LadderPanel];
        BeginPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BeginPanel];
        EndPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.EndPanel];
        AttrPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.AttrPanel];
        LadderSpecialAttrTitle = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.LadderSpecialAttrTitle];
        ShenBingPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.ShenBingPanel];
        shenBingIntensifyScpt = CheckAndAddComp<ShenBingItensifyLogic>(ShenBingPanel, false);

        m_shenQiRenZhuPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.ShenQiRenZhuPanel];
        m_DescAloneTabBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.DescTabSwitchBtn].transform;
        m_renZhuGotoCopySceneBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RenZhuGoToCommentBtn];
        m_renZhuAddVipBtn = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RenZhuAddVipBtn];
        m_renZhuSkillDescPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RenZhuSkillDescPanel];
        m_renZhuSkillDescBaGuaLuPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RenZhuSkillDescBaGuaLuPanel];
        m_renZhuBGLExp = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RenZhuBGLExp].GetComponent<UIProgressBar>();
        m_renZhuBGLExpEffectRoot = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RenZhuBGLExpEffectRoot].transform;
        m_renZhuBg = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RenZhuBg];
        ArtifactName = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.ArtifactName];
        GrowUpRedPoint = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.GrowUpRedPoint];
        m_RightPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.RightPanel];

        SkillEffectList[(int)EArtifactSkill.First] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillEffect].transform;
        SkillEffectList[(int)EArtifactSkill.Second] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillEffect1].transform;
        SkillEffectList[(int)EArtifactSkill.Third] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillEffect2].transform;
        SkillEffectList[(int)EArtifactSkill.Fourth] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.SkillEffect3].transform;

        ArrowList[(int)EArtifactAttrParent.First] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BaGuaArrow].GetComponent<TweenPosition>();
        ArrowList[(int)EArtifactAttrParent.Second] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BaGuaArrow1].GetComponent<TweenPosition>();
        ArrowList[(int)EArtifactAttrParent.Third] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BaGuaArrow2].GetComponent<TweenPosition>();
        ArrowList[(int)EArtifactAttrParent.Fourth] = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BaGuaArrow3].GetComponent<TweenPosition>();

        BGLVipDesc = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.BGLVipDesc];


        ZhuShenPanel = attr.m_lstGameObj[(int)EArtifactUILogicGameObj.ZhuShenPanel];
        zhuShenLogic = CheckAndAddComp<ZhuShenPanelLogic>(ZhuShenPanel, false);

        SkillIcon = attr.m_lstSprite[(int)EArtifactSprite.SkillIcon];
        ArtifactActived = attr.m_lstSprite[(int)EArtifactSprite.ArtifactActived];
        BGLCurExp = attr.m_lstSprite[(int)EArtifactSprite.BGLCurExp];
        LadderIcon = attr.m_lstSprite[(int)EArtifactSprite.LadderIcon];
        m_renZhuSkillIcon = attr.m_lstSprite[(int)EArtifactSprite.RenZhuSkillIcon];
        m_renZhuBGLCurExp = attr.m_lstSprite[(int)EArtifactSprite.RenZhuBGLCurExp];
        m_renZhuArtifactActived = attr.m_lstSprite[(int)EArtifactSprite.RenZhuArtifactActived];

        FakeObjTexture = attr.m_lstTexture[(int)EArtifactTexture.FakeObjTexture];
        m_normalBg = attr.m_lstTexture[(int)EArtifactTexture.NormalBg];

        ArtifactTitle = attr.m_lstLabel[(int)EArtifactLabel.ArtifactTitle];
        ArtifactSubTitle = attr.m_lstLabel[(int)EArtifactLabel.ArtifactSubTitle];
        ArtifactDesc = attr.m_lstLabel[(int)EArtifactLabel.ArtifactDesc];
        SkillName = attr.m_lstLabel[(int)EArtifactLabel.SkillName];
        SkillDesc = attr.m_lstLabel[(int)EArtifactLabel.SkillDesc];
        ArtifactGetPath = attr.m_lstLabel[(int)EArtifactLabel.ArtifactGetPath];
        ArtifactGetState = attr.m_lstLabel[(int)EArtifactLabel.ArtifactGetState];
        BGLSkillDesc = attr.m_lstLabel[(int)EArtifactLabel.BGLSkillDesc];
        BGLDesc = attr.m_lstLabel[(int)EArtifactLabel.BGLDesc];
        BGLArtifactGetPath = attr.m_lstLabel[(int)EArtifactLabel.BGLArtifactGetPath];
        BGLArtifactGetState = attr.m_lstLabel[(int)EArtifactLabel.BGLArtifactGetState];
        BGLLevel = attr.m_lstLabel[(int)EArtifactLabel.BGLLevel];
        BGLCurAttrValue = attr.m_lstLabel[(int)EArtifactLabel.BGLCurAttrValue];
        BGLNextAttrValue = attr.m_lstLabel[(int)EArtifactLabel.BGLNextAttrValue];
        BGLExpLabel = attr.m_lstLabel[(int)EArtifactLabel.BGLExpLabel];
        BGLUnActiveLabel = attr.m_lstLabel[(int)EArtifactLabel.BGLUnActiveLabel];
        BGLUnActiveDesc = attr.m_lstLabel[(int)EArtifactLabel.BGLUnActiveDesc];
        LevelLabel = attr.m_lstLabel[(int)EArtifactLabel.LevelLabel];
        NextLevel = attr.m_lstLabel[(int)EArtifactLabel.NextLevel];
        UnLockSkillDesc = attr.m_lstLabel[(int)EArtifactLabel.UnLockSkillDesc];

        LadderArtifactTitle = attr.m_lstLabel[(int)EArtifactLabel.LadderArtifactTitle];
        LadderArtifactDesc = attr.m_lstLabel[(int)EArtifactLabel.LadderArtifactDesc];
        LadderScore = attr.m_lstLabel[(int)EArtifactLabel.LadderScore];
        LadderLevel = attr.m_lstLabel[(int)EArtifactLabel.LadderLevel];
        LadderDesc = attr.m_lstLabel[(int)EArtifactLabel.LadderDesc];
        LadderAttr[(int)ELadderAttr.First] = attr.m_lstLabel[(int)EArtifactLabel.LadderAttrFirst];
        LadderAttr[(int)ELadderAttr.Second] = attr.m_lstLabel[(int)EArtifactLabel.LadderAttrSecond];
        LadderAttr[(int)ELadderAttr.Third] = attr.m_lstLabel[(int)EArtifactLabel.LadderAttrThird];
        LadderSpecialAttr[(int)ELadderSpecialAttr.First] = attr.m_lstLabel[(int)EArtifactLabel.LadderSpecialAttrFirst];
        LadderSpecialAttr[(int)ELadderSpecialAttr.Second] = attr.m_lstLabel[(int)EArtifactLabel.LadderSpecialAttrSecond];
        LadderBeginDesc = attr.m_lstLabel[(int)EArtifactLabel.LadderBeginDesc];
        LadderEndDesc = attr.m_lstLabel[(int)EArtifactLabel.LadderEndDesc];
        LadderBeginTitle = attr.m_lstLabel[(int)EArtifactLabel.LadderBeginTitle];
        LadderEndTitle = attr.m_lstLabel[(int)EArtifactLabel.LadderEndTitle];

        m_artifactRenZhuTitle = attr.m_lstLabel[(int)EArtifactLabel.RenZhuArtifactTitle];
        m_artifactRenZhuSubTitle = attr.m_lstLabel[(int)EArtifactLabel.RenZhuArtifactSubTitle];
        m_artifactRenZhuDesc = attr.m_lstLabel[(int)EArtifactLabel.RenZhuArtifactDesc];
        m_renZhuSkillName = attr.m_lstLabel[(int)EArtifactLabel.RenZhuSkillName];
        m_renZhuBGLSkillDesc = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLSkillDesc];
        m_renZhuBGLArtifactGetPath = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLArtifactGetPath];
        m_renZhuBGLLevel = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLLevel];
        m_renZhuBGLExpLabel = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLExpLabel];
        m_renZhuBGLCurAttrValue = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLCurAttrValue];
        m_renZhuBGLNextAttrValue = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLNextAttrValue];
        m_renZhuBGLDesc = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLDesc];
        m_renZhuBGLUnActiveLabel = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLUnActiveLabel];
        m_renZhuBGLUnActiveDesc = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLUnActiveDesc];
        m_renZhuSkillDesc = attr.m_lstLabel[(int)EArtifactLabel.RenZhuSkillDesc];
        m_renZhuArtifactGetPath = attr.m_lstLabel[(int)EArtifactLabel.RenZhuArtifactGetPath];
        m_renZhuArtifactGetState = attr.m_lstLabel[(int)EArtifactLabel.RenZhuArtifactGetState];
        m_renZhuBGLArtifactGetState = attr.m_lstLabel[(int)EArtifactLabel.RenZhuBGLArtifactGetState];

        m_PrivilegeStateLabel = attr.m_lstLabel[(int)EArtifactLabel.PrivilegeStateLabel];
        ArtifactNameLabel = attr.m_lstLabel[(int)EArtifactLabel.ArtifactNameLabel];

        // The first-skill slot and every level skill slot share one handler, which reads the skill
        // id from the slot's GameObject name.
        UIEventListener.Get(FirstSkill.gameObject).onClick = OnSkillBtnClick;

        for (int i = 0; i < SkillList.Length; i++)
        {
            UIEventListener.Get(SkillList[i].gameObject).onClick = OnSkillBtnClick;
        }

        // All slot highlights start hidden; ShowLevelUpPanle enables one only during a level-up
        // redraw.
        for (int i = 0; i < SkillEffectList.Length; i++)
        {
            SkillEffectList[i].gameObject.SetActive(false);
        }
        // The two description-side copy-scene buttons share OnGotoCopySceneBtnClick, the two
        // level-up buttons share OnLevelUpBtnClick, and the two VIP buttons (including the one
        // stored at LevelUpTabBtn) share OnGotoVIPBtnClick.
        attr.m_lstUIButton[(int)EArtifactButton.BGLGotoCopySceneBtn].onClick.Add(new EventDelegate(OnGotoCopySceneBtnClick));
        attr.m_lstUIButton[(int)EArtifactButton.LevelUpTabBtn].onClick.Add(new EventDelegate(OnGotoVIPBtnClick));
        attr.m_lstUIButton[(int)EArtifactButton.DescLevelUpBtn].onClick.Add(new EventDelegate(OnLevelUpBtnClick));
        attr.m_lstUIButton[(int)EArtifactButton.LevelUpButton].onClick.Add(new EventDelegate(OnLevelUpBtnClick));
        attr.m_lstUIButton[(int)EArtifactButton.LeftBtn].onClick.Add(new EventDelegate(OnUnitLeftBtnClick));
        attr.m_lstUIButton[(int)EArtifactButton.RightBtn].onClick.Add(new EventDelegate(OnUnitRightBtnClick));
        attr.m_lstUIButton[(int)EArtifactButton.DesGotoCopySceneBtn].onClick.Add(new EventDelegate(OnGotoCopySceneBtnClick));
        attr.m_lstUIButton[(int)EArtifactButton.DesBGLAddVipBtn].onClick.Add(new EventDelegate(OnGotoVIPBtnClick));
        attr.m_lstUIButton[(int)EArtifactButton.PrivilegeBtn].onClick.Add(new EventDelegate(OnClickPrivilege));
    }

    /// <summary>
    /// Spawns one instance of each effect prefab under its parent and then deactivates the parent;
    /// later code plays an effect by turning its parent off and on again.
    /// </summary>
    private void InitEffect()
    {
        for (int i = 0; i < AttrEffectParent.Length; i++)
        {
            NGUITools.AddChild(AttrEffectParent[i], AttrEffectPrefab);
            AttrEffectParent[i].SetActive(false);
        }

        NGUITools.AddChild(DelItemEffectParent, DelItemEffectPrefab);
        DelItemEffectParent.SetActive(false);

        NGUITools.AddChild(SkillUnLockEffectParent, SkillUnLockEffectPrefab);
        SkillUnLockEffectParent.SetActive(false);
    }

    /// <summary>
    /// Deactivates every effect parent and skill highlight so that nothing from the previous
    /// artifact or the previous redraw stays visible; InitPanel calls it first.
    /// </summary>
    private void HideEffect()
    {
        for (int i = 0; i < AttrEffectParent.Length; i++)
        {
            AttrEffectParent[i].SetActive(false);
        }

        DelItemEffectParent.SetActive(false);
        SkillUnLockEffectParent.SetActive(false);

        for (int i = 0; i < SkillEffectList.Length; i++)
        {
            SkillEffectList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Computes the combat value of a class 1 artifact as the sum of attribute value times
    /// FB_AttrPowerBase.Ratio over the first AttrList.Length attributes of the current level row.
    /// Example: values 100 and 40 with ratios 2.5 and 10 give 250 + 400 = 650.
    /// </summary>
    private void UpdateShenQiCombat()
    {
        //属性加成到战斗力
        int Level = 1;
        float CurCombatValue = 0;
        SMDArtifactUnit artifactUnit = ArtifactData.GetArtifactUnitById(CurId);
        if (artifactUnit != null)
        {
            Level = artifactUnit.Level;
        }
        // Level rows use the key id × 1000 + level; for example artifact 12 at level 5 reads row
        // 12005. A missing row leaves the previous combat number on screen.
        Shark.FB_ArtifactBaseLevelUp dataBaseLvUp = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(CurId * 1000 + Level);
        if (dataBaseLvUp == null)
        {
            return;
        }
        for (int i = 0; i < AttrList.Length; i++)
        {
            int Value = dataBaseLvUp.GetAttrValueList(i);
            int Type = dataBaseLvUp.GetAttrIdList(i);
            // Attribute types without a power row add nothing to the total.
            var powerData = FB_AttrPowerBaseProvider.Instance.GetDataById(Type);
            if (powerData != null)
            {
                CurCombatValue += Value * powerData.Ratio;
            }
        }
        // The float sum is truncated toward zero by the long cast before display.
        m_CombatShow.SetCombat((long)CurCombatValue, false, true);
    }

    /// <summary>
    /// Fills the ladder panel: title and description always, then one of three sub-panels: begin
    /// (this is the ladder's start artifact), end (not owned or level 0), or attributes (owned).
    /// </summary>
    private void ShowLadderPanel()
    {
        // Activated before the lookup so the panel is visible even when the row is missing.
        LadderPanel.SetActive(true);

        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }

        UIManager.SetLabel(LadderArtifactTitle, dataBase.Title);
        UIManager.SetLabel(LadderArtifactDesc, StrDictionary.GetClientDictionaryString(dataBase.DescId));

        // All three sub-panels are hidden first so that exactly one of them ends up active.
        BeginPanel.SetActive(false);
        EndPanel.SetActive(false);
        AttrPanel.SetActive(false);

        SMDArtifactUnit artifactUnit = ArtifactData.GetArtifactUnitById(CurId);
        if (ArtifactData.GetLadderBeginArtifactId() == CurId)
        {
            BeginPanel.SetActive(true);
            UIManager.SetLabel(LadderBeginTitle, StrDictionary.GetClientDictionaryString(71013));
            UIManager.SetLabel(LadderBeginDesc, StrDictionary.GetClientDictionaryString(71015));
        }
        else
        {
            if (artifactUnit == null || artifactUnit.Level <= 0)
            {
                EndPanel.SetActive(true);
                UIManager.SetLabel(LadderEndTitle, StrDictionary.GetClientDictionaryString(71014));
                UIManager.SetLabel(LadderEndDesc, StrDictionary.GetClientDictionaryString(71016));
            }
            else
            {
                AttrPanel.SetActive(true);
                // For a ladder artifact, the unit's Level is the key of its FB_Ladder row (rank
                // name, icon, description text and mapped artifact level).
                Shark.FB_Ladder ladderDataBase = FB_LadderProvider.Instance.GetDataById(artifactUnit.Level);
                if (ladderDataBase == null)
                {
                    return;
                }
                UIManager.SetLabel(LadderLevel, ladderDataBase.Name);
                UIManager.SetLabel(LadderScore, artifactUnit.Score.ToString());
                UIManager.SetSprite(LadderIcon, ladderDataBase.RankIcon);

                // Rank is an optional field of the unit; when it is present, the description
                // string is formatted with it, otherwise the plain string is used.
                if (artifactUnit.RankSpecified)
                {
                    UIManager.SetLabel(LadderDesc, StrDictionary.GetClientDictionaryString(ladderDataBase.DescStrId, artifactUnit.Rank));
                }
                else
                {
                    UIManager.SetLabel(LadderDesc, StrDictionary.GetClientDictionaryString(ladderDataBase.DescStrId));
                }

                // The ladder row's ShenQiLevel selects which artifact level row supplies the
                // displayed attributes, using the same id × 1000 + level key.
                Shark.FB_ArtifactBaseLevelUp dataBaseLvUp = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(CurId * 1000 + ladderDataBase.ShenQiLevel);
                if (dataBaseLvUp == null)
                {
                    return;
                }
                int showCount = 0;
                for (int i = 0; i < LadderAttr.Length; ++i)
                {
                    // Stops early when the level row has fewer attribute entries than there are
                    // labels; the loop below hides the leftovers.
                    if (i >= dataBaseLvUp.AttrIdListLength)
                    {
                        break;
                    }
                    int attrId = dataBaseLvUp.GetAttrIdList(i);
                    // A negative attribute id marks an empty slot in the table and produces no
                    // label.
                    if (attrId >= 0)
                    {
                        LadderAttr[i].gameObject.SetActive(true);
                        // MyStrBuilder hands out pooled builders; each one is recycled right after
                        // ToString, so it must not be used past that point.
                        StringBuilder strB = MyStrBuilder.Get();
                        strB.Append(StrDictionary.GetClientDictionaryString(attrId));
                        strB.Append(" ");
                        strB.Append(UIManager.GetAttrValueStringIncOrDel(dataBaseLvUp.GetAttrValueList(i), (EPropertyType)attrId));
                        string txt = strB.ToString();
                        MyStrBuilder.Recycle(strB);
                        UIManager.SetLabel(LadderAttr[i], txt);
                        ++showCount;
                    }
                }
                // Labels from showCount to the end are hidden.
                for (int i = showCount; i < LadderAttr.Length; ++i)
                {
                    LadderAttr[i].gameObject.SetActive(false);
                }

                showCount = 0;
                for (int i = 0; i < LadderSpecialAttr.Length; ++i)
                {
                    // Special attributes start at table index 3: label 0 reads entry 3 and label 1
                    // reads entry 4.
                    int j = i + 3;
                    if (j >= dataBaseLvUp.AttrIdListLength)
                    {
                        break;
                    }
                    int attrId = dataBaseLvUp.GetAttrIdList(j);
                    if (attrId >= 0)
                    {
                        LadderSpecialAttr[i].gameObject.SetActive(true);
                        StringBuilder strB = MyStrBuilder.Get();
                        strB.Append(StrDictionary.GetClientDictionaryString(attrId));
                        strB.Append(" ");
                        strB.Append(UIManager.GetAttrValueStringIncOrDel(dataBaseLvUp.GetAttrValueList(j), (EPropertyType)attrId));
                        string txt = strB.ToString();
                        MyStrBuilder.Recycle(strB);
                        UIManager.SetLabel(LadderSpecialAttr[i], txt);
                        ++showCount;
                    }
                }
                bool Specialhas = showCount > 0;
                LadderSpecialAttrTitle.SetActive(Specialhas);
                for (int i = showCount; i < LadderSpecialAttr.Length; ++i)
                {
                    LadderSpecialAttr[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Picks the ladder's current start artifact from the first FB_Ladder row, alternating by
    /// month: odd months use DIdShenQi and even months use SIdShenQi (month 3 gives DIdShenQi). The
    /// navigation code hides same-class artifacts that come after it.
    /// </summary>
    private Shark.FB_ArtifactBase GetLadderBeginData()
    {
        // CurServerTime × 10000 is used as DateTime ticks (100 ns each), so the value is taken as
        // milliseconds counted from DateTime's zero point.
        int nMonth = new DateTime(ServerTimeHelper.CurServerTime * 10000).Month;
        int nId = 0;
        // Enumerable.First throws on an empty table; the null check below only covers a null first
        // entry.
        FB_Ladder dataBase = FB_LadderProvider.Instance.ListData.First();
        if (dataBase == null)
        {
            return null;
        }

        if (nMonth % 2 == 1)
        {
            nId = dataBase.DIdShenQi;
        }
        else
        {
            nId = dataBase.SIdShenQi;
        }

        return FB_ArtifactBaseProvider.Instance.GetDataById(nId);
    }

    /// <summary>
    /// True only when the artifact row exists, the player currently has its unlock mission, and the
    /// artifact is not yet activated; it gates both the go-to button's visibility and the request
    /// itself.
    /// </summary>
    private bool CanGotoCopyScene(int nId)
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (dataBase == null)
        {
            return false;
        }
        if (!GameManager.gameManager.MissionManager.IsHaveMission(dataBase.MissionID))
        {
            return false;
        }

        if (ArtifactData.IsArtifactActivated(nId))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true, and as a side effect opens tip window 249, when the player's attack, defence
    /// or combat power is below the FB_AttributeLess row linked to the current artifact; returns
    /// false when either row is missing.
    /// </summary>
    private bool AttributeLess()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return false;
        }
        Shark.FB_AttributeLess attrLess = FB_AttributeLessProvider.Instance.GetDataById(dataBase.AttributeLessId);
        if (attrLess == null)
        {
            return false;
        }
        RoleAttrData attrData = GameManager.gameManager.PlayerDataPool.AttrData;
        // Attack defaults to physical; a role whose base attribute row has AttackType 1 uses magic
        // attack instead. Defence is always read from PMDefence.
        int attack = attrData.PAttack;
        int defence = attrData.PMDefence;
        long combat = attrData.CombatValue;
        Shark.FB_OccupationBase occupation = FB_OccupationBaseProvider.Instance.GetDataById(attrData.MenPai);
        if (occupation != null)
        {
            Shark.FB_RoleBaseAttr roleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(occupation.RoleBaseId);
            if (roleBaseAttr != null && roleBaseAttr.AttackType == 1)
            {
                attack = attrData.MAttack;
            }
        }
        // Falling short on any one of the three thresholds is enough to block entry.
        if (attack < attrLess.Attack || defence < attrLess.Defence || combat < attrLess.CombatPower)
        {
            UIManager.ShowUI(249, TipEnterCopySceneUILogic.OnOpenUI, GameDefine_Globe.AttrLessCopySceneType.Artifact, CurId, dataBase.AttributeLessId);
            return true;
        }
        return false;
    }

    public void OnTweenEnd()
    {
    }

    /// <summary>
    /// Steps to the previous artifact of the same class in table order: the loop keeps the last
    /// same-class entry with a smaller Id seen before reaching the current one. Example: same-class
    /// Ids in list order 101, 102, 103 with 103 current gives LeftId 102; with 101 current it stays
    /// -1 and nothing happens.
    /// </summary>
    public void OnUnitLeftBtnClick()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        int LeftId = -1;

        List<FB_ArtifactBase> dataList = FB_ArtifactBaseProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; ++i)
        {
            if (dataList[i].Class == dataBase.Class)
            {
                if (dataList[i].Id < dataBase.Id)
                {
                    LeftId = dataList[i].Id;
                }
                if (dataList[i].Id == dataBase.Id)
                {
                    break;
                }
            }
        }
        if (LeftId < 0)
        {
            return;
        }
        // isOpen true keeps the current PanelState for artifacts of classes 1, 2 and 4, so the
        // same tab stays open after switching.
        Init(LeftId, true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// Steps to the next artifact of the same class in table order, after dropping every same-class
    /// entry whose Index is past the ladder start artifact returned by GetLadderBeginData.
    /// </summary>
    public void OnUnitRightBtnClick()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        int RightId = -1;

        Shark.FB_ArtifactBase beginDate = GetLadderBeginData();
        bool IsBegin = false;
        List<FB_ArtifactBase> dataList = new List<FB_ArtifactBase>();
        List<FB_ArtifactBase> LadderdataList = FB_ArtifactBaseProvider.Instance.ListData;
        // Only entries of the start artifact's own class are filtered out; when GetLadderBeginData
        // returns null, every entry is kept.
        for (int i = 0; i < LadderdataList.Count; ++i)
        {
            if (beginDate != null)
            {
                if (beginDate.Class == LadderdataList[i].Class && LadderdataList[i].Index > beginDate.Index)
                {
                    continue;
                }
            }
            dataList.Add(LadderdataList[i]);
        }

        // IsBegin turns true at the current entry, and the next same-class entry after it becomes
        // RightId. Example: filtered list 101, 102, 103 with 102 current gives 103; with 103
        // current it stays -1.
        for (int i = 0; i < dataList.Count; ++i)
        {
            if (dataList[i].Class == dataBase.Class)
            {
                if (dataList[i].Id == dataBase.Id)
                {
                    IsBegin = true;
                    continue;
                }

                if (IsBegin)
                {
                    RightId = dataList[i].Id;
                    break;
                }
            }
        }

        if (RightId < 0)
        {
            return;
        }

        Init(RightId, true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// Shows or hides the arrows from the current artifact's position in ArtifactManager's list for
    /// its class: the left arrow is hidden at index 0 and the right arrow at the last index. An id
    /// missing from the list gives index -1, which hides the left arrow. Init calls this before
    /// InitPanel, whose ResetLeftAndRightBtn sets the same two buttons again.
    /// </summary>
    public void SetArrowState(int curId)
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(curId);
        if (dataBase == null)
        {
            return;
        }
        int index = -1;
        List<int> classArtifactIds = Singleton<ArtifactManager>.Instance.GetArtifactListByClass(dataBase.Class);
        for (int i = 0; i < classArtifactIds.Count; i++)
        {
            if (dataBase.Id == classArtifactIds[i])
            {
                index = i;
                break;
            }
        }

        if (index + 1 >= classArtifactIds.Count)
        {
            RightBtn.SetActive(false);
        }
        bool IsRight = index + 1 >= classArtifactIds.Count;
        bool IsLeft = index <= 0;
        RightBtn.SetActive(!IsRight);
        LeftBtn.SetActive(!IsLeft);
    }

    /// <summary>
    /// Sets the arrows from the provider table, with the same start-artifact filter as
    /// OnUnitRightBtnClick: left appears if any kept same-class Id is smaller than the current one,
    /// right if any is larger. The scan stops once both are found.
    /// </summary>
    private void ResetLeftAndRightBtn()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        bool hasLeft = false;
        bool hasRight = false;
        Shark.FB_ArtifactBase beginData = GetLadderBeginData();
        List<FB_ArtifactBase> dataList = FB_ArtifactBaseProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; ++i)
        {
            if (beginData != null && beginData.Class == dataList[i].Class && dataList[i].Index > beginData.Index)
            {
                continue;
            }
            if (dataList[i].Class == dataBase.Class)
            {
                if (dataList[i].Id < dataBase.Id)
                {
                    hasLeft = true;
                }
                else if (dataList[i].Id > dataBase.Id)
                {
                    hasRight = true;
                }
            }
            if (hasLeft && hasRight)
            {
                break;
            }
        }
        LeftBtn.SetActive(hasLeft);
        RightBtn.SetActive(hasRight);
    }

    /// <summary>
    /// Copy-scene entry: the checks run in order (5-second throttle, CanGotoCopyScene, level limit,
    /// attribute threshold), and only a click that passes all of them sends the request.
    /// </summary>
    public void OnGotoCopySceneBtnClick()
    {
        // The click sound plays even when the request is throttled or refused.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        if (Time.time < ClickTime)
        {
            return;
        }
        if (!CanGotoCopyScene(CurId))
        {
            return;
        }

        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        // Tip 24015 is shown with the required level when the player's level is lower.
        if (dataBase.LevelLimit > GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level)
        {
            MessageTipManager.ShowTips(24015, dataBase.LevelLimit);
            return;
        }
        // AttributeLess has already opened its own tip when it returns true.
        if (AttributeLess())
        {
            return;
        }

        CG_RequestArtifactCopyScene info = new CG_RequestArtifactCopyScene();
        info.ArtifactId = CurId;
        NetworkSystem.Instance.SendMessage(info);

        // Blocks further requests for 5 seconds of game time.
        ClickTime = Time.time + 5f;
    }

    /// <summary>
    /// Switches to the description tab and redraws without level-up effects.
    /// </summary>
    public void OnDescTabBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        PanelState = (int)ArtifactPanelType.Artifactdesc;
        InitPanel();
    }

    /// <summary>
    /// Also registered for Event_ArtifactSwitchLevelUpPanel, so other code can force the level-up
    /// tab.
    /// </summary>
    public void OnLevelUpTabBtnClick()
    {
        PanelState = (int)ArtifactPanelType.Artifactlevelup;
        InitPanel();
    }

    /// <summary>
    /// Asks the server to level up the current artifact. An unowned artifact shows a tip naming its
    /// unlock mission, and CanLevelUp returning false shows tip 11718. The answer arrives as
    /// Event_ArtifactLevelUp and is handled in OnLevelUp.
    /// </summary>
    public void OnLevelUpBtnClick()
    {
        SMDArtifactUnit artifactUnit = ArtifactData.GetArtifactUnitById(CurId);
        if (artifactUnit == null)
        {
            Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
            if (dataBase != null)
            {
                FB_MissionDictionary dic = FB_MissionDictionaryProvider.Instance.GetDataById(dataBase.MissionID);
                if (dic != null)
                {
                    MessageTipManager.ShowTips(11911, dic.MissionName);
                }
            }
            return;
        }
        if (!ArtifactData.CanLevelUp(artifactUnit))
        {
            MessageTipManager.ShowTips(11718);
            return;
        }
        // Saved before sending so that the redraw after the response can compare old and new
        // levels for the effects.
        oldLevel = artifactUnit.Level;
        CG_ArtifactLevelUp_Ask req = new CG_ArtifactLevelUp_Ask();
        req.Id = artifactUnit.Id;
        NetworkSystem.Instance.SendMessage(req);
    }

    /// <summary>
    /// Shows the passive skill tip for a clicked slot; the slot's GameObject name must be the skill
    /// id, as ShowLevelUpPanle sets it, or the click is ignored.
    /// </summary>
    public void OnSkillBtnClick(GameObject go)
    {
        int skillId = -1;
        if (int.TryParse(go.name, out skillId) == false)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Converts the slot's world position into the first UIRoot's local space so the tip can be
        // placed next to it.
        Vector3 p = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, p, skillId);
    }

    /// <summary>
    /// Opens the VIP comparison window and caches the sub-page it should show when it opens.
    /// </summary>
    public void OnGotoVIPBtnClick()
    {
        UIManager.AddCacheUIInfoToUI((int)EGameUIWindow.UI_VIPComparePanel, (int)EVip.Panel_VIPHQDetailPanel);
        UIManager.ShowUI((int)EGameUIWindow.UI_VIPComparePanel);
    }

    /// <summary>
    /// Handler for Event_ArtifactLevelUp; events for other artifacts are ignored. InitPanel(false,
    /// true) keeps the loaded model and turns on the level-up effects.
    /// </summary>
    private void OnLevelUp(int nId)
    {
        if (nId != CurId)
        {
            return;
        }
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        InitPanel(false, true);
    }

    /// <summary>
    /// Registers the four event handlers this window listens to; Awake calls it, and OnDestroy
    /// removes the same four.
    /// </summary>
    public void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ArtifactLevelUp, OnLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetJumpIdForReturn, SetJumpIdForReturn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ArtifactSwitchLevelUpPanel, OnLevelUpTabBtnClick);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ArtifactExpUp, UpdateExpUp);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ArtifactLevelUp, OnLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetJumpIdForReturn, SetJumpIdForReturn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ArtifactSwitchLevelUpPanel, OnLevelUpTabBtnClick);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ArtifactExpUp, UpdateExpUp);

    }

    /// <summary>
    /// Shows artifact nId. isOpen false means the window is being opened: it is shown, and the tab
    /// starts on description, or on level-up if the player owns the unit. isOpen true (arrow
    /// navigation) keeps the tab for classes 1, 2 and 4. Classes 3 and 5 always choose the tab
    /// themselves.
    /// </summary>
    public void Init(int nId, bool isOpen, int classID = -1)
    {
        // Set first, because every method called below reads CurId.
        CurId = nId;
        CurData = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        SetArrowState(nId);
        if (!isOpen)
        {
            PlayerTween(true);
            PanelState = (int)ArtifactPanelType.Artifactdesc;
            if (ArtifactData.GetArtifactUnitById(nId) != null)
            {
                PanelState = (int)ArtifactPanelType.Artifactlevelup;
            }
        }
        // For classes 3 and 5, the tab depends on the weapon level stored at the FB_GodWeaponBase
        // Order: level 0 or a missing row means description, otherwise level-up.
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase != null)
        {
            bShenBingPanel = (dataBase.Class == 3);
            if (bShenBingPanel)
            {
                FB_GodWeaponBase dataBaseShenBing = FB_GodWeaponBaseProvider.Instance.GetDataById(CurId);
                if (dataBaseShenBing == null)
                {
                    PanelState = (int)ArtifactPanelType.Artifactdesc;
                }
                else
                {
                    if (GameManager.gameManager.PlayerDataPool.GodEngineryLvl[dataBaseShenBing.Order] == 0)
                    {
                        PanelState = (int)ArtifactPanelType.Artifactdesc;
                    }
                    else
                    {
                        PanelState = (int)ArtifactPanelType.Artifactlevelup;
                    }
                }
            }

            bZhuShenPanel = (dataBase.Class == 5);
            if (bZhuShenPanel)
            {
                FB_GodWeaponBase dataBaseShenBing = FB_GodWeaponBaseProvider.Instance.GetDataById(CurId);
                if (dataBaseShenBing == null)
                {
                    PanelState = (int)ArtifactPanelType.Artifactdesc;
                }
                else
                {
                    if (GameManager.gameManager.PlayerDataPool.GodEngineryLvl[dataBaseShenBing.Order] == 0)
                    {
                        PanelState = (int)ArtifactPanelType.Artifactdesc;
                    }
                    else
                    {
                        PanelState = (int)ArtifactPanelType.Artifactlevelup;
                    }
                }
            }
        }

        // isFirstOpen true lets InitFakeObj show the model again even when the same model is
        // already loaded.
        InitPanel(true, false);
        IsClock = false;
        // Refreshes the privilege label and button on every Init.
        CheckPrivilege();
        
    }

    /// <summary>
    /// Rebuilds the window for CurId and PanelState. isFirstOpen is passed on to InitFakeObj;
    /// isLevelUp only affects class 1 level-up effects. An artifact without a base row leaves
    /// everything after HideEffect unchanged.
    /// </summary>
    private void InitPanel(bool isFirstOpen = false, bool isLevelUp = false)
    {
        // Runs before the early return, so effects are cleared even when the row is missing.
        HideEffect();

        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }

        UIManager.SetLabel(ArtifactNameLabel, dataBase.Name);

        InitFakeObj(dataBase.FakeobjID, isFirstOpen);

        ResetLeftAndRightBtn();

        // Every panel is closed and the combat display is shown by default; each class branch then
        // opens its panel and hides combat where needed.
        CloseAllPanel();
        m_CombatShow.gameObject.SetActive(true);

        // Class 1 shows the description or level-up panel according to PanelState and always
        // recalculates combat power.
        if (dataBase.Class.Equals((int)ArtifactTypeDefine.ShenQi))
        {
            #region 神器
            if (PanelState.Equals((int)ArtifactPanelType.Artifactdesc))
            {
                ShowDescPanel();
            }
            if (PanelState.Equals((int)ArtifactPanelType.Artifactlevelup))
            {
                ShowLevelUpPanle(isLevelUp);
            }
            UpdateShenQiCombat();
            #endregion
        }
        else if (dataBase.Class.Equals(3))
        {
            #region 神兵
            // isGray is set only when the level-up tab is requested for a weapon whose level is
            // still 0; this can happen when OnLevelUpTabBtnClick forces the tab after Init chose
            // description.
            bool isGray = false;
            if (PanelState.Equals((int)ArtifactPanelType.Artifactlevelup))
            {
                FB_GodWeaponBase dataBaseShenBing = FB_GodWeaponBaseProvider.Instance.GetDataById(CurId);
                if (dataBaseShenBing != null)
                {
                    if (GameManager.gameManager.PlayerDataPool.GodEngineryLvl[dataBaseShenBing.Order] == 0)
                    {
                        isGray = true;
                    }
                }
            }
            ShenBingPanel.SetActive(true);
            // The class 3 logic is initialized once, on the first visit.
            if (!shenBingIntensifyScpt.isInit)
            {
                shenBingIntensifyScpt.ProcessInit(null);
            }
            shenBingIntensifyScpt.InitPanel(CurId, isGray, PanelState);
            #endregion
        }
        else if (dataBase.Class.Equals(2))
        {
            #region 皇权
            // Class 2 always uses the description panel, whatever PanelState is, and hides combat.
            m_CombatShow.gameObject.SetActive(false);
            ShowDescPanel();
            #endregion
        }
        else if (dataBase.Class.Equals(4))
        {
            // Class 4: combat is shown only for an owned unit, computed by ArtifactData from its
            // id and level, and then the ladder panel is drawn.
            SMDArtifactUnit artifactUnit = ArtifactData.GetArtifactUnitById(CurId);
            if (artifactUnit == null)
            {
                m_CombatShow.gameObject.SetActive(false);
            }
            else
            {
                m_CombatShow.gameObject.SetActive(true);
                m_CombatShow.SetCombat(ArtifactData.GetArtifactCombat(artifactUnit.Id, artifactUnit.Level), false, true);
            }
            ShowLadderPanel();
        }
        else if (dataBase.Class.Equals(5))
        {
            bool isGray = false;
            if (PanelState.Equals((int)ArtifactPanelType.Artifactlevelup))
            {
                FB_GodWeaponBase dataBaseShenBing = FB_GodWeaponBaseProvider.Instance.GetDataById(CurId);
                if (dataBaseShenBing != null)
                {
                    if (GameManager.gameManager.PlayerDataPool.GodEngineryLvl[dataBaseShenBing.Order] == 0)
                    {
                        isGray = true;
                    }
                }
            }
            ZhuShenPanel.SetActive(true);
            if (!zhuShenLogic.isInit)
            {
                zhuShenLogic.ProcessInit(null);
            }
            zhuShenLogic.InitPanel(CurId, isGray, PanelState);
        }
        else
        {
            // Any other class falls back to the ladder panel without combat.
            m_CombatShow.gameObject.SetActive(false);
            ShowLadderPanel();
        }
    }

    /// <summary>
    /// Hides every panel, the alternative background and the VIP description, so that the class
    /// branch in InitPanel leaves exactly its own panels active.
    /// </summary>
    private void CloseAllPanel()
    {
        DescPanel.SetActive(false);
        m_shenQiRenZhuPanel.SetActive(false);
        LevelUpPanel.SetActive(false);
        LadderPanel.SetActive(false);
        ShenBingPanel.SetActive(false);
        ZhuShenPanel.SetActive(false);
        m_DescAloneTabBtn.gameObject.SetActive(false);
        m_renZhuBg.SetActive(false);
        BGLVipDesc.SetActive(false);
    }

    private void SetRenZhuPanelGetState(int nId)
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (dataBase == null)
        {
            return;
        }
        int serverLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        string color = ColorManager.ItemQualityColor[(int)EColor.White];
        string getStateText = null;

        if (ArtifactData.IsArtifactActivated(nId))
        {
            m_renZhuArtifactGetState.gameObject.SetActive(false);
            m_renZhuBGLArtifactGetState.gameObject.SetActive(false);
            m_renZhuArtifactActived.gameObject.SetActive(true);
            return;
        }
        else
        {
            m_renZhuArtifactGetState.gameObject.SetActive(true);
            m_renZhuBGLArtifactGetState.gameObject.SetActive(false);
            m_renZhuArtifactActived.gameObject.SetActive(false);

            Shark.FB_ArtifactBase lastData = GetLastArtifact(nId);

            if ((lastData != null) && (lastData.Class == dataBase.Class) && (ArtifactData.IsArtifactActivated(lastData.Id) == false))
            {
                //需要激活上一个神器
                getStateText = StrDictionary.GetClientDictionaryString(11906, lastData.Name);
            }
            else if (dataBase.Class == (int)ArtifactTypeDefine.ShenQi)
            {
                if (CanGotoCopyScene(CurId) && dataBase.LevelLimit <= serverLevel)
                {
                    getStateText = StrDictionary.GetClientDictionaryString(11905);
                    color = ColorManager.ItemQualityColor[(int)EColor.Green];
                }
                else if (lastData == null)
                {
                    FB_MissionBase missData = FB_MissionBaseProvider.Instance.GetDataById(dataBase.MissionID);
                    if (missData != null)
                    {
                        FB_MissionLimit missLimit = FB_MissionLimitProvider.Instance.GetDataById(missData.LimitID);
                        if (missLimit != null)
                        {
                            getStateText = StrDictionary.GetClientDictionaryString(11910, missLimit.LowLevel);
                        }
                    }
                }
                else if (GameManager.gameManager.MissionManager.GetMissionState(lastData.MissionID) == EMission_State.ES_Finish)
                {
                    if (FB_MissionBaseProvider.Instance.GetDataById(lastData.MissionID) != null)
                    {
                        FB_MissionDictionary missDic = FB_MissionDictionaryProvider.Instance.GetDataById(lastData.MissionID);
                        if (missDic != null)
                        {
                            getStateText = StrDictionary.GetClientDictionaryString(11913, missDic.MissionName);
                        }
                    }
                }
                else
                {
                    getStateText = StrDictionary.GetClientDictionaryString(11907, Utils.GetLvlString(dataBase.LevelLimit));
                }
            }
            else if (dataBase.Class == 3)
            {
                FB_FunctionBase dataBaseShenbingLevel = FB_FunctionBaseProvider.Instance.GetDataById((int)EFunctionType.God);
                if (dataBaseShenbingLevel != null)
                {
                    if (dataBaseShenbingLevel.UnlockParam > serverLevel)
                    {
                        getStateText = StrDictionary.GetClientDictionaryString(11909, dataBaseShenbingLevel.UnlockParam);
                    }
                    else
                    {
                        getStateText = StrDictionary.GetClientDictionaryString(11908);
                    }
                }
            }

            StringBuilder sb = MyStrBuilder.Get();

            sb.Append("(");
            sb.Append(getStateText);
            sb.Append(")");
            string state = sb.ToString();
            MyStrBuilder.Recycle(sb);

            if (dataBase.LevelUpType == 2)
            {
                UIManager.SetLabel(m_renZhuBGLArtifactGetState, ChatTool.SetTextColor(color, state));
            }
            else
            {
                UIManager.SetLabel(m_renZhuArtifactGetState, ChatTool.SetTextColor(color, state));
            }
        }
    }

    /// <summary>
    /// Fills the acquisition-status line of the description panel. An activated artifact shows the
    /// activated stamp, which is hidden again for LevelUpType 2 when VIP level is below 4.
    /// Otherwise the status text is picked from the first rule that applies, and the result is
    /// written as "(text)" in white or green.
    /// </summary>
    private void SetGetState(int nId)
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (dataBase == null)
        {
            return;
        }
        int serverLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        string color = ColorManager.ItemQualityColor[(int)EColor.White];
        string getStateText = null;

        if (ArtifactData.IsArtifactActivated(nId))
        {
            ArtifactGetState.gameObject.SetActive(false);
            BGLArtifactGetState.gameObject.SetActive(false);
            ArtifactActived.gameObject.SetActive(true);
            if (dataBase.LevelUpType == 2 && GameManager.gameManager.PlayerDataPool.VipLvl < 4)
            {
                ArtifactActived.gameObject.SetActive(false);
                return;
            }
        }
        else
        {
            ArtifactGetState.gameObject.SetActive(true);
            BGLArtifactGetState.gameObject.SetActive(false);
            ArtifactActived.gameObject.SetActive(false);

            // Previous artifact in ArtifactManager's same-type list, or null when nId is first or
            // not listed.
            Shark.FB_ArtifactBase lastData = GetLastArtifact(nId);

            // First rule: if a previous same-class artifact is not yet activated, the text names
            // it.
            if (lastData != null && lastData.Class == dataBase.Class && ArtifactData.IsArtifactActivated(lastData.Id) == false)
            {
                //需要激活上一个神器
                getStateText = StrDictionary.GetClientDictionaryString(11906, lastData.Name);
            }
            else if (dataBase.Class == (int)ArtifactTypeDefine.ShenQi)
            {
                // Class 1: when the copy scene can be entered and the player meets the level
                // limit, the text becomes string 11905 and is shown in green.
                if (CanGotoCopyScene(CurId) && dataBase.LevelLimit <= serverLevel)
                {
                    getStateText = StrDictionary.GetClientDictionaryString(11905);
                    color = ColorManager.ItemQualityColor[(int)EColor.Green];
                }
                else if (lastData == null)
                {
                    FB_MissionBase missData = FB_MissionBaseProvider.Instance.GetDataById(dataBase.MissionID);
                    if (missData != null)
                    {
                        FB_MissionLimit missLimit = FB_MissionLimitProvider.Instance.GetDataById(missData.LimitID);
                        if (missLimit != null)
                        {
                            getStateText = StrDictionary.GetClientDictionaryString(11910, missLimit.LowLevel);
                        }
                    }
                }
                else if (GameManager.gameManager.MissionManager.GetMissionState(lastData.MissionID) == EMission_State.ES_Finish)
                {
                    if (FB_MissionBaseProvider.Instance.GetDataById(lastData.MissionID) != null)
                    {
                        FB_MissionDictionary missDic = FB_MissionDictionaryProvider.Instance.GetDataById(lastData.MissionID);
                        if (missDic != null)
                        {
                            getStateText = StrDictionary.GetClientDictionaryString(11913, missDic.MissionName);
                        }
                    }
                }
                else
                {
                    getStateText = StrDictionary.GetClientDictionaryString(11907, Utils.GetLvlString(dataBase.LevelLimit));
                }
            }
            else if (dataBase.Class == 3)
            {
                FB_FunctionBase dataBaseShenbingLevel = FB_FunctionBaseProvider.Instance.GetDataById((int)EFunctionType.God);
                if (dataBaseShenbingLevel != null)
                {
                    if (dataBaseShenbingLevel.UnlockParam > serverLevel)
                    {
                        getStateText = StrDictionary.GetClientDictionaryString(11909, dataBaseShenbingLevel.UnlockParam);
                    }
                    else
                    {
                        getStateText = StrDictionary.GetClientDictionaryString(11908);
                    }
                }
            }

            // When no rule produced text, an empty string is used, so that "()" never appears; for
            // text T the label reads "(T)".
            string state = null;
            if (getStateText == null)
            {
                state = string.Empty;
            }
            else
            {
                StringBuilder sb = MyStrBuilder.Get();

                sb.Append("(");
                sb.Append(getStateText);
                sb.Append(")");
                state = sb.ToString();
                MyStrBuilder.Recycle(sb);
            }

            // LevelUpType 2 artifacts write to the BGL panel's status label, and all others to the
            // normal one.
            if (dataBase.LevelUpType == 2)
            {
                UIManager.SetLabel(BGLArtifactGetState, ChatTool.SetTextColor(color, state));
            }
            else
            {
                UIManager.SetLabel(ArtifactGetState, ChatTool.SetTextColor(color, state));
            }
        }
    }

    /// <summary>
    /// Returns the row of the id just before nId in ArtifactManager's same-type list. Example: list
    /// 201, 202, 203 with nId 203 returns the row for 202. It returns null when nId is first, not
    /// in the list, or the list is null.
    /// </summary>
    private Shark.FB_ArtifactBase GetLastArtifact(int nId)
    {
        List<int> sameTypeIds = Singleton<ArtifactManager>.Instance.GetSameTypeArtifactListById(nId);
        Shark.FB_ArtifactBase dataBase = null;
        if (sameTypeIds != null)
        {
            for (int i = 0; i < sameTypeIds.Count; ++i)
            {
                if (nId == sameTypeIds[i])
                {
                    if (i == 0)
                    {
                        dataBase = null;
                    }
                    else
                    {
                        dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(sameTypeIds[i - 1]);
                    }

                    break;
                }
            }
        }
        return dataBase;
    }

    private void ShowShenQiRenZhuDescPanel()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        m_CombatShow.gameObject.SetActive(false);
        LeftBtn.transform.localPosition = m_renZhuLeftV3;
        RightBtn.transform.localPosition = m_renZhuRight;
        FakeObjTexture.transform.localPosition = m_renZhuModelShowV3;
        ArtifactName.transform.localPosition = m_renZhuTitleName;
        m_renZhuBg.SetActive(true);
        m_shenQiRenZhuPanel.SetActive(true);
        UIManager.SetLabel(m_artifactRenZhuTitle, dataBase.Title);
        UIManager.SetLabel(m_artifactRenZhuSubTitle, dataBase.SubTitle);
        UIManager.SetLabel(m_artifactRenZhuDesc, StrDictionary.GetClientDictionaryString(dataBase.DescId));

        if (dataBase.LevelUpType == 2)
        {
            ShowBaGuaLuSkillRenZhuDescPanel();
        }
        else
        {
            ShowNormalSkillRenZhuDescPanel();
        }
        SetRenZhuPanelGetState(CurId);

        m_renZhuGotoCopySceneBtn.SetActive(CanGotoCopyScene(CurId));
    }

    /// <summary>
    /// Fills the description panel: title, subtitle and text, then either the BGL skill panel
    /// (LevelUpType 2) or the normal one, then the status line and the copy-scene button.
    /// </summary>
    private void ShowDescPanel()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        DescPanel.SetActive(true);

        UIManager.SetLabel(ArtifactTitle, dataBase.Title);
        UIManager.SetLabel(ArtifactSubTitle, dataBase.SubTitle);
        UIManager.SetLabel(ArtifactDesc, StrDictionary.GetClientDictionaryString(dataBase.DescId));

        if (dataBase.LevelUpType == 2)
        {
            ShowBaGuaLuSkillDescPanel();
        }
        else
        {
            ShowNormalSkillDescPanel();
        }
        SetGetState(CurId);

        // Runs after the skill panel, so it overrides the false that ShowBaGuaLuSkillDescPanel
        // sets on the same button.
        GotoCopySceneBtn.SetActive(CanGotoCopyScene(CurId));
    }

    private void ShowNormalSkillRenZhuDescPanel()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        m_renZhuSkillDescPanel.SetActive(true);
        m_renZhuSkillDescBaGuaLuPanel.SetActive(false);

        Shark.FB_PassiveSkillBase passiveSkillDataBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(dataBase.GetPassiveSkillList(0));
        if (passiveSkillDataBase == null)
        {
            return;
        }
        UIManager.SetLabel(m_renZhuSkillName, passiveSkillDataBase.Name);
        UIManager.SetSkillIcon(m_renZhuSkillIcon, passiveSkillDataBase.Icon);
        string passiveSkillDesc = UITool.GetPassiveDesc(passiveSkillDataBase);
        UIManager.SetLabel(m_renZhuSkillDesc, passiveSkillDesc);
        UIManager.SetLabel(m_renZhuArtifactGetPath, dataBase.Getpath);
    }
    
    /// <summary>
    /// Click handler of the normal get-path label: finds the FB_ShenQiRenZhuClass row whose
    /// RewardId is CurId and opens the UI_KLDSPanel window with the cached id firstTypeId × 10 + 1
    /// (type 3 gives 31). If no row matches, nothing opens.
    /// </summary>
    private void SwitchNormalShenQiRenZhu(GameObject go)
    {
        List<FB_ShenQiRenZhuClass> classList = FB_ShenQiRenZhuClassProvider.Instance.ListData;
        for (int i = 0; i < classList.Count; ++i)
        {
            FB_ShenQiRenZhuClass data = classList[i];
            if (data.RewardId == CurId)
            {
                int nId = data.GetTypeIdList(0) * 10 + 1;
                UIManager.AddCacheUIInfoToUI((int)EGameUIWindow.UI_KLDSPanel, nId);
                UIManager.ShowUI((int)EGameUIWindow.UI_KLDSPanel);
                break;
            }
        }
    }

    /// <summary>
    /// Click handler of the BGL get-path label; it always opens UI_KLDSPanel with the fixed cached
    /// id 5011.
    /// </summary>
    private void SwitchBaGuaLuShenQiRenZhu(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI((int)EGameUIWindow.UI_KLDSPanel, 5011);
        UIManager.ShowUI((int)EGameUIWindow.UI_KLDSPanel);
    }

    /// <summary>
    /// Fills the normal skill panel from the artifact's first passive skill; if that skill row is
    /// missing, the panel stays visible but its labels keep their previous text.
    /// </summary>
    private void ShowNormalSkillDescPanel()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        SkillDescPanel.SetActive(true);
        SkillDescBaGuaLuPanel.SetActive(false);
        BGLVipDesc.SetActive(false);

        Shark.FB_PassiveSkillBase passiveSkillDataBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(dataBase.GetPassiveSkillList(0));
        if (passiveSkillDataBase == null)
        {
            return;
        }
        UIManager.SetLabel(SkillName, passiveSkillDataBase.Name);
        UIManager.SetSkillIcon(SkillIcon, passiveSkillDataBase.Icon);
        string passiveSkillDesc = UITool.GetPassiveDesc(passiveSkillDataBase);
        UIManager.SetLabel(SkillDesc, passiveSkillDesc);
        UIManager.SetLabel(ArtifactGetPath, dataBase.Getpath);
        // Plain assignment replaces the handler, so redrawing never stacks duplicate click
        // callbacks.
        UIEventListener.Get(ArtifactGetPath.gameObject).onClick = SwitchNormalShenQiRenZhu;
    }

    private void ShowBaGuaLuSkillRenZhuDescPanel()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        m_renZhuSkillDescPanel.SetActive(false);
        m_renZhuSkillDescBaGuaLuPanel.SetActive(true);
        Shark.FB_PassiveSkillBase passiveSkillDataBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(dataBase.GetPassiveSkillList(0));
        if (passiveSkillDataBase == null)
        {
            return;
        }
        UIManager.SetLabel(m_renZhuSkillName, passiveSkillDataBase.Name);
        UIManager.SetSkillIcon(m_renZhuSkillIcon, passiveSkillDataBase.Icon);
        string passiveSkillDesc = UITool.GetPassiveDesc(passiveSkillDataBase);
        UIManager.SetLabel(m_renZhuBGLSkillDesc, passiveSkillDesc);
        UIManager.SetLabel(m_renZhuBGLArtifactGetPath, dataBase.Getpath);

        int level = 0;
        long exp = 0;
        SMDArtifactUnit artifactUnit = ArtifactData.GetArtifactUnitById(CurId);
        if (artifactUnit != null)
        {
            level = artifactUnit.Level;
            exp = artifactUnit.Exp;
        }

        bool isActived = ArtifactData.IsArtifactActivated(CurId);
        bool isLockVip = (GameManager.gameManager.PlayerDataPool.VipLvl < 4);

        StringBuilder strB;

        UIManager.SetLabel(m_renZhuBGLLevel, level.ToString());
        Shark.FB_ArtifactBaseLevelUpSpecial dataBaseSpecialLvUp = FB_ArtifactBaseLevelUpSpecialProvider.Instance.GetDataById(CurId * 10000 + level);
        if (dataBaseSpecialLvUp == null)
        {
            return;
        }
        Shark.FB_ArtifactBaseLevelUpSpecial dataBaseSpecialLvUpNext = FB_ArtifactBaseLevelUpSpecialProvider.Instance.GetDataById(dataBaseSpecialLvUp.Id + 1);
        bool isMaxLevel = (dataBaseSpecialLvUpNext == null);

        float expProgress = exp / (float)dataBaseSpecialLvUp.Exp;
        m_renZhuBGLExp.Set(expProgress);
        if (isMaxLevel)
        {
            m_renZhuBGLExp.Set(1f);
        }
        m_renZhuBGLExpEffect.transform.localPosition = new Vector3(m_renZhuBGLCurExp.minWidth + (m_renZhuBGLCurExp.width - m_renZhuBGLCurExp.minWidth) * expProgress, 0, 0);
        m_renZhuBGLExpEffect.SetActive(expProgress > float.Epsilon);
        strB = MyStrBuilder.Get();
        strB.Append("[FBFFFF]");
        strB.Append(Utils.GetHpString(exp));
        strB.Append("[B8D7FF]");
        strB.Append("/");
        strB.Append(Utils.GetHpString(dataBaseSpecialLvUp.Exp));
        string expText = strB.ToString();
        MyStrBuilder.Recycle(strB);
        UIManager.SetLabel(m_renZhuBGLExpLabel, expText);
        m_renZhuBGLExpLabel.gameObject.SetActive(!isMaxLevel && !isLockVip);

        UIManager.SetLabel(m_renZhuBGLCurAttrValue, dataBaseSpecialLvUp.GetAttrValueList(0).ToString());
        m_renZhuBGLNextAttrValue.gameObject.SetActive(!isMaxLevel);
        if (!isMaxLevel)
        {
            strB = MyStrBuilder.Get();
            strB.Append("+");
            strB.Append(dataBaseSpecialLvUpNext.GetAttrValueList(0) - dataBaseSpecialLvUp.GetAttrValueList(0));
            expText = strB.ToString();
            MyStrBuilder.Recycle(strB);
            UIManager.SetLabel(m_renZhuBGLNextAttrValue, expText);
        }
        UIManager.SetLabel(m_renZhuBGLDesc, StrDictionary.GetClientDictionaryString(11914));


        m_renZhuBGLUnActiveLabel.gameObject.SetActive(isActived && isLockVip);
        m_renZhuBGLUnActiveDesc.gameObject.SetActive(isActived && isLockVip);
        m_renZhuAddVipBtn.gameObject.SetActive(isActived && isLockVip);
        if (isActived && isLockVip)
        {
            UIManager.SetLabel(m_renZhuBGLUnActiveDesc, StrDictionary.GetClientDictionaryString(11915));
        }
        m_renZhuGotoCopySceneBtn.SetActive(false);
    }

    /// <summary>
    /// Fills the experience-bar skill panel: skill info, then level, experience bar, current and
    /// next attribute value, and the VIP notice; a missing skill or level row stops the fill at
    /// that point.
    /// </summary>
    private void ShowBaGuaLuSkillDescPanel()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        SkillDescPanel.SetActive(false);
        SkillDescBaGuaLuPanel.SetActive(true);
        BGLVipDesc.SetActive(true);

        Shark.FB_PassiveSkillBase passiveSkillDataBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(dataBase.GetPassiveSkillList(0));
        if (passiveSkillDataBase == null)
        {
            return;
        }
        UIManager.SetLabel(SkillName, passiveSkillDataBase.Name);
        UIManager.SetSkillIcon(SkillIcon, passiveSkillDataBase.Icon);
        string passiveSkillDesc = UITool.GetPassiveDesc(passiveSkillDataBase);
        UIManager.SetLabel(BGLSkillDesc, passiveSkillDesc);
        UIManager.SetLabel(BGLArtifactGetPath, dataBase.Getpath);
        UIEventListener.Get(BGLArtifactGetPath.gameObject).onClick = SwitchBaGuaLuShenQiRenZhu;

        // An unowned artifact is shown at level 0 with 0 experience.
        int level = 0;
        long exp = 0;
        SMDArtifactUnit artifactUnit = ArtifactData.GetArtifactUnitById(CurId);
        if (artifactUnit != null)
        {
            level = artifactUnit.Level;
            exp = artifactUnit.Exp;
        }

        bool isActived = ArtifactData.IsArtifactActivated(CurId);
        // VIP levels below 4 count as locked for this panel.
        bool isLockVip = (GameManager.gameManager.PlayerDataPool.VipLvl < 4);

        StringBuilder strB;

        UIManager.SetLabel(BGLLevel, level.ToString());
        // Rows are keyed id × 10000 + level and the next level's row is Id + 1; for example,
        // artifact 35 at level 2 reads 350002 and checks 350003. A missing next row means max
        // level.
        Shark.FB_ArtifactBaseLevelUpSpecial dataBaseSpecialLvUp = FB_ArtifactBaseLevelUpSpecialProvider.Instance.GetDataById(CurId * 10000 + level);
        if (dataBaseSpecialLvUp == null)
        {
            return;
        }
        Shark.FB_ArtifactBaseLevelUpSpecial dataBaseSpecialLvUpNext = FB_ArtifactBaseLevelUpSpecialProvider.Instance.GetDataById(dataBaseSpecialLvUp.Id + 1);
        bool isMaxLevel = (dataBaseSpecialLvUpNext == null);

        // Fill fraction is current experience over the row's Exp: 300 of 1200 gives 0.25. At max
        // level the bar is forced full, but the edge effect below still uses the raw fraction.
        float expProgress = exp / (float)dataBaseSpecialLvUp.Exp;
        BGLExp.Set(expProgress);
        if (isMaxLevel)
        {
            BGLExp.Set(1f);
        }
        // The edge effect sits at minWidth + (width − minWidth) × fraction: with minWidth 10,
        // width 210 and 0.25, that gives x = 60.
        BGLExpEffect.transform.localPosition = new Vector3(BGLCurExp.minWidth + (BGLCurExp.width - BGLCurExp.minWidth) * expProgress, 0, 0);
        // At zero progress the edge effect is hidden.
        BGLExpEffect.SetActive(expProgress > float.Epsilon);
        // The text reads "current/needed", with the two parts in different colours, both formatted
        // by Utils.GetHpString.
        strB = MyStrBuilder.Get();
        strB.Append("[FBFFFF]");
        strB.Append(Utils.GetHpString(exp));
        strB.Append("[B8D7FF]");
        strB.Append("/");
        strB.Append(Utils.GetHpString(dataBaseSpecialLvUp.Exp));
        string expText = strB.ToString();
        MyStrBuilder.Recycle(strB);
        UIManager.SetLabel(BGLExpLabel, expText);
        // The experience text is hidden at max level and when VIP is locked.
        BGLExpLabel.gameObject.SetActive(!isMaxLevel && !isLockVip);

        // Only attribute slot 0 is shown; the next value is displayed as a gain, so 120 now and
        // 150 next shows "+30".
        UIManager.SetLabel(BGLCurAttrValue, dataBaseSpecialLvUp.GetAttrValueList(0).ToString());
        BGLNextAttrValue.gameObject.SetActive(!isMaxLevel);
        if (!isMaxLevel)
        {
            strB = MyStrBuilder.Get();
            strB.Append("+");
            strB.Append(dataBaseSpecialLvUpNext.GetAttrValueList(0) - dataBaseSpecialLvUp.GetAttrValueList(0));
            expText = strB.ToString();
            MyStrBuilder.Recycle(strB);
            UIManager.SetLabel(BGLNextAttrValue, expText);
        }
        UIManager.SetLabel(BGLDesc, StrDictionary.GetClientDictionaryString(11914));


        // The not-active notice and the VIP button appear only for an activated artifact while VIP
        // is locked.
        BGLUnActiveLabel.gameObject.SetActive(isActived && isLockVip);
        BGLUnActiveDesc.gameObject.SetActive(isActived && isLockVip);
        BGLAddVipBtn.gameObject.SetActive(isActived && isLockVip);
        if (isActived && isLockVip)
        {
            UIManager.SetLabel(BGLUnActiveDesc, StrDictionary.GetClientDictionaryString(11915));
        }
        GotoCopySceneBtn.SetActive(false);
    }

    /// <summary>
    /// Draws the class 1 level-up panel: titles and buttons for a plain level-up or for one that
    /// unlocks a skill, attribute rows with their next-level gains, cost item, skill slots with
    /// lock or progress state, and, when isLevelUp is true, the effects for what just changed.
    /// </summary>
    private void ShowLevelUpPanle(bool isLevelUp)
    {
        // The panel is opened before the class check, so other classes get an opened but unfilled
        // panel.
        LevelUpPanel.SetActive(true);
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null || dataBase.Class != (int)ArtifactTypeDefine.ShenQi)
        {
            return;
        }

        // An unowned artifact is previewed at level 1, and UnLockTitle marks it as not yet
        // obtained.
        int level = 1;
        SMDArtifactUnit artifactUnit = ArtifactData.GetArtifactUnitById(CurId);
        if (artifactUnit != null)
        {
            level = artifactUnit.Level;
        }

        LevelUpTitle.SetActive(false);
        UnLockTitle.SetActive(artifactUnit == null);
        GrowUpTitle.SetActive(false);

        // Same id × 1000 + level key as UpdateShenQiCombat; key + 1 is the next level, and when
        // that row is missing the artifact is at max level.
        int key = CurId * 1000 + level;
        Shark.FB_ArtifactBaseLevelUp dataBaseLvUp = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(key);
        if (dataBaseLvUp == null)
        {
            return;
        }
        Shark.FB_ArtifactBaseLevelUp dataBaseLvUpNext = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(key + 1);
        bool bMaxLevel = (dataBaseLvUpNext == null);

        // Plain level-up defaults; the branch below switches to the skill-unlock version when
        // needed.
        UnLockSkillDesc.gameObject.SetActive(false);
        LevelUpBtn.SetActive(true);
        GrowUpBtn.SetActive(false);
        LevelUpItemTitle.SetActive(true);
        GrowUpItemTitle.SetActive(false);

        bool IsSkillLevelUp = false;
        if (bMaxLevel == false)
        {
            // The next level unlocks a skill when level + 1 appears in LevelConditionList: at
            // level 9 with conditions 10, 20, 30, this is true.
            for (int i = 0; i < dataBase.LevelConditionListLength; i++)
            {
                if (dataBase.GetLevelConditionList(i) == (level + 1))
                {
                    IsSkillLevelUp = true;
                    break;
                }
            }
            UnLockSkillDesc.gameObject.SetActive(IsSkillLevelUp);

            LevelUpBtn.SetActive(!IsSkillLevelUp);
            GrowUpBtn.SetActive(IsSkillLevelUp);

            GrowUpTitle.SetActive(IsSkillLevelUp);
            LevelUpTitle.SetActive(!IsSkillLevelUp & (artifactUnit != null));

            LevelUpItemTitle.SetActive(!IsSkillLevelUp);
            GrowUpItemTitle.SetActive(IsSkillLevelUp);
        }
        else
        {
            // At max level only LevelUpTitle is shown; both buttons are hidden later through
            // ButtonGo.
            LevelUpTitle.SetActive(true);
        }
        if (IsSkillLevelUp)
        {
            // Each arrow tween is started and then reset to its beginning, so it replays from its
            // start point.
            for (int i = 0; i < ArrowList.Length; i++)
            {
                ArrowList[i].PlayForward();
                ArrowList[i].ResetToBeginning();
            }
        }
        UIManager.SetLabel(LevelLabel, level.ToString());
        NextLevel.gameObject.SetActive(!bMaxLevel);
        if (!bMaxLevel)
        {
            UIManager.SetLabel(NextLevel, string.Format("{0}", (level + 1).ToString()));
        }

        // attrIndex counts filled rows; the loop after the effects hides rows from attrIndex
        // onward.
        int attrIndex = 0;
        for (int i = 0; i < AttrList.Length; i++)
        {
            AttrList[i].gameObject.SetActive(true);
            if (i >= dataBaseLvUp.AttrIdListLength)
            {
                continue;
            }
            int attrId = dataBaseLvUp.GetAttrIdList(i);
            if (attrId < 0)
            {
                continue;
            }

            int value = dataBaseLvUp.GetAttrValueList(i);
            int nextValue = 0;
            if (!bMaxLevel)
            {
                // The Next label shows the gain to the next level: 100 now and 130 next shows 30,
                // and it is shown only when the gain is positive.
                nextValue = dataBaseLvUpNext.GetAttrValueList(i) - value;
            }

            ++attrIndex;
            Transform child;
            child = AttrList[i].Find("Attr");
            if (child != null)
            {
                UILabel attrNameLabel = child.GetComponent<UILabel>();
                UIManager.SetLabel(attrNameLabel, UIManager.GetAttrNameById(attrId));
                UITool.AdjustLabelXSpace(attrNameLabel, "：");
            }
            child = AttrList[i].Find("Value");
            if (child != null)
            {
                UIManager.SetLabel(child.GetComponent<UILabel>(), UIManager.GetAttrValueTxt(value, (EPropertyType)attrId).Trim());
            }
            child = AttrList[i].Find("Next");
            if (child != null)
            {
                child.gameObject.SetActive(!bMaxLevel && nextValue > 0);

                if (!bMaxLevel && nextValue > 0)
                {
                    UIManager.SetLabel(child.GetComponent<UILabel>(), UIManager.GetAttrValueStringIncOrDel(nextValue, (EPropertyType)attrId).Trim());
                }
            }
        }
        // Effects play only on a redraw caused by a level-up and only below max level; the row for
        // oldLevel provides the values to compare against.
        if (isLevelUp && !bMaxLevel)
        {
            Shark.FB_ArtifactBaseLevelUp LevelUp = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(CurId * 1000 + oldLevel);
            if (LevelUp != null)
            {
                for (int i = 0; i < AttrEffectParent.Length; i++)
                {
                    // Effect 0 plays on every level-up. Effect i plays when attribute i-1 grew, so
                    // attribute 0 going from 100 to 120 plays effect 1.
                    if (i == 0)
                    {
                        AttrEffectParent[i].SetActive(false);
                        AttrEffectParent[i].SetActive(true);
                    }
                    else
                    {
                        int TemporaryValue = LevelUp.GetAttrValueList(i - 1);
                        int value = dataBaseLvUp.GetAttrValueList(i - 1);
                        int nextValue = 0;
                        nextValue = value - TemporaryValue;
                        if (nextValue > 0)
                        {
                            AttrEffectParent[i].SetActive(false);
                            AttrEffectParent[i].SetActive(true);
                        }
                    }
                }
                // Turned off and then on again so that the effect replays even if it was still
                // active.
                DelItemEffectParent.SetActive(false);
                DelItemEffectParent.SetActive(true);

                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_dengjitisheng_01_02", LevelUpEffectParent, 0, "artifact_LevelUpEffect");
            }
        }
        for (int i = attrIndex; i < AttrList.Length; i++)
        {
            AttrList[i].gameObject.SetActive(false);
        }

        // At max level the MAX marker replaces the button area, and the cost item is not updated.
        MaxLevel.SetActive(bMaxLevel);
        ButtonGo.SetActive(!bMaxLevel);
        if (!bMaxLevel)
        {
            // Reuses the item object the control already holds, cleans it, and sets the cost item
            // id with the player's owned count; the needed count comes from the level row.
            int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataBaseLvUp.CostItemId);
            CItem item = (ItemCtrl.Item != null) ? ItemCtrl.Item : new CItem();
            item.CleanUp();
            item.ItemId = dataBaseLvUp.CostItemId;
            item.ItemCount = itemCount;
            ItemCtrl.SetNeedCount(dataBaseLvUp.CostItemCount);
            ItemCtrl.ChangeItem(item, m_ArtifactItemCtrlBitNum);
            ItemCtrl.SetBtnOnClickNoneBtn();
        }

        FB_PassiveSkillBase skillDataBase;
        // The first passive skill slot is always filled; its name becomes the skill id for the
        // click handler.
        skillDataBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(dataBase.GetPassiveSkillList(0));
        if (skillDataBase != null)
        {
            FirstSkill.name = skillDataBase.ID.ToString();
            Transform child = FirstSkill.Find("Icon");
            if (child != null)
            {
                UIManager.SetSkillIcon(child.GetComponent<UISprite>(), skillDataBase.Icon);
            }
            child = FirstSkill.Find("FirstLock");
            if (child != null)
            {
                // The lock on the first skill is shown only while the artifact is unowned.
                child.gameObject.SetActive(artifactUnit == null);
                Transform child1 = child.Find("Level");
                if (child1 != null)
                {
                    StringBuilder strB = MyStrBuilder.Get();
                    strB.Append("1");
                    strB.Append(m_Ji);
                    string ji = strB.ToString();
                    MyStrBuilder.Recycle(strB);
                    UIManager.SetLabel(child1.GetComponent<UILabel>(), ji);
                }
            }
            child = FirstSkill.Find("Lock2");
            if (child != null)
            {
                child.gameObject.SetActive(false);
            }
        }

        // For an owned artifact, only the first still-locked skill gets the progress ring (Lock2);
        // locked skills after it show the plain lock. HaveLight turns false once that ring has
        // been given out.
        bool HaveLight = true;//判断显示锁无高亮
        for (int i = 0; i < SkillList.Length; i++)
        {
            // Stops at the end of the table's skill list, so slots beyond it keep what they showed
            // before.
            if (i >= dataBase.LevelAddPassiveSkillListLength)
            {
                break;
            }
            int passiveSKillId = dataBase.GetLevelAddPassiveSkillList(i);

            SkillList[i].name = passiveSKillId.ToString();
            skillDataBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(passiveSKillId);
            if (skillDataBase != null)
            {
                Transform child = SkillList[i].Find("Icon");
                if (child != null)
                {
                    UIManager.SetSkillIcon(child.GetComponent<UISprite>(), skillDataBase.Icon);
                }
                child = SkillList[i].Find("Lock");
                if (child != null)
                {
                    //已解锁的神器，第一个是必定解锁的，所以这样判断
                    //未解锁的锁则全部显示
                    if (artifactUnit != null)
                    {
                        // For an owned artifact, the plain lock appears on skills still above the
                        // level once a progress ring has been placed; an unowned artifact locks
                        // every slot.
                        child.gameObject.SetActive(level < dataBase.GetLevelConditionList(i) && !HaveLight);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                    }
                    Transform child1 = child.Find("Level");
                    if (child1 != null)
                    {
                        UIManager.SetLabel(child1.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(1672035, dataBase.GetLevelConditionList(i)));
                    }
                }
                child = SkillList[i].Find("Lock2");
                if (child != null)
                {
                    // A skill whose condition level has been reached shows neither the ring nor,
                    // for owned artifacts, the lock.
                    if (level >= dataBase.GetLevelConditionList(i))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (artifactUnit != null)
                        {
                            child.gameObject.SetActive(HaveLight);
                            HaveLight = false;
                        }
                        else
                        {
                            child.gameObject.SetActive(false);
                        }
                    }
                    if (child.gameObject.activeSelf)
                    {
                        if (isLevelUp)
                        {
                            SkillEffectList[i].gameObject.SetActive(false);
                            SkillEffectList[i].gameObject.SetActive(true);
                        }
                        // Progress toward the skill runs from level 1 to the condition level:
                        // level 5 with condition 11 gives 4/10 = 0.4, so the ring fill is 0.6 and
                        // the label reads "40%".
                        float ratio = (level - 1) / (float)(dataBase.GetLevelConditionList(i) - 1);
                        child.GetComponent<UISprite>().fillAmount = 1 - ratio;
                        Transform child1 = child.Find("Label");
                        if (child1 != null)
                        {
                            StringBuilder strB = MyStrBuilder.Get();
                            strB.Append((int)(ratio * 100));
                            strB.Append("%");
                            string txt = strB.ToString();
                            MyStrBuilder.Recycle(strB);
                            UIManager.SetLabel(child1.GetComponent<UILabel>(), txt);
                        }
                        child1 = child.Find("Level");
                        if (child1 != null)
                        {
                            UIManager.SetLabel(child1.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(1672035, dataBase.GetLevelConditionList(i)));
                        }
                    }
                }
                // When this redraw moved the level exactly onto a skill's condition level, the
                // unlock flash moves to that slot and replays.
                if (isLevelUp && level != oldLevel && level == dataBase.GetLevelConditionList(i))
                {
                    SkillUnLockEffectParent.transform.localPosition = SkillList[i].transform.localPosition;
                    SkillUnLockEffectParent.SetActive(false);
                    SkillUnLockEffectParent.SetActive(true);
                }

            }
        }
        // An unowned artifact never shows the red point; otherwise ArtifactData decides.
        bool show = (artifactUnit == null) ? false : ArtifactData.CanShowRedPoint(artifactUnit.Id);
        SetLeftBtnRedPoint(show);
    }

    /// <summary>
    /// Both buttons' red points always share the same state.
    /// </summary>
    private void SetLeftBtnRedPoint(bool show)
    {
        LevelUpRedPoint.SetActive(show);
        GrowUpRedPoint.SetActive(show);
    }
    
    public void PlayRightPanelTween()
    {
        UIAnimationUtil.Animation_6(m_RightPanel, 280, 0.3f);
    }

    private void ClosePanel()
    {
        IsClock = false;
        this.gameObject.SetActive(false);
        shenBingIntensifyScpt.SetRootObjActive(false);
    }

    /// <summary>
    /// Shows or hides the window root, the model texture and the class 3 panel's root together, and
    /// sets IsClock.
    /// </summary>
    public void PlayerTween(bool bShow)
    {
        IsClock = true;
        this.gameObject.SetActive(bShow);
        FakeObjTexture.gameObject.SetActive(bShow);
        shenBingIntensifyScpt.SetRootObjActive(bShow);
    }

    /// <summary>
    /// Created on first use and reused for every artifact afterwards; it holds the currently loaded
    /// model.
    /// </summary>
    private FakeObject FakeObj;

    /// <summary>
    /// Loads a new model only when the id differs from the one loaded; the same model is shown
    /// again only when isFirstOpen is true, and otherwise it is left as it is.
    /// </summary>
    private void InitFakeObj(int nId, bool isFirstOpen)
    {
        if (FakeObj == null)
        {
            FakeObj = new FakeObject();
        }
        if ((FakeObj.FakeObjectById == null) ||
            FakeObj.FakeObjectById.Id != nId)
        {
            // LoadFakeObjOver runs once loading finishes and applies the gray state to the new
            // model.
            FakeObj.initFakeObject(nId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, LoadFakeObjOver);
        }
        else if ((FakeObj.FakeObjectById != null) && isFirstOpen)
        {
            FakeObj.ShowFakeObj();
        }
    }

    /// <summary>
    /// Load callback: passes the loaded model to SetObj, which caches its renderer and effects.
    /// </summary>
    void LoadFakeObjOver(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        SetObj(FakeObj.FakeObjModel);
    }

    public void HideFakeObj(bool bDestroy)
    {
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(bDestroy);
        }
    }

    //通过跳转
    private void SetJumpIdForReturn()
    {
        Singleton<ArtifactManager>.Instance.JumpIdForReturn = CurId;
    }

    //对象模型处理
    private SkinnedMeshRenderer m_Renderer;
    private EffectSettingCollection[] Effectlist;
    private bool bGrayState;
    /// <summary>
    /// Caches the model's first skinned renderer and all effect collections, including inactive
    /// ones, then runs UpdateExpUp for artifacts that have a god weapon row so the gray state
    /// matches the data.
    /// </summary>
    private void SetObj(GameObject go)
    {
        // Unity's overloaded bool check also rejects a destroyed GameObject.
        if (!go)
            return;
        m_Renderer = go.GetComponentInChildren<SkinnedMeshRenderer>(true);
        Effectlist = go.GetComponentsInChildren<EffectSettingCollection>(true);
        FB_GodWeaponBase dataBase = FB_GodWeaponBaseProvider.Instance.GetDataById(CurId);
        if (dataBase != null)
        {
            UpdateExpUp(dataBase.Order);
        }
    }

    /// <summary>
    /// Sets the gray shader properties on every material of the cached renderer (range 1 plus value
    /// when gray, range 0 otherwise) and hides the effect objects while gray, showing them again
    /// when not.
    /// </summary>
    private void SetGray(bool bGray, float value = 0)
    {
        if (m_Renderer != null)
        {
            for (int i = 0; i < m_Renderer.materials.Length; i++)
            {
                if (!bGray)
                {
                    m_Renderer.materials[i].SetFloat(ShaderProp.GrayRange, 0);
                }
                else
                {
                    m_Renderer.materials[i].SetFloat(ShaderProp.GrayRange, 1);
                    m_Renderer.materials[i].SetFloat(ShaderProp.GrayValue, value);
                }
            }
        }
        if (Effectlist != null)
        {
            for (int i = 0; i < Effectlist.Length; ++i)
            {
                // Only effects whose active state is wrong are toggled, so each call avoids
                // needless SetActive calls.
                if (Effectlist[i].gameObject.activeSelf == bGray)
                {
                    Effectlist[i].gameObject.SetActive(!bGray);
                }
            }
        }
    }

    /// <summary>
    /// Returns an activated weapon to its normal look by loading the model again without a callback
    /// and clearing the cached renderer and effects, so later SetGray calls do nothing until
    /// another load goes through SetObj.
    /// </summary>
    private void GrayToCommon()
    {
        Shark.FB_ArtifactBase dataBase = FB_ArtifactBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        FakeObj.initFakeObject(dataBase.FakeobjID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null);
        m_Renderer = null;
        Effectlist = null;
    }

    /// <summary>
    /// Handler for Event_ArtifactExpUp and the post-load step of SetObj: it acts only when nOrder
    /// matches the current weapon's Order. An activated weapon is restored if it was gray; an
    /// unactivated one is grayed by its remaining progress.
    /// </summary>
    private void UpdateExpUp(int nOrder)
    {
        FB_GodWeaponBase dataBase = FB_GodWeaponBaseProvider.Instance.GetDataById(CurId);
        if (dataBase == null)
        {
            return;
        }
        if (dataBase.Order != nOrder)
        {
            return;
        }

        //已激活
        if (GameManager.gameManager.PlayerDataPool.m_GodEngineryLvl[nOrder] > 0)
        {
            if (bGrayState)
            {
                GrayToCommon();
                bGrayState = false;
            }
        }
        else//未激活
        {
            FB_GodWeaponLevel dataBaseLevel = FB_GodWeaponLevelProvider.Instance.GetDataById(CurId * 10000);
            // Uses the level-0 row (id × 10000): with Exp 1000 and current experience 250, the
            // gray value is 750 / 1000 = 0.75.
            float CurProgress = (dataBaseLevel.Exp - GameManager.gameManager.PlayerDataPool.GodEngineryExp[nOrder]) / (float)dataBaseLevel.Exp;
            SetGray(true, CurProgress);
            bGrayState = true;
        }
    }
    /// <summary>
    /// Updates the privilege label and button: it uses the first FB_IapGift2 row of type
    /// SpiritWquanCard that the enumeration returns and that gift's first RMB row, and returns
    /// early if either is missing.
    /// </summary>
    private void CheckPrivilege()
    {
        Shark.FB_IapGift2 dataBase = null;
        foreach (KeyValuePair<int, Shark.FB_IapGift2> kvp in FB_IapGift2Provider.Instance.GetData())
        {
            if (kvp.Value.Type == (int)Games.GlobeDefine.IapTypeDefine.SpiritWquanCard)
            {
                dataBase = kvp.Value;
                break;
            }
        }
        if (dataBase == null)
        {
            return;
        }

        Shark.FB_RMB RmbData = FB_RMBProvider.Instance.GetDataById(dataBase.GetRmbIdList(0));
        if (RmbData == null)
        {
            return;
        }
        // A positive mission data value selects string 40000032 for the label, otherwise 40000031.
        int missId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)RmbData.MDId);
        m_PrivilegeStateLabel.text = missId > 0 ? StrDictionary.GetClientDictionaryString(40000032) : StrDictionary.GetClientDictionaryString(40000031);
        //全服等级控制
        int serverLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
        // The button shows only while the server level lies within the gift's first two world
        // levels, inclusive: range 50 to 80 with server level 60 shows it.
        bool show = serverLevel >= dataBase.GetWorldLvList(0) && serverLevel <= dataBase.GetWorldLvList(1);
        GetAttrList().m_lstUIButton[(int)EArtifactButton.PrivilegeBtn].gameObject.SetActive(show); 

    }

    /// <summary>
    /// Opens the recharge window and caches the privilege page it should show.
    /// </summary>
    private void OnClickPrivilege()
    {
        UIManager.AddCacheUIInfoToUI((int)EGameUIWindow.UI_IAPReChargePanel, (int)EIap.ShenQiRenZhuPrivilege);
        UIManager.ShowUI((int)EGameUIWindow.UI_IAPReChargePanel);

    }
}
