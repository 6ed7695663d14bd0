/*
 * Declares an empty world-cup component with no behaviour of its own.
 */
using Shark;
using UnityEngine;

public class WorldCupHotGameUI : ComponentBase
{
}
