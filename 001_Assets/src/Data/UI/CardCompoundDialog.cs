/*
 * Lets the player choose how many copies of one card to make with card score, then sends the
 * request. Init must run first: it loads the card record that the cost label reads, the owned
 * score and the upper bound. Every way of changing the amount goes through the CurrentValue
 * setter: plus and minus clicks or holds, the max button and the on-screen keypad. That setter
 * clamps the value, recomputes ScoreConsume and so recolours the cost label. Confirm closes the
 * dialog, checks the card cap and the score, then sends CG_Card_Break_Ask flagged as a compound.
 */
using System.Collections.Generic;
using System.Text;
using Common;
using Games.GlobeDefine;
using ResData;
using Shark;
using UnityEngine;
public class CardCompoundDialog : ComponentBase
{
	public UILabel m_numLable;

	public GameObject m_minusBtn;

	public GameObject m_keyBoardConter;

	public GameObject m_plusBtn;

	public GameObject m_keyBoardPrfb;

	public UILabel m_scoreConsumeLabel;

	public UILabel m_scoreOwnedLabel;

	public BoxCollider m_confirmBoxCollider;

	public GameObject m_confirmEnableBtn;

	public GameObject m_confirmDisableBtn;

	public UILabel m_cardNameLabel;

	public UISprite m_cardFrame;

	public UITexture m_cardTex;

	public UILabel m_cardNumLabel;

	public FB_CardBase m_cardBase;

	/// <summary>
	/// Digits typed on the keypad so far; null means the next key starts a new number.
	/// </summary>
	private string m_numInput;

	private ShopKeyBoardUI m_keyBoard;

	private CardGameData.eCardQuanlity m_quanlity;

	private BoxCollider m_keyBoardBoxCollider;

	public CardsExpandPanel m_parentPanel;

	private int m_scoreOwnedNum;

	private int m_scoreConsumeNum;

	private int m_currentValue;

	private int m_maxValue;

	/// <summary>
	/// Upper bound before Init raises a zero bound to 1, kept apart from m_maxValue.
	/// </summary>
	private int m_trueMaxValue;

	private int m_cardId;

	private UIModel m_cardModel;

	public override void Awake()
	{
		this.SetAttributes();
		this.OnEnable();
	}

