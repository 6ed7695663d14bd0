/*
 * Awake picks the compose root, the first enable adds and initializes the compose logic with the
 * compound rows whose FirstPage is 4, and later enables only call ProcessInit on that same
 * instance.
 */
using UnityEngine;

/// <summary>
/// 聚魂分页（角色属性界面、背包界面的聚魂页）：页里的第一个节点是聚魂合成面板，
/// 分页显示时挂上并初始化 JuHunComposeUILogic，离开分页时连同它一起隐藏。
/// </summary>
public class JuHunUILogic : ComponentBase
{
	private GameObject m_ComposeRoot;
	private JuHunComposeUILogic m_ComposeLogic;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		if (attrList != null && attrList.m_lstGameObj.Count > 0)
		{
			m_ComposeRoot = attrList.m_lstGameObj[0];
		}
		else
		{
			// With no attribute list or an empty object list, the page itself serves as the
			// compose root.
			m_ComposeRoot = gameObject;
		}
	}

	public override void OnEnable()
	{
		if (m_ComposeRoot == null)
		{
			return;
		}
		if (m_ComposeLogic == null)
		{
			m_ComposeLogic = CheckAndAddComp<JuHunComposeUILogic>(m_ComposeRoot);
			m_ComposeLogic.Init(Shark.FB_ItemCompoundTypeProvider.Instance.ListData.FindAll(t => t.FirstPage == 4));
		}
		else
		{
			m_ComposeLogic.ProcessInit();
		}
	}

	public override bool OnComponentHide()
	{
		// Hide is passed on only when the compose root is a separate object, not when it fell back
		// to this page.
		if (m_ComposeLogic != null && m_ComposeRoot != gameObject)
		{
			m_ComposeLogic.OnComponentHide();
		}
		return base.OnComponentHide();
	}
}
