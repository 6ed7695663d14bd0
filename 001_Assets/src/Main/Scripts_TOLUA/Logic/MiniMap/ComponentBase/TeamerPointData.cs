/*
 * Carries only a user GUID string for a team member point.
 */
using Enums;
using Shark;
using UnityEngine;

public class TeamerPointData : ComponentBase
{
	public string UserGuid { get; set; }
}
