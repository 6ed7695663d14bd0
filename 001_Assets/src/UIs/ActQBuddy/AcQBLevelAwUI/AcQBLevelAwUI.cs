/*
 * Runs an NGUI panel for a level-up activity: an experience bar, level label, tiered reward list,
 * character model sprite, an end-date countdown and pop-up critical multipliers. Awake binds
 * widgets from the prefab's attribute lists and registers for server updates, and Init must follow
 * to load the activity config. Button clicks send requests through the CG_ handlers, and the
 * registered events bring the results back to rebuild the list and animate the bar. All progress
 * lives in PlayerDataPool.AcWGQiBaoDataList, where OldLevel/OldExp lag behind CurLevel/CurExp so
 * the bar can be filled one level per tween.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using Shark;
using hotfix.FB;


public class AcQBLevelAwUI : ComponentBase
{
    /// <summary>
    /// Pool parent handed to NGUITools.HideChildren and GetChild, so reward rows and critical
    /// pop-ups are recycled rather than rebuilt; created once in InitInspector.
    /// </summary>
    GameObject itemRoot01;
    GameObject m_AcQbLvAwItem;
    GameObject m_TexModel;
    GameObject m_SprEffectRoot;
    GameObject m_TexEffectRoot;
    GameObject m_AcQBLvAwItemMax;
    GameObject m_Locked;
    GameObject m_LabUnlocked;
    GameObject m_SliderEffectRoot;
    GameObject m_CriticalRoot;
    /// <summary>
    /// Cached transform of m_CriticalRoot, scanned by GetCriticalTrans to find a free pop-up.
    /// </summary>
    Transform m_CriticalRootTr;
    GameObject m_CriticalItem;
    GameObject m_BtnDoOpt;
    UISlider m_SliderBar;
    UIScrollView m_ScLLvAward;
    UIGrid m_GridLvAward;
    TweenSlider m_TweenSliderBar;
    UILabel m_LabTime;
    UILabel m_LabRemain;
    UILabel m_LabDes;
    UILabel m_LabLv;
    UILabel m_LabNum;
    UILabel m_LabRemNum;
    UILabel m_LabSeniorCost;
    UILabel m_LabTitle;
    UISprite m_SprModel;
    UISprite m_SprAwBase;
    UISprite m_SprAwSenior;
    UISprite m_SprRedPoint;
    UISprite m_SprFullLv;
    /// <summary>
    /// Countdown timer id; -1 means no timer, which lets InitRemainTime create only one.
    /// </summary>
    int timerID;
    /// <summary>
    /// Item consumed per upgrade; stays -1 until Init reads the config, so count lookups made
    /// before Init use -1.
    /// </summary>
    int m_LvUpItemId;
    int m_SeniorUnlockCost;
    /// <summary>
    /// Currency type picked by OnBtnDoOpt when the upgrade item runs out; UpdateAcQBPropExp uses it
    /// to choose which cost tip to show.
    /// </summary>
    int m_curCostLvUpId;
    string m_SprTitleName;
    /// <summary>
    /// Timer id driving ShowCritical; -1 when idle so UpdateCritical starts at most one.
    /// </summary>
    int m_TimeIdCritical;
    /// <summary>
    /// Experience capacity of the level the tween is filling; -1 while nothing is animating, which
    /// makes OnSliderBarChange skip its label update.
    /// </summary>
    int m_CurSliderMaxExp;
    /// <summary>
    /// Highest level, read from the config's PropRewardMaxId row by InitLabLv; -1 until then, and
    /// InitAwList starts its scroll target from it.
    /// </summary>
    int m_maxLv;

    #region 基类方法

    /// <summary>
    /// InitInspector has to run before OnEnable because OnEnable's InitSlider writes to m_SliderBar
    /// and the labels it binds.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }

    /// <summary>
    /// Each registration here has a matching UnRegister with the same generic signature in
    /// OnDisable; after registering, the item count and bar are redrawn from current data.
    /// </summary>
    public override void OnEnable ()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateAcQBPropReward, UpdateAcQBPropReward);
        CEventManager.Instance.RegisterEvent<List<int>, bool, int>(EEventType.Event_UpdateAcQBPropExp, UpdateAcQBPropExp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAcQBPropExpRed, UpdateRedPoint);
        InitLabRemNum();
        InitSlider();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateAcQBPropReward, UpdateAcQBPropReward);
        CEventManager.Instance.UnRegisterEvent<List<int>, bool, int>(EEventType.Event_UpdateAcQBPropExp, UpdateAcQBPropExp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAcQBPropExpRed, UpdateRedPoint);
        // This is the same call OnTweenSliderBarFinish makes when a chain of bar animations ends,
        // so hiding the panel closes any level-by-level animation still pending.
        GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SetOldLvAndExp();
        // Disabling the tween stops it mid-run, so its finish callback cannot advance OldLevel
        // while hidden.
        m_TweenSliderBar.enabled = false;
    }

    /// <summary>
    /// Timers are removed before the references are dropped, because their callbacks write to
    /// labels that ResetInspector nulls.
    /// </summary>
    public override void OnDestroy()
    {
        ResetVar();
        ResetInspector();
    }

    #endregion

    #region 初始化页面

    /// <summary>
    /// Returns early with no config row, leaving cost and item id at -1. Sprite names are the
    /// config's SprTitle plus a suffix, e.g. title "abc" gives "abc_awbase". InitLevelInfo comes
    /// before InitAwList because it reaches InitLabLv, which sets m_maxLv for the list's scroll
    /// target; InitModel needs m_SprTitleName set just above.
    /// </summary>
    public void Init()
    {
        int worldType = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcWGQiBaoId;
        FB_ActWanGuConfig macWanGuConfig = FB_ActWanGuConfigProvider.Instance.GetDataById(worldType);
        if (macWanGuConfig == null)
        {
            return;
        }

        m_SeniorUnlockCost = macWanGuConfig.PropUnlockCost;

        m_LvUpItemId = macWanGuConfig.PropLevelCostItemId;
        m_SprTitleName = macWanGuConfig.SprTitle;
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(m_LvUpItemId);
        m_LabSeniorCost.text = m_SeniorUnlockCost.ToString();
        m_LabTitle.text = StrDictionary.GetClientDictionaryString(macWanGuConfig.NameID);
        if (item != null)
        {
            m_LabDes.text = StrDictionary.GetClientDictionaryString(macWanGuConfig.DesID, item.Name);
        }
        
        m_SprAwBase.spriteName = string.Format("{0}{1}", m_SprTitleName, "_awbase");
        m_SprAwSenior.spriteName = string.Format("{0}{1}", m_SprTitleName, "_awsenoir");

        InitLevelInfo();
        InitModel(GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel);
        // The argument is only a pixel amount added to the scroll offset; later refreshes pass
        // -115 instead.
        InitAwList(-25);

        InitTime();
        InitRemainTime();
        InitSeniorLockState();
    }

    #endregion

    #region 初始化

    /// <summary>
    /// Every index here must match the order of the prefab's attribute lists: 14 objects, 8 labels,
    /// 5 sprites and 3 buttons (add, upgrade, unlock). The three persistent effects are created
    /// once here, not on each refresh.
    /// </summary>
    private void InitInspector()
    {
        var attrArray = GetAttrList();
        var gameobjArray = attrArray.m_lstGameObj;
        var labelArray = attrArray.m_lstLabel;
        var spriteArray = attrArray.m_lstSprite;
        m_SliderBar = gameobjArray[0].GetComponent<UISlider>();
        m_TweenSliderBar = m_SliderBar.GetComponent<TweenSlider>();
        m_ScLLvAward = gameobjArray[1].GetComponent<UIScrollView>();
        m_GridLvAward = gameobjArray[2].GetComponent<UIGrid>();
        m_AcQbLvAwItem = gameobjArray[3];
        m_TexModel = gameobjArray[4];
        m_SprEffectRoot = gameobjArray[5];
        m_TexEffectRoot = gameobjArray[6];
        m_AcQBLvAwItemMax = gameobjArray[7];
        m_Locked = gameobjArray[8];
        m_LabUnlocked = gameobjArray[9];
        m_SliderEffectRoot = gameobjArray[10];
        m_CriticalRoot = gameobjArray[11];
        m_CriticalRootTr = m_CriticalRoot.transform;
        m_CriticalItem = gameobjArray[12];
        // Only used to host the max-level effect below, so it is not kept as a field.
        GameObject m_MaxLvEffectRoot = gameobjArray[13];
        m_LabTime = labelArray[0];
        m_LabRemain = labelArray[1];
        m_LabDes = labelArray[2];
        m_LabLv = labelArray[3];
        m_LabNum = labelArray[4];
        m_LabRemNum = labelArray[5];
        m_LabSeniorCost = labelArray[6];
        m_LabTitle = labelArray[7];
        m_SprModel = spriteArray[0];
        m_SprAwBase = spriteArray[1];
        m_SprAwSenior = spriteArray[2];
        m_SprRedPoint = spriteArray[3];
        m_SprFullLv = spriteArray[4];
        m_BtnDoOpt = attrArray.m_lstUIButton[1].gameObject;

        var mBtnAdd = attrArray.m_lstUIButton[0];
        var mBtnDoOpt = attrArray.m_lstUIButton[1];
        var mBtnActiceSenior = attrArray.m_lstUIButton[2];


        mBtnAdd.onClick.Add(new EventDelegate(OnBtnAdd));
        mBtnDoOpt.onClick.Add(new EventDelegate(OnBtnDoOpt));
        mBtnActiceSenior.onClick.Add(new EventDelegate(OnBtnActiveSenior));

        m_TweenSliderBar.AddOnFinished(new EventDelegate(OnTweenSliderBarFinish));
        m_SliderBar.onChange.Add(new EventDelegate(OnSliderBarChange));

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_cheng_01_pop", m_SliderEffectRoot, groupName: "AcQBLevelAwSliderEffect");
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_01", m_MaxLvEffectRoot, groupName: "AcQBMaxLevelAwEffect");
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_08", m_Locked, groupName: "AcQBUnlockAwSeniorEffect");
        // Kept off so the tween cannot fire OnTweenSliderBarFinish until PlaySliderBar enables it.
        m_TweenSliderBar.enabled = false;
    }

    /// <summary>
    /// Sets the -1 and empty sentinels that the timer guards, m_CurSliderMaxExp checks and m_maxLv
    /// default depend on.
    /// </summary>
    private void InitVar()
    {
        timerID = -1;
        m_TimeIdCritical = -1;

        m_LvUpItemId = -1;
        m_SeniorUnlockCost = -1;
        m_curCostLvUpId = -1;
        m_SprTitleName = "";
        m_CurSliderMaxExp = -1;
        m_maxLv = -1;
    }

    private void ResetInspector()
    {
        m_TexModel = null;
        m_SprEffectRoot = null;
        m_TexEffectRoot = null;
        m_SliderBar = null;
        m_TweenSliderBar = null;
        m_GridLvAward = null;
        m_AcQbLvAwItem = null;
        m_AcQBLvAwItemMax = null;
        m_Locked = null;
        m_LabUnlocked = null;
        m_LabTime = null;
        m_LabRemain = null;
        m_LabDes = null;
        m_LabLv = null;
        m_LabNum = null;
        m_LabRemNum = null;
        m_LabSeniorCost = null;
        m_LabTitle = null;
        m_SprModel = null;
        m_SprAwBase = null;
        m_SprAwSenior = null;
        m_SprRedPoint = null;
        m_SprFullLv = null;
        itemRoot01 = null;
        m_SliderEffectRoot = null;
        m_CriticalRootTr = null;
        m_CriticalRoot = null;
        m_CriticalItem = null;
        m_BtnDoOpt = null;
    }

    /// <summary>
    /// Mirrors InitVar but also stops both timers so their callbacks don't run after destruction.
    /// </summary>
    private void ResetVar()
    {
        TimerManager.Inst.RemoveTimer(timerID);
        timerID = -1;
        TimerManager.Inst.RemoveTimer(m_TimeIdCritical);
        m_TimeIdCritical = -1;

        m_LvUpItemId = -1;
        m_SeniorUnlockCost = -1;
        m_curCostLvUpId = -1;
        m_SprTitleName = "";
        m_CurSliderMaxExp = -1;
        m_maxLv = -1;

    }

    #endregion

    #region 按钮相关

    private void OnBtnAdd()
    {

    }

    /// <summary>
    /// With the item in the bag it goes straight to the request. Otherwise diamonds are tried, then
    /// coins, each needing a positive balance at least PropCostNum; e.g. cost 50, diamonds 30,
    /// coins 80 records Coin. With neither, the shortage UI opens and nothing is sent.
    /// </summary>
    private void OnBtnDoOpt()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_LvUpItemId) <= 0)
        {
            FB_ActWanGuConfig worldType = FB_ActWanGuConfigProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcWGQiBaoId);
            var monoyNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)Money.EMoneyType.Diamond);
            if(monoyNum > 0 && worldType != null && monoyNum >= worldType.PropCostNum)
            {
                m_curCostLvUpId = (int)Money.EMoneyType.Diamond;
            }
            else
            {
                monoyNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)Money.EMoneyType.Coin);
                if (monoyNum > 0 && worldType != null && monoyNum >= worldType.PropCostNum)
                {
                    m_curCostLvUpId = (int)Money.EMoneyType.Coin;
                }
                else
                {
                    UIManager.ShowUI(UIInfo.AcWarGod_ItemLackUI);
                    return;
                }
            }
            
            

            // Until the player ticks the option in this box, every purchase-backed upgrade asks
            // first; DoOption stores the tick, so later clicks skip to JudgeMoneyCost.
            if (GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsCheckSelected == false)
            {
                string desStr = StrDictionary.GetClientDictionaryString(2464);
                string titleStr = StrDictionary.GetClientDictionaryString(173004);
                string committonStr = StrDictionary.GetClientDictionaryString(173005);
                MessageBoxLogic.OpenOptionOkCancelBox(titleStr, desStr, DoOption, null, committonStr, NGUIText.Alignment.Center, bOptionChecked:GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsCheckSelected);
                return;
            }
        }

        JudgeMoneyCost();
    }

    /// <summary>
    /// Already unlocked shows a tip; a coin balance below m_SeniorUnlockCost shows another.
    /// Otherwise a confirm box runs DoActiveSenior on OK.
    /// </summary>
    private void OnBtnActiveSenior()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSeniorOpened == true)
        {
            MessageTipManager.ShowTips(173016);
            return;
        }

        if (m_SeniorUnlockCost > GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)Money.EMoneyType.Coin))
        {
            MessageTipManager.ShowTips(3103);
            return;
        }

        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(173020, m_SeniorUnlockCost), null, DoActiveSenior);
    }

    #endregion

    #region Slider控制

    /// <summary>
    /// Advances the animation one level per finished tween. Example: old 3, current 5 with exp: the
    /// finish shows level 4 and its model effect, OldLevel becomes 4 and the bar refills from 0;
    /// the next finish shows 5, OldLevel 5, and the bar fills to the current ratio (or, with 0 exp,
    /// the label and data are synced); the last finish pushes OldLevel to 6 and syncs via
    /// SetOldLvAndExp.
    /// </summary>
    private void OnTweenSliderBarFinish()
    {
        int oldExp = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.OldExp;
        int oldLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.OldLevel;

        int curExp = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurExp;
        int curLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel;

        if (curLv > oldLv)
        {
            InitLabLv(oldLv + 1);
            InitModel(oldLv + 1, true);
            GameManager.gameManager.SoundManager.PlaySoundEffect(23012);
        }

        if (curLv == oldLv)
        {
            m_LabNum.text = StrDictionary.GetClientDictionaryString(30007046, curExp, m_CurSliderMaxExp);
        }

        //播放完一次动画就让playy也往上一级加1，如差距大于1就在往下走
        GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.OldLevel += 1;
        oldLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.OldLevel;

        // Resetting to 0 first matters because PlaySliderBar tweens from the bar's current value.
        if (curLv - oldLv >= 1)
        {
            m_SliderBar.value = 0;
            PlaySliderBar();
        }
        else if (curLv - oldLv == 0 && oldLv < m_maxLv)
        {
            m_SliderBar.value = 0;
            if (curExp > 0)
            {
                PlaySliderBar();
            }
            else
            {
                InitLabLv(curLv);
                GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SetOldLvAndExp();
            }
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SetOldLvAndExp();
        }

    }

    /// <summary>
    /// Keeps the number label in step with the bar during a tween; e.g. value 0.5 with capacity 200
    /// shows 100 and 200. Skipped when no tween has set the capacity.
    /// </summary>
    private void OnSliderBarChange()
    {
        if (m_CurSliderMaxExp == -1)
        {
            return;
        }
        m_LabNum.text = StrDictionary.GetClientDictionaryString(30007046, (int)(m_SliderBar.value * m_CurSliderMaxExp), m_CurSliderMaxExp);
    }
    #endregion

    #region 数据更新推送

    /// <summary>
    /// 1 is the value DoActiveSenior sends, so only that update re-checks the lock state; any
    /// update rebuilds the reward list.
    /// </summary>
    private void UpdateAcQBPropReward(int mType)
    {
        switch (mType)
        {
            case 1:
                InitSeniorLockState();
                break;
        }

        InitAwList(-115);
    }

    /// <summary>
    /// The tip appears only when money was spent. A new bar animation starts only if none is
    /// running, since a running one keeps chaining through OnTweenSliderBarFinish until it catches
    /// up. InitLevelInfo(true) refreshes labels without snapping the bar. Critical pop-ups come
    /// from the data list's CriticalCount, not from the argument.
    /// </summary>
    private void UpdateAcQBPropExp(List<int> criticalList, bool isQuick, int nMoneyCost)
    {
        if(nMoneyCost > 0)
        {
            MessageTipManager.ShowTips((int)(m_curCostLvUpId == 21 ? 2555 : 2466), nMoneyCost);
        }
        InitAwList(-115);
        if (!GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSliderPlaying)
        {
            PlaySliderBar();
        }

        InitLevelInfo(true);
        UpdateCritical();
    }

    /// <summary>
    /// Null check matters because the event can arrive after ResetInspector has cleared the field.
    /// </summary>
    private void UpdateRedPoint()
    {
        if (m_SprRedPoint != null)
            m_SprRedPoint.enabled = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsRedCanQBLevelUp();
    }

    private void InitLevelInfo(bool isPlay = false)
    {
        int curLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel;

        //设置滑动条的值
        InitSlider(isPlay);
        //设置剩余的数量
        InitLabRemNum();


    }

    /// <summary>
    /// Ratio is exp over the current level's capacity, e.g. 30/120 gives 0.25; 0/0 yields NaN,
    /// which is forced to 0. With isPlay the bar value and level label are left to the tween and
    /// only the number label changes. The bar effect shows only for a nonzero ratio.
    /// </summary>
    private void InitSlider(bool isPlay = false)
    {
        int nCurExp = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurExp;
        int curLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel;
        int lvBaseId = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevelBaseId;
        FB_ActWanGuPropLevelBase propLvBase = FB_ActWanGuPropLevelBaseProvider.Instance.GetDataById(lvBaseId);

        if (propLvBase != null)
        {

            float curMaxExp = propLvBase.Exp;

            float curExpPrecent = nCurExp / curMaxExp;
            if (float.IsNaN(curExpPrecent))
            {
                curExpPrecent = 0;
            }

            if (!isPlay)
            {
                m_SliderBar.value = curExpPrecent;
                InitLabLv(curLv);
            }

            m_LabNum.text = StrDictionary.GetClientDictionaryString(30007046, nCurExp, curMaxExp);

            var visiable = curExpPrecent != 0;

            if (m_SliderEffectRoot.activeSelf != visiable)
            {
                m_SliderEffectRoot.SetActive(visiable);
            }
        }

    }

    /// <summary>
    /// The text is set only when the item row exists; the red point refresh runs either way, since
    /// the bag count also feeds it.
    /// </summary>
    private void InitLabRemNum()
    {
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(m_LvUpItemId);
        int nIteminBag = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_LvUpItemId);
        if (item != null && m_LabRemNum != null)
        {
            m_LabRemNum.text = StrDictionary.GetClientDictionaryString(173006, item.Name, nIteminBag);
        }

        UpdateRedPoint();
    }

    /// <summary>
    /// Recomputes m_maxLv on every call. At or past the max, the count labels and upgrade button
    /// are hidden and the bar pinned to 1; below it, all return.
    /// </summary>
    private void InitLabLv(int mlv)
    {

        m_LabLv.text = StrDictionary.GetClientDictionaryString(173014, mlv);

        int worldType = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcWGQiBaoId;

        var macWanGuConfig = FB_ActWanGuConfigProvider.Instance.GetDataById(worldType);
        if (macWanGuConfig == null)
        {
            return;
        }
        FB_ActWanGuPropLevelBase m_LvAwMaxConfig = FB_ActWanGuPropLevelBaseProvider.Instance.GetDataById(macWanGuConfig.PropRewardMaxId);
        if(m_LvAwMaxConfig == null)
        {
            return;
        }
        m_maxLv = m_LvAwMaxConfig.Level;

        if (mlv >= m_maxLv)
        {

            m_SprFullLv.enabled = true;
            m_LabNum.enabled = false;
            m_LabRemNum.enabled = false;
            m_SliderBar.value = 1;

            if (m_BtnDoOpt != null && m_BtnDoOpt.activeSelf == true)
            {
                m_BtnDoOpt.SetActive(false);
            }
        }
        else
        {
            m_SprFullLv.enabled = false;
            m_LabNum.enabled = true;
            m_LabRemNum.enabled = true;

            if (m_BtnDoOpt != null && m_BtnDoOpt.activeSelf == false)
            {
                m_BtnDoOpt.SetActive(true);
            }
        }

    }

    #endregion

    #region 设置滚动条

    /// <summary>
    /// Recycles rows, then walks the whole level table, skipping row 0 and rows for other
    /// activities. The reward column comes once from the first matching row's level-limit list and
    /// the world level. nCurMax becomes the table index i of the row whose Level equals
    /// GetAwScrollIndexLv's result; i counts skipped rows too.
    /// </summary>
    private void InitAwList(float offset)
    {
        NGUITools.HideChildren(m_GridLvAward, itemRoot01);

        GameObject childBaseGo;

        int nCurMax = m_maxLv;
        int worldType = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcWGQiBaoId;
        int curWorldLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurWorldLv;
        int curLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel;
        int lvScrollIndexLv = GetAwScrollIndexLv();
        List<FB_ActWanGuPropLevelBase> list = FB_ActWanGuPropLevelBaseProvider.Instance.ListData;
        FB_ActWanGuPropLevelBase baseData;

        int curIndex = -1;
        for (int i=0;i< list.Count;i++)
        {
            baseData = list[i];
            if (i == 0)
            {
                continue;
            }
            if (baseData == null)
            {
                continue;
            }
            if (baseData.ActWanGuId != worldType)
            {
                continue;
            }
            if (curIndex == -1)
            {
                curIndex = GetAwIndexByWorldLv(curWorldLv, FBTools.GetListInt(baseData.GetLevelLimitList, baseData.LevelLimitListLength));
            }
            childBaseGo = NGUITools.GetChild(m_GridLvAward.gameObject, itemRoot01, m_AcQbLvAwItem);
            CheckAndAddComp<AcQBLevelAwItem>(childBaseGo).Init(baseData, baseData.GetLevelRewardList(curIndex));


            if (lvScrollIndexLv == baseData.Level)
            {
                nCurMax = i;
            }
        }


        m_GridLvAward.Reposition();
        m_ScLLvAward.ResetPosition();


        var levelAwardList = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcQBLevelAwDataList;
        // Steps back one row and clamps to count minus 2; e.g. target index 6, 10 entries,
        // cellHeight 100, offset -115: 6 becomes 5, stays under 8, giving 5*100-115 = 385.
        if (nCurMax > 1)
        {
            nCurMax = nCurMax - 1;
        }
        if (levelAwardList != null)
        {
            nCurMax = nCurMax > levelAwardList.Count - 2 ? levelAwardList.Count - 2 : nCurMax;
        }
        

        UIManager.SetScrollViewOffset(m_ScLLvAward, nCurMax * m_GridLvAward.cellHeight + offset);
        int curWorldType = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcWGQiBaoId;

        var macWanGuConfig = FB_ActWanGuConfigProvider.Instance.GetDataById(curWorldType);
        if (macWanGuConfig == null)
        {
            return;
        }
        FB_ActWanGuPropLevelBase m_LvAwMaxConfig = FB_ActWanGuPropLevelBaseProvider.Instance.GetDataById(macWanGuConfig.PropRewardMaxId);
        // The pinned max-level entry uses the same reward column as the list rows.
        InitMaxAwInfo(m_LvAwMaxConfig, m_LvAwMaxConfig.GetLevelRewardList(curIndex));
    }

    /// <summary>
    /// Returns the lowest reached level whose reward is unclaimed (high tier if unlocked, else low
    /// tier); failing that, the lowest level not yet reached; -1 when the list has neither. Only
    /// Level % 1000 is compared, e.g. 1007 counts as 7. Example: current 7 with 3 and 5 unclaimed
    /// gives 3; all claimed with rows 8 and 9 gives 8.
    /// </summary>
    private int GetAwScrollIndexLv()
    {

        int minLevelCanGet = -1;
        int maxLevelCanGet = -1;
        int curLevel = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel;

        bool seniorOpened = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSeniorOpened;
        List<WanGuPropLevelData> levelAwardList = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcQBLevelAwDataList;

        for (int i = 0; i < levelAwardList.Count; i++)
        {
            var awardList = levelAwardList[i];
            if (awardList.Level % 1000 <= curLevel)
            {
                if (seniorOpened)
                {
                    if (awardList.HighRewardStatus == false)
                    {
                        if (minLevelCanGet == -1 || minLevelCanGet > awardList.Level % 1000)
                        {
                            minLevelCanGet = awardList.Level % 1000;
                        }
                    }
                }
                else
                {
                    if(awardList.LowRewardStatus == false)
                    {
                        if (minLevelCanGet == -1 || minLevelCanGet > awardList.Level % 1000)
                        {
                            minLevelCanGet = awardList.Level % 1000;
                        }
                    }
                }
            }
            else
            {
                if (maxLevelCanGet == -1 || maxLevelCanGet > awardList.Level % 1000)
                {
                    maxLevelCanGet = awardList.Level % 1000;
                }
            }
        }

        if (minLevelCanGet != -1)
        {
            return minLevelCanGet;
        }
        return maxLevelCanGet;
    }

    /// <summary>
    /// One minute is taken off the end so an end at midnight shows the previous day; e.g. an end at
    /// 00:00 on the 10th prints the 9th.
    /// </summary>
    private void InitTime()
    {
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;
        DateTime startTime = serverConfig.AcWGQiBaoStartTime;
        DateTime endTime = serverConfig.AcWGQiBaoEndTime;
        endTime = endTime.AddMinutes(-1);


        m_LabTime.text = StrDictionary.GetClientDictionaryString(
                                                                 173011,
                                                                 startTime.Year,
                                                                 startTime.Month,
                                                                 startTime.Day,
                                                                 endTime.Year,
                                                                 endTime.Month,
                                                                 endTime.Day);

    }

    /// <summary>
    /// The two objects are kept opposite: unlocked label on and lock effect off once opened.
    /// SetActive is called only on change.
    /// </summary>
    private void InitSeniorLockState()
    {
        var state = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsSeniorOpened;

        if (m_LabUnlocked.activeSelf != state)
        {
            m_LabUnlocked.SetActive(state);
        }

        if (m_Locked.activeSelf == state)
        {
            m_Locked.SetActive(!state);
        }


    }

    /// <summary>
    /// Scans from the end for the highest index whose threshold the world level meets, skipping -1
    /// entries; e.g. [0,50,80,-1] with world level 60 gives 1; none met gives 0.
    /// </summary>
    private int GetAwIndexByWorldLv(int curLv, List<int> lvs)
    {


        for (int i = lvs.Count - 1; i >= 0; i--)
        {
            if (curLv >= lvs[i] && lvs[i] != -1)
            {
                return i;
            }
        }
        return 0;
    }
    /// <summary>
    /// Reuses the fixed max-level entry instead of a pooled row and forces it visible before
    /// switching it to its max-level look.
    /// </summary>
    private void InitMaxAwInfo(FB_ActWanGuPropLevelBase mLvBase, int lvAwId)
    {
        var item = CheckAndAddComp<AcQBLevelAwItem>(m_AcQBLvAwItemMax);
        item.Init(mLvBase, lvAwId);

        if (!m_AcQBLvAwItemMax.activeSelf)
        {
            m_AcQBLvAwItemMax.SetActive(true);
        }

        item.SetaxAwItemMState();
    }

    #endregion

    #region 购买道具




    /// <summary>
    /// param is the box's checkbox state. With the shop notice flag set, the hint UI opens and no
    /// request is sent.
    /// </summary>
    private void DoOption(object param)
    {
        GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.IsCheckSelected = (bool)param;
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.ShopBuyNotice))
        {
            UIManager.ShowUI(UIInfo.ShopHintUI);
            return;
        }
        JudgeMoneyCost();
    }

    /// <summary>
    /// Nothing on the panel changes here; the refresh is done by UpdateAcQBPropExp when its event
    /// is raised.
    /// </summary>
    private void JudgeMoneyCost()
    {
        bool exItem = true;
        CG_UpdateWanGuPropExpHandler.Execute(exItem);

    }

    /// <summary>
    /// Same shop notice gate as DoOption; the 1 sent here comes back as the mType handled by
    /// UpdateAcQBPropReward.
    /// </summary>
    private void DoActiveSenior(object param)
    {
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.ShopBuyNotice))
        {
            UIManager.ShowUI(UIInfo.ShopHintUI);
            return;
        }

        CG_UpdateWanGuPropRewardHandler.Execute(1);
    }

    #endregion

    #region 更换模型

    /// <summary>
    /// Activity ids up to 100 use the sprite model and hide the texture, higher ids the reverse.
    /// isUp is set only from OnTweenSliderBarFinish, adding the level-up burst on the matching
    /// effect root.
    /// </summary>
    private void InitModel(int curLv, bool isUp = false )
    {

        if (GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.AcWGQiBaoId <= 100)
        {

            InitSprModel(curLv);
            if (m_SprModel.gameObject.activeSelf == false)
            {
                m_SprModel.gameObject.SetActive(true);
            }
            if (m_TexModel.gameObject.activeSelf == true)
            {
                m_TexModel.gameObject.SetActive(false);
            }
            if (isUp)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_07_DJTS", m_SprEffectRoot, groupName: "AcQBLevelUpEffect", sort: 2000);
            }
        }
        else
        {

            InitTexModel(curLv);
            if (m_TexModel.gameObject.activeSelf == false)
            {
                m_TexModel.gameObject.SetActive(true);
            }
            if (m_SprModel.gameObject.activeSelf == true)
            {
                m_SprModel.gameObject.SetActive(false);
            }
            if (isUp)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_07_DJTS", m_TexEffectRoot, groupName: "AcQBLevelUpEffect", sort: 2000);
            }
        }

    }

    /// <summary>
    /// The old band effect group is removed first so only one stays. Levels under 10 use model 1,
    /// under 20 model 2, the rest model 3, each five-level band with its own effect; e.g. level 12
    /// with title "abc" gives "abc_mod2".
    /// </summary>
    private void InitSprModel(int curLv)
    {
        EffectManager.Instance.RemoveByGroupName("AcQBLevelUpModelEffect");

        int curModelId = 3;
        if (curLv < 5)
        {
            curModelId = 1;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_02", m_SprEffectRoot, groupName: "AcQBLevelUpModelEffect");

        }
        else if (curLv < 10)
        {
            curModelId = 1;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_03", m_SprEffectRoot, groupName: "AcQBLevelUpModelEffect");
        }
        else if (curLv < 15)
        {
            curModelId = 2;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_04", m_SprEffectRoot, groupName: "AcQBLevelUpModelEffect");
        }
        else if (curLv < 20)
        {
            curModelId = 2;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_05", m_SprEffectRoot, groupName: "AcQBLevelUpModelEffect");
        }
        else
        {
            curModelId = 3;
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_WGQB_06", m_SprEffectRoot, groupName: "AcQBLevelUpModelEffect");
        }
        

        m_SprModel.spriteName = string.Format("{0}{1}{2}", m_SprTitleName, "_mod", curModelId);
        m_SprModel.MakePixelPerfect();
    }

    private void InitTexModel(int curLv)
    {

    }

    #endregion

    #region 倒计时

    /// <summary>
    /// The -1 guard stops repeated Init calls from stacking timers; the direct call fills the label
    /// before the first tick.
    /// </summary>
    private void InitRemainTime()
    {
        if (timerID < 0)
        {
            timerID = TimerManager.Inst.CreateTimer(0, 1, -1, false, UpdateTime);
        }

        UpdateTime(null);
    }

    /// <summary>
    /// CurServerTime is multiplied by 10000 into DateTime ticks (100 ns each), so it is read as
    /// milliseconds. The largest positive unit picks the format, e.g. 1 day 2 h 3 min 4 s prints
    /// all four; a negative Seconds shows the ended text and stops the timer.
    /// </summary>
    private void UpdateTime(object o)
    {
        TimeSpan span = GameManager.gameManager.ServerCfg.AcWGQiBaoEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);

        if (span.Days > 0)
        {
            m_LabRemain.text = span.Days.ToString() + Utils.Day + (span.Hours).ToString() + Utils.Hour + span.Minutes.ToString() + Utils.Minute + span.Seconds.ToString() + Utils.Second;
        }
        else if (span.Hours > 0)
        {
            m_LabRemain.text = span.Hours.ToString() + Utils.Hour + span.Minutes.ToString() + Utils.Minute + span.Seconds.ToString() + Utils.Second;
        }
        else if (span.Minutes > 0)
        {
            m_LabRemain.text = span.Minutes.ToString() + Utils.Minute + span.Seconds.ToString() + Utils.Second;
        }
        else if (span.Seconds >= 0)
        {
            m_LabRemain.text = span.Seconds.ToString() + Utils.Second;
        }
        else if (span.Seconds < 0)
        {
            m_LabRemain.text = StrDictionary.GetClientDictionaryString(1667049);
            TimerManager.Inst.RemoveTimer(timerID);
            timerID = -1;
        }
    }

    #endregion

    #region 滑动条动画
    /// <summary>
    /// m_CurSliderMaxExp is cleared first so the label stops tracking unless a tween starts.
    /// OldLevel -1 means no baseline. A level gap fills the bar to 1 with the current level's
    /// capacity; at equal levels it tweens only forward, e.g. value 0.2 with 60 of 120 exp goes 0.2
    /// to 0.5.
    /// </summary>
    private void PlaySliderBar()
    {
        m_CurSliderMaxExp = -1;
        int oldExp = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.OldExp;
        int oldLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.OldLevel;
        if (oldLv == -1)
        {
            return;
        }

        int curExp = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurExp;
        int curLv = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CurLevel;


        FB_ActWanGuPropLevelBase oldLvData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetTabActWanGuPropLevelBase(oldLv);
        FB_ActWanGuPropLevelBase curLvData = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetTabActWanGuPropLevelBase(curLv);

        if (oldLvData == null)
        {
            return;
        }
        m_TweenSliderBar.enabled = true;

        if (curLv - oldLv >= 1)
        {
            m_TweenSliderBar.from = m_SliderBar.value;
            m_TweenSliderBar.to = 1;
            m_TweenSliderBar.ResetToBeginning();
            m_TweenSliderBar.PlayForward();
            m_CurSliderMaxExp = curLvData.Exp;
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SetOldLvAndExp(true);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22023);
        }
        else if (curLv - oldLv == 0)
        {
            if (m_SliderBar.value < (float)curExp / curLvData.Exp)
            {
                m_TweenSliderBar.from = m_SliderBar.value;
                m_TweenSliderBar.to = (float)curExp / curLvData.Exp;
                m_TweenSliderBar.ResetToBeginning();
                m_TweenSliderBar.PlayForward();
                m_CurSliderMaxExp = curLvData.Exp;
                GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SetOldLvAndExp(true);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22023);
            }

        }
    }
    #endregion

    #region 暴击效果

    /// <summary>
    /// Starts the pop-up timer only when multipliers are queued and no timer is running; later
    /// calls just add to the queue it drains.
    /// </summary>
    private void UpdateCritical()
    {
        if (GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CriticalCount.Count <= 0)
        {
            return;
        }

        if (m_TimeIdCritical == -1)
            m_TimeIdCritical = CreateAndAddTimer(0, 0.3f, -1, false, ShowCritical);
    }

    /// <summary>
    /// Each tick shows the first queued value as sprite value plus "Rate" (2 gives "2Rate"), plays
    /// its tween and removes that entry, so the queue drains one per tick.
    /// </summary>
    private void ShowCritical(object obj)
    {
        int mIndex;
        Transform mGobj = GetCriticalTrans(out mIndex);
        if (mGobj == null)
        {
            return;
        }

        List<int> criticalList = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CriticalCount;
        if (criticalList.Count <= 0)
        {
            TimerManager.Inst.RemoveTimer(m_TimeIdCritical);
            m_TimeIdCritical = -1;
            return;
        }
        UISprite mImg = mGobj.GetComponent<UISprite>();
        UIPlayTween mPt = mGobj.GetComponent<UIPlayTween>();
        TweenPosition mTp = mGobj.GetComponent<TweenPosition>();

        UIManager.SetSprite(mImg, criticalList[0] + "Rate");

        if (mGobj.gameObject.activeSelf == false)
        {
            mGobj.gameObject.SetActive(true);
        }

        if (mPt != null)
        {
            mPt.Play(true);
            mPt.onFinished.Add(new EventDelegate(OnTweenPositionCriticalFinish, mGobj.gameObject));
        }


        GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CriticalCount.RemoveAt(0);
    }

    /// <summary>
    /// Reuses the first inactive child; otherwise clones m_CriticalItem under the root, with mIndex
    /// as the child count before the clone. The clone is deactivated so ShowCritical's activation
    /// restarts its tween.
    /// </summary>
    private Transform GetCriticalTrans(out int mIndex)
    {
        mIndex = -1;

        if (GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.CriticalCount.Count <= 0)
        {
            return null;
        }

        if (m_CriticalRoot == null)
        {
            return null;
        }

        Transform child;
        for (int i = 0; i < m_CriticalRootTr.childCount; i++)
        {
            child = m_CriticalRootTr.GetChild(i);
            if (child != null && !child.gameObject.activeSelf)
            {
                mIndex = i;
                return child;
            }
        }
        mIndex = m_CriticalRootTr.childCount;
        child = NGUITools.GetChild(m_CriticalRoot.gameObject, itemRoot01, m_CriticalItem).transform;
        if (child.gameObject.activeSelf)
        {
            child.gameObject.SetActive(false);
        }
        return child;

    }

    /// <summary>
    /// Hiding the pop-up when its tween ends makes it free for GetCriticalTrans to reuse.
    /// </summary>
    private void OnTweenPositionCriticalFinish(GameObject m_Go)
    {
        if (m_Go != null)
        {
            if (m_Go.activeSelf)
            {
                m_Go.SetActive(false);
            }
        }
    }


    #endregion

}
