using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameCore;
using GameCore.UI_AUTOGEN_ENGINE;
using Games.EventRegister;
using Games.GlobeDefine;
using Shark;

public class FriendItem : ComponentBase
{
    private string m_HeadNamePrefix = "touxiang_icon_";
    private UISprite m_FriendItemIcon;
    private UISprite m_FriendHeadIcon;
    private UISprite m_HeadShadowIcon;
    private UISprite m_IsOnLineIcon;
    private UISprite m_LevelIcon;
    private UILabel m_FriendLvl;
    private UILabel m_FriendName;
    private UISprite m_LinkBtnIcon;
    private UISprite m_IsSelectIcon;
    private UISprite m_NoReadMsgIcon;
    private GameObject m_ShadowIcon;
    private GameObject m_SelectIcon;
    private GameObject m_NoReadIcon;
    private UILabel m_NoReadCount;
    private FriendUnit m_FirendData;

    private string m_OnLineColor = "[291400FF]";
    private string m_OutLineColor = "[A5A5A5FF]";
    public Color32 m_SelectColor = new Color32(41, 46, 57, 255);
    public Color32 m_UnSelectColor = new Color32(140, 174, 214, 255);

    private UIButton m_FriendBtn;
    public bool IsHaveNoReadMsg { get; set; }
    public bool IsOnLine { get; set; }
    public bool IsSelect { get; set; }

    public long Guid { get; set; }
    public int ObjId { get; set; }
    public int FriendType { get; set; }
    public int FriendGroup { get; set; }
    public int FriendPoint { get; set; }
    public int Level { get; set; }
    public int MenPai { get; set; }
    public string Name { get; set; }
    public int Portrait { get; set; }

    public long GulidId { get; set; }
    public int Sex { get; set; }

    private void InitInspector()
    {
        var g = transform.GetComponent<AttributeList>();
        List<GameObject> gos = g.m_lstGameObj;
        List<UIButton> btns = g.m_lstUIButton;
        m_FriendItemIcon = gos[0].GetComponent<UISprite>();
        m_FriendHeadIcon = gos[1].GetComponent<UISprite>();
        m_HeadShadowIcon = gos[2].GetComponent<UISprite>();
        m_IsOnLineIcon = gos[3].GetComponent<UISprite>();
        m_LevelIcon = gos[4].GetComponent<UISprite>();
        m_FriendLvl = gos[5].GetComponent<UILabel>();
        m_FriendName = gos[6].GetComponent<UILabel>();
        m_LinkBtnIcon = gos[7].GetComponent<UISprite>();
        m_IsSelectIcon = gos[8].GetComponent<UISprite>();
        m_NoReadMsgIcon = gos[9].GetComponent<UISprite>();
        m_ShadowIcon = gos[10];
        m_SelectIcon = gos[11];
        m_NoReadIcon = gos[12];
        m_NoReadCount = gos[13].GetComponent<UILabel>();
        m_FriendBtn = btns[0];
        EventDelegate ed = new EventDelegate(FriendItemBtnOnClick);
        m_FriendBtn.onClick.Clear();
        m_FriendBtn.onClick.Add(ed);

        UIButton linkbtn = btns[1];
        ed = new EventDelegate(LinkBtnOnClick);
        linkbtn.onClick.Clear();
        linkbtn.onClick.Add(ed);
    }

    public override void Awake()
    {
        InitInspector();
        gameObject.SetActive(false);
    }

    public override void OnDestroy()
    {
        List<UIButton> btns = gameObject.GetComponent<AttributeList>().m_lstUIButton;
        for (int i = 0; i < btns.Count; i++)
        {
            if (btns[i])
            {
                btns[i].onClick.Clear();
            }
        }
        m_FriendItemIcon = null;
        m_FriendHeadIcon = null;
        m_HeadShadowIcon = null;
        m_IsOnLineIcon = null;
        m_LevelIcon = null;
        m_FriendLvl = null;
        m_FriendName = null;
        m_LinkBtnIcon = null;
        m_IsSelectIcon = null;
        m_NoReadMsgIcon = null;
        m_ShadowIcon = null;
        m_SelectIcon = null;
        m_NoReadIcon = null;
        m_NoReadCount = null;
    }

