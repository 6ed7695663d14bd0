/*
 * Fills the price buttons, tip bubble and attribute list of the ShouHu renew panel for one item,
 * and sends the renew request when a price button is clicked. Init reads the item's ShouHuBase row
 * for the two prices, picks the name sprite, starts the looping tip timer and calls InitAttr. The
 * number of rows InitAttr places then sets the height of the attribute background. Through
 * SetBaseData, InitAttr also adds base values to BaseCombatPower and strengthening values to
 * AddCombatPower. Awake must bind references before InitVar reads the background's starting
 * height, and OnDisable removes the timer so a later Init can create a new one.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShouHuRenewTag : ComponentBase
{
    private GameObject m_BtnBindMoney;
    private GameObject m_BtnMoney;

    private UITable m_Table;

    private UILabel m_LabBtnBindMoney;
    private UILabel m_LabBtnMoney;
    private UILabel m_LabTipsDialog;
    private TweenAlpha m_TwnAlphaTipsDialog;

    private UISprite m_SprName;
    private UISprite m_SprAttrBg;
    private string[] m_ResNames;

    /// <summary>
    /// Countdown, in timer ticks, for the tip bubble cycle driven by UpdateTips.
    /// </summary>
    private int leftTime;
    /// <summary>
    /// Number of attribute rows InitAttr placed, which sets the background height.
    /// </summary>
    private int m_attrShowCount;
    /// <summary>
    /// Background height read once in InitVar, used as the base for three rows.
    /// </summary>
    private int m_attrInitHeight;

    /// <summary>
    /// Id of the current item, sent with each renew request.
    /// </summary>
    private int m_ItemId = -1;
    /// <summary>
    /// A value of -1 means no tip timer exists, and InitTimerDialog creates one only then.
    /// </summary>
    private int timerID = -1;//计时器
    public int BaseDataPanelHeight
    {
        get;
        set;
    }
    /// <summary>
    /// SetBaseData adds to this for each matched strengthening value.
    /// </summary>
    public float AddCombatPower
    {
        get;
        set;
    }
    /// <summary>
    /// SetBaseData adds each placed base attribute's combat power to this.
    /// </summary>
    public float BaseCombatPower
    {
        get;
        set;
    }
    public override void Awake()
    {
        InitInspector();
        // InitVar must follow InitInspector because it reads m_SprAttrBg.height.
        InitVar();
        OnEnable();
    }

    public override void OnEnable()
    {

    }


    public override void OnDisable()
    {
        // Stops the tip timer when the panel hides.
        DisVar();

    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }
    public void Init(CItem vEquip)
    {
        if (vEquip == null)
        {
            return;
        }

        // The id is stored before the table lookup, so the buttons send it even if no ShouHuBase
        // row exists.
        m_ItemId = vEquip.ItemId;

        FB_ShouHuBase vShouHuBase = FB_ShouHuBaseProvider.Instance.GetDataById(m_ItemId);
        if (vShouHuBase == null)
        {
            return;
        }

        m_LabBtnBindMoney.text = vShouHuBase.RenewNeedBindYuanBao.ToString();
        m_LabBtnMoney.text = vShouHuBase.RenewNeedYuanBao.ToString();
        // A bind price of -1 hides the bind button and centers the YuanBao button.
        SetBtnStateSeniorShouhu(vShouHuBase.RenewNeedBindYuanBao == -1);

        // The three listed item ids use the first name sprite, and any other id uses the second.
        m_SprName.spriteName = m_ResNames[(m_ItemId == 110010043 
            || m_ItemId == 110010053 
            || m_ItemId == 110010065 ) ? 0 : 1];

        // Passing false lets the tip timer start if none is running.
        InitTimerDialog(false);
        InitAttr(vEquip, false, true, null);
        // The background changes by 20 units per row from a three-row base. With 5 rows it is 40
        // taller than its starting height, and with 2 rows it is 20 shorter.
        m_SprAttrBg.height = m_attrInitHeight + ((m_attrShowCount - 3) * 20);
    }

    #region Private

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();

        m_BtnBindMoney = attrList.m_lstGameObj[(int)EShouHuRenewTag.EShouHuRenewTag_BtnBindMoney];
        m_BtnMoney = attrList.m_lstGameObj[(int)EShouHuRenewTag.EShouHuRenewTag_BtnMoney];
        m_Table = attrList.m_lstGameObj[(int)EShouHuRenewTag.EShouHuRenewTag_Table].GetComponent<UITable>();

        m_LabBtnBindMoney = attrList.m_lstLabel[(int)EShouHuRenewTag.EShouHuRenewTag_LabBtnBindMoney];
        m_LabBtnMoney = attrList.m_lstLabel[(int)EShouHuRenewTag.EShouHuRenewTag_LabBtnMoney];
        m_LabTipsDialog = attrList.m_lstLabel[(int)EShouHuRenewTag.EShouHuRenewTag_LabTipsDialog];
        m_TwnAlphaTipsDialog = attrList.m_lstLabel[(int)EShouHuRenewTag.EShouHuRenewTag_LabTipsDialog].gameObject.GetComponent<TweenAlpha>();

        m_SprName = attrList.m_lstSprite[(int)EShouHuRenewTag.EShouHuRenewTag_SprName];
        m_SprAttrBg = attrList.m_lstSprite[(int)EShouHuRenewTag.EShouHuRenewTag_SprAttrBg];

        // Assigning onClick replaces any earlier handler instead of adding a second one.
        UIEventListener.Get(m_BtnBindMoney).onClick = OnBtnBindMoney;
        UIEventListener.Get(m_BtnMoney).onClick = OnBtnMoney;
    }

    private void InitVar()
    {
        // Entries 0 and 1 are the two name sprites chosen in Init.
        m_ResNames = new string[2];
        m_ResNames[0] = "shouhuname01";
        m_ResNames[1] = "shouhuname02";
        m_attrShowCount = 0;
        // Captured after InitInspector so that Init can resize from the authored height.
        m_attrInitHeight = m_SprAttrBg.height;

    }

    private void ResetInspector()
    {
        m_BtnBindMoney = null;
        m_BtnMoney = null;

        m_Table = null;

        m_LabBtnBindMoney = null;
        m_LabBtnMoney = null;
        m_LabTipsDialog = null;

        m_SprName = null;
        m_SprAttrBg = null;

        m_TwnAlphaTipsDialog = null;
    }

    private void ResetVar()
    {
        m_ResNames = null;
        leftTime = 0;
        m_attrShowCount = 0;
        m_attrInitHeight = 0;
    }

    private void DisVar()
    {
        TimerManager.Inst.RemoveTimer(timerID);
        // Resetting the id lets InitTimerDialog create a fresh timer on the next Init.
        timerID = -1;
    }

    private void OnBtnBindMoney(GameObject go)
    {
        // Both buttons send the same request and differ only in IsYuanBao, which is false here and
        // true in OnBtnMoney.
        CG_RenewShouHu_Ask vRenewShouHu = new CG_RenewShouHu_Ask();
        vRenewShouHu.ItemId = m_ItemId;
        vRenewShouHu.IsYuanBao = false;
        NetworkSystem.Instance.SendMessage(vRenewShouHu);

        // The debug line is logged only in development builds or the editor.
        if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
        {

            LogModule.DebugLog("點擊了綁元續費：" + vRenewShouHu.ItemId + "isYubao: " + vRenewShouHu.IsYuanBao.ToString());
        }

    }

    private void OnBtnMoney(GameObject go)
    {
        CG_RenewShouHu_Ask vRenewShouHu = new CG_RenewShouHu_Ask();
        vRenewShouHu.ItemId = m_ItemId;
        vRenewShouHu.IsYuanBao = true;
        NetworkSystem.Instance.SendMessage(vRenewShouHu);

        if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
        {

            LogModule.DebugLog("點擊了元寶續費：" + vRenewShouHu.ItemId + "isYubao: " + vRenewShouHu.IsYuanBao.ToString());
        }
    }

    private void SetLabTipsDialog(int diaId)
    {
        if (m_LabTipsDialog == null || m_LabTipsDialog.gameObject == null)
        {
            return;
        }

        // Shows the dictionary text, activates the label and restarts its alpha tween forward from
        // the first frame.
        m_LabTipsDialog.text = StrDictionary.GetClientDictionaryString(diaId);
        SetLabTipsDialogState(true);
        m_TwnAlphaTipsDialog.enabled = true;
        m_TwnAlphaTipsDialog.PlayForward();
        m_TwnAlphaTipsDialog.ResetToBeginning();
    }

    private void SetLabTipsDialogState(bool flag)
    {
        // SetActive is called only when the state actually changes.
        if (m_LabTipsDialog != null && m_LabTipsDialog.gameObject != null && m_LabTipsDialog.gameObject.activeSelf != flag)
        {
            m_LabTipsDialog.gameObject.SetActive(flag);
        }
    }

    private void SetBtnStateSeniorShouhu(bool isSenior)
    {
        // The button is toggled only when its state is wrong. Senior hides the bind button, and
        // otherwise it is shown.
        if (m_BtnBindMoney != null && m_BtnBindMoney.activeSelf == isSenior)
        {
            m_BtnBindMoney.SetActive(!isSenior);
        }
        // With the bind button hidden, the money button is centered at x 0, and otherwise it sits
        // at x 70.
        m_BtnMoney.transform.localPosition = new Vector3(isSenior ? 0 : 70, 0, 0);

    }

    // 更新循环提示
    private void UpdateTips(System.Object obj)
    {
        // This runs once per timer tick. Starting from 0, the first tick reaches -1, which resets
        // the count to 5 and shows dictionary string 9709 with a forward fade. At 4 the tween is
        // stopped, 3 and 2 hold, at 1 it fades back and at 0 the label hides. The next tick
        // restarts the cycle, so it repeats every six ticks.
        leftTime--;

        if (leftTime < 0)
        {
            leftTime = 5;
            SetLabTipsDialog(9709);
        }

        if (leftTime == 0)
        {
            SetLabTipsDialogState(false);
        }

        if (leftTime == 4)
        {
            m_TwnAlphaTipsDialog.enabled = false;
        }

        if (leftTime == 1)
        {
            m_TwnAlphaTipsDialog.enabled = true;
            m_TwnAlphaTipsDialog.PlayReverse();
            m_TwnAlphaTipsDialog.ResetToBeginning();
        }
    }
    // 初始化计时器
    private void InitTimerDialog(bool isHave)
    {
        SetLabTipsDialogState(false);

        // A timer is created only when none exists and isHave is false, so repeated Init calls
        // start no extra timers. nTime is a random float from 0 to 2 and is passed with 1f, with
        // UpdateTips as the callback.
        if (timerID == -1 && !isHave)
        {
            float nTime = UnityEngine.Random.Range(0f, 2f);
            timerID = TimerManager.Inst.CreateTimer(nTime, 1f, -1, false, UpdateTips, null);
        }
    }

    public void InitAttr(CItem vEquip, bool bIsOther, bool bIsEnd, ShowItem nOtherEquip)
    {
        int nStrengthLvl = 0;
        int nComponent = vEquip.GetEquipAttrTab.Component;

        // For another player's item the level comes from nOtherEquip, which must then be non-null.
        if (bIsOther)
        {
            nStrengthLvl = nOtherEquip.EquipQHLevel;
        }
        else
        {
            // A component of -1 has no slot, so there is no strengthening level.
            if (nComponent == -1)
            {
                nStrengthLvl = 0;
            }
            else
            {
                // The slot's strengthening level applies only when this exact item, matched by
                // GUID, is in EquipPack. Otherwise the level stays 0.
                bool isHas = false;
                List<CItem> pack = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
                for (int i = 0; i < pack.Count; i++)
                {
                    if (pack[i].ItemGuid == vEquip.ItemGuid)
                    {
                        isHas = true;
                        break;
                    }
                }
                if (isHas)
                {
                    nStrengthLvl = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[nComponent];
                }
            }
        }


        int nId = -1;
        int nValue = -1;
        // Rows are written at m_attrShowCount, which advances only for a positive id. So an
        // attribute with id 0 or below is overwritten by the next one, and placed rows stay
        // contiguous.
        m_attrShowCount = 0;
        for (int i = 0; i < m_Table.transform.childCount; i++)
        {
            switch (i)
            {
                case 0:
                    nId = vEquip.GetEquipAttrTab.Attribute0ID;
                    nValue = vEquip.GetEquipAttrTab.Attribute0Value;
                    break;
                case 1:
                    nId = vEquip.GetEquipAttrTab.Attribute1ID;
                    nValue = vEquip.GetEquipAttrTab.Attribute1Value;
                    break;
                case 2:
                    nId = vEquip.GetEquipAttrTab.Attribute2ID;
                    nValue = vEquip.GetEquipAttrTab.Attribute2Value;
                    break;
                case 3:
                    nId = vEquip.GetEquipAttrTab.Attribute3ID;
                    nValue = vEquip.GetEquipAttrTab.Attribute3Value;
                    break;

                case 4:
                    nId = vEquip.GetEquipAttrTab.Attribute4ID;
                    nValue = vEquip.GetEquipAttrTab.Attribute4Value;
                    break;

                case 5:
                    nId = vEquip.GetEquipAttrTab.Attribute5ID;
                    nValue = vEquip.GetEquipAttrTab.Attribute5Value;
                    break;
                case 6:
                    // ExistTime becomes whole days through integer division. For example, 200000
                    // gives 200000/24 = 8333, then 8333/3600 = 2. Without item info the row shows
                    // 0.
                    int sheng_yu_time = vEquip.m_vItemInfo != null ? vEquip.m_vItemInfo.ExistTime / 24 / 3600 : 0;
                    // Setting nId here lets the time row count toward m_attrShowCount when this id
                    // is positive.
                    nId = (int)StrDictionaryFinal.EStrId_RenewTime;
                    
                    SetTimeData(m_Table.transform.GetChild(m_attrShowCount).gameObject, StrDictionary.GetClientDictionaryString((int)StrDictionaryFinal.EStrId_RenewTime, sheng_yu_time));
                    break;
                default:
                    break;
            }

            // Slot 6 was already filled by SetTimeData.
            if (i != 6)
            {
                SetBaseData(m_Table.transform.GetChild(m_attrShowCount).gameObject, nId, nValue, nStrengthLvl, nComponent);
            }

            if (nId > 0)
            {
                m_attrShowCount++;
            }
        }
        // Children past the last placed row are hidden.
        for (int i = m_attrShowCount; i < m_Table.transform.childCount; i++)
        {
            m_Table.transform.GetChild(i).gameObject.SetActive(false);
        }

    }
    private void SetBaseData(GameObject vBaseObj, int nId, int nValue, int nQHLvl, int nComponent)
    {
        if (nId < 0)
        {
            vBaseObj.SetActive(false);
            return;
        }
        vBaseObj.SetActive(true);

        UILabel vNameLabel = vBaseObj.GetComponent<UILabel>();
        UILabel vBaseLabel = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel vQHLabel = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();

        // For the AccHorn component, max and min damage rate rows are tinted FF5D6B.
        if (nComponent == (int)EEquipComp.ECmp_AccHorn)
        {
            if (nId == (int)EPropertyType.MAXDMGRATE || nId == (int)EPropertyType.MINDMGRATE)
            {
                vNameLabel.color = Utils.GetColorByString("FF5D6B");
                vBaseLabel.color = Utils.GetColorByString("FF5D6B");
            }
        }

        // Id 78 shows only its name, with no colon and an empty value.
        if (nId == 78)
        {
            UIManager.SetLabel(vNameLabel, StrDictionary.GetClientDictionaryString(nId));
            vBaseLabel.text = string.Empty;
        }
        else
        {
            UIManager.SetLabel(vNameLabel, StrDictionary.GetClientDictionaryString(nId) + "：");
            UIManager.SetLabel(vBaseLabel, "+" + UIManager.GetAttrValueTxt((int)nValue, (EPropertyType)nId));
        }

        // Base combat power is added for every row that reaches this point, before any
        // strengthening check.
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nValue, nId);

        // AccHorn items and unstrengthened slots get no strengthening text.
        if (nComponent == (int)EEquipComp.ECmp_AccHorn)
        {
            vQHLabel.text = string.Empty;
            return;
        }

        if (nQHLvl <= 0)
        {
            vQHLabel.text = string.Empty;
            return;
        }

        // In an auction tip that is not comparing against self, the strengthening label keeps
        // whatever text it had.
        if (GameManager.gameManager.PlayerDataPool.IsAuctionTip && !GameManager.gameManager.PlayerDataPool.IsComareSelf)
        {
            return;
        }

        // Strengthening rows are keyed component * 1000 + level, so component 3 at level 12 reads
        // row 3012.
        FB_EquipSlotStrengthen vAttr = FB_EquipSlotStrengthenProvider.Instance.GetDataById(nComponent * 1000 + nQHLvl);
        if (vAttr != null)
        {
            for (int i = 0; i < vAttr.AttrIDListLength; i++)
            {
                string str = vAttr.GetAttrValueList(i).ToString();
                int id = vAttr.GetAttrIDList(i);
                int valueIndex = i;
                // An id of -1 right after an IRON entry is read as WOOD and uses IRON's value. Any
                // other -1 clears the label and moves to the next entry.
                if (id == -1)
                {
                    if (vAttr.GetAttrIDList(i - 1) == (int)EPropertyType.IRON)
                    {
                        id = (int)EPropertyType.WOOD;
                        valueIndex = i - 1;
                        str = vAttr.GetAttrValueList(valueIndex).ToString();
                    }
                    else
                    {
                        vQHLabel.text = string.Empty;
                        continue;
                    }
                }

                // An IRON entry also matches a HUO row, because the entry id is switched to HUO.
                if (id == (int)EPropertyType.IRON)
                {
                    if (nId == (int)EPropertyType.WOOD)
                    {
                        nId = (int)EPropertyType.WOOD;

                    }
                    else if (nId == (int)EPropertyType.HUO)
                    {
                        id = (int)EPropertyType.HUO;
                    }
                }
                // Some row ids are mapped to the id the strengthening table uses, so an
                // AUTOMATICHP row compares against ADDMAXHP. nId keeps the mapped value for the
                // later entries.
                switch (nId)
                {
                    case (int)EPropertyType.AUTOMATICREDUCEMP:
                        nId = (int)EPropertyType.ADDMAXMP;
                        break;
                    case (int)EPropertyType.AUTOMATICHP:
                        nId = (int)EPropertyType.ADDMAXHP;
                        break;
                    case (int)EPropertyType.PENETRATEPHYATK:
                        nId = (int)EPropertyType.PENETRATEPHYDEF;
                        break;
                    case (int)EPropertyType.PENETRATEMAGATK:
                        nId = (int)EPropertyType.PENETRATEMAGDEF;
                        break;
                    case (int)EPropertyType.PHYADD:
                        break;
                    case (int)EPropertyType.MAGADD:
                        break;
                }
                // The first matching entry adds its combat power and fills the label, and later
                // entries are not checked.
                if (nId == id)
                {
                    AddCombatPower += MyUtility.CalcCombatPowerByAdd(vAttr.GetAttrValueList(valueIndex), nId);

                    // The text is the first six characters of the EStrId_ShenBing string in
                    // brackets, then the EStrId_AddBasePro text, the value and a closing
                    // parenthesis.
                    UIManager.SetLabel(vQHLabel, "["+FB_StrDictionaryProvider.Instance.GetDataById((int)StrDictionaryFinal.EStrId_ShenBing).StrDictionary.Substring(0,6)+"]"+StrDictionary.GetClientDictionaryString((int)StrDictionaryFinal.EStrId_AddBasePro) + str + ")");
                    return;
                }
            }
        }
        else
        {
            vQHLabel.text = string.Empty;
        }

    }
    private void SetTimeData(GameObject vBaseObj, string nStr="")
    {
        // An empty text hides the row.
        if (nStr == "")
        {
            vBaseObj.SetActive(false);
            return;
        }
        vBaseObj.SetActive(true);

        UILabel vNameLabel = vBaseObj.GetComponent<UILabel>();
        UILabel vBaseLabel = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel vQHLabel = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();

        // The whole text goes into the name label, and both value labels are cleared.
        vNameLabel.text = nStr;
        vBaseLabel.text = "";
        vQHLabel.text = "";

    }

    #endregion
}
