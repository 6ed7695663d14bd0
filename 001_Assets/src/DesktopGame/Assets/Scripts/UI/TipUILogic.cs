using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Shark;
using Games.GlobeDefine;
using ResoureceModule;

public class TipUILogic : ComponentBase
{
    private UIGrid m_UpGrid;
    private GameObject m_UpItemObj;
    private UISprite m_BackgroundIcon;
    private GameObject m_FirstRecharge;
    GameObject itemRoot01;
    private bool bShowRecharge = false;
    private GameObject m_Root;
    private void InitInspector()
    {
        AttributeList attrList = transform.GetComponent<AttributeList>();
        List<GameObject> objList = attrList.m_lstGameObj;
        m_UpGrid = objList[0].GetComponent<UIGrid>();
        m_UpItemObj = objList[1];
        m_BackgroundIcon = objList[2].GetComponent<UISprite>();
        m_FirstRecharge = objList[3];
        m_Root = objList[4];

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseBtnOnClick)));
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public override void Awake()
    {
        InitInspector();
        bShowRecharge = false;
        m_FirstRecharge.SetActive(false);

        GameObject uiBase = UIManager.GetUIByUIInfo(UIInfo.ActivityMainUI);
        if (uiBase == null)
        {
            gameObject.GetComponent<UIPanel>().sortingLayerName = "TYPE_BASE";
            gameObject.GetComponent<UIPanel>().depth = 103;
        }
        OnEnable();
        Start();
    }

    private void Start()
    {
        UpdateUpList();
        Vector3 vUrlPos = GameManager.gameManager.PlayerDataPool.ChatUrlPosition;

        int backgroundHeight = m_BackgroundIcon.height;
        UIRoot uIRoot = UIRoot.list[0];
        if (uIRoot == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        float screenHeight = uIRoot.manualHeight / 2;
        float screenWidth = uIRoot.manualWidth / 2;
        if (vUrlPos.y + screenHeight < backgroundHeight)
        {
            vUrlPos.y = backgroundHeight - screenHeight;
        }
        m_Root.transform.localPosition = vUrlPos;
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowRechargeBtn, ShowRechargeBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTipUpBtns, UpdateUpList);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowRechargeBtn, ShowRechargeBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTipUpBtns, UpdateUpList);
    }
    private void ShowRechargeBtn(bool bShow)
    {
        bShowRecharge = bShow;
        Start();
    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    void UpdateUpList()
    {
        List<int> upIdList = MyListPool<int>.Get();
        switch (GameManager.gameManager.UpAndRedPointManager.SelectType)
        {
            case UpAndRedPointManager.ESelectType.RedPoint:
                List<int> itemList = GameManager.gameManager.UpAndRedPointManager.UpAndRedPointList;
                upIdList.AddRange(itemList);
                break;
            case UpAndRedPointManager.ESelectType.LevelMission:
                List<int> levelMission = GameManager.gameManager.UpAndRedPointManager.GetLevelMissionList();
                upIdList.AddRange(levelMission);
                break;
            case UpAndRedPointManager.ESelectType.ItemMission:
                List<int> itemMission = GameManager.gameManager.UpAndRedPointManager.GetItemMissionList();
                upIdList.AddRange(itemMission);
                break;
        }
        if (upIdList != null && upIdList.Count > 0)
        {
            NGUITools.HideChildren(m_UpGrid, itemRoot01);
            int showNum = 0;
            for (int i = 0; i < upIdList.Count; i++)
            {
                switch (upIdList[i])
                {
                    case UpAndRedPointManager.UpAndRedPointType.Realm:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662310);
                            UIEventListener.Get(upItem).onClick = RealmBtnOnClick;
                            showNum++;
                            break;
                        }

                    case UpAndRedPointManager.UpAndRedPointType.Tunshi:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662311);
                            UIEventListener.Get(upItem).onClick = EquipTunShiBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Qianghua:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662312);
                            UIEventListener.Get(upItem).onClick = EquipQHBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Diamond:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662313);
                            UIEventListener.Get(upItem).onClick = DiamondBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.ChangeEquip:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662314);
                            UIEventListener.Get(upItem).onClick = ChangEquipBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Shentong:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662315);
                            UIEventListener.Get(upItem).onClick = ShenTongBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Xunyang:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662316);
                            UIEventListener.Get(upItem).onClick = XunYangBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Shenbing:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662317);
                            UIEventListener.Get(upItem).onClick = ShenBingBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.LevelGift:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662318);
                            UIEventListener.Get(upItem).onClick = LevelGiftBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Equipment:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662319);
                            UIEventListener.Get(upItem).onClick = EquipExchangeBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Shenwen:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662320);
                            UIEventListener.Get(upItem).onClick = ShenWenBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Shouhun:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662321);
                            UIEventListener.Get(upItem).onClick = ShouHunBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Zhanzhen:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662322);
                            UIEventListener.Get(upItem).onClick = ZhanZhenBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Analyze:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662323);
                            UIEventListener.Get(upItem).onClick = AnalyzeBtnOnClick;
                            showNum++;
                            break;
                        }

                    case UpAndRedPointManager.UpAndRedPointType.Richang:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662324);
                            UIEventListener.Get(upItem).onClick = RichangOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.ExpCopy:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662325);
                            UIEventListener.Get(upItem).onClick = ExpCopyOnClick;
                            showNum++;
                            break;
                        }

                    case UpAndRedPointManager.UpAndRedPointType.Guaji:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662326);
                            UIEventListener.Get(upItem).onClick = GuajiOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Qiyuan:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662327);
                            UIEventListener.Get(upItem).onClick = QiYuanOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Xilian:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662328);
                            UIEventListener.Get(upItem).onClick = XiLianOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Auction:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662329);
                            UIEventListener.Get(upItem).onClick = AuctionOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.GuildWarehouse:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662330);
                            UIEventListener.Get(upItem).onClick = GuildWarehouseOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.MissionSkip:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662331);
                            UIEventListener.Get(upItem).onClick = MissionSkipOnClick;
                            showNum++;
                            break;
                        }

                    case UpAndRedPointManager.UpAndRedPointType.Tianfu:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662332);
                            UIEventListener.Get(upItem).onClick = OnTianFuBtnClick;
                            showNum++;
                            break;
                        }

                    case UpAndRedPointManager.UpAndRedPointType.ShenqiQianghua:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662333);
                            UIEventListener.Get(upItem).onClick = ShenQiQiangHuaBtnOnClick;
                            showNum++;
                            break;
                        }

                    case UpAndRedPointManager.UpAndRedPointType.WingLevelUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662334);
                            UIEventListener.Get(upItem).onClick = WingLevelUpBtnOnClick;
                            showNum++;
                            break;
                        }

                    case UpAndRedPointManager.UpAndRedPointType.Zhanshouzhuzhan:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662335);
                            UIEventListener.Get(upItem).onClick = ZhanShouZhuZhanBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Zhanshouqianghua:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662336);
                            UIEventListener.Get(upItem).onClick = ZhanShouQiangHuaBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.EquipGhost:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662337);
                            UIEventListener.Get(upItem).onClick = EquipGhostBtnOnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.LingBaoLevelUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662338);
                            UIEventListener.Get(upItem).onClick = OnLingBaoLevelUpBtnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.LingBaoQiLing:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662339);
                            UIEventListener.Get(upItem).onClick = OnLingBaoQiLingBtnClick;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.BenYuanEquip:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662340);
                            UIEventListener.Get(upItem).onClick = OnBenYuanEquip;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.BenYuanLevelUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662341);
                            UIEventListener.Get(upItem).onClick = OnBenYuanLevelUp;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.BenYuanStepUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662342);
                            UIEventListener.Get(upItem).onClick = OnBenYuanStepUp;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.JieYuanEquip:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662343);
                            UIEventListener.Get(upItem).onClick = OnJieYuanEquip;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.JieYuanLevelUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662344);
                            UIEventListener.Get(upItem).onClick = OnJieYuanLevelUp;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.JieYuanSoul:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2030607);
                            UIEventListener.Get(upItem).onClick = OnJieYuanSoul;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.ShenPuShenPo:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2001009);
                            UIEventListener.Get(upItem).onClick = OnShenPuShenPo;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.ShenPuJihua:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109011);
                            UIEventListener.Get(upItem).onClick = OnShenPuJinHua;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.JuHunEquiped:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109000);
                            UIEventListener.Get(upItem).onClick = OnJuHunEquiped;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Card_Show:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109001);
                            UIEventListener.Get(upItem).onClick = OnCardActive;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Card_Fetter:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109002);
                            UIEventListener.Get(upItem).onClick = OnCardFetter;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.LingGang_Level:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109003);
                            UIEventListener.Get(upItem).onClick = OnLingGangLevel;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.LingGang_Step:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109004);
                            UIEventListener.Get(upItem).onClick = OnLingGangStep;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.LingGang_Skill:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109005);
                            UIEventListener.Get(upItem).onClick = OnLingGangSkill;
                            showNum++;
                            break;
                        }

                    #region Destiny
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_Total:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109009);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyTotal;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_LvUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109006);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyLvUp;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_CuiLian:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109007);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyCuiLian;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_CuiYuan:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109008);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyCuiYuan;
                            showNum++;
                            break;
                        }
                    #endregion

                    #region Galaxy destiny
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_GalaxyTotal:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109015);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyGalaxyTotal;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_GalaxyLvUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109012);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyGalaxyLvUp;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_GalaxyCuiLian:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109013);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyGalaxyCuiLian;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_GalaxyCuiYuan:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109014);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyGalaxyCuiYuan;
                            showNum++;
                            break;
                        }
                    #endregion
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_BloodUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109010);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyBloodUp;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.Destiny_MapDust:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(109016);
                            UIEventListener.Get(upItem).onClick = OnBtnDestinyBloodUp;
                            showNum++;
                            break;
                        }

                    #region War pet
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_UnLock:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30008105);
                            UIEventListener.Get(upItem).onClick = OnBtnWarPetLevelUp;
                            showNum++;

                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_LvUp:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30008108);
                            UIEventListener.Get(upItem).onClick = OnBtnWarPetSkilllLevelUp;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_TacticIng:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30008213);
                            UIEventListener.Get(upItem).onClick = OnBtnWarPetTactical;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_Tactical:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30008214);
                            UIEventListener.Get(upItem).onClick = OnBtnWarPetTacticalLevelUp;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_TacticUnLock:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30008215);
                            UIEventListener.Get(upItem).onClick = OnBtnWarPetTacticalUnLock;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_EquipUnLock:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30010013);
                            UIEventListener.Get(upItem).onClick = OnBtnWarPetEquip;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_EquipQH:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30010044);
                            UIEventListener.Get(upItem).onClick = OnBtnWarPetEquipStrengthen;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_EquipSJQH:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30010045);
                            UIEventListener.Get(upItem).onClick = OnBtnWarPetEquipStarUpgrade;
                            showNum++;
                            break;
                        }
                    case UpAndRedPointManager.UpAndRedPointType.WarPet_Exchange:
                        {
                            GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                            upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30030028);
                            UIEventListener.Get(upItem).onClick = OnBtnSoulPower;
                            showNum++;
                            break;
                        }
                        #endregion
                }
            }


            if (GameManager.gameManager.UpAndRedPointManager.SelectType == UpAndRedPointManager.ESelectType.RedPoint)
            {
                if (GameManager.gameManager.PlayerDataPool.IsGuildWarehouse)
                {
                    GameObject upItem = NGUITools.GetChild(m_UpGrid.gameObject, itemRoot01, m_UpItemObj);
                    upItem.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662330);
                    UIEventListener.Get(upItem).onClick = OnGuildWarehouse;
                    showNum++;
                }
            }

            m_UpGrid.Reposition();
            if (showNum == 0)
            {
                UIManager.CloseUI(UIInfo.ActiveTip_UI); //close on empty
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateTopRightMenu);
                return;
            }
            m_BackgroundIcon.height = 54 + (showNum - 1) * 46;

            m_FirstRecharge.SetActive(false);
            if (GameManager.gameManager.UpAndRedPointManager.SelectType == UpAndRedPointManager.ESelectType.RedPoint)
            {
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_FirstRechargeQuality) <= 0)
                {
                    if (bShowRecharge)
                    {
                        m_FirstRecharge.GetComponent<UISprite>().spriteName = "FirstRecharge_icon";
                        m_FirstRecharge.SetActive(true);
                        UIEventListener.Get(m_FirstRecharge).onClick = RechargeBtnOnClick;
                        m_BackgroundIcon.height += 80;
                        Vector3 pos = new Vector3(0, 130 - 46 * showNum - 7, 0);
                        m_FirstRecharge.transform.localPosition = pos;
                    }
                }
                else if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_FirstRechargeQuality) < 360)
                {
                    if (bShowRecharge)
                    {
                        m_FirstRecharge.GetComponent<UISprite>().spriteName = "AgainRecharge_icon";
                        m_FirstRecharge.SetActive(true);
                        UIEventListener.Get(m_FirstRecharge).onClick = RechargeBtnOnClick;
                        m_BackgroundIcon.height += 80;
                        Vector3 pos = new Vector3(0, 130 - 46 * showNum - 7, 0);
                        m_FirstRecharge.transform.localPosition = pos;
                    }
                }
                else
                {
                    m_FirstRecharge.SetActive(false);
                }
            }
        }
        else
        {
            UIManager.CloseUI(UIInfo.ActiveTip_UI); //close on empty
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTopRightMenu);
        }

        MyListPool<int>.Recycle(upIdList);
    }

    void OnLingGangSkill(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.LingGangMainPanel, (int)LingGangUILogic.OpenType.SKILL);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
        UIManager.ShowUI(UIInfo.LingGangMainPanel);
    }
    void OnGuildWarehouse(GameObject go)
    {
        if (Utils.IsInOtherWorld(true)) return;
        GameManager.gameManager.PlayerDataPool.IsGuildWarehouse = false;
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.EFmodEventId.OpenButton);
        CG_OpenGuildWarehouse_Ask msg = new CG_OpenGuildWarehouse_Ask();
        NetworkSystem.Instance.SendMessage(msg);
        UpdateUpList();
    }
    void OnLingGangStep(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.LingGangMainPanel, (int)LingGangUILogic.OpenType.STEP);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
        UIManager.ShowUI(UIInfo.LingGangMainPanel);
        UIManager.ShowUI(UIInfo.LingGangUI);
    }
    void OnLingGangLevel(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.LingGangMainPanel, (int)LingGangUILogic.OpenType.LEVEL);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
        UIManager.ShowUI(UIInfo.LingGangMainPanel);
    }
    void OnCardFetter(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CardGameMainPanel, (int)CardGameMainPanelLogic.TabIndex.Fetter);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
        UIManager.ShowUI(UIInfo.CardGameMainPanel);
    }

    void OnCardActive(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CardGameMainPanel, (int)CardGameMainPanelLogic.TabIndex.Active);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
        UIManager.ShowUI(UIInfo.CardGameMainPanel, (bool bSync, params object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardGamePanel);
        });
    }

	void OnJuHunEquiped(GameObject go)
	{
        UIManager.AddCacheUIInfoToUI(UIInfo.QualityPanel, (int)QualityPanel.TabIndex.JUHUN);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
        UIManager.ShowUI(UIInfo.QualityPanel, (bool bSync, params object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_JuHunSelectFirstItem);
        });
    }

	void OnShenPuJinHua(GameObject go)
	{
        UIManager.ShowUI(UIInfo.PetSoulPanel, (bool bSync, params object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowShenPuJinHuaPanel);
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

	void OnShenPuShenPo(GameObject go)
	{
        UIManager.ShowUI(UIInfo.PetSoulPanel, (bool bSync, params object[] vParam) =>
        {
            int idx = GameManager.gameManager.PlayerDataPool.PetSoulStoneData.GetFirstCanLevelUp(2);
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ShowPetSoulPanel, idx);
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyTotal(GameObject go)
    {
        DestinyUI.jumpId = 0;
        UIManager.ShowUI(UIInfo.DestinysystemPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyLvUp(GameObject go)
    {
        var meetid = DestinyUI_NatalChart.IsMeetCondition();
        DestinyUI.jumpId = 0;
        UIManager.ShowUI(UIInfo.DestinysystemPanel, (bool bSync, params object[] vParam) =>
        {
            if (meetid != -1)
            {
                UIManager.AddCacheUIInfoToUI(UIInfo.DestinysystemPanel, 1000 * meetid + 1);
            }
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyCuiLian(GameObject go)
    {
        var meetid = DestinyUI_NatalChart.IsMeetCondition();
        DestinyUI.jumpId = 0;
        UIManager.ShowUI(UIInfo.DestinysystemPanel, (bool bSync, params object[] vParam) =>
        {
            if (meetid != -1)
            {
                UIManager.AddCacheUIInfoToUI(UIInfo.DestinysystemPanel, 1000 * meetid + 2);
            }
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyCuiYuan(GameObject go)
    {
        var meetid = DestinyUI_NatalChart.IsMeetCondition();
        DestinyUI.jumpId = 0;
        UIManager.ShowUI(UIInfo.DestinysystemPanel, (bool bSync, params object[] vParam) =>
        {
            if (meetid != -1)
            {
                UIManager.AddCacheUIInfoToUI(UIInfo.DestinysystemPanel, 1000 * meetid + 3);
            }
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyGalaxyTotal(GameObject go)
    {
        DestinyUI.jumpId = 3;
        UIManager.ShowUI(UIInfo.DestinysystemPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyGalaxyLvUp(GameObject go)
    {
        var meetid = DestinyUI_Galaxy.IsMeetCondition();
        DestinyUI.jumpId = 3;
        UIManager.ShowUI(UIInfo.DestinysystemPanel, (bool bSync, params object[] vParam) =>
        {
            if (meetid != -1)
            {
                UIManager.AddCacheUIInfoToUI(UIInfo.DestinysystemPanel, 1000 * meetid + 1);
            }
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyGalaxyCuiLian(GameObject go)
    {
        var meetid = DestinyUI_Galaxy.IsMeetCondition();
        DestinyUI.jumpId = 3;
        UIManager.ShowUI(UIInfo.DestinysystemPanel, (bool bSync, params object[] vParam) =>
        {
            if (meetid != -1)
            {
                UIManager.AddCacheUIInfoToUI(UIInfo.DestinysystemPanel, 1000 * meetid + 2);
            }
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyGalaxyCuiYuan(GameObject go)
    {
        var meetid = DestinyUI_Galaxy.IsMeetCondition();
        DestinyUI.jumpId = 3;
        UIManager.ShowUI(UIInfo.DestinysystemPanel, (bool bSync, params object[] vParam) =>
        {
            if (meetid != -1)
            {
                UIManager.AddCacheUIInfoToUI(UIInfo.DestinysystemPanel, 1000 * meetid + 3);
            }
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnDestinyBloodUp(GameObject go)
    {
        DestinyUI.jumpId = 2;
        int chartid;
        var meetid = DestinyUI_Blood.IsMeetCondition(out chartid);
        if (meetid > 0)
        {
            UIManager.AddCacheUIInfoToUI(UIInfo.DestinysystemPanel, meetid);
        }
        UIManager.ShowUI(UIInfo.DestinysystemPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPetEquip(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CombatPetEquipPanel, (int)WarPetEquipPanel.EShowType.StrengthenPanel);
        UIManager.ShowUI(UIInfo.CombatPetEquipPanel);

        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPetEquipStrengthen(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CombatPetEquipPanel, (int)WarPetEquipPanel.EShowType.StrengthenPanel);
        UIManager.ShowUI(UIInfo.CombatPetEquipPanel, (bool bSync2, object[] vParam2) =>
        {
            UIManager.ShowUI(UIInfo.CombatPetEquipStrengthenBase);
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPetEquipStarUpgrade(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CombatPetEquipPanel, (int)WarPetEquipPanel.EShowType.StrengthenPanel);

        UIManager.ShowUI(UIInfo.CombatPetEquipPanel, (bool bSync2, object[] vParam2) =>
        {
            UIManager.ShowUI(UIInfo.CombatPetEquipStrengthenBase, (bool bSync, object[] vParam) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_OpenComatPetStarUpgradePanel);
            });
        });
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnSoulPower(GameObject go)
    {
        UIManager.ShowUI(UIInfo.CombatPetSoulPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPet(GameObject go)
    {
        CombatPetLevelUpLogic.ShowUnLockWarPet = true;

        UIManager.ShowUI(UIInfo.CombatPetEquipPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPetLevelUp(GameObject go)
    {
        UIManager.ShowUI(UIInfo.CombatPetEquipPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPetSkilllLevelUp(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CombatPetEquipPanel, (int)WarPetEquipPanel.EShowType.SkillPanel);
        UIManager.ShowUI(UIInfo.CombatPetEquipPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPetTactical(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CombatPetEquipPanel, (int)WarPetEquipPanel.EShowType.TacticsPanel);
        UIManager.ShowUI(UIInfo.CombatPetEquipPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPetTacticalLevelUp(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CombatPetEquipPanel, (int)WarPetEquipPanel.EShowType.TacticsPanel);
        UIManager.ShowUI(UIInfo.CombatPetEquipPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    void OnBtnWarPetTacticalUnLock(GameObject go)
    {
        UIManager.AddCacheUIInfoToUI(UIInfo.CombatPetEquipPanel, (int)WarPetEquipPanel.EShowType.TacticsPanel);
        UIManager.ShowUI(UIInfo.CombatPetEquipPanel);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }

    public void RechargeBtnOnClick(GameObject vObj)
    {
        if (Utils.IsInOtherWorld(true)) return;
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.RechargePanel);
    }

    public void EquipGhostBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.AddCacheUIInfoToUI(UIInfo.EquipEnhancePanel, 5);
        UIManager.ShowUI(UIInfo.EquipEnhancePanel);
    }

    public void ShenQiQiangHuaBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        int selectArtifactId = -1;
        List<FB_ArtifactBase> listGame = FB_ArtifactBaseProvider.Instance.ListData;
        for (int i = 0; i < listGame.Count; ++i)
        {
            if (listGame[i].Class == 1 && GameManager.gameManager.PlayerDataPool.ArtifactData.CanShowRedPoint(listGame[i].Id))
            {
                selectArtifactId = listGame[i].Id;
                break;
            }
        }
        UIManager.ShowUI(UIInfo.ArtifactPanel, ArtifactUILogic.ShowLevelUpPanel, selectArtifactId);
    }

    public void WingLevelUpBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.AngelLevelUp);
    }

    public void ZhanShouZhuZhanBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.PetSkillLevelUpPanel);
    }

    public void ZhanShouQiangHuaBtnOnClick (GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.PetSkillLevelUpPanel, 
        (bool bSucc, object[] param) => {
            CEventManager.Instance.FireEvent(EEventType.Event_IntegralItemBtnClick, (int)PetSkillLevelUpLogic.SYNC_ENUM.PET);
        });
    }

    void DiamondBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        if (false == BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpen.Setting))
        {
            UIManager.AddCacheUIInfoToUI(UIInfo.EquipEnhancePanel, 1);
            UIManager.ShowUI(UIInfo.EquipEnhancePanel, (bool bSync, params object[] vParam) =>
            {
#if UNITY_STANDALONE_WIN
#else
                var tips = StrDictionary.GetClientDictionaryString("#{30454}");
                MessageTipManager.ShowTips(tips, 5, false);
#endif

            });
        }
        else
        {
            UIManager.AddCacheUIInfoToUI(UIInfo.SelectServerUI, 0);
            UIManager.ShowUI(UIInfo.SelectServerUI, (bool bSync, params object[] vParam) =>
            {
#if UNITY_STANDALONE_WIN
#else
                var tips = StrDictionary.GetClientDictionaryString("#{30454}");
                MessageTipManager.ShowTips(tips, 5, false);
#endif
            });
        }
    }

    void ChangEquipBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        List<CItem> listItem = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> listEquip = new List<CItem>();
        for (int i = 0; i < listItem.Count; i++)
        {
            CItem item = listItem[i];
            if (item.GetCommonItemTab.ClassID == (int)ItemTabelData.ItemCatalog.EQUIP)
            {
                listEquip.Add(item);
            }
        }
        for (int i = 0; i < listEquip.Count; i++)
        {
            if (UpAndRedPointManager.IsBetterThenEquiped(listEquip[i]))
            {
                UIManager.AddCacheUIInfoToUI(UIInfo.QualityPanel, 1);
                UIManager.ShowUI(UIInfo.QualityPanel, UIBagCtrl.ShowItem, listEquip[i]);
                break;
            }
        }
    }

    void RealmBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.RealmPanel);
    }

    void EquipTunShiBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.PetSoulPanel, (bool bSync, params object[] vParam) => 
        {
            UIManager.ShowUI(UIInfo.MainPetSoulStoneTabPanel);
        });
    }

    void EquipQHBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.AddCacheUIInfoToUI(UIInfo.EquipEnhancePanel, 0);
        UIManager.ShowUI(UIInfo.EquipEnhancePanel);
    }

    void XiLianOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.AddCacheUIInfoToUI(UIInfo.EquipEnhancePanel, 4);
        UIManager.ShowUI(UIInfo.EquipEnhancePanel);
    }

    void ShenTongBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.BackPackUIPanel,
        (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, (int)UIBagMainLogic.ESelectTabIndex.IndexOfSpecial);
        });
    }
    void XunYangBtnOnClick(GameObject vObj)
    {
        UIManager.ShowUI(UIInfo.AutoPkMainPanel);
        CloseBtnOnClick();
    }

    void ShenBingBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        int selectArtifactId = -1;
        List<FB_ArtifactBase> listGame = FB_ArtifactBaseProvider.Instance.ListData;
        for (int i = 0; i < listGame.Count; ++i)
        {
            if (listGame[i].Class == 3 && GameManager.gameManager.PlayerDataPool.ArtifactData.CanShowRedPoint(listGame[i].Id))
            {
                selectArtifactId = listGame[i].Id;
                break;
            }
        }
        UIManager.ShowUI(UIInfo.ArtifactPanel, ArtifactUILogic.ShowLevelUpPanel, selectArtifactId);
    }


    void LevelGiftBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.PlayerDataPool.IsOpenLevelPanel = true;
        UIManager.ShowUI(UIInfo.LevelGiftCopySceneUIPanel,
        (bool bSync, params object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowLevelGift);
        });
        CloseBtnOnClick();
    }

    void ShenWenBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.GodWenPanel);
    }

    void ShouHunBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.AutoPkMainPanel, (bool bSync, params object[] vParam) =>
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_JumpZuoJiShouHun, (int)vParam[0]);
        }, 0);
    }

    void EquipExchangeBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.ExchangePanel);
    }

    void ZhanZhenBtnOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.FormationPanel);
    }

    void AnalyzeBtnOnClick(GameObject vObj)
    {
        if (Utils.IsInOtherWorld(true)) return;
        CloseBtnOnClick();
        UIManager.AddCacheUIInfoToUI(UIInfo.ActivityPanel, (int)ActivityLogic.Tab.Prison);
        UIManager.ShowUI(UIInfo.ActivityPanel, (bSynv, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
    }
    

    void RichangOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        GameObject uiBase = UIManager.GetUIByUIInfo(UIInfo.ActivityMainUI);
        if (uiBase != null)
        {
            UIManager.CloseUI(UIInfo.ActivityMainUI);
        }

        MissionUnit mission = GameManager.gameManager.MissionManager.GetRoundMission((int)EMissionType.Daily);
        if (mission == null)
        {
            GameManager.gameManager.MissionManager.Mission_Accept(-1, null, (int)EMissionType.Daily, 1);
        }
        else
        {
            GameManager.gameManager.MissionManager.OnMissionPathSearch(mission);
        }
    }

    void GuajiOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        int vId = MiniMapData.GetPerfectGuaJiSceneId();
        if (-1 == vId)
        {
            GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = GameManager.gameManager.RunningScene;
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = vId;
        }
        UIManager.ShowUI(UIInfo.MiniMapUI);
    }

    void ExpCopyOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        FB_ActivityBase vActivityBase = FB_ActivityBaseProvider.Instance.GetDataById((int)EActivity.CopyExperience);
        if (null != vActivityBase)
        {
            UIManager.ShowUI(
                UIInfo.CopyScenePanel,
                (bool bSync, params object[] vParams) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_Exp, vActivityBase);
                }
            );
        }

    }

    void QiYuanOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.QiYuanPanel);
    }

    void AuctionOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.ActionMain);
    }

    void GuildWarehouseOnClick(GameObject vObj)
    {
        if (Utils.IsInOtherWorld(true)) return;
        CloseBtnOnClick();
        if (0 < GameManager.gameManager.PlayerDataPool.GuildId)
        {
            CG_OpenGuildWarehouse_Ask msg = new CG_OpenGuildWarehouse_Ask();
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            UIManager.ShowUI(UIInfo.JoinGUildUI);
        }
        
    }

    void MissionSkipOnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        GameManager.gameManager.MissionManager.MissionSkip(GameManager.gameManager.MissionManager.LastItemMissionId);
    }

    void OnTianFuBtnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.ShowUI(UIInfo.BackPackUIPanel,
        (bool bSucc, object[] param) => {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, (int)UIBagMainLogic.ESelectTabIndex.IndexOfLongGu);
        });
    }

    void OnLingBaoLevelUpBtnClick(GameObject vObj)
    {
        CloseBtnOnClick();

        UIManager.AddCacheUIInfoToUI(UIInfo.QualityPanel, (int)QualityPanel.TabIndex.LingBao);
        UIManager.ShowUI(UIInfo.QualityPanel, (bool bSync, params object[] vParam) =>
        {

            GameManager.gameManager.PlayerDataPool.LingBaoData.AutoSelectLevelUp = true;
        });
    }

    void OnLingBaoQiLingBtnClick(GameObject vObj)
    {
        CloseBtnOnClick();
        UIManager.AddCacheUIInfoToUI(UIInfo.QualityPanel, (int)QualityPanel.TabIndex.LingBao);
        UIManager.ShowUI(UIInfo.QualityPanel, (bool bSync, params object[] vParam) =>
        {

            GameManager.gameManager.PlayerDataPool.LingBaoData.AutoSelectQiLing = true;
        });
    }

    void OnBenYuanEquip(GameObject vObj)
    {
        CloseBtnOnClick();
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpen.LoveRing))
        {
            UIManager.ShowUI(UIInfo.LoveRingEquipPanel);
        }
        else {
            FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)FunctionOpen.LoveRing);
            if (null != functionBase)
            {
                MessageTipManager.ShowTips(functionBase.LockedTipsID);
            }
        }



    }
    void OnBenYuanLevelUp(GameObject vObj)
    {
        CloseBtnOnClick();
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpen.LoveRing))
        {
            UIManager.ShowUI(UIInfo.LoveRingEquipPanel);
        }
        else {
            FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)FunctionOpen.LoveRing);
            if (null != functionBase)
            {
                MessageTipManager.ShowTips(functionBase.LockedTipsID);
            }
        }
    }

    void OnBenYuanStepUp(GameObject vObj)
    {
        CloseBtnOnClick();
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpen.LoveRing))
        {
            UIManager.ShowUI(UIInfo.LoveRingEquipPanel);
        }
        else {
            FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)FunctionOpen.LoveRing);
            if (null != functionBase)
            {
                MessageTipManager.ShowTips(functionBase.LockedTipsID);
            }
        }
    }
    void OnJieYuanEquip(GameObject vObj)
    {
        CloseBtnOnClick();

        UIManager.ShowUI(UIInfo.JieYuanEquipPanel);

    }
    void OnJieYuanLevelUp(GameObject vObj)
    {
        CloseBtnOnClick();

        UIManager.ShowUI(UIInfo.JieYuanEquipPanel);

        UIManager.ShowUI(UIInfo.JieYuanStrengthenBase);
    }
    void OnJieYuanSoul(GameObject vObj)
    {
        CloseBtnOnClick();

        UIManager.ShowUI(UIInfo.JieYuanEquipPanel);

        UIManager.ShowUI(UIInfo.JieYuanSoulPanel);

    }
    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.EFmodEventId.OpenButton);
        UIManager.CloseUI(UIInfo.ActiveTip_UI);
    }
}
