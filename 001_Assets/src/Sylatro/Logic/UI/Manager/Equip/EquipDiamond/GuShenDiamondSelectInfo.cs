/*
 * Fills one entry of a diamond select list with the item icon and count, its name, its attack
 * value from GuShenData, and a red point. Awake caches the child references by attribute-list
 * position, and OnInitData must run after it.
 */
using UnityEngine;
using Shark;

public class GuShenDiamondSelectInfo : ComponentBase
{
    private GuShenDiamondItemCtrl m_ItemCtrl;
    private GameObject m_RedPoint;
    private GameObject m_ArrowObj;

    private UILabel m_NameLabel;
    private UILabel m_PowerValue;
    public int m_ItemId = -1;

    public bool m_IsBind;

    private GuShenData GuShenData { get { return GameManager.gameManager.PlayerDataPool.GuShenData; } }

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    { 
        var field = GetAttrList();
        var goList = field.m_lstGameObj;
        m_ItemCtrl = this.CheckAndAddComp<GuShenDiamondItemCtrl>(goList[0]);
        m_RedPoint = goList[1];
        m_ArrowObj = goList[2];

        var labels = field.m_lstLabel;
        m_NameLabel = labels[0];
        m_PowerValue = labels[1];
    }

    public void OnInitData(int itemId, int count, int godId, int component,int index, bool isBind)
    {
        // m_ItemId and m_IsBind are set before the config lookup, so they hold the new values even
        // when the lookup fails and the display is left unchanged.
        m_ItemId = itemId;
        m_IsBind = isBind;
        var itemBase = FB_OldGodDiamondBaseProvider.Instance.GetDataById(m_ItemId);
        if (itemBase == null) return;
        m_ItemCtrl.ChangeItem(m_ItemId, isBind);
        m_ItemCtrl.SetItemCount(count);
        m_ItemCtrl.SetNewTitle(false);
        m_ItemCtrl.IsShowStarRoot(false, 0);
        m_ItemCtrl.SetStep(false);
        m_ItemCtrl.IsShowBtn(false);
        m_ItemCtrl.SetDefaultButtonClick();

        UIManager.SetLabel(m_NameLabel, itemBase.Name);
        UIManager.SetLabel(m_PowerValue, GuShenData.GetDiamondItemAttack(m_ItemId).ToString());
        // The red point depends on the god, component, index and item passed in, and the arrow is
        // hidden for every entry.
        var temp = GuShenData.CheckShowSelectInfoRedPoint(godId, component, index, m_ItemId);
        m_RedPoint.SetActive(temp);
        m_ArrowObj.SetActive(false);
    }
}
