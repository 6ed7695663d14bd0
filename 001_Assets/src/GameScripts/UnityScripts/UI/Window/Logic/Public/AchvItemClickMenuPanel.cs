/*
 * Shows the details of a shared achievement. While the component lives, it listens for
 * Event_ShareAchievement and fills the icon, name, description, owner and time from the event's
 * AchieveParams and the achievement table. OnEnable, called from Awake, registers the listener,
 * and destroying the component removes it.
 */
using UnityEngine;
using Shark;
using System;

public class AchvItemClickMenuPanel : ComponentBase
{
    private UISprite m_achvIcon;
    private UILabel m_achvNameLabel;
    private UILabel m_achvContentLabel;
    private UILabel m_ownerLabel;
    private UILabel m_timeLabel;

    public override void Awake()
    {
        SetAttributes();
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    private void SetAttributes()
    {
        AttributeList attributeList = GetAttrList();
        m_achvIcon = attributeList.m_lstGameObj[0].GetComponent<UISprite>();
        m_achvNameLabel = attributeList.m_lstGameObj[1].GetComponent<UILabel>();
        m_achvContentLabel = attributeList.m_lstGameObj[2].GetComponent<UILabel>();
        m_ownerLabel = attributeList.m_lstGameObj[3].GetComponent<UILabel>();
        m_timeLabel = attributeList.m_lstGameObj[4].GetComponent<UILabel>();
        // Entries 6 and 7 are both wired to close the share window.
        attributeList.m_lstGameObj[6].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        attributeList.m_lstGameObj[7].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
    }

    public void Init(AchieveParams achvItemData)
    {
        FB_AchievementBase curAchvBase = FB_AchievementBaseProvider.Instance.GetDataById(achvItemData.Id);
        // With no table row, the labels keep whatever they showed before.
        if (curAchvBase == null) return;

        UIManager.SetSprite(m_achvIcon, curAchvBase.Icon);
        UIManager.SetLabel(m_achvNameLabel, curAchvBase.Name);
        UIManager.SetLabel(m_achvContentLabel, StrDictionary.GetClientDictionaryString(curAchvBase.StrDictID));
        UIManager.SetLabel(m_ownerLabel, achvItemData.OwnerName);
        // AchvedTime is multiplied by 10000, the number of DateTime ticks per millisecond, so it
        // is read as milliseconds counted from DateTime's zero point; the format string comes from
        // the client dictionary.
        DateTime achvTime = new DateTime(achvItemData.AchvedTime * 10000);
        UIManager.SetLabel(m_timeLabel, achvTime.ToString(StrDictionary.GetClientDictionaryString(2003018)));
    }

    public void CloseBtnOnClick()
    {
        UIManager.CloseUI(UIInfo.AchievementShare);
    }

    private void ShowAchvItemClickMenu(AchieveParams param)
    {
        Init(param);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<AchieveParams>(EEventType.Event_ShareAchievement, ShowAchvItemClickMenu);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<AchieveParams>(EEventType.Event_ShareAchievement, ShowAchvItemClickMenu);
    }
}
