/*
 * Drives one row of the achievement detail list. Awake binds the prefab's child objects by index
 * and measures the shared expanded and collapsed heights. Init fills the static parts from an
 * FB_AchievementBase record and resets buttons and markers, and assigning SMDData then applies the
 * player's progress and status. Selected expands or collapses the row's bottom section and resizes
 * its collider, the draw button sends an award request after a backpack space check, and the share
 * button forwards to a callback given to Init. Init must run before SMDData is set, because the
 * progress and button logic read the stored record.
 */
using Games.GlobeDefine;
using Games.Item;
using GameMessageHandler;
using Shark;
using System;
using System.Text;
using UnityEngine;

public class AchvDetailTableItem : ComponentBase
{
    //component
    private UISprite m_unselectedBg;
    private UISprite m_selectedBg;
    private UISprite m_bottomBg;

    private UISprite m_achvIcon;
    private UILabel m_achvNameLabel;
    private UILabel m_achvContentLabel;
    private UISprite m_accomplishSign;//已完成标示
    private UIItemCtrl m_rewardItemCtrl_1;
    private UIItemCtrl m_rewardItemCtrl_2;
    private UILabel m_achvPointLabel;
    private GameObject m_drawBtn;

    //cache item格子数量设置
    private int m_achvDetailTabelItemBitNum = 1048575;
    //cache 特效名称
    private string EFFECT_NAME_REDRAW = "WS_UI_anniutishi_01_small";
    
    public GameObject m_shareBtn;
    //界面高度
    private static float EXPAND_HEIGHT;
    private static float SHRINK_HEIGHT;
    
    /// <summary>
    /// Bottom background height plus 4, public for code outside this row; within the code here it
    /// is only assigned.
    /// </summary>
    public static float HEIGHT_DIFF;
    //下面一部分
    private GameObject m_bottomContainer;
    private UISlider m_progressBar;
    private UILabel m_progressValueLabel;
    private UILabel m_progressTotalValueLabel;
    private UISprite m_progressBarSprite;
    private UILabel m_timeLabel;
    private UILabel m_progressTitleLabel;
    private GameObject m_timeContainer;

    private GameObject m_effectPoint;

    /// <summary>
    /// Selected changes its center and size so the clickable area follows the expanded or collapsed
    /// layout.
    /// </summary>
    private BoxCollider m_collider;
    public FB_AchievementBase m_ab;
    //分享按钮的点击事件
    private UIEventListener.VoidDelegate m_shareBtnOnClick;

    // cache fields
    private SMDAchievementUnitData m_data;

    private GameObject m_notdrawBtn;

    public override void Awake()
    {
        this.SetAttributes();
        m_achvDetailTabelItemBitNum = Utils.GetBitNumOfItemShowTypeList(2103);//四行
        // Example: a selected background 100 high and a bottom background 80 high give
        // EXPAND_HEIGHT 188, HEIGHT_DIFF 84 and SHRINK_HEIGHT 100.
        EXPAND_HEIGHT = this.m_selectedBg.height + this.m_bottomBg.height + 8;
        HEIGHT_DIFF = this.m_bottomBg.height + 4;
        SHRINK_HEIGHT = this.m_selectedBg.height;
    }

    public SMDAchievementUnitData SMDData
    {
        get
        {
            return this.m_data;
        }
        set
        {
            this.m_data = value;
            // Progress is applied first; SetProgress reads m_ab, so Init must already have stored
            // the achievement record.
            SetProgress(this.m_data.Progress);
            // Statuses compare as integers, so finished and every status numbered above it show
            // the date, the completed sign and the selected background.
            if (this.m_data.Status >= (int)ACHV_STATUS.STATUS_FINISH)
            {
                SetAchvedDate(this.m_data.AchieveTime);
                ShowAccomplishSign(true);
                this.m_selectedBg.gameObject.SetActive(true);
                this.m_unselectedBg.gameObject.SetActive(false);
                this.m_progressTitleLabel.text = StrDictionary.GetClientDictionaryString(2010241);
            }
            else
            {
                this.m_progressTitleLabel.text = StrDictionary.GetClientDictionaryString(2010242);
                this.m_selectedBg.gameObject.SetActive(false);
                this.m_unselectedBg.gameObject.SetActive(true);
            }
            // Without a record no action button is shown. When the first bonus id resolves to a
            // common item, not-yet-drawn shows the draw button and drawn shows share; when it does
            // not resolve, both of those statuses show only share.
            if (m_ab != null)
            {
                if (FB_CommonItemProvider.Instance.GetDataById(m_ab.GetBonusIDList(0)) != null)
                {
                    if (this.m_data.Status == (int)ACHV_STATUS.STATUS_NOT_DRAW)
                    {
                        ShowDrawBtn();
                    }
                    else if (this.m_data.Status == (int)ACHV_STATUS.STATUS_DRAW)
                    {
                        ShowShareBtn();
                    }
                    else
                    {
                        HideAllBtns();
                    }
                }
                else
                {
                    if (this.m_data.Status == (int)ACHV_STATUS.STATUS_NOT_DRAW || this.m_data.Status == (int)ACHV_STATUS.STATUS_DRAW)
                    {
                        ShowShareBtn();
                    }
                    else
                    {
                        HideAllBtns();
                    }
                }
            }
            else
            {
                HideAllBtns();
            }

            // Visible only while the achievement is still in progress, independent of the branches
            // above.
            m_notdrawBtn.SetActive(this.m_data.Status == (int)ACHV_STATUS.STATUS_ING);
        }
    }

