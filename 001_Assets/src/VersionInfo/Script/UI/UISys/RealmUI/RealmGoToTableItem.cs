/*
 * Type is passed straight to UIManager.ShowUI, so it must hold a UI id; eType is not read here.
 */
using UnityEngine;
using Games.UI.UIDotween;
using Games;

public class RealmGoToTableItem : ComponentBase
{
    public enum eType
    {
        SKILL_LEVEL_UP,
        WING_LEVEL_UP,
        CARD_LIGHTEN,
        ROLE_LEVEL_UP
    }

    public int Type
    {
        get;
        set;
    }

    public void GoToBtnOnClick()
    {
        UIManager.ShowUI(Type);
    }
}
