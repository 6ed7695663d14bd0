/*
 * A member row that shows a name and a position text and keeps the member's guid for lookup
 * through GetMemberGuid; Awake takes its labels from the first two AttributeList objects.
 */
using UnityEngine;
using Shark;
using DataTable;

public class GuildBattleMemberUnit : ComponentBase
{
	public UILabel m_NameLabel;
	public UILabel m_PositionLabel;
	private long m_MemberGuid;
    public override void Awake()
    {
        AttributeList attribute = transform.GetComponent<AttributeList>();
        m_NameLabel = attribute.m_lstGameObj[0].GetComponent<UILabel>();
        m_PositionLabel = attribute.m_lstGameObj[1].GetComponent<UILabel>();
    }
    public void SetGuildBattleMember(string name, int position, long guid)
    {
        m_NameLabel.text = name;
        // An unknown position id leaves the previous position text in place.
        FB_GuildPermission permission = FB_GuildPermissionProvider.Instance.GetDataById(position);
        if (permission != null)
        {
            m_PositionLabel.text = permission.Name;
        }
        m_MemberGuid = guid;
    }

    public long GetMemberGuid()
    {
        return m_MemberGuid;
    }
}
