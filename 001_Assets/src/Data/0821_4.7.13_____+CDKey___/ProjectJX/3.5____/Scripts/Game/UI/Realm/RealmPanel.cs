/*
 * Drives the realm screen: it shows the player's current and next big level, the two attribute
 * bonuses and their gains, a combat-power figure, the promotion material, the target count for the
 * current section, and a 3D preview of the player with a level-dependent effect. Awake builds the
 * preview object, binds widgets from the attribute list, reads RealmData, and then draws
 * everything through UpdateLevel. While the panel is enabled, UpdateLevel, UpdateCostItem,
 * UpdatePromoteLevelLimit and ShowRedPoint also run from CEventManager events. Clicking promote
 * checks the section targets, a mission flag and the backpack before sending CG_RealmPromote_Ask.
 * The result comes back as an Event_UpdateRealmLevel that redraws the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Games.GlobeDefine;
using Games.FakeObject;
using Shark;

/// <summary>
/// Panel component. Every widget reference is filled by InitInspector from fixed indices of the
/// attribute list, so the prefab's list order must match those indices.
/// </summary>
public class RealmPanel : ComponentBase
{
    private GameObject m_promoteBtn;
    private GameObject m_topLevelFlag;
    private GameObject m_topLevelFlag2;
    private GameObject m_ItemBg;

    private GameObject m_materialContainer = null;
    private UIItemCtrl m_materialItemCtrl;

    private UITexture[] m_curBigLevelSprites = null;
    private UISprite m_curBigLevelSprite = null;
    private UILabel m_curBigLevelName = null;
    private UILabel m_showBigLevelName = null;
    private UISprite m_nextBigLevelSprite = null;
    private UILabel m_nextBigLevelName = null;

    private GameObject m_prmoteEffectContainer;
    private GameObject m_redPointPrite;
    private UILabel m_promoteBtnLabel;

    private UILabel m_propertyNameLabel_0 = null;
    private UILabel m_propertyNameLabel_1 = null;
    private UILabel m_propertyValueLabel_1 = null;
    private UILabel m_propertyNameLabel_2 = null;
    private UILabel m_propertyValueLabel_2 = null;

    private CombatShow m_combat = null;

    private UILabel m_nextPropertyValueLabel_1 = null;
    private UILabel m_nextPropertyValueLabel_2 = null;

    private UILabel m_targetName = null;
    private UILabel m_targetLabel = null;

    private GameObject m_nextPropContainer;
    private GameObject m_combatPowerContainer = null;
    private GameObject m_CombatEffectRoot = null;

    private UIButton m_proCombatBtn = null;

    private GameObject m_currentStopBigLevel = null;
    private GameObject m_nextStopBigLevel = null;

    private GameObject m_ShowObj = null;
    private UISprite m_showBigLevelSprite = null;

    private GameObject m_PromoteEffect = null;
    private string promoteEffectString = null;

    /// <summary>
    /// Re-read from ObjManager on each access instead of being cached, so it always returns the
    /// current main player object.
    /// </summary>
    private Games.LogicObj.Obj_MainPlayer m_ObjMP => Singleton<ObjManager>.Instance.MainPlayer;

    /// <summary>
    /// Cached in Awake. UpdateLevel and PromoteBtnOnClick read its AdvancedData each time they run,
    /// so they see the latest server-updated values.
    /// </summary>
    private RealmData m_realmData = null;
    /// <summary>
    /// Last big level drawn. UpdateLevel compares it with the incoming level to decide whether the
    /// model effect must change, and UpdateProperty uses it plus one to find the next level's
    /// config.
    /// </summary>
    private eBigLevel m_bigLevel;
    private eSmallLevel m_smallLevel;

    /// <summary>
    /// Number of FB_AdvancedBase rows. A big level equal to this count is treated as the top level,
    /// which hides the promote button and all next-level widgets.
    /// </summary>
    private int m_maxBigLevel;

    private const string EFFECT_NAME_3D_SHOW_NORMAL_1 = "WS_UI_jingjie_01";
    private const string EFFECT_NAME_3D_SHOW_NORMAL_2 = "WS_UI_jingjie_02";
    private const string EFFECT_NAME_3D_SHOW_NORMAL_3 = "WS_UI_jingjie_03";
    private const string EFFECT_NAME_3D_SHOW_NORMAL_4 = "WS_UI_jingjie_04";
    private const string EFFECT_NAME_3D_SHOW_NORMAL_5 = "WS_UI_jingjie_05";
    private const string EFFECT_NAME_3D_SHOW_NORMAL_6 = "WS_UI_jingjie_06";

    private GameObject m_BtnEffect = null;
    /// <summary>
    /// The initial value is replaced in Awake by the result of
    /// Utils.GetBitNumOfItemShowTypeList(1202). It is passed to ChangeItem when the material slot
    /// is drawn.
    /// </summary>
    private int m_materialItemCtrlBitNum = 1048575;

    Quaternion m_Qua = Quaternion.identity;

    private UITexture m_TexFakeObj = null;
    private FakeObject m_FakeObject = null;

    /// <summary>
    /// Count of valid missions in the current section and how many of them are finished. Both are
    /// filled by GetSectionFinishNum, and promotion is refused while m_FinishNum is below
    /// m_TargetNum.
    /// </summary>
    private int m_TargetNum = 0;
    private int m_FinishNum = 0;

    private string m_SectionName = "";

    /// <summary>
    /// Order matters here. The fake object is created first. The texture array is allocated before
    /// InitInspector fills slots 0 to 2. InitInspector must run before m_PromoteEffect and
    /// m_BtnEffect are used. UpdateLevel is called with isInit true, so it skips the model effect,
    /// which Start then creates. OnEnable and Start are invoked directly, so handlers are
    /// registered and the effect exists by the end of Awake.
    /// </summary>
    public override void Awake()
    {
        CreatFakeObject();

        m_TargetNum = 0;
        m_FinishNum = 0;

        m_curBigLevelSprites = new UITexture[3];

        InitInspector();
        m_PromoteEffect.SetActive(true);

        m_maxBigLevel = FB_AdvancedBaseProvider.Instance.ListData.Count;
        m_realmData = GameManager.gameManager.PlayerDataPool.RealmData;
        m_bigLevel = m_realmData.BigLevel;
        m_smallLevel = m_realmData.SmallLevel;
        // Replaces the field's default with the show-type bits for list 1202, which are used later
        // when the cost item is drawn.
        m_materialItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(1202);
        UpdateLevel(true, m_realmData.BigLevel, m_realmData.SmallLevel);

        m_BtnEffect.SetActive(false);
        ShowRedPoint(m_realmData.IsCanPromote());
        ShowSectionBtnRedPoint();

        OnEnable();
        Start();
    }

    /// <summary>
    /// Binds widgets by index, so changing the prefab's list means changing these indices too. Both
    /// button click handlers are attached here, once per Awake.
    /// </summary>
    void InitInspector()
    {
        AttributeList al = GetAttrList();

        m_promoteBtn = al.m_lstGameObj[0];
        m_topLevelFlag = al.m_lstGameObj[1];
        m_ItemBg = al.m_lstGameObj[25];
        m_materialContainer = al.m_lstGameObj[2];
        m_materialItemCtrl = CheckAndAddComp<UIItemCtrl>(al.m_lstGameObj[3]);

        m_topLevelFlag2 = al.m_lstGameObj[4];

        m_curBigLevelSprite = al.m_lstGameObj[5].GetComponent<UISprite>();
        m_nextBigLevelSprite = al.m_lstGameObj[6].GetComponent<UISprite>();

        m_prmoteEffectContainer = al.m_lstGameObj[7];
        m_redPointPrite = al.m_lstGameObj[8];
        m_promoteBtnLabel = al.m_lstGameObj[9].GetComponent<UILabel>();

        m_propertyNameLabel_0 = al.m_lstGameObj[23].GetComponent<UILabel>();
        m_propertyNameLabel_1 = al.m_lstGameObj[10].GetComponent<UILabel>();
        m_propertyValueLabel_1 = al.m_lstGameObj[11].GetComponent<UILabel>();
        m_propertyNameLabel_2 = al.m_lstGameObj[12].GetComponent<UILabel>();
        m_propertyValueLabel_2 = al.m_lstGameObj[13].GetComponent<UILabel>();

        m_TexFakeObj = al.m_lstGameObj[14].GetComponent<UITexture>();
        // The preview texture shows the active scene's fake-object camera render target, but only
        // if that root and its Camera both exist. Otherwise the texture is left as set in the
        // prefab.
        if (GameManager.gameManager.ActiveScene.FakeObjRoot != null && GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>() != null)
        {
            m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        }

        m_nextPropertyValueLabel_1 = al.m_lstGameObj[16].GetComponent<UILabel>();
        m_nextPropertyValueLabel_2 = al.m_lstGameObj[17].GetComponent<UILabel>();
        m_targetLabel = al.m_lstGameObj[18].GetComponent<UILabel>();
        m_nextPropContainer = al.m_lstGameObj[19];
        m_combatPowerContainer = al.m_lstGameObj[22];

        m_showBigLevelSprite = al.m_lstGameObj[24].GetComponent<UISprite>();

        m_promoteBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.PromoteBtnOnClick));

        m_targetName = al.m_lstGameObj[26].GetComponent<UILabel>();

        m_curBigLevelSprites[0] = al.m_lstGameObj[27].GetComponent<UITexture>();
        m_curBigLevelSprites[1] = al.m_lstGameObj[28].GetComponent<UITexture>();
        m_curBigLevelSprites[2] = al.m_lstGameObj[29].GetComponent<UITexture>();
        m_curBigLevelName = al.m_lstGameObj[30].GetComponent<UILabel>();
        m_nextBigLevelName = al.m_lstGameObj[31].GetComponent<UILabel>();

        m_showBigLevelName = al.m_lstGameObj[15].GetComponent<UILabel>();

        m_proCombatBtn = al.m_lstGameObj[32].GetComponent<UIButton>();
        m_proCombatBtn.onClick.Add(new EventDelegate(this.PromoteCombatSectionBtnOnClick));
        m_ShowObj = al.m_lstGameObj[34];

        m_PromoteEffect = al.m_lstGameObj[36];

        // Instantiates the object at index 40 as a child of index 39, then ensures it carries a
        // CombatShow, which CalcCombatPower writes the combat value to.
        GameObject combat = NGUITools.AddChild(al.m_lstGameObj[39], al.m_lstGameObj[40]);

        m_combat = CheckAndAddComp<CombatShow>(combat);
        m_BtnEffect = al.m_lstGameObj[41];
    }

    /// <summary>
    /// Creates the model effect for the big level read in Awake.
    /// </summary>
    private void Start()
    {
        UpdatePlayerEffect(m_bigLevel);
    }

    /// <summary>
    /// Group name of the model effect currently shown. It starts empty, so the first call creates
    /// an effect without removing anything.
    /// </summary>
    private string effectName = "";
    /// <summary>
    /// 显示模型特效
    /// </summary>
    /// <param name="bigLevel"></param>
    private void UpdatePlayerEffect(eBigLevel bigLevel)
    {
        // Picks one of six effect groups by big-level range: below 3, 3 to 5, 6 to 9, 10 to 14, 15
        // to 19, and 20 or more. For example, big level 7 falls in the third range, so the path is
        // "WSUIeffect/" plus EFFECT_NAME_3D_SHOW_NORMAL_3. Levels within the same range share one
        // effect.
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append("WSUIeffect/");
        string groupName;
        if ((int)bigLevel < 3)
        {
            groupName = EFFECT_NAME_3D_SHOW_NORMAL_1;
            stringBuilder.Append(EFFECT_NAME_3D_SHOW_NORMAL_1);
        }
        else if ((int)bigLevel >= 3 && (int)bigLevel < 6)
        {
            groupName = EFFECT_NAME_3D_SHOW_NORMAL_2;
            stringBuilder.Append(EFFECT_NAME_3D_SHOW_NORMAL_2);
        }
        else if ((int)bigLevel >= 6 && (int)bigLevel < 10)
        {
            groupName = EFFECT_NAME_3D_SHOW_NORMAL_3;
            stringBuilder.Append(EFFECT_NAME_3D_SHOW_NORMAL_3);
        }
        else if ((int)bigLevel >= 10 && (int)bigLevel < 15)
        {
            groupName = EFFECT_NAME_3D_SHOW_NORMAL_4;
            stringBuilder.Append(EFFECT_NAME_3D_SHOW_NORMAL_4);
        }
        else if ((int)bigLevel >= 15 && (int)bigLevel < 20)
        {
            groupName = EFFECT_NAME_3D_SHOW_NORMAL_5;
            stringBuilder.Append(EFFECT_NAME_3D_SHOW_NORMAL_5);
        }
        else
        {
            groupName = EFFECT_NAME_3D_SHOW_NORMAL_6;
            stringBuilder.Append(EFFECT_NAME_3D_SHOW_NORMAL_6);
        }
        
        // Rebuilds only when the range changes. The old group is removed first so two model
        // effects never stack under m_prmoteEffectContainer.
        if (effectName != groupName)
        {
            if (!string.IsNullOrEmpty(effectName))
                EffectManager.Instance.RemoveByGroupName(effectName);
            EffectManager.Instance.CreateEffect(stringBuilder.ToString(), m_prmoteEffectContainer, 0, groupName);
            effectName = groupName;
        }
    }

    /// <summary>
    /// The role level argument is not used. The handler only refreshes the cost item, and only when
    /// realm data and its AdvancedData exist.
    /// </summary>
    void UpdatePromoteLevelLimit(int roleLevel)
    {
        if (m_realmData != null && m_realmData.AdvancedData != null)
        {
            UpdateCostItem();
        }
    }

    /// <summary>
    /// The model id is MenPai × 130 + 11 + Sex − 1. For example, MenPai 2 with Sex 1 gives 260 + 11
    /// + 0 = 271. The preview is placed under the active scene's FakeObjTrans with the player's
    /// wing, equip star counts and active activity avatar.
    /// </summary>
    public void CreatFakeObject()
    {
        m_FakeObject = new FakeObject();
        int nModule = m_ObjMP.MenPai * 130 + 11 + GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1;
        m_FakeObject.initFakeObject(nModule, GameManager.gameManager.ActiveScene.FakeObjTrans,
            GameDefine_Globe.EFakeObjType.MainPlayer,
            -1,
            GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.WingId,
            GameManager.gameManager.PlayerDataPool.AttrData.MenPai,
            GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
            GameManager.gameManager.PlayerDataPool.OldStarCount,
            -1,
            GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId,
            EFakeObjActivityAvatarType.Type_MainPlayer);

    }

    /// <summary>
    /// Clears the section counters and hides the preview object if one was created.
    /// </summary>
    public override void OnDestroy()
    {
        m_FinishNum = 0;
        m_TargetNum = 0;
        if (null != m_FakeObject)
        {
            m_FakeObject.HideFakeObj(true);
        }
    }

    /// <summary>
    /// Plays the promote effect in group "RealmPromoteEffect" with the path chosen by UpdateLevel
    /// from the current icon. The extra 2000 argument is passed through to EffectManager.
    /// </summary>
    private void SetPromoteEffect()
    {
        EffectManager.Instance.CreateEffect(promoteEffectString, m_PromoteEffect, 0, "RealmPromoteEffect", 2000);
    }

    /// <summary>
    /// Checks run in this order: section targets, then the mission flag for the current
    /// AdvancedData ID, then materials. The promote effect plays before the request is sent, so it
    /// shows even though the server has not answered yet.
    /// </summary>
    public void PromoteBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Tip 11726 is shown, and nothing is sent, while any valid mission in the current section
        // is unfinished.
        if(m_FinishNum < m_TargetNum)
        {
            MessageTipManager.ShowTips(11726);
            return;
        }

        FB_StrengthenSubClass tFBssc = FB_StrengthenSubClassProvider.Instance.GetDataById(m_realmData.AdvancedData.ID);
        
        if (tFBssc != null)
        {
            int nMissionDataId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)tFBssc.FlagID);
            // A flag value of zero or below blocks promotion with tip 11728. The value −1 and any
            // positive value let the click continue.
            if (nMissionDataId <= 0 && nMissionDataId != -1)
            {
                MessageTipManager.ShowTips(11728);
                return;
            }
        }

        if (m_realmData.AdvancedData.ItemID != -1) //!物品ID判断
        {
            // With enough items in the backpack (count ≥ PayItem) the request goes out. Otherwise
            // tip 11727 is shown with the item's name. If the item has no config row, the click
            // silently does nothing.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_realmData.AdvancedData.ItemID) >= m_realmData.AdvancedData.PayItem)
            {
                SetPromoteEffect();
                CG_RealmPromote_Ask tmpMsg = new CG_RealmPromote_Ask();
                NetworkSystem.Instance.SendMessage(tmpMsg);
                return;
            }
            else
            {
                FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(m_realmData.AdvancedData.ItemID);

                if (commonItem == null)
                {
                    return;
                }
                MessageTipManager.ShowTips(11727, commonItem.Name);
                return;
            }
        }
        else //!物品ID为-1情况，直接突破
        {
            SetPromoteEffect();
            CG_RealmPromote_Ask tmpMsg = new CG_RealmPromote_Ask();
            NetworkSystem.Instance.SendMessage(tmpMsg);
            return;
        }
    }

    /// <summary>
    /// The material slot is hidden when no item is required (ItemID −1) or when the top-level flag
    /// is showing. Otherwise it shows the owned count against PayItem, and the slot's own click is
    /// disabled.
    /// </summary>
    void UpdateCostItem()
    {
        if (m_realmData.AdvancedData.ItemID == -1)
        {
            m_materialContainer.SetActive(false);
            return;
        }
        else if (m_topLevelFlag.activeSelf == true)
        {
            m_materialContainer.SetActive(false);
            return;
        }
        else
        {
            m_materialContainer.SetActive(true);
        }

        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(m_realmData.AdvancedData.ItemID);
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_realmData.AdvancedData.ItemID);

        if (item != null)
        {
            m_materialItemCtrl.SetNeedCount(m_realmData.AdvancedData.PayItem, true, false);
            m_materialItemCtrl.ChangeItem(new CItem { ItemId = item.Id, ItemCount = itemCount }, m_materialItemCtrlBitNum);
            m_materialItemCtrl.SetBtnOnClickNoneBtn();

        }
    }

    /// <summary>
    /// 显示某等级属性值
    /// </summary>
    /// <param name="nBigLevel"></param>
    private void CalcCombatPower(int nBigLevel)
    {
        // Despite the name, this method shows a value: it looks up the level's config and writes
        // its computed power to the CombatShow. A missing config leaves the previous value
        // displayed.
        FB_AdvancedBase tAB = FB_AdvancedBaseProvider.Instance.GetDataById(nBigLevel);
        if (tAB != null)
        {
            m_combat.SetCombat(CalcCombatPower(tAB));
        }
    }

    /// <summary>
    /// Sums Ratio × bonus for the two attribute slots, and a slot whose type has no power row adds
    /// nothing. For example, 1.5 × 100 + 0.25 × 10 = 152.5, which Convert.ToInt32 rounds to the
    /// even neighbour, 152.
    /// </summary>
    private int CalcCombatPower(FB_AdvancedBase vAB)
    {
        float combat = 0;
        if (vAB != null)
        {
            FB_AttrPowerBase powerBase = FB_AttrPowerBaseProvider.Instance.GetDataById(vAB.GetAddAttrTypeList(0));
            if (powerBase != null)
                combat += (powerBase.Ratio * vAB.GetAddAttrList(0));
            powerBase = FB_AttrPowerBaseProvider.Instance.GetDataById(vAB.GetAddAttrTypeList(1));
            if (powerBase != null)
                combat += (powerBase.Ratio * vAB.GetAddAttrList(1));
        }
        return System.Convert.ToInt32(combat);
    }

    /// <summary>
    /// Redraws the whole panel for a level. It runs from Awake with isInit true and from
    /// Event_UpdateRealmLevel. The previous "RealmEffect" background is removed first so repeated
    /// calls do not stack it.
    /// </summary>
    void UpdateLevel(bool isInit, eBigLevel bigLevel, eSmallLevel smallLevel)
    {
        EffectManager.Instance.RemoveByGroupName("RealmEffect");

        // Captured before m_bigLevel is overwritten at the end, so the model effect is rebuilt
        // only when the big level actually changed.
        eBigLevel lastBigLevel = m_bigLevel;

        UpdatePromoteLevelLimit(GameManager.gameManager.PlayerDataPool.AttrData.Level);

        // The top-level flags are evaluated only while the flag is hidden. Once the top level has
        // been shown, this block is skipped and the flag and hidden promote button stay that way.
        if (m_topLevelFlag.activeSelf == false)
        {
            m_topLevelFlag.SetActive(bigLevel == (eBigLevel)m_maxBigLevel);
            m_ItemBg.SetActive((bigLevel != (eBigLevel)m_maxBigLevel));
            m_topLevelFlag2.SetActive(bigLevel == (eBigLevel)m_maxBigLevel);

            m_nextBigLevelSprite.gameObject.SetActive(!m_topLevelFlag.activeSelf);
            if (m_topLevelFlag.activeSelf == true)
            {
                m_promoteBtn.SetActive(false);
            }
        }
        
        FB_AdvancedBase config = FB_AdvancedBaseProvider.Instance.GetDataById((int)bigLevel);
        // With no config for this level, the method returns here. The name, properties, section
        // counts and m_bigLevel are left as they were.
        if (config == null) return;
        SetLevelState((int)bigLevel, m_curBigLevelName, m_curBigLevelSprites, m_curBigLevelSprite);
        SetLevelState((int)bigLevel, m_showBigLevelName, null, m_showBigLevelSprite);

        // The icon name selects both the background effect on the first level texture and the path
        // SetPromoteEffect will use. An unlisted icon keeps the previous promote path and adds no
        // background.
        switch (config.Icon)
        {
            case "JJPIC_1":
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jingjieBJ_01", m_curBigLevelSprites[0].gameObject, 0, "RealmEffect");
                promoteEffectString = "WSUIeffect/WS_UI_jingjie_07_tupo_1_lv";
                break;
            case "JJPIC_2":
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jingjieBJ_02", m_curBigLevelSprites[0].gameObject, 0, "RealmEffect");
                promoteEffectString = "WSUIeffect/WS_UI_jingjie_07_tupo_2_lan";
                break;
            case "JJPIC_3":
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jingjieBJ_03", m_curBigLevelSprites[0].gameObject, 0, "RealmEffect");
                promoteEffectString = "WSUIeffect/WS_UI_jingjie_07_tupo_3_zi";
                break;
            case "JJPIC_4":
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jingjieBJ_04", m_curBigLevelSprites[0].gameObject, 0, "RealmEffect");
                promoteEffectString = "WSUIeffect/WS_UI_jingjie_07_tupo_4_cheng";
                break;
            case "JJPIC_5":
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jingjieBJ_05", m_curBigLevelSprites[0].gameObject, 0, "RealmEffect");
                promoteEffectString = "WSUIeffect/WS_UI_jingjie_07_tupo_5_hong";
                break;
            case "JJPIC_6":
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jingjieBJ_06", m_curBigLevelSprites[0].gameObject, 0, "RealmEffect");
                promoteEffectString = "WSUIeffect/WS_UI_jingjie_07_tupo_6_jin";
                break;
            default:
                break;
        }
        // The next level's name and sprite are filled only below the top level.
        if ((int)bigLevel < m_maxBigLevel)
            SetLevelState((int)bigLevel + 1, m_nextBigLevelName, null, m_nextBigLevelSprite);
        m_propertyNameLabel_0.text = StrDictionary.GetClientDictionaryString(2040323);

        UITool.AdjustLabelXSpace(m_propertyNameLabel_0, "：");
        //---------属性名称----------
        m_propertyNameLabel_1.text = StrDictionary.GetClientDictionaryString(m_realmData.AdvancedData.GetAddAttrTypeList(0));
        // Both attribute rows come from the current AdvancedData. Slot 0 and slot 1 each use the
        // same attribute type as the dictionary key for the name and as the EPropertyType that
        // formats the value.
        UITool.AdjustLabelXSpace(m_propertyNameLabel_1, "：");
        //---------属性数值----------
        m_propertyValueLabel_1.text = UIManager.GetAttrValueTxt(m_realmData.AdvancedData.GetAddAttrList(0), (EPropertyType)m_realmData.AdvancedData.GetAddAttrTypeList(0));

        m_propertyNameLabel_2.text = StrDictionary.GetClientDictionaryString(m_realmData.AdvancedData.GetAddAttrTypeList(1));
        UITool.AdjustLabelXSpace(m_propertyNameLabel_2, "：");
        m_propertyValueLabel_2.text = UIManager.GetAttrValueTxt(m_realmData.AdvancedData.GetAddAttrList(1), (EPropertyType)m_realmData.AdvancedData.GetAddAttrTypeList(1));

        // Refreshes the counters before they are printed. The finished count is coloured one way
        // while short of the target and another way once it is reached, using NGUI colour markup
        // closed by "[-]".
        GetSectionFinishNum();
        if (m_FinishNum < m_TargetNum)
        {
            m_targetLabel.text = string.Format("[FF5D6B]{0}[-]/{1}", m_FinishNum, m_TargetNum);
        }
        else
        {
            m_targetLabel.text = string.Format("[5FFFB9]{0}[-]/{1}", m_FinishNum, m_TargetNum);
        }
        m_targetName.text = StrDictionary.GetClientDictionaryString(115000, m_SectionName);

        //------更新3D模型-----
        if (!isInit && lastBigLevel != bigLevel)
        {
            // Skipped on the init call because Start creates the first effect.
            UpdatePlayerEffect(bigLevel);
        }


        // Stored before UpdateProperty runs, because UpdateProperty reads m_bigLevel to find the
        // next level.
        m_bigLevel = bigLevel;
        m_smallLevel = smallLevel;

        UpdateProperty(bigLevel, smallLevel);
    }

    /// <summary>
    /// At the top level, all next-level widgets and the material slot are hidden. Otherwise the
    /// gains are next minus current. For example, a next bonus of 120 against a current 100 shows
    /// "+20". If there is no next config row, those widgets are hidden as at the top level. The
    /// combat value is refreshed in every case.
    /// </summary>
    void UpdateProperty(eBigLevel bigLevel, eSmallLevel smallLevel)
    {
        if (m_topLevelFlag.activeSelf == true)
        {
            m_nextPropContainer.SetActive(false);
            m_nextBigLevelSprite.gameObject.SetActive(false);
            m_combatPowerContainer.SetActive(false);
            m_materialContainer.SetActive(false);
        }
        else
        {
            FB_AdvancedBase nextConfig = RealmData.GetAdvancedDataByLevel(m_bigLevel + 1);
            if (nextConfig != null)
            {
                m_nextPropContainer.SetActive(true);
                m_nextBigLevelSprite.gameObject.SetActive(true);
                m_combatPowerContainer.SetActive(true);

                //------下一级比大境界属性变化量------
                m_nextPropertyValueLabel_1.text = "+" + (nextConfig.GetAddAttrList(0) - m_realmData.AdvancedData.GetAddAttrList(0));
                m_nextPropertyValueLabel_2.text = "+" + (nextConfig.GetAddAttrList(1) - m_realmData.AdvancedData.GetAddAttrList(1));
            }
            else
            {
                m_nextPropContainer.SetActive(false);
                m_nextBigLevelSprite.gameObject.SetActive(false);
                m_combatPowerContainer.SetActive(false);
                m_materialContainer.SetActive(false);
            }
        }

        CalcCombatPower((int)m_bigLevel);
    }

    /// <summary>
    /// Toggles the promote button's red point and button effect together, asks UpAndRedPointManager
    /// to recheck, and fires Event_RealmRedPoint with index 0.
    /// </summary>
    private void ShowRedPoint(bool isShow)
    {
        //需要红点（箭头动画）
        m_redPointPrite.SetActive(isShow);
        m_BtnEffect.SetActive(isShow);
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
        CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_RealmRedPoint, 0, isShow);
    }

    /// <summary>
    /// Decides the section-button red point and reports it through Event_RealmRedPoint with index
    /// 1.
    /// </summary>
    private void ShowSectionBtnRedPoint()
    {
        int maxSection = 5;//1阶章节开放
        int count = 0;

        //需要开放的章节
        maxSection = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_int_InterfaceID1) / 5 + 1) * 5;
        
        // The open-section limit rounds the current section id down to a multiple of 5 and adds 5,
        // using integer division. For example, id 7 gives (1 + 1) × 5 = 10, id 4 gives 5, and id 5
        // gives 10. The initial 5 is always overwritten.
        bool isNeedShow = false;

        List<FB_StrengthenSubClass> tFBssList = FB_StrengthenSubClassProvider.Instance.ListData;

        for (int i = 0; i < tFBssList.Count; i++)
        {
            if (count >= maxSection)
            {
                break;
            }
            FB_StrengthenSubClass tFBss = tFBssList[i];
            if (tFBss != null)
            {
            	// The first section in the scanned range whose flag equals 1, or that has an
            	// unreceived reward, turns the red point on and ends the scan.
            	if(GameManager.Instance.MissionManager.Missions.GetMissionDataById((EMissionDataId)tFBss.FlagID) == 1
                    || GameManager.gameManager.UpAndRedPointManager.WhetherHaveUnReceived(tFBss))
                {
                    isNeedShow = true;
                    break;
                }
            }
            ++count;
        }

        CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_RealmRedPoint, 1, isNeedShow);
    }

    /// <summary>
    /// Only plays the click sound and asks the realm view to switch to the chapter tab through
    /// Event_SwitchToChapterTabInRealm.
    /// </summary>
    public void PromoteCombatSectionBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CEventManager.Instance.FireEvent(EEventType.Event_SwitchToChapterTabInRealm);
    }

    /// <summary>
    /// Clears any promote effect left from the last visit, then subscribes the four handlers.
    /// OnDisable must unsubscribe exactly the same set.
    /// </summary>
    public override void OnEnable()
    {
        EffectManager.Instance.RemoveByGroupName("RealmPromoteEffect");
        CEventManager.Instance.RegisterEvent<bool, eBigLevel, eSmallLevel>(EEventType.Event_UpdateRealmLevel, UpdateLevel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRealmItemCost, UpdateCostItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRealmPanelRoleLevelLimit, this.UpdatePromoteLevelLimit);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowRedPointOnRealmPanel, ShowRedPoint);
    }

    /// <summary>
    /// Besides unsubscribing, this method removes all six model effect groups, because it does not
    /// know which one is showing.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool, eBigLevel, eSmallLevel>(EEventType.Event_UpdateRealmLevel, UpdateLevel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRealmItemCost, UpdateCostItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRealmPanelRoleLevelLimit, this.UpdatePromoteLevelLimit);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowRedPointOnRealmPanel, ShowRedPoint);

        EffectManager.Instance.RemoveByGroupName(RealmPanel.EFFECT_NAME_3D_SHOW_NORMAL_1);
        EffectManager.Instance.RemoveByGroupName(RealmPanel.EFFECT_NAME_3D_SHOW_NORMAL_2);
        EffectManager.Instance.RemoveByGroupName(RealmPanel.EFFECT_NAME_3D_SHOW_NORMAL_3);
        EffectManager.Instance.RemoveByGroupName(RealmPanel.EFFECT_NAME_3D_SHOW_NORMAL_4);
        EffectManager.Instance.RemoveByGroupName(RealmPanel.EFFECT_NAME_3D_SHOW_NORMAL_5);
        EffectManager.Instance.RemoveByGroupName(RealmPanel.EFFECT_NAME_3D_SHOW_NORMAL_6);
    }

    /// <summary>
    /// The label gets the config's colour prefix, its name and a closing "[-]". With textures, each
    /// slot i loads "Texture/Realm/" + Icon + "_" + (i + 1); for example, icon "JJPIC_2" gives
    /// JJPIC_2_1 to JJPIC_2_3. A sprite is named "JJ" plus a two-digit level, so 7 becomes "JJ07"
    /// and 12 stays "JJ12".
    /// </summary>
    private void SetLevelState(int nBigLevel, UILabel nLevelName, UITexture[] nLevelTextures = null, UISprite nLevelSP = null)
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        FB_AdvancedBase config = FB_AdvancedBaseProvider.Instance.GetDataById(nBigLevel);
        if (config == null) return;
        stringBuilder.Append(config.LableColor)
            .Append(config.Name)
            .Append("[-]");
        UIManager.SetLabel(nLevelName, stringBuilder.ToString());
        stringBuilder = null;

        if (nLevelTextures != null)
        {
            for (int i = 0; i < nLevelTextures.Length; i++)
            {
                string str = config.Icon + "_" + (i + 1);
                GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/Realm/" + str, nLevelTextures[i]));
            }
        }
        if (nLevelSP != null)
        {
            UIManager.SetSprite(nLevelSP, "JJ" + (nBigLevel < 10 ? "0" + nBigLevel : nBigLevel.ToString()));
        }
    }

    /// <summary>
    /// Counts the current section's mission slots that are not −1 as targets, and counts those
    /// found in CombatUpData's finish list as finished.
    /// </summary>
    void GetSectionFinishNum()
    {
        int nSectionID = GameManager.Instance.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_int_InterfaceID1);

        // A negative section id returns before the reset, so the counters and section name keep
        // their previous values.
        if (nSectionID < 0) return;

        m_TargetNum = 0;
        m_FinishNum = 0;

        LogModule.ErrorLog("nSectionID = " + nSectionID);

        FB_StrengthenSubClass tFBssc = FB_StrengthenSubClassProvider.Instance.GetDataById(nSectionID);
        if (tFBssc == null)
        {
            // A missing section config leaves both counters at zero, which lets the promote check
            // pass, while m_SectionName keeps its previous value.
            return;
        }

        m_SectionName = tFBssc.Name;
        List<int> idList = GameManager.Instance.PlayerDataPool.CombatUpData.GetFinishList();

        for (int i = 0; i < tFBssc.MissionIDListLength; i++)
        {
            if(tFBssc.GetMissionIDList(i) != -1)
            {
                ++m_TargetNum;
                if (idList.Contains(tFBssc.GetMissionIDList(i)))
                {
                    ++m_FinishNum;
                }
            }
        }
        
    }
}
