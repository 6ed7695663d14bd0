/*
 * A component with empty lifecycle hooks; OnDestroy only forwards to OnDisable.
 */
using UnityEngine;

public class FlyTakeOffLogic : ComponentBase
{
	public override void Awake()
	{
	}

	public override void OnDisable()
	{
	}

	public override void OnDestroy()
	{
		OnDisable();
	}
}
