using UnityEngine;

/// <summary>
/// 挂在武器模型上的武器部件集合。JuHunWinPanel 以 using static 引入它，但不用其中任何成员，
/// 所以这里只有类本身。
/// </summary>
public class WeaponCollection : MonoBehaviour
{
}