    private int m_index;
    public int Index
    {
        get
        {
            return m_index;
        }
        set
        {
            this.m_index = value;
        }
    }

    public void ShowDrawBtn()
    {
        this.m_drawBtn.SetActive(true);
        this.m_effectPoint.SetActive(true);
        // effectCreateMark lets effect creation run at most once per row object, and the child
        // count check skips it if the effect point already holds an object, so later calls only
        // toggle visibility.
        if (!effectCreateMark)
        {
            effectCreateMark = true;
            StringBuilder effectpath = new StringBuilder();
            effectpath.Append("WSUIeffect/");
            effectpath.Append(EFFECT_NAME_REDRAW);
            if (this.m_effectPoint.transform.childCount <= 0)
            {
                EffectManager.Instance.CreateEffect(effectpath.ToString(), this.m_effectPoint.gameObject, 0, EFFECT_NAME_REDRAW);
            }
        }
        this.m_shareBtn.SetActive(false);
    }

    //设置进度条
    public void SetProgress(long progress)
    {
        // Clamps progress into 0..GoalNum before computing the bar fraction. If GoalNum is 0,
        // progress becomes 0 and 0 * 1f / 0 is NaN, which the check below turns into an empty bar.
        if (progress < 0)
        {
            progress = 0;            
        }
        if(progress > m_ab.GoalNum)
        {
            progress = m_ab.GoalNum;
        }

        // Example: progress 30 with GoalNum 120 gives a bar value of 0.25.
        float value = progress * 1f / m_ab.GoalNum;
        if(float.IsNaN(value))
        {
            value = 0;
        }
        this.m_progressBar.value = value;

        // Pooled builders from MyStrBuilder; each is turned into a string before it is recycled,
        // so the labels never hold a pooled buffer.
        System.Text.StringBuilder progressStr = MyStrBuilder.Get();//cache 
        System.Text.StringBuilder progressTotalStr = MyStrBuilder.Get();

        // A completed goal uses the same color tag on both labels; otherwise the current value and
        // the total get different tags. The value label ends with the slash, so the two labels
        // read together as value/total.
        if (progress == m_ab.GoalNum)
        {
            progressStr.Append("[5FFFB9FF]");
            progressStr.Append(progress);
            progressStr.Append("/");
            progressTotalStr.Append("[5FFFB9FF]");
            progressTotalStr.Append(m_ab.GoalNum);
        }
        else
        {
            progressStr.Append("[FBFFFFFF]");
            progressStr.Append(progress);
            progressStr.Append("/");
            progressTotalStr.Append("[B8D7FFFF]");
            progressTotalStr.Append(m_ab.GoalNum);
        }
        string theProgressStr = progressStr.ToString();
        MyStrBuilder.Recycle(progressStr);
        this.m_progressValueLabel.text = theProgressStr;
        string theTotalStr = progressTotalStr.ToString();
        MyStrBuilder.Recycle(progressTotalStr);
        this.m_progressTotalValueLabel.text = theTotalStr;

    }

    public void SetAchvedDate(long time)//获得成就时间
    {
        // time is taken as milliseconds and multiplied into ticks counted from DateTime.MinValue;
        // the result is formatted with the format string from dictionary entry 2003018.
        DateTime dtEndTime = new DateTime(time * TimeSpan.TicksPerMillisecond);
        this.m_timeContainer.SetActive(true);
        this.m_timeLabel.text = dtEndTime.ToString(StrDictionary.GetClientDictionaryString(2003018));
    }

    public void ShowShareBtn()
    {
        this.m_drawBtn.SetActive(false);
        this.m_effectPoint.SetActive(false);
        this.m_shareBtn.SetActive(true);
    }

