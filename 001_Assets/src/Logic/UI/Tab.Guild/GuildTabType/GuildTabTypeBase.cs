/*
 * Gives guild tab components a protected reference to their parent GuildChooseTabUI, which
 * SetParent assigns.
 */
using GameUtils;
using UnityEngine;

public class GuildTabTypeBase : ComponentBase
{
    protected GuildChooseTabUI m_parentPanel;

    public void SetParent(GuildChooseTabUI parentPanel)
    {
        m_parentPanel = parentPanel;
    }
}
