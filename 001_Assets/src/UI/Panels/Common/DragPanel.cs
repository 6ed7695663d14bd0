using UnityEngine;

/// <summary>
/// 可拖动的界面：挂在界面根上（UIElement 的附加组件，如 FireWorksLogic），NGUI 的拖动消息 OnDrag 把界面跟着手指移动。
/// </summary>
public class DragPanel : MonoBehaviour
{
	private void OnDrag(Vector2 delta)
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(pos.x + delta.x, pos.y + delta.y, pos.z);
	}
}