    private bool m_selected;
    /// <summary>
    /// Shows or hides the bottom section and resizes the collider: selected uses EXPAND_HEIGHT with
    /// center y -36, unselected uses SHRINK_HEIGHT with center y 0. The collider's x values are
    /// kept and z is set to 0.
    /// </summary>
    public bool Selected
    {
        get { return m_selected; }
        set
        {
            this.m_selected = value;
            this.m_bottomContainer.SetActive(value);

            float height;
            float y;
            if (value)
            {
                height = EXPAND_HEIGHT; 
                y = -36;
            }
            else
            {
                height = SHRINK_HEIGHT;
                y = 0;    
            }

            this.m_bottomBg.gameObject.SetActive(value);
            m_collider.center = new Vector3(m_collider.center.x, y, 0);
            m_collider.size = new Vector3(m_collider.size.x, height, 0);
        }
    }
    /// <summary>
    /// Set by ShowDrawBtn after the first effect creation attempt; Init does not reset it.
    /// </summary>
    private bool effectCreateMark = false;
    public void ShowAccomplishSign(bool isShow)
    {
        this.m_accomplishSign.gameObject.SetActive(isShow);
    }

    public void DrawBtnOnClick()
    {
        int temBonusCount = 0;
        // Counts bonus entries that are bound goods items with an id other than -1 and whose id
        // divided by 10000000 is neither 14 nor 13; that count is the number of free backpack
        // slots required. Example: id 120000005 gives 12 and is counted, 140000005 gives 14 and is
        // not.
        for (int i = 0, n = m_ab.BonusIDListLength; i < n; i++)
        {
            if (m_ab.GetBonusTypeList(i) == EAchievementBonusType.AchievementBonusType_BindGoodsItem && m_ab.GetBonusIDList(i) != -1)
            {
                int itemType = m_ab.GetBonusIDList(i) / 10000000;
                {
                    if (itemType != 14 && itemType != 13)
                    {
                        temBonusCount++;
                    }
                }
            }
        }
        // The space check applies only when one of the first two bonuses is a bound goods item and
        // neither of those two ids gives 14 or 13. It reads entries 0 and 1 directly, so the
        // record is expected to have at least two bonus slots. With 2 counted bonuses and 1 free
        // slot, tip 1512 is shown and no request is sent.
        if (m_ab.GetBonusTypeList(0) == EAchievementBonusType.AchievementBonusType_BindGoodsItem || m_ab.GetBonusTypeList(1) == EAchievementBonusType.AchievementBonusType_BindGoodsItem)
        {
            int itemType = m_ab.GetBonusIDList(0) / 10000000;
            int itemType1 = m_ab.GetBonusIDList(1) / 10000000;

            if (itemType != 14 && itemType != 13 && itemType1 != 14 && itemType1 != 13 && GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < temBonusCount)
            {
                MessageTipManager.ShowTips(1512);
                return;
            }
        }
        // The request carries only the achievement id; the row's status changes when new SMDData
        // is assigned.
        CG_RequestAchievementAward ml = new CG_RequestAchievementAward();
        ml.Id = m_ab.ID;
        NetworkSystem.Instance.SendMessage(ml);
    }

