/*
 * Shows a help marker beside one mission shortcut entry, either as an arrow, a sub-mission text or
 * a main-mission text. Init binds the marker to a shortcut item, moves it to that item's anchor
 * and picks a state. Show makes it visible only when the shortcut panel reports the item as
 * visible and the item is highlighted with a mission id. The marker hides itself when the shortcut
 * update event finds no highlighted mission, and a section reward event shows or hides it.
 */
using Games.GlobeDefine;
using Games.Mission;
using Shark;
using UnityEngine;
using UnityEngine.UI;

public class MissionHelpItem : ComponentBase
{
    private UILabel m_Label = null;
    private GameObject m_Arrow = null;
    private GameObject m_Title = null;
    private GameObject m_MainMissionTitle = null;
    private UILabel m_MainMisLabel = null;
    private MissionShortCut m_MissionShortCut = null;
    /// <summary>
    /// This is the shortcut entry the marker follows. It stays null until Init is called.
    /// </summary>
    private MissionShortCutItem m_MissionShortCutItem = null;

    public enum EHelpState
    {
        Arrow,
        SubMissionDict,
        MainMissionDict,
    }

    private AttributeList attrLst;
    public override void Awake()
    {
        SetAttributes();
        OnEnable();
    }

    private void SetAttributes()
    {
        // The null check makes the lookups run only once, even if SetAttributes is called again.
        if (attrLst != null)
            return;
        attrLst = GetAttrList();
        m_Label = attrLst.m_lstGameObj[0].GetComponent<UILabel>();
        m_Arrow = attrLst.m_lstGameObj[1];
        m_Title = attrLst.m_lstGameObj[2];
        m_MainMissionTitle = attrLst.m_lstGameObj[3];
        m_MainMisLabel = attrLst.m_lstGameObj[4].GetComponent<UILabel>();
        // The shortcut panel is resolved from attribute object 6 and is used only to ask whether
        // the bound item is visible.
        m_MissionShortCut = ComponentFactory.Inst.GetComponent<MissionShortCut>(attrLst.m_lstGameObj[6]);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMissionShortcut,UpdateHelpItem);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowSectionRewardEffect, SetActive);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMissionShortcut, UpdateHelpItem);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowSectionRewardEffect, SetActive);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void SetActive(bool bShow)
    {
        if (bShow)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    private void UpdateHelpItem()
    {
        // The marker hides when it has no item or the item has no highlighted mission. Otherwise
        // its state is left unchanged.
        if (m_MissionShortCutItem == null || m_MissionShortCutItem.HLMissionId == -1)
        {
            gameObject.SetActive(false);
        }
    }

    public void Init(MissionShortCutItem vMissionShortCutItem, EHelpState eState, int nStrId)
    {
        m_MissionShortCutItem = vMissionShortCutItem;
        // Init dereferences the item at once, so a null item throws here.
        this.transform.position = m_MissionShortCutItem.m_Pos.position;
        // Each state enables only its own child objects and sets the text from nStrId where
        // needed. All three states then go through Show, so the marker may still stay hidden.
        switch (eState)
        {
            case EHelpState.Arrow:
                {
                    m_Title.SetActive(false);
                    m_Arrow.SetActive(true);
                    m_MainMissionTitle.SetActive(false);
                    Show();
                }
                break;
            case EHelpState.SubMissionDict:
                {
                    m_Title.SetActive(true);
                    m_Label.text = StrDictionary.GetClientDictionaryString_WithNameSex(nStrId);
                    m_Arrow.SetActive(false);
                    m_MainMissionTitle.SetActive(false);
                    Show();
                }
                break;
            case EHelpState.MainMissionDict:
                {
                    m_Title.SetActive(false);
                    m_Arrow.SetActive(false);
                    m_MainMissionTitle.SetActive(true);
                    m_MainMisLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(nStrId);
                    Show();
                }
                break;
        }
    }

    public void Reposition()
    {
        if (m_MissionShortCutItem != null)
        {
            // The marker copies the anchor's world position, so it needs calling again whenever
            // the shortcut list moves.
            this.transform.position = m_MissionShortCutItem.m_Pos.position;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Show()
    {
        if (null != m_MissionShortCut && m_MissionShortCut.IsVisible(m_MissionShortCutItem))
        {
            // Both checks must pass: the panel must say the item is visible, and the item must
            // have a mission id other than -1 and report IsHL. The position is refreshed before
            // the marker is activated.
            if (null != m_MissionShortCutItem && m_MissionShortCutItem.HLMissionId != -1 && m_MissionShortCutItem.IsHL())
            {
                this.Reposition();
                this.gameObject.SetActive(true);
            }
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
