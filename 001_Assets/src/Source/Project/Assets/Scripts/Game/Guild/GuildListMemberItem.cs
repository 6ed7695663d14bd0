/*
 * Drives one row of the guild list: Awake binds five labels, two rank sprites and a click button
 * from AttributeList, and SetGuildListItem copies a GuildMemberUnit into the properties and
 * labels. A click reads the row's guild id from the GameObject name and its index from the child
 * Idx label, both written by the panel's render callback, then raises two click events.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;

public class GuildListMemberItem : ComponentBase
{
    private UILabel m_GuildId;
    private UILabel m_GuildName;
    private UILabel m_GuildLevel;
    private UILabel m_GuildMemberCount;
    private UILabel m_GuildChiefName;
    private UISprite m_GuildRankNumIcon;
    private UISprite m_GuildRankNumBg;
    /// <summary>
    /// Both arrays are indexed by rank minus one, so only ranks 1 to 3 have an entry.
    /// </summary>
    private string[] m_RankNumIcons = new string[] { "paiming_01", "paiming_02", "paiming_03" };
    private string[] m_RankNumBgs = new string[] { "bg4", "bg5", "bg6" };

    public int IsSelect { get; set; }

    public Int64 GuildId { get; set; }

    public string Name { get; set; }

    public int Level { get; set; }

    public int MemberCount { get; set; }

    public int MaxMemberCount { get; set; }

    public string GulidChiefName { get; set; }

    public override void Awake()
    {
        InitInspector();
    }

    private void InitInspector()
    {
        AttributeList attributeComponent = transform.GetComponent<AttributeList>();
        List<UILabel> labels = attributeComponent.m_lstLabel;
        List<UISprite> sprites = attributeComponent.m_lstSprite;
        List<GameObject> objs = attributeComponent.m_lstGameObj;
        List<UIButton> uiBtn = attributeComponent.m_lstUIButton;

        m_GuildId = labels[0];
        m_GuildName = labels[1];
        m_GuildLevel = labels[2];
        m_GuildMemberCount = labels[3];
        m_GuildChiefName = labels[4];
        m_GuildRankNumIcon = sprites[0];
        m_GuildRankNumBg = sprites[1];

        uiBtn[0].onClick.Add(new EventDelegate(GuildListItemBtnOnClick));
    }

    public void SetGuildListItem(GuildMemberUnit item)
    {
        int rankID = item.RankId;
        Name = item.GuildName;
        Level = item.GuildLevel;
        MemberCount = item.GuildMemberCount;
        MaxMemberCount = item.GuildMaxMemberCount;
        GulidChiefName = item.GuildChiefName;

        m_GuildId.text = rankID.ToString();
        m_GuildName.text = Name;
        m_GuildLevel.text = Level.ToString();

        // Member count is shown as count/max, so 12 and 30 give 12/30.
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(MemberCount);
        sb.Append("/");
        sb.Append(MaxMemberCount);
        string member = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_GuildMemberCount.text = member;

        m_GuildChiefName.text = GulidChiefName;

        // Ranks 1 to 3 swap the number for a badge: rank 2 clears the id label and shows
        // paiming_02 over bg5, while any other rank hides both sprites and keeps the number.
        switch (rankID)
        {
            case 1:
            case 2:
            case 3:
                m_GuildId.text = string.Empty;
                m_GuildRankNumBg.spriteName = m_RankNumBgs[rankID - 1];
                m_GuildRankNumBg.gameObject.SetActive(true);
                m_GuildRankNumIcon.spriteName = m_RankNumIcons[rankID - 1];
                m_GuildRankNumIcon.gameObject.SetActive(true);
                break;
            default:
                m_GuildRankNumBg.gameObject.SetActive(false);
                m_GuildRankNumIcon.gameObject.SetActive(false);
                break;
        }
    }

    public void GuildListItemBtnOnClick()
    {

        // Int64.Parse and int.Parse throw if the object name or Idx text is not numeric, so a
        // click depends on the row having been rendered first.
        Int64 guildId = Int64.Parse(gameObject.name);
        int idx         = int.Parse(transform.Find("Idx").GetComponent<UILabel>().text);

        gameObject.transform.Find("ClickBG").gameObject.SetActive(true);
        // The first event lets the panel record the selected guild and index, and the second lets
        // it clear the highlight on the previously clicked row.
        CEventManager.Instance.FireEvent(EEventType.Event_OnClickGuildListItem, guildId,idx);
        CEventManager.Instance.FireEvent(EEventType.Event_GuildClickedGameObject, this.gameObject);
    }

    private void UpdateMessage()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriendMessage);
    }
}
