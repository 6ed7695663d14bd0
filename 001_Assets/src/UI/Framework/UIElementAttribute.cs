/*
 * Registration data attached to a window's logic class, fixed at construction. At most one is
 * allowed per class, and subclasses do not inherit it. A null componentTypes becomes an empty
 * array, so readers can enumerate ComponentTypes without checking for null.
 */
using System;

/// <summary>
/// 标在界面逻辑类上的登记信息：界面编号、预制体路径、所属的上级界面编号（-1 为独立界面）、打开时是否带遮罩，
/// 以及预制体上还要一并挂上的组件类型。
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public class UIElementAttribute : Attribute
{
	public int UIId { get; private set; }
	public string PrefabPath { get; private set; }
	public int ParentUIId { get; private set; }
	public bool IsMask { get; private set; }
	public Type[] ComponentTypes { get; private set; }

	public UIElementAttribute(int uiId, string prefabPath, int parentUIId = -1, bool isMask = false, Type[] componentTypes = null)
	{
		UIId = uiId;
		PrefabPath = prefabPath;
		ParentUIId = parentUIId;
		IsMask = isMask;
		ComponentTypes = componentTypes ?? Type.EmptyTypes;
	}
}
