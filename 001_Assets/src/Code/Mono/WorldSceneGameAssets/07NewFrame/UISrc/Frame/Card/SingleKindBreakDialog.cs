/*
 * Dialog that lets the player pick how many copies of one card to break down, then sends the break
 * request. Init loads the card's name, quality frame, owned count and 3D model, then sets
 * CurrentValue to 1. Every later change of the amount goes through the CurrentValue setter, which
 * clamps it and refreshes the score and amount labels. That includes the plus, minus and max
 * buttons, held presses and the on-screen keypad. Keypad digits arrive through events registered
 * in OnEnable and removed in OnDisable, and m_numInput holds the digits typed so far.
 */
using UnityEngine;
using GameTable;
using Shark;
using Games.Item;
using Games;
using GUIStateMachine;
using Games.GlobeDefine;
using Games.GameSurface;
using Games.UI;
using System.Text;

/// <summary>
/// 卡片分解Dialog
/// </summary>
public class SingleKindBreakDialog : ComponentBase
{

    #region ui components

    public UILabel m_numLable;//数量
    public GameObject m_minusBtn;//减
    public GameObject m_keyBoardConter;//键盘父物体
    public GameObject m_plusBtn;//加
    public UILabel m_cardNameLabel;//卡片名字
    public UISprite m_cardFrame;//卡片框
    public UITexture m_cardTex;//卡片图片
    public UILabel m_cardNumLabel;//卡片数量
    public UILabel m_scoreLabel;//分解值
    public GameObject m_keyBoardPrfb;//键盘

    /// <summary>
    /// Digits typed on the keypad since the last submit or reset. Null means no entry is in
    /// progress, and appending a digit to a null string gives just that digit.
    /// </summary>
    private string m_numInput;//数字输入
    private ShopKeyBoardUI m_keyBoard;
    private CardGameData.eCardQuanlity m_quanlity;//物品品质
    private BoxCollider m_keyBoardBoxCollider;//键盘

    public CardsExpandPanel m_parentPanel;//父物体

    // 当前值
    private int m_currentValue;
    /// <summary>
    /// The setter clamps to at least 1 first and then to at most MaxValue, so a MaxValue of 0
    /// stores 0. Going over the limit also shows tip 11330: setting 7 with MaxValue 5 stores 5. The
    /// score label shows the dictionary text followed by DecomposeId times the amount; DecomposeId
    /// 20 and amount 3 give 60. The card row is looked up by m_cardId, so CardId must be set before
    /// this setter runs.
    /// </summary>
    public int CurrentValue
    {
        get
        {
            return m_currentValue;
        }
        set
        {
            m_currentValue = value;
            if (m_currentValue < 1) m_currentValue = 1;
            if (m_currentValue > MaxValue)
            {
                m_currentValue = MaxValue;
                MessageTipManager.ShowTips(11330);
            }
            
                FB_CardBase vCardBase = FB_CardBaseProvider.Instance.GetDataById(m_cardId);
                var cStatic = new StringBuilder();
                cStatic.Append(StrDictionary.GetClientDictionaryString(1667008)).Append(vCardBase.DecomposeId * m_currentValue);
                m_scoreLabel.text = cStatic.ToString();
                cStatic.Remove(0, cStatic.Length);
                cStatic.Append(m_currentValue);
                m_numLable.text = cStatic.ToString();
        }
    }

    //最大值
    private int m_maxValue;
    public int MaxValue
    {
        get
        {
            return m_maxValue;
        }
        set
        {
            m_maxValue = value;
        }
    }

    // 教据ID
    private int m_cardId;
    public int CardId
    {
        get
        {
            return m_cardId;
        }
        set
        {
            m_cardId = value;
        }
    }
    public CardGameData.eCardQuanlity Quanlity
    {
        get
        {
            return m_quanlity;
        }
        set
        {
            m_quanlity = value;
        }
    }
    private UIModel m_cardModel;//卡片3d模型
    private CardGameData m_cardGameData;//卡牌数据

    #endregion
    #region Function Methods
    //初始化
    public override void Awake()
    {
        // The card data is cached first because Init later reads the owned count and quality from
        // it.
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        SetAttributes();
        // Called here after the controls are bound, so m_numLable already exists when its click
        // listener is attached.
        OnEnable();
    }

