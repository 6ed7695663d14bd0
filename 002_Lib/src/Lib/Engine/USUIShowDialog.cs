/*
 * Sets IsDialogStopped once the dialog's stop callback runs; nothing here resets it.
 */
using UnityEngine;

/// <summary>
/// 剧情事件：显示一段对白，对白结束时剧情继续
/// </summary>
public class USUIShowDialog : MonoBehaviour
{
	public bool IsDialogStopped;

	public void OnDialogStop(object param)
	{
		IsDialogStopped = true;
	}
}
