/*
 * Drives one card cell in a card table and its part in choosing cards to break down. Awake caches
 * the player's CardGameData and wires children from the attribute list. Pressing the cell acts as
 * a plus button and the minus child as a minus button, each through a RepeatPressEventTrigger fed
 * by NGUI press and release events. Init binds a ListCardInfo and fills count, name, quality,
 * masks, break state and model. Later plus and minus steps change BreakCount by one through its
 * clamping setter, which refreshes the overlay and fires Event_UpdateBreakInfoByBatchBreakOpr with
 * +1 or -1. Because BreakCount and IsAboutToBreaking read through lci, Init must run before any
 * press reaches them.
 */
using UnityEngine;
using Shark;
using System.Text;
using LuaInterface;
using hotfix.FB;

public class CardTableItem : ComponentBase
{
    //gameobejct
    public GameObject m_mask;
    public GameObject m_wholeMask;
    public GameObject m_breakableFrame;
    public GameObject m_minusBtn;
    public UILabel m_breakNumLabel;
    public GameObject m_countMask;//卡牌数量为0时的灰色遮罩
    public GameObject m_effectPoint;
    private UIModel m_cardModel;
    public GameObject m_TreasureHuntBg;

    //data
    public ListCardInfo lci { get; set; }
    CardGameData m_cardGameData;
    /// <summary>
    /// Becomes true in PlusBtnOnPress and false in PlusBtnOnRelease.
    /// </summary>
    bool isPressPlus = false;

    public override void Awake()
    {
        // Cached once and then used for every count, quality and level lookup in this cell.
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;

        SetAttributes();
        // Registers the Event_CardItemInfoUpdate listener.
        OnEnable();
    }

