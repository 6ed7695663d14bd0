/*
 * Shows a tips panel for one upgrade entry: its name, its attribute values next to the next
 * level's values, a row of progress gems and the cost item, plus a button that sends an upgrade
 * request. Awake caches the widgets and registers Init for Event_InitChangeJob8TipPanel, and that
 * event delivers the entry row. Init looks up the row with the next Id to decide whether the entry
 * is at max level. It then fills the item, labels, attributes and progress in that order. When the
 * backpack holds too few cost items, the button first asks the player to confirm the yuanbao price
 * and then sends the same request.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ChangeJob8Tips : ComponentBase
{
    GameObject m_ProcessList;

    UIButton m_LingWuBtn;

    UILabel m_NeedItemLabel;
    UIItemCtrl m_NeedItem;

    UILabel m_NameLabel;
    UILabel m_TipsLabel;
    GameObject m_AttrItem;

    UIButton m_Mask;

    GameObject m_Bg;
    GameObject m_HasDone;
    GameObject m_NeedInfo;

    /// <summary>
    /// Holds the "Dia" child of each numbered child of m_ProcessList, so index 0 belongs to the
    /// child named "1"; a child without "Dia" leaves a null entry.
    /// </summary>
    List<GameObject> m_ProcessDiaList = new List<GameObject>();
    UIGrid m_Grid;
    GameObject itemRoot01;

    const string Red = "[FF0A0AFF]";
    const string Green = "[00C200FF]";

    private bool m_IsMaxStar;
    private int m_CostYuanBao;

    private FB_ChangeJob8ComprehendUp m_ChangeJob8Tab;
    private FB_ChangeJob8ComprehendUp m_NextTab;
    /// <summary>
    /// Computed once in Awake and passed to every ChangeItem call in InitItem.
    /// </summary>
    private int m_BitNum;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(15000);

        InitInspector();

        // Calls OnEnable directly so the Init handler is registered during Awake.
        OnEnable();
    }

    void InitInspector()
    {
        AttributeList attrList = GetAttrList();

        // The indices into m_lstGameObj must match the order of objects in the prefab's
        // AttributeList.
        m_ProcessList = attrList.m_lstGameObj[0];

        m_LingWuBtn =  attrList.m_lstGameObj[1].GetComponent<UIButton>();

        m_NeedItemLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_NeedItem = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[3]);

        m_NameLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_TipsLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_AttrItem = attrList.m_lstGameObj[6];

        m_Mask = attrList.m_lstGameObj[8].GetComponent<UIButton>();

        m_Grid=attrList.m_lstGameObj[9].GetComponent<UIGrid>();

        m_Bg = transform.Find("Scene/Bg").gameObject;
        m_HasDone = transform.Find("Scene/HasDone").gameObject;
        m_NeedInfo = transform.Find("Scene/NeedInfo").gameObject;

        m_LingWuBtn.onClick.Add(new EventDelegate(LingWuBtnOnClick));
        m_Mask.onClick.Add(new EventDelegate(ClosePanel));

        // Children are found by the names "1" to childCount, so they must be named with
        // consecutive numbers; with four children the paths are "1/Dia" to "4/Dia".
        for (int i = 1; i <= m_ProcessList.transform.childCount; i++)
        {
            var trans = m_ProcessList.transform.Find(i + "/Dia");
            m_ProcessDiaList.Add(trans?.gameObject);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<FB_ChangeJob8ComprehendUp>(EEventType.Event_InitChangeJob8TipPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<FB_ChangeJob8ComprehendUp>(EEventType.Event_InitChangeJob8TipPanel, Init);
    }

    private void Init(FB_ChangeJob8ComprehendUp changeJob8Tab)
    {
        m_ChangeJob8Tab = changeJob8Tab;

        // A null row leaves every widget as it was, but m_ChangeJob8Tab is now null.
        if (m_ChangeJob8Tab == null)
        {
            return;
        }

        // The next level is the row whose Id is one higher, so Id 305 looks up 306; if no such row
        // exists, this entry is at max level.
        m_NextTab = FB_ChangeJob8ComprehendUpProvider.Instance.GetDataById(changeJob8Tab.Id + 1);

        if (m_NextTab == null)
        {
            m_IsMaxStar = true;
        }
        else
        {
            m_IsMaxStar = false;

            // InitItem runs only when a next level exists, so at max level m_CostYuanBao and the
            // item widget keep their earlier values.
            InitItem();
        }

        InitLabel();

        InitAttrInfo();

        // InitProcess reads m_NextTab, so it must run after m_NextTab is set above.
        InitProcess(changeJob8Tab.ComprehendPos);

        SetIsMaXState(m_IsMaxStar);
    }

    private void InitLabel()
    {
        m_NameLabel.text = m_ChangeJob8Tab.PartName;
        m_TipsLabel.text = StrDictionary.GetClientDictionaryString(98254);
    }

   private void InitAttrInfo()
    {
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        // Earlier attribute rows are handled by HideChildren on the same grid and itemRoot01 that
        // GetChild uses below.
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);

        if (m_ChangeJob8Tab != null)
        {
            for (int i = 0; i < m_ChangeJob8Tab.AttrIdListLength; i++)
            {
                // Attribute ids of zero or less are skipped, but each row is still named after its
                // source index i, so the names can have gaps.
                if (m_ChangeJob8Tab.GetAttrIdList(i) <= 0)
                {
                    continue;
                }

                GameObject oCross = NGUITools.GetChild(m_Grid.gameObject,itemRoot01,m_AttrItem);
                oCross.name =i.ToString();
                Transform trans = oCross.transform.Find("Name");
                if (trans != null)
                {
                    string strTmp = UIManager.GetAttrNameById(m_ChangeJob8Tab.GetAttrIdList(i)) + " [399FF6FF]+";
                    strTmp += UIManager.GetAttrValueTxt(m_ChangeJob8Tab.GetAttrValueList(i), (EPropertyType)m_ChangeJob8Tab.GetAttrIdList(i));
                    trans.GetComponent<UILabel>().text =strTmp;
                }
                trans = oCross.transform.Find("NextValue");

                if (trans != null)
                {
                    if (!m_IsMaxStar)
                    {
                        // Reads the next level's value at the same index i, which assumes both
                        // rows list their attributes in the same order.
                        trans.GetComponent<UILabel>().text = UIManager.GetAttrValueStringIncOrDel(m_NextTab.GetAttrValueList(i), (EPropertyType)m_NextTab.GetAttrIdList(i));
                    }

                    trans.gameObject.SetActive(!m_IsMaxStar);
                }
            }
            
            m_Grid.Reposition();
        }
    }

    void InitItem()
    {
        int costItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_ChangeJob8Tab.CostItemId);

        Games.Item.CItem item = new Games.Item.CItem();

        item.ItemId = m_ChangeJob8Tab.CostItemId;
        item.ItemShowGetPath = true;
        item.ItemCount = costItemCount;

        // The icon shows the owned count from costItemCount, while SetNeedCount sets the required
        // count from the row.
        m_NeedItem.SetNeedCount(m_ChangeJob8Tab.CostItemNum);
        m_NeedItem.ChangeItem(item, m_BitNum);
        m_NeedItem.SetBtnOnClickNoneBtn();

        int actItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_ChangeJob8Tab.CostItemId);

        // For example, if 5 items are needed, 2 are owned and the unit price is 10, the cost is 10
        // * (5 - 2) = 30 yuanbao.
        if (actItemCount >= m_ChangeJob8Tab.CostItemNum)
        {
            //您当前拥有的悟道符数量够用，不需要支付额外元宝
            m_CostYuanBao = 0;
        }
        else
        {
            //您当前拥有的悟道符数量不足，还需消耗元宝
            // 元宝 = 单价 * （需求 - 拥有）

            int oneCost = ShopHelper.GetItemMoneyCost(m_ChangeJob8Tab.CostItemId, 1);
            m_CostYuanBao = oneCost * (m_ChangeJob8Tab.CostItemNum - actItemCount);
        }
    }

    void InitProcess(int index)
    {
        int len = m_ProcessList.transform.childCount;
        // The loop bound is the child count, which matches the length of m_ProcessDiaList built in
        // InitInspector.
        for (int i = 0; i < len; i++)
        {
            // Every gem gets the same sprite, chosen from the entry's ComprehendPos.
            m_ProcessDiaList[i].GetComponent<UISprite>().spriteName = GetDiaSprite(index);

            if (m_NextTab == null)
            {
                m_ProcessDiaList[i].SetActive(true);
            }
            else
            {
                // If the next row's ActiveProgressNum is 3, gems 0 and 1 are shown and the rest
                // are hidden; at max level all gems are shown.
                if (i < m_NextTab.ActiveProgressNum - 1)
                {
                    m_ProcessDiaList[i].SetActive(true);
                }
                else
                {
                    m_ProcessDiaList[i].SetActive(false);
                }
            }
        }
    }

    void SetIsMaXState(bool isMax)
    {
        // At max level the HasDone mark and background are shown, and the button and cost info are
        // hidden.
        m_LingWuBtn.gameObject.SetActive(!isMax);
        m_Bg.SetActive(isMax);
        m_HasDone.SetActive(isMax);
        m_NeedInfo.SetActive(!isMax);
    }

    string GetDiaSprite(int i)
    {
        // A position that matches no case returns an empty sprite name.
        string str = "";
        switch (i)
        {
            case (int)ElementalSoulPosEnum.EElementalSoulPos_Feng:
                str = "changejob8_Feng";
                break;
            case (int)ElementalSoulPosEnum.EElementalSoulPos_Shui:
                str = "changejob8_Shui";
                break;
            case (int)ElementalSoulPosEnum.EElementalSoulPos_Huo:
                str = "changejob8_Huo";
                break;
            case (int)ElementalSoulPosEnum.EElementalSoulPos_Tu:
                str = "changejob8_Tu";
                break;
        }
        return str;
    }

    private void LingWuBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // The backpack count is read again at click time rather than taken from InitItem.
        int actItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_ChangeJob8Tab.CostItemId);

        if (actItemCount >= m_ChangeJob8Tab.CostItemNum)
        {
            CG_ChangeJob8ComprehendUp_Ask askMsg = new CG_ChangeJob8ComprehendUp_Ask();
            askMsg.Type = 1;
            askMsg.Id = m_ChangeJob8Tab.Id;
            NetworkSystem.Instance.SendMessage(askMsg);
        }
        else
        {
            // The dialog shows m_CostYuanBao from the last InitItem call; OK sends the same
            // request as the branch where the player has enough items.
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(98255, m_CostYuanBao), null, OnClickOKBtn);
        }
    }

    private void OnClickOKBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        CG_ChangeJob8ComprehendUp_Ask askMsg = new CG_ChangeJob8ComprehendUp_Ask();
        askMsg.Type = 1;
        askMsg.Id = m_ChangeJob8Tab.Id;
        NetworkSystem.Instance.SendMessage(askMsg);
    }

    void ClosePanel()
    {
        // Used by the mask button, so a click outside the panel closes it.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        UIManager.CloseUI(646);
    }
}
