/*
 * Turns taps on a numeric keypad prefab into events tagged with keyBoardType, so each listening
 * panel can ignore keypads that are not its own.
 */
using Games.GlobeDefine;
using Shark;

/// <summary>
/// 商店购买数量的数字键盘：按数字键发 Event_GetKeyBoardNum(数字, keyBoardType)，退格发 Event_GetKeyBoardBack，
/// 确定发 Event_GetKeyBoardSumbit 并收起键盘；打开它的界面按 keyBoardType 认领是不是发给自己的。
/// 预制体 AttributeList.m_lstUIButton：0~9 数字键 0~9，10 退格，11 确定，12 关闭（点键盘外的遮罩，可无）。
/// </summary>
public class ShopKeyBoardUI : ComponentBase
{
	/// <summary>键盘属于哪个界面</summary>
	public EKeyBoardType keyBoardType;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		for (int i = 0; i <= 9 && i < attrList.m_lstUIButton.Count; i++)
		{
			// Copied into a local on each pass because the lambda captures it; capturing i
			// directly would make every button report the loop's final value.
			int digit = i;
			attrList.m_lstUIButton[i].onClick.Add(new EventDelegate(() => OnNumberBtnClick(digit)));
		}
		// Buttons past index 9 are optional and wired only if the prefab has that many, so a
		// shorter button list still works.
		if (attrList.m_lstUIButton.Count > 10)
		{
			attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(OnBackBtnClick));
		}
		if (attrList.m_lstUIButton.Count > 11)
		{
			attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(OnSubmitBtnClick));
		}
		if (attrList.m_lstUIButton.Count > 12)
		{
			// Index 12 is bound to the same submit handler as index 11, so tapping it also fires
			// Event_GetKeyBoardSumbit and then hides the keypad.
			attrList.m_lstUIButton[12].onClick.Add(new EventDelegate(OnSubmitBtnClick));
		}
	}

	private void OnNumberBtnClick(int digit)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		CEventManager.Instance.FireEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, digit, keyBoardType);
	}

	private void OnBackBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		CEventManager.Instance.FireEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, keyBoardType);
	}

	private void OnSubmitBtnClick()
	{
		CEventManager.Instance.FireEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, keyBoardType);
		// Hides only after the event fires, so listeners run while the keypad is still active.
		gameObject.SetActive(false);
	}
}
