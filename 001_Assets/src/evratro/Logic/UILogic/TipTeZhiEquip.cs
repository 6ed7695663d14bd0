using Framework.Managers;
using Shark;
using Games.Item;
using UnityEngine;

public class TipTeZhiEquip : ComponentBase
{
    
    public TipTeZhiEquip()
    {
    }
}
