/*
 * Shows progress toward 1500 as "count/1500" with NGUI color tags, using one coloring while below
 * 1500 and another once 1500 is reached; OnEnable resets the count to 0 and
 * Event_UpdateXiLianFuBenStage supplies new counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class XiLianFuBenStageUILogic : ComponentBase
{
    public UILabel TipLabel;
    public UILabel Label1;
    public UILabel Label2;
    public UILabel LabelStage;

    private int nStage;
    
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateXiLianFuBenStage, UpdateStage);
        // Each enable starts the display from 0 until the next stage event arrives.
        nStage = 0;
        Init();
    }

    public override void Awake()
    {
        List<UILabel> attrsList = GetAttrList().m_lstLabel;
        TipLabel = attrsList[0];
        Label1 = attrsList[1];
        Label2 = attrsList[2];
        LabelStage = attrsList[3];
        OnEnable();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateXiLianFuBenStage, UpdateStage);
    }

    public void Init()
    {
        if (nStage != 1500)
        {
            LabelStage.text = "[ff5d6b]" + nStage.ToString() + "[-]/[5fffb9]" + "1500";
        }
        else
        {
            LabelStage.text = "[5fffb9]" + nStage.ToString() + "/" + "1500";
        }
    }

    /// <summary>
    /// Values above 1500 are clamped, so 1800 shows exactly like 1500, while 900 uses the
    /// below-target form "900/1500".
    /// </summary>
    public void UpdateStage(int Stage)
    {
        nStage = Stage;
        if (nStage > 1500)
        {
            nStage = 1500;
        }
        if (nStage != 1500)
        {
            LabelStage.text = "[ff5d6b]" + nStage.ToString() + "[-]/[5fffb9]" + "1500";
        }
        else
        {
            LabelStage.text = "[5fffb9]" + nStage.ToString() + "/" + "1500";
        }
    }
}
