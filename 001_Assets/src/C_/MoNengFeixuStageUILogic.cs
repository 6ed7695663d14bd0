/*
 * Shows a two-label stage panel. Both labels are filled from the string table on enable, and
 * Label2 is rewritten whenever Event_UpdateMoNengFeiXuStage fires. The listener is registered in
 * OnEnable and removed in OnDisable.
 */
using UnityEngine;
using Shark;
using GameUI;
public class MoNengFeixuStageUILogic : ComponentBase
{
    UILabel Label_2;
    UILabel m_Label1;
    public override void Awake()
    {
        Label_2 = transform.Find("Panel/Label2").GetComponent<UILabel>();
        m_Label1 = transform.Find("Panel/Label1").GetComponent<UILabel>();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateMoNengFeiXuStage, UpdateStage);
        Init();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateMoNengFeiXuStage, UpdateStage);
    }


    public void Init()
    {
        Label_2.text = StrDictionary.GetClientDictionaryString(100001, 1);
        m_Label1.text = StrDictionary.GetClientDictionaryString(100000);
    }

    /// <summary>
    /// Stages of 5 and above are clamped to 5 and use string 100002. Lower stages, including 0 or
    /// negative values, use 100001 with the given number.
    /// </summary>
    public void UpdateStage(int nStage)
    {
        if (nStage >= 5)
        {
            nStage = 5;
            Label_2.text = StrDictionary.GetClientDictionaryString(100002, nStage);
        }
        else
        {
            Label_2.text = StrDictionary.GetClientDictionaryString(100001, nStage);
        }
    }
}