    /// <summary>
    /// 加载并设置该实例所有组件属性
    /// </summary>
    private void SetAttributes()
    {
        // The attribute list is positional, so each index here must match the order of objects set
        // on the prefab.
        AttributeList attrs = GetAttrList();
        this.m_mask = attrs.m_lstGameObj[0];
        this.m_breakableFrame = attrs.m_lstGameObj[2];
        this.m_minusBtn = attrs.m_lstGameObj[3];
        this.m_breakNumLabel = attrs.m_lstGameObj[4].GetComponent<UILabel>();
        this.m_countMask = attrs.m_lstGameObj[5];
        this.m_effectPoint = attrs.m_lstGameObj[6];

        CheckAndAddComp<CardDetailInfoPanel>(attrs.m_lstGameObj[8]);

        m_cardModel = CheckAndAddComp<UIModel>(attrs.m_lstGameObj[9]);
        this.m_TreasureHuntBg = attrs.m_lstGameObj[10];

        //按住功能，只有在该物体上按下才触发事件
        RepeatPressEventTrigger press = CheckAndAddComp<RepeatPressEventTrigger>(gameObject); 
        press.onPress.AddListener(this.PlusBtnOnPress);
        press.onRelease.AddListener(this.PlusBtnOnRelease);
        //释放事件触发器,解决拖拽过程中，press事件在不脱离gameObject区域的情况下无法终止的问题。
        //同时减号无问题，由于gameObject通过add事件消除，所以这里使用get
        UIEventTrigger plus = gameObject.GetComponent<UIEventTrigger>();
        plus.onPress.Add(new EventDelegate(press.OnPointerDown));
        plus.onRelease.Add(new EventDelegate(press.OnPointerUp));

        // The variable is reused for the minus button's own trigger. A held press runs
        // MinusBtnOnPress, while a plain click runs MinusBtnOnClick through the UIButton.
        press = CheckAndAddComp<RepeatPressEventTrigger>(m_minusBtn);
        press.onPress.AddListener(this.MinusBtnOnPress);
        m_minusBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.MinusBtnOnClick));
        UIEventTrigger minus = m_minusBtn.GetComponent<UIEventTrigger>();
        minus.onPress.Add(new EventDelegate(press.OnPointerDown));
        minus.onRelease.Add(new EventDelegate(press.OnPointerUp));
    }

    /// <summary>
    /// 设置参数
    /// </summary>
    /// <param name="lci">卡牌信息</param>
    /// <param name="NotShowCount">是否不显示数量遮罩</param>
    public void Init(ListCardInfo lci, bool NotShowCount = false)
    {
        // Re-enables the five named children and the collider, in case this cell was earlier
        // hidden with InitNullItem(true).
        InitNullItem(false);
        this.lci = lci;
        // Back-link so the data entry can reach the cell that shows it.
        this.lci.cti = this;

        int count = m_cardGameData.GetCardCount(lci.Id);
        // Count is stored before BreakCount is reassigned below, so the setter clamps against the
        // current count.
        this.lci.Count = count;
        SetCardLabelCount(count);

        FB_ChapterCardBase chapterCardBaseItem = FB_ChapterCardBaseProvider.Instance.GetDataById(lci.Id);
        // Without a chapter-card row only the count is updated; name, quality, masks, break state
        // and model keep their previous state.
        if(chapterCardBaseItem == null)
        {
            return;
        }
        SetCardLabelName(chapterCardBaseItem.CardName, lci.Id);
        SetQualityFrame(m_cardGameData.GetCardQuality(lci.Id));
        if(NotShowCount)
        {
            this.ShowNoneCountCardMask(false);
        }
        else
        {
            // The grey mask follows the card level, not the count: level 0 shows it and level 1 or
            // more hides it.
            this.ShowNoneCountCardMask(m_cardGameData.GetCardLevel(lci.Id) <= 0);
        }
        
        EnableBreakState(lci.IsAboutToBreaking);
        // Passing the stored value back through the setter clamps it and refreshes the overlay;
        // for example, a stored 5 with Count 3 becomes 3.
        BreakCount = lci.BreakCount;

        FB_CharModel charModelItem = FB_CharModelProvider.Instance.GetDataById(chapterCardBaseItem.UIModelID);
        if (charModelItem != null)
        {
            m_cardModel.gameObject.name = chapterCardBaseItem.UIModelID.ToString();
            m_cardModel.ShowUIModel(charModelItem.ResPath, chapterCardBaseItem.UIModelID);
        }

        EffectManager.Instance.RemoveByGroupName("BG_UI_kapai_fenjie_01");
    }

    //初始化时，将那些什么东西都没有的个体隐藏，比如256的那些古怪的空白卡牌
    public void InitNullItem(bool isNull, int index = 0)
    {
        // For an empty slot, every child is hidden and the collider is disabled, so the cell
        // cannot be pressed.
        if (isNull)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            return;
        }
        // Children are looked up by name, so the prefab must contain objects with exactly these
        // names.
        transform.Find("QuanlityFrame").gameObject.SetActive(!isNull);
        transform.Find("CountMask").gameObject.SetActive(!isNull);
        transform.Find("NameLabel").gameObject.SetActive(!isNull);
        transform.Find("NumLabel").gameObject.SetActive(!isNull);
        transform.Find("EffectPoint").gameObject.SetActive(!isNull);
        GetComponent<BoxCollider>().enabled = !isNull;
    }

    /// <summary>
    /// 更新卡牌信息
    /// </summary>
    /// <param name="cardId"></param> 
    public void UpdateCardInfo(int cardId)
    {
        // Only the cell whose card matches the event id refreshes itself, but every cell that
        // receives the event fires the cache update below.
        if (lci != null && lci.Id == cardId)
        {
            int count = m_cardGameData.GetCardCount(cardId);
            SetCardLabelCount(count);
            // The no-card mask is refreshed only while UIManager.GetUIByUIInfo(515) returns null.
            if (UIManager.GetUIByUIInfo(515) == null)
            {
                ShowNoneCountCardMask(m_cardGameData.GetCardLevel(lci.Id) <= 0);
            }
        }
        CEventManager.Instance.FireEvent(EEventType.Event_AllCardsCacheUpdate);
    }

    /// <summary>
    /// 设置卡牌数量
    /// </summary>
    /// <param name="value">数量</param>
    public void SetCardLabelCount(int value)
    {
        if (transform != null)
        {
            // Builds "X" followed by the count, for example 3 gives "X3"; the pooled builder goes
            // back to the pool once the string is taken.
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("X");
            sb.Append(value);
            string strValue = sb.ToString();
            MyStrBuilder.Recycle(sb);
            transform.Find("NumLabel").GetComponent<UILabel>().text = strValue;
        }
    }
    //遗迹寻宝中，需要sprite上再加一个字
    public void ShowTreasureHuntBg(bool isActive)
    {
        m_TreasureHuntBg.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// 设置卡牌名字
    /// </summary>
    /// <param name="value">名字</param>
    /// <param name="cardId">ID</param>
    private void SetCardLabelName(string value, int cardId)
    {
        var trans = transform.Find("NameLabel");
        UILabel label = trans.GetComponent<UILabel>();
        label.text = value;
        UIManager.SetCardUILabelColorByQuality(label, (int)m_cardGameData.GetCardQuality(cardId));
    }

    /// <summary>
    /// 无卡片时显示的遮罩
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowNoneCountCardMask(bool isShow)
    {
        if(m_countMask != null && m_countMask.activeSelf!=isShow)
        {
            m_countMask.SetActive(isShow);   
        }
    }

    /// <summary>
    /// 设置卡牌品质
    /// </summary>
    /// <param name="quality">品质</param>
    public void SetQualityFrame(CardGameData.eCardQuanlity quality)
    {
       // The quality enum value is used as an index into the resource-name array, so it must lie
       // within that array.
       transform.Find("QuanlityFrame").GetComponent<UISprite>().spriteName = CardGameData.m_cardItemQualityResName[(int)quality];
    }
   
    /// <summary>
    /// 可分解的连续加减的部分，仅用于可分解卡牌
    /// </summary>
    public int BreakCount
    {
        get { return lci.BreakCount; }
        // Clamps the value into [0, Count] before showing it: with Count 4, setting 5 stores 4 and
        // setting -1 stores 0.
        set 
        {
            lci.BreakCount = value;
            if (lci.BreakCount > lci.Count)
            {
                lci.BreakCount = lci.Count;
            }
            if (lci.BreakCount < 0)
            {
                lci.BreakCount = 0;
            }
            //通过当前分解数量判断是否显示分解的标识
            if (lci.BreakCount > 0)
            {
                if (!m_mask.activeSelf)
                {
                    m_mask.SetActive(true);
                }
                UISprite temp = m_mask.GetComponent<UISprite>();
                temp.alpha = 0.5f;
                if (!m_minusBtn.activeSelf)
                {
                    m_minusBtn.SetActive(true);
                }
                if (!this.m_breakNumLabel.gameObject.activeSelf)
                {
                    this.m_breakNumLabel.gameObject.SetActive(true);
                }
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("-");
                sb.Append(lci.BreakCount);
                string result = sb.ToString();
                MyStrBuilder.Recycle(sb);
                this.m_breakNumLabel.text = result;
            }
            else
            {
                if (m_mask.activeSelf)
                {
                    m_mask.SetActive(false);
                }
                if (m_minusBtn.activeSelf)
                {
                    m_minusBtn.SetActive(false);
                }
                // At zero, the minus trigger's press is ended so a held minus stops once nothing
                // is left to remove.
                RepeatPressEventTrigger mPress = CheckAndAddComp<RepeatPressEventTrigger>(m_minusBtn);
                mPress.OnPointerExit();
                if (this.m_breakNumLabel.gameObject.activeSelf)
                {
                    m_breakNumLabel.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 是否即将被分解及当前是否被使用遮罩表现
    /// </summary>
    public bool IsAboutToBreaking
    {
        get { return lci.IsAboutToBreaking; }
        set { lci.IsAboutToBreaking = value; }
    }
    public void EnableBreakState(bool enable)
    {
        if(transform.Find("BreakableFrame").gameObject)
        {
            transform.Find("BreakableFrame").gameObject.SetActive(enable);   
        }

        // Stored on lci; PlusBtnOnPress only adds to BreakCount while this is true.
        IsAboutToBreaking = enable;
    }

    /// <summary>
    /// 减号点击监听 每次减少一个 如果按住连续减少见MinusBtnOnPress()
    /// </summary>
    public void MinusBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        if (BreakCount > 0)
        {
            // The event fires only when the setter actually lowered the value.
            int temp = BreakCount;
            BreakCount--;
            if (BreakCount < temp)//通知可分解列表需更新选中数量状态
            {
                //传递是否为减按钮事件，如果大于0，为加按钮
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateBreakInfoByBatchBreakOpr, lci.Id, -1);
            }
        }
    }
    public void PlusBtnOnPress()
    {
        isPressPlus = true;
        // With Count 2 and BreakCount already 2, a press is clamped back to 2, so no event fires.
        if (IsAboutToBreaking)
        {
            int temp = BreakCount;
            BreakCount++;
            if (BreakCount > temp)//通知可分解列表需更新选中数量状态
            {
                //传递是否为减按钮事件，如果大于0，为加按钮
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateBreakInfoByBatchBreakOpr, lci.Id, 1);
            }
        }
    }
    public void PlusBtnOnRelease()
    {
        isPressPlus = false;
    }
    /// <summary>
    /// Same step as MinusBtnOnClick, but without the sound; this is the path used while the minus
    /// button is held.
    /// </summary>
    public void MinusBtnOnPress()
    {
        if (BreakCount > 0)
        {
            int temp = BreakCount;
            BreakCount--;
            if (BreakCount < temp)//通知可分解列表需更新选中数量状态
            {
                //传递是否为减按钮事件，如果大于0，为加按钮
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateBreakInfoByBatchBreakOpr, lci.Id, -1);
            }
        }
    }

    /// <summary>
    /// 拖拽时 让长按停掉
    /// </summary>
    public void DragStart()
    {
        // Ends any running press on the minus trigger. A plus press on the cell ends through the
        // forwarded release instead.
        RepeatPressEventTrigger mPress = CheckAndAddComp<RepeatPressEventTrigger>(m_minusBtn);
        mPress.OnPointerExit();
    }
    
    public void DragMove()
    {
        RepeatPressEventTrigger mPress = CheckAndAddComp<RepeatPressEventTrigger>(m_minusBtn);
        mPress.OnPointerExit();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_CardItemInfoUpdate, UpdateCardInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_CardItemInfoUpdate, UpdateCardInfo);
    }

    public override void OnDestroy()
    {
        // Unregisters the listener and drops the card data.
        OnDisable();
        lci = null;
    }
}
