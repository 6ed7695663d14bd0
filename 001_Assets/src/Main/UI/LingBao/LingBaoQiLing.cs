/*
 * Fills a panel for one LingBao unit, chosen by id: its name, level, combat power, up to four
 * attribute rows with their rates, the material cost and a background texture. Awake binds widgets
 * by fixed index, creates the combat display and registers two events. Event_LingBaoQiLingInit
 * stores the id and fills the panel, and Event_LingBaoQiLingSuccess refills it and plays effects.
 * The button sends CG_LingBaoQiLing_Ask for the stored id only while the backpack holds enough of
 * the required item. Data comes from the pooled LingBaoData unit and four table providers, and a
 * missing record ends a refresh early, leaving the widgets as they were.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using GameUI;
using Shark;
using UnityEngine;

public class LingBaoQiLing : ComponentBase
{
    #region 成员变量
    UIItemCtrl m_ItemCtrl;

    private GameObject m_QiLingGo;
    private GameObject m_MaxLevelSprite;
    private GameObject m_FakeObjEffectParent;
    /// <summary>
    /// One effect anchor per attribute row, taken from game object slots 5 to 8; index i matches
    /// row i of the label arrays.
    /// </summary>
    GameObject[] m_EffectPoints = new GameObject[4];
    private GameObject m_combatPrearfab;
    private GameObject m_combatRoot;

    UILabel m_LingBaoLevel;
    UILabel m_InfoLabel;
    /// <summary>
    /// Names, values and rates are filled from label slots 0-3, 4-7 and 8-11, so index i in all
    /// three arrays is the same row.
    /// </summary>
    UILabel[] m_QiLingAttrNames = new UILabel[4];
    UILabel[] m_QiLingAttrValues = new UILabel[4];
    UILabel[] m_QiLingAttrRates = new UILabel[4];
    UILabel m_LingBaoName;

    UITexture m_TexFakeObj;
    UITexture m_BgTexture;
    UIButton m_QiLingBtn;
    GameObject m_itemEffectRoot;

    /// <summary>
    /// Unit id set only by InitShow and sent by OnQiLingBtnClick; it stays 0 until the init event
    /// fires.
    /// </summary>
    int CurId;
    /// <summary>
    /// Cost from the qiling table, kept so the click handler can re-check the backpack.
    /// </summary>
    int m_ItemId;
    int m_ItemCount;

    /// <summary>
    /// Hex colour strings for Utils.GetColorByString: the lock colour is for unopened rows, and
    /// SetQiLingAttr picks an unlock colour by rate band.
    /// </summary>
    const string m_LockColor = "818181";
    const string m_BaseNameColor = "B8D7FF";
    const string m_BaseAttrColor = "FBFFFF";
    const string m_UnLockColor_White = "FFFFFF";
    const string m_UnLockColor_Blue = "53C7FF";
    const string m_UnLockColor_Purple = "FC70FF";
    const string m_UnLockColor_Orange = "FAB76A";
    const string m_UnLockColor_Red = "FF5D6B";

    const string EFFECT_NAME_HENGXIAN = "WS_UI_shuxingtisheng_01_small_tip";
    const string EFFECT_NAME_ITEM = "WS_UI_lingbao_02";

    CombatShow m_combatShow;
    UICommonTitle m_title;
    /// <summary>
    /// Per-row flag set the first time a row's rate reaches 10000, so SetEffect stops replaying
    /// that row's effect; nothing in this class clears it.
    /// </summary>
    bool[] m_MaxRate = new bool[4];

    /// <summary>
    /// Computed once in Awake and passed to UIItemCtrl.ChangeItem for the cost item.
    /// </summary>
    private int bitNum;

    /// <summary>
    /// Reads through the player data pool on each access rather than caching.
    /// </summary>
    private LingBaoData LingBaoData
    {
        get { return GameManager.gameManager.PlayerDataPool.LingBaoData; }
    }
    #endregion

    public override void Awake()
    {
        // Order matters: Init needs the widgets bound by InitInspector (combat root, labels), and
        // events are registered last, once the panel can handle them.
        bitNum = Utils.GetBitNumOfItemShowTypeList(11300); ;
        InitInspector();
        Init();
        OnEnable();
    }

    void InitInspector()
    {
        AttributeList attributeList = GetAttrList();
        List<GameObject> lstGameObj = attributeList.m_lstGameObj;
        List<UILabel> lstLabel = attributeList.m_lstLabel;
        List<UISprite> lstSprite = attributeList.m_lstSprite;
        List<UITexture> lstTexture = attributeList.m_lstTexture;
        List<UIButton> lstUIButton = attributeList.m_lstUIButton;

        // Indices follow the prefab's attribute list layout, so reordering that list breaks these
        // assignments.
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(lstGameObj[0]);
        m_QiLingGo = lstGameObj[1];
        m_MaxLevelSprite = lstGameObj[2];
        m_combatPrearfab = lstGameObj[3];
        m_FakeObjEffectParent = lstGameObj[4];
        for(int i = 0; i < m_EffectPoints.Length; ++i)
        {
            m_EffectPoints[i] = lstGameObj[5 + i];
        }
        m_combatRoot = lstGameObj[9];
        m_title = CheckAndAddComp<UICommonTitle>(lstGameObj[10]);
        m_title.Init(380, true, false, Shark.MONEYTYPE.MT_ExpCopperCoin,
            Shark.MONEYTYPE.MT_ExitGameCoin, Shark.MONEYTYPE.MT_SilverCoin, Shark.MONEYTYPE.MT_None);
        m_itemEffectRoot = lstGameObj[11];

        for (int i = 0; i < m_QiLingAttrNames.Length; ++i)
        {
            m_QiLingAttrNames[i] = lstLabel[i];
        }
        for (int i = 0; i < m_QiLingAttrValues.Length; ++i)
        {
            // Offsets by the name count, so with four rows the value labels start at slot 4.
            m_QiLingAttrValues[i] = lstLabel[m_QiLingAttrNames.Length + i];
        }
        for (int i = 0; i < m_QiLingAttrRates.Length; ++i)
        {
            m_QiLingAttrRates[i] = lstLabel[m_QiLingAttrNames.Length + m_QiLingAttrValues.Length + i];
        }
        // Slots 12-14 come right after the twelve attribute-row labels.
        m_LingBaoLevel = lstLabel[12];
        m_LingBaoName = lstLabel[13];
        m_InfoLabel = lstLabel[14];

        m_TexFakeObj = lstTexture[0];
        m_BgTexture = lstTexture[1];

        m_QiLingBtn = lstUIButton[0];
        m_QiLingBtn.onClick.Add(new EventDelegate(this.OnQiLingBtnClick));
    }

    public override void OnEnable()
    {
        // Both handlers receive the LingBao unit id.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingBaoQiLingInit, InitShow);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingBaoQiLingSuccess, OnQiLingSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingBaoQiLingInit, InitShow);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingBaoQiLingSuccess, OnQiLingSuccess);
    }

    public override void OnDestroy()
    {
        // Unregisters events and clears the flag that Init set to true.
        OnDisable();
        GameManager.gameManager.PlayerDataPool.IsShowCombatInTipLayer = false;

        m_ItemCtrl = null;

        m_QiLingGo = null;
        m_MaxLevelSprite = null;

        m_FakeObjEffectParent = null;
        m_EffectPoints = null;

        m_LingBaoLevel = null;
        m_InfoLabel = null;
        m_QiLingAttrNames = null;
        m_QiLingAttrValues = null;
        m_QiLingAttrRates = null;
        m_LingBaoName = null;

        m_TexFakeObj = null;
        m_QiLingBtn = null;
    }

    void Init()
    {
        m_QiLingGo.SetActive(false);
        m_MaxLevelSprite.SetActive(false);

        m_InfoLabel.text = StrDictionary.GetClientDictionaryString(25224);

        // Set before the combat display is created; OnDestroy resets it.
        GameManager.gameManager.PlayerDataPool.IsShowCombatInTipLayer = true;
        GameObject combatGO = NGUITools.AddChild(m_combatRoot, m_combatPrearfab);
        m_combatShow = CheckAndAddComp<CombatShow>(combatGO);
    }

    void InitShow(int nId)
    {
        CurId = nId;
        InitLingBaoPanel(nId);

    }

    void InitLingBaoPanel(int nId)
    {
        // Each guard returns without touching the widgets, so a missing record leaves the previous
        // unit's data on screen.
        SMDLingBaoUnit unit = LingBaoData.GetLingBaoUnitById(nId);
        if (unit == null) return;
        FB_LingBaoBase lingBaoBase = FB_LingBaoBaseProvider.Instance.GetDataById(unit.Id);
        if (lingBaoBase == null) return;
        // The type table is keyed by unit id divided by ten in integer division, e.g. unit 2013
        // looks up type 201.
        FB_LingBaoType pe = FB_LingBaoTypeProvider.Instance.GetDataById(unit.Id / 10);
        if (pe == null) return;
        // The qiling config is keyed by the base record's Type, not by the unit id.
        FB_LingBaoQiLing lingBaoQiling = FB_LingBaoQiLingProvider.Instance.GetDataById(lingBaoBase.Type);
        if (lingBaoQiling == null) return;

        string backGroundFileName = "Texture/LingBao/" + pe.BgSpriteName;
        // The background is queued as an asset-bundle load task and applied to m_BgTexture when
        // that task runs.
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(backGroundFileName, m_BgTexture));

        m_LingBaoName.text = lingBaoBase.Name;

        m_ItemId = lingBaoQiling.ItemId;
        m_ItemCount = lingBaoQiling.ItemCount;
        // Sets the visible group first, then combat power, the cost button, level, attribute rows
        // and the big icon.
        SetQiLingGo(unit);
        SetCombatPower(unit.Id);
        SetQiLingBtn(lingBaoQiling.ItemId, lingBaoQiling.ItemCount);
        SetLingBaoLevel(unit.Level);
        SetQiLingAttr(unit.Id);
        SetBigIcon(lingBaoBase.Type);
    }

    void SetCombatPower(int nId)
    {
        m_combatShow.SetCombat(LingBaoData.GetQiLingCombatPower(nId), false);
    }

    void SetQiLingBtn(int nItemId, int nItemCount)
    {
        // A temporary item whose count is the owned amount, shown next to the required count.
        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = nItemId;
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nItemId);
        // Owning exactly the required count is enough to enable the button.
        if (itemCount < nItemCount)
        {
            m_QiLingBtn.isEnabled = false;
        }
        else
        {
            m_QiLingBtn.isEnabled = true;
        }
        item.ItemCount = itemCount;
        m_ItemCtrl.ChangeItem(item,bitNum);
        m_ItemCtrl.SetNeedCount(nItemCount);
        m_ItemCtrl.SetBtnOnClickNoneBtn();
    }

    void SetQiLingGo(SMDLingBaoUnit vUnit)
    {
        FB_LingBaoBase lingBaoBase = FB_LingBaoBaseProvider.Instance.GetDataById(vUnit.Id);
        if (lingBaoBase == null) return;
        // The max-level sprite shows only when the unit has as many attributes as the base lists
        // and every one is at 10000; with both counts zero it also shows.
        if (lingBaoBase.AttrIdListLength == vUnit.AttrList.Count)
        {
            int currentMaxCount = 0;
            for (int i = 0; i < vUnit.AttrList.Count; ++i)
            {
                // 10000 is the full rate; SetQiLingAttr shows it as 100%.
                if (vUnit.AttrList[i].Rate == 10000)
                {
                    ++currentMaxCount;
                }
            }
            if (currentMaxCount == vUnit.AttrList.Count)
            {
                m_QiLingGo.SetActive(false);
                m_MaxLevelSprite.SetActive(true);
            }
            else
            {
                m_QiLingGo.SetActive(true);
                m_MaxLevelSprite.SetActive(false);
            }
        }
        else
        {
            m_QiLingGo.SetActive(true);
            m_MaxLevelSprite.SetActive(false);
        }
    }

    void SetLingBaoLevel(int nLevel)
    {
        m_LingBaoLevel.text = "Lv." + nLevel;
    }

    void SetBigIcon(int nId)
    {
        // Ignores nId and shows the target texture of the camera on the scene's FakeObjRoot.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
    }

    void SetQiLingAttr(int nId)
    {
        SMDLingBaoUnit unit = LingBaoData.GetLingBaoUnitById(nId);
        if (unit == null) return;
        FB_LingBaoBase lingBaoBase = FB_LingBaoBaseProvider.Instance.GetDataById(unit.Id);
        if (lingBaoBase == null) return;
        // The level-up key is id * 1000 + level, e.g. unit 2013 at level 5 gives 2013005; here the
        // record serves only as a guard.
        FB_LingBaoLevelUp lingBaoLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(unit.Id * 1000 + unit.Level);
        if (lingBaoLevelUp == null) return;
        FB_LingBaoQiLing lingBaoQiling = FB_LingBaoQiLingProvider.Instance.GetDataById(lingBaoBase.Type);
        if (lingBaoQiling == null) return;

        // Base value per attribute id; for a duplicated id the first entry wins.
        Dictionary<int, int> valueDic = new Dictionary<int, int>();
        for (int i = 0; i < lingBaoBase.AttrIdListLength; i++)
        {
            int attrId = lingBaoBase.GetAttrIdList(i);
            int attrValue = lingBaoBase.GetAttrValueList(i);
            if (!valueDic.ContainsKey(attrId))
            {
                valueDic.Add(attrId, attrValue);
            }
        }

        int replaceCounter = 0;
        List<int> NoOpenAttrIds = new List<int>();
        // Collects, in base order, the base attribute ids that the unit does not yet have; these
        // fill the rows after the opened ones.
        for (int i = 0; i < lingBaoBase.AttrIdListLength; i++)
        {
            int attrId = lingBaoBase.GetAttrIdList(i);
            bool isBeUnOpen = false;
            for (int j = 0; j < unit.AttrList.Count; j++)
            {
                if (unit.AttrList[j].AttrId == attrId)
                {
                    isBeUnOpen = true;
                    break;
                }
            }
            if (!isBeUnOpen)
            {
                NoOpenAttrIds.Add(attrId);
            }
        }


        // Rows below AttrList.Count show opened attributes; the remaining rows take unopened ids
        // in turn.
        for (int i = 0; i < m_QiLingAttrNames.Length; ++i)
        {
            if (i < unit.AttrList.Count)
            {
                int attrId = unit.AttrList[i].AttrId;
                int rate = unit.AttrList[i].Rate;

                // A negative id or rate aborts the whole method, so later rows keep their earlier
                // text.
                if (attrId < 0 || rate < 0) return;

                m_QiLingAttrNames[i].text = StrDictionary.GetClientDictionaryString(attrId) + ":";
                // Integer math: base 500 at rate 6000 shows +300, and the rate label shows (60%).
                m_QiLingAttrValues[i].text = "+" + UIManager.GetAttrValueTxt(valueDic[attrId] * rate / 10000, (EPropertyType)attrId);
                m_QiLingAttrRates[i].text = string.Format("({0}%)", rate / 100);

                // Converts to a whole percent for banding; a result of 0 or above 100 matches no
                // band, and the labels keep their previous colour.
                rate /= 100;
                if (rate > 0 && rate <= 20)
                {
                    SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_White);
                    SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_White);
                    SetLabelColor(m_QiLingAttrRates[i], m_UnLockColor_White);
                }
                else if (rate > 20 && rate <= 40)
                {
                    SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_Blue);
                    SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_Blue);
                    SetLabelColor(m_QiLingAttrRates[i], m_UnLockColor_Blue);
                }
                else if (rate > 40 && rate <= 60)
                {
                    SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_Purple);
                    SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_Purple);
                    SetLabelColor(m_QiLingAttrRates[i], m_UnLockColor_Purple);
                }
                else if (rate > 60 && rate <= 80)
                {
                    SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_Orange);
                    SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_Orange);
                    SetLabelColor(m_QiLingAttrRates[i], m_UnLockColor_Orange);
                }
                else if (rate > 80 && rate <= 100)
                {
                    SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_Red);
                    SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_Red);
                    SetLabelColor(m_QiLingAttrRates[i], m_UnLockColor_Red);
                }
            }
            else
            {

                // Starts at replaceCounter so each locked row shows the next unopened attribute; a
                // negative id is skipped without advancing the counter, and if none remain the row
                // keeps its old text.
                for (int j = replaceCounter; j < NoOpenAttrIds.Count; ++j)
                {
                    int attrType = NoOpenAttrIds[j];
                    if (attrType < 0) continue;
                    // Locked rows preview the value at the table's DefaultAttrValue rate instead
                    // of a unit rate.
                    int attrValue = lingBaoQiling.DefaultAttrValue;
                    m_QiLingAttrNames[i].text = StrDictionary.GetClientDictionaryString(attrType) + ":";
                    m_QiLingAttrValues[i].text = "+" + UIManager.GetAttrValueTxt(valueDic[attrType] * attrValue / 10000, (EPropertyType)attrType);
                    // Locked rows show a dictionary string instead of a percentage, in the lock
                    // colour.
                    m_QiLingAttrRates[i].text = StrDictionary.GetClientDictionaryString(1663019);

                    SetLabelColor(m_QiLingAttrNames[i], m_LockColor);
                    SetLabelColor(m_QiLingAttrValues[i], m_LockColor);
                    SetLabelColor(m_QiLingAttrRates[i], m_LockColor);

                    ++replaceCounter;
                    break;
                }
            }
        }

    }

    void SetLabelColor(UILabel nLabel, string nColor)
    {
        nLabel.color = Utils.GetColorByString(nColor);
    }

    /// <summary>
    /// On each success, plays the row effect for every row with a rate of 0 or more, except rows
    /// already flagged max; a row reaching 10000 plays it once more, when the flag is first set.
    /// </summary>
    void SetEffect(int nId)
    {
        SMDLingBaoUnit suit = LingBaoData.GetLingBaoUnitById(nId);

        if (suit != null)
        {
            // The pooled builder is recycled right after ToString, so only the resulting string is
            // used.
            System.Text.StringBuilder strBuilder = MyStrBuilder.Get();
            strBuilder.Append("WSUIeffect/");
            strBuilder.Append(EFFECT_NAME_HENGXIAN);
            string prefabName = strBuilder.ToString();
            MyStrBuilder.Recycle(strBuilder);

            for (int i = 0; i < suit.AttrList.Count; i++)
            {
                int curRate = suit.AttrList[i].Rate;

                if (curRate >= 0)
                {
                    if (curRate == 10000 && !m_MaxRate[i])
                    {
                        m_MaxRate[i] = true;
                        EffectManager.Instance.CreateEffect(prefabName, m_EffectPoints[i], 0, EFFECT_NAME_HENGXIAN, 2000);
                    }
                    if (!m_MaxRate[i])
                    {
                        EffectManager.Instance.CreateEffect(prefabName, m_EffectPoints[i], 0, EFFECT_NAME_HENGXIAN, 2000);
                    }
                }
            }

            System.Text.StringBuilder strBuilder2 = MyStrBuilder.Get();
            strBuilder2.Append("WSUIeffect/");
            strBuilder2.Append(EFFECT_NAME_ITEM);
            string prefabName2 = strBuilder2.ToString();
            MyStrBuilder.Recycle(strBuilder2);

            // Also plays the item-use effect on the cost item and the LingBao effect on the model
            // area, each with its own group name and duration.
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip", m_itemEffectRoot, 0, "WS_UI_djshiyong_01_Tip", 1000); 
            EffectManager.Instance.CreateEffect(prefabName2, m_FakeObjEffectParent, 0, EFFECT_NAME_ITEM, 5000);
        }
    }

    /// <summary>
    /// Repeats the panel refresh without reloading the background or name and adds effects; CurId
    /// is not changed here.
    /// </summary>
    void OnQiLingSuccess(int nId)
    {
        SMDLingBaoUnit unit = LingBaoData.GetLingBaoUnitById(nId);
        if (unit == null) return;
        FB_LingBaoBase lingBaoBase = FB_LingBaoBaseProvider.Instance.GetDataById(unit.Id);
        if (lingBaoBase == null) return;
        FB_LingBaoType pe = FB_LingBaoTypeProvider.Instance.GetDataById(unit.Id / 10);
        if (pe == null) return;
        FB_LingBaoQiLing lingBaoQiling = FB_LingBaoQiLingProvider.Instance.GetDataById(lingBaoBase.Type);
        if (lingBaoQiling == null) return;

        m_ItemId = lingBaoQiling.ItemId;
        m_ItemCount = lingBaoQiling.ItemCount;
        SetQiLingGo(unit);
        SetCombatPower(unit.Id);
        SetQiLingBtn(lingBaoQiling.ItemId, lingBaoQiling.ItemCount);
        SetLingBaoLevel(unit.Level);
        SetQiLingAttr(unit.Id);
        SetBigIcon(lingBaoBase.Type);
        SetEffect(unit.Id);
    }

    #region 事件响应

    public void OnCloseBtnClick()
    {
        // Closes UI 380, the same id passed to the title in InitInspector.
        UIManager.CloseUI(380);
    }

    public void OnHelpBtnClick()
    {
        // Replaces literal backslash-n sequences in the dictionary text with real newlines.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(25223).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(25222));
    }

    public void OnQiLingBtnClick()
    {
        // Re-checks the backpack because the button state dates from the last refresh.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_ItemId) < m_ItemCount) return;

        CG_LingBaoQiLing_Ask ask = new CG_LingBaoQiLing_Ask();
        ask.Id = CurId;
        NetworkSystem.Instance.SendMessage(ask);
    }
    #endregion
}
