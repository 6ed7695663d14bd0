/*
 * Shows the result of the last world-cup match: both teams' flags, names and scores, the change in
 * the player's guess points, and a win or draw marker. Awake binds widgets from the AttributeList
 * by index, and Start reads LastMatchData once; if it is null, every widget keeps its authored
 * content. Flags and names come from the FB_WorldCupCountry table, falling back to empty strings
 * for unknown ids.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class WorldCupLastRoundUI : ComponentBase
{
    /// <summary>
    /// 主队名称
    /// </summary>
    private UILabel m_Name1;
    /// <summary>
    /// 客队名称
    /// </summary>
    private UILabel m_Name2;
    /// <summary>
    /// 主队比分
    /// </summary>
    private UILabel m_Score1;
    /// <summary>
    /// 客队比分
    /// </summary>
    private UILabel m_Score2;
    /// <summary>
    /// 竞猜积分变化值
    /// </summary>
    private UILabel m_PointChange;

    /// <summary>
    /// 主队图标
    /// </summary>
    private UISprite m_Flag1;
    /// <summary>
    /// 客队图标
    /// </summary>
    private UISprite m_Flag2;
    /// <summary>
    /// 胜利状态图标（左边是赢）
    /// </summary>
    private UISprite m_LeftWin;
    /// <summary>
    /// 胜利状态图标（右边是赢）
    /// </summary>
    private UISprite m_RightWin;
    /// <summary>
    /// 平局状态图标
    /// </summary>
    private UISprite m_PingJu1;
    /// <summary>
    /// Second draw marker, shown together with m_PingJu1 only when the scores are equal.
    /// </summary>
    private UISprite m_PingJu2;

    /// <summary>
    /// 主队ID
    /// </summary>
    private int m_Team1Id;
    /// <summary>
    /// 客队ID
    /// </summary>
    private int m_Team2Id;
    /// <summary>
    /// 主队比分
    /// </summary>
    private int m_Team1Score;
    /// <summary>
    /// 客队比分
    /// </summary>
    private int m_Team2Score;
    /// <summary>
    /// 竞猜增减的积分
    /// </summary>
    private int m_Point;

    public override void Awake()
    {
        InitInspector();
    }

    /// <summary>
    /// Label and sprite indices must match the AttributeList order; for example, sprite 2 is the
    /// left-win marker and 4 and 5 are the two draw markers.
    /// </summary>
    void InitInspector()
    {
        AttributeList ctrolList = gameObject.GetComponent<AttributeList>();

        List<GameObject> objectList = ctrolList.m_lstGameObj;
        List<UILabel> labelList = ctrolList.m_lstLabel;
        List<UISprite> spriteList = ctrolList.m_lstSprite;
        List<UITexture> textureList = ctrolList.m_lstTexture;
        List<UIButton> btnList = ctrolList.m_lstUIButton;


        m_Name1 = labelList[0];
        m_Name2 = labelList[1];
        m_Score1 = labelList[2];
        m_Score2 = labelList[3];
        m_PointChange = labelList[4];

        m_Flag1 = spriteList[0];
        m_Flag2 = spriteList[1];
        m_LeftWin = spriteList[2];
        m_RightWin = spriteList[3];
        m_PingJu1 = spriteList[4];
        m_PingJu2 = spriteList[5];
    }

    void Start()
    {
        SetPanelContent();
    }

    void SetPanelContent()
    {
        GCLastMatchData data = GameManager.gameManager.PlayerDataPool.WorldCupData.LastMatchData;
        if (data == null)
            return;
        //设置比分
        m_Team1Id = data.Team1Id;
        m_Team2Id = data.Team2Id;
        m_Team1Score = data.Team1Goal;
        m_Team2Score = data.Team2Goal;
        // A gain shows as "+N" in green and a loss as "-N" in red, so -30 gives "-30". Zero shows
        // dictionary text 1663042 and leaves the colour as it was.
        m_Point = data.Point;
        //设置国旗图标
        m_Flag1.spriteName = GetFlag(m_Team1Id);
        m_Flag2.spriteName = GetFlag(m_Team2Id);
        //设置国家名称
        m_Name1.text = GetCountryName(m_Team1Id);
        m_Name2.text = GetCountryName(m_Team2Id);
        //设置比分
        m_Score1.text = m_Team1Score.ToString();
        m_Score2.text = m_Team2Score.ToString();
        //设置增减积分
        if (m_Point > 0)
        {
            m_PointChange.text = string.Format("+{0}", m_Point);
            m_PointChange.color = Color.green;
        }
        else if (m_Point < 0)
        {
            // Abs is taken because the minus sign comes from the format string.
            m_PointChange.text = string.Format("-{0}", Mathf.Abs(m_Point));
            m_PointChange.color = Color.red;
        }
        else
        {
            m_PointChange.text = StrDictionary.GetClientDictionaryString(1663042);
        }

        SetStateSprite(m_Team1Score, m_Team2Score);

    }

    /// <summary>
    /// All four markers are hidden first so only one result is ever lit. A draw lights both draw
    /// sprites.
    /// </summary>
    void SetStateSprite(int team1Score, int team2Score)
    {
        m_LeftWin.gameObject.SetActive(false);
        m_RightWin.gameObject.SetActive(false);
        m_PingJu1.gameObject.SetActive(false);
        m_PingJu2.gameObject.SetActive(false);

        if (team1Score > team2Score)
        {
            m_LeftWin.gameObject.SetActive(true);
        }
        else if (team1Score < team2Score)
        {
            m_RightWin.gameObject.SetActive(true);
        }
        else
        {
            m_PingJu1.gameObject.SetActive(true);
            m_PingJu2.gameObject.SetActive(true);
        }
    }

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI(363);
    }

    /// <summary>
    /// Returns an empty sprite name when the id has no table row; GetCountryName does the same for
    /// names.
    /// </summary>
    string GetFlag(int id)
    {
        string flag = "";
        FB_WorldCupCountry spcData = FB_WorldCupCountryProvider.Instance.GetDataById(id);
        if (spcData != null)
        {
            flag = spcData.Icon;
        }
        return flag;
    }

    string GetCountryName(int id)
    {
        string name = "";
        FB_WorldCupCountry spcData = FB_WorldCupCountryProvider.Instance.GetDataById(id);
        if (spcData != null)
        {
            name = spcData.Name;
        }
        return name;
    }
}
