/*
 * Fills one guild member row from an SMDGuildMember. It shows the MenPai icon, whose variant
 * depends on the online state, along with the name, realm, level, MenPai name, position and
 * request and donation counts.
 */
using UnityEngine;

using Shark;

public class GuildTemporaryAttrMemberItem : ComponentBase
{
    public UISprite m_MenPaiIcon;
    public UILabel m_NameLabel;
    public UILabel m_Realm;
    public UILabel m_Level;
    public UILabel m_MenPai;
    public UILabel m_Position;
    public UILabel m_CurRequest;
    public UILabel m_CurDonate;
    public UILabel m_HistoryDonate;

    public void SetGuildMemberListItem(SMDGuildMember guildMember)
    {
        m_MenPaiIcon.spriteName = GuildChooseTabUI.GetMenPaiIconName((int)guildMember.MenPai, guildMember.IsOnline);
        m_NameLabel.text = guildMember.CharName;
        m_Realm.text = GetRealmName(guildMember.RealmBigLevel, guildMember.RealmSmallLevel);
        m_Level.text = guildMember.CharLevel.ToString();
        m_MenPai.text = GuildManager.GetMenPaiName(guildMember.MenPai + guildMember.ChangeJobLevel);
        m_Position.text = GetPositionName(guildMember.GuildPosition, guildMember.GroupId);
        m_CurRequest.text = guildMember.NowRequestNum.ToString();
        m_CurDonate.text = guildMember.NowDonationNum.ToString();
        m_HistoryDonate.text = guildMember.AllDonationNum.ToString();
    }

    /// <summary>
    /// Reads the position name from the guild permission table and logs and returns null when the
    /// id has no row. Positions 4 and 5 get the group number placed between dictionary strings
    /// 1663089 and 1663090 ahead of the name.
    /// </summary>
    private string GetPositionName(int position, int groupId)
    {
        string resultStr = null;
        FB_GuildPermission data = FB_GuildPermissionProvider.Instance.GetDataById(position);
        if (data == null)
        {
            LogModule.ErrorLog("未找到，職位是否正確");
            return resultStr;
        }
        else
        {
            resultStr = data.Name;
            if (position == 5 || position == 4)
            {
                resultStr = StrDictionary.GetClientDictionaryString(1663089) + groupId + StrDictionary.GetClientDictionaryString(1663090) + resultStr;
            }
        }
        return resultStr;
    }

    /// <summary>
    /// Only the big level is looked up; when RealmData has no entry, it logs and returns null.
    /// </summary>
    private string GetRealmName(int bigLevel, int smallLevel)
    {
        string resultStr = null;
        FB_AdvancedBase advanceData = RealmData.GetAdvancedDataByLevel((eBigLevel)bigLevel);
        if (advanceData != null)
            resultStr = advanceData.Name;
        else LogModule.ErrorLog("未能成功獲取境界名字");
        return resultStr;
    }
}