	private void SetAttributes()
	{
		AttributeList attrList = this.GetAttrList();
		this.m_numLable = attrList.m_lstGameObj[0].GetComponent<UILabel>();
		this.m_minusBtn = attrList.m_lstGameObj[1];
		this.m_keyBoardConter = attrList.m_lstGameObj[2];
		this.m_plusBtn = attrList.m_lstGameObj[3];
		this.m_keyBoardPrfb = attrList.m_lstGameObj[4];
		this.m_scoreConsumeLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();
		this.m_scoreOwnedLabel = attrList.m_lstGameObj[6].GetComponent<UILabel>();
		this.m_confirmBoxCollider = attrList.m_lstGameObj[7].GetComponent<BoxCollider>();
		this.m_confirmEnableBtn = attrList.m_lstGameObj[8];
		this.m_confirmDisableBtn = attrList.m_lstGameObj[9];
		this.m_cardNameLabel = attrList.m_lstGameObj[10].GetComponent<UILabel>();
		this.m_cardFrame = attrList.m_lstGameObj[11].GetComponent<UISprite>();
		this.m_cardTex = attrList.m_lstGameObj[12].GetComponent<UITexture>();
		this.m_cardNumLabel = attrList.m_lstGameObj[13].GetComponent<UILabel>();
		this.m_cardModel = base.CheckAndAddComp<UIModel>(attrList.m_lstGameObj[17], true, null);
		attrList.m_lstGameObj[14].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.MaxBtnOnclick)));
		attrList.m_lstGameObj[15].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseBtnOnClick)));
		attrList.m_lstGameObj[16].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ConfirmCompoundBtnOnClick)));
		// Holding minus or plus repeats steps: the UIEventTrigger press and release feed
		// RepeatPressEventTrigger, whose onPress calls the OnPress handlers without sound, while a
		// plain tap comes through onClick and plays a sound.
		RepeatPressEventTrigger repeatPressEventTrigger = base.CheckAndAddComp<RepeatPressEventTrigger>(this.m_minusBtn, true, null);
		repeatPressEventTrigger.onPress.AddListener(new UnityEngine.Events.UnityAction(this.CompoundMinusBtnOnPress));
		UIEventTrigger minusTrigger = this.m_minusBtn.GetComponent<UIEventTrigger>();
		minusTrigger.onPress.Add(new EventDelegate(new EventDelegate.Callback(repeatPressEventTrigger.OnPointerDown)));
		minusTrigger.onRelease.Add(new EventDelegate(new EventDelegate.Callback(repeatPressEventTrigger.OnPointerUp)));
		this.m_minusBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.MinusBtnOnClick)));
		repeatPressEventTrigger = base.CheckAndAddComp<RepeatPressEventTrigger>(this.m_plusBtn, true, null);
		repeatPressEventTrigger.onPress.AddListener(new UnityEngine.Events.UnityAction(this.CompoundPlusBtnOnPress));
		UIEventTrigger plusTrigger = this.m_plusBtn.GetComponent<UIEventTrigger>();
		plusTrigger.onPress.Add(new EventDelegate(new EventDelegate.Callback(repeatPressEventTrigger.OnPointerDown)));
		plusTrigger.onRelease.Add(new EventDelegate(new EventDelegate.Callback(repeatPressEventTrigger.OnPointerUp)));
		this.m_plusBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.PlusBtnOnClick)));
	}

	public int CardId
	{
		get
		{
			return this.m_cardId;
		}
		set
		{
			this.m_cardId = value;
		}
	}

	public int CardCount { get; set; }

	public int ScoreConsume
	{
		get
		{
			return this.m_scoreConsumeNum;
		}
		set
		{
			this.m_scoreConsumeNum = value;
			this.SetScoreConsumeCount(this.m_scoreConsumeNum);
		}
	}

	public int ScoreOwned
	{
		get
		{
			return this.m_scoreOwnedNum;
		}
		set
		{
			this.m_scoreOwnedNum = value;
			this.m_scoreOwnedLabel.text = this.m_scoreOwnedNum.ToString();
		}
	}

	public int CurrentValue
	{
		get
		{
			return this.m_currentValue;
		}
		set
		{
			this.m_currentValue = value;
			// Clamped to 1 first and then to MaxValue: setting 0 gives 1, and with MaxValue 5
			// setting 7 gives 5 plus a tip.
			if (this.m_currentValue < 1)
			{
				this.m_currentValue = 1;
			}
			if (this.m_currentValue > this.MaxValue)
			{
				this.m_currentValue = this.MaxValue;
				MessageTipManager.ShowTips(11330, new object[0]);
			}
			FB_CardBase dataById = FB_CardBaseProvider.Instance.GetDataById(this.m_cardId);
			// Without the card record the clamped value is stored, but neither the cost nor the
			// number label is refreshed.
			if (dataById == null)
			{
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			// Cost is the amount times CompoundId, so 3 copies at 20 gives 60; assigning
			// ScoreConsume also recolours its label.
			this.ScoreConsume = this.m_currentValue * dataById.CompoundId;
			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.Append(this.m_currentValue);
			this.m_numLable.text = stringBuilder.ToString();
		}
	}

	public int MaxValue
	{
		get
		{
			return this.m_maxValue;
		}
		set
		{
			this.m_maxValue = value;
		}
	}

	public int TrueMaxValue
	{
		get
		{
			return this.m_trueMaxValue;
		}
		set
		{
			this.m_trueMaxValue = value;
		}
	}

	public void MinusBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		this.CurrentValue--;
	}

	public void PlusBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		this.CurrentValue++;
	}

	public void MaxBtnOnclick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		// Pressing max when already at the bound shows the same tip as overflowing in the setter.
		if (this.CurrentValue != this.MaxValue)
		{
			this.CurrentValue = this.MaxValue;
			return;
		}
		MessageTipManager.ShowTips(11330, new object[0]);
	}

	public void CompoundMinusBtnOnPress()
	{
		this.CurrentValue--;
	}

	public void CompoundPlusBtnOnPress()
	{
		this.CurrentValue++;
	}

	public void CloseBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		UIAnimationUtil.CommonCloseUI(base.gameObject, new EventDelegate.Callback(this.OnCloseFinished), null, false, null);
	}

	private void OnCloseFinished()
	{
		this.m_cardTex.mainTexture = null;
		if (base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(false);
		}
	}

	public void ConfirmCompoundBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		// The close animation starts before validation, so the dialog closes even when a check
		// below fails and only a tip is shown.
		UIAnimationUtil.CommonCloseUI(base.gameObject, new EventDelegate.Callback(this.OnCloseFinished), null, false, null);
		if (this.CurrentValue <= 0)
		{
			return;
		}
		// 9999 is the same owned-card cap that Init uses to bound MaxValue.
		if (this.CardCount >= 9999)
		{
			MessageTipManager.ShowTips(11549, new object[0]);
			return;
		}
		// Catches the case where Init raised a zero bound to 1: the amount shows 1, but the score
		// cannot cover it.
		if (this.ScoreOwned < this.m_cardBase.CompoundId * this.CurrentValue)
		{
			MessageTipManager.ShowTips(11548, new object[0]);
			return;
		}
		CG_Card_Break_Ask cg_Card_Break_Ask = new CG_Card_Break_Ask();
		cg_Card_Break_Ask.isCardCompound = true;
		// cardsId and cardsAmount are parallel lists, here with one entry each.
		cg_Card_Break_Ask.cardsId.Add(this.CardId);
		cg_Card_Break_Ask.cardsAmount.Add(this.CurrentValue);
		NetworkSystem.Instance.SendMessage(cg_Card_Break_Ask);
	}

	public void InputOnChange()
	{
	}

	public void OnClickChangeLabel(GameObject vGo1)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (this.m_keyBoard == null)
		{
			// First use builds the keypad from the prefab under its container; later clicks only
			// reactivate it.
			GameObject keyBoardObj = NGUITools.AddChild(this.m_keyBoardConter, this.m_keyBoardPrfb, false);
			this.m_keyBoard = base.CheckAndAddComp<ShopKeyBoardUI>(keyBoardObj, true, null);
			// Keypad events carry this type, and each keypad handler below ignores events of any
			// other type.
			this.m_keyBoard.keyBoardType = EKeyBoardType.Type_ChangeToMoney;
			keyBoardObj.transform.localPosition = new Vector3(100f, 230f, 0f);
			Transform spriteBgTr = keyBoardObj.transform.Find("SpriteBg");
			if (spriteBgTr != null)
			{
				this.m_keyBoardBoxCollider = spriteBgTr.GetComponent<BoxCollider>();
				if (this.m_keyBoardBoxCollider != null)
				{
					this.m_keyBoardBoxCollider.center = new Vector3(386f, -84f, 0f);
					return;
				}
			}
		}
		else if (!this.m_keyBoard.gameObject.activeSelf)
		{
			this.m_keyBoard.gameObject.SetActive(true);
		}
	}

	public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
	{
		if (keyBoardType != EKeyBoardType.Type_ChangeToMoney)
		{
			return;
		}
		// Appends the key to the typed digits, with a null buffer concatenating as empty: buffer
		// 12 plus key 3 gives 123. The clamped amount is then stored back as the buffer, so
		// further typing continues from what is shown.
		int currentValue = int.Parse(this.m_numInput + clickedKeyNum);
		this.CurrentValue = currentValue;
		this.m_numInput = this.CurrentValue.ToString();
	}

	public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
	{
		if (keyBoardType != EKeyBoardType.Type_ChangeToMoney)
		{
			return;
		}
		if (this.m_keyBoard != null && this.m_keyBoard.gameObject.activeSelf)
		{
			this.m_keyBoard.gameObject.SetActive(false);
		}
		// Clearing the buffer makes the next key start a fresh number instead of appending.
		this.m_numInput = null;
	}

	public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
	{
		if (keyBoardType != EKeyBoardType.Type_ChangeToMoney)
		{
			return;
		}
		// Backspace drops the last shown digit by integer division: 47 becomes 4, and 4 becomes 0,
		// which resets the amount to 1 and clears the buffer.
		int inputCount = int.Parse(this.m_numLable.text) / 10;
		if (inputCount == 0)
		{
			this.CurrentValue = 1;
			this.m_numInput = null;
		}
		else
		{
			this.CurrentValue = inputCount;
		}
		// Only a buffer already in use is rewritten, so backspace before any typing leaves it
		// null.
		if (this.m_numInput != null)
		{
			this.m_numInput = this.CurrentValue.ToString();
		}
	}

	private void SetScoreConsumeCount(int nCount)
	{
		StringBuilder stringBuilder = MyStrBuilder.Get();
		// Colour depends on whether ScoreOwned covers CompoundId times CurrentValue, not on
		// nCount; the two agree when called from ScoreConsume.
		if (this.m_cardBase.CompoundId * this.CurrentValue <= this.ScoreOwned)
		{
			stringBuilder.Append("[FBFFFF]");
			stringBuilder.Append(nCount);
		}
		else
		{
			stringBuilder.Append("[FF5D6B]");
			stringBuilder.Append(nCount);
		}
		string consumeText = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		this.m_scoreConsumeLabel.text = consumeText;
	}

	public void Init(CardsExpandPanel cardGamePanel, int nCardId)
	{
		int cardCount = GameManager.gameManager.PlayerDataPool.CardGameData.GetCardCount(nCardId);
		int cardQuanlity = (int)GameManager.gameManager.PlayerDataPool.CardGameData.GetCardQuality(nCardId);
		this.m_cardBase = FB_CardBaseProvider.Instance.GetDataById(nCardId);
		this.CardId = nCardId;
		this.CardCount = cardCount;
		this.m_cardNameLabel.text = this.m_cardBase.CardName;
		StringBuilder stringBuilder = MyStrBuilder.Get();
		stringBuilder.Append("X");
		stringBuilder.Append(cardCount);
		string cardNumText = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		this.m_cardNumLabel.text = cardNumText;
		this.ScoreOwned = GameManager.gameManager.PlayerDataPool.Money.GetMoney_CardScore();
		// The bound is the number of whole copies the score can pay for, capped so owned plus made
		// stays at most 9999: score 250 at 20 each gives 12, and with 9995 owned it drops to 4.
		this.MaxValue = this.ScoreOwned / this.m_cardBase.CompoundId;
		if (this.MaxValue + cardCount > 9999)
		{
			this.MaxValue = 9999 - cardCount;
		}
		this.TrueMaxValue = this.MaxValue;
		// A zero bound becomes 1 so the stepper still shows one copy; TrueMaxValue keeps the 0,
		// and the confirm handler rejects the missing score.
		if (this.MaxValue == 0)
		{
			this.MaxValue = 1;
		}
		// The card quality indexes the frame sprite name table.
		this.m_cardFrame.spriteName = CardGameData.m_cardItemQualityResName[cardQuanlity];
		this.m_parentPanel = cardGamePanel;
		FB_ChapterCardBase chapterCard = FB_ChapterCardBaseProvider.Instance.GetDataById(nCardId);
		FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(chapterCard.UIModelID);
		if (charModel != null)
		{
			this.m_cardModel.ShowUIModel(charModel.ResPath, chapterCard.UIModelID, -1, true);
		}
		// Setting the amount last means the cost is computed only after m_cardBase, the score and
		// the bound are in place; the cost label is then refreshed once more.
		this.CurrentValue = 1;
		this.SetScoreConsumeCount(this.ScoreConsume);
	}

	public override void OnEnable()
	{
		// Assigned rather than added, so repeated enables keep a single click handler.
		UIEventListener.Get(this.m_numLable.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickChangeLabel);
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
		this.OnDisable();
	}
}
