/*
 * Drives a star-wish draw window. Awake creates the pools and lists, binds widgets from the
 * attribute list by fixed index, registers events and runs Start, which asks the server for the
 * notice list, builds the reward preview and starts the countdown. Draw buttons only send a
 * request. The result events copy the items, star counts, bottle ids and rates into fields,
 * refresh the bottles and start an effect coroutine. That coroutine animates one fly object per
 * bottle id and then opens UI 562, whose callback re-broadcasts the stored results. IsStop and
 * m_Mask let a click on the mask skip the animation, and the panel is opened only once per result.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Collections;

public class XingYuUILogic : ComponentBase
{
    private UIButton m_CloseBtn = null;
    private UIButton m_OneBtn = null;
    private UIButton m_TenBtn = null;
    private UILabel m_CountLabel = null;
    private UILabel m_CountDownLabel = null;
    private UILabel m_MoneyLabel = null;
    /// <summary>
    /// Five entries, index-aligned with m_bottleFlashEffectList, m_flyObjList and m_flyObjTPList.
    /// Index i is bottle number i + 1.
    /// </summary>
    private List<StarWishBottle> m_BottleList = null;
    private UIScrollView m_RewardScrollView = null;
    private UIGrid m_RewardGrid = null;
    private GameObject m_RewardPref = null;
    public GameObject m_Mask;
    private List<int> m_StarNumList = null;
    private List<CItem> m_ShowItemList = null;
    private List<int> m_BottleIDList = null;
    private List<int> m_BottleRateList = null;

    private UIScrollView m_NoticeScrollView = null;
    private UITable m_NoticeGrid = null;
    private GameObject m_NocticItemObj = null;
    private GameObject m_NoRecord = null;
    private GameObject m_btnRedPoint = null;
    private GameObject m_oneBtnEffect = null;
    private GameObject m_tenBtnEffect = null;

    private List<GameObject> m_bottleFlashEffectList;
    private List<GameObject> m_flyObjList;
    private List<TweenPosition> m_flyObjTPList;

    private GameObject m_RewardFlashEffect;

    private GameObject m_OneBtnGold;
    private GameObject m_OneBtnStar;
    private GameObject m_TenBtnGold;
    private GameObject m_TenBtnStar;

    private GameObject itemRoot01 = null;
    private GameObject itemRoot02 = null;

    /// <summary>
    /// Seconds part of the last countdown drawn. It starts at -1 so the first UpdateEndTime call
    /// always writes the label.
    /// </summary>
    private int m_lastSecond = -1;
    private int m_BitNum;
    /// <summary>
    /// Cleared by each draw-result event and set by UpdateShowPanel. While it is set, the effect
    /// loop stops early, the delayed ShowUI is skipped and mask clicks do nothing.
    /// </summary>
    private bool IsStop;
    
    /// <summary>
    /// The lists must exist before InitInspector, because it clears and fills them. InitInspector
    /// must run before Start, which reads m_Mask and the tweens. OnEnable and Start are called here
    /// directly, right after binding.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);

        // itemRoot01 pools the reward-grid entries and itemRoot02 pools the notice entries.
        // NGUITools.HideChildren and GetChild recycle children through these roots.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }


        m_BottleIDList = new List<int>();
        m_BottleRateList = new List<int>();
        m_StarNumList = new List<int>();
        m_ShowItemList = new List<CItem>();
        m_BottleList = new List<StarWishBottle>();
        m_bottleFlashEffectList = new List<GameObject>();
        m_flyObjList = new List<GameObject>();
        m_flyObjTPList = new List<TweenPosition>();
        InitInspector();
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.OneThousand);

    }

    /// <summary>
    /// Relies on a fixed layout of the attribute list. Game objects 0-4 are bottles, 5-7 the reward
    /// scroll/grid/prefab, 8 the mask, 9-12 the notice scroll/table/prefab/empty marker, 13-17
    /// bottle flashes, 18-22 fly objects, 23-30 flash, red point, button effects and currency
    /// icons, and 31 the info button. Labels are count, countdown and money; buttons are close, one
    /// and ten.
    /// </summary>
    private void InitInspector()
    {
        AttributeList uiAttrList        = GetAttrList();
        List<GameObject> uiAttrListObj  = uiAttrList.m_lstGameObj;

        m_BottleList.Clear();
        m_BottleList.Add(CheckAndAddComp<StarWishBottle>(uiAttrListObj[0]));
        m_BottleList.Add(CheckAndAddComp<StarWishBottle>(uiAttrListObj[1]));
        m_BottleList.Add(CheckAndAddComp<StarWishBottle>(uiAttrListObj[2]));
        m_BottleList.Add(CheckAndAddComp<StarWishBottle>(uiAttrListObj[3]));
        m_BottleList.Add(CheckAndAddComp<StarWishBottle>(uiAttrListObj[4]));

        m_RewardScrollView = uiAttrListObj[5].GetComponent<UIScrollView>();
        m_RewardGrid = uiAttrListObj[6].GetComponent<UIGrid>();
        m_RewardPref = uiAttrListObj[7];

        m_Mask = uiAttrListObj[8];

        m_NoticeScrollView = uiAttrListObj[9].GetComponent<UIScrollView>();
        m_NoticeGrid = uiAttrListObj[10].GetComponent<UITable>();
        m_NocticItemObj = uiAttrListObj[11];
        m_NoRecord = uiAttrListObj[12];

        m_bottleFlashEffectList.Clear();
        m_bottleFlashEffectList.Add(uiAttrListObj[13]);
        m_bottleFlashEffectList.Add(uiAttrListObj[14]);
        m_bottleFlashEffectList.Add(uiAttrListObj[15]);
        m_bottleFlashEffectList.Add(uiAttrListObj[16]);
        m_bottleFlashEffectList.Add(uiAttrListObj[17]);

        m_flyObjList.Clear();
        m_flyObjList.Add(uiAttrListObj[18]);
        m_flyObjList.Add(uiAttrListObj[19]);
        m_flyObjList.Add(uiAttrListObj[20]);
        m_flyObjList.Add(uiAttrListObj[21]);
        m_flyObjList.Add(uiAttrListObj[22]);
        // Each fly object must carry a TweenPosition. Start hooks these tweens by the same index.
        m_flyObjTPList.Clear();
        m_flyObjTPList.Add(uiAttrListObj[18].GetComponent<TweenPosition>());
        m_flyObjTPList.Add(uiAttrListObj[19].GetComponent<TweenPosition>());
        m_flyObjTPList.Add(uiAttrListObj[20].GetComponent<TweenPosition>());
        m_flyObjTPList.Add(uiAttrListObj[21].GetComponent<TweenPosition>());
        m_flyObjTPList.Add(uiAttrListObj[22].GetComponent<TweenPosition>());

        m_RewardFlashEffect = uiAttrListObj[23];
        m_btnRedPoint = uiAttrListObj[24];
        m_oneBtnEffect = uiAttrListObj[25];
        m_tenBtnEffect = uiAttrListObj[26];

        m_OneBtnGold = uiAttrListObj[27];
        m_OneBtnStar = uiAttrListObj[28];
        m_TenBtnGold = uiAttrListObj[29];
        m_TenBtnStar = uiAttrListObj[30];

        m_CountLabel = uiAttrList.m_lstLabel[0];
        m_CountDownLabel = uiAttrList.m_lstLabel[1];
        m_MoneyLabel = uiAttrList.m_lstLabel[2];
        m_CloseBtn = uiAttrList.m_lstUIButton[0];
        m_OneBtn = uiAttrList.m_lstUIButton[1];
        m_TenBtn = uiAttrList.m_lstUIButton[2];

        UIEventListener.Get(m_CloseBtn.gameObject).onClick = CloseUI;
        UIEventListener.Get(m_OneBtn.gameObject).onClick = OnClickOneBtn;
        UIEventListener.Get(m_TenBtn.gameObject).onClick = OnClickTenBtn;
        UIEventListener.Get(m_Mask).onClick = OnClickShowItem;
        
        GameObject infoBtn = uiAttrListObj[31];
        UIEventListener.Get(infoBtn).onClick = OnClickInfoBtn;
    }

    /// <summary>
    /// SendMessage requests the notice list, which comes back through UpdateNoticeList. Each
    /// tween's finish callback is bound to the bottle with the same index, so a finished flight
    /// flashes its own bottle.
    /// </summary>
    void Start()
    {
        m_Mask.SetActive(false);
        Init();
        SendMessage();
        m_flyObjTPList[0].SetOnFinished(FlyEffectTweenOver1);
        m_flyObjTPList[1].SetOnFinished(FlyEffectTweenOver2);
        m_flyObjTPList[2].SetOnFinished(FlyEffectTweenOver3);
        m_flyObjTPList[3].SetOnFinished(FlyEffectTweenOver4);
        m_flyObjTPList[4].SetOnFinished(FlyEffectTweenOver5);
        ResetEffect();
        UpdateEndTime();
    }

    private bool m_bEnd = false;
    /// <summary>
    /// Once UpdateEndTime has marked the activity ended, the countdown is no longer recomputed each
    /// frame.
    /// </summary>
    public override void Update()
    {
        if (!m_bEnd)
        {
            UpdateEndTime();
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<CItem>, List<int>, List<int>, List<int>>(EEventType.Event_SingleStarWishUpdate, StarWishUpdate);
        CEventManager.Instance.RegisterEvent<List<CItem>, List<int>, List<int>, List<int>>(EEventType.Event_TenStarWishUpdate, TenStarWishUpdate);
        CEventManager.Instance.RegisterEvent<List<StarWishNotice>>(EEventType.Event_UpdateStarWishNoticeList, UpdateNoticeList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBottleData, InitBottlesData);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<CItem>, List<int>, List<int>, List<int>>(EEventType.Event_SingleStarWishUpdate, StarWishUpdate);
        CEventManager.Instance.UnRegisterEvent<List<CItem>, List<int>, List<int>, List<int>>(EEventType.Event_TenStarWishUpdate, TenStarWishUpdate);
        CEventManager.Instance.UnRegisterEvent<List<StarWishNotice>>(EEventType.Event_UpdateStarWishNoticeList, UpdateNoticeList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBottleData, InitBottlesData);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Fills the reward preview grid. It also refreshes the bottles and counters first.
    /// </summary>
    private void Init()
    {
        NGUITools.HideChildren(m_RewardGrid, itemRoot01);

        InitBottlesData();
        FB_StarWishRewardShow rewardShow = null;

        List<FB_StarWishRewardShow> showList = FB_StarWishRewardShowProvider.Instance.ListData;
        int tSGroupId = GameManager.gameManager.ServerCfg.StarWishGroup;
        
        // Picks one reward-show row. The first non-null row is the fallback. Later rows with
        // ParamSec equal to the server's group replace it until one has ModelTypeId above the
        // world level, which ends the scan. For example, group rows with ModelTypeId 10, 30 and 50
        // and world level 35 select the 30 row. The scan stops at the first row above the level,
        // so it assumes rows in ascending ModelTypeId order.
        for(int i = 0; i < showList.Count; i++)
        {
            FB_StarWishRewardShow temp = showList[i];
            if (temp != null)
            {
                if (rewardShow == null)
                {
                    rewardShow = temp;
                }
                else if (temp.ParamSec == tSGroupId)
                {
                    if (temp.ModelTypeId > GameManager.gameManager.ServerCfg.StarWishWorldLevel)
                        break;

                    rewardShow = temp;
                }
            }
        }

        if (rewardShow == null)
        {
            return;
        }

        // Star count comes from the equipment table when the id is found there, otherwise it stays
        // 0. Only ids present in the common item table get a grid entry.
        for(int i = 0; i < rewardShow.ItemIDListLength; i++)
        {
            int tStarCount = 0;

            FB_EquipAttr equipAttrData = FB_EquipAttrProvider.Instance.GetDataById(rewardShow.GetItemIDList(i));
            if (equipAttrData != null)
            {
                tStarCount = equipAttrData.StarCount;
            }

            CItem tItem     = new CItem();
            tItem.ItemId    = rewardShow.GetItemIDList(i);
            tItem.StartCount= tStarCount;
            tItem.ItemCount = rewardShow.GetItemNumList(i);

            if(FB_CommonItemProvider.Instance.GetDataById(rewardShow.GetItemIDList(i)) != null)
            {
                GameObject tItemObj         = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardPref);
                UIItemCtrl tItemCtrl        = CheckAndAddComp<UIItemCtrl>(tItemObj);
                tItemCtrl.ChangeItem(tItem,m_BitNum);
                tItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }

        m_RewardGrid.Reposition();
        m_RewardScrollView.ResetPosition();
    }

    /// <summary>
    /// Also registered for Event_UpdateBottleData. Bottles are numbered from 1, which matches the
    /// 1-based bottle ids used by the effect coroutines.
    /// </summary>
    private void InitBottlesData()
    {
        for(int i = 0; i < m_BottleList.Count; i++)
        {
            m_BottleList[i].Init(i + 1);
        }
        UpdateCountShow();
    }

    /// <summary>
    /// Thresholds on the held count of item 102500038. The red point and one-draw effect need at
    /// least 1 and an unended activity, and the ten-draw effect needs at least 10. The star icons
    /// replace the gold ones at 1 for the one-draw button and at 30 for the ten-draw button. With
    /// 12 held, the ten-draw effect shows while its button still shows the gold icon.
    /// </summary>
    public void UpdateCountShow()
    {
        int tCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500038);
        m_CountLabel.text = tCount.ToString();

        long tMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        m_MoneyLabel.text = tMoney.ToString();
        bool isEnd = IsActivityEnd();
        m_btnRedPoint.SetActive(!isEnd && tCount > 0);
        m_oneBtnEffect.SetActive(!isEnd && tCount > 0);
        m_tenBtnEffect.SetActive(!isEnd && tCount > 9);

        m_OneBtnGold.SetActive(tCount < 1 ? true : false);
        m_OneBtnStar.SetActive(tCount >= 1 ? true : false);
        m_TenBtnGold.SetActive(tCount < 30 ? true : false);
        m_TenBtnStar.SetActive(tCount >= 30 ? true : false);
    }

    private bool IsActivityEnd()
    {
        System.DateTime endTime = GameManager.gameManager.ServerCfg.StarWishEndTime;
        // DateTime ticks are 100 ns, so multiplying by 10000 reads CurServerTime as milliseconds
        // since DateTime's zero point.
        System.DateTime curTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);
        return (endTime <= curTime);
    }

    /// <summary>
    /// Rebuilds the label only when the seconds part of the remaining time changes, so at most
    /// about once a second even though Update calls it every frame. Format by size: 1 day 3 h 20
    /// min left gives days and hours, 3 h 20 min gives hours and minutes, and 20 min gives minutes
    /// only.
    /// </summary>
    private void UpdateEndTime()
    {
        System.DateTime endTime = GameManager.gameManager.ServerCfg.StarWishEndTime;
        System.DateTime nowtime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (endTime > nowtime)
        {
            m_bEnd = false;
            System.TimeSpan left = endTime - nowtime;
            if (m_lastSecond != left.Seconds)
            {
                StringBuilder str = MyStrBuilder.Get();
                if (left.Days != 0)
                {
                    str.Append(left.Days);
                    str.Append(Utils.Day);
                    str.Append(left.Hours);
                    str.Append(Utils.Hour);
                }
                else if (left.Hours != 0)
                {
                    str.Append(left.Hours);
                    str.Append(Utils.Hour);
                    str.Append(left.Minutes);
                    str.Append(Utils.Minute);
                }
                else
                {
                    str.Append(left.Minutes);
                    str.Append(Utils.Minute);
                }
                string strTime = str.ToString();
                MyStrBuilder.Recycle(str);
                m_CountDownLabel.text = strTime;
                m_lastSecond = left.Seconds;
            }
        }
        else
        {
            // m_bEnd flips once, so the end text is written one time. That also stops Update and
            // makes both draw buttons show a tip instead of sending.
            if (!m_bEnd)
            {
                m_bEnd = true;
                m_CountDownLabel.text = StrDictionary.GetClientDictionaryString(1667049);
            }
        }
    }

    /// <summary>
    /// Copies the event lists, so later changes by the sender don't affect the stored result.
    /// IsStop is reset so the new animation and its panel can run.
    /// </summary>
    private void StarWishUpdate(List<CItem> Items, List<int> StrNums, List<int> bottleIds, List<int> addRates)
    {
        m_BottleIDList.Clear();
        m_BottleIDList.AddRange(bottleIds);
        m_BottleRateList.Clear();
        m_BottleRateList.AddRange(addRates);
        m_ShowItemList.Clear();
        m_ShowItemList.AddRange(Items);
        m_StarNumList.Clear();
        m_StarNumList.AddRange(StrNums);
        InitBottlesData();
        IsStop = false;
        StartCoroutineManager.inst.StartCoroutine(SingleEffect());
    }

    /// <summary>
    /// Same handling as a single draw; only the event differs.
    /// </summary>
    private void TenStarWishUpdate(List<CItem> Items, List<int> StrNums, List<int> bottleIds, List<int> addRates)
    {
        m_BottleIDList.Clear();
        m_BottleIDList.AddRange(bottleIds);
        m_BottleRateList.Clear();
        m_BottleRateList.AddRange(addRates);
        m_ShowItemList.Clear();
        m_ShowItemList.AddRange(Items);
        m_StarNumList.Clear();
        m_StarNumList.AddRange(StrNums);
        InitBottlesData();
        IsStop = false;

        StartCoroutineManager.inst.StartCoroutine(TenEffectShowUI());
    }

    /// <summary>
    /// Rewinds every fly tween to its start and hides all fly and flash objects, so the next
    /// PlayForward starts from the beginning.
    /// </summary>
    void ResetEffect()
    {
        m_RewardFlashEffect.SetActive(false);
        for (int j = 0; j < m_flyObjTPList.Count; j++)
        {
            m_flyObjTPList[j].ResetToBeginning();
        }
        for (int i = 0; i < m_flyObjList.Count; i++)
        {
            m_flyObjList[i].SetActive(false);
        }
        for (int i = 0; i < m_bottleFlashEffectList.Count; i++)
        {
            m_bottleFlashEffectList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Runs on the shared StartCoroutineManager rather than on this component. The mask is shown to
    /// catch clicks during the animation.
    /// </summary>
    public IEnumerator SingleEffect()
    {
        m_Mask.SetActive(true);
        ResetEffect();
        // Turning the flash off before on re-enables it even if it was left active.
        m_RewardFlashEffect.SetActive(false);
        m_RewardFlashEffect.SetActive(true);
        // One fly object per returned bottle id, 0.1 s apart. Ids are 1-based: id 3 uses index 2,
        // and its tween end calls FlyEffectTweenOver3. The IsStop check runs after each wait, so a
        // mask click ends the loop and clears the effects.
        for (int i = 0; m_BottleIDList.Count > i; i++)
        {
            if (IsStop)
            {
                ResetEffect();
                break;
            }
            yield return new WaitForSeconds(0.1f);
            if (m_flyObjList[m_BottleIDList[i] - 1] != null)
            {
                m_flyObjList[m_BottleIDList[i] - 1].SetActive(false);
                m_flyObjList[m_BottleIDList[i] - 1].SetActive(true);
                m_flyObjTPList[m_BottleIDList[i] - 1].PlayForward();
            }
        }

        // Leaves 0.9 s for the last flight to land. The panel is then opened unless a mask click
        // already opened it.
        yield return new WaitForSeconds(0.9f);
        m_Mask.SetActive(false);

        if(IsStop == false)
            UIManager.ShowUI(562, UpdateShowPanel);
    }

    /// <summary>
    /// Same sequence as SingleEffect, started by the ten-draw result event.
    /// </summary>
    public IEnumerator TenEffectShowUI()
    {
        m_Mask.SetActive(true);
        ResetEffect();
        m_RewardFlashEffect.SetActive(false);
        m_RewardFlashEffect.SetActive(true);
        for (int i = 0; m_BottleIDList.Count > i; i++)
        {
            if (IsStop)
            {
                ResetEffect();
                break;
            }
            yield return new WaitForSeconds(0.1f);
            if (m_flyObjList[m_BottleIDList[i] - 1] != null)
            {
                m_flyObjList[m_BottleIDList[i] - 1].SetActive(false);
                m_flyObjList[m_BottleIDList[i] - 1].SetActive(true);
                m_flyObjTPList[m_BottleIDList[i] - 1].PlayForward();
            }
        }

        yield return new WaitForSeconds(0.9f);
        m_Mask.SetActive(false);

        if(IsStop == false)
            UIManager.ShowUI(562, UpdateShowPanel);
    }


    /// <summary>
    /// Callback of UI 562. Setting IsStop here stops a running effect loop and prevents a second
    /// open. The item and star lists are copied; the bottle id and rate lists are passed as the
    /// fields themselves.
    /// </summary>
    void UpdateShowPanel(bool bSuccess, object[] param)
    {
        IsStop = true;
        List<CItem> Items = new List<CItem>();
        Items.Clear();
        Items.AddRange(m_ShowItemList);
        List<int> StrNums = new List<int>();
        StrNums.AddRange(m_StarNumList);
        CEventManager.Instance.FireEvent<List<CItem>, List<int>, List<int>, List<int>>(EEventType.Event_InitStarWishShowPanel, Items, StrNums, m_BottleIDList, m_BottleRateList);
    }

    /// <summary>
    /// Each of the five tween callbacks restarts the flash of its bottle by toggling it off and on,
    /// then plays that bottle's fierce effect.
    /// </summary>
    private void FlyEffectTweenOver1()
    {
        if (m_bottleFlashEffectList[0] != null)
        {
            m_bottleFlashEffectList[0].SetActive(false);
            m_bottleFlashEffectList[0].SetActive(true);
        }
        if (m_BottleList[0] != null)
        {
            m_BottleList[0].PlayFierceEffect();
        }
    }

    private void FlyEffectTweenOver2()
    {
        if (m_bottleFlashEffectList[1] != null)
        {
            m_bottleFlashEffectList[1].SetActive(false);
            m_bottleFlashEffectList[1].SetActive(true);
        }
        if (m_BottleList[1] != null)
        {
            m_BottleList[1].PlayFierceEffect();
        }
    }

    private void FlyEffectTweenOver3()
    {
        if (m_bottleFlashEffectList[2] != null)
        {
            m_bottleFlashEffectList[2].SetActive(false);
            m_bottleFlashEffectList[2].SetActive(true);
        }
        if (m_BottleList[2] != null)
        {
            m_BottleList[2].PlayFierceEffect();
        }
    }

    private void FlyEffectTweenOver4()
    {
        if (m_bottleFlashEffectList[3] != null)
        {
            m_bottleFlashEffectList[3].SetActive(false);
            m_bottleFlashEffectList[3].SetActive(true);
        }
        if (m_BottleList[3] != null)
        {
            m_BottleList[3].PlayFierceEffect();
        }
    }

    private void FlyEffectTweenOver5()
    {
        if (m_bottleFlashEffectList[4] != null)
        {
            m_bottleFlashEffectList[4].SetActive(false);
            m_bottleFlashEffectList[4].SetActive(true);
        }
        if (m_BottleList[4] != null)
        {
            m_BottleList[4].PlayFierceEffect();
        }
    }

    /// <summary>
    /// Asks the server for the notice list; the reply is handled by UpdateNoticeList.
    /// </summary>
    private void SendMessage()
    {
        CG_StarWishNotice_Ask tMsg = new CG_StarWishNotice_Ask();
        NetworkSystem.Instance.SendMessage(tMsg);
    }

    /// <summary>
    /// Old entries are hidden back into itemRoot02 before anything else, so an empty or null list
    /// leaves only the no-record marker. Entries are added from the last element to the first,
    /// reversing the received order.
    /// </summary>
    private void UpdateNoticeList(List<StarWishNotice> vList)
    {                                
        NGUITools.HideChildren(m_NoticeGrid, itemRoot02);

        int mPanelHeight = 2;                                                                                              
        if (vList == null || (vList != null && vList.Count == 0))
        {
            m_NoRecord.SetActive(true);
        }
        else
        {
            m_NoRecord.SetActive(false);
            for (int i = vList.Count - 1; i >= 0; i--)
            {
                GameObject itemObj              = NGUITools.GetChild(m_NoticeGrid.gameObject,itemRoot02,m_NocticItemObj);
                StarWishNoticeItem noticeItem   = CheckAndAddComp<StarWishNoticeItem>(itemObj);
                noticeItem.InitNotice(vList[i]);
                mPanelHeight                    += noticeItem.Height + 2;
            }

            m_NoticeGrid.Reposition();
            m_NoticeScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Mask click during the effect opens the result panel at once. Its callback then sets IsStop,
    /// which ends the coroutine early.
    /// </summary>
    public void OnClickShowItem(GameObject vObj)
    {
        if (IsStop == false)
        {
            UIManager.ShowUI(562, UpdateShowPanel);
            m_Mask.SetActive(false);
        }
    }

    void OnClickInfoBtn(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        string tTitle = StrDictionary.GetClientDictionaryString(30005015);
        // The dictionary text holds literal backslash-n pairs, which are turned into real line
        // breaks here.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(30005016).Replace("\\n","\n"), tTitle, NGUIText.Alignment.Left);

    }

    /// <summary>
    /// Sends a CG_Level2PwdShow with type 20 (the ten-draw button uses 21) instead of a draw
    /// request. The outcome is handled when the matching result event fires.
    /// </summary>
    void OnClickOneBtn(GameObject vObj)
    {
        if(m_bEnd)
        {
            MessageTipManager.ShowTips(139013);
            return;
        }
        CG_Level2PwdShow tMsg = new CG_Level2PwdShow();
        tMsg.type = 20;
        NetworkSystem.Instance.SendMessage(tMsg);

    }

    void OnClickTenBtn(GameObject vObj)
    {
        if (m_bEnd)
        {
            MessageTipManager.ShowTips(139013);
            return;
        }

        CG_Level2PwdShow tMsg = new CG_Level2PwdShow();
        tMsg.type = 21;
        NetworkSystem.Instance.SendMessage(tMsg);
    }

    private void CloseUI(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(560);
    }
}
