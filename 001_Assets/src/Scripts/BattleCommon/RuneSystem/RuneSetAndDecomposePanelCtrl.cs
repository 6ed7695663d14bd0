/*
 * Sets up and drives a panel with two child views, rune setting and rune decomposing. Awake
 * fetches each view's GameObject from the attribute list and gets its logic component. Enabling or
 * disabling the panel shows or hides both views together and passes the call to each logic
 * component.
 */
using UnityEngine;

class RuneSetAndDecomposePanelCtrl : ComponentBase
{
    private AttributeList m_AttrList;
    private RuneSetUILogic m_RuneSetUILogic;
    private RuneDecomposeUILogic m_RuneDecomposeUILogic;

    private GameObject m_RuneSetObj;
    private GameObject m_RuneDecomposeObj;
    public override void Awake()
    {
        m_AttrList = GetAttrList();
        // The attribute list needs at least two GameObjects: index 0 is the setting view and index
        // 1 the decompose view.
        m_RuneSetObj = m_AttrList.m_lstGameObj[0];
        m_RuneSetUILogic = CheckAndAddComp<RuneSetUILogic>(m_RuneSetObj, true);

        m_RuneDecomposeObj = m_AttrList.m_lstGameObj[1];
        m_RuneDecomposeUILogic = CheckAndAddComp<RuneDecomposeUILogic>(m_RuneDecomposeObj, true);

    }

    public override void OnEnable()
    {
        // Fields stay null if Awake has not run, so each step is guarded.
        if (m_RuneSetObj)
        {
            m_RuneSetObj.SetActive(true);
        }
        if(m_RuneSetUILogic != null)
        {
            m_RuneSetUILogic.OnEnable();
        }
        if (m_RuneDecomposeObj)
        {
            m_RuneDecomposeObj.SetActive(true);
        }
        if(m_RuneDecomposeUILogic != null)
        {
            m_RuneDecomposeUILogic.OnEnable();
        }
    }

    public override void OnDisable()
    {
        // Mirrors OnEnable in the same order: each view is hidden, then its logic is told.
        if (m_RuneSetObj)
        {
            m_RuneSetObj.SetActive(false);
        }
        if(m_RuneSetUILogic != null)
        {
            m_RuneSetUILogic.OnDisable();
        }
        if (m_RuneDecomposeObj)
        {
            m_RuneDecomposeObj.SetActive(false);
        }
        if(m_RuneDecomposeUILogic != null)
        {
            m_RuneDecomposeUILogic.OnDisable();
        }
    }
}
