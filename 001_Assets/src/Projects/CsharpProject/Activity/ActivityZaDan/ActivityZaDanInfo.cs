/*
 * Shows one egg unit in the egg activity UI. Awake binds its widgets by fixed positions in the
 * attribute list. OnInitData then looks up the unit by Index in the shared ActivityZaDanData and
 * switches between the unopened egg and the opened state with its item. OnInitData hides the
 * Zhuizi object, and only IsShowZhuiziSpr shows it again.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class ActivityZaDanInfo : ComponentBase
{
    UISprite m_Icon;
    UISprite m_SuiState;
    GameObject m_Zhuizi;
    GameObject m_ItemParent;
    UIItemCtrl m_ItemCtrl;
    UILabel m_Name;

    ActivityZaDanData ActivityZaDanData
    {
        get { return GameManager.gameManager.PlayerDataPool.ActivityZaDanData; }
    }
    public override void Awake()
    {
        InitInspector();
    }

    void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        // GameObject
        var sprList = attrList.m_lstGameObj;
        // The slots are positional: 0 icon, 1 SuiState sprite, 2 Zhuizi, 3 item parent, 4 item
        // control. Reordering the attribute list breaks this binding.
        m_Icon = sprList[0].GetComponent<UISprite>();
        m_SuiState = sprList[1].GetComponent<UISprite>();
        m_Zhuizi = sprList[2];
        m_ItemParent = sprList[3];
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(sprList[4]);

        // Label
        var lbList = attrList.m_lstLabel;
        m_Name = lbList[0];
    }

    public void OnInitData(int index)
    {
        var unit = ActivityZaDanData.GetSMDEggUnitByIndex(index);
        // An unknown index leaves the widgets in whatever state they were.
        if (unit == null) return;

        // The sprite names append the quality, so quality 2 gives "ActivityZaDan_caidan02".
        UIManager.SetSprite(m_Icon, "ActivityZaDan_caidan0" + unit.Quality);
        UIManager.SetSprite(m_SuiState, "ActivityZaDan_statesui0" + unit.Quality);
        UIManager.SetLabel(m_Name, ActivityZaDanData.GetEggNameByQuality(unit.Quality));

        // A nonzero State counts as opened. The egg sprite and collider are switched off, which
        // stops further clicks on it, and the item is filled in only when ItemId is positive.
        bool open = unit.State != 0;
        m_Icon.gameObject.SetActive(!open);
        m_SuiState.gameObject.SetActive(open);
        m_ItemParent.gameObject.SetActive(open);
        gameObject.GetComponent<BoxCollider>().enabled = !open;

        if (open && unit.ItemId > 0)
        {
            CItem item = new CItem();
            item.ItemId = unit.ItemId;
            item.ItemCount = unit.ItemNum;
            m_ItemCtrl.ChangeItem(item);
            m_ItemCtrl.m_ShowGetPath = false;
            m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        IsShowZhuiziSpr(false);
    }

    public void IsShowZhuiziSpr(bool isShow)
    {
        m_Zhuizi.SetActive(isShow);
    }
}