    //控件初始化
    void SetAttributes()
    {
        // Controls come from the attribute list by position. Slots 0 to 9 match the public fields
        // in order, 10 to 12 are the max, close and confirm buttons, and 13 hosts the 3D model.
        AttributeList vAttributeList = GetAttrList();
        m_numLable = vAttributeList.m_lstGameObj[0].GetComponent<UILabel>();
        m_minusBtn = vAttributeList.m_lstGameObj[1];
        m_keyBoardConter = vAttributeList.m_lstGameObj[2];
        m_plusBtn = vAttributeList.m_lstGameObj[3];
        m_cardNameLabel = vAttributeList.m_lstGameObj[4].GetComponent<UILabel>();
        m_cardFrame = vAttributeList.m_lstGameObj[5].GetComponent<UISprite>();
        m_cardTex = vAttributeList.m_lstGameObj[6].GetComponent<UITexture>();
        m_cardNumLabel = vAttributeList.m_lstGameObj[7].GetComponent<UILabel>();
        m_scoreLabel = vAttributeList.m_lstGameObj[8].GetComponent<UILabel>();
        m_keyBoardPrfb = vAttributeList.m_lstGameObj[9];
        m_cardModel = CheckAndAddComp<UIModel>(vAttributeList.m_lstGameObj[13], true);

        vAttributeList.m_lstGameObj[10].GetComponent<UIButton>().onClick.Add(new EventDelegate(MaxBtnOnclick));
        vAttributeList.m_lstGameObj[11].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        vAttributeList.m_lstGameObj[12].GetComponent<UIButton>().onClick.Add(new EventDelegate(ConfirmBreakBtnOnClick));

        //减号控件初始化
        RepeatPressEventTrigger trigger = CheckAndAddComp<RepeatPressEventTrigger>(m_minusBtn, true);
        // Minus and plus each change the amount once on click and again on every repeat from the
        // held-press trigger. The trigger's pointer down and up are fed from the NGUI press and
        // release events.
        trigger.onPress.AddListener(MinusBtnOnPress);
        UIEventTrigger uiEventTrigger = m_minusBtn.GetComponent<UIEventTrigger>();
        uiEventTrigger.onPress.Add(new EventDelegate(trigger.OnPointerDown));
        uiEventTrigger.onRelease.Add(new EventDelegate(trigger.OnPointerUp));
        m_minusBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(MinusBtnOnClick));

