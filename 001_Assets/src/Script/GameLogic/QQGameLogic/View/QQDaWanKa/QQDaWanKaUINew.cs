/*
 * Shows the player's level, score and progress, plus the privileges and rewards of one selected
 * level row. Awake binds the widgets and makes one tab for each level row on the children of the
 * slider object. It then selects the tab that matches the player's level. Tab clicks, claim
 * successes and mission changes all pass through OnTabBtnStatusChange, which updates every tab and
 * then redraws the panel. SelectDataWanKaId keeps the selection so that event refreshes redraw the
 * same row. Listeners are added from Awake and removed from OnDestroy.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
/// <summary>
/// 特权窗口
/// </summary>
public class QQDaWanKaUINew : ComponentBase
{
    private UILabel mLvlLbl;
    private UILabel mScoreLbl;
    private UILabel mProgressLab;
    private UILabel mLvUpTIpLab;

    private UIGrid mPrivilegeGrid;
    private GameObject mPrivilegePrefab;
    private GameObject mPrivilegeItemRoot;

    private UIGrid mAwardGrid;
    private GameObject mAwardItemPrefab;
    private GameObject mAwardItemRoot;

    private GameObject mUnlockBtnGo;
    private UISlider mProgressSl;

    private UIScrollView mAwardScrollViwe;
    private UIScrollView mPrivilegeScrollView;


    /// <summary>
    /// Holds one tab per level row; each tab is given OnTabBtnStatusChange as its callback.
    /// </summary>
    private List<QQDaWanKaTabBtn> mTabBtnLst;

    /// <summary>
    /// Last id passed to UpdateInfo; the event handlers redraw with it.
    /// </summary>
    private int SelectDataWanKaId = 0;
    public override void Awake()
    {
        // Labels, grids and the tab list must exist before Init runs, because Init selects a tab
        // right away, which writes to all of them.
        base.Awake();
        AttributeList attrList = GetAttrList();
        mPrivilegeGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
        mPrivilegePrefab = attrList.m_lstGameObj[1];
        mPrivilegeItemRoot = attrList.m_lstGameObj[2];
        mAwardGrid = attrList.m_lstGameObj[3].GetComponent<UIGrid>();
        mAwardItemPrefab = attrList.m_lstGameObj[4];
        mAwardItemRoot = attrList.m_lstGameObj[5];
        GameObject sliderGo = attrList.m_lstGameObj[6];
        mUnlockBtnGo = attrList.m_lstGameObj[7];
        mProgressSl = attrList.m_lstGameObj[8].GetComponent<UISlider>();
        mAwardScrollViwe = attrList.m_lstGameObj[9].GetComponent<UIScrollView>();
        mPrivilegeScrollView = attrList.m_lstGameObj[10].GetComponent<UIScrollView>();

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OnCloseClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(this.OnHelpClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(ShowVipMainpanel));

        mLvlLbl = attrList.m_lstLabel[0];
        mScoreLbl = attrList.m_lstLabel[1];
        mProgressLab = attrList.m_lstLabel[2];
        mLvUpTIpLab = attrList.m_lstLabel[3];



        mTabBtnLst = new List<QQDaWanKaTabBtn>();
        Init(sliderGo.transform);
        // Called directly so that the event listeners are registered once here.
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Called directly to remove the listeners that Awake added.
        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_QQDaWanKaLingquSuccess, this.OnGetDaWanKaAwardRet);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MissionChange, OnMDChange);
    }

    private void OnMDChange()
    {
        this.OnTabBtnStatusChange(SelectDataWanKaId);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_QQDaWanKaLingquSuccess, this.OnGetDaWanKaAwardRet);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MissionChange, OnMDChange);
    }

    /// <summary>
    /// The award id is ignored; the current selection is redrawn so claim states update.
    /// </summary>
    private void OnGetDaWanKaAwardRet(int awardId)
    {
        this.OnTabBtnStatusChange(SelectDataWanKaId);
    }


    /// <summary>
    /// 初始化页签
    /// </summary>
    private void Init(Transform topTr)
    {
        // Defaults to the first row's ID, replaced by a row whose Level equals the player's. With
        // rows of levels 1, 2, 3 and ids 10, 20, 30, level 2 selects 20, while level 0 falls back
        // to 10.
        int levelDefalut = 0;
        List<FB_QQDaWanKa> infoLst = FB_QQDaWanKaProvider.Instance.ListData;
        int playerLevel = GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo.Level;
        for (int i = 0; i < infoLst.Count; i++)
        {
            if (levelDefalut == 0)
            {
                levelDefalut = infoLst[i].ID;
            }

            if (playerLevel == infoLst[i].Level)
            {
                levelDefalut = infoLst[i].ID;
            }
            // The i-th child is paired with the i-th row, so child order must follow table order.
            Transform child = topTr.GetChild(i);
            if (null != child)
            {
                QQDaWanKaTabBtn tabBtn = this.CheckAndAddComp<QQDaWanKaTabBtn>(child.gameObject);
                tabBtn.SetData(infoLst[i].ID, OnTabBtnStatusChange);
                mTabBtnLst.Add(tabBtn);
            }
        }
        this.OnTabBtnStatusChange(levelDefalut);
    }
    /// <summary>
    /// 按钮状态更新
    /// </summary>
    private void OnTabBtnStatusChange(int id)
    {
        foreach (var qqDaWanKaTab in mTabBtnLst)
        {
            qqDaWanKaTab.UpdateStatus(id);
        }
        UpdateInfo(id);
    }

    /// <summary>
    /// 获取等级信息
    /// </summary>
    private void GetLvInfo(ref string lvlName, ref FB_QQDaWanKa nextLvData, ref FB_QQDaWanKa maxLvlData)
    {
        int playerLevel = GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo.Level;
        lvlName = "未激活潜力咖";
        List<FB_QQDaWanKa> lst = FB_QQDaWanKaProvider.Instance.ListData;
        foreach (var item in lst)
        {
            if (null == maxLvlData)
            {
                maxLvlData = item;
            }

            if (item.Level > maxLvlData.Level)
            {
                maxLvlData = item;
            }

            if (item.Level == playerLevel)
            {
                lvlName = item.Name;
            }

            if (item.Level == playerLevel + 1)
            {
                nextLvData = item;
            }
        }
    }

    /// <summary>
    /// 信息更新
    /// </summary>
    private void UpdateInfo(int id = -1)
    {
        SelectDataWanKaId = id;
        UpdateBaseInfo();
        UpdatePrilege(id);
        UpdateAward(id);
    }

    /// <summary>
    /// 经验条
    /// </summary>
    private void UpdateBaseInfo()
    {
        // Score is measured against the next row's Score as an absolute threshold. With score 150
        // and threshold 400, the slider is 0.375, the label reads 150/400 and the tip asks for 250
        // more.
        int score = GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo.Score;
        this.mScoreLbl.text = score.ToString();
        string lvName = string.Empty;
        FB_QQDaWanKa nextLvData = null;
        FB_QQDaWanKa maxLvData = null;
        GetLvInfo(ref lvName, ref nextLvData, ref maxLvData);
        this.mLvlLbl.text = lvName;

        if (null != nextLvData)
        {
            int maxScore = nextLvData.Score;
            this.mProgressSl.value = score * 1.0f / maxScore;
            this.mProgressLab.text = string.Format("{0}/{1}", score, maxScore);
            // The bracketed hex and [-] tags are NGUI colour markup around the numbers.
            this.mLvUpTIpLab.text = string.Format("再获得[51c585]{0}[-]咖值，可升至[51c585]{1}[-]", (maxScore - score), nextLvData.Name);
        }
        else
        {
            // At the top level the bar is full and the label shows score over the highest row's
            // Score; this branch needs a non-empty table.
            this.mProgressSl.value = 1;
            this.mProgressLab.text = string.Format("{0}/{1}", score, maxLvData.Score);
            this.mLvUpTIpLab.text = "当前已升至最高级";
        }
    }

    /// <summary>
    /// 特权
    /// </summary>
    private void UpdatePrilege(int Id)
    {
        // Cells under the item root are hidden before reuse. The unlock button shows when the
        // player's level is below the selected row's, e.g. level 1 viewing a level 3 row.
        NGUITools.HideChildren(mPrivilegeGrid, mPrivilegeItemRoot);
        FB_QQDaWanKa vInfo = FB_QQDaWanKaProvider.Instance.GetDataById(Id);
        int playerLevel = GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo.Level;
        bool isOpen = playerLevel >= vInfo.Level;
        UIChecker.SetActive(mUnlockBtnGo, !isOpen);
        int length = vInfo.PrivilegeListLength;
        for (int i = 0; i < length; i++)
        {
            // Only positive privilege ids get an entry, each tagged with the selected row's id.
            int tester = vInfo.GetPrivilegeList(i);
            if (tester > 0)
            {
                GameObject go = NGUITools.GetChild(mPrivilegeGrid, mPrivilegeItemRoot, mPrivilegePrefab);
                QQDaWanKaPrivilegeItem priItem = this.CheckAndAddComp<QQDaWanKaPrivilegeItem>(go);
                priItem.SetData(tester, Id);
            }
        }

        mPrivilegeGrid.Reposition();
        mPrivilegeScrollView.ResetPosition();
    }

    /// <summary>
    /// 奖励
    /// </summary>
    private void UpdateAward(int Id)
    {
        // Reward rows are matched by the selected row's Level, not its ID, so every reward row of
        // that level is listed.
        FB_QQDaWanKa vInfo = FB_QQDaWanKaProvider.Instance.GetDataById(Id);
        List<FB_QQDaWanKaReward> list = FB_QQDaWanKaRewardProvider.Instance.ListData;
        NGUITools.HideChildren(mAwardGrid, mAwardItemRoot);
        foreach (var item in list)
        {
            if (vInfo.Level == item.Level)
            {
                GameObject go = NGUITools.GetChild(mAwardGrid, mAwardItemRoot, mAwardItemPrefab);
                QQDaWanKaAwardItem awaItem = this.CheckAndAddComp<QQDaWanKaAwardItem>(go);
                awaItem.SetData(item.ID);
            }
        }

        mAwardGrid.Reposition();
        mAwardScrollViwe.ResetPosition();
    }
    #region  按钮事件
    private void OnCloseClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(UIInfo.QQConfidantsPanel);
    }

    //帮助按钮
    private void OnHelpClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Hands a custom protocol string to the OS; the rules page is shown by whatever handles
        // that scheme, not by this window.
        Application.OpenURL(
          "qqgameprotocol:///openembedwebdialog Caption=特权获取规则 Width=600 Height=360 New=1 Url=https://minigame.qq.com/dawanka/?act=rule");
    }

    private void ShowVipMainpanel()
    {
        // Unlike the other buttons, this one plays no sound.
        UIManager.ShowUI(UIInfo.YVipPanel);
    }
    #endregion
}
