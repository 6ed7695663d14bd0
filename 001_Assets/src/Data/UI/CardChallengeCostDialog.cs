/*
 * Exposes two button handlers that both have empty bodies, so they do nothing.
 */
using UnityEngine;

public class CardChallengeCostDialog : ComponentBase
{
	public void CancleBtnOnClick()
	{
	}

	public void ContinueBtnOnClick()
	{
	}
}