    public void SetFriendItem(FriendUnit item)
    {
        InitInspector();
        gameObject.SetActive(true);
        m_FirendData = item;
        FriendGroup = item.Group;
        FriendType = item.Type;
        FriendPoint = item.FriendPoint;
        Guid = item.Guid;
        ObjId = item.ObjId;
        Level = item.Level;
        MenPai = item.Menpai;
        Name = item.Name;
        Portrait = item.Portrait;
        GulidId = item.GulidId;
        Sex = item.Sex;
        IsOnLine = item.IsOnline;
        IsHaveNoReadMsg = item.IsHaveNoReadMsg;
        IsSelect = item.IsSelect;
        m_FriendLvl.text = Level.ToString();
        GameManager.Instance.SetHeadIcon(m_FriendHeadIcon, MenPai, Sex);

        GameManager.Instance.SetHeadIconHui(m_IsOnLineIcon, MenPai, Sex);
        if (IsOnLine)
        {
            if (m_ShadowIcon.activeSelf)
            {
                m_ShadowIcon.SetActive(false);
            }
            m_FriendName.text = Name;
        }
        else
        {
            if (!m_ShadowIcon.activeSelf)
            {
                m_ShadowIcon.SetActive(true);
            }
            m_FriendName.text = Name;
        }
        NoReadStatusFalse();
        m_FriendBtn.enabled = true;

        if (item.IsSelect)
        {
            m_SelectIcon.SetActive(true);
            m_FriendName.color = m_SelectColor;
        }
        else
        {
            m_SelectIcon.SetActive(false);
            m_FriendName.color = m_UnSelectColor;
        }
    }

    /// <summary>
    /// 选中刷新
    /// </summary>
    public void UpdateIsSelectStatus()
    {
        if (m_SelectIcon == null)
        {
            return;
        }
        if (IsSelect)
        {
            m_SelectIcon.SetActive(true);
            m_FriendName.color = Utils.GetColorByString("292E39");
        }
        else
        {
            m_SelectIcon.SetActive(false);
            m_FriendName.color = Utils.GetColorByString("B8D7FF");
            m_FriendBtn.enabled = true;
        }
    }

    /// <summary>
    /// 消息未读状态关闭
    /// </summary>
    public void NoReadStatusFalse()
    {
        int count = GameManager.gameManager.FriendManager.GetNoReadCount(Guid);
        if (count > 0)
        {
            if (count > 99)
            {
                count = 99;
            }
            m_NoReadIcon.SetActive(true);
            if (m_NoReadCount != null)
            {
                m_NoReadCount.text = count.ToString();
            }
        }
        else
        {
            m_NoReadIcon.SetActive(false);
        }
    }

    /// <summary>
    /// 消息未读状态开启
    /// </summary>
    public void NoReadStatusTrue()
    {
        NoReadStatusFalse();
    }

