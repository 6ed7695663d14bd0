/*
 * Component whose Awake is empty, so it adds no behaviour.
 */
using UnityEngine;

public class RideUILogic : ComponentBase
{
    public override void Awake()
    {
    }
}
