/*
 * Only declares the two callback types; the class has no behaviour.
 */
using UnityEngine;

/// <summary>
/// 列表控件：点击列表项、列表项内容变化时回调
/// </summary>
public class UIList : MonoBehaviour
{
	public delegate void ListClickDelegate(GameObject item);
	public delegate void ItemChangeDelegate(GameObject item, int index);
}
