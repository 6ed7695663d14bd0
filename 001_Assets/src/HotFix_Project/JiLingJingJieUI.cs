/*
 * Shows the player's JingJie level from JiLingData, with the attributes and item costs for the
 * next level, and sends the level-up request to the server. Awake sizes the arrays, binds widgets
 * by enum index from the attribute list, fills the display once, and registers for the level-up
 * success event. On success, OnLevelUpSuccess redraws the icons and title, plays effects, and then
 * recomputes the cost. UpdateAttr sets the two sufficiency flags and m_lastHaveCount1; the click
 * handler and FireEffect read them later. Level 0 has no record of its own, so rows for id 1 are
 * used wherever a current record is needed.
 */
using System;
using Shark;
using System.Collections.Generic;
using System.Text;
using Games.Item;
using UnityEngine;

public class JiLingJingJieUI : ComponentBase
{
    /// <summary>
    /// Level icons in level order; icon i stands for level i + 1, so the first Level entries are
    /// lit.
    /// </summary>
    private GameObject[] m_Icons;
  
    private UIItemCtrl m_ItemCtrl;

    private UIItemCtrl m_ItemCtrl2;

    private JiLingData JiLingData => GameManager.gameManager.PlayerDataPool.JiLingData;

    private GameObject m_Quality;

    private GameObject m_ItemTitle;

    private GameObject m_CostGo;

    private GameObject m_MaxGo;

    private GameObject m_RedPoint;

    private GameObject m_RealityMoneyGo;

    private UILabel m_lblLevel;

    private UILabel m_lblMoney1;

    private UILabel m_lblMoney2;

    private UILabel m_lblCurLevel;

    private UILabel m_lblNextLevel;

    private UILabel[] m_lblCurAttr;

    private UILabel[] m_lblNextAttr;

    private UILabel[] m_lblAttrName;

    /// <summary>
    /// Set by UpdateAttr and read by OnLevelUpBtnClick; InitAttr starts both at true, and the
    /// UpdateAttr paths that return before the cost section leave them unchanged.
    /// </summary>
    private bool m_IsCostEnough;
    /// <summary>
    /// True when the backpack holds enough of the current record's RealityItemID to cover the
    /// shortfall of the first cost item.
    /// </summary>
    private bool m_IsBenTiCostEnough;
    
    private GameObject[] m_AttrEffectPoints;

    private GameObject[] m_Arrows;

    private GameObject m_BigEffect;

    private string BIG_EFFECT_NAME;

    private string EFFECT_NAME_HENGXIAN;
    
    private string EFFECT_ITEM_USE;

    /// <summary>
    /// Count of the first cost item as seen by the last UpdateAttr. OnLevelUpSuccess calls
    /// FireEffect before UpdateAttr, so FireEffect still sees the count from before the level-up.
    /// </summary>
    private int m_lastHaveCount1;

    /// <summary>
    /// Must run before InitInspector, which fills these arrays by their lengths; the sizes must
    /// match the consecutive index ranges in the widget lists.
    /// </summary>
    private void InitAttr()
    {
        m_Icons = new GameObject[12];
        m_lblCurAttr = new UILabel[3];
        m_lblNextAttr = new UILabel[3];
        m_lblAttrName = new UILabel[3];
        m_AttrEffectPoints = new GameObject[4];
        m_Arrows = new GameObject[4];

        m_IsCostEnough = true;
        m_IsBenTiCostEnough = true;

        BIG_EFFECT_NAME = "WS_UI_ZC_zfshengji_01_tip";
        EFFECT_NAME_HENGXIAN = "WS_UI_shuxingtisheng_01_tip";
        EFFECT_ITEM_USE = "WS_UI_djshiyong_01_Tip";
    }

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> gameObjectList = attrList.m_lstGameObj;
        List<UILabel> lblList = attrList.m_lstLabel;
        List<UIButton> btnList = attrList.m_lstUIButton;
        List<UISprite> spList = attrList.m_lstSprite;

        // The first 12 entries of the game-object list are taken directly as the icons, so the
        // prefab must put them first and in level order.
        for (int i = 0; i < m_Icons.Length; i++)
        {
            m_Icons[i] = gameObjectList[i];
        }
        
