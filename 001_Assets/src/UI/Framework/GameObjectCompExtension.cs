/*
 * Extension that sends ComponentBase types through ComponentFactory so they get its initialization
 * handling. For any other component type it returns the existing component or adds one, and bInit
 * and param have no effect.
 */
using UnityEngine;

/// <summary>
/// GameObject 上直接取、挂界面逻辑组件：obj.CheckAndAddComp&lt;T&gt;()。
/// ComponentBase 交给 ComponentFactory（挂上并初始化），其它组件没有就挂上。
/// </summary>
public static class GameObjectCompExtension
{
	public static T CheckAndAddComp<T>(this GameObject go, bool bInit = true, object param = null) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		if (typeof(ComponentBase).IsAssignableFrom(typeof(T)))
		{
			return ComponentFactory.Inst.CheckAndCreateComponent(go, typeof(T), bInit, param) as T;
		}
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		return comp;
	}
}
