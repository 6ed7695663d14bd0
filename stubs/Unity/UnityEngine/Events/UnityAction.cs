// Stand-in for UnityEngine.Events.UnityAction.
namespace UnityEngine.Events
{
	/// <summary>
	/// Unity also declares UnityAction with one, three and four type arguments; this stub has only
	/// these two.
	/// </summary>
	public delegate void UnityAction();

	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
