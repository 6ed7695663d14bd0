/*
 * Shows the time left in the current copy scene as mm:ss. Awake finds the label and panel and
 * starts a per-frame timer. Update compares the pool's end time with server time and rewrites the
 * label only when the seconds value changes.
 */
using System;
using Shark;

public class CopySceneCountDown : ComponentBase
{
    public override void Awake() {
        m_CountDownLabel = transform.Find("Panel/TimeLabel").GetComponent<UILabel>();
        m_CountPanel = transform.Find("Panel").gameObject;
        m_CountPanel.SetActive(true);

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update() {
        long endTime = GameManager.gameManager.PlayerDataPool.CurCopySceneEndTime;
        // In scene 601 the panel is hidden, and the countdown skipped, while the boss HP is 0.
        if (GameManager.gameManager.RunningScene == 601)
        {
            //未开启BOSS时 不显示倒计时
            if (GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.BossHP == 0)
            {
                m_CountPanel.SetActive(false);
                return;
            }
            else
            {
                m_CountPanel.SetActive(true);
            }
        }

        if (endTime > 0)
        {
            DateTime dt_endTime = new DateTime(endTime);
            // The end time is in DateTime ticks, and multiplying by 10000 turns the server
            // milliseconds into ticks, since 1 ms is 10,000 ticks.
            DateTime dt_curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
            if (dt_curTime < dt_endTime)
            {
                TimeSpan ts = dt_endTime - dt_curTime;
                if (m_lastSecond != ts.Seconds) {
                    System.Text.StringBuilder sb = MyStrBuilder.Get();
                    // Only the minutes component (0–59) is shown, so 125 s left gives "02:05" and
                    // 1:05:30 left gives "05:30".
                    if (ts.Minutes < 10)
                        sb.Append("0");
                    sb.Append(ts.Minutes);
                    sb.Append(":");
                    if (ts.Seconds < 10)
                        sb.Append("0");
                    sb.Append(ts.Seconds);

                    string result = sb.ToString();
                    MyStrBuilder.Recycle(sb);

                    m_CountDownLabel.text = result;
                    m_lastSecond = ts.Seconds;
                }
            }
        }
    }

    /// <summary>
    /// -1 matches no seconds value, which forces the first draw.
    /// </summary>
    private int m_lastSecond = -1;
    private UILabel m_CountDownLabel;
    private UnityEngine.GameObject m_CountPanel;
}
