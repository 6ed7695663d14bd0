/*
 * Holds one name label reference for a title row.
 */
using Shark;
using UnityEngine;

public class TitleTableItemBtn : ComponentBase
{
    public UILabel m_nameLabel;
}
