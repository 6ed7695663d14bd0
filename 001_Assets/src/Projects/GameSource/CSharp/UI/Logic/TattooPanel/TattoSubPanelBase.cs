/*
 * Base giving sub-panels a TattooPanel reference, stored by SetParent.
 */
using UnityEngine;

public class TattoSubPanelBase : ComponentBase
{
    protected TattooPanel m_parentPanel = null;

    public void SetParent(TattooPanel parentPanel)
    {
        m_parentPanel = parentPanel;
    }
}
