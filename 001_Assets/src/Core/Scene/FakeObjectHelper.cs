/*
 * Registry of live fake objects; an object is destroyed only when it is removed through this
 * helper or on Clear.
 */
using System.Collections.Generic;

/// <summary>
/// 当前场景里界面正在显示的假模型（ActiveScene.FakeObjHelper）：假模型初始化时登记，
/// 界面关闭要销毁时移除；场景清掉时把剩下的一起销毁。
/// </summary>
public class FakeObjectHelper
{
	private List<Games.FakeObject.FakeObject> m_FakeObjs = new List<Games.FakeObject.FakeObject>();

	public List<Games.FakeObject.FakeObject> FakeObjs
	{
		get { return m_FakeObjs; }
	}

	public void AddFakeObj(Games.FakeObject.FakeObject fakeObj)
	{
		// Null objects and objects already registered are ignored, so each object is held once.
		if (fakeObj != null && !m_FakeObjs.Contains(fakeObj))
		{
			m_FakeObjs.Add(fakeObj);
		}
	}

	public void RemoveFakeObj(Games.FakeObject.FakeObject fakeObj)
	{
		if (fakeObj == null)
		{
			return;
		}
		// Only an object found in the list is destroyed; an unknown one is left alone.
		if (m_FakeObjs.Remove(fakeObj))
		{
			fakeObj.Destroy();
		}
	}

	public void Clear()
	{
		// The list is copied and emptied before any Destroy call. The loop therefore runs over a
		// snapshot, and a Destroy that calls back into this helper finds nothing left to remove.
		List<Games.FakeObject.FakeObject> fakeObjs = new List<Games.FakeObject.FakeObject>(m_FakeObjs);
		m_FakeObjs.Clear();
		for (int i = 0; i < fakeObjs.Count; i++)
		{
			fakeObjs[i].Destroy();
		}
	}
}
