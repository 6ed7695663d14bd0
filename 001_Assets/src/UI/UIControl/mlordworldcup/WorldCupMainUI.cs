using UnityEngine;
using Shark;

// The World Cup window (362, the activity menu's Type_FIFAWorldCup). Its pages answer Event_WorldCupTabClick by
// number (1 the hot games, WorldCupHotGameUI; 2 the credit shop, WorldCupCreditShopUI; 3 the rank list,
// WorldCupRankListUI): a tab (m_lstUIButton 1..) shows its page (m_lstGameObj 0..) and fires the event with its number.
public class WorldCupMainUI : ComponentBase
{
    public override void Awake()
    {
        AttributeList list = GetAttrList();
        UIEventListener.Get(list.m_lstUIButton[0].gameObject).onClick = go => UIManager.CloseUI(UIInfo.WorldCupMainUI);
        for (int i = 1; i < list.m_lstUIButton.Count; i++)
        {
            int tab = i;
            UIEventListener.Get(list.m_lstUIButton[i].gameObject).onClick = go => OnTabClick(tab);
        }
        OnTabClick(1);
    }

    void OnTabClick(int tab)
    {
        AttributeList list = GetAttrList();
        for (int i = 0; i < list.m_lstGameObj.Count; i++)
        {
            list.m_lstGameObj[i].SetActive(i == tab - 1);
        }
        CEventManager.Instance.FireEvent<int>(EEventType.Event_WorldCupTabClick, tab);
    }
}
