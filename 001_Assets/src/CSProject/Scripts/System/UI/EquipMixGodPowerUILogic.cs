/*
 * Scaffold UI component whose Awake runs OnEnable and then Start by hand, and whose OnDestroy runs
 * OnDisable; all of those bodies are empty, so no lifecycle call changes any state.
 */
using UnityEngine;

public class EquipMixGodPowerUILogic : ComponentBase
{
    private void InitInspector()
    {
        var attrList = GetAttrList();
        var gameObjs = attrList.m_lstGameObj;
        var labels = attrList.m_lstLabel;
        var btns = attrList.m_lstUIButton;
    }

    // Use this for initialization
    public override void Awake()
    {
        OnEnable();
        Start();
    }

    private void Start()
    {
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
}
