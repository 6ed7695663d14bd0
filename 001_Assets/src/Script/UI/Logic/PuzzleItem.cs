using UnityEngine;

/// <summary>
/// 答题单元
/// </summary>
public class PuzzleItem : ComponentBase
{
    /// <summary>
    /// 回答正确对象节点
    /// </summary>
    public GameObject m_RightGameObject;

    /// <summary>
    /// 回答错误对象节点
    /// </summary>
    public GameObject m_WrongGameObject;
    private int m_nStrId;
    private int m_nMissionId;
    private PuzzleLogic m_PuzzleLogic;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="text"></param>
    /// <param name="nStrId"></param>
    /// <param name="nMissionId"></param>
    /// <param name="vPuzzleLogic"></param>
    public void Init(string text, int nStrId, int nMissionId, PuzzleLogic vPuzzleLogic)
    {
        this.transform.GetComponentInChildren<UILabel>().text = text;
        this.m_nStrId = nStrId;
        this.m_nMissionId = nMissionId;
        m_RightGameObject.SetActive(false);
        m_WrongGameObject.SetActive(false);
        gameObject.GetComponent<UISprite>().enabled = true; ;
        m_PuzzleLogic = vPuzzleLogic;
    }
}
