/*
 * One selectable cell in the section grid. It shows the section's order text and icon and lights
 * its effect root once that section is passed or at 100%. On click it fires the update-section
 * event, which MissionLogic_Section handles as a selection.
 */
using UnityEngine;
using System;
using Shark;

public class MissionSectionItem : ComponentBase
{
    UILabel m_nameLabel;
    UISprite m_iconSprite;
    GameObject m_effectRoot;
    GameObject m_effect;
    UIButton m_Button;
    UIDragScrollView m_UIDragView;

    public override void Awake()
    {
        InitAttr();
        // A copy of the effect object is placed under the effect root, and the original is hidden.
        NGUITools.AddChild(m_effectRoot, m_effect, true);
        m_effect.SetActive(false);
    }

    void InitAttr()
    {
        AttributeList list = this.gameObject.GetComponent<AttributeList>();
        this.m_nameLabel = list.m_lstLabel[0];
        this.m_iconSprite = list.m_lstSprite[0];
        this.m_effectRoot = list.m_lstGameObj[0];
        this.m_effect = list.m_lstGameObj[1];
        this.m_Button = this.gameObject.GetComponent<UIButton>();
        this.m_UIDragView = this.gameObject.GetComponent<UIDragScrollView>();
        UIEventListener.Get(this.gameObject).onClick = OnUpdateSectionInfoClick;
    }


    public int SectionId { get; set; }

    public int Index { get; set; }
    
    public bool CompleteEffect {
        get
        {
            return this.m_effect.activeSelf;
        }
        set
        {
            this.m_effect.SetActive(value);
        }
    }

    public void Init(int nSectionId, int nIndex, string spriteName, UIScrollView scrollview)
    {
        SectionId = nSectionId;
        Index = nIndex;

        this.m_iconSprite.spriteName = spriteName;

        FB_MissionSectionReward _data = FB_MissionSectionRewardProvider.Instance.GetDataById(nSectionId);
        if (_data != null)
        {
            this.m_nameLabel.text = _data.SectionOrder;
        }
        m_UIDragView.scrollView = scrollview;

        // 任务章节节点特效效果
        bool bEffect = GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionId > nSectionId 
            || (GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionId == nSectionId && GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionPercent == 100);
        // The effect root is shown for sections before the player's current one, and for the
        // current one once its percent reaches 100.
        m_effectRoot.SetActive(bEffect);
    }

    public void SetSelect(bool bSelect)
    {
        // The selected cell is disabled so it cannot be clicked again, and it is scaled to 1.1
        // against 0.8 for the others.
        this.m_Button.isEnabled = !bSelect;
        this.transform.localScale = Vector2.one * (bSelect ? 1.1f : 0.8f);
    }

    public void OnUpdateSectionInfoClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // Disabled before the event fires; SetSelect enables it again if this cell ends up
        // unselected.
        this.m_Button.isEnabled = false;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSection, go);
    }

    /// <summary>
    /// Routes the cell's press, drag and scroll to the owner, so releasing a drag over a cell snaps
    /// the panel the same way as the container does.
    /// </summary>
    public void SetDel(UIDragScrollView.Callback<bool> callback1, UIDragScrollView.Callback<Vector2> callback2, UIDragScrollView.Callback<float> callback3)
    {
        m_UIDragView.OnPressCall = callback1;
        m_UIDragView.OnDragCall = callback2;
        m_UIDragView.OnScrollCall = callback3;
    }
}
