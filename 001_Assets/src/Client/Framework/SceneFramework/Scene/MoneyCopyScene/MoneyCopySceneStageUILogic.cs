/*
 * Drives the stage panel shown inside a copy scene: it builds a title and up to three rows of an
 * NGUI table from a stage record, and later events rewrite parts of it. Awake finds all child
 * references through InitAttr and then runs OnEnable, which subscribes to three events and calls
 * UpdateCopySceneStage. The stage record key is CopySceneId * 100 + CopySceneStage. The rows sit
 * in a fixed order: a text row first when StageDic > 0, then an icon row unless IconId is -1, then
 * a tip row when StageTip > 0. UpdateRank and TianDaoShengYuanLvl rewrite the first row in place
 * later, and OnDisable unsubscribes and hides the table.
 */
using System;
using Shark;
using UnityEngine;


public class MoneyCopySceneStageUILogic : ComponentBase
{
    UILabel m_Titils;
    UILabel Tips;

    GameObject StageInfo;
    GameObject m_TianDaoShengYuanSprite;
    GameObject m_HowToPlayBtn;
    GameObject m_HowToPlayPanel;
    UITable m_Table;
    Transform m_TableTr;
    /// <summary>
    /// Passed with StageInfo to NGUITools.GetChild each time the table lacks a row at the wanted
    /// index.
    /// </summary>
    GameObject itemRoot01;
    TweenScale ScaleTween;
    TweenPosition PositionTween;

    bool IsFirstShow = true;//是否第一次显示面板
    /// <summary>
    /// Set by the TianDaoShengYuanLvl event and cleared in OnEnable; UpdateCopySceneStage reads it
    /// to apply the special first-row form again after a rebuild overwrites that row.
    /// </summary>
    bool IsTianDaoShengYuan = false;//是否为 天道盛宴
    /// <summary>
    /// itemRoot01 is created before OnEnable runs, because the row-building code in
    /// UpdateCopySceneStage passes it to GetChild.
    /// </summary>
    public override void Awake()
    {
        // 保底初始化根节点，避免为空
        if (this.itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        this.InitAttr();
        // OnEnable is called here so the first subscription and build happen right after InitAttr
        // has set every field that OnEnable and UpdateCopySceneStage read.
        this.OnEnable();
    }

    public override void OnEnable()
    {
        // Each registration here is matched by an UnRegisterEvent with the same handler in
        // OnDisable.
        CEventManager.Instance.RegisterEvent<Boolean>(EEventType.Event_CsCountDownControl, RefreshPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TianDaoShengYuanLvl, TianDaoShengYuanLvl);
        CEventManager.Instance.RegisterEvent(EEventType.Event_XingYuCopySceneUpdateDamage, UpdateRank);

        UpdateCopySceneStage();
        // Scaling x and y to zero hides the tips label without deactivating it.
        Tips.transform.localScale = new Vector3(0, 0, 1);
        // Clearing this on every enable means a rebuild uses the normal first row until the
        // TianDaoShengYuanLvl event fires again.
        IsTianDaoShengYuan = false;
        m_TianDaoShengYuanSprite.SetActive(false);
    }
    /// <summary>
    /// The order of the attribute list is fixed: game objects 0–6 are title label, row template,
    /// table, scale tween, position tween, tips label and a TweenColor holder; buttons 0–2 open the
    /// TianDaoShengYuan UI or toggle the how-to-play panel.
    /// </summary>
    void InitAttr()
    {
        m_TianDaoShengYuanSprite = transform.Find("TianDaoShengYuanSrite (1)/TianDaoShengYuanSrite").gameObject;
        m_HowToPlayBtn = transform.Find("HowToPlayBtn").gameObject;
        m_HowToPlayPanel = transform.Find("HowToPlayPanel").gameObject;
        
        AttributeList lst = GetAttrList();
        var root = lst.m_lstGameObj;
        m_Titils = root[0].GetComponent<UILabel>();
        StageInfo = root[1];
        m_Table = root[2].GetComponent<UITable>();
        m_TableTr = m_Table.transform;
        ScaleTween = root[3].GetComponent<TweenScale>();
        PositionTween = root[4].GetComponent<TweenPosition>();
        // The old finished callbacks are cleared first, so only StartSJCopyScene runs when the
        // position tween ends.
        PositionTween.onFinished.Clear();
        PositionTween.SetOnFinished(StartSJCopyScene);
        Tips = root[5].GetComponent<UILabel>();
        // When the scale tween finishes its forward play, ShowPanelDisappear plays it backward.
        ScaleTween.onFinished.Add(new EventDelegate(ShowPanelDisappear));
        lst.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OnClickTianDaoShengYuan));

