/*
 * Drives a two-tab reward panel. Each tab lists the FB_QQDaWanKaReward rows of its level, beside a
 * left column of unlock, claim and link buttons. Awake wires the NGUI objects from the attribute
 * list, registers events, shows tab 1 and refreshes the red points and left buttons. Player status
 * comes from the shared QQGameData: tab 1 counts as unlocked at level 1 or 10000 score, and tab 2
 * at level 2 or 50000 score. Claim buttons send CG_QQDaWanKaDiscountYuanBaoReward_Ask, and the
 * claim-success event rebuilds the list when the claimed row belongs to the shown tab.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// qq大玩家ui
/// </summary>
public class QQDaWanKaUI : ComponentBase{
    /// <summary>
    /// Row handed by InitBtnActives to the discount status check of QQGameData.
    /// </summary>
    private FB_QQDaWanKaReward m_Data;

    /// <summary>
    /// The values double as the Level column of FB_QQDaWanKaReward and as m_CurType, and
    /// SetAllTabAcitve uses the value minus one as its array index.
    /// </summary>
    public enum TabType{
        DaWanKa = 1,
        SuperDaWanKa = 2
    }

    /// <summary>
    /// Index 0 belongs to tab 1 and index 1 to tab 2, and the active and inactive objects at one
    /// index are always toggled opposite to each other.
    /// </summary>
    GameObject[] m_ActiveList = new GameObject[2];
    GameObject[] m_UnActiveList = new GameObject[2];

    GameObject m_DaWanKaTag;//大玩家标签
    GameObject m_SuperDaWanKaTag;//超级大玩家标签
    GameObject m_DWKRedPoint;
    GameObject m_SuperRedPoint;
    GameObject m_CloseBtn;//关闭按钮
    GameObject m_Gift;
    UIScrollView m_Scrll;
    UIGrid m_ItemGrid;
    /// <summary>
    /// Starts at 1, so UpdateRewardPanel compares against tab 1 before any click; only InitItemGrid
    /// changes it.
    /// </summary>
    int m_CurType = 1;//当前选中的类型

    UILabel m_Level;
    UILabel m_Score;
    UILabel m_Name;
    UILabel m_Name2;
    UILabel m_EnjoyLabel;
    UILabel m_KeFuLabel;

    UILabel m_JiaZengDWKLabel;
    UILabel m_JiaZengSuperLabe;
    GameObject m_Zhuanshu;

    GameObject m_UnLockBtn;
    GameObject m_EnjoyVip;
    GameObject m_TagListLeftDWK;//左侧页签大玩家
    GameObject m_TagListLeftSuper;
    GameObject m_Help;
    GameObject m_KeFuService;
    GameObject m_LeftDwkReward;//大玩家领取
    GameObject m_LeftDwkUnLock;
    GameObject m_LeftDwkRewGo;
    GameObject m_LeftDwkGo;
    GameObject m_LeftDwkUnLock2;
    GameObject m_LeftSuperGo;
    GameObject m_LeftSuperUnLock;
    GameObject m_LeftSuperReward;
    GameObject m_LeftSuperUnLock2;
    GameObject m_LeftSuperRewGo;
    GameObject m_LeftSuperGo3;
    GameObject m_LeftSuperUnLock3;

    GameObject m_LeftDWKOpened;//已开通
    GameObject m_LeftSuperOpened;
    
    GameObject m_KeFuActivityBtn;
    GameObject m_KeFuNoActivityBtn;

    /// <summary>
    /// Expression-bodied, so every use reads the pool's current QQGameData rather than one kept in
    /// this component.
    /// </summary>
    QQGameData daTingData => GameManager.gameManager.PlayerDataPool.QQGameData;

    /// <summary>
    /// Field initializers run once when the instance is created, so both mission counters keep the
    /// values of that moment. OnRequestDaWanKaInfo compares them to decide whether a claim button
    /// stays visible.
    /// </summary>
    private int totalDiscountYuanBaoCount =
            GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.QQ扣费选择定制礼包购买数量);

    private int fetchedDiscountYuanBaoCount =
        GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.QQ扣费选择定制礼包领取数量);
    #region 初始化

    /// <summary>
    /// Order matters: InitInspector must fill the fields before OnDaWanKaClick, CheckAllRedPoint
    /// and OnRequestDaWanKaInfo touch them. OnEnable is called here directly to register the events
    /// and ask for fresh data, and OnDaWanKaClick makes tab 1 the starting view.
    /// </summary>
    public override void Awake(){
        InitInspector();
        OnEnable();
        OnDaWanKaClick();
        CheckAllRedPoint();
        OnRequestDaWanKaInfo();
    }
    
    /// <summary>
    /// Each registration has a matching removal in OnDisable, and the request at the end asks
    /// QQGameData for fresh info every time this runs.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_QQDaWanKaLingquSuccess, UpdateRewardPanel);//领取成功刷新
        CEventManager.Instance.RegisterEvent(EEventType.Event_RequestBuyGoods, RequestBuyGoods);//接收请求创建订单事件
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnRequestDaWanKaInfo, OnRequestDaWanKaInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckQQGameRedPoint, CheckAllRedPoint);

        daTingData.RequestDaWanKaInfo();
    }

    public override void OnDisable(){
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_QQDaWanKaLingquSuccess, UpdateRewardPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RequestBuyGoods, RequestBuyGoods);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnRequestDaWanKaInfo, OnRequestDaWanKaInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckQQGameRedPoint, CheckAllRedPoint);
    }

    /// <summary>
    /// Calls OnDisable so the four handlers are removed when the object is destroyed.
    /// </summary>
    public override void OnDestroy(){
        OnDisable();
    }

    /// <summary>
    /// Every slot of m_lstGameObj is bound by position, so reordering the prefab's list breaks the
    /// mappings below; the list needs at least 38 entries.
    /// </summary>
    private void InitInspector(){
        AttributeList mAttrList = GetAttrList();
        List<GameObject> lstG = mAttrList.m_lstGameObj;
        List<UILabel> lstL = mAttrList.m_lstLabel;
        // Slot 1 serves both as the tab 1 tag and as the active-state object of tab 1.
        m_DaWanKaTag = mAttrList.m_lstGameObj[1];
        m_UnActiveList[0] = lstG[0];
        m_ActiveList[0] = lstG[1];
        m_DWKRedPoint = lstG[2];
        m_UnActiveList[1] = lstG[3];
        m_ActiveList[1] = lstG[4];
        m_SuperRedPoint = lstG[5];
        m_UnLockBtn = lstG[6];
        m_EnjoyVip = lstG[7];
        m_CloseBtn = lstG[9];
        
        // The enjoy label sits on the same object as m_EnjoyVip, so hiding that object hides the
        // text too.
        m_EnjoyLabel = lstG[7].GetComponent<UILabel>();

        // The clickable tab buttons are the inactive-state objects (slots 0 and 3), which
        // SetAllTabAcitve shows only for the tab not currently selected.
        lstG[0].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnDaWanKaClick));
        lstG[3].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnSuperDaWanKaClick));
        lstG[6].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnUnLockClick));
        m_ItemGrid = lstG[11].GetComponent<UIGrid>();
        lstG[9].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnCloseClick));
        m_Scrll = lstG[10].GetComponent<UIScrollView>();
        m_ItemGrid = lstG[11].GetComponent<UIGrid>();
        m_Zhuanshu = lstG[12];
        m_Level = lstG[13].GetComponent<UILabel>();
        m_Score = lstG[14].GetComponent<UILabel>();
        m_TagListLeftDWK = lstG[15];
        m_TagListLeftSuper = lstG[16];
        m_KeFuService = lstG[17];
        m_Help = lstG[18];
        m_LeftDwkReward = lstG[19];
        m_LeftDwkUnLock = lstG[20];
        m_LeftDwkGo = lstG[21];
        m_LeftDwkUnLock2 = lstG[22];
        m_LeftSuperGo = lstG[23];
        m_LeftSuperUnLock = lstG[24];
        m_LeftSuperReward = lstG[25];
        m_LeftSuperUnLock2 = lstG[26];
        m_LeftSuperGo3 = lstG[27];
        m_LeftSuperUnLock3 = lstG[28];
        
        m_LeftDWKOpened = lstG[29];
        m_LeftSuperOpened = lstG[30];

        m_KeFuActivityBtn = lstG[31];
        m_KeFuNoActivityBtn = lstG[32];

        m_KeFuLabel = lstG[33].GetComponent<UILabel>();
        m_JiaZengDWKLabel = lstG[34].GetComponent<UILabel>();
        m_JiaZengSuperLabe = lstG[35].GetComponent<UILabel>();

        m_LeftDwkRewGo = lstG[36];
        m_LeftSuperRewGo = lstG[37];

        
        lstG[17].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnKeFuServicClick));
        lstG[18].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnHelpClick));
        lstG[19].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnLeftDwkRewardClick));
        lstG[21].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnLeftDwkGoClick));
        lstG[23].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnLeftSuperGoClick));
        lstG[25].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnLeftSuperRewardClick));
        lstG[27].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnLeftSuperGo3Click));

        // Slots 36 and 37, shown when nothing is left to claim, open the charge UI just like the
        // unlock button.
        lstG[36].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnUnLockClick));
        lstG[37].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnUnLockClick));
    }

    #endregion

    /// <summary>
    /// Rebuilds the list for tab nType. It hides every grid child, gathers the rows whose Level
    /// equals the tab, then reuses children by index and clones child 0 when more are needed, so
    /// the grid must keep at least one child as a template.
    /// </summary>
    private void InitItemGrid(int nType, bool isUpdate = false){
        m_CurType = nType;
        SetAllTabAcitve(m_CurType - 1);
        Debug.Log("m_CurType:" + m_CurType);
        Transform gridTran = m_ItemGrid.transform;
        // Hiding everything first keeps rows left over from a longer list of the other tab out of
        // view.
        for (int i = 0; i < gridTran.childCount; i++){
            gridTran.GetChild(i).gameObject.SetActive(false);
        }
        List<FB_QQDaWanKaReward> canReceived = new List<FB_QQDaWanKaReward>();
        List<FB_QQDaWanKaReward> haveReceived = new List<FB_QQDaWanKaReward>();
        List<FB_QQDaWanKaReward> other = new List<FB_QQDaWanKaReward>();

        var getset = FB_QQDaWanKaRewardProvider.Instance.ListData;
        for (int i = 0; i < getset.Count; i++){
            FB_QQDaWanKaReward item = getset[i];
            if (item.Level == m_CurType){
//判断优先级
                int canGet = daTingData.CheckGetDaWanKaReward(item);
                int canGetDiscountYuanBao = daTingData.CheckGetDaWanKaDiscountYuanBaoReward(item);
                // Each matching row is added to canReceived in all three branches, so the rows
                // appear in the provider's order.
                if (canGet == 1 || canGetDiscountYuanBao == 1){
                    canReceived.Add(item);
                }else if (canGet == 2 || canGetDiscountYuanBao == 2){
                    canReceived.Add(item);
                }else{
                    canReceived.Add(item);
                }
            }
        }
        for (int i = 0; i < canReceived.Count; i++){
            GameObject item;
            if (i < gridTran.childCount){
                item = gridTran.GetChild(i).gameObject;
            } else{
                item = NGUITools.AddChild(gridTran.gameObject, gridTran.GetChild(0).gameObject, false);
            }
            item.SetActive(true);
            // Each row gets its QQDaWanKaRewardItem through CheckAndAddComp and is refilled with
            // the row data.
            var comp = CheckAndAddComp<QQDaWanKaRewardItem>(item);
            comp.InitItem(canReceived[i]);
        }
        // Reposition lays out the newly activated rows, then ResetPosition returns the scroll view
        // to its start so a tab switch does not keep the old offset.
        m_ItemGrid.Reposition();
        m_Scrll.ResetPosition();
    }

    /// <summary>
    /// nType is zero-based here: 0 shows m_ActiveList[0] and m_UnActiveList[1], and 1 the reverse;
    /// any other value shows both inactive objects.
    /// </summary>
    public void SetAllTabAcitve(int nType){
        for (int i = 0; i < m_ActiveList.Length; i++){
            m_ActiveList[i].SetActive(nType == i);
            m_UnActiveList[i].SetActive(nType != i);
        }
    }

    /// <summary>
    /// Maps the discount status of m_Data to the tab 1 left buttons: 1 shows claim, 0 shows unlock
    /// and 2 shows the opened marker. Any other value hides all three.
    /// </summary>
    public void InitBtnActives(){
        int status = GameManager.gameManager.PlayerDataPool.QQGameData.CheckGetDaWanKaDiscountYuanBaoReward(m_Data);
        m_LeftDwkReward.SetActive(status == 1);
        m_LeftDwkUnLock.SetActive(status == 0);
        m_LeftDWKOpened.SetActive(status == 2);
    }

    #region 点击事件

    /// <summary>
    /// Tab 1 handler, also run by Awake. It rebuilds the list and redraws the left column. The
    /// benefit label and the active service button show only at level 1 or more, or score 10000 or
    /// more; for example level 0 with 12000 passes and level 0 with 9999 does not.
    /// </summary>
    public void OnDaWanKaClick(){
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        InitItemGrid((int) TabType.DaWanKa);
        OnRequestDaWanKaInfo();
        m_TagListLeftDWK.SetActive(true);
        m_TagListLeftSuper.SetActive(false);
        m_KeFuLabel.text = StrDictionary.GetClientDictionaryString(13072);
        if (daTingData.QQDataWanKaInfo.Level >= 1 || daTingData.QQDataWanKaInfo.Score >= 10000){
            m_EnjoyVip.SetActive(true); 
            m_UnLockBtn.SetActive(false);
            m_EnjoyLabel.text = StrDictionary.GetClientDictionaryString(13068);
            m_KeFuActivityBtn.SetActive(true);
            m_KeFuNoActivityBtn.SetActive(false);
        } else{
            m_EnjoyVip.SetActive(false);
            m_UnLockBtn.SetActive(true);
            m_KeFuActivityBtn.SetActive(false);
            m_KeFuNoActivityBtn.SetActive(true);
        }
        // The label text and which of the first two children is shown mark the selected tab; tab 2
        // uses the other text and child.
        m_Zhuanshu.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(13066);
        m_Zhuanshu.transform.GetChild(0).gameObject.SetActive(true);
        m_Zhuanshu.transform.GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Same steps as OnDaWanKaClick with the tab 2 thresholds of level 2 or score 50000, so a level
    /// 1 player with 30000 score sees the unlock button here.
    /// </summary>
    public void OnSuperDaWanKaClick(){
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        InitItemGrid((int) TabType.SuperDaWanKa);
        OnRequestDaWanKaInfo();
        m_TagListLeftDWK.SetActive(false);
        m_TagListLeftSuper.SetActive(true);
        m_KeFuLabel.text = StrDictionary.GetClientDictionaryString(13073);
        if (daTingData.QQDataWanKaInfo.Level >= 2 || daTingData.QQDataWanKaInfo.Score >= 50000){
            m_EnjoyVip.SetActive(true);
            m_UnLockBtn.SetActive(false);
            m_EnjoyLabel.text = StrDictionary.GetClientDictionaryString(13069);
            m_KeFuActivityBtn.SetActive(true);
            m_KeFuNoActivityBtn.SetActive(false);
        } else{
            m_EnjoyVip.SetActive(false);
            m_UnLockBtn.SetActive(true);
            m_KeFuActivityBtn.SetActive(false);
            m_KeFuNoActivityBtn.SetActive(true);
        }
        m_Zhuanshu.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(13067);
        m_Zhuanshu.transform.GetChild(0).gameObject.SetActive(false);
        m_Zhuanshu.transform.GetChild(1).gameObject.SetActive(true);
    }

    public void OnCloseClick(){
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI((int) UIInfo.QQDaWanKaUI);
    }

    /// <summary>
    /// Both link handlers pass a custom-scheme string to Application.OpenURL, and the result is not
    /// checked.
    /// </summary>
    public void OnHelpClick(){
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        Application.OpenURL("qqgameprotocol:///openembedwebdialog Caption=特权获取规则 Width=600 Height=360 New=1 Url=https://minigame.qq.com/dawanka/?act=rule");
    }
    
    public void OnKeFuServicClick(){
        Debug.Log("客服专属服务");
        Application.OpenURL("qqgameprotocol:///openembedwebdialog Caption=专属客服 Width=600 Height=360 New=1 Url=https://minigame.qq.com/dawanka/?act=customer");
    }

    /// <summary>
    /// Claim button for tab 1. When the tab 1 condition holds, it sends a new
    /// CG_QQDaWanKaDiscountYuanBaoReward_Ask with no fields set here; otherwise it opens the charge
    /// UI. The bound yuanbao amount and the two counters are only logged.
    /// </summary>
    public void OnLeftDwkRewardClick(){
        var bindYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
        Debug.Log("当前元宝绑定元宝:" + bindYuanBao);
        var isSatisfy = daTingData.QQDataWanKaInfo.Score >= 10000 ||
                        daTingData.QQDataWanKaInfo.Level >= 1;
        if (isSatisfy){
            //发送返利元宝领取协议
            Debug.Log("累计返利总元宝数量:" + totalDiscountYuanBaoCount);
            Debug.Log("已领取的返利元宝数量:" + fetchedDiscountYuanBaoCount);
            Debug.Log("LeftDwkReward");
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            CG_QQDaWanKaDiscountYuanBaoReward_Ask quest = new CG_QQDaWanKaDiscountYuanBaoReward_Ask();
            NetworkSystem.Instance.SendMessage(quest);
        }else{
            UIManager.ShowUI((int) UIInfo.IapChargeUI, null);
        }
    }

    public void OnLeftDwkGoClick(){
        Application.OpenURL("qqgameprotocol:///openembedwebdialog Caption=赠送游券 Width=700 Height=500 New=1 Url=https://minigame.qq.com/dawanka/?act=voucher");
    }

    public void OnLeftSuperGoClick(){
        Application.OpenURL("qqgameprotocol:///openembedwebdialog Caption=充值特权共享 Width=700 Height=500 New=1 Url=https://minigame.qq.com/dawanka/?act=bind");
    }

    /// <summary>
    /// Tab 2 claim with the tab 2 condition; it sends the same request type as tab 1, and nothing
    /// in this code sets a field that tells the two tabs apart.
    /// </summary>
    public void OnLeftSuperRewardClick(){
        var bindYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
        Debug.Log("当前元宝绑定元宝:" + bindYuanBao);
        var isSatisfy = daTingData.QQDataWanKaInfo.Score >= 50000 ||
                        daTingData.QQDataWanKaInfo.Level >= 2;
        if (isSatisfy){
            //发送返利元宝领取协议
            Debug.Log("totalDiscountYuanBaoCount累计返利总元宝数量:" + totalDiscountYuanBaoCount);
            Debug.Log("fetchedDiscountYuanBaoCount已领取的返利元宝数量:" + fetchedDiscountYuanBaoCount);
            Debug.Log("LeftDwkReward");
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            CG_QQDaWanKaDiscountYuanBaoReward_Ask quest = new CG_QQDaWanKaDiscountYuanBaoReward_Ask();
            NetworkSystem.Instance.SendMessage(quest);
        }else{
            UIManager.ShowUI((int) UIInfo.IapChargeUI, null);
        }
    }

    public void OnLeftSuperGo3Click(){
        Application.OpenURL("qqgameprotocol:///openembedwebdialog Caption=赠送游券 Width=700 Height=500 New=1 Url=https://minigame.qq.com/dawanka/?act=voucher");
    }

    /// <summary>
    /// Also bound to slots 36 and 37, so every unlock or all-claimed button leads to the charge UI.
    /// </summary>
    public void OnUnLockClick(){
        UIManager.ShowUI((int) UIInfo.IapChargeUI, null);
    }

    #endregion

    #region Event

    /// <summary>
    /// Refreshes the shown tab's list, the score and level labels, and both left columns from
    /// QQDataWanKaInfo. Handles Event_OnRequestDaWanKaInfo and also runs on each tab click.
    /// </summary>
    private void OnRequestDaWanKaInfo(){
        // Passes the tab number as a reward id; UpdateRewardPanel rebuilds only when the row with
        // that id has the current tab's level.
        UpdateRewardPanel(m_CurType);
        m_Score.text = daTingData.QQDataWanKaInfo.Score.ToString();
        int level = daTingData.QQDataWanKaInfo.Level;
        int score = daTingData.QQDataWanKaInfo.Score;
        // Level 0 sets no text, so the label keeps whatever it showed before.
        if (level == 1){
            m_Level.text = StrDictionary.GetClientDictionaryString(13070);
        } else if (level >= 2){
            m_Level.text = StrDictionary.GetClientDictionaryString(13071);
        }
        // Example: score 60000 at level 0 opens both columns, yet neither claim button stays,
        // since the counter check below also needs the level to be exactly 1 or 2.
        if (score >= 10000 || level >= 1){
            //大玩家开通条件满足
            m_LeftDwkReward.SetActive(true);
            m_LeftDwkGo.SetActive(true);
            m_LeftDwkUnLock.SetActive(false);
            m_LeftDwkUnLock2.SetActive(false);
            // The claim button stays only while the counters show unclaimed rebate and the level
            // is exactly 1. A level 2 player gets m_LeftDwkRewGo in this column instead.
            if (totalDiscountYuanBaoCount > fetchedDiscountYuanBaoCount && level == 1){ //还有可领取的元宝
                m_LeftDwkReward.SetActive(true); //确保已开通后 还有未领取按钮可点击
                m_LeftDwkRewGo.SetActive(false);
            }else{  //所有元宝均已领取
                m_LeftDwkReward.SetActive(false);
                m_LeftDwkRewGo.SetActive(true);
            }
        } else{
            //大玩家开通未满足
            m_LeftDwkReward.SetActive(false);
            m_LeftDwkGo.SetActive(false);
            m_LeftDwkUnLock.SetActive(true);
            m_LeftDwkUnLock2.SetActive(true);
        }
        // Same logic as tab 1 with 50000 score or level 2, also toggling the third link and unlock
        // pair.
        if (score >= 50000 || level >= 2){
            //超级大玩家开通条件满足
            m_LeftSuperGo.SetActive(true);
            m_LeftSuperReward.SetActive(true);
            m_LeftSuperGo3.SetActive(true);
            m_LeftSuperUnLock.SetActive(false);
            m_LeftSuperUnLock2.SetActive(false);
            m_LeftSuperUnLock3.SetActive(false);
            if (totalDiscountYuanBaoCount > fetchedDiscountYuanBaoCount && level == 2){ //还有可领取的元宝
                m_LeftSuperReward.SetActive(true); //确保已开通后 还有未领取按钮可点击
                m_LeftSuperRewGo.SetActive(false);
            }else{  //所有元宝均已领取
                m_LeftSuperReward.SetActive(false);
                m_LeftSuperRewGo.SetActive(true);
            }
        } else{
            //超级大玩家开通条件未满足
            m_LeftSuperGo.SetActive(false);
            m_LeftSuperReward.SetActive(false);
            m_LeftSuperGo3.SetActive(false);
            m_LeftSuperUnLock.SetActive(true);
            m_LeftSuperUnLock2.SetActive(true);
            m_LeftSuperUnLock3.SetActive(true);
        }
    }

    /// <summary>
    /// id is a row id of FB_QQDaWanKaRewardProvider; unknown ids return early. A row of the other
    /// tab leaves the list alone, so a claim never switches the shown tab.
    /// </summary>
    private void UpdateRewardPanel(int id){
        var data = FB_QQDaWanKaRewardProvider.Instance.GetDataById(id);
        if (data == null) return;
        if (m_CurType == data.Level){
            InitItemGrid(m_CurType);
        }
    }



    private void RequestBuyGoods(){
    }

    #endregion

    #region RedPoint

    /// <summary>
    /// 检查标签和领取全部按钮的红点
    /// </summary>
    public void CheckAllRedPoint(){
        // CheckDaWanKaRedPiont takes the tab number, 1 or 2.
        m_DWKRedPoint.SetActive(daTingData.CheckDaWanKaRedPiont(1));
        m_SuperRedPoint.SetActive(daTingData.CheckDaWanKaRedPiont(2));
        m_DWKRedPoint.SetActive(daTingData.CheckLeftRewardRedPoint());
        m_SuperRedPoint.SetActive(daTingData.CheckLeftSuperRewardRedPoint());
    }

    #endregion
}