    public void ShareBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(ESoundList.SoundButton, 1);
        // The callback comes from Init's optional argument and receives this row's GameObject.
        if (this.m_shareBtnOnClick != null)
        {
            this.m_shareBtnOnClick(this.gameObject);
        }
    }

    public void Init(int index, FB_AchievementBase ab, UIEventListener.VoidDelegate wholeOnClick, UIEventListener.VoidDelegate shareBtnOnClick = null)
    {
        // A null record leaves the row untouched, including any record stored earlier.
        if (ab == null) return;
        this.m_selected = false;
        this.Index = index;
        this.m_ab = ab;

        this.m_achvNameLabel.text = ab.Name;

        this.m_achvContentLabel.text = StrDictionary.GetClientDictionaryString(ab.StrDictID);//cache string

        // Assignment replaces any earlier click handler on the row, so calling Init again on a
        // reused row does not stack handlers.
        UIEventListener.Get(this.gameObject).onClick = wholeOnClick;

        // Going through the property rather than the field collapses the bottom section and
        // shrinks the collider.
        this.Selected = false;

        UIManager.SetSprite(this.m_achvIcon, ab.Icon);

        // Each reward slot is shown only when its bonus id resolves to a common item record; the
        // bind flag follows whether that bonus is a bound goods item.
        if (FB_CommonItemProvider.Instance.GetDataById(ab.GetBonusIDList(0)) != null) 
        {
            CItem bonusItem = new CItem();
            bonusItem.ItemId = ab.GetBonusIDList(0);
            bonusItem.ItemCount = ab.GetBonusNumList(0);
            if(m_ab.GetBonusTypeList(0) == EAchievementBonusType.AchievementBonusType_BindGoodsItem)
            {
                bonusItem.BindFlag = true;
            }
            else
            {
                bonusItem.BindFlag = false;
            }
            this.m_rewardItemCtrl_1.SetQualityScale(0.7f);
            this.m_rewardItemCtrl_1.ChangeItem(bonusItem, m_achvDetailTabelItemBitNum);
            this.m_rewardItemCtrl_1.SetBtnOnClickNoneBtnAndNoneGetPath();
            this.m_rewardItemCtrl_1.m_ItemCount.text = Utils.GetBigValueString(bonusItem.ItemCount);
            this.m_rewardItemCtrl_1.SetShowGetWay(false);
            this.m_rewardItemCtrl_1.gameObject.SetActive(true);
        }
        else
        {
            this.m_rewardItemCtrl_1.gameObject.SetActive(false);
        }

        if (FB_CommonItemProvider.Instance.GetDataById(ab.GetBonusIDList(1)) != null) 
        {
            CItem bonusItem = new CItem();
            bonusItem.ItemId = ab.GetBonusIDList(1);
            bonusItem.ItemCount = ab.GetBonusNumList(1);
            if (m_ab.GetBonusTypeList(1) == EAchievementBonusType.AchievementBonusType_BindGoodsItem)
            {
                bonusItem.BindFlag = true;
            }
            else
            {
                bonusItem.BindFlag = false;
            }
            this.m_rewardItemCtrl_2.SetQualityScale(0.7f);
            this.m_rewardItemCtrl_2.ChangeItem(bonusItem, m_achvDetailTabelItemBitNum);
            this.m_rewardItemCtrl_2.SetBtnOnClickNoneBtnAndNoneGetPath();
            this.m_rewardItemCtrl_2.SetShowGetWay(false);
            this.m_rewardItemCtrl_2.gameObject.SetActive(true);
            this.m_rewardItemCtrl_2.m_ItemCount.text = Utils.GetBigValueString(bonusItem.ItemCount);
        }
        else
        {
            this.m_rewardItemCtrl_2.gameObject.SetActive(false);
        }

        this.m_achvPointLabel.text = "" + ab.AchievementPoint;
        this.m_shareBtnOnClick = shareBtnOnClick;

        // Clears status visuals left from earlier use; assigning SMDData afterwards turns on the
        // parts that match the current status.
        HideAllBtns();
        this.ShowAccomplishSign(false);
        this.m_timeContainer.SetActive(false);
        this.m_bottomBg.gameObject.SetActive(false);
    }
    //cache 初始化隐藏所有按钮
    private void HideAllBtns()
    {
        this.m_shareBtn.gameObject.SetActive(false);
        this.m_drawBtn.gameObject.SetActive(false);
    }
    private void SetAttributes()
    {
        AttributeList attrList = this.GetAttrList();
        // Indices must match the order of objects in the prefab's attribute list; shifting one
        // entry rebinds every later field.
        this.m_unselectedBg = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        this.m_selectedBg = attrList.m_lstGameObj[1].GetComponent<UISprite>();
        this.m_bottomBg = attrList.m_lstGameObj[2].GetComponent<UISprite>();

        this.m_achvIcon = attrList.m_lstGameObj[3].GetComponent<UISprite>();
        this.m_achvNameLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        this.m_achvContentLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        this.m_accomplishSign = attrList.m_lstGameObj[6].GetComponent<UISprite>();
        this.m_rewardItemCtrl_1 = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[7]);
        this.m_rewardItemCtrl_2 = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[8]);
        this.m_achvPointLabel = attrList.m_lstGameObj[9].GetComponent<UILabel>();
        //操作按鈕
        this.m_drawBtn = attrList.m_lstGameObj[10];
        
        this.m_shareBtn = attrList.m_lstGameObj[11];

        this.m_bottomContainer = attrList.m_lstGameObj[12];
        this.m_progressBar = attrList.m_lstGameObj[13].GetComponent<UISlider>();
        this.m_progressValueLabel = attrList.m_lstGameObj[14].GetComponent<UILabel>();
        this.m_progressBarSprite = attrList.m_lstGameObj[15].GetComponent<UISprite>();
        this.m_timeLabel = attrList.m_lstGameObj[16].GetComponent<UILabel>();
        this.m_timeContainer = attrList.m_lstGameObj[17];

        this.m_effectPoint = attrList.m_lstGameObj[18];

        this.m_collider = attrList.m_lstGameObj[19].GetComponent<BoxCollider>();

        this.m_notdrawBtn = attrList.m_lstGameObj[20];

        this.m_progressTotalValueLabel = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        this.m_progressTitleLabel = attrList.m_lstGameObj[22].GetComponent<UILabel>();


        // Handlers are added rather than assigned, so calling SetAttributes a second time would
        // register each handler twice.
        this.m_drawBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.DrawBtnOnClick));
        this.m_shareBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.ShareBtnOnClick));//分享
    }
}
