/*
 * Fills a ranking head label with a rank icon, a title, a guild name and a player name. Init binds
 * the sprite and the four labels from the attribute list on its first call.
 */
using Games;
using Shark;
using UnityEngine;
public class KingHeadInfo : BaseHeadInfo
{
    UISprite m_RankSpirte;
    /// <summary>
    /// 称号
    /// </summary>
    UILabel m_TitleName;
    /// <summary>
    /// 公会名称
    /// </summary>
    UILabel m_GuildName;
    /// <summary>
    /// 玩家名称
    /// </summary>
    UILabel m_PlayerName;
    /// <summary>
    /// 描述文字
    /// </summary>
    UILabel m_GuildDesc;
    public BillBoard m_BillBoard;

    private AttributeList m_AttriList;
    public void Init(string titleName,int nRank, string guildName, string playerName, string guildDesc)
    {
        InitAttr();
        //排行
        m_RankSpirte.spriteName = string.Format("paiming_0{0}",(nRank+1));
        m_TitleName.text = titleName;
        m_GuildName.text = guildName;
        m_PlayerName.text = playerName;
        m_GuildDesc.text = string.Empty;
    }

    void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_RankSpirte = m_AttriList.m_lstSprite[0];
            m_TitleName = m_AttriList.m_lstLabel[0];
            m_GuildName = m_AttriList.m_lstLabel[1];
            m_PlayerName = m_AttriList.m_lstLabel[2];
            m_GuildDesc = m_AttriList.m_lstLabel[3];
        }
    }
}
