/*
 * Drives the merge recharge tab: it lists the reward items for the current stage, counts down to
 * MergeReChargeEndTime and switches between claim and not-claimable buttons. Awake reads the item
 * display bits, binds inspector references, builds the reward grid, then registers for
 * Event_UpdateXianYuRecharge through OnEnable and creates an update timer. The reward row is
 * picked from the award table by the server config's day index and world level, and its stage
 * bonus supplies the item list. Button state comes from a mission data value; claiming sends
 * CG_TimeLimitActivity_Ask, and the view refreshes through SetBtnState whenever
 * Event_UpdateXianYuRecharge fires.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;


public class MergeRecharge : ComponentBase
{
    private UIGrid m_RewardGrid;
    private GameObject m_RewardObj;
    private GameObject m_YiLingQuBtn;
    private GameObject m_NoLingQuBtn;
    private GameObject m_LingQuBtn;
    private UILabel m_TimeLable;
    private GameObject m_EffReCharge;
    private GameObject m_EffLingQu;
    private UISprite m_DicInfo;
    /// <summary>
    /// Last seconds component shown by CountDown; -1 guarantees the first call writes the label.
    /// </summary>
    private int nTime1 = -1;
    /// <summary>
    /// Display bits passed to every UIItemCtrl.ChangeItem call; they must be read before InitGift
    /// builds items.
    /// </summary>
    int m_BitNum;

    /// <summary>
    /// Registration here must stay paired with the UnRegisterEvent in OnDisable, so a disabled
    /// panel no longer reacts to recharge updates.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXianYuRecharge, SetBtnState);
        CountDown();

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXianYuRecharge, SetBtnState);
    }

    public override void Update()
    {
        CountDown();
    }

    /// <summary>
    /// The open window is half-open: true from MergeReChargeStartTime inclusive up to
    /// MergeReChargeEndTime exclusive, so at exactly the end time the activity counts as closed.
    /// </summary>
    public bool IsOpenActivityReCharge()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime StartTime = serverCfg.MergeReChargeStartTime;
        DateTime EndTime = serverCfg.MergeReChargeEndTime;

        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        if (serverTime >= StartTime && serverTime < EndTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same countdown layout as the experience tab: the days field only when non-zero, and a redraw
    /// only when the seconds component changes.
    /// </summary>
    public void CountDown()
    {
        DateTime EndTime = GameManager.gameManager.ServerCfg.MergeReChargeEndTime;
        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (serverTime < EndTime)
        {
            TimeSpan time = EndTime - serverTime;
            if (nTime1 != time.Seconds)
            {
                nTime1 = time.Seconds;
                StringBuilder tmpBuilder = MyStrBuilder.Get();
                if (time.Days != 0)
                {
                    tmpBuilder.Append(time.Days);
                    tmpBuilder.Append(Utils.Day);
                }
                tmpBuilder.Append(time.Hours);
                tmpBuilder.Append(Utils.Hour);
                tmpBuilder.Append(time.Minutes);
                tmpBuilder.Append(Utils.Minute);
                tmpBuilder.Append(time.Seconds);
                tmpBuilder.Append(Utils.Second);
                string strShow = tmpBuilder.ToString();
                MyStrBuilder.Recycle(tmpBuilder);

                m_TimeLable.text = strShow;
            }
        }
        else
        {
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }

    }

    /// <summary>
    /// Object indexes 0 to 6 must match the prefab's AttributeList order: grid, item template,
    /// three button states and two effect anchors; button 0 claims and button 1 opens recharge.
    /// </summary>
    private void InitAttr()
    {
        var attr = transform.GetComponent<AttributeList>();
        var gameObjects = attr.m_lstGameObj;
        m_RewardGrid = gameObjects[0].GetComponent<UIGrid>();
        m_RewardObj = gameObjects[1];
        m_YiLingQuBtn = gameObjects[2];
        m_NoLingQuBtn = gameObjects[3];
        m_LingQuBtn = gameObjects[4];
        m_EffReCharge = gameObjects[5];
        m_EffLingQu = gameObjects[6];
        var sprites = attr.m_lstSprite;
        m_DicInfo = sprites[0];
        var labels = attr.m_lstLabel;
        m_TimeLable = labels[0];
        var btns = attr.m_lstUIButton;
        btns[0].onClick.Add(new EventDelegate(LingQuOnClick));
        btns[1].onClick.Add(new EventDelegate(OnRechargeBtnClick));


    }

    /// <summary>
    /// InitAttr must precede InitGift, which needs the grid and template, and InitGift calls
    /// SetBtnState, which needs the buttons and effect anchors.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(9002);
        InitAttr();
        InitGift();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    /// <summary>
    /// Returns early and leaves the grid empty when the base row is missing, the activity is
    /// closed, no award row matches or the bonus row is missing; SetBtnState then runs only from
    /// the event.
    /// </summary>
    public void InitGift()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;

        int identification = 10103; //判断活动的标识
        FB_SYHXianYuShengHuiBase SHBase = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(identification);
        if (null == SHBase)
        {
            return;
        }
        if (!IsOpenActivityReCharge())
        {
            return;
        }
        int worldLevel = serverCfg.MergeReChargeWorldLvl;  //拿到需要开启的世界等级
        int parmSec = serverCfg.MergeRechageIndex;     //拿到当前活动相对第几天条数
        List<FB_SYHXianYuShengHuiAward> lAward = GetAwardList();
        FB_SYHXianYuShengHuiAward cAward = null;
        // Among rows matching the day index and this activity id, the last one whose LevelLimit is
        // not above worldLevel is kept, and the scan stops at the first one above it; with limits
        // 0, 100, 200 and world level 150, the 100 row is chosen.
        for (int i = 0; i < lAward.Count; i++)
        {

            if (lAward[i].ParmSec == parmSec && lAward[i].XianYuId == identification)
            {
                if (worldLevel < lAward[i].LevelLimit)
                {
                    break;
                }
                cAward = lAward[i];
            }
        }
        if (null == cAward)
        {
            return;
        }
        FB_SYHBonusByStage cBonusByStage;

        cBonusByStage = FB_SYHBonusByStageProvider.Instance.GetDataById(cAward.AwardIdex);
        if (null == cBonusByStage)
        {
            return;
        }

        // Only entries with an item id above 0 create a grid child; each item is marked bound,
        // uses the template's UIItemCtrl, and has its count cast to int.
        for (int i = 0; i < cBonusByStage.ItemIDListLength; i++)
        {
            if (cBonusByStage.GetItemIDList(i) > 0)
            {
                GameObject Item;
                Item = NGUITools.AddChild(m_RewardGrid.gameObject, m_RewardObj);
                UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(Item);
                Games.Item.CItem row = new Games.Item.CItem();
                row.ItemShowGetPath = false;
                row.ItemId = cBonusByStage.GetItemIDList(i);
                row.ItemCount = (int)cBonusByStage.GetItemNumList(i);
                row.BindFlag = true;
                ctrl.m_IsNeedSound = true;
                ctrl.ChangeItem(row, m_BitNum);
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            // Reposition runs once per list entry, including skipped ones, so the layout is
            // current after the last item.
            m_RewardGrid.Reposition();
        }
        SetBtnState();
    }
    /// <summary>
    /// Every grid child must have a child named YiLingQu, because Find returns null for a missing
    /// child and reading gameObject from it throws.
    /// </summary>
    public void YiSetLingQu(bool IsLingQu)
    {
        for (int i = 0; i < m_RewardGrid.GetChildList().Count; i++)
        {
            m_RewardGrid.GetChildList()[i].transform.Find("YiLingQu").gameObject.SetActive(IsLingQu);
        }
    }

    /// <summary>
    /// Mission value 1 within the open window shows the claim button and clears the claimed marks;
    /// 2 within the window shows the inactive button with marks set; any other value, or a closed
    /// window, shows the inactive button with marks cleared.
    /// </summary>
    public void SetBtnState()
    {
        // Effects are created only when their anchor has no children, so repeated calls from the
        // update event do not stack copies.
        if (m_EffReCharge.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_pop", m_EffReCharge, (int)(EffectLoadTask.ePriority.Default), "BG_FirstEffect");
        }
        int XianyuId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDII_ActivityReCharge);
        bool isOpen = IsOpenActivityReCharge();
        if (XianyuId == 1 && isOpen)
        {
            m_LingQuBtn.SetActive(true);
            if (m_EffLingQu.transform.childCount == 0)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_pop", m_EffLingQu, (int)(EffectLoadTask.ePriority.Default), "BG_FirstEffect");
            }

            m_NoLingQuBtn.SetActive(false);
            YiSetLingQu(false);
        }
        else if (XianyuId == 2 && isOpen)
        {
            m_LingQuBtn.SetActive(false);
            m_NoLingQuBtn.SetActive(true);
            YiSetLingQu(true);
        }
        else
        {
            m_LingQuBtn.SetActive(false);
            m_NoLingQuBtn.SetActive(true);
            YiSetLingQu(false);
        }
    }
    public void LingQuOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundDefine.MoRenJieMianDianJi, 1f);
        CG_TimeLimitActivity_Ask msg = new CG_TimeLimitActivity_Ask();

        // Uses the same activity id that InitGift filters award rows by.
        msg.TimeLimitActivityId = 10103;

        NetworkSystem.Instance.SendMessage(msg);


    }

    public void OnRechargeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundDefine.QieHuanAnNiu, 1f);

        // When the recharge UI is not open yet, it is shown and the cache entry is added in its
        // callback; when it is already open, only Event_OpenRechargeUI is fired, with a null
        // payload.
        if (null == UIManager.GetUIByUIInfo((int)EUIINFO.UI_Recharge))
        {
            UIManager.ShowUI((int)EUIINFO.UI_Recharge, delegate (bool bSync, object[] vParams)
            {
                UIManager.AddCacheUIInfo(1);
            });

        }
        else
        {
            CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_OpenRechargeUI, null);
        }
    }

    /// <summary>
    /// Copies the provider's rows into a new list on each call, so the caller's list is separate
    /// from the provider's own list.
    /// </summary>
    private List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        List<FB_SYHXianYuShengHuiAward> result = new List<FB_SYHXianYuShengHuiAward>();
        List<FB_SYHXianYuShengHuiAward> data = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        for (int i = 0; i < data.Count; ++i)
        {
            FB_SYHXianYuShengHuiAward award = data[i];
            result.Add(award);
        }
        return result;
    }
}
