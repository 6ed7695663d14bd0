/*
 * Displays one guild group member row and makes it draggable. Awake binds the labels by
 * AttributeList position and adds a GuildGroupMemDrag that clones the row and moves only
 * horizontally. SetGuildGroupMemberItem copies an SMDGuildMember into the properties and writes
 * each label behind a color tag that depends on whether the member is online.
 */
using Shark;
using UnityEngine;

public class GuildGroupMemberItem : ComponentBase
{
	public int IsSelect { get; set; }

	public int GroupId { get; set; }

	public long GroupMemberId { get; set; }

	public UISprite m_MenPaiIcon;

	public string Name { get; set; }

	public int BigRealm { get; set; }

	public int SmallRealm { get; set; }

	public int Level { get; set; }

	public int MenPai { get; set; }

	/// <summary>
	/// Holds the member's CharGuid; SetGuildGroupMemberItem fills this field, not the GroupMemberId
	/// property.
	/// </summary>
	public long m_GroupMemberId;

	public int MemberPosition { get; set; }

	public int ChangeJobLevel { get; set; }

	public UILabel m_NameLabel;

	public UILabel m_Realm;

	public UILabel m_Level;

	public UILabel m_MenPai;

	public UILabel m_Position;

	private string normalColor = "[1C2832]";

	private string unOnlineColor = "[7b848b]";

	private GameObject mLastClickedApplyMember;

	private string GetOnlineColor(bool isOnline)
	{
		if (isOnline)
		{
			return normalColor;
		}
		return unOnlineColor;
	}

	public override void Awake()
	{
		AttributeList component = transform.GetComponent<AttributeList>();
		m_MenPaiIcon = component.m_lstGameObj[0].GetComponent<UISprite>();
		m_NameLabel = component.m_lstGameObj[1].GetComponent<UILabel>();
		m_Realm = component.m_lstGameObj[2].GetComponent<UILabel>();
		m_Level = component.m_lstGameObj[3].GetComponent<UILabel>();
		m_MenPai = component.m_lstGameObj[4].GetComponent<UILabel>();
		m_Position = component.m_lstGameObj[5].GetComponent<UILabel>();
		// Dragging is set up here, so every row gets its drag behaviour as soon as it wakes,
		// before any data is assigned.
		GuildGroupMemDrag guildGroupMemDrag = gameObject.AddComponent<GuildGroupMemDrag>();
		guildGroupMemDrag.restriction = UIDragDropItem.Restriction.Horizontal;
		guildGroupMemDrag.cloneOnDrag = true;
		guildGroupMemDrag.interactable = true;
	}

	public void SetGuildGroupMemberItem(SMDGuildMember item)
	{
		string onlineColor = GetOnlineColor(item.IsOnline);
		m_GroupMemberId = item.CharGuid;
		Name = item.CharName;
		BigRealm = item.RealmBigLevel;
		SmallRealm = item.RealmSmallLevel;
		Level = item.CharLevel;
		MenPai = item.MenPai;
		MemberPosition = item.GuildPosition;
		GroupId = item.GroupId;
		ChangeJobLevel = item.ChangeJobLevel;
		m_MenPaiIcon.spriteName = GuildChooseTabUI.GetMenPaiIconName(MenPai, item.IsOnline);
		m_NameLabel.text = onlineColor + Name;
		m_Realm.text = onlineColor + GetRealmName(BigRealm, SmallRealm);
		m_Level.text = onlineColor + Level;
		// MenPai and ChangeJobLevel are added together to form the key for the name lookup.
		m_MenPai.text = onlineColor + GuildManager.GetMenPaiName(MenPai + ChangeJobLevel);
		m_Position.text = onlineColor + GetPositionName(MemberPosition, GroupId);
	}

	/// <summary>
	/// Returns the permission row's name, or null with an error log if the position has no row.
	/// Positions 4 and 5 get the group number, wrapped between dictionary strings 1663089 and
	/// 1663090, placed in front of the name.
	/// </summary>
	private string GetPositionName(int position, int groupId)
	{
		string empty = null;
		FB_GuildPermission dataById = FB_GuildPermissionProvider.Instance.GetDataById(position);
		if (dataById == null)
		{
			LogModule.ErrorLog("未找到，職位是否正確");
		}
		else
		{
			empty = dataById.Name;
			if (position == 5 || position == 4)
			{
				empty = StrDictionary.GetClientDictionaryString(1663089) + groupId + StrDictionary.GetClientDictionaryString(1663090) + empty;
			}
		}
		return empty;
	}

	/// <summary>
	/// Looks up the realm name from the big level alone, and returns null with an error log when no
	/// row exists.
	/// </summary>
	private string GetRealmName(int bigLevel, int smallLevel)
	{
		string empty = null;
		FB_AdvancedBase advancedDataByLevel = RealmData.GetAdvancedDataByLevel((eBigLevel)bigLevel);
		if (advancedDataByLevel != null)
		{
			empty = advancedDataByLevel.Name;
		}
		else
		{
			LogModule.ErrorLog("未能成功獲取境界名字");
		}
		return empty;
	}

	public void GuildMemberItemBtnOnClick()
	{
	}

	private void UpdateMessage()
	{
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriendMessage, null);
	}
}
