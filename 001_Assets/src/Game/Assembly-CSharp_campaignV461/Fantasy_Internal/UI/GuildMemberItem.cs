/*
 * Fills one row of a guild member list from an SMDGuildMember record and handles clicks on that
 * row. Awake runs InitInspector, which binds the widgets from the AttributeList lists by fixed
 * index and hooks the row button, so it must run before SetGuildListItem touches any widget.
 * SetGuildListItem tints most labels by online state and formats the level, realm icon, position
 * and last-login text. A click reads the member id from the object's name, marks the row selected
 * and broadcasts the member through CEventManager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
using LitJson;

public class GuildMemberItem : ComponentBase
{
    /// <summary>
    /// Bracketed hex prefixes are NGUI color tags that tint the text after them: normalColor for
    /// online members, unOnlineColor for offline ones.
    /// </summary>
    string normalColor = "[FBFFFF]";        //[FBFFFF]
    string unOnlineColor = "[818181]";

    // 美術圖片
    private GrayUISprite m_Paragon;
    private UISprite m_MenPaiIcon;
    private UISprite m_RealmIcon;
    // 文字
    private UILabel m_NameLabel;
    private UILabel m_VipLabel;
    private UILabel m_Level;
    private UILabel m_MenPai;
    private UILabel m_Position;

    private UILabel m_CurWeekContribution;    // 本週貢獻 
    private UILabel m_CurHaveContribution;    // 剩餘可捐
    private UILabel m_HistoryContribution;    // 歷史捐獻
    private UILabel m_JoinTime;               // 入盟時間
    private UILabel m_LastTime;               // 最後上線時間
    private UILabel m_CurMonthDonate;         // 本月已捐獻金幣
    private UILabel m_CurMonthGet;            // 本月領取金票
    private UILabel m_HistoryDonate;          // 歷史捐獻金幣
    private UILabel m_Realm;
    private GameObject m_DefaultBg;
    private UISprite m_DaWanKaIcon;


    /// <summary>
    /// The prefab's AttributeList order is the contract: gameObjects 0–2, sprites 0–1, labels 0–13
    /// and button 0 must sit in exactly these slots, or the wrong widgets are bound or indexing
    /// throws.
    /// </summary>
    private void InitInspector()
    {
        AttributeList obj = transform.GetComponent<AttributeList>();
        List<GameObject> gameobjlist = obj.m_lstGameObj;
        List<UILabel> labelList = obj.m_lstLabel;
        List<UISprite> spriteList = obj.m_lstSprite;
        List<UITexture> textList = obj.m_lstTexture;
        List<UIButton> btnList = obj.m_lstUIButton;

        m_Paragon = gameobjlist[0].GetComponent<GrayUISprite>();
        m_DefaultBg = gameobjlist[1];
        m_DaWanKaIcon = gameobjlist[2].GetComponent<UISprite>();

        m_MenPaiIcon = spriteList[0];
        m_RealmIcon = spriteList[1];
        m_NameLabel = labelList[0];
        m_VipLabel = labelList[1];
        m_Level = labelList[2];
        m_MenPai = labelList[3];
        m_Position = labelList[4];
        m_CurWeekContribution = labelList[5];   // 本週貢獻  
        m_CurHaveContribution = labelList[6];   // 剩餘可捐
        m_HistoryContribution = labelList[7];   // 歷史捐獻
        m_JoinTime = labelList[8];              // 入盟時間
        m_LastTime = labelList[9];              // 最後上線時間
        m_CurMonthDonate = labelList[10];        // 本月已捐獻
        m_CurMonthGet = labelList[11];           // 本月領取金票
        m_HistoryDonate = labelList[12];         // 歷史捐獻
        m_Realm = labelList[13];


        btnList[0].onClick.Add(new EventDelegate(this.GuildMemberItemBtnOnClick));
    }

    private string GetOnlineColor(bool isOnline)
    {
        if (isOnline)
        {
            return normalColor;
        }
        else
        {
            return unOnlineColor;
        }
    }

    public override void Awake()
    {
        InitInspector();
    }

    /// <summary>
    /// Every label is assigned in every branch, so a reused row shows nothing left over from the
    /// previous member.
    /// </summary>
    public void SetGuildListItem(SMDGuildMember item)
    {
        // 門派
        m_MenPaiIcon.spriteName = GuildChooseTabUI.GetMenPaiIconName(item.MenPai, item.IsOnline);

        //名字
        string color = item.IsOnline ? "[FFEAC5]" : unOnlineColor;
        // The name uses its own tag when online instead of normalColor; offline it shares
        // unOnlineColor with the other labels.
        m_NameLabel.text = color + item.CharName;

        // VipLevel 3 gives "V3"; zero or less clears the label. The string is read out before the
        // builder is handed back with Recycle.
        if (item.VipLevel > 0)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("V");
            sb.Append(item.VipLevel);
            string tip = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_VipLabel.text = tip;
        }
        else
        {
            m_VipLabel.text = string.Empty;
        }

        //QQ大玩卡
        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon, item.QQData);

        // color is reassigned here, switching from the name's tint to the shared online or offline
        // tag for all later labels.
        color = GetOnlineColor(item.IsOnline);

        //境界
        if (item.RealmBigLevel < 10)
        {
            // Sprite names are padded to two digits: RealmBigLevel 3 becomes "JJ03", while 12
            // takes the else branch and becomes "JJ12".
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("JJ0");
            sb.Append(item.RealmBigLevel);
            string tip = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_RealmIcon.spriteName = tip;
        }
        else
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("JJ");
            sb.Append(item.RealmBigLevel);
            string tip = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_RealmIcon.spriteName = tip;
        }

        //等級
        m_Level.text = color + Utils.GetLvlString(item.CharLevel, true);

        //是否神品
        m_Paragon.gameObject.SetActive(item.CharLevel > 350);
        // The paragon badge shows only above level 350 (351 shows it, 350 does not) and is greyed
        // when the member is offline.
        if (item.IsOnline)
        {
            m_Paragon.ClearGray();
        }
        else
        {
            m_Paragon.SetGray();
        }

        //門派
        m_MenPai.text = color + GuildManager.GetMenPaiName(item.MenPai + item.ChangeJobLevel);


        //職位
        m_Position.text = color + GetPositionName(item.GuildPosition,item.GroupId);

        //'剩餘可捐'
        m_CurHaveContribution.text = color + item.CurContribute;

        //'本週貢獻'
        m_CurWeekContribution.text = color + item.ThisWeekContribute;

        //'歷史捐獻'
        m_HistoryContribution.text = color + item.TotalContribute;

        //本月已捐獻XXX金
        m_CurMonthDonate.text = color + item.NowDonationNum;

        //本月以領取XXX金幣
        m_CurMonthGet.text = color + item.NowRequestNum;

        //歷史捐獻XXX金
        m_HistoryDonate.text = color + item.AllDonationNum;
        
        //'入盟時間'
        DateTime joinTime = new DateTime(item.JoinTime);
        // JoinTime is read as DateTime ticks and shown as a date only.
        m_JoinTime.text = color + joinTime.ToString("yyyy-MM-dd");

        //'最後上線時間'
        if (item.IsOnline)
        {
            // An online member gets a fixed dictionary text instead of an elapsed time, and a
            // LastLoginTime of 0 gets its own text.
            m_LastTime.text = color + StrDictionary.GetClientDictionaryString(1663139);
        }
        else if (item.LastLoginTime == 0)
        {
            m_LastTime.text = color + StrDictionary.GetClientDictionaryString(1663140);
        }
        else
        {
            // CurServerTime is multiplied by 10000 to turn milliseconds into ticks so it can be
            // compared with LastLoginTime, which is used as ticks directly. Each branch truncates:
            // 30 minutes shows 30, 5.5 hours shows 5, and 50 hours (2.08 days) shows 2, each
            // followed by its own unit text.
            TimeSpan span = new DateTime(ServerTimeHelper.CurServerTime * 10000) - new DateTime(item.LastLoginTime);
            if (span.TotalHours < 1)
            {
                m_LastTime.text = color + (int)span.TotalMinutes + StrDictionary.GetClientDictionaryString(1663141);
            }
            else if (span.TotalDays < 1)
            {
                m_LastTime.text = color + (int)span.TotalHours + StrDictionary.GetClientDictionaryString(1663142);
            }
            else
            {
                m_LastTime.text = color + (int)span.TotalDays + StrDictionary.GetClientDictionaryString(1663143);
            }
        }
    }

    /// <summary>
    /// An unknown position logs an error and returns null, which leaves only the color tag in the
    /// label. For positions 4 and 5, groupId is placed between two dictionary strings and put
    /// before the title.
    /// </summary>
    private string GetPositionName(int position, int groupId)
    {

        string gName = null;

        FB_GuildPermission data = FB_GuildPermissionProvider.Instance.GetDataById(position);
        if (data == null)
        {
            LogModule.ErrorLog("未找到，職位是否正確");
            return gName;
        }

        gName = data.Name;
        if((position == 5) || (position == 4))
        {
            gName = StrDictionary.GetClientDictionaryString(1663089) + groupId + StrDictionary.GetClientDictionaryString(1663090) + gName;
        }

        return gName;
    }

    /// <summary>
    /// Returns the name for the big realm level from RealmData, or null after logging an error when
    /// no data is found.
    /// </summary>
    string GetRealmName(int bigLevel, int smallLevel)
    {
        string realmName = null;
        FB_AdvancedBase advanceBase = RealmData.GetAdvancedDataByLevel((eBigLevel)bigLevel);
        if (advanceBase != null)
        {
            realmName = advanceBase.Name;
        }
        else
        {
            LogModule.ErrorLog("未能成功獲取境界名字");
        }
        return realmName;
    }

    /// <summary>
    /// Shows or hides the background object bound at gameObject index 1.
    /// </summary>
    public void SetBgState(bool b)
    {
        m_DefaultBg.SetActive(b);
    }
 
    /// <summary>
    /// gameObject.name must hold the member's numeric id, since long.Parse throws otherwise. That
    /// id is also the key for the GuildManager lookup.
    /// </summary>
    public void GuildMemberItemBtnOnClick()
	{
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        long id = long.Parse(gameObject.name);
        int.Parse(transform.Find("Idx").GetComponent<UILabel>().text);
        gameObject.transform.Find("SelectIcon").gameObject.SetActive(true);
        SMDGuildMember guildmem = GameManager.gameManager.GuildManager.GetGuildMemberData(id);
        // Event_OnClickGuildMemItem fires from the ShowUI callback and again right after the call,
        // and then the row GameObject itself is broadcast.
        UIManager.ShowUI(105, (bSync, Params) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnClickGuildMemItem, guildmem);
        });
        CEventManager.Instance.FireEvent(EEventType.Event_OnClickGuildMemItem, guildmem);
        CEventManager.Instance.FireEvent(EEventType.Event_GuildMemberItemClickedGameobject, gameObject);
    }

    /// <summary>
    /// Fires Event_UpdateFriendMessage with no payload.
    /// </summary>
    private void UpdateMessage()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriendMessage);
       
    }

}