        // Slot for the first cost item; m_ItemCtrl2 below holds the substitute item shown when the
        // first one falls short.
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObjectList[(int) (JiLingJingJieUIIndex.Index_Cost)], true);

        m_ItemCtrl2 = CheckAndAddComp<UIItemCtrl>(gameObjectList[(int) (JiLingJingJieUIIndex.Index_Cost2)], true);

        m_title = CheckAndAddComp<UICommonTitle>(gameObjectList[(int) (JiLingJingJieUIIndex.Index_Title)], true);
        m_title.Init(613, true, false, MONEYTYPE.MT_ZHUANZHI,
        MONEYTYPE.MT_BIND_YUANBAO, MONEYTYPE.MT_YUANBAO, MONEYTYPE.MT_INVALID);

        m_CostGo = gameObjectList[(int) (JiLingJingJieUIIndex.Index_CostGo)];

        m_MaxGo = gameObjectList[(int) (JiLingJingJieUIIndex.Index_MaxGo)];

        m_RedPoint = gameObjectList[(int) (JiLingJingJieUIIndex.Index_RedPoint)];

        m_RealityMoneyGo = gameObjectList[(int) (JiLingJingJieUIIndex.Index_RealityMoneyGo)];

        for (int i = 0; i < m_AttrEffectPoints.Length; i++)
        {
            // Effect points and arrows are read as consecutive entries starting at their "1" enum
            // value, so those list entries must stay adjacent.
            m_AttrEffectPoints[i] = gameObjectList[(int) (JiLingJingJieUIIndex.Index_AttrEffectPoint1) + i];
        }
        for (int i = 0; i < m_Arrows.Length; i++)
        {
            m_Arrows[i] = gameObjectList[(int) (JiLingJingJieUIIndex.Index_Arrow1) + i];
        }
        
        m_BigEffect = gameObjectList[(int)(JiLingJingJieUIIndex.Index_BigEffect)];
        
        m_lblLevel = lblList[(int) (JiLingJingJieUIIndex.Index_Level)];

        m_lblMoney1 = lblList[(int) (JiLingJingJieUIIndex.Index_Money1)];

        m_lblMoney2 = lblList[(int) (JiLingJingJieUIIndex.Index_Money2)];

        m_lblCurLevel = lblList[(int) (JiLingJingJieUIIndex.Index_CurLevel)];

        m_lblNextLevel = lblList[(int) (JiLingJingJieUIIndex.Index_NextLevel)];

        for (int i = 0; i < m_lblCurAttr.Length; i++)
        {
            m_lblCurAttr[i] = lblList[(int) (JiLingJingJieUIIndex.Index_CurAttr1) + i];
        }

        for (int i = 0; i < m_lblNextAttr.Length; i++)
        {
            m_lblNextAttr[i] = lblList[(int) (JiLingJingJieUIIndex.Index_NextAttr1) + i];
        }

        for (int i = 0; i < m_lblAttrName.Length; i++)
        {
            m_lblAttrName[i] = lblList[(int) (JiLingJingJieUIIndex.Index_AttrName1) + i];
        }
        
        //按钮事件
        btnList[(int) JiLingJingJieUIIndex.LevelUpButton].onClick.Add(new EventDelegate(OnLevelUpBtnClick));
    }

    private int m_BitNum;
    private UICommonTitle m_title;

    /// <summary>
    /// The order matters. m_BitNum must be set before Init reaches UpdateAttr, and InitAttr must
    /// allocate the arrays before InitInspector fills them. OnEnable is called by hand so the
    /// success listener is registered from the start.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(15002);
        InitAttr();
        InitInspector();
        Init();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingJingJieLevelUpSuccess, OnLevelUpSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingJingJieLevelUpSuccess, OnLevelUpSuccess);
        // Clears every effect FireEffect created, because they all share this group name.
        EffectManager.Instance.RemoveByGroupName("uieffect_jilingjingjie");
    }

    private void Init()
    {
        UpdateLevelIcon();
        UpdateLevelLabel();
        UpdateAttr();
    }
    
    private void UpdateLevelIcon()
    {
        // A level of 0 looks up id 1 only to check that the table has data; all icons are then
        // hidden.
        var prdict = FB_JiLingJingJieProvider.Instance.GetDataById(JiLingData.JingJieLevel == 0 ? 1 : JiLingData.JingJieLevel);
        if (prdict == null)
        {
            return;
        }

        if (JiLingData.JingJieLevel == 0)
        {
            for (int i = 0; i < m_Icons.Length; i++)
            {
                m_Icons[i].gameObject.SetActive(false);
            }

            return;
        }

        // Example: Level 5 gives index 4, so icons 0–4 are shown and 5–11 hidden. A level past 12
        // returns early and leaves the icons as they were.
        int index = prdict.Level - 1;
        if (index < 0 || index >= m_Icons.Length)
        {
            return;
        }
        
        for (int i = 0; i < m_Icons.Length; i++)
        {
            if (i <= index)
            {
                m_Icons[i].gameObject.SetActive(true);
            }
            else
            {
                m_Icons[i].gameObject.SetActive(false);
            }
            
        }
    }

    private void UpdateLevelLabel()
    {
        var prdict = FB_JiLingJingJieProvider.Instance.GetDataById(JiLingData.JingJieLevel == 0 ? 1 : JiLingData.JingJieLevel);
        if (prdict == null)
        {
            return;
        }

        UIManager.SetLabel(m_lblLevel, prdict.Info);
    }

    /// <summary>
    /// Called after the server has raised JingJieLevel. It looks up the new level directly, with no
    /// 0→1 mapping, and plays nothing if that id has no record.
    /// </summary>
    private void FireEffect()
    {
        Int32 curLevelId1 = JiLingData.JingJieLevel;
        FB_JiLingJingJie fb_jilingjingjie_cur = FB_JiLingJingJieProvider.Instance.GetDataById(curLevelId1);
        if (fb_jilingjingjie_cur == null)
        {
            return;
        }
        
        //播放回升相关的特效
        StringBuilder builder = MyStrBuilder.Get();
        builder.Append("WSUIeffect/");
        builder.Append(EFFECT_ITEM_USE);
        var clipPath = builder.ToString();
        MyStrBuilder.Recycle(builder);
        
        // An active substitute row means the last cost check found the first item short, so both
        // slots were shown. The first slot only gets the effect if the player owned some of that
        // item.
        if (m_RealityMoneyGo.activeSelf)
        {
            if (m_lastHaveCount1 > 0)
            {
                EffectManager.Instance.CreateEffect(clipPath, m_ItemCtrl.gameObject, -1, "uieffect_jilingjingjie");
            }
            EffectManager.Instance.CreateEffect(clipPath, m_ItemCtrl2.gameObject, -1, "uieffect_jilingjingjie");
        }
        else
        {
            EffectManager.Instance.CreateEffect(clipPath, m_ItemCtrl.gameObject, -1, "uieffect_jilingjingjie");
        }
        
        
        //播放上面大的特效
        builder = MyStrBuilder.Get();
        builder.Append("WSUIeffect/");
        builder.Append(BIG_EFFECT_NAME);
        clipPath = builder.ToString();
        MyStrBuilder.Recycle(builder);
        
        EffectManager.Instance.CreateEffect(clipPath, m_BigEffect, -1, "uieffect_jilingjingjie");
        
        //播放属性加号的特效
        builder = MyStrBuilder.Get();
        builder.Append("WSUIeffect/");
        builder.Append(EFFECT_NAME_HENGXIAN);
        clipPath = builder.ToString();
        MyStrBuilder.Recycle(builder);
        
        for (int i = 0; i < m_AttrEffectPoints.Length; i++)
        {
            // These calls pass 0 as the third argument, while the other effects pass -1.
            EffectManager.Instance.CreateEffect(clipPath, m_AttrEffectPoints[i], 0, "uieffect_jilingjingjie");
        }
    }
    /// <summary>
    /// Fills the level, attribute and cost widgets and picks one of three layouts: max level (no
    /// next record), level 0, or a normal level with increments.
    /// </summary>
    private void UpdateAttr()
    {
        Int32 curLevelId = JiLingData.JingJieLevel == 0 ? 1 : JiLingData.JingJieLevel;

        FB_JiLingJingJie fb_jilingjingjie_cur = FB_JiLingJingJieProvider.Instance.GetDataById(curLevelId);
        if (fb_jilingjingjie_cur == null)
        {
            return;
        }
        
        // This is JingJieLevel + 1, not curLevelId + 1, so at level 0 both the current and the
        // next record are id 1.
        Int32 nextLevelId = JiLingData.JingJieLevel + 1;
        
        FB_JiLingJingJie fb_jilingjingjie_next = FB_JiLingJingJieProvider.Instance.GetDataById(nextLevelId);
        // A missing next record is treated as max level.
        if (fb_jilingjingjie_next == null)
        {//满级界面
            UIManager.SetLabel(m_lblCurLevel, fb_jilingjingjie_cur.Info);
            // Only this max-level path moves the current-level and attribute labels; once at max
            // there is no next record, so the layout stays this way.
            m_lblCurLevel.transform.localPosition = new Vector3(60f, 0f, 0f);
            m_lblNextLevel.gameObject.SetActive(false);
            // The loop indexes the 3-element label arrays, so an attribute list longer than 3
            // would throw. Entries with a negative id are skipped and keep their earlier text.
            for (int i = 0; i < fb_jilingjingjie_cur.AttrIDListLength; i++)
            {
                Int32 attrId = fb_jilingjingjie_cur.GetAttrIDList(i);
                Int32 attrValue = fb_jilingjingjie_cur.GetAttrValueList(i);
                if (attrId >= 0)
                {
                    UIManager.SetLabel(m_lblAttrName[i], 
                        StrDictionary.GetClientDictionaryString(attrId) + ":");
                    UIManager.SetLabel(m_lblCurAttr[i],
                        attrValue.ToString());
                    m_lblNextAttr[i].gameObject.SetActive(false);
                    m_lblCurAttr[i].transform.localPosition = new Vector3(60f, 0f, 0f);
                }
            }
            for (int i = 0; i < m_Arrows.Length; i++)
            {
                m_Arrows[i].SetActive(false);
            }
            
            m_CostGo.SetActive(false);
            m_MaxGo.SetActive(true);
            m_RedPoint.SetActive(false);
           
            return;
        }
        
        // The cost of reaching the next level comes from the next record, while the substitute
        // item id comes from the current record. The early returns below leave the cost panel and
        // the flags as they were.
        var nextItemId = fb_jilingjingjie_next.ItemID;
        var needItenCount = fb_jilingjingjie_next.ItemCount;

        if (nextItemId < 0 || needItenCount <= 0)
        {
            return;
        }
        var realityItemId = fb_jilingjingjie_cur.RealityItemID;
        
        if (realityItemId < 0)
        {
            return;
        }

        m_CostGo.SetActive(true);
        m_MaxGo.SetActive(false);

        
        //第一个消耗
        CItem item = new CItem();
        item.ItemId = nextItemId;
        m_ItemCtrl.ChangeItem(item, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        // The first item is counted through JiLingData, and the substitute through the main
        // backpack.
        int haveCount = JiLingData.GetCountInFenShenBag(nextItemId);

        m_lastHaveCount1 = haveCount;
        
        // Example: need 10 and have 3, so needCount is 7. The first label gets the shortfall
        // colour "3/10", and the substitute must cover 7. A backpack with 5 shows "5/7" and clears
        // m_IsBenTiCostEnough; a backpack with 8 shows "8/7" in the sufficient colour.
        int needCount = needItenCount - haveCount;

        if (needCount > 0)
        {//消耗不足，扣除替代道具
            m_IsCostEnough = false;
            // The red point only shows when the first item alone covers the cost.
            m_RedPoint.SetActive(false);
            CItem item2 = new CItem();
            item2.ItemId = realityItemId;
            m_ItemCtrl2.ChangeItem(item2, m_BitNum);
            m_ItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();

            m_RealityMoneyGo.SetActive(true);
            
            // NGUI colour markup: the first tag colour is used for amounts that fall short, and
            // the other for the total.
            UIManager.SetLabel(m_lblMoney1, string.Format("[FF5D6B]{0}[-][FBFFFF]/{1}[-]", haveCount, needItenCount));
            int realityItemBagHaveCount =
                GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(realityItemId);
            if (realityItemBagHaveCount < needCount)
            {
                m_IsBenTiCostEnough = false;
                UIManager.SetLabel(m_lblMoney2, string.Format("[FF5D6B]{0}[-][FBFFFF]/{1}[-]", realityItemBagHaveCount, needCount));
            }
            else
            {
                m_IsBenTiCostEnough = true;
                UIManager.SetLabel(m_lblMoney2, string.Format("[5FFFB9]{0}[-][FBFFFF]/{1}[-]", realityItemBagHaveCount, needCount));
            }
        }
        else
        {
            m_IsCostEnough = true;
            m_RealityMoneyGo.SetActive(false);
            
            UIManager.SetLabel(m_lblMoney1, string.Format("[5FFFB9]{0}[-][FBFFFF]/{1}[-]", haveCount, needItenCount));
            //在这里是显示第一个消耗的图标，道具足够
            m_RedPoint.SetActive(true);
        }
        

        // Level 0 shows only the attributes of record 1, with no increments, next-level label or
        // arrows.
        if (JiLingData.JingJieLevel == 0)
        {
            UIManager.SetLabel(m_lblCurLevel, fb_jilingjingjie_cur.Info);
            m_lblNextLevel.gameObject.SetActive(false);
            for (int i = 0; i < fb_jilingjingjie_cur.AttrIDListLength; i++)
            {
                Int32 attrId = fb_jilingjingjie_cur.GetAttrIDList(i);
                Int32 attrValue = fb_jilingjingjie_cur.GetAttrValueList(i);
                if (attrId >= 0)
                {
                    UIManager.SetLabel(m_lblAttrName[i],
                        StrDictionary.GetClientDictionaryString(attrId) + ":");
                    UIManager.SetLabel(m_lblCurAttr[i],
                        attrValue.ToString());
                    m_lblNextAttr[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < m_Arrows.Length; i++)
            {
                m_Arrows[i].SetActive(false);
            }

            return;
        }
        else
        {

            UIManager.SetLabel(m_lblCurLevel, fb_jilingjingjie_cur.Info);
            UIManager.SetLabel(m_lblNextLevel, fb_jilingjingjie_next.Info);
            m_lblNextLevel.gameObject.SetActive(true);

            for (int i = 0; i < fb_jilingjingjie_cur.AttrIDListLength; i++)
            {
                Int32 curAttrId = fb_jilingjingjie_cur.GetAttrIDList(i);
                Int32 curAttrValue = fb_jilingjingjie_cur.GetAttrValueList(i);
                Int32 nextAttrId = fb_jilingjingjie_next.GetAttrIDList(i);
                Int32 nextAttrValue = fb_jilingjingjie_next.GetAttrValueList(i);
                // Current and next attributes are paired by position, and the increment is next
                // minus current. Example: current 100, next 150 shows "+50". The next record's
                // list must be at least as long as the current one's.
                if (curAttrId >= 0 && nextAttrId >= 0)
                {
                    UIManager.SetLabel(m_lblAttrName[i],
                        StrDictionary.GetClientDictionaryString(curAttrId) + ":");
                    UIManager.SetLabel(m_lblCurAttr[i],
                        curAttrValue.ToString());
                    UIManager.SetLabel(m_lblNextAttr[i],
                        "+" + (nextAttrValue - curAttrValue) + "");
                    m_lblNextAttr[i].gameObject.SetActive(true);
                }
            }

            for (int i = 0; i < m_Arrows.Length; i++)
            {
                if (!m_Arrows[i].activeSelf)
                {
                    m_Arrows[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// FireEffect runs before UpdateAttr so that it sees the cost state that was just paid, not the
    /// cost of the following level.
    /// </summary>
    void OnLevelUpSuccess()
    {
        UpdateLevelIcon();
        UpdateLevelLabel();
        FireEffect();
        UpdateAttr();
    }

    /// <summary>
    /// Uses the flags from the last UpdateAttr. If the first item is enough, the request is sent.
    /// If the substitute is also short, a tip is shown and nothing is sent. If confirmation was
    /// turned off earlier, the request is sent. Otherwise a confirm box opens whose OK calls
    /// SetIsJingJieEnough.
    /// </summary>
    void OnLevelUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        bool isCheck = GameManager.gameManager.PlayerDataPool.JilLingJingJieLevelUpIsCheck;
        if (m_IsCostEnough)
        {
            SendJingJieMessage();
            return;
        }

        if (!m_IsBenTiCostEnough)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(30050100));
            return;
        }

        if (isCheck)
        {
            SendJingJieMessage();
            return;
        }

        string content = StrDictionary.GetClientDictionaryString(30050200);
        string checkText = StrDictionary.GetClientDictionaryString(11415);
        // The checkbox text and SetIsJingJieEnough as the OK callback let the player skip this box
        // on later clicks.
        MessageBoxLogic.OpenOptionOkCancelBox(content, null, new MessageBoxLogic.OnOKClickParam(SetIsJingJieEnough), null, checkText,
            NGUIText.Alignment.Center, -1, -1, StrDictionary.GetClientDictionaryString(2010013),
            StrDictionary.GetClientDictionaryString(2010014), false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    /// <summary>
    /// A non-null argument is converted with Convert.ToBoolean and stored. A true value makes later
    /// clicks with a shortfall send at once; the request is sent either way.
    /// </summary>
    void SetIsJingJieEnough(object vObj)
    {
        if (vObj != null)
        {
            var isCheck = Convert.ToBoolean(vObj);

            GameManager.gameManager.PlayerDataPool.JilLingJingJieLevelUpIsCheck = isCheck;
        }
        
        SendJingJieMessage();
    }

    void SendJingJieMessage()
    {
        // The message carries no fields; the level-up request is only this message.
        CG_JiLingJingJieLevelUp networkMessage = new CG_JiLingJingJieLevelUp();
        NetworkSystem.Instance.SendMessage(networkMessage);
    }
}