    public void LinkBtnOnClick()
    {
        if (IsOnLine)
        {
            Shark.CG_CheckOtherPlayerInfo msg = new Shark.CG_CheckOtherPlayerInfo();
            msg.Guid = Guid;
            Shark.NetworkSystem.Instance.SendMessage(msg);
            Vector3 dragUrlPosition = UIRoot.list[0].transform.InverseTransformPoint(m_LinkBtnIcon.transform.position);
            GameManager.gameManager.PlayerDataPool.ChatUrlPosition = dragUrlPosition;
            if (m_FirendData != null)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_SetOutLineInfo, m_FirendData);
            }
        }
        else
        {
            Vector3 dragUrlPosition = UIRoot.list[0].transform.InverseTransformPoint(m_LinkBtnIcon.transform.position);
            GameManager.gameManager.PlayerDataPool.ChatUrlPosition = dragUrlPosition;
            UIManager.ShowUI(UIInfo.PlayerDetailUI, OpenUIOnCall_PlayerDetail);
        }
        FriendItemBtnOnClick();
    }

    private void OpenUIOnCall_PlayerDetail(bool bSync, object[] vParam)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_SetOutLine, true);
        if (m_FirendData != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetOutLineInfo, m_FirendData);
        }
        GameObject playerDetailObj = UIManager.GetUIByUIInfo(UIInfo.PlayerDetailUI);
        if (playerDetailObj != null)
        {
            var panel = CheckAndAddComp<PlayerDetailLogic>(playerDetailObj, true);
            panel.UpdatePosition(true);
        }
    }

    public void FriendItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SheetSound.Sound.UI_FriendNew_Click);

        CEventManager.Instance.FireEvent(EEventType.Event_CloseFriendNotice);

        CEventManager.Instance.FireEvent(EEventType.Event_SetSysMsgNotSelect);
        SetAllSelectFalse();
        CEventManager.Instance.FireEvent(EEventType.Event_SetSelectFriendGuid, Guid);
        if (GameManager.gameManager.FriendManager.FriendDict.ContainsKey(Guid))
        {
            GameManager.gameManager.FriendManager.FriendDict[Guid].IsSelect = true;
        }
        if (GameManager.gameManager.FriendManager.IsRecent(Guid))
        {
            GameManager.gameManager.FriendManager.GetRecentFriendUnit(Guid).IsSelect = true;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_SetNotSelectFriend);
        if (!m_SelectIcon.activeSelf)
        {
            m_SelectIcon.SetActive(true);
            m_FriendName.color = m_SelectColor;
            m_FriendBtn.enabled = false;
        }
        if (!GameManager.gameManager.FriendManager.IsBlackList(Guid))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowSendMessageUI);
            CEventManager.Instance.FireEvent(EEventType.Event_SetInfoToSendMessagePanel, this);
            if (IsHaveNoReadMsg)
            {
                NoReadStatusFalse();
            }
            AddAndProcessCoroutine(StartUpdateMessage());
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CloseSendMessagePanel);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowSystemMessagePanel);
            MessageTipManager.ShowTips(2722);
        }
        GameManager.gameManager.FriendManager.ResetNoReadCount(Guid);
        NoReadStatusFalse();
        GameManager.gameManager.FriendManager.NoReadMsgList.Remove(Guid);
        CEventManager.Instance.FireEvent(EEventType.Event_SetRedPointActive);
    }

    IEnumerator StartUpdateMessage()
    {
        yield return new WaitForSeconds(0.1f);
        UpdateMessage();
    }

    /// <summary>
    /// 礼物界面
    /// </summary>
    public void PeopleItemBtnOnClick()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CloseFriendNotice);
        SetAllSelectFalse();
        CEventManager.Instance.FireEvent(EEventType.Event_SetSelectPeopleGuid, Guid);
        //礼物界面的切换
        CEventManager.Instance.FireEvent(EEventType.Event_ClearCacheGift);

        if (GameManager.gameManager.FriendManager.FriendDict.ContainsKey(Guid))
        {
            GameManager.gameManager.FriendManager.FriendDict[Guid].IsSelect = true;
        }
        if (GameManager.gameManager.FriendManager.IsRecent(Guid))
        {
            GameManager.gameManager.FriendManager.GetRecentFriendUnit(Guid).IsSelect = true;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_SetNotSelectPeople);
        if (!m_SelectIcon.activeSelf)
        {
            m_SelectIcon.SetActive(true);
            m_FriendName.color = Utils.GetColorByString("B8D7FF");
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAllGift);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSendItemCount);
    }

    private void UpdateMessage()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriendMessage);
    }

    public void SetAllSelectFalse()
    {
        IDictionaryEnumerator it = GameManager.gameManager.FriendManager.FriendDict.GetEnumerator();
        while (it.MoveNext())
        {
            (it.Value as FriendUnit).IsSelect = false;
        }
        List<FriendUnit> recentList = GameManager.gameManager.FriendManager.RecentList;
        for (int i = 0; i < recentList.Count; i++)
        {
            recentList[i].IsSelect = false;
        }
    }
}
