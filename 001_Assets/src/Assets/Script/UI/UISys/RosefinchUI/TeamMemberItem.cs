/*
 * Fills one team member row with a profession icon, name, level and leader marker.
 * RosefinchUILogic calls InitItem for each member.
 */
using UnityEngine;
using Shark;

public class TeamMemberItem : ComponentBase
{
    private string[] m_professionIcons = new string[] { "Create-role_icon_occupation_10_on","Create-role_icon_occupation_20_on",
                                           "Create-role_icon_occupation_30_on","Create-role_icon_occupation_40_on"};

    [HideInInspector]
    public UISprite m_MenPaiIcon;
    [HideInInspector]
    public UILabel m_MemberName;
    [HideInInspector]
    public UILabel m_MemberLevel;
    [HideInInspector]
    public GameObject m_Leader;
    [HideInInspector]
    public GameObject m_Select;

    public void InitItem(TeamMemberInfo vData, long lLeaderGuid)
    {
        // MenPai 10, 20, 30 or 40 maps to index 0 to 3, so 30 gives index 2. Any other value falls
        // outside the array.
        m_MenPaiIcon.spriteName = m_professionIcons[vData.MenPai / 10 - 1];

        m_MemberName.text = vData.UserName;
        ///级
        m_MemberLevel.text = vData.Level.ToString() + Utils.Ji;

        if (vData.UserGuid == lLeaderGuid)
        {
            m_Leader.SetActive(true);
        }
        else
        {
            m_Leader.SetActive(false);
        }
    }
}