        lst.m_lstUIButton[1].onClick.Add(new EventDelegate(this.OnClickHowToPlay));
        // This callback runs when the colour tween finishes; CloseHowToPlayPanel deactivates the
        // panel only after the closing direction.
        root[6].GetComponent<TweenColor>().onFinished.Add(new EventDelegate(this.CloseHowToPlayPanel));
        lst.m_lstUIButton[2].onClick.Add(new EventDelegate(this.OnClickHowToPlay));
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Boolean>(EEventType.Event_CsCountDownControl, RefreshPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianDaoShengYuanLvl, TianDaoShengYuanLvl);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XingYuCopySceneUpdateDamage, UpdateRank);
        // The table stays hidden until UpdateCopySceneStage finds a stage record and shows it
        // again.
        m_Table.gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新排行
    /// </summary>
    void UpdateRank()
    {
        // Only scenes 1901–1903 with a positive stage update here; e.g. CopySceneId 2200 and stage
        // 3 give key 220003.
        if (GameManager.gameManager.PlayerDataPool.CopySceneStage <= 0)
            return;

        if (GameManager.gameManager.RunningScene < 1901 ||
            GameManager.gameManager.RunningScene > 1903)
            return;

        int key = GameManager.gameManager.PlayerDataPool.CopySceneId * 100 + GameManager.gameManager.PlayerDataPool.CopySceneStage;
        FB_CopySceneStageDic t = FB_CopySceneStageDicProvider.Instance.GetDataById(key);


        if (t == null || t.StageDic <= 0)
            return;

        string StageoutString = string.Empty;
        // InitStr_XingYu returns text only when DicNum is 1 and null otherwise, so the row can get
        // null text.
        StageoutString = InitStr_XingYu(t.StageDic, t.DicNum);

        GameObject tIDTrans = null;
        // The first child is reused, so repeated damage events overwrite one row rather than
        // adding rows.
        if (m_TableTr.childCount == 0)
        {
            tIDTrans = NGUITools.GetChild(m_Table.gameObject, itemRoot01, StageInfo);
        }
        else
        {
            tIDTrans = m_TableTr.GetChild(0).gameObject;
        }

        CopySceneStageItem tIDComp = this.CheckAndAddComp<CopySceneStageItem>(tIDTrans, true, null);
        tIDComp.InitCopySceneStage(StageoutString, -1, 0);
        m_Table.Reposition();
    }
    /// <summary>
    /// //刷新倒计时面板状态
    /// </summary>
    /// <param name="IsOpen"></param>
    public void RefreshPanel(Boolean IsOpen)
    {
        // Only the closing signal acts; enabling PositionTween lets it play, and its finish calls
        // StartSJCopyScene.
        if (!IsOpen)
        {
            IsFirstShow = true;
            PositionTween.enabled = true;
        }
    }
    /// <summary>
    /// Marks the mode, turns the first row into its TianDaoShengYuan form and shows the sprite with
    /// a one-second ping-pong scale down to 0.95.
    /// </summary>
    public void TianDaoShengYuanLvl()
    {
        IsTianDaoShengYuan = true;
        if (m_TableTr.childCount != 0)
        {
            this.CheckAndAddComp<CopySceneStageItem>(m_TableTr.GetChild(0).gameObject, true, null).InitTianDaoShengYuan();
        }
        m_Table.Reposition();
        // The rank list is indexed by the EMDI_TDSY_KUAIZHAN_COUNTS mission value; the sprite is
        // switched on only when that list holds fewer than five player guids and it is not already
        // active.
        if (GameManager.gameManager.PlayerDataPool.TianDaoShengYuanRank[GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TDSY_KUAIZHAN_COUNTS)].PlayerGuid.Count < 5 && m_TianDaoShengYuanSprite.activeSelf == false)
        {
            m_TianDaoShengYuanSprite.SetActive(true);
        }
        m_TianDaoShengYuanSprite.GetComponent<TweenScale>().to = new Vector3(0.95f, 0.95f, 0.95f);
        m_TianDaoShengYuanSprite.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
        m_TianDaoShengYuanSprite.GetComponent<TweenScale>().duration = 1;
    }
    /// <summary>
    /// 获取下一关剧灵id
    /// </summary>
    /// <param name="vType"></param>
    /// <returns></returns>
    public int GetNextJuLingCSbaseId(EJuLingCsType vType)
    {
        int nId = -1;
        if (vType == EJuLingCsType.ATTACK)
        {
            nId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_JULING_MAX_ATTACK_CHAPTER) + 1;
            if (nId == 1)
            {
                nId = 101001;
            }
            FB_ClientConfig vJuLingATChapter = FB_ClientConfigProvider.Instance.GetDataById(2400);
            if (vJuLingATChapter == null)
            {
                return -1;
            }

            if (nId >= vJuLingATChapter.Param)
            {
                nId = vJuLingATChapter.Param;
            }
            if (nId % 1000 > 9)
            {
                nId = (nId / 1000 + 1) * 1000 + 1;
            }
        }
        else if (vType == EJuLingCsType.DEFINE)
        {
            nId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_JULING_MAX_DEFINE_CHAPTER) + 1;
            if (nId == 1)
            {
                nId = 201001;
            }
            FB_ClientConfig vJuLingDFChapter = FB_ClientConfigProvider.Instance.GetDataById(2401);
            if (vJuLingDFChapter == null)
            {
                return -1;
            }

            if (nId >= vJuLingDFChapter.Param)
            {
                nId = vJuLingDFChapter.Param;
            }
            if (nId % 1000 > 9)
            {
                nId = (nId / 1000 + 1) * 1000 + 1;
            }
        }

        return nId;
    }
    /// <summary>
    /// 是否为巨灵攻方
    /// </summary>
    /// <param name="sceneId"></param>
    public bool IsJuLingAtt(int sceneId)
    {
        // Both bounds are inclusive, and the defender range 1131–1160 in IsJuLingDef starts right
        // after this one, so no scene id matches both.
        if (sceneId >= 1100 && sceneId <= 1130)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否为巨灵守方
    /// </summary>
    /// <param name="sceneId"></param>
    public bool IsJuLingDef(int sceneId)
    {
        if (sceneId >= 1131 && sceneId <= 1160)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否为神武战甲
    /// </summary>
    /// <param name="nCopySceneId"></param>
    /// <returns></returns>
    public bool IsShenWangZhanJia(int nCopySceneId)
    {
        if (nCopySceneId >= 1600 && nCopySceneId <= 1610)
            return true;
        return false;
    }

    /// <summary>
    /// 更新关卡信息
    /// </summary>
    public void UpdateCopySceneStage()
    {
        bool isRight = false;

        if (GameManager.gameManager.PlayerDataPool.CopySceneId <= 752 &&
            GameManager.gameManager.PlayerDataPool.CopySceneId >= 750)
        {
            // This writes stage 0 back to the shared data pool, so ids 750–752 look up id * 100
            // (e.g. 751 gives 75100) here and in every later key computation.
            GameManager.gameManager.PlayerDataPool.CopySceneStage = 0;
        }
        int key = GameManager.gameManager.PlayerDataPool.CopySceneId * 100 + GameManager.gameManager.PlayerDataPool.CopySceneStage;
        if (GameManager.gameManager.PlayerDataPool.CopySceneId == 753)
            key = 75400;

        FB_CopySceneStageDic t = FB_CopySceneStageDicProvider.Instance.GetDataById(key);
        FB_CopySceneLimit FB_CopySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
        // A missing stage record hides the title and table; if the record exists but the limit
        // record is missing, nothing is shown or rebuilt.
        if (t == null)
        {
            this.m_Titils.gameObject.SetActive(false);
            this.m_Table.gameObject.SetActive(false);
        }
        if (t != null && FB_CopySceneLimit != null)
        {
            int Wide3 = 0;
            this.m_Titils.gameObject.SetActive(true);
            this.m_Table.gameObject.SetActive(true);

            int icon = 0;
            // icon stays 0, which adds the icon row, unless the record's IconId is -1.
            if (t.IconId == -1)
            {
                icon = 1;
            }
            int index = GameManager.gameManager.RunningScene;

            m_Titils.text = t.Titils;
            // The JuLing checks use RunningScene, while ShenWangZhanJia is checked against the
            // limit record's Id.
            if (IsJuLingAtt(index))
            {
                int baseId = GetNextJuLingCSbaseId(EJuLingCsType.ATTACK);
                FB_JuLingCSbase baseInfo = FB_JuLingCSbaseProvider.Instance.GetDataById(baseId);
                if(baseInfo != null)
                {
                    m_Titils.text = baseInfo.RankDesc + t.Titils;
                }
            }
            else if (IsJuLingDef(index))
            {
                int baseId = GetNextJuLingCSbaseId(EJuLingCsType.DEFINE);
                FB_JuLingCSbase baseInfo = FB_JuLingCSbaseProvider.Instance.GetDataById(baseId);
                if (baseInfo != null)
                {
                    m_Titils.text = baseInfo.RankDesc + t.Titils;
                }
            }
            else if (IsShenWangZhanJia(FB_CopySceneLimit.Id))
            {
                int nCSChapterId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurCSChapterId;
                FB_ShenWangZhanJiaCsBase base_info = FB_ShenWangZhanJiaCsBaseProvider.Instance.GetDataById(nCSChapterId);
                if (base_info != null)
                {
                    // Only the last three digits of the chapter id are shown, e.g. chapter 3005
                    // gives 5.
                    m_Titils.text = StrDictionary.GetClientDictionaryString(1160064, t.Titils, nCSChapterId % 1000);
                    CEventManager.Instance.FireEvent(EEventType.Event_OpenMiniMapBossScene);
                }
            }


           
           
            // CopySceneParam is split by position: the first DicNum values go to chNum and the
            // next Tips1Num to NumTip. E.g. DicNum 2, Tips1Num 1 and params [4,7,9] give chNum
            // [4,7,0,…] and NumTip [9,0,…]; unfilled slots stay 0.
            int[] chNum = new int[10];
            int ch = 0;

            int[] NumTip = new int[10];
            int numtip = 0;
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.CopySceneParam.Count; i++)
            {
                if (i < t.DicNum)
                {
                    chNum[ch++] = GameManager.gameManager.PlayerDataPool.CopySceneParam[i];
                }
                if (i >= t.DicNum && i < t.DicNum + t.Tips1Num)
                {
                    NumTip[numtip++] = GameManager.gameManager.PlayerDataPool.CopySceneParam[i];
                }
            }

            // Both are hidden on every rebuild; only the button comes back when PlayStrDic > 0,
            // and the panel stays hidden until it is clicked.
            m_HowToPlayBtn.gameObject.SetActive(false);
            m_HowToPlayPanel.gameObject.SetActive(false);
            if (t.PlayStrDic > 0)
            {
                m_HowToPlayBtn.gameObject.SetActive(true);
                m_HowToPlayPanel.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(t.PlayStrDic);
            }
            //处理RankString
            if (t.StageDic > 0)
            {
                string outString = string.Empty;
                if (t.ID == 60000)
                {
                    int OutSum = 0;

                    // All ten slots are summed; slots past DicNum are 0 and add nothing.
                    for (int i = 0; i < chNum.Length; i++)
                    {
                        OutSum += chNum[i];
                    }
                    outString = StrDictionary.GetClientDictionaryString(t.StageDic, OutSum, PlayerPreferenceData.ShengLingSelectBossCount);
                }
                else
                {
                    outString = InitStr(t.StageDic, t.DicNum, chNum);
                }
                GameObject tIDTrans = null;
                if (m_TableTr.childCount == 0)
                {
                    tIDTrans = NGUITools.GetChild(m_Table.gameObject, itemRoot01, StageInfo);
                }
                else
                {
                    tIDTrans = m_TableTr.GetChild(0).gameObject;
                }

                CopySceneStageItem tIDComp = this.CheckAndAddComp<CopySceneStageItem>(tIDTrans, true, null);

                tIDComp.InitCopySceneStage(outString, -1, 0);
                // The row height plus 10 later moves the icon row below the text row.
                Wide3 = tIDComp.Getwide1() + 10;

                var tBackground = m_TableTr.GetChild(0).Find("LabelPanel").gameObject;

                var t_title = tBackground.transform.Find("Label").gameObject.GetComponent<UILabel>();
                var t_body = tBackground.transform.Find("Title").gameObject.GetComponent<UILabel>();

                if (t_title.localSize.y <= 36)
                {
                    isRight = true;
                }
            }

            if (icon == 0)
            {
                string StageoutString = "-1";
                GameObject tIDTrans = null;
                // The icon row is index 1 when a text row exists, otherwise 0; a new row is
                // fetched when the table has no child at that index.
                int iconIndex = t.StageDic > 0 ? 1 : 0;
                if (m_TableTr.childCount <= iconIndex)
                {
                    tIDTrans = NGUITools.GetChild(m_Table.gameObject, itemRoot01, StageInfo);
                }
                else
                {
                    tIDTrans = m_TableTr.GetChild(iconIndex).gameObject;
                }

                CopySceneStageItem tIDComp = this.CheckAndAddComp<CopySceneStageItem>(tIDTrans, true, null);
                tIDComp.InitCopySceneStage(StageoutString, ((GameManager.gameManager.PlayerDataPool.CopySceneId * 100) + GameManager.gameManager.PlayerDataPool.CopySceneStage), -1);
                tIDComp.Getwide2();
                // The manual offset applies only when a text row set Wide3.
                if (Wide3 != 0)
                {
                    tIDComp.transform.localPosition = new Vector3(m_TableTr.GetChild(0).localPosition.x, m_TableTr.GetChild(0).localPosition.y - Wide3, 0);
                }
            }

            if (t.StageTip > 0)
            {
                string score = InitStr(t.StageTip, t.Tips1Num, NumTip);
                GameObject tIDTrans = null;

                // E.g. a text row and an icon row both present give index 2; neither present gives
                // 0.
                int tipIndex = (t.StageDic > 0 ? 1 : 0) + (icon == 0 ? 1 : 0);
                if (m_TableTr.childCount <= tipIndex)
                {
                    tIDTrans = NGUITools.GetChild(m_Table.gameObject, itemRoot01, StageInfo);
                }
                else
                {
                    tIDTrans = m_TableTr.GetChild(tipIndex).gameObject;
                    // A reused row is reactivated because the branch below may have hidden it on
                    // an earlier rebuild.
                    tIDTrans.SetActive(true);
                }

                CopySceneStageItem tIDComp = this.CheckAndAddComp<CopySceneStageItem>(tIDTrans, true, null);
                tIDComp.InitCopySceneStage(score, -1, 1);
            }
            else
            {
                // With no tip text, the second child is hidden when the table holds exactly two
                // rows.
                if (m_TableTr.childCount == 2)
                {
                    var trans = m_TableTr.GetChild(1);
                    if (trans != null)
                        trans.gameObject.SetActive(false);
                }
            }


            m_Table.Reposition();
            // The rebuild rewrote the first row with InitCopySceneStage, so the TianDaoShengYuan
            // form is applied again.
            if (IsTianDaoShengYuan == true)
            {
                if (m_TableTr.childCount != 0)
                {
                    this.CheckAndAddComp<CopySceneStageItem>(m_TableTr.GetChild(0).gameObject, true, null).InitTianDaoShengYuan();
                }
                m_Table.Reposition();
                if (GameManager.gameManager.PlayerDataPool.TianDaoShengYuanRank[GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TDSY_KUAIZHAN_COUNTS)].PlayerGuid.Count < 5 && m_TianDaoShengYuanSprite.activeSelf == false)
                {
                    m_TianDaoShengYuanSprite.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 说明界面 按钮点击事件
    /// </summary>
    public void OnClickHowToPlay()
    {
        //色彩动画结合位置动画
        Color tmpColor = m_HowToPlayPanel.GetComponent<TweenColor>().from;
        // Swapping from and to on each click makes clicks alternate between the opening and
        // closing animation.
        m_HowToPlayPanel.GetComponent<TweenColor>().from = m_HowToPlayPanel.GetComponent<TweenColor>().to;
        m_HowToPlayPanel.GetComponent<TweenColor>().to = tmpColor;

        Vector3 tmpPos = m_HowToPlayPanel.GetComponent<TweenPosition>().from;
        m_HowToPlayPanel.GetComponent<TweenPosition>().from = m_HowToPlayPanel.GetComponent<TweenPosition>().to;
        m_HowToPlayPanel.GetComponent<TweenPosition>().to = tmpPos;

        // Resetting before enabling makes both tweens start from the newly swapped from values.
        m_HowToPlayPanel.GetComponent<TweenPosition>().ResetToBeginning();
        m_HowToPlayPanel.GetComponent<TweenColor>().ResetToBeginning();
        m_HowToPlayPanel.GetComponent<TweenColor>().enabled = true;
        m_HowToPlayPanel.GetComponent<TweenPosition>().enabled = true;

        // The target position tells which direction is about to play; quaternion (0,0,1,0) turns
        // the button 180° about z.
        if (m_HowToPlayPanel.GetComponent<TweenPosition>().to == new Vector3(378, -12, 0))
        {
            m_HowToPlayBtn.transform.localRotation = new Quaternion(0, 0, 1, 0);
        }
        else
        {
            m_HowToPlayBtn.transform.localRotation = new Quaternion(0, 0, 0, 0);
        }

        // The panel is activated for both directions so the closing animation is visible;
        // CloseHowToPlayPanel deactivates it afterward.
        m_HowToPlayPanel.gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭说明面板
    /// </summary>
    public void CloseHowToPlayPanel()
    {
        // Only the direction whose target is (378,-12,0) ends with the panel hidden.
        if (m_HowToPlayPanel.GetComponent<TweenPosition>().to == new Vector3(378, -12, 0))
        {
            m_HowToPlayPanel.gameObject.SetActive(false);
        }
    }

    //特效播放完毕掉用这个方法
    public void ShowPanelDisappear()
    {
        ScaleTween.PlayReverse();
    }
    public void StartSJCopyScene()
    {

    }

    //伤害数值转换方法
    private string ChangeXingYuCopySceneDamage(long damage)
    {
        if (damage / 100000000L < 1)
        {
            return string.Format("{0}", damage);
        }
        else if (damage / 100000000L / 100000000L < 1)
        {
            return string.Format("{0:N2}", (damage / 1000000L) / 100f) + StrDictionary.GetClientDictionaryString(16534);
        }
        else
        {
            return ChangeXingYuCopySceneDamage(damage / 100000000L) + StrDictionary.GetClientDictionaryString(16534);
        }
    }
    /// <summary>
    /// 进行文字整合
    /// </summary>
    /// <returns></returns>
    public string InitStr_XingYu(int StrId, int Count)
    {
        FB_CopySceneStageDic t = FB_CopySceneStageDicProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId * 100 +
            GameManager.gameManager.PlayerDataPool.CopySceneStage);

        string ParamStr1 = null;

        #region starindex替代通用接口

        if ((t.ID >= 220000 && t.ID <= 229999) && (t.ID % 2 == 1))
        {
            ParamStr1 = "[5FFFB9FF]" + Utils.GetHpString(GameManager.gameManager.PlayerDataPool.XingYuCopySceneTotalDamage, true);
        }
        #endregion
        if (Count == 1)
            return StrDictionary.GetClientDictionaryString_WithNameSex(StrId, ParamStr1);
        return null;

    }


    /// <summary>
    /// Each of the first three Parm values is compared with its threshold from GetTipNumIDList. A
    /// value at or above the threshold gets one colour prefix and a lower value gets the other.
    /// Count, from 0 to 3, picks how many parameters are passed to the dictionary string; any other
    /// count returns null. Parm must hold at least three entries because all three are always read.
    /// </summary>
    public string InitStr(int StrId, int Count, int[] Parm)
    {
        FB_CopySceneStageDic t = FB_CopySceneStageDicProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId * 100 +
            GameManager.gameManager.PlayerDataPool.CopySceneStage);

        string ParamStr1 = null, ParamStr2 = null, ParamStr3 = null;

        #region starindex替代通用接口

        // For odd XingYu record ids the first parameter becomes the total-damage text instead of
        // the threshold comparison.
        if ((t.ID >= 220000 && t.ID <= 229999) && (t.ID % 2 == 1))
        {
            ParamStr1 = "[5FFFB9FF]" + Utils.GetHpString(GameManager.gameManager.PlayerDataPool.XingYuCopySceneTotalDamage, true);
        }
        #endregion

        else if (Parm[0] >= t.GetTipNumIDList(0))
            ParamStr1 = "[5FFFB9FF]" + Parm[0].ToString();
        else
            ParamStr1 = "[FF5D6B]" + Parm[0].ToString();

        if (Parm[1] >= t.GetTipNumIDList(1))
        {
            if (GameManager.gameManager.PlayerDataPool.CopySceneId == 1201)
            {
                ParamStr2 = "[5FFFB9FF]" + Utils.GetBigValueString(Parm[1]);
            }
            ParamStr2 = "[5FFFB9FF]" + Parm[1].ToString();
        }

        else
        {
            if (GameManager.gameManager.PlayerDataPool.CopySceneId == 1201)
            {
                ParamStr2 = "[FF5D6B]" + Utils.GetBigValueString(Parm[1]);
            }
            ParamStr2 = "[FF5D6B]" + Parm[1].ToString();
        }

        if (Parm[2] >= t.GetTipNumIDList(2))
            ParamStr3 = "[5FFFB9FF]" + Parm[2].ToString();
        else
            ParamStr3 = "[FF5D6B]" + Parm[2].ToString();

        if (Count == 0)
            return StrDictionary.GetClientDictionaryString_WithNameSex(StrId);
        else if (Count == 1)
            return StrDictionary.GetClientDictionaryString_WithNameSex(StrId, ParamStr1);
        else if (Count == 2)
            return StrDictionary.GetClientDictionaryString_WithNameSex(StrId, ParamStr1, ParamStr2);
        else if (Count == 3)
            return StrDictionary.GetClientDictionaryString_WithNameSex(StrId, ParamStr1, ParamStr2, ParamStr3);
        return null;
    }

    public void OnClickTianDaoShengYuan()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        UIManager.ShowUI(375, (bSync, vParam) =>
        {
            // The event fires from inside the ShowUI callback and carries the TianDaoShengYuan
            // count plus one.
            CEventManager.Instance.FireEvent<int>(EEventType.Event_TianDaoShengYuanRank, GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TDSY_KUAIZHAN_COUNTS) + 1);

        });
    }
}
