/*
 * Shows a four-line explanation panel and replays its intro animation each time Awake runs. Lines
 * come from consecutive dictionary strings 34586 to 34589. Closing the panel also fires
 * Event_CloseMarryPlayer with true.
 */
using UnityEngine;

public class JieHunLiuCheng : ComponentBase
{
	public override void Awake()
	{
		AttributeList component = base.transform.GetComponent<AttributeList>();
		this.Label[0] = component.m_lstGameObj[0].GetComponent<UILabel>();
		this.Label[1] = component.m_lstGameObj[1].GetComponent<UILabel>();
		this.Label[2] = component.m_lstGameObj[2].GetComponent<UILabel>();
		this.Label[3] = component.m_lstGameObj[3].GetComponent<UILabel>();
		component.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickClose)));
		// Start fills the labels, so it must run after the four labels above are assigned.
		this.Start();
		// Every alpha, position and scale tween under object 4, including tweens on its children,
		// is rewound and played forward, so the animation starts from its first frame.
		this.m_TweenAlpha = component.m_lstGameObj[4].GetComponentsInChildren<TweenAlpha>();
		this.m_TweenPos = component.m_lstGameObj[4].GetComponentsInChildren<TweenPosition>();
		this.m_TweenScale = component.m_lstGameObj[4].GetComponentsInChildren<TweenScale>();
		for (int i = 0; i < this.m_TweenAlpha.Length; i++)
		{
			this.m_TweenAlpha[i].ResetToBeginning();
			this.m_TweenAlpha[i].PlayForward();
		}
		for (int j = 0; j < this.m_TweenPos.Length; j++)
		{
			this.m_TweenPos[j].ResetToBeginning();
			this.m_TweenPos[j].PlayForward();
		}
		for (int k = 0; k < this.m_TweenScale.Length; k++)
		{
			this.m_TweenScale[k].ResetToBeginning();
			this.m_TweenScale[k].PlayForward();
		}
		// Object 5 has its own single alpha tween, restarted the same way.
		this.m_TweenA = component.m_lstGameObj[5].GetComponent<TweenAlpha>();
		this.m_TweenA.ResetToBeginning();
		this.m_TweenA.PlayForward();
	}

	public void Start()
	{
		for (int i = 0; i < 4; i++)
		{
			this.Label[i].text = StrDictionary.GetClientDictionaryString(34586 + i, new object[0]);
		}
	}

	public void OnClickClose()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		UIManager.CloseUI(UIInfo.JieHunLiuCheng, true, false, null, new object[0]);
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_CloseMarryPlayer, true, null);
	}

	/// <summary>
	/// The array has exactly four slots, which matches the loop bound of 4 in Start.
	/// </summary>
	public UILabel[] Label = new UILabel[4];

	private TweenAlpha[] m_TweenAlpha;

	private TweenPosition[] m_TweenPos;

	private TweenScale[] m_TweenScale;

	private TweenAlpha m_TweenA;
}
