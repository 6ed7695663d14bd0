/*
 * Shows the coin copy scene's stage text. Each enable resets the label to a default string, then
 * replaces it with the stage's dictionary string. At one particular stage string and param value
 * it also turns the camera.
 */
using Shark;
using UnityEngine;

public class CoinCopySceneStageUILogic : ComponentBase
{
	public override void Awake()
	{
		this.m_state = this.transform.Find("Panel/Label1").GetComponent<UILabel>();
	}

	public override void OnEnable()
	{
		this.Init();
		this.UpdateCoinSceneStage();
	}

	public override void OnDisable()
	{
	}

	private void Init()
	{
		this.m_state.text = StrDictionary.GetClientDictionaryString(30006007, new object[0]);
	}

	private void UpdateCoinSceneStage()
	{
		// Stage rows are keyed by scene id times 100 plus stage, so scene 12 at stage 3 reads row
		// 1203.
		int id = GameManager.gameManager.PlayerDataPool.CopySceneId * 100 + GameManager.gameManager.PlayerDataPool.CopySceneStage;
		FB_CopySceneStageDic stageDic = FB_CopySceneStageDicProvider.Instance.GetDataById(id);
		FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
		if (stageDic == null)
		{
			return;
		}
		if (copySceneLimit == null)
		{
			return;
		}
		// With no copy scene param, the format argument is 0.
		int stageParam = 0;
		if (GameManager.gameManager.PlayerDataPool.CopySceneParam.Count > 0)
		{
			stageParam = GameManager.gameManager.PlayerDataPool.CopySceneParam[0];
		}
		this.m_state.text = StrDictionary.GetClientDictionaryString(stageDic.StageDic, new object[]
		{
			stageParam
		});
		if (stageDic.StageDic == 30006014 && stageParam == 15)
		{
			this.TurnView();
		}
	}

	private void TurnView()
	{
		// Without a main player the camera is left alone.
		if (Singleton<ObjManager>.Instance.MainPlayer == null)
		{
			return;
		}
		CameraLogic.Instance.FastRecoverCamera(90f);
	}

	private UILabel m_state;
}
