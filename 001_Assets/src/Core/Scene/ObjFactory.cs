using UnityEngine;

/// <summary>
/// Scene objects (Obj and its kin: characters, wings, group points, scene effects) on their GameObjects: finds the
/// Obj on an object, hangs one on when it lacks it (the object's logic then starts like any logic component), and
/// takes it off again. The component work is ComponentFactory's; this is the scene side's door to it.
/// </summary>
public class ObjFactory
{
	private static ObjFactory s_Inst;

	public static ObjFactory Inst
	{
		get
		{
			if (s_Inst == null)
			{
				s_Inst = new ObjFactory();
			}
			return s_Inst;
		}
	}

	public T GetComponent<T>(GameObject go, object param = null) where T : Component
	{
		return ComponentFactory.Inst.GetComponent<T>(go, param);
	}

	// the T on go, hung on when missing; bInit: let it initialise with param at once
	public T CheckAndCreateObj<T>(GameObject go, bool bInit = true, object param = null) where T : ComponentBase
	{
		return ComponentFactory.Inst.CheckAndCreateComponent<T>(go, bInit, param);
	}

	public void RemoveComponent(Component comp)
	{
		ComponentFactory.Inst.RemoveComponent(comp);
	}
}
