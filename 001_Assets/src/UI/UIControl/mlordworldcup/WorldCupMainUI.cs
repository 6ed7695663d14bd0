using UnityEngine;

public class WorldCupMainUI : ComponentBase
{
}
