/*
 * The handler awakened most recently becomes instance, and only that handler clears it on destroy.
 */
using UnityEngine;

/// <summary>
/// 场景里的手势：点地面移动时在目标点显示点击特效（特效由热更层加载后交给这里），拖动镜头时 Dragging 为真
/// </summary>
public class GuestureHandler : MonoBehaviour
{
	public static GuestureHandler instance;

	public GameObject clickEffect_last;
	public bool Dragging;

	void Awake()
	{
		instance = this;
	}

	public void SetEffect(Vector3 tarPos)
	{
		if (clickEffect_last == null)
		{
			return;
		}
		clickEffect_last.transform.position = tarPos;
		// Turning it off and then on restarts components that start when enabled, so each click
		// replays the effect.
		clickEffect_last.SetActive(false);
		clickEffect_last.SetActive(true);
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
