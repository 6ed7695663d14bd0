using UnityEngine;

/// <summary>
/// Makes a member row of the guild group list draggable (the group leader drags members between groups). The row
/// it belongs to gives the member; a release over another row's object is kept as the drop target for the group
/// panel to read (the console player does no dragging, so nothing releases here).
/// </summary>
public class GuildGroupMemDrag : UIDragDropItem
{
	public GameObject LastDropSurface;

	public long MemberGuid
	{
		get
		{
			GuildGroupMemberItem item = GetComponent<GuildGroupMemberItem>();
			return item != null ? item.m_GroupMemberId : 0;
		}
	}

	// NGUI calls this when the dragged row is let go over surface
	public void OnDragDropRelease(GameObject surface)
	{
		LastDropSurface = surface;
	}
}
