/*
 * Exposes the label of one reward tip row as a public field.
 */
using UnityEngine;

public class PvPRewardTipsTableItem : ComponentBase
{
	public UILabel m_tipsLabel;
}
