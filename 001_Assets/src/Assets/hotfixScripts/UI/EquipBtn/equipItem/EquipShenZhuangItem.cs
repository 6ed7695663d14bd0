/*
 * Shows one equipment entry in a list: its icon, its name coloured by quality, its strengthen
 * level and a red-point hint. Awake first wires the labels and objects from the attribute list and
 * then calls Start, which resets the slot to -1 and fetches the bit count the icon drawing uses.
 * Init must come after that; it fills the entry and clears the selection. SetChangeInfo can be
 * called again later to refresh the level and red point from the shared ShenZhuangData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games;

public class EquipShenZhuangItem : ComponentBase
{
    UIItemCtrl m_ItemCtrl = null;//图标
    Games.Item.CItem m_Item = null;//装备
    UILabel m_Name = null;//装备的名字
    UILabel m_StrengthenLevelTitle = null;//强化等级标题
    UILabel m_StrengthenLv = null;//强化等级值
    GameObject m_Select = null;//选中的图片
    GameObject m_RedPoint = null;//是否有红点

    /// <summary>
    /// Bit count for the "can strengthen" show type, fetched in Start and passed to ChangeItem when
    /// the icon is drawn.
    /// </summary>
    int m_ItemBitNum = 0;//只取item某几位使用

    private int CurEquipPoint;


    /// <summary>
    /// 装备点
    /// </summary>
    public int EquipPoint { get { return CurEquipPoint; } }
    /// <summary>
    /// Read from the shared player data pool on each access rather than kept in a field.
    /// </summary>
    private ShenZhuangData m_ShenZhuangData { get { return GameManager.gameManager.PlayerDataPool.ShenZhuangData; } }

    public override void Awake()
    {
        InitAttributes();
        OnEnable();
        Start();
    }

    void InitAttributes()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> objList = attrList.m_lstGameObj;
        List<UILabel> labelList = attrList.m_lstLabel;
        m_Name = labelList[0];
        m_StrengthenLevelTitle = labelList[1];
        m_StrengthenLv = labelList[2];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(objList[0]);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_Select = objList[1];
        m_RedPoint = objList[3];
    }

    public void Start()
    {
        // Stays -1 until SetStrengthenLv resolves the slot of the current item.
        CurEquipPoint = -1;
        m_ItemBitNum = Utils.GetBitNumOfItemShowTypeList(EQueryItemShowType.eST_EuqipCanQiangHua);//获取装备显示需要强化需要背景框的位数
    }

    /// <summary>
    /// 填充item信息
    /// </summary>
    /// <param name="vItem"></param>
    public void Init(Games.Item.CItem vItem)
    {
        // A null item leaves the previous item and everything on display unchanged.
        if (vItem == null)
        {
            return;
        }
        m_Item = vItem;

        m_ItemCtrl.ChangeItem(m_Item, m_ItemBitNum);//关联装备
        UIManager.SetLabel(m_Name, m_Item.GetName());
        string quality = Utils.GetItemNameColor(vItem.GetQuality());
        m_Name.color = Utils.GetColorByString(quality);
        SetButtonSelect(false);
        SetChangeInfo();
    }

    /// <summary>
    /// 控制按钮是否点中状态
    /// </summary>
    /// <param name="bSelect"></param>
    public void SetButtonSelect(bool bSelect)
    {
        UIChecker.SetActive(m_Select, bSelect);

        if (bSelect)
        {
            // Selected rows use one dark colour for both labels; unselected rows give the title
            // and the value different light colours.
            UIManager.SetLabelColor(m_StrengthenLevelTitle, "[2D303CFF]");
            UIManager.SetLabelColor(m_StrengthenLv, "[2D303CFF]");
        }
        else
        {
            UIManager.SetLabelColor(m_StrengthenLevelTitle, "[B8D7FFFF]");
            UIManager.SetLabelColor(m_StrengthenLv, "[FBFFFFFF]");
        }
    }

    /// <summary>
    /// 设置相关信息
    /// </summary>
    public void SetChangeInfo()
    {
        SetStrengthenLv();
        SetRedPoint();
    }

    void SetStrengthenLv()
    {
        CurEquipPoint = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(m_Item.ItemGuid);
        // A slot index at or past the level list count returns early and leaves the label's old
        // text, e.g. count 10 and slot 10.
        if (CurEquipPoint >= m_ShenZhuangData.ShenZhuangLevel.Count)
        {
            return;
        }
        int Level = m_ShenZhuangData.ShenZhuangLevel[CurEquipPoint];
        UIManager.SetLabel(m_StrengthenLv, Level.ToString());
    }

    void SetRedPoint()
    {
        // The sprite is resized to its source size before its visibility is set.
        m_RedPoint.GetComponent<UISprite>().MakePixelPerfect();//图标改为原图大小
        m_RedPoint.SetActive(m_ShenZhuangData.CanShowStrengthenUnitRedPoint(m_Item));//是否有红点
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void OnEnable()
    {
    }
    public override void OnDisable()
    {
    }
}
