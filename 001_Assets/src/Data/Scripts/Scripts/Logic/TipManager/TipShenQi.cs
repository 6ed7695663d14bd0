/*
 * Shows a tip for the item stored as the player data pool's TipItem. Awake binds the prefab's item
 * slot, anchor widget, three labels and the optional mask button once, so it must run before Init.
 * Init then fills the slot, colours the name by the quality TipsManager gives for the level, and
 * places the panel beside the click point.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 神器装备的提示框（界面 358，TipsManager.ToPopShenQiEquipTip 打开）：物品为玩家数据里的提示物品（TipItem），
/// 显示物品格、按神器等级所在品阶（TipsManager.GetShenQiQuality）上色的名字、等级与说明，
/// 靠点击位置的右侧或左侧摆放；点遮罩关闭。
/// 预制体 AttributeList：m_lstGameObj 0 物品格（UIItemCtrl） 1 提示框根（UIWidget，按它的宽度摆放）；
/// m_lstLabel 0 名字 1 等级 2 说明；m_lstUIButton 0 遮罩（关闭）。
/// </summary>
public class TipShenQi : ComponentBase
{
	private UIItemCtrl m_ItemCtrl;
	private UIWidget m_AnchorWidget;
	private UILabel m_NameLabel;
	private UILabel m_LevelLabel;
	private UILabel m_DescLabel;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
		m_AnchorWidget = attrList.m_lstGameObj[1].GetComponent<UIWidget>();
		List<UILabel> labels = attrList.m_lstLabel;
		m_NameLabel = labels[0];
		m_LevelLabel = labels[1];
		m_DescLabel = labels[2];
		// The close handler is wired only when the prefab has a button; without one, clicking
		// outside the tip does nothing.
		if (attrList.m_lstUIButton.Count > 0)
		{
			attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseClick));
		}
	}

	/// <summary>在 pos 处（bIsRight 为摆在右侧）显示等级 nLevel 的神器装备</summary>
	public void Init(Vector3 pos, bool bIsRight, int nLevel)
	{
		Games.Item.CItem item = GameManager.gameManager.PlayerDataPool.TipItem;
		if (item == null)
		{
			// With no tip item nothing is refreshed, so the slot and labels keep whatever they
			// showed last.
			return;
		}
		m_ItemCtrl.ChangeItem(item);
		FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
		if (commonItem != null)
		{
			int quality = Singleton<TipsManager>.Instance.GetShenQiQuality(nLevel);
			string[] colors = ColorManager.ItemQualityColor;
			// A quality outside the colour table, or a missing table, yields null, and the name is
			// then shown without colour instead of throwing.
			string color = colors != null && quality >= 0 && quality < colors.Length ? colors[quality] : null;
			UIManager.SetLabel(m_NameLabel, string.IsNullOrEmpty(color) ? commonItem.Name : ChatTool.SetTextColor(color, commonItem.Name));
			string desc = commonItem.Tips ?? "";
			// Both the "#r" marker and a literal backslash-n in the table text become real line
			// breaks; a null Tips gives an empty description.
			UIManager.SetLabel(m_DescLabel, desc.Replace("#r", "\n").Replace("\\n", "\n"));
		}
		UIManager.SetLabel(m_LevelLabel, "Lv." + nLevel);
		if (m_AnchorWidget != null)
		{
			// The widget's local x moves half its width away from pos.x: width 400 and pos.x 100
			// give 300 on the right, or -100 on the left.
			float halfWidth = m_AnchorWidget.width / 2f;
			m_AnchorWidget.transform.localPosition = new Vector3(bIsRight ? pos.x + halfWidth : pos.x - halfWidth, pos.y, 0f);
		}
	}

	private void OnCloseClick()
	{
		UIManager.CloseUI(UIInfo.TipShenQi);
	}
}
