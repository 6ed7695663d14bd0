/*
 * Shows a default state text on enable, then replaces it with the current copy scene stage's text
 * when both table rows exist.
 */
using UnityEngine;
using Shark;

public class XiLianSCStageUILogic : ComponentBase
{
    UILabel m_State;

    public override void Awake()
    {
        m_State = transform.Find("Panel/Label1").GetComponent<UILabel>();
    }

    public override void OnEnable()
    {
        Init();
        UpdateCoinSceneStage();
    }

    public override void OnDisable()
    {
    }

    void Init()
    {
        m_State.text = StrDictionary.GetClientDictionaryString(15100107);
    }

    void UpdateCoinSceneStage()
    {
        // The stage key is scene id * 100 + stage; for example, scene 12 at stage 3 looks up 1203.
        var data = FB_CopySceneStageDicProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId * 100 + GameManager.gameManager.PlayerDataPool.CopySceneStage);
        var CopyData = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
        if (data == null)
        {
            return;
        }
        if (CopyData == null)
        {
            return;
        }
        int param = 0;
        // The first copy scene parameter fills the stage text, or 0 when there are no parameters.
        if (GameManager.gameManager.PlayerDataPool.CopySceneParam.Count > 0)
        {
            param = GameManager.gameManager.PlayerDataPool.CopySceneParam[0];
        }
        m_State.text = StrDictionary.GetClientDictionaryString(data.StageDic, param);
    }
}
