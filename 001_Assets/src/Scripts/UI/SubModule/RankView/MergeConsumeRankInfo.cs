/*
 * Drives one row of the merge-consume ranking list. Awake caches the medal sprite, the rank number
 * label, the name and value labels, and the child "Bg" sprite. OnInitData fills them from a rank
 * unit. Zero-based positions 0 to 2 get a medal sprite and a highlighted background. Later
 * positions show a 1-based number and hide the background.
 */
using Client;
using Shark;
using UnityEngine;

public class MergeConsumeRankInfo : ComponentBase
{
    private UISprite m_RankNum1;
    private UILabel m_RankNum2;
    private UILabel m_NameLabel;
    private UILabel m_ValueLabel;
    private UISprite m_Bg;
    private UILabel m_VipLabel;

    private string[] m_NumIcons;
    private string[] m_NumBg;

    public override void Awake()
    {
        m_NumIcons = new string[] {"paiming_01", "paiming_02", "paiming_03"};
        m_NumBg = new string[] {"RankTop1", "RankTop2", "RankTop3"};

        AttributeList attr = GetAttrList();
        m_RankNum1 = attr.m_lstGameObj[0].GetComponent<UISprite>();
        m_RankNum2 = attr.m_lstGameObj[1].GetComponent<UILabel>();
        m_NameLabel = attr.m_lstGameObj[2].GetComponent<UILabel>();
        m_ValueLabel = attr.m_lstGameObj[3].GetComponent<UILabel>();
        m_Bg = transform.Find("Bg").GetComponent<UISprite>();
    }

    /// <summary>
    /// nIndex is the zero-based position. A null unit returns early and leaves every widget showing
    /// its previous data.
    /// </summary>
    public void OnInitData(SMDRankUnit rankUnit, int nIndex, bool isSelf = false)
    {
        if (rankUnit == null)
        {
            return;
        }

        InitRankIcon(nIndex);
        // The player's own row passes isSelf, so its background keeps whatever the prefab or an
        // earlier call left.
        if (isSelf == false)
        {
            InitItemBg(nIndex);
        }


        m_NameLabel.text = rankUnit.StrParam1;
        m_ValueLabel.text = rankUnit.IntParam1.ToString();
    }

    //前三名显示金银铜，后面显示数字
    private void InitRankIcon(int nIndex)
    {
        // Exactly one of the sprite and the label is active, so a reused row never shows both.
        if ((0 <= nIndex) && (nIndex <= 2))
        {
            m_RankNum2.gameObject.SetActive(false);
            m_RankNum1.gameObject.SetActive(true);
            m_RankNum1.spriteName = m_NumIcons[nIndex];
        }
        else
        {
            m_RankNum2.gameObject.SetActive(true);
            m_RankNum1.gameObject.SetActive(false);
            // Converts to a 1-based display; for example, nIndex 5 shows "6".
            m_RankNum2.text = (nIndex + 1).ToString();
        }
    }
    
    //排行榜只有三个背景
    private void InitItemBg(int nIndex)
    {
        if ((0 <= nIndex) && (nIndex <= 2))
        {
            m_Bg.gameObject.SetActive(true);
            m_Bg.spriteName = m_NumBg[nIndex];
        }
        else
        {
            // Indices outside 0..2 hide the background, so a negative index also lands here.
            m_Bg.gameObject.SetActive(false);
        }
    }
}
