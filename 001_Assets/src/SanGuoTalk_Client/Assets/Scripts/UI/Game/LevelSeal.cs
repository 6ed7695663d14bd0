/*
 * Shows the level-seal panel and, while a seal is active, counts down the time until it ends. Init
 * wires the title bar and the three buttons, reads the current world seal row and the player's
 * seal flag, and then calls MainPanel. MainPanel picks one of three layouts by setting the
 * localScale of child labels and buttons to one or zero. In the sealed layout, a coroutine from
 * UpdateTime ticks the countdown label once a second and clears m_Seal when it reaches zero.
 * OnJoinBtnClick reads that flag to decide between opening the entry panel and just closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class LevelSeal : ComponentBase
{
    private GameObject m_Tips;
    private GameObject m_Btn;
    private GameObject m_Time;
    private UILabel m_TimeText;
    private GameObject m_Btn2;

    /// <summary>
    /// Copied from PlayerDataPool.Seal in Init, cleared by UpdateTime when the countdown reaches
    /// zero, and read by MainPanel and OnJoinBtnClick.
    /// </summary>
    private bool m_Seal = false;
    /// <summary>
    /// Seal end time from ServerCfg.SealEnd, set only when sealed; UpdateTime counts down toward
    /// it.
    /// </summary>
    private DateTime m_OldTime;
    private DateTime m_NowTime;

    /// <summary>
    /// Whole seconds left, reduced by one on each pass of the UpdateTime loop.
    /// </summary>
    private long m_SealTime;

    /// <summary>
    /// LevelLimit of the current world seal row; the sealed tip texts also show this limit minus
    /// 50.
    /// </summary>
    private int m_WorldSealLevel;

    private UILabel m_Name;

    private AttributeList m_attrlist;

    UICommonTitle m_title;
    public override void Awake()
    {
        Init();
    }

    void Init()
    {
        m_attrlist = GetAttrList();
        m_title = CheckAndAddComp<UICommonTitle>(m_attrlist.m_lstGameObj[0]);
        m_title.Init(422, true, false, Shark.MONEYTYPE.MONEYTYPE_GOODCOIN, Shark.MONEYTYPE.MONEYTYPE_BINDGOLD, Shark.MONEYTYPE.MONEYTYPE_GOLD);
        m_title.closeCallBack = this.OnCloseBtnClick2;
        m_title.SetTitle(StrDictionary.GetClientDictionaryString(16531));
        m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnJoinBtnClick));
        m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(OnCloseBtnClick));

        m_Name = this.transform.Find("Scale/Name").GetComponent<UILabel>();

        // If no row exists for the world seal level, Init stops here. The buttons are already
        // wired, but the child objects are never looked up and MainPanel never runs.
        FB_LevelSealBase seal = FB_LevelSealBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.WorldSealLevel);
        if (seal == null)
        {
            return;
        }

        m_WorldSealLevel = seal.LevelLimit;

        m_Seal = GameManager.gameManager.PlayerDataPool.Seal;

        m_Tips = this.transform.Find("Tips").gameObject;
        m_Btn = this.transform.Find("Btn").gameObject;
        m_Btn2 = this.transform.Find("close").gameObject;
        m_Time = this.transform.Find("Time").gameObject;
        m_TimeText = m_Time.transform.Find("SealTime").GetComponent<UILabel>();

        m_Name.text = StrDictionary.GetClientDictionaryString(16530);

        // The sealed state swaps the texts: the title gets 16530 and the name label gets 16531,
        // the reverse of the unsealed defaults set above.
        if (m_Seal)
        {
            m_title.SetTitle(StrDictionary.GetClientDictionaryString(16530));
            m_Name.text = StrDictionary.GetClientDictionaryString(16531);
            m_OldTime = GameManager.gameManager.ServerCfg.SealEnd;
            m_NowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        }
        
        MainPanel();
    }

    void MainPanel()
    {
        if (m_Seal)
        {
            // Number of levels the player is below the seal cap; Rate turns this into the bonus
            // percent. Example: a cap of 100 and a player level of 80 give 20.
            int value = m_WorldSealLevel - GameManager.gameManager.PlayerDataPool.AttrData.Level;

            m_Tips.transform.Find("Tips").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16515, Utils.GetLvlString(m_WorldSealLevel), Rate(value) + "%", Utils.GetLvlString(m_WorldSealLevel-50));
            m_Time.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16514);
            m_Time.transform.Find("SealTime").localScale = Vector3.one;
            m_Btn.transform.localScale = Vector3.one;
            m_Btn2.transform.localScale = Vector3.zero;
            m_Tips.transform.Find("Tips1").localScale = Vector3.zero;
            m_Tips.transform.Find("Tips2").localScale = Vector3.zero;
            m_Tips.transform.Find("Tips3").localScale = Vector3.zero;
            m_Tips.transform.Find("Tips").localScale = Vector3.one;
            m_Time.transform.Find("Label").localPosition = new Vector3(0, -44, 0);
            // Below level 110, the tip text is replaced by 16528, which has no rate argument.
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 110)
            {
                m_Tips.transform.Find("Tips").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16528, Utils.GetLvlString(m_WorldSealLevel), Utils.GetLvlString(m_WorldSealLevel-50));
            }
            // Started only in the sealed layout, because m_OldTime is set only when sealed.
            AddAndProcessCoroutine(UpdateTime(m_TimeText));
        }
        else
        {
            FB_LevelSealBase seal = FB_LevelSealBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.WorldSealLevel);
            if (seal == null)
            {
                return;
            }

            List<FB_LevelSealBase> listLevelSeal = FB_LevelSealBaseProvider.Instance.ListData;
            // World seal levels below the ID of the last table entry get the three-tip layout; the
            // last seal level shows only Tips1 with text 16547. Both unsealed layouts hide the
            // countdown and the join button and show the close button.
            if (listLevelSeal != null && GameManager.gameManager.PlayerDataPool.WorldSealLevel < listLevelSeal[listLevelSeal.Count - 1].ID)
            {
                m_Tips.transform.Find("Tips1").localScale = Vector3.one;
                m_Tips.transform.Find("Tips2").localScale = Vector3.one;
                m_Tips.transform.Find("Tips3").localScale = Vector3.one;
                m_Tips.transform.Find("Tips").localScale = Vector3.zero;
                m_Tips.transform.Find("Tips1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16513, Utils.GetLvlString(seal.LevelLimit));
                m_Tips.transform.Find("Tips2").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16512);
                m_Tips.transform.Find("Tips3").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16529);
                m_Time.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16511);
                m_Time.transform.Find("SealTime").localScale = Vector3.zero;
                m_Time.transform.Find("Label").localPosition = new Vector3(0, -50, 0);
                m_Btn.transform.localScale = Vector3.zero;
                m_Btn2.transform.localScale = Vector3.one;
            }
            else
            {
                m_Tips.transform.Find("Tips1").localScale = Vector3.one;
                m_Tips.transform.Find("Tips2").localScale = Vector3.zero;
                m_Tips.transform.Find("Tips3").localScale = Vector3.zero;
                m_Tips.transform.Find("Tips").localScale = Vector3.zero;
                m_Tips.transform.Find("Tips1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16547);
                m_Time.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16511);
                m_Time.transform.Find("SealTime").localScale = Vector3.zero;
                m_Time.transform.Find("Label").localPosition = new Vector3(0, -50, 0);
                m_Btn.transform.localScale = Vector3.zero;
                m_Btn2.transform.localScale = Vector3.one;
            }
        }
    }

    int Rate(int id)
    {
        // The level gap is capped at 70, so any gap above 70 reads row 70. When GetDataById finds
        // no row, the bonus is 0.
        FB_LevelSealAddExpRate rate = FB_LevelSealAddExpRateProvider.Instance.GetDataById(Mathf.Min(id, 70));
        if (rate == null)
        { return 0; }
        return rate.EpxAttr;

    }

    IEnumerator UpdateTime(UILabel label)
    {
        // CurServerTime times 10000 is used as DateTime ticks, so it is treated as milliseconds
        // converted to 100-nanosecond units.
        TimeSpan timeSpan = m_OldTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Example: 1 day, 2 h, 3 min and 4 s give 86400 + 7200 + 180 + 4 = 93784 seconds.
        m_SealTime = timeSpan.Days * 86400 + timeSpan.Hours * 3600 + timeSpan.Minutes * 60 + timeSpan.Seconds;
        // After the first read, the count drops by one per one-second wait instead of rereading
        // server time. Example: 93784 is shown as 1 day, 2 h, 3 min and 4 s. If the end time has
        // already passed, the loop is skipped and the flag clears at once.
        while (m_SealTime > 0)
        {
            string timeText = StrDictionary.GetClientDictionaryString(16539, Mathf.Floor(m_SealTime / 86400), Mathf.Floor((m_SealTime % 86400) / 3600), Mathf.Floor((m_SealTime % 3600) / 60), Mathf.Floor((m_SealTime % 60)));
            label.text = timeText;

            yield return new WaitForSeconds(1.0f);
            m_SealTime--;
        }

        // Only the flag changes and the layout stays as drawn; from now on, OnJoinBtnClick just
        // closes the panel.
        m_Seal = false;
    }

    /// <summary>
    /// Close callback of the title bar; the same as OnCloseBtnClick but without the sound.
    /// </summary>
    public void OnCloseBtnClick2()
    {
        UIManager.CloseUI(422);
        RemoveCoroutine(UpdateTime(m_TimeText));
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        UIManager.CloseUI(422);

        RemoveCoroutine(UpdateTime(m_TimeText));
    }

    public void OnJoinBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // While sealed, closes this panel and opens UI 424. Its show callback attaches
        // LevelSealCopySceneEnterPanelLogic and initializes it with activity row 1014, which is
        // read before the call.
        if (m_Seal)
        {
            UIManager.CloseUI(422);

            FB_ActivityBase vActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(1014);
            UIManager.ShowUI(424, delegate(bool bSync, object[] vParam)
            {
                GameObject enterPanelObj = UIManager.GetUIByUIInfo(424);
                LevelSealCopySceneEnterPanelLogic logic = CheckAndAddComp<LevelSealCopySceneEnterPanelLogic>(enterPanelObj);
                logic.InitEnterPanel(vActivityBase, false, false);
            });

            RemoveCoroutine(UpdateTime(m_TimeText));
        }
        else
        {
            UIManager.CloseUI(422);
        }
    }
}
