/*
 * Shows the short result panel after a ladder match round and, when the match is decided, opens
 * the final result screen as the panel closes. Awake loads the three round-result texts, resolves
 * the widgets and runs Start. Start fills the round rows and backdrop from
 * LadderMatchData.RoundResultList and starts a timer. Each tick counts down from 4 and closes the
 * panel at zero. OnDestroy then tallies the rounds again and, once a win, loss or draw is settled,
 * opens LadderEndResUI and fires Event_ShowLadderEndUI with the result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

/// <summary>
/// 竞技场小结算界面
/// </summary>
public class LadderSmallResUILogic : ComponentBase
{
    private GameObject m_WinUIBg;
    private GameObject m_LoseUIBg;
    private GameObject m_ResultEffectRoot;
    private GameObject m_WinResEffect;
    private GameObject m_LoseResEffect;
    private GameObject m_DrawResEffect;
    private UISprite m_Round1;
    private UISprite m_Round2;
    private UISprite m_Round3;
    private UILabel m_CountTime;
    private UILabel m_round1Label;
    private UILabel m_round2Label;
    private UILabel m_round3Label;
    /// <summary>
    /// Texts for draw, win and loss, in result-code order 0, 1, 2.
    /// </summary>
    private string[] m_roundResultLabels;

    private void InitInspector()
    {
        AttributeList uiAttrList = GetAttrList();
        //初始化GameObject
        List<GameObject> lstObj = uiAttrList.m_lstGameObj;
        // Widgets are read at LadderSmallResUI enum positions in the attribute list, so the
        // prefab's list order must match those enums.
        m_WinUIBg = lstObj[(int)LadderSmallResUI.GameObjEnum.WinUIBg];
        m_LoseUIBg = lstObj[(int)LadderSmallResUI.GameObjEnum.LoseUIBg];
        m_ResultEffectRoot = lstObj[(int)LadderSmallResUI.GameObjEnum.ResultEffectRoot];
        m_WinResEffect = lstObj[(int)LadderSmallResUI.GameObjEnum.WinResEffect];
        m_LoseResEffect = lstObj[(int)LadderSmallResUI.GameObjEnum.LoseResEffect];
        m_DrawResEffect = lstObj[(int)LadderSmallResUI.GameObjEnum.DrawResEffect];
        //初始化Sprite
        List<UISprite> lstSprite = uiAttrList.m_lstSprite;
        m_Round1 = lstSprite[(int)LadderSmallResUI.SpriteEnum.Round1];
        m_Round2 = lstSprite[(int)LadderSmallResUI.SpriteEnum.Round2];
        m_Round3 = lstSprite[(int)LadderSmallResUI.SpriteEnum.Round3];
        //初始化Label
        List<UILabel> lstLabel = uiAttrList.m_lstLabel;
        m_CountTime = lstLabel[(int)LadderSmallResUI.LabelEnum.CountTime];
        m_round1Label = lstLabel[(int)LadderSmallResUI.LabelEnum.Round1Label];
        m_round2Label = lstLabel[(int)LadderSmallResUI.LabelEnum.Round2Label];
        m_round3Label = lstLabel[(int)LadderSmallResUI.LabelEnum.Round3Label];
    }

    public override void Awake()
    {
        m_roundResultLabels = new string[3];
        for (int i = 0; i < m_roundResultLabels.Length; i++)
        {
            // i = 0, 1, 2 reads ids 2003110, 2003111 and 2003112, matching the result codes for
            // draw, win and loss.
            m_roundResultLabels[i] = StrDictionary.GetClientDictionaryString(2003110 + i);
        }
        // The texts must be loaded before Start, because InitPanel reads them through
        // SetRountResult.
        InitInspector();
        Start();
    }

    private void Start()
    {
        InitPanel();
        timerId = CreateAndAddTimer(0, 1, -1, false, CountTime);
    }

    public override void OnDestroy()
    {
        //关闭界面时候,
        m_ResultType = GetFinalResult();
        //没有胜负则不弹出
        if (m_ResultType != -1)
        {
            // The event is fired in the ShowUI callback rather than directly. IsSuccess is true
            // only for a win (1), and the raw result code also travels in CopySceneParam.
            UIManager.ShowUI(UIInfo.LadderEndResUI, (bSync, vParam) =>
            {
                GC_CopySceneEnd vCopyFB = new GC_CopySceneEnd();
                vCopyFB.IsSuccess = m_ResultType == 1;
                vCopyFB.CopySceneParam = m_ResultType;
                CEventManager.Instance.FireEvent(EEventType.Event_ShowLadderEndUI, vCopyFB);
            });
        }
    }

    /// <summary>
    /// Seconds left. The first tick lowers it to 3, so the label shows 3, 2, 1 and then 0 on the
    /// tick that closes the panel.
    /// </summary>
    private int m_TimtLimit = 4;
    /// <summary>
    /// Id of the countdown timer, kept so that CountTime can remove it.
    /// </summary>
    private int timerId = -1;
    private void InitPanel()
    {
        List<int> resultList = GameManager.gameManager.PlayerDataPool.LadderMatchData.RoundResultList;
        // Always fills all three rows; rounds not yet played are passed -1 so their icon and text
        // are blanked.
        for (int i = 0; i < 3; i++)
        {
            if (i < resultList.Count)
            {
                switch (i)
                {
                    case 0:
                        SetRountResult(m_Round1, m_round1Label, resultList[i]); break;
                    case 1:
                        SetRountResult(m_Round2, m_round2Label, resultList[i]); break;
                    case 2:
                        SetRountResult(m_Round3, m_round3Label, resultList[i]); break;
                }
            }
            else
            {
                switch (i)
                {
                    case 0:
                        SetRountResult(m_Round1, m_round1Label, -1); break;
                    case 1:
                        SetRountResult(m_Round2, m_round2Label, -1); break;
                    case 2:
                        SetRountResult(m_Round3, m_round3Label, -1); break;
                }
            }
        }
        //最后一场决定主界面表现
        int finalRound = resultList[resultList.Count - 1];
        // Win and draw both use the win backdrop, and only a loss switches to the lose backdrop.
        // NGUITools.AddChild places a copy of the chosen effect under ResultEffectRoot.
        switch (finalRound)
        {
            //胜利
            case 1:
                m_WinUIBg.SetActive(true);
                m_LoseUIBg.SetActive(false);
                NGUITools.AddChild(m_ResultEffectRoot, m_WinResEffect);
                break;
            //平局
            case 0:
                m_WinUIBg.SetActive(true);
                m_LoseUIBg.SetActive(false);
                NGUITools.AddChild(m_ResultEffectRoot, m_DrawResEffect);
                break;
            //失败
            case 2:
                m_WinUIBg.SetActive(false);
                m_LoseUIBg.SetActive(true);
                NGUITools.AddChild(m_ResultEffectRoot, m_LoseResEffect);
                break;
        }
        // The countdown label is shown only while the match is still undecided, for example after
        // rounds [1, 2].
        if (GetFinalResult() == -1)
        {
            m_CountTime.gameObject.SetActive(true);
        }
        else
        {
            m_CountTime.gameObject.SetActive(false);
        }
    }

    //获取最终胜负,-1为没有胜负,0为平局,1为胜利,2为失败
    private int GetFinalResult()
    {
        int winCount = 0;
        int loseCount = 0;
        int drawCount = 0;
        List<int> resultList = GameManager.gameManager.PlayerDataPool.LadderMatchData.RoundResultList;
        for (int i = 0; i < resultList.Count; i++)
        {
            // Codes other than 0, 1 and 2 are not counted in any tally.
            switch (resultList[i])
            {
                //平局
                case 0:
                    drawCount++;
                    break;
                //胜利
                case 1:
                    winCount++;
                    break;
                //失败
                case 2:
                    loseCount++;
                    break;
            }
        }
        // The checks run in order and a later match overwrites an earlier one. For example, [1, 1]
        // gives 1, [1, 0, 1] gives 1 through two wins, [0, 1, 2] gives 0, and [1, 2] stays -1.
        int ret = -1;
        //全胜
        if (winCount == 2)
        {
            ret = 1;
        }
        //全败
        if (loseCount == 2)
        {
            ret = 2;
        }
        //全平
        if (drawCount == 3)
        {
            ret = 0;
        }
        //两平局一胜负
        if (drawCount == 2 && winCount == 1)
        {
            ret = 1;
        }
        if (drawCount == 2 && loseCount == 1)
        {
            ret = 2;
        }
        //一胜一平一负
        if (drawCount == 1 && loseCount == 1 && winCount == 1)
        {
            ret = 0;
        }
        return ret;
    }

    private string[] m_RoungResultIcons = new string[] { "icon_dogfall", "icon_win", "icon_lose" };
    //result值, 0为平局, 1为胜, 2为负, -1为没打 sprite分别是 dogfall,win,lose
    private void SetRountResult(UISprite m_Round, UILabel m_roundLabel, int nResult)
    {
        // Codes outside 0 to 2, such as -1 for an unplayed round, clear both the sprite and the
        // text.
        if (nResult >= 0 && nResult <= 2)
        {
            m_Round.spriteName = m_RoungResultIcons[nResult];
            m_roundLabel.text = m_roundResultLabels[nResult];
        }
        else
        {
            m_Round.spriteName = "";
            m_roundLabel.text = "";
        }
    }

    private void CountTime(object o)
    {
        // Decremented before display, so the first tick already shows 3.
        m_TimtLimit--;
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("[5FFFB9]");
        sb.Append(m_TimtLimit);
        sb.Append(StrDictionary.GetClientDictionaryString(1662286));
        string timeText = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_CountTime.text = timeText;

        // Removing the timer before closing stops any further ticks from counting below zero.
        if (m_TimtLimit == 0)
        {
            RemoveTimer(timerId);
            UIManager.CloseUI(UIInfo.LadderSmallResUI);
        }
    }

    /// <summary>
    /// Final result, set in OnDestroy and read by its ShowUI callback.
    /// </summary>
    private int m_ResultType = -1;
}
