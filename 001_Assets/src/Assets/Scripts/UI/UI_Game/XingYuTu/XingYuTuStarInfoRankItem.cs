/*
 * Renders one row of the star panel's rank list. rankIndex is zero-based: the first three places
 * show badge objects 0 to 2, and from index 3 on a numeric label shows rankIndex + 1, so index 4
 * reads "5".
 */
using Shark;
using UnityEngine;

public class XingYuTuStarInfoRankItem : ComponentBase
{

    private UnityEngine.GameObject m_RankNum1;
    private UnityEngine.GameObject m_RankNum2;
    private UnityEngine.GameObject m_RankNum3;
    private UILabel m_RankNum;
    private UILabel m_RankName;
    private UILabel m_RankScore;
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        OnEnable();
    }
    /// <summary>
    /// 初始化变量
    /// </summary>
    private void InitVariables()
    {
        // The AttributeList order must match: three badge objects, then the number, name and score
        // labels.
        AttributeList attrList = GetAttrList();
        m_RankNum1 = attrList.m_lstGameObj[0];
        m_RankNum2 = attrList.m_lstGameObj[1];
        m_RankNum3 = attrList.m_lstGameObj[2];
        m_RankNum = attrList.m_lstLabel[0];
        m_RankName = attrList.m_lstLabel[1];
        m_RankScore = attrList.m_lstLabel[2];
    }

    public void SetUI(int rankIndex, string rankName, int score)
    {
        m_RankNum1.SetActive(rankIndex == 0);
        m_RankNum2.SetActive(rankIndex == 1);
        m_RankNum3.SetActive(rankIndex == 2);

        m_RankNum.gameObject.SetActive(rankIndex > 2);
        m_RankNum.text = (rankIndex + 1).ToString();

        m_RankName.text = rankName;
        m_RankScore.text = score.ToString();
    }
}
