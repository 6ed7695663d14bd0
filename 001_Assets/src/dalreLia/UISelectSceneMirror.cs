using UnityEngine;

/// <summary>
/// The "current line" button of the mini map: a click opens the panel where the player enters the scene line
/// (mirror) to switch to (UIInfo.InputSceneMirrorPanel). The mini map keeps the button's text and shows it only
/// where the scene has more than one line.
/// </summary>
public class UISelectSceneMirror : ComponentBase
{
	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(gameObject).onClick = OnClickSelect;
	}

	private void OnClickSelect(GameObject go)
	{
		if (GameManager.Instance.ServerCfg.GetCurSceneMirrorCount() <= 1)
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		UIManager.ShowUI(UIInfo.InputSceneMirrorPanel);
	}
}
