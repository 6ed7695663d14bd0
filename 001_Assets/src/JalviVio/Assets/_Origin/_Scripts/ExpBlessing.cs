/*
 * Drives a panel where the player raises a blessing level, either by spending stored blessing exp
 * at one of three ratios or by consuming three consecutive backpack item types. OnEnable builds
 * the panel through Init, wires the buttons, fills attribute and item rows, and registers handlers
 * for three events. Clicks send CG_RequestLevelSealLevelUp (Type 1 for exp, Type 2 for items) and
 * note which kind was sent. The reply events then refresh labels, animate the progress bar through
 * UpdateExp and pick the tip message. Level thresholds come from FB_LevelSealAttrProvider rows,
 * whose count is stored in GameDefines.BlessingMax.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

public class ExpBlessing : ComponentBase
{
    /// <summary>
    /// Item counts snapshotted when an item request is sent; PlayLevelUpEffect compares current
    /// counts against these to decide which item roots get a usage effect.
    /// </summary>
    int m_ItemHaveCount01 = 0;
    int m_ItemHaveCount02 = 0;
    int m_ItemHaveCount03 = 0;

    /// <summary>
    /// Selected exp ratio, 1 to 3, parsed from the clicked button's name; Init resets it to 1, and
    /// ClickOk sends it minus one as CostType.
    /// </summary>
    int m_ExpRatio = 0;
    /// <summary>
    /// Set true only by ClickOk and false by OnItemBeginBtnClick, so Tips shows a message only
    /// after an exp request.
    /// </summary>
    bool isExp = false;
    /// <summary>
    /// Cost shown in the confirm box and tip; 0 for ratio 1, otherwise the ceiling of the scaled
    /// exp divided by the server rate, never below 1.
    /// </summary>
    long m_cost = 0;

    /// <summary>
    /// Stored blessing exp times 1.5 and times 2, recomputed in Init and UpdatePanel as the basis
    /// for the ratio 2 and ratio 3 costs.
    /// </summary>
    long m_OneHalfValue = 0;
    long m_DoubleValue = 0;

    /// <summary>
    /// Exp gain reported by Tips for ratio 2 or 3, set only in OnExpRatioBtnClick.
    /// </summary>
    long m_GetExp = 0;

    /// <summary>
    /// Tells UpdatePanel whether the last request spent stored exp, in which case the local stored
    /// exp is zeroed.
    /// </summary>
    bool m_isExpBlessing = false;

    private GameObject m_ExpBlessing;
    private GameObject m_ItemBlessing;
    private GameObject m_Exp;
    private GameObject m_Attr;

    private GameObject m_ItemBtn;
    private GameObject m_ExpBtn;
    private GameObject m_ItemRoot01;
    private GameObject m_ItemRoot02;
    private GameObject m_ItemRoot03;

    private AttributeList m_attrlist;
    /// <summary>
    /// Level rows used by UpdatePanel and UpdateExp: vData is the current level's row and vOldData
    /// the pre-level-up row whose Exp caps the first pass of the bar animation.
    /// </summary>
    FB_LevelSealAttr vOldData;
    FB_LevelSealAttr vData;
    CombatShow CombatList;

    UILabel m_HasExp;
    UILabel m_LabItemBtn;
    UILabel m_LabExpBtn;
    UIButton m_BtnItem;
    UIButton m_BtnExp;

    /// <summary>
    /// Handle from CreateAndAddTimer; -1 until a timer is created.
    /// </summary>
    private int timerId = -1;

    /// <summary>
    /// Display bits passed to UIItemCtrl.ChangeItem, read in Awake from
    /// Utils.GetBitNumOfItemShowTypeList.
    /// </summary>
    private int BitNum = -1;

    /// <summary>
    /// Fills rows under BlessingAttr named "0", "1", … with attribute names and values; each row
    /// needs children 0 to 3 and, below max level, an "Effect" child.
    /// </summary>
    private void UpdateAttr(bool isLevel)
    {
        // Below max, each row shows the current level's value in column 1 and the next level's in
        // column 2; these locals shadow the fields, so the fields stay unchanged.
        if (GameManager.gameManager.PlayerDataPool.BlessingLevel < GameDefines.BlessingMax)
        {
            FB_LevelSealAttr vOldData = FB_LevelSealAttrProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BlessingLevel);
            FB_LevelSealAttr vData = FB_LevelSealAttrProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BlessingLevel + 1);
            if (vOldData == null)
            {
                return;
            }
            if (vData == null)
            {
                return;
            }
            for (int i = 0; i < vOldData.AttrIdListLength; i++)
            {
                GameObject Line = m_Attr.transform.Find(i.ToString()).gameObject;
                // An attribute id of -1 marks an unused slot, so the whole row is hidden by zero
                // scale.
                if (vOldData.GetAttrIdList(i) != -1)
                {
                    Line.transform.GetChild(0).GetComponent<UILabel>().text = UITool.GetFormatAttrName(vOldData.GetAttrIdList(i), true);
                    Line.transform.GetChild(1).GetComponent<UILabel>().text = vOldData.GetAttrValueList(i).ToString();
                    Line.transform.GetChild(2).GetComponent<UILabel>().text = vData.GetAttrValueList(i).ToString();
                    // Row 3 alone is formatted through UIManager.GetAttrValueTxt with its property
                    // type instead of the raw number.
                    if (i == 3)
                    {
                        Line.transform.GetChild(1).GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(vOldData.GetAttrValueList(i), (EPropertyType)vOldData.GetAttrIdList(i), 0);
                        Line.transform.GetChild(2).GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(vData.GetAttrValueList(i), (EPropertyType)vData.GetAttrIdList(i), 0);
                    }
                    // Columns 2 and 3 are restored to full scale because the max-level branch may
                    // have shrunk them earlier.
                    Line.transform.GetChild(2).localScale = Vector3.one;
                    Line.transform.GetChild(3).localScale = Vector3.one;
                    // isLevel is true only when UpdateExp finishes a level-up pass, so the per-row
                    // effect plays only then.
                    if (isLevel)
                    {
                        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01_tip", Line.transform.Find("Effect").gameObject, 0, "WS_UI_dengjifenyin_02");
                    }
                }
                else
                {
                    Line.transform.localScale = Vector3.zero;
                }
            }

        }
        else
        {
            // At or above max, only the last row's values are shown and the next-value columns are
            // hidden.
            FB_LevelSealAttr data = FB_LevelSealAttrProvider.Instance.GetDataById(GameDefines.BlessingMax);
            if (data == null)
            {
                return;
            }
            for (int i = 0; i < data.AttrIdListLength; i++)
            {
                GameObject Line = m_Attr.transform.Find(i.ToString()).gameObject;
                if (data.GetAttrIdList(i) != -1)
                {
                    Line.transform.GetChild(0).GetComponent<UILabel>().text = UITool.GetFormatAttrName(data.GetAttrIdList(i), true);
                    Line.transform.GetChild(1).GetComponent<UILabel>().text = data.GetAttrValueList(i).ToString();
                    if (i == 3)
                    {
                        Line.transform.GetChild(1).GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(data.GetAttrValueList(i), (EPropertyType)data.GetAttrIdList(i), 0);
                    }
                    Line.transform.GetChild(2).localScale = Vector3.zero;
                    Line.transform.GetChild(3).localScale = Vector3.zero;
                }
                else
                {
                    Line.transform.localScale = Vector3.zero;
                }
            }
        }
        // Objects 9 to 12 switch to their max-level state here as well as in Init and the tab
        // handlers, so both tabs agree once the cap is reached.
        if (GameManager.gameManager.PlayerDataPool.BlessingLevel >= GameDefines.BlessingMax)
        {
            m_attrlist.m_lstGameObj[9].SetActive(false);
            m_attrlist.m_lstGameObj[10].SetActive(true);
            m_attrlist.m_lstGameObj[11].SetActive(false);
            m_attrlist.m_lstGameObj[12].SetActive(true);
        }
    }

    /// <summary>
    /// Shows the three item slots for consecutive data IDs starting at 103000710, each with its
    /// backpack count.
    /// </summary>
    private void UpdateItem()
    {
        int Id = 103000710;
        for (int i = 0; i < 3; i++)
        {
            int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(Id);
            GameObject Line = m_ItemBlessing.transform.Find(i.ToString()).gameObject;
            CItem item = new CItem();
            item.ItemId = Id;
            var comp = CheckAndAddComp<UIItemCtrl>(Line);
            comp.m_TmpTime = null;
            comp.ChangeItem(item, BitNum);
            comp.SetBtnOnClickNoneBtn();
            string CountStr = string.Empty;
            // The NGUI color tag before the count differs when the count is zero, so empty slots
            // read in another color; for example, a count of 3 gives "[FBFFFF]3".
            if (count == 0)
            {
                CountStr = "[ff5d6b]";
            }
            else
            {
                CountStr = "[FBFFFF]";
            }
            CountStr = CountStr + count;
            comp.SetCountLabel(CountStr);
            // Moving to the next ID keeps slot i tied to 103000710 + i, the same order
            // OnItemBeginBtnClick and PlayLevelUpEffect use.
            Id++;
        }

    }

    /// <summary>
    /// Button layout in the AttributeList: 0 starts item blessing, 1 starts exp blessing, 2 to 7
    /// select a ratio, 8 and 9 switch tabs, 10 opens help. Plain assignment to onClick replaces any
    /// earlier handler, so repeated enables do not stack listeners.
    /// </summary>
    private void InitClick()
    {
        UIEventListener.Get(m_attrlist.m_lstUIButton[0].gameObject).onClick = OnItemBeginBtnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[1].gameObject).onClick = OnExpBeginBtnClick;
        for (int i = 0; i < 6; i++)
        {
            UIEventListener.Get(m_attrlist.m_lstUIButton[i + 2].gameObject).onClick = OnExpRatioBtnClick;
        }
        UIEventListener.Get(m_attrlist.m_lstUIButton[8].gameObject).onClick = OnItemBlessingClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[9].gameObject).onClick = OnExpBlessingClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[10].gameObject).onClick = OnHelpBtnClick;
    }

    /// <summary>
    /// Calls OnEnable directly and then refreshes BitNum and GameDefines.BlessingMax from the table
    /// row count.
    /// </summary>
    public override void Awake()
    {
        OnEnable();
        this.BitNum = Utils.GetBitNumOfItemShowTypeList(11000);
        GameDefines.BlessingMax = FB_LevelSealAttrProvider.Instance.ListData.Count;
        LogModule.DebugLog("GameDefines.BlessingMax = " + GameDefines.BlessingMax);
    }
    /// <summary>
    /// Unregisters the event handlers through OnDisable after the base cleanup.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }
    /// <summary>
    /// Init must run before InitClick and the update calls because it assigns m_attrlist and the
    /// panel object fields. RedBtn must run before TickRed, which chooses the opening tab from the
    /// indicator RedBtn sets.
    /// </summary>
    public override void OnEnable()
    {
        Init();
        InitClick();
        UpdateAttr(false);
        UpdateItem();
        RedBtn();
        TickRed();

        // UpdatePanel receives the new exp, a level-up flag and the previous level; the other two
        // events take no arguments.
        CEventManager.Instance.RegisterEvent<long, bool, int>(EEventType.Event_Blessing, UpdatePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BlessingTips, Tips);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BlessingRed, RedBtn);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long, bool, int>(EEventType.Event_Blessing, UpdatePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BlessingTips, Tips);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BlessingRed, RedBtn);
    }

    /// <summary>
    /// Reads the current level row and builds every static label; if the row is missing it returns
    /// before any field is assigned.
    /// </summary>
    private void Init()
    {
        GameDefines.BlessingMax = FB_LevelSealAttrProvider.Instance.ListData.Count;
        vData = FB_LevelSealAttrProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BlessingLevel);
        if (vData == null)
        {
            return;
        }
        // Float multiplication is used before converting, so 1001 stored exp becomes 1501.5 and
        // Convert.ToInt64 rounds it to 1502.
        m_OneHalfValue = System.Convert.ToInt64((float)GameManager.gameManager.PlayerDataPool.BlessingExp * 1.5f);
        m_DoubleValue = System.Convert.ToInt64((float)GameManager.gameManager.PlayerDataPool.BlessingExp * 2);


        m_attrlist = transform.GetComponent<AttributeList>();
        // Objects 5 to 8 are set as OnItemBlessingClick sets them, so the item tab is shown first;
        // TickRed may switch it afterwards.
        m_attrlist.m_lstGameObj[6].SetActive(true);
        m_attrlist.m_lstGameObj[5].SetActive(false);
        m_attrlist.m_lstGameObj[8].SetActive(false);
        m_attrlist.m_lstGameObj[7].SetActive(true);
        m_Exp = transform.Find("BlessingExp").gameObject;
        m_ExpBlessing = transform.Find("Blessing/ExpBlessing").gameObject;
        m_ItemBlessing = transform.Find("Blessing/ItemBlessing").gameObject;
        m_Attr = transform.Find("BlessingAttr").gameObject;
        m_ExpBlessing.transform.localScale = Vector3.zero;
        m_ItemBlessing.transform.localScale = Vector3.one;
        m_Exp.transform.Find("Label").GetComponent<UILabel>().text = "Lv." + GameManager.gameManager.PlayerDataPool.BlessingLevel.ToString();
        m_Exp.transform.Find("ExpInfo/ExpValue").GetComponent<UILabel>().text = ShowExp(GameManager.gameManager.PlayerDataPool.BlessingLevel);
        m_Exp.transform.Find("ExpInfo/ExpLabel").GetComponent<UILabel>().text = string.Format("{0}/{1}", ShowExp(GameManager.gameManager.PlayerDataPool.curBlessingExp), ShowExp(vData.Exp));
        // Bar fraction is current exp over the level's requirement, e.g. 250 of 1000 gives 0.25.
        m_Exp.transform.Find("ExpInfo").GetComponent<UIProgressBar>().value = (float)GameManager.gameManager.PlayerDataPool.curBlessingExp / (float)vData.Exp;
        m_ExpBlessing.transform.Find("1/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16500) + StrDictionary.GetClientDictionaryString(16501);
        m_ExpBlessing.transform.Find("2/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16502);
        m_ExpBlessing.transform.Find("3/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16504);

        // Cost is ceil(scaled exp / rate), with the rate clamped to at least 1 so it never divides
        // by zero and the result floored at 1. Example: 1000 stored exp gives 1500; with rate 400,
        // 1500/400 = 3.75, shown as 4.
        m_ExpBlessing.transform.Find("2/value").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16503, System.Math.Max((int)System.Math.Ceiling((double)m_OneHalfValue / (double)System.Math.Max(GameManager.gameManager.ServerCfg.LevelSealOneHalfRate, 1)), 1));
        m_ExpBlessing.transform.Find("3/value").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16505, System.Math.Max((int)System.Math.Ceiling((double)m_DoubleValue / (double)System.Math.Max(GameManager.gameManager.ServerCfg.LevelSealDoubleRate, 1)), 1));
        // With no stored exp the formula above would still show 1 because of the floor, so both
        // cost labels are overwritten with 0.
        if (GameManager.gameManager.PlayerDataPool.BlessingExp == 0)
        {
            m_ExpBlessing.transform.Find("2/value").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16503, 0);
            m_ExpBlessing.transform.Find("3/value").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16505, 0);
        }

        NGUITools.AddChild(transform.Find("Scale/Effect").gameObject, m_attrlist.m_lstGameObj[0]);
        m_attrlist.m_lstGameObj[1].SetActive(true);

        m_ItemBtn = m_attrlist.m_lstGameObj[14];
        m_ExpBtn = m_attrlist.m_lstGameObj[15];
        m_ItemRoot01 = m_attrlist.m_lstGameObj[17];
        m_ItemRoot02 = m_attrlist.m_lstGameObj[18];
        m_ItemRoot03 = m_attrlist.m_lstGameObj[19];

        m_LabItemBtn = m_attrlist.m_lstLabel[0];
        m_LabExpBtn = m_attrlist.m_lstLabel[1];
        m_BtnItem = m_attrlist.m_lstUIButton[0];
        m_BtnExp = m_attrlist.m_lstUIButton[1];

        m_HasExp = m_attrlist.m_lstGameObj[20].GetComponent<UILabel>();
        UIManager.SetLabel(m_HasExp, StrDictionary.GetClientDictionaryString(16542, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.BlessingExp)));

        // Hides every ratio selection mark and then marks ratio 1, matching m_ExpRatio = 1 below.
        for (int i = 1; i < 4; i++)
        {
            m_ExpBlessing.transform.Find(i + "/Select").localScale = Vector3.zero;
        }
        m_ExpBlessing.transform.Find("1/Select").localScale = Vector3.one;

        m_ExpRatio = 1;
        if (GameManager.gameManager.PlayerDataPool.BlessingLevel >= GameDefines.BlessingMax)
        {
            m_attrlist.m_lstGameObj[9].SetActive(false);
            m_attrlist.m_lstGameObj[10].SetActive(true);
            m_attrlist.m_lstGameObj[11].SetActive(false);
            m_attrlist.m_lstGameObj[12].SetActive(true);
        }
        else
        {
            m_attrlist.m_lstGameObj[9].SetActive(true);
            m_attrlist.m_lstGameObj[10].SetActive(false);
            m_attrlist.m_lstGameObj[11].SetActive(true);
            m_attrlist.m_lstGameObj[12].SetActive(false);
        }

        // The child is added only when the container is empty, so re-enabling the panel does not
        // create duplicates.
        if (m_attrlist.m_lstGameObj[1].transform.childCount == 0)
            NGUITools.AddChild(m_attrlist.m_lstGameObj[1], m_attrlist.m_lstGameObj[2]);

        var title = CheckAndAddComp<UICommonTitle>(m_attrlist.m_lstGameObj[13]);
        title.Init(423, true, false, MONEYTYPE._YUANBAO, MONEYTYPE._TILI, MONEYTYPE._BIND_YUANBAO);
        title.SetTitle(StrDictionary.GetClientDictionaryString(16532));
        title.closeCallBack = OnCloseBtnClick;

        // Combat value comes from GetPower for the current level and is refreshed in UpdatePanel
        // after each reply.
        CombatList = CheckAndAddComp<CombatShow>(m_attrlist.m_lstGameObj[16]);
        CombatList.SetCombat(GetPower(GameManager.gameManager.PlayerDataPool.BlessingLevel), false, true, 423);

        // Button labels and enabled state are set last, after m_BtnExp, m_BtnItem and the two
        // labels have been assigned above.
        UpdateBlessingBtnState();
    }

    /// <summary>
    /// Shows the item tab by scale and swaps the two tab label colors; OnExpBlessingClick does the
    /// mirror image.
    /// </summary>
    public void OnItemBlessingClick(GameObject go)
    {

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        m_ItemBlessing.transform.localScale = Vector3.one;
        m_ExpBlessing.transform.localScale = Vector3.zero;
        m_attrlist.m_lstGameObj[6].SetActive(true);
        m_attrlist.m_lstGameObj[5].SetActive(false);
        m_attrlist.m_lstGameObj[8].SetActive(false);
        m_attrlist.m_lstGameObj[7].SetActive(true);
        m_ExpBtn.transform.Find("Label").GetComponent<UILabel>().color = Utils.GetColorByString("FFE9C0");
        m_ItemBtn.transform.Find("Label").GetComponent<UILabel>().color = Utils.GetColorByString("1C2832");

        if (GameManager.gameManager.PlayerDataPool.BlessingLevel >= GameDefines.BlessingMax)
        {
            m_attrlist.m_lstGameObj[9].SetActive(false);
            m_attrlist.m_lstGameObj[10].SetActive(true);
            m_attrlist.m_lstGameObj[11].SetActive(false);
            m_attrlist.m_lstGameObj[12].SetActive(true);
        }


    }

    public void OnExpBlessingClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        m_ItemBlessing.transform.localScale = Vector3.zero;
        m_ExpBlessing.transform.localScale = Vector3.one;
        m_attrlist.m_lstGameObj[5].SetActive(true);
        m_attrlist.m_lstGameObj[6].SetActive(false);
        m_attrlist.m_lstGameObj[7].SetActive(false);
        m_attrlist.m_lstGameObj[8].SetActive(true);
        m_ExpBtn.transform.Find("Label").GetComponent<UILabel>().color = Utils.GetColorByString("1C2832");
        m_ItemBtn.transform.Find("Label").GetComponent<UILabel>().color = Utils.GetColorByString("FFE9C0");



        if (GameManager.gameManager.PlayerDataPool.BlessingLevel >= GameDefines.BlessingMax)
        {
            m_attrlist.m_lstGameObj[9].SetActive(false);
            m_attrlist.m_lstGameObj[10].SetActive(true);
            m_attrlist.m_lstGameObj[11].SetActive(false);
            m_attrlist.m_lstGameObj[12].SetActive(true);
        }
    }

    /// <summary>
    /// Sends an item level-up request only if any of the three item IDs is in the backpack,
    /// otherwise shows a tip.
    /// </summary>
    public void OnItemBeginBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000710) > 0 || GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000711) > 0 || GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000712) > 0)
        {
            CG_RequestLevelSealLevelUp vNetData = new CG_RequestLevelSealLevelUp();
            vNetData.Type = (byte)2;
            NetworkSystem.Instance.SendMessage(vNetData);
            // Clearing both flags makes the next UpdatePanel leave stored exp alone and makes Tips
            // stay silent.
            isExp = false;
            m_isExpBlessing = false;
            // Counts are taken right after sending, before any reply arrives, so they hold the
            // pre-consumption amounts that PlayLevelUpEffect compares against.
            m_ItemHaveCount01 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000710);
            m_ItemHaveCount02 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000711);
            m_ItemHaveCount03 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000712);
            return;
        }

        MessageTipManager.ShowTips(2108);
    }

    IEnumerator ItemBlessing()
    {
        yield return new WaitForSeconds(0f);
        // Creates the timer whose callback is OnClickLevel; its handle is kept in timerId so
        // OnStopBtnClick can remove it.
        timerId = CreateAndAddTimer(0, 0.2f, -1, false, OnClickLevel, null);
    }

    /// <summary>
    /// Restores the begin button, hides stop, and removes the repeating timer.
    /// </summary>
    public void OnStopBtnClick()
    {
        m_ItemBlessing.transform.Find("begin").localScale = Vector3.one;
        m_ItemBlessing.transform.Find("stop").localScale = Vector3.zero;

        CheckAndRemoveTimer(timerId);
    }

    /// <summary>
    /// Timer callback: sends one item request if any of the three IDs is held, checked in ID order;
    /// once all three are empty it shows a tip and stops the timer.
    /// </summary>
    private void OnClickLevel(object o)
    {
        int Id = 103000710;
        for (int i = 0; i < 3; i++)
        {
            int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(Id);
            if (count > 0)
            {
                CG_RequestLevelSealLevelUp vNetData = new CG_RequestLevelSealLevelUp();
                vNetData.Type = (byte)2;
                NetworkSystem.Instance.SendMessage(vNetData);
                return;
            }
            else
            {
                Id++;
            }
        }
        MessageTipManager.ShowTips(1713);
        OnStopBtnClick();
    }

    /// <summary>
    /// Relies on the clicked button's GameObject being named "1", "2" or "3": the name locates the
    /// "N/Select" mark and is parsed into the ratio. A non-numeric name makes int.Parse throw, and
    /// any other number leaves m_cost unchanged.
    /// </summary>
    public void OnExpRatioBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        for (int i = 1; i < 4; i++)
        {
            m_ExpBlessing.transform.Find(i.ToString() + "/Select").localScale = Vector3.zero;
        }
        m_ExpBlessing.transform.Find(go.name + "/Select").localScale = Vector3.one;
        m_ExpRatio = int.Parse(go.name);
        switch (m_ExpRatio)
        {
            case 1:
                m_cost = 0;

                break;
            case 2:
                // Same cost formula as the labels in Init, so the confirm box matches the
                // displayed price.
                m_cost = System.Math.Max((int)System.Math.Ceiling((double)(m_OneHalfValue / (double)System.Math.Max(GameManager.gameManager.ServerCfg.LevelSealOneHalfRate, 1))), 1);
                m_GetExp = System.Convert.ToInt64((float)GameManager.gameManager.PlayerDataPool.BlessingExp * 1.5f);
                break;
            case 3:
                m_cost = System.Math.Max((int)System.Math.Ceiling((double)(m_DoubleValue / (double)System.Math.Max(GameManager.gameManager.ServerCfg.LevelSealDoubleRate, 1))), 1);
                m_GetExp = System.Convert.ToInt64((float)GameManager.gameManager.PlayerDataPool.BlessingExp * 2);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Refuses when no exp is stored. Ratios 2 and 3 first ask for confirmation with the cost and
    /// percentage, with ClickOk as the OK callback, while ratio 1 sends at once.
    /// </summary>
    public void OnExpBeginBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        if (GameManager.gameManager.PlayerDataPool.BlessingExp == 0)
        {
            MessageTipManager.ShowTips(16526);
            return;
        }
        if (m_ExpRatio == 2 || m_ExpRatio == 3)
        {
            string rat = "";
            if (m_ExpRatio == 2)
            {
                rat = "150%";
            }
            else
            {
                rat = "200%";
            }

            string txt = StrDictionary.GetClientDictionaryString(16548, m_cost, rat);
            string title = StrDictionary.GetClientDictionaryString(1672014);
            MessageBoxLogic.OpenOKCancelBox(txt, title, ClickOk);
        }
        else
            ClickOk();
    }

    void ClickOk()
    {
        CG_RequestLevelSealLevelUp vNetData = new CG_RequestLevelSealLevelUp();
        vNetData.Type = (byte)1;
        // CostType maps ratio 1, 2 and 3 to 0, 1 and 2.
        vNetData.CostType = (byte)(m_ExpRatio - 1);
        NetworkSystem.Instance.SendMessage(vNetData);
        isExp = true;
        m_isExpBlessing = true;
    }

    /// <summary>
    /// Passes a freshly created ItemBlessing enumerator to RemoveCoroutine.
    /// </summary>
    public void OnCloseBtnClick()
    {
        RemoveCoroutine(ItemBlessing());
    }

    public void OnHelpBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(16507), StrDictionary.GetClientDictionaryString(16506));
    }

    /// <summary>
    /// Event handler after a level-up reply. It refreshes the indicators and item slots, animates
    /// the bar, and recomputes the cost labels from whatever stored exp remains.
    /// </summary>
    public void UpdatePanel(long Exp, bool islevel, int oldlevel)
    {
        RedBtn();
        UpdateItem();
        // After an exp request the stored exp is treated as spent, so it is zeroed locally before
        // the cost labels are recomputed below.
        if (m_isExpBlessing)
        {
            m_Exp.transform.Find("ExpInfo/ExpValue").GetComponent<UILabel>().text = ShowExp(0);
            GameManager.gameManager.PlayerDataPool.BlessingExp = 0;
        }


        // value is the fraction currently on the bar; value2 is the new exp over the requirement
        // of the level in vData.
        float value = m_Exp.transform.Find("ExpInfo").GetComponent<UIProgressBar>().value;
        float value2 = (float)Exp / (float)vData.Exp;
        // On level-up, vData moves to the new level and UpdateExp first fills the bar to 1 against
        // the old level's cap, then fills from 0 to the new fraction. Without level-up, the bar
        // fills from its current value to value2.
        if (islevel)
        {
            vOldData = FB_LevelSealAttrProvider.Instance.GetDataById(oldlevel);
            vData = FB_LevelSealAttrProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BlessingLevel);
            if (vOldData == null)
            {
                return;
            }
            if (vData == null)
            {
                return;
            }
            value2 = (float)Exp / (float)vData.Exp;
            AddAndProcessCoroutine(UpdateExp(value, 1, value2, (GameManager.gameManager.PlayerDataPool.curBlessingExp)));
        }
        else
        {
            AddAndProcessCoroutine(UpdateExp(value, value2, 0, GameManager.gameManager.PlayerDataPool.curBlessingExp));
        }
        m_Exp.transform.Find("Label").GetComponent<UILabel>().text = "Lv." + GameManager.gameManager.PlayerDataPool.BlessingLevel.ToString();
        m_Exp.transform.Find("ExpInfo/ExpValue").GetComponent<UILabel>().text = ShowExp(GameManager.gameManager.PlayerDataPool.BlessingLevel);
        if (CombatList != null)
        {
            CombatList.SetCombat(GetPower(GameManager.gameManager.PlayerDataPool.BlessingLevel), false, true, 423);
        }
        m_OneHalfValue = System.Convert.ToInt64((float)GameManager.gameManager.PlayerDataPool.BlessingExp * 1.5f);
        m_DoubleValue = System.Convert.ToInt64((float)GameManager.gameManager.PlayerDataPool.BlessingExp * 2);
        m_ExpBlessing.transform.Find("2/value").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16503, System.Math.Max((int)System.Math.Ceiling((double)m_OneHalfValue / (double)(System.Math.Max(GameManager.gameManager.ServerCfg.LevelSealOneHalfRate, 1))), 1));
        m_ExpBlessing.transform.Find("3/value").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16505, System.Math.Max((int)System.Math.Ceiling((double)m_DoubleValue / (double)(System.Math.Max(GameManager.gameManager.ServerCfg.LevelSealDoubleRate, 1))), 1));
        // Same zero override as in Init, since the ceiling formula floors the displayed cost at 1.
        if (GameManager.gameManager.PlayerDataPool.BlessingExp == 0)
        {
            m_ExpBlessing.transform.Find("2/value").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16503, 0);
            m_ExpBlessing.transform.Find("3/value").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16505, 0);
        }
        UIManager.SetLabel(m_HasExp, StrDictionary.GetClientDictionaryString(16542, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.BlessingExp)));

        UpdateBlessingBtnState();
    }

    /// <summary>
    /// Steps the bar by 0.1 every 0.02 s from curExp toward Exp, so a full bar takes about ten
    /// steps. Exp == 1 marks a level-up pass: the label shows the old level's cap, then attributes
    /// refresh with effects and a second loop fills from 0 to Exp2.
    /// </summary>
    IEnumerator UpdateExp(float curExp, float Exp, float Exp2, long expValue)
    {
        float exp = curExp;
        while (exp < Exp)
        {
            long maxExp = 0;
            if (Exp == 1)
            {
                maxExp = vOldData.Exp;
            }
            else
            {
                maxExp = vData.Exp;
            }
            yield return new WaitForSeconds(0.02f);
            // The bar and label are written before exp is incremented, so each frame shows the
            // value reached on the previous step.
            m_Exp.transform.Find("ExpInfo").GetComponent<UIProgressBar>().value = exp;
            m_Exp.transform.Find("ExpInfo/ExpLabel").GetComponent<UILabel>().text = string.Format("{0}/{1}", ShowExp(expValue), ShowExp(maxExp));
            m_attrlist.m_lstGameObj[1].SetActive(true);
            exp += 0.1f;
        }
        // UpdateAttr runs only after the fill finishes, so the attribute rows change after the bar
        // animation rather than before it.
        if (Exp == 1)
        {
            UpdateAttr(true);
            PlayLevelUpEffect();
            exp = 0;
            while (exp < Exp2)
            {
                yield return new WaitForSeconds(0.02f);
                m_Exp.transform.Find("ExpInfo").GetComponent<UIProgressBar>().value = exp;
                m_Exp.transform.Find("ExpInfo/ExpLabel").GetComponent<UILabel>().text = string.Format("{0}/{1}", ShowExp(expValue), ShowExp(vData.Exp));
                m_attrlist.m_lstGameObj[1].SetActive(true);
                exp += 0.1f;
            }
        }
        else
        {
            UpdateAttr(false);
        }
    }

    /// <summary>
    /// Combat value of a level: the sum of each attribute's value times the Ratio of its
    /// FB_AttrPowerBase row, skipping ids with no row. Ids divisible by 10000 are bumped by one, so
    /// level 0 looks up row 1. For example, values 100 and 50 with ratios 2.0 and 0.5 give 225.
    /// </summary>
    private int GetPower(int nId)
    {
        float GetPower = 0;
        if (nId % 10000 == 0)
        {
            nId++;
        }
        FB_LevelSealAttr vData = FB_LevelSealAttrProvider.Instance.GetDataById(nId);
        if (vData == null)
        {
            return 0;
        }
        for (int i = 0; i < vData.AttrIdListLength; i++)
        {
            FB_AttrPowerBase vData1 = FB_AttrPowerBaseProvider.Instance.GetDataById(vData.GetAttrIdList(i));
            if (vData1 != null)
            {
                GetPower += ((vData1.Ratio) * (vData.GetAttrValueList(i)));
            }
        }

        // Convert.ToInt32 on the float sum rounds to the nearest integer, with halves going to the
        // even neighbour.
        return System.Convert.ToInt32(GetPower);
    }

    /// <summary>
    /// Tip event handler: speaks only after an exp request, using a plain message for ratio 1 and
    /// one carrying m_cost and m_GetExp for ratios 2 and 3.
    /// </summary>
    public void Tips()
    {
        if (isExp)
        {
            if (m_ExpRatio == 1)
            {
                MessageTipManager.ShowTips(16525);
            }
            else
            {
                MessageTipManager.ShowTips(16508, m_cost, m_GetExp);
            }

        }
    }

    /// <summary>
    /// Plays the level-up sound and effects, plus a usage effect on each item root whose backpack
    /// count has fallen below the snapshot taken in OnItemBeginBtnClick.
    /// </summary>
    public void PlayLevelUpEffect()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22022, 1.0f);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_dengjifenyin_02", transform.Find("Scale/Effect").gameObject, 0, "BG_FirstEffect", 5000);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_03", m_Exp.transform.Find("ExpInfo/EffectRoot").gameObject, 0, "BG_FirstEffect");
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000710) < m_ItemHaveCount01)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip", m_ItemRoot01, 0, "ItemEffect");
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000711) < m_ItemHaveCount02)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip", m_ItemRoot02, 0, "ItemEffect");
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103000712) < m_ItemHaveCount03)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip", m_ItemRoot03, 0, "ItemEffect");
        }
    }

    /// <summary>
    /// Formats exp with units of 10^4, 10^8 and 10^12, two truncated decimals and a dictionary
    /// suffix. Example: 123456 gives 12 and 3456 / 100 = 34, so "12.34" plus the suffix; values
    /// under 10000 are printed as is.
    /// </summary>
    string ShowExp(long Exp)
    {
        int Wang = 10000;
        int Yi = 100000000;

        long WanYi = 1000000000000;
        if (Exp < Wang)
        {
            return Exp.ToString();
        }
        else if (Exp < Yi)
        {
            return (Exp / Wang).ToString() + "." + ((Exp % Wang / (Wang / 100))).ToString("D2") + StrDictionary.GetClientDictionaryString(16533);
        }
        else if (Exp < WanYi)
        {
            return (Exp / Yi).ToString() + "." + ((Exp % Yi / (Yi / 100))).ToString("D2") + StrDictionary.GetClientDictionaryString(16534);
        }
        else
        {
            return (Exp / WanYi).ToString() + "." + ((Exp % WanYi / (WanYi / 100))).ToString("D2") + StrDictionary.GetClientDictionaryString(16535);
        }
    }


    /// <summary>
    /// Sets two indicators below max level. Object 3 is active if any of the three item IDs is
    /// held. Object 4 is active if stored plus current exp reaches the level requirement, e.g. 800
    /// stored + 300 current against 1000. At max level both are hidden.
    /// </summary>
    void RedBtn()
    {
        int Id = 103000710;
        bool isexp = false;
        if (GameManager.gameManager.PlayerDataPool.BlessingLevel < GameDefines.BlessingMax)
        {
            for (int i = 0; i < 3; i++)
            {
                int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(Id);
                if (count > 0)
                {
                    isexp = true;
                }
                Id++;
            }
            if (isexp)
            {
                m_attrlist.m_lstGameObj[3].SetActive(true);
            }
            else
            {
                m_attrlist.m_lstGameObj[3].SetActive(false);
            }
            if (GameManager.gameManager.PlayerDataPool.BlessingExp + GameManager.gameManager.PlayerDataPool.curBlessingExp >= vData.Exp)
            {
                m_attrlist.m_lstGameObj[4].SetActive(true);
            }
            else
            {
                m_attrlist.m_lstGameObj[4].SetActive(false);
            }
        }
        else
        {
            m_attrlist.m_lstGameObj[3].SetActive(false);
            m_attrlist.m_lstGameObj[4].SetActive(false);
        }
    }
    /// <summary>
    /// Opens the exp tab when indicator 4 is active, otherwise the item tab.
    /// </summary>
    void TickRed()
    {
        if (m_attrlist.m_lstGameObj[4].activeSelf)
        {
            OnExpBlessingClick(gameObject);
        }


        else
        {
            OnItemBlessingClick(gameObject);
        }
    }

    /// <summary>
    /// Compares the level with the ID of the table's last row. At or above it, both start buttons
    /// are disabled and share one label; below it, each button gets its own label and is enabled.
    /// </summary>
    void UpdateBlessingBtnState()
    {   
        var list = FB_LevelSealAttrProvider.Instance.ListData;
        if (list == null)
            return;
        var maxData = list[list.Count -1];
        if(GameManager.gameManager.PlayerDataPool.BlessingLevel >= maxData.ID)
        {
            m_LabExpBtn.text = StrDictionary.GetClientDictionaryString(16546);
            m_LabItemBtn.text = StrDictionary.GetClientDictionaryString(16546);
            m_BtnExp.isEnabled = false;
            m_BtnItem.isEnabled = false;
        }
        else
        {
            m_LabExpBtn.text = StrDictionary.GetClientDictionaryString(16545);
            m_LabItemBtn.text = StrDictionary.GetClientDictionaryString(16544);
            m_BtnExp.isEnabled = true;
            m_BtnItem.isEnabled = true;
        }
    }
}
