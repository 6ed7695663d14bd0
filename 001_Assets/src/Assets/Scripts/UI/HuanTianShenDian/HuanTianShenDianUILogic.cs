/*
 * Shows a three-line stage panel: a title, a fixed line, and a stage line built from dictionary
 * entry 100001 with the stage number. OnEnable registers UpdateStage for the stage event and
 * resets the text to stage 1. OnDisable removes the handler.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using GameUI = Games.UI;
using Games.GlobeDefine;

public class HuanTianShenDianUILogic : ComponentBase
{
    public UILabel Title;
    public UILabel Label_1;
    public UILabel Label_2;

    public override void Awake()
    {
        AttributeList attributeList = GetAttrList();
        List<UILabel> lstLabel = attributeList.m_lstLabel;
        Title = lstLabel[0];
        Label_1 = lstLabel[1];
        Label_2 = lstLabel[2];
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateHuanTianShenDianStage, UpdateStage);
        Init();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateHuanTianShenDianStage, UpdateStage);
    }
    
    public void Init()
    {
        Title.text = StrDictionary.GetClientDictionaryString(2003118);
        Label_1.text = StrDictionary.GetClientDictionaryString(100000);
        Label_2.text = StrDictionary.GetClientDictionaryString(100001, new object[] { 1 });
    }
    
    public void UpdateStage(int nStage)
    {
        // Stages above 4 are shown as 4, so 6 shows 4. Lower values, including 0, pass through
        // unchanged.
        if(nStage > 4)
        {
            nStage = 4;
        }
        Label_2.text = StrDictionary.GetClientDictionaryString(100001, new object[] { nStage });
    }
}
