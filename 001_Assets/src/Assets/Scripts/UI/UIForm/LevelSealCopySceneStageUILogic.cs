/*
 * Drives the stage panel for level-seal copy scenes, plus a special layout for copy scene 702.
 * UpdateCopySceneStage runs on each enable and chooses between the experience panel and the
 * second-stage panel, using PlayerDataPool.ExpCSData and the copy scene table. UpdateTime runs
 * from there and from Update on the timer created in Awake, and writes a countdown into ExpCSTeam
 * only while InLevelSealCopyScene is true. Two static helpers read one equipment attribute as a
 * rate and do not touch panel state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Shark;
using GameUI = Games.UI;
//升格副本专用
public class LevelSealCopySceneStageUILogic : ComponentBase
{
    public UILabel m_Title;
    public UILabel ExpCSStage;
    public UILabel ExpCSKill;
    public UILabel ExpCSExp;
    public UILabel ExpCSTeam;      //没杀怪的时候提示杀怪加成

    public UILabel m_Stage2Top;
    public UILabel m_Stage2Buttom;

    public bool InLevelSealCopyScene;
    GameObject m_PanelExp;
    GameObject m_TuPoStage2;

    /// <summary>
    /// Holds eight format strings from dictionary entries 2003189 to 2003196, loaded once in Awake.
    /// Indices 1 to 3 feed the stage, kill and experience lines.
    /// </summary>
    string[] m_StrList;

    #region For UITime
    /// <summary>
    /// The seconds value last written, so the countdown text is rebuilt only when the shown second
    /// changes.
    /// </summary>
    int m_lastSecond = -1;
    #endregion
    public override void Awake()
    {
        m_StrList = new string[8];
        for (int i = 0; i < m_StrList.Length; i++)
        {
            m_StrList[i] = StrDictionary.GetClientDictionaryString(2003189 + i);
        }
        m_PanelExp = transform.Find("GameObject").gameObject;
        m_TuPoStage2 = transform.Find("GameObject (1)").gameObject;
        AttributeList attributeList = GetAttrList();
        List<UILabel> lstLabel = attributeList.m_lstLabel;
        m_Title = lstLabel[0];
        ExpCSStage = lstLabel[1];
        ExpCSKill = lstLabel[2];
        ExpCSExp = lstLabel[3];
        // Labels are taken by fixed index up to 10, so the attribute list must hold at least
        // eleven labels.
        ExpCSTeam = lstLabel[7];
        m_Stage2Top = lstLabel[9];
        m_Stage2Buttom = lstLabel[10];
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        UpdateCopySceneStage();
    }
    public override void OnDisable()
    {
        // Cleared on disable. UpdateTime does nothing until something sets the flag true again.
        InLevelSealCopyScene = false;
    }
    void UpdateCopySceneStage()
    {
        UpdateTime();
        ExpCSData expcsdata = GameManager.gameManager.PlayerDataPool.ExpCSData;
        // A StageTime of 0 returns here. This also keeps the 702 branch from dividing by a
        // StageTime of 0.
        if (expcsdata != null && expcsdata.StageTime == 0)
        {
            return;
        }
        if (expcsdata != null)
        {
            int copysceneid = GameManager.gameManager.PlayerDataPool.CopySceneId;
            if (copysceneid == 702)//敏捷关卡（特殊处理）
            {
                FB_CopySceneLimit lData1 = FB_CopySceneLimitProvider.Instance.GetDataById(702);
                m_PanelExp.SetActive(true);
                m_TuPoStage2.SetActive(false);
                if (lData1 != null)
                {
                    m_Title.text = lData1.Name;
                    // The total stage count for scene 702 is LogicTime in milliseconds divided by
                    // StageTime. For example, LogicTime 600000 and StageTime 60 give 10, shown
                    // next to expcsdata.Stage.
                    ExpCSStage.text = string.Format(m_StrList[1], expcsdata.Stage, lData1.LogicTime / 1000 / expcsdata.StageTime);
                }
                ExpCSKill.text = string.Format(m_StrList[2], expcsdata.MonsterKillNum);
                ExpCSExp.text = string.Format(m_StrList[3], Utils.GetExpString(expcsdata.Exp));
                ExpCSTeam.gameObject.SetActive(true);
                // With ExpTeam 0 the team line shows a dictionary hint; otherwise it shows
                // (ExpTeam + 1) × 100 percent, so ExpTeam 1 shows 200%.
                string acc = expcsdata.ExpTeam == 0 ? StrDictionary.GetClientDictionaryString(2003203) : "[5FFFB9]" + ((expcsdata.ExpTeam + 1) * 100) + "%";
                ExpCSTeam.text = string.Format(StrDictionary.GetClientDictionaryString(2003202), acc);
                return;
            }

            FB_CopySceneLimit lData = FB_CopySceneLimitProvider.Instance.GetDataById(copysceneid);
            if (lData != null)
            {
                // Any other copy scene type leaves the panel untouched.
                if (lData.CopySceneType != (int)(CopyType.CT_LEVELSEALCOPYSCENE))
                    return;
                // Stage1Str picks the layout. Any value other than ENTERTAINMENT_CLOSECONF shows
                // the experience panel with a fixed total of 3 stages. That value switches to the
                // second-stage panel with two dictionary lines.
                if (expcsdata.Stage1Str != (int)(EntityConfig.ENTERTAINMENT_CLOSECONF))
                {
                    m_PanelExp.SetActive(true);
                    m_TuPoStage2.SetActive(false);
                    m_Title.text = lData.Name;
                    ExpCSStage.text = string.Format(m_StrList[1], expcsdata.Stage, 3);
                    ExpCSKill.text = string.Format(m_StrList[2], expcsdata.MonsterKillNum);
                    ExpCSExp.text = string.Format(m_StrList[3], Utils.GetExpString(expcsdata.Exp));
                }
                else
                {
                    m_PanelExp.SetActive(false);
                    m_TuPoStage2.SetActive(true);
                    m_Title.text = lData.Name;
                    m_Stage2Top.text = StrDictionary.GetClientDictionaryString_WithNameSex(expcsdata.Stage2TopStr);
                    m_Stage2Buttom.text = StrDictionary.GetClientDictionaryString_WithNameSex(expcsdata.Stage2ButtomStr);
                }
            }
        }
    }
    /// <summary>
    /// Reads the item in the wrist slot and checks its six attribute slots in order 0 to 5. It
    /// returns the value of the first slot with ID 53, divided by 100 with integer division, so
    /// 1550 gives 15. No item, no table row or no match gives 0.
    /// </summary>
    public static int GetEquipedShouHuExpRate()//获取守护腰带的巨灵值加成
    {
        int rate = 0;
        Games.Item.CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent((int)EEquipPos.Equip_Wrist);
        if (item != null)
        {
            Shark.FB_EquipAttr data = FB_EquipAttrProvider.Instance.GetDataById(item.ItemId);
            if (data != null)
            {
                if (data.Attribute0ID == 53)
                {
                    rate = data.Attribute0Value / 100;
                }
                else if (data.Attribute1ID == 53)
                {
                    rate = data.Attribute1Value / 100;
                }
                else if (data.Attribute2ID == 53)
                {
                    rate = data.Attribute2Value / 100;
                }
                else if (data.Attribute3ID == 53)
                {
                    rate = data.Attribute3Value / 100;
                }
                else if (data.Attribute4ID == 53)
                {
                    rate = data.Attribute4Value / 100;
                }
                else if (data.Attribute5ID == 53)
                {
                    rate = data.Attribute5Value / 100;
                }
            }
        }
        return rate;
    }

    /// <summary>
    /// Runs the same scan as GetEquipedShouHuExpRate, but on the equipment table row for the given
    /// item id instead of the worn item.
    /// </summary>
    public static int GetShouHuExpRate(int id)//获取守护腰带的巨灵值加成
    {
        int rate = 0;
        Shark.FB_EquipAttr data = FB_EquipAttrProvider.Instance.GetDataById(id);
        if (data != null)
        {
            if (data.Attribute0ID == 53)
            {
                rate = data.Attribute0Value / 100;
            }
            else if (data.Attribute1ID == 53)
            {
                rate = data.Attribute1Value / 100;
            }
            else if (data.Attribute2ID == 53)
            {
                rate = data.Attribute2Value / 100;
            }
            else if (data.Attribute3ID == 53)
            {
                rate = data.Attribute3Value / 100;
            }
            else if (data.Attribute4ID == 53)
            {
                rate = data.Attribute4Value / 100;
            }
            else if (data.Attribute5ID == 53)
            {
                rate = data.Attribute5Value / 100;
            }
        }
        return rate;
    }
    public override void Update()
    {
        UpdateTime();
    }
    void UpdateTime()
    {
        if (!InLevelSealCopyScene)
            return;
        // While UI 129 is open, the countdown is replaced by a fixed dictionary text.
        if (UIManager.GetUIByUIInfo(129) != null)
        {
            ExpCSTeam.text = StrDictionary.GetClientDictionaryString(16541);
        }
        else
        {
            long endTime = GameManager.gameManager.PlayerDataPool.CurCopySceneEndTime;
            if (endTime > 0)
            {
                // CurCopySceneEndTime is used directly as DateTime ticks, while server time is in
                // milliseconds and converted to ticks.
                DateTime end = new DateTime(endTime);
                DateTime dtnow = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
                if (dtnow < end)
                {
                    // Seven minutes are taken off the time left. For example, 9 min 30 s left
                    // shows 02:30.
                    TimeSpan ts = end - dtnow - new TimeSpan(0, 7, 0);
                    if (m_lastSecond != ts.Seconds)
                    {

                        StringBuilder sb = MyStrBuilder.Get();


                        if (ts.Minutes < 10)

                            sb.Append("0");
                        sb.Append(ts.Minutes);
                        sb.Append(":");
                        if (ts.Seconds < 10)
                            sb.Append("0");
                        sb.Append(ts.Seconds);
                        string mysb = sb.ToString();
                        MyStrBuilder.Recycle(sb);
                        // The mm:ss text is passed as the argument of dictionary entry 16517.
                        ExpCSTeam.text = StrDictionary.GetClientDictionaryString(16517, mysb);
                        m_lastSecond = ts.Seconds;
                    }
                }
            }
        }
    }
}
