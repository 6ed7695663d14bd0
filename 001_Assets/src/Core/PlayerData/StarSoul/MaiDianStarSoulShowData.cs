using System.Collections.Generic;

/// <summary>
/// The MaiDian star souls that the main player shows beside him (Obj_MainPlayer.ShowMaiDianStarSoulId): the ids chosen,
/// in follower order (first, second). The panel data (active suits and parts) is PlayerData.MaiDianStarSoulPanelData.
/// </summary>
public class MaiDianStarSoulShowData
{
	private List<int> m_SelectId = new List<int>();

	public List<int> SelectId
	{
		get { return m_SelectId; }
		set { m_SelectId = value ?? new List<int>(); }
	}
}
