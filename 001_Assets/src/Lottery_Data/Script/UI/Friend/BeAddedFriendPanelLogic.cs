/*
 * Backs the be-added friend panel: InitInspector binds the panel, scroll view, grid and row
 * template from AttributeList indexes 0-3, and enabling the panel asks FriendManager for
 * recommended players. The back button plays a sound, runs the shared closing animation with
 * ClosePanel as its callback, and fires friend and recent update events.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeAddedFriendPanelLogic : ComponentBase
{
    private GameObject m_BeAddedFriendPanel;

    private UIScrollView m_SearchScrollView;
    private UIGrid m_SearchGrid;
    private GameObject m_AddFriendItemObj;

    private void InitInspector()
    {
        List<GameObject> gameObjects = transform.GetComponent<AttributeList>().m_lstGameObj;
        m_BeAddedFriendPanel = gameObjects[0];

        m_SearchScrollView = gameObjects[1].GetComponent<UIScrollView>();
        m_SearchGrid = gameObjects[2].GetComponent<UIGrid>();
        m_AddFriendItemObj = gameObjects[3];
    }
    public override void Awake()
    {
        InitInspector();
        this.OnEnable();
    }
    public override void OnEnable()
    {
        GameManager.gameManager.FriendManager.SearchByRemmend();
    }


    private void ShowFriendRequestes()
    {
    }

    public void ClickToAddAllBtnOnClick()
    {
    }

    public void ClickToIgnoreBtnOnClick()
    {
    }

    public void ForBackBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        // CommonCloseUI receives ClosePanel as the callback that deactivates the panel. The update
        // events below fire right after this call returns.
        UIAnimationUtil.CommonCloseUI(m_BeAddedFriendPanel, new EventDelegate.Callback(ClosePanel));
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriend);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecent);

    }

    private void ClosePanel()
    {
        m_BeAddedFriendPanel.SetActive(false);
    }
}
