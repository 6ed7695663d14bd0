/*
 * Describes one star map picture and answers, through the shared CardGameData, whether it can be
 * lit or redrawn and how many of its required cards are owned. m_starPictureBase must be set
 * before any of these calls.
 */
using UnityEngine;
using Shark;

public class ListStarPictureInfo
{
    public string m_name;
    public int m_chapterId;
    public int m_starPictureId;
    public FB_StarmapBase m_starPictureBase;

    public ListStarPictureInfo()
    {

    }

    public bool IsCanLighten()
    {
        // 已点亮
        if (GameManager.gameManager.PlayerDataPool.CardGameData.IsLightened(m_starPictureId))
        {
            return false;
        }

        // 卡牌收集数量达到要求
		return GameManager.gameManager.PlayerDataPool.CardGameData.IsCardEnoughForStarPicture(m_starPictureBase);
    }

    /// <summary>
    /// Unlike IsCanLighten, this does not check whether the picture is already lit.
    /// </summary>
    public bool IsCanRedraw()
    {
		return GameManager.gameManager.PlayerDataPool.CardGameData.IsCardEnoughForStarPicture(m_starPictureBase);
    }

    public int GetOwenedCardTypes()
    {
		int owenedCardTypes = 0;
		CardGameData cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        // Counts positions in the require list, so a card id listed twice counts twice when owned.
        for (int i = 0; i < m_starPictureBase.RequireNum; ++i)
        {
            int i_cardId = m_starPictureBase.GetRequireIDList(i);
			
			if (cardGameData.GetCardCount(i_cardId) > 0)
				owenedCardTypes++;
        }
		return owenedCardTypes;
    }

    public int GetMaxCardTypes()
    {
		return m_starPictureBase.RequireNum;
    }
}
