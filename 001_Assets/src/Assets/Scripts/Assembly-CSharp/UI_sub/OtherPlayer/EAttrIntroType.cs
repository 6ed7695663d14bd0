// EAttrIntroType: the kind of an attribute row in the PropertyIntro table (FB_PropertyIntro.Type).
// OtherPlayerPropertyUILogic lists the rows of kind EAT_Property in the other player's attribute grid.

public enum EAttrIntroType
{
	EAT_Property = 1,	// 属性面板里逐条列出的属性
}
