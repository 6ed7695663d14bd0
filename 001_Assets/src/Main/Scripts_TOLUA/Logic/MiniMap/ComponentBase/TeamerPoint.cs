/*
 * Shows a team member's marker on the minimap as either a normal or a leader icon, found by child
 * name in Awake.
 */
using Enums;
using Shark;
using UnityEngine;

public class TeamerPoint : ComponentBase
{
	public override void Awake()
	{
		this.m_normalTeamerIcon = this.transform.Find("NormalTeamerIcon").GetComponent<UISprite>();
		this.m_leaderTeamerIcon = this.transform.Find("LeaderTeamerIcon").GetComponent<UISprite>();
	}

	public void ShowIcon(bool isLeader)
	{
		// This also activates the root, so one call undoes HideAllIcon.
		base.gameObject.SetActive(true);
		this.m_normalTeamerIcon.gameObject.SetActive(!isLeader);
		this.m_leaderTeamerIcon.gameObject.SetActive(isLeader);
	}

	/// <summary>
	/// Returns whichever icon is active, checking the normal one first. After HideAllIcon it
	/// returns null.
	/// </summary>
	public UISprite GetOnShowIconSprite()
	{
		if (this.m_normalTeamerIcon.gameObject.activeSelf)
		{
			return this.m_normalTeamerIcon;
		}
		if (this.m_leaderTeamerIcon.gameObject.activeSelf)
		{
			return this.m_leaderTeamerIcon;
		}
		return null;
	}

	public void HideAllIcon()
	{
		base.gameObject.SetActive(false);
		this.m_normalTeamerIcon.gameObject.SetActive(false);
		this.m_leaderTeamerIcon.gameObject.SetActive(false);
	}

	public UISprite m_normalTeamerIcon;

	public UISprite m_leaderTeamerIcon;
}
