/*
 * Shows a main-UI button only while the player data's find-exp-ball check passes, and re-checks
 * whenever the set-active event fires; a click plays a sound and opens the get-exp panel.
 */
using Shark;
using UnityEngine;

public class FindExpBallBtn : ComponentBase
{
	public override void Awake()
	{
		gameObject.SetActive(false);
		GetAttrList().m_lstUIButton[0].onClick.Add(new EventDelegate(ShowPanel));
		gameObject.SetActive(false);
        SetObjActive();
		OnEnable();
	}

	public override void OnEnable()
	{
		// Removing the handler first keeps one subscription, because Awake calls OnEnable directly
		// and the engine may call it as well.
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetFindExpBallActive, SetObjActive);
		CEventManager.Instance.RegisterEvent(EEventType.Event_SetFindExpBallActive, SetObjActive);
	}

	public override void OnDisable()
	{
	}

	public override void OnDestroy()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetFindExpBallActive, SetObjActive);
	}

	private void SetObjActive()
	{
		bool isActive = GameManager.gameManager.PlayerDataPool.FindExpBallData.CheckFindExpBall(false, true);
		if (gameObject.activeSelf != isActive)
		{
			gameObject.SetActive(isActive);
		}
	}

	private void ShowPanel()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIManager.ShowUI((int)UIInfo.FindExpBallGetExpPanel, null);
	}
}
