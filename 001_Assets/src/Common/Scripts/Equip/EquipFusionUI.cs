/*
 * Builds the entries of the equipment fusion screen: the slot entries on the left, the rows of
 * suit attribute bonuses, and the suit tabs along the bottom. Each class finds its child widgets
 * once in Awake, either by fixed child paths or by fixed indexes into an AttributeList, and later
 * calls only switch those widgets and update their text and sprites. A slot's fusion id is the
 * suit id times 100 plus the slot index. The EquipFusionManager reports whether that id is
 * activated or can be activated, and the answer decides the labels, the sprites and the red dots.
 * Clicks do not call other panels directly; they fire CEventManager events that carry the slot
 * index, the item or the suit ID.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
using Games.Item;

/// <summary>
/// One equipment slot entry for the current suit. m_Index is the slot index and becomes the last
/// two decimal digits of every fusion id this entry builds.
/// </summary>
class EquipFusionItem : ComponentBase
{
    public UIItemCtrl m_EquipCtrl;
    public GameObject m_SelectObj;
    public GameObject m_UnselectObj;
    public GameObject m_RedPoint;

    private UILabel m_itemName;
    private UILabel m_UnlockLabel;

    private UISprite m_SuitNameSp;

    /// <summary>
    /// Effect path from GetEffectName; it stays empty for suit ids other than 1, 2 and 3.
    /// </summary>
    private string effectName = "";

    private CItem m_Item;

    private int m_BitNum;

    /// <summary>
    /// Stays -1 until InitEquipFusion assigns the slot index.
    /// </summary>
    public int m_Index = -1;

    public override void Awake()
    {
        // Computed once per instance and passed to ChangeItem for every item shown in this entry.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(1113);

        m_SelectObj = transform.Find("IsSelect").gameObject;
        m_UnselectObj = transform.Find("Unselect").gameObject;
        m_RedPoint = transform.Find("RedPoint").gameObject;

        // The indexes must match the prefab's AttributeList: object 0 is the item control, labels
        // 0 and 1 are the name and unlock text, and sprite 0 is the suit name.
        var tTrans = transform.GetComponent<AttributeList>();
        m_EquipCtrl = CheckAndAddComp<UIItemCtrl>(tTrans.m_lstGameObj[0]);
        m_itemName = tTrans.m_lstLabel[0];
        m_UnlockLabel = tTrans.m_lstLabel[1];

        m_SuitNameSp = tTrans.m_lstSprite[0];

        // The click handler is registered once here, so calling InitEquipFusion again adds no
        // duplicate listeners.
        gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    #region 左侧装备部位条目更新

    //激活属性后，更新套装名，主要是为了判断，套装名应该由彩色显示还是灰色显示
    public void UpdateSuitName(int baseId, int effectIndex, bool isNeedEffect)
    {
        FB_EquipFusionBase tData = FB_EquipFusionBaseProvider.Instance.GetDataById(baseId);
        if (tData == null)
        {
            return;
        }

        // Example: baseId 2 with m_Index 3 gives fusion id 203. The id only stays unique while
        // m_Index is between 0 and 99.
        int fusionID = baseId * 100 + m_Index;
        if (!GameManager.gameManager.EquipFusionManager.IsActivited(fusionID, baseId))
        {
            m_SuitNameSp.gameObject.SetActive(false);

            // Looks at the same slot in the previous suit. fusionID % 100 gives back m_Index, so
            // baseId 3 with slot 4 checks id 204 of suit 2.
            var tBaseData = FB_EquipFusionBaseProvider.Instance.GetDataById(baseId - 1);
            int tBeforeActiveFusionId = (baseId - 1) * 100 + (fusionID % 100);
            // With no previous suit row, or when the previous suit's slot is already activated,
            // dictionary text 30003004 is shown; the table's UnlockTip appears only while that
            // earlier slot is still inactive.
            if (tBaseData == null)
            {
                m_UnlockLabel.text = StrDictionary.GetClientDictionaryString(30003004);
            }
            else
            {
                if (!GameManager.gameManager.EquipFusionManager.IsActivited(tBeforeActiveFusionId, baseId - 1))
                {
                    m_UnlockLabel.text = tData.UnlockTip;
                }
                else
                {
                    m_UnlockLabel.text = StrDictionary.GetClientDictionaryString(30003004);
                }
            }

            m_UnlockLabel.gameObject.SetActive(true);
        }
        else
        {
            m_UnlockLabel.gameObject.SetActive(false);

            // The sprite name comes from a pooled builder that is recycled right after ToString;
            // suit 2 gives "fusion_god_2".
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("fusion_god_");
            sb.Append(baseId);
            string spriteName = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_SuitNameSp.spriteName = spriteName;
            m_SuitNameSp.gameObject.SetActive(true);
        }

        UpdateRedPoint(baseId);

        // effectName is refreshed on every call so it follows the suit now shown, and the effect
        // below uses that value.
        effectName = GetEffectName(baseId);

        // The effect plays only on the entry whose slot index equals effectIndex, anchored on the
        // suit name sprite.
        if (isNeedEffect && m_Index == effectIndex)
            EffectManager.Instance.CreateEffect(effectName, m_SuitNameSp.gameObject, 0, effectName, 3000, null);
    }

    //初始化
    public void InitEquipFusion(CItem vItem, int index, int suitId)
    {
        m_Item = vItem;
        m_Index = index;

        // m_Item and m_Index are already stored when this returns, so click events still send this
        // item and index even though nothing is drawn.
        if (m_Item.GetCommonItemTab == null)
        {
            return;
        }

        m_EquipCtrl.ChangeItem(vItem, m_BitNum);
        m_EquipCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_itemName.text = vItem.GetName();
        m_itemName.color = Utils.GetColorByString(null, true, vItem.GetQuality());

        FB_EquipFusionBase tData = FB_EquipFusionBaseProvider.Instance.GetDataById(suitId);
        // effectName is set before the table check, so it is updated even when the suit row is
        // missing.
        effectName = GetEffectName(suitId);
        if (tData == null)
        {
            LogModule.ErrorLog("EquipFusionBase表id: " + suitId + " 為空");
            return;
        }

        int fusionID = suitId * 100 + m_Index;

        // Unlike UpdateSuitName, an inactive slot here always shows UnlockTip and does not look at
        // the previous suit.
        if (!GameManager.gameManager.EquipFusionManager.IsActivited(fusionID, suitId))
        {
            m_SuitNameSp.gameObject.SetActive(false);
            m_UnlockLabel.text = tData.UnlockTip;
            m_UnlockLabel.gameObject.SetActive(true);
        }
        else
        {
            m_UnlockLabel.gameObject.SetActive(false);

            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("fusion_god_");
            sb.Append(suitId);
            string spriteName = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_SuitNameSp.spriteName = spriteName;
            m_SuitNameSp.gameObject.SetActive(true);
        }

        UpdateRedPoint(suitId);
        // Every entry starts unselected; the highlight is switched on only through SetSelectTrue.
        SetSelectFalse();
    }

    /// <summary>
    /// Suit ids 1, 2 and 3 each map to their own effect path; any other id returns an empty string.
    /// </summary>
    private string GetEffectName(int suitId)
    {
        string effectName = "";
        switch (suitId)
        {
            case 1:
                effectName = "WSUIeffect/WS_UI_RongShen_01_lan";
                break;
            case 2:
                effectName = "WSUIeffect/WS_UI_RongShen_01_zi";
                break;
            case 3:
                effectName = "WSUIeffect/WS_UI_RongShen_01_cheng";
                break;
        }

        return effectName;
    }

    public void UpdateRedPoint(int baseId)
    {
        // The red dot is on when the manager reports that this slot of the given suit can be
        // activated.
        int fusionID = baseId * 100 + m_Index;

        var IsCanActived = GameManager.gameManager.EquipFusionManager.IsCanActivited(fusionID, baseId);

        m_RedPoint.SetActive(IsCanActived);
    }

    #endregion

    #region 条目选中控制

    /// <summary>
    /// The guard makes repeated calls no-ops; the two objects are always toggled as a pair.
    /// </summary>
    public void SetSelectFalse()
    {
        if (m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(false);
            m_UnselectObj.SetActive(true);
        }
    }

    public void SetSelectTrue()
    {
        if (!m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(true);
            m_UnselectObj.SetActive(false);
        }
    }

    /// <summary>
    /// Clicking the entry that is already selected does nothing. Otherwise it plays a sound, then
    /// fires the left-select event with the slot index, followed by the center-item event with the
    /// stored item.
    /// </summary>
    public void ItemBtnOnClick()
    {
        if (m_SelectObj.activeSelf)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        CEventManager.Instance.FireEvent<int>(EEventType.Event_EquipFusionLeftSelect, m_Index);
        CEventManager.Instance.FireEvent<CItem>(EEventType.Event_EquipFusionCenterItemUpdate, m_Item);
    }

    #endregion
}

/// <summary>
/// One suit bonus row (the bonus for owning suitIndex pieces) showing up to three attributes. It is
/// coloured green once the owner's suit count reaches that threshold and grey otherwise.
/// </summary>
public class EquipFusionSuitAttrItem : ComponentBase
{
    private UILabel m_TypeLabel;
    private List<UILabel> m_AttrNameList;
    private List<UILabel> m_AttrValueList;
    private List<GameObject> m_AttrEffectList;

    private string effectName = "WSUIeffect/WS_UI_shuxingtisheng_01";

    public override void Awake()
    {
        m_AttrNameList = new List<UILabel>();
        m_AttrValueList = new List<UILabel>();
        m_AttrEffectList = new List<GameObject>();
        InitAttr();
    }

    /// <summary>
    /// Labels 0 to 2 are attribute names, 3 to 5 are values and 6 is the type label. Effect anchors
    /// are read only when at least three objects exist, and null ones are skipped, so later anchors
    /// move down an index.
    /// </summary>
    private void InitAttr()
    {
        AttributeList tAttr = GetAttrList();
        List<UILabel> lstLabel = tAttr.m_lstLabel;
        List<GameObject> tAttrEffectList = tAttr.m_lstGameObj;

        m_AttrNameList.Clear();
        m_AttrNameList.Add(lstLabel[0]);
        m_AttrNameList.Add(lstLabel[1]);
        m_AttrNameList.Add(lstLabel[2]);

        m_AttrValueList.Clear();
        m_AttrValueList.Add(lstLabel[3]);
        m_AttrValueList.Add(lstLabel[4]);
        m_AttrValueList.Add(lstLabel[5]);

        m_TypeLabel = lstLabel[6];
        if (tAttrEffectList != null && tAttrEffectList.Count >= 3)
        {
            m_AttrEffectList.Clear();
            if (tAttrEffectList[0] != null)
                m_AttrEffectList.Add(tAttrEffectList[0]);
            if (tAttrEffectList[1] != null)
                m_AttrEffectList.Add(tAttrEffectList[1]);
            if (tAttrEffectList[2] != null)
                m_AttrEffectList.Add(tAttrEffectList[2]);
        }
    }

    /// <summary>
    /// heigh grows by 30 for each attribute shown, so two valid ids give 60; it stays 0 when the
    /// table row is missing. The suit count comes from the manager for the local player and from
    /// curSuitCount for another player.
    /// </summary>
    public void Init(out int heigh, int suitIndex, int baseId, bool isOtherPlayer = false, int curSuitCount = -1, UICenterOnChild center = null, bool isNeedEffect = false)
    {
        heigh = 0;
        int myCount = 0;

        if (!isOtherPlayer)
        {
            myCount = GameManager.gameManager.EquipFusionManager.GetSuitCount(baseId);
        }
        else
        {
            myCount = curSuitCount;
        }

        // suitIndex is 1-based; baseId 2 with suitIndex 3 reads attribute row 202.
        int fusionId = baseId * 100 + suitIndex - 1;
        FB_EquipFusionAttr tData = FB_EquipFusionAttrProvider.Instance.GetDataById(fusionId);
        if (tData == null)
        {
            return;
        }

        // Example: with myCount 2, rows 1 and 2 get the green tag and row 3 stays grey.
        string typeColorStr = "[818181ff]";
        if (suitIndex <= myCount)
        {
            typeColorStr = "[5fffb9ff]";
        }
        
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(string.Format(StrDictionary.GetClientDictionaryString(60000040, suitIndex)));
        string type = sb.ToString();
        MyStrBuilder.Recycle(sb);

        m_TypeLabel.text = type;
        UIManager.SetLabelColor(m_TypeLabel, typeColorStr);

        // Each i indexes the three cached labels, so SuitAttrIdListLength must not exceed 3. An id
        // of -1 hides that pair of labels and adds no height.
        for (int i = 0; i < tData.SuitAttrIdListLength; i++)
        {
            if (tData.GetSuitAttrIdList(i) != -1)
            {
                m_AttrNameList[i].text = UIManager.GetAttrNameById(tData.GetSuitAttrIdList(i));

                UITool.AdjustLabelXSpace(m_AttrNameList[i], "：");
                
                sb = MyStrBuilder.Get();
                sb.Append("+ ");
                sb.Append(UIManager.GetAttrValueTxt(tData.GetSuitAttrValueList(i), (EPropertyType)tData.GetSuitAttrIdList(i)));
                string value = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_AttrValueList[i].text = value;

                m_AttrNameList[i].gameObject.SetActive(true);
                m_AttrValueList[i].gameObject.SetActive(true);

                // The upgrade effect plays only on the row that matches the current suit count
                // exactly, and only when the caller asks for it.
                if (suitIndex == myCount && isNeedEffect)
                    EffectManager.Instance.CreateEffect(effectName, m_AttrEffectList[i], 0, effectName, 1000, null);
                heigh = heigh + 30;
            }
            else
            {
                m_AttrNameList[i].gameObject.SetActive(false);
                m_AttrValueList[i].gameObject.SetActive(false);
            }

            // The colour is applied to hidden labels as well, so they are already correct if they
            // are shown later.
            UIManager.SetLabelColor(m_AttrNameList[i], typeColorStr);
            UIManager.SetLabelColor(m_AttrValueList[i], typeColorStr);
        }

        // Both the row at myCount and the row at myCount-1 call CenterOn. With myCount 3, rows 2
        // and 3 both do, and whichever row is initialised last decides the final centering.
        if (center != null)
        {
            if (suitIndex == myCount || suitIndex == myCount - 1)
            {
                center.CenterOn(transform);
            }
        }
    }
}

/// <summary>
/// Bottom tab for one suit; m_Index holds the suit table ID and is sent when the tab is clicked.
/// </summary>
class EquipFusionSuitTag : ComponentBase
{
    public GameObject m_SelectObj;
    public GameObject m_UnselectObj;
    public GameObject m_RedPoint;
    public GameObject m_LockObj;

    private UILabel m_NormalSuitName;
    private UILabel m_SelectSuitName;
    private UILabel m_NoOpenSuitName;

    private UISprite m_NormalSuitSp;
    private UISprite m_SelectSuitSp;
    private UISprite m_NoOpenSuitSp;

    private GameObject m_NewIcon;

    private FB_EquipFusionBase m_Data;
    private CItem m_Item;

    public int m_Index = -1;

    /// <summary>
    /// Relies on the fixed child names HighLight, Normal, NoOpen, RedPoint and New; the New marker
    /// always starts hidden.
    /// </summary>
    public override void Awake()
    {
        m_SelectObj = transform.Find("HighLight").gameObject;
        m_UnselectObj = transform.Find("Normal").gameObject;
        m_RedPoint = transform.Find("RedPoint").gameObject;
        m_LockObj = transform.Find("NoOpen").gameObject;

        m_NormalSuitName = transform.Find("Normal/NormalLabel").gameObject.GetComponent<UILabel>();
        m_SelectSuitName = transform.Find("HighLight/HighLighLabel").gameObject.GetComponent<UILabel>();
        m_NoOpenSuitName = transform.Find("NoOpen/NormalLabel").gameObject.GetComponent<UILabel>();

        m_NormalSuitSp = transform.Find("Normal/Sprite").gameObject.GetComponent<UISprite>();
        m_SelectSuitSp = transform.Find("HighLight/Sprite").gameObject.GetComponent<UISprite>();
        m_NoOpenSuitSp = transform.Find("NoOpen/Sprite").gameObject.GetComponent<UISprite>();

        m_NewIcon = transform.Find("New").gameObject;
        m_NewIcon.SetActive(false);

        gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    #region 底部套装页签更新

    public void InitSuitTag(FB_EquipFusionBase vData)
    {
        m_Data = vData;
        m_Index = vData.ID;
        m_NormalSuitName.text = vData.Name;
        m_SelectSuitName.text = vData.Name;
        m_NoOpenSuitName.text = vData.Name;
        // Example: suit ID 2 uses fusion_2_normal, fusion_2_select and fusion_2_lock.
        m_NormalSuitSp.spriteName = "fusion_" + vData.ID + "_normal";
        m_SelectSuitSp.spriteName = "fusion_" + vData.ID + "_select";
        m_NoOpenSuitSp.spriteName = "fusion_" + vData.ID + "_lock";

        SetSelectFalse();

        // The tab locks only when Unlock is positive and the player's change-job level is below
        // it, for example Unlock 3 at level 2. Unlock 0 never locks.
        if (vData.Unlock > 0 && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel < vData.Unlock)
        {
            m_LockObj.SetActive(true);
        }
        else
        {
            m_LockObj.SetActive(false);
        }

        UpdateRedPoint();
    }

    public void UpdateRedPoint()
    {
        // The red dot is on when any equipment of this suit can be activated.
        var canActive = GameManager.gameManager.EquipFusionManager.IsHaveCanActiveEquipBySuit(m_Index);

        m_RedPoint.SetActive(canActive);
    }

    #endregion

    #region 底部套装页签选中控制

    public void SetSelectFalse()
    {
        if (m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(false);
            m_UnselectObj.SetActive(true);
        }
    }

    public void SetSelectTrue()
    {
        if (!m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(true);
            m_UnselectObj.SetActive(false);
        }
    }

    public void ItemBtnOnClick()
    {
        if (m_SelectObj.activeSelf)
        {
            return;
        }

        // A locked tab with Unlock 2 to 7 shows the matching tip and stops there. Any other Unlock
        // value falls through, so the select event is still fired.
        if (m_LockObj.activeSelf)
        {
            switch (m_Data.Unlock)
            {
                case 2:
                    MessageTipManager.ShowTips(30003002);
                    return;
                case 3:
                    MessageTipManager.ShowTips(30003003);
                    return;
                case 4:
                    MessageTipManager.ShowTips(30003020);
                    return;
                case 5:
                    MessageTipManager.ShowTips(30003021);
                    return;
                case 6:
                    MessageTipManager.ShowTips(30003022);
                    return;
                case 7:
                    MessageTipManager.ShowTips(30003023);
                    return;
            }
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // The suit ID is sent as the event payload, and listeners use it to switch suits.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_EquipFusionBottomSelect, m_Index);
    }

    #endregion
}