        //加号控件初始化
        trigger = CheckAndAddComp<RepeatPressEventTrigger>(m_plusBtn, true);
        trigger.onPress.AddListener(PlusBtnOnPress);
        uiEventTrigger = m_plusBtn.GetComponent<UIEventTrigger>();
        uiEventTrigger.onPress.Add(new EventDelegate(trigger.OnPointerDown));
        uiEventTrigger.onRelease.Add(new EventDelegate(trigger.OnPointerUp));
        m_plusBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(PlusBtnOnClick));
    }
    public void Init(CardsExpandPanel cardGamePanel, CardTableItem vCti)
    {
        // CardId is assigned first because the CurrentValue setter at the end looks the card up by
        // it; the owned count becomes the upper limit.
        CardId = vCti.lci.Id;
        MaxValue = m_cardGameData.GetCardCount(vCti.lci.Id);
        Quanlity = vCti.lci.Quanlity;
        var qualityIndex = (int)m_cardGameData.GetCardQuality(CardId);
        m_parentPanel = cardGamePanel;
        Shark.FB_ChapterCardBase vCardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(vCti.lci.Id);
        m_cardNameLabel.text = vCardBase.CardName;

        int count = m_cardGameData.GetCardCount(vCti.lci.Id);
        var cStatic = MyStrBuilder.Get();
        cStatic.Append("X");
        cStatic.Append(count);
        string str = cStatic.ToString();
        MyStrBuilder.Recycle(cStatic);
        m_cardNumLabel.text = str;
        // The frame is found again by child path, replacing the sprite bound from slot 5. Its
        // sprite name is picked by using the card's quality index into the shared name table.
        m_cardFrame = this.gameObject.transform.Find("Card/QuanlityFrame").GetComponent<UISprite>();
        m_cardFrame.spriteName = CardGameData.m_cardItemQualityResName[qualityIndex];
        Shark.FB_CharModel vModel = FB_CharModelProvider.Instance.GetDataById(vCardBase.UIModelID);
        // The model is shown only when a model row exists for the card's UIModelID.
        if (vModel != null)
        {
            m_cardModel.ShowUIModel(vModel.ResPath, vCardBase.UIModelID);
        }
        // Setting 1 last refreshes both labels for the newly loaded card.
        CurrentValue = 1;
    }
    public void MinusBtnOnClick()
    {
        CurrentValue--;
    }
    public void PlusBtnOnClick()
    {
        CurrentValue++;
    }
    /// <summary>
    /// 最大按钮
    /// </summary>
    public void MaxBtnOnclick()
    {
        // When the amount is already at the limit, the setter's over-limit tip is shown instead.
        if(CurrentValue!=MaxValue)
        {
            CurrentValue = MaxValue;
        }
        else
        {
            MessageTipManager.ShowTips(11330);
        }
    }
    public void MinusBtnOnPress()
    {
        CurrentValue--;
    }
    public void PlusBtnOnPress()
    {
        CurrentValue++;
    }
    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIAnimationUtil.CommonCloseUI(this.gameObject, OnCloseFinished);
    }
    /// <summary>
    /// Runs when the close animation completes: it drops the texture reference and hides the
    /// dialog.
    /// </summary>
    void OnCloseFinished()
    {
        m_cardTex.mainTexture=null;
        if (this.gameObject.activeSelf)
            this.gameObject.SetActive(false);
    }
    public void ConfirmBreakBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // The dialog starts closing before the request is sent. The message carries one card id
        // and its amount in parallel lists, with the compound flag off.
        CloseBtnOnClick();
        CG_Card_Break_Ask vCardBreakAsk = new CG_Card_Break_Ask();
        vCardBreakAsk.isCardCompound = false;
        vCardBreakAsk.cardsId.Add(CardId);
        vCardBreakAsk.cardsAmount.Add(CurrentValue);
        NetworkSystem.Instance.SendMessage(vCardBreakAsk);
    }
    public void InputOnChange()
    {
    }
    public void OnClickChangeLabel(GameObject vGo1)
    {
        // On first use, the keypad is instantiated from the prefab under its container with a
        // fixed position and collider center. Later clicks reactivate that same instance.
        if (m_keyBoard == null)
        {
            GameObject vGo = NGUITools.AddChild(m_keyBoardConter, m_keyBoardPrfb,false);
            m_keyBoard = CheckAndAddComp<ShopKeyBoardUI>(vGo,true);
            m_keyBoard.keyBoardType = EKeyBoardType.Type_ChangeToMoney;
            vGo.transform.localPosition = new Vector3(100f, 230f, 0f);

            Transform vCoinCount = vGo.transform.Find("SpriteBg");
            if (vCoinCount != null)
            {
                m_keyBoardBoxCollider = vCoinCount.GetComponent<BoxCollider>();
                if (m_keyBoardBoxCollider != null)
                {
                    m_keyBoardBoxCollider.center = new Vector3(386, -84, 0f);
                }
            }
        }
        else
        {
            if (!m_keyBoard.gameObject.activeSelf)
            {
                m_keyBoard.gameObject.SetActive(true);
            }
        }
    }
    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
    {
        // Keypad events are shared, so each handler ignores any other keyboard type.
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney) return;
        // The digit is appended to the typed text and parsed, then the text is reset to the
        // clamped value. With MaxValue 15, typing 1 then 2 gives 12; typing 3 next gives 123,
        // which is clamped to 15, so the text becomes 15.
        int cValue = int.Parse(m_numInput + clickedKeyNum);
        CurrentValue = cValue;
        m_numInput = CurrentValue.ToString();
    }

    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney) return;
        if (m_keyBoard != null && m_keyBoard.gameObject.activeSelf)
        {
            m_keyBoard.gameObject.SetActive(false);
        }
        // Clearing the typed text makes the next digit start a new number.
        m_numInput = null;
    }

    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney) return;
        // Backspace drops the last digit of the shown amount by integer division, so 123 becomes
        // 12. A single digit such as 7 becomes 0, which resets the amount to 1 and clears the
        // typed text.
        int retValue = int.Parse(m_numLable.text) / 10;
        if (retValue == 0)
        {
            CurrentValue = 1;
            m_numInput = null;
        }
        else
        {
            CurrentValue = retValue;
        }
        // The typed text is resynced only while an entry is in progress, so a null stays null.
        if (m_numInput != null)
        {
            m_numInput = CurrentValue.ToString();
        }
    }
    #endregion

    public override void OnEnable()
    {
        // Tapping the amount label opens the keypad.
        UIEventListener.Get(this.m_numLable.gameObject).onClick = OnClickChangeLabel;
        CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }

    public override void OnDestroy()
    {
        // The keypad event handlers are removed on destroy as well as on disable.
        OnDisable();
    }
}
