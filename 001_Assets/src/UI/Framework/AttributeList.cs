/*
 * Holds per-prefab lists of widgets and values that logic code reads by position, so reordering
 * any list in the prefab changes what index-based code receives.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面预制体上登记的控件表：界面逻辑（ComponentBase）在 Awake 里用 GetAttrList() 取到它，按下标取出要绑定的物体与控件。
/// 各表的顺序就是逻辑代码取下标的顺序（见各逻辑类的 SetAttributes / Awake）。
/// </summary>
public class AttributeList : MonoBehaviour
{
	public List<GameObject> m_lstGameObj = new List<GameObject>();
	public List<UIButton> m_lstUIButton = new List<UIButton>();
	public List<UILabel> m_lstLabel = new List<UILabel>();
	public List<UISprite> m_lstSprite = new List<UISprite>();
	public List<UITexture> m_lstTexture = new List<UITexture>();
	/// <summary>
	/// Plain ints and floats let a prefab carry tuning values beside its widgets; logic code reads
	/// them by index like the other lists.
	/// </summary>
	public List<int> m_lstIntValue = new List<int>();
	public List<float> m_lstFloatValue = new List<float>();
	public List<Font> m_lstFont = new List<Font>();
	public List<AnimationCurve> m_lstAnimCurve = new List<AnimationCurve>();
	public List<RuntimeAnimatorController> m_AnimaControl = new List<RuntimeAnimatorController>();
}
