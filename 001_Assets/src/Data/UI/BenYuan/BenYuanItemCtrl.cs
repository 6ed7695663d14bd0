/*
 * Drives one inventory cell for a BenYuan item: it shows the item's icon, step, level, quality
 * frame and effect, stars and bind mark, and reacts to taps. Awake finds the child widgets by
 * name. ChangeItem then takes either a table id or a held unit, looks up the table row through
 * FB_BenYuanItemBaseProvider and redraws every part. Which tap handler runs is picked by one of
 * the SetButton* methods. Several handlers share PlayerDataPool.BenYuanItemCtrl and
 * TipBenYuanItem, so that tapping one cell deselects the cell that was registered before it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class BenYuanItemCtrl : ComponentBase
{
	public bool IsSelect
	{
		get
		{
			return this.m_IsSelect;
		}
	}

	public SMDBenYuanItemUnit Item
	{
		get
		{
			return this.m_Item;
		}
	}

	public FB_BenYuanItemBase ItemData
	{
		get
		{
			return this.m_BenYuanData;
		}
	}

	public override void Awake()
	{
		this.InitInspector();
	}

	/// <summary>
	/// Each lookup uses an exact child name. When a child is missing, the public field keeps
	/// whatever was assigned in the Inspector; m_Select is never looked up here, so it only has a
	/// value if assigned there.
	/// </summary>
	private void InitInspector()
	{
		UnityEngine.Transform childTr = base.transform.Find("SelectIcon");
		if (childTr != null)
		{
			this.m_Icon = childTr.GetComponent<UISprite>();
		}
		childTr = base.transform.Find("QuaiityIcon");
		if (childTr != null)
		{
			this.m_Quality = childTr.GetComponent<UISprite>();
		}
		childTr = base.transform.Find("BenYuanLvl");
		if (childTr != null)
		{
			this.m_LevelLabel = childTr.GetComponent<UILabel>();
		}
		childTr = base.transform.Find("BenYuanJie");
		if (childTr != null)
		{
			this.m_JieLabel = childTr.GetComponent<UILabel>();
		}
		childTr = base.transform.Find("Star");
		if (childTr != null)
		{
			this.m_StarRoot = childTr.gameObject;
			this.m_StarRootTr = this.m_StarRoot.transform;
		}
		childTr = base.transform.Find("Combat");
		if (childTr != null)
		{
			this.m_Combat = childTr.gameObject;
		}
		childTr = base.transform.Find("Bind");
		if (childTr != null)
		{
			this.m_Bind = childTr.gameObject;
		}
		childTr = base.transform.Find("QualityEffect");
		if (childTr != null)
		{
			this.m_QualityEffect = base.CheckAndAddComp<QualityEffect>(childTr.gameObject, true, null);
		}
		// The SetButton* methods dereference m_Button, so this GameObject needs a UIButton and
		// Awake must have run first.
		this.m_Button = base.gameObject.GetComponent<UIButton>();
	}

	/// <summary>
	/// Each SetButton* method clears onClick before adding its handler, so only the most recently
	/// chosen handler fires.
	/// </summary>
	public void SetButtonOnBtnOnClic()
	{
		this.m_Button.onClick.Clear();
		EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.OnBtnOnClic));
	}

	public void SetButtonNoneBtnOnClick()
	{
		this.m_Button.onClick.Clear();
		EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.NoneBtnOnClick));
	}

	public void SetButtonAuctionBtnOnClick()
	{
		this.m_Button.onClick.Clear();
		EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.AuctionBtnOnClick));
	}

	public void SetButtonBtnOnClickByAuction()
	{
		this.m_Button.onClick.Clear();
		EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.BtnOnClickByAuction));
	}

	public void SetButtonOnBtnClick2()
	{
		this.m_Button.onClick.Clear();
		EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.OnButtonClick2));
	}

	public void SetButtonNoSMDOnClick()
	{
		this.m_Button.onClick.Clear();
		EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.NoSMDBtnOnClick));
	}

	public void SetButtonPreviewBtnOnClick()
	{
		this.m_Button.onClick.Clear();
		EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.PreviewBtnOnClick));
	}

	/// <summary>
	/// The unit built here carries only Id and the table's StarCount; Level, IsBind and Guid keep
	/// the new unit's defaults. An id with no table row leaves both m_Item and m_BenYuanData null,
	/// so the cell draws empty.
	/// </summary>
	public void ChangeItem(int nItemId)
	{
		this.m_BenYuanData = FB_BenYuanItemBaseProvider.Instance.GetDataById(nItemId);
		this.m_Item = null;
		if (this.m_BenYuanData != null)
		{
			this.m_Item = new SMDBenYuanItemUnit();
			this.m_Item.Id = nItemId;
			this.m_Item.StarCount = this.m_BenYuanData.StarCount;
		}
		// InitQualityEffect resets the effect before UpdateQuality reapplies it, and
		// SetSelect(false) means every item change drops the selection.
		this.InitQualityEffect();
		this.UpdateIcon();
		this.UpdateLevel();
		this.UpdateQuality();
		this.UpdateStar();
		this.UpdateCombat();
		this.SetSelect(false);
		this.UpdateBind();
	}

	/// <summary>
	/// A null unit clears the cell. A unit whose Id has no table row is still kept in m_Item, but
	/// with no data the icon, quality and level are cleared.
	/// </summary>
	public void ChangeItem(SMDBenYuanItemUnit vItem)
	{
		this.m_BenYuanData = null;
		this.m_Item = vItem;
		if (vItem != null)
		{
			this.m_BenYuanData = FB_BenYuanItemBaseProvider.Instance.GetDataById(vItem.Id);
		}
		this.InitQualityEffect();
		this.UpdateIcon();
		this.UpdateLevel();
		this.UpdateQuality();
		this.UpdateStar();
		this.UpdateCombat();
		this.SetSelect(false);
		this.UpdateBind();
	}

	public void SetSelect(bool bSelect)
	{
		// A selection is only kept when both the unit and its table row exist, so an empty cell
		// can never read as selected.
		if (this.m_Item == null || this.m_BenYuanData == null)
		{
			bSelect = false;
		}
		this.m_IsSelect = bSelect;
		if (this.m_Select != null)
		{
			this.m_Select.SetActive(this.m_IsSelect);
		}
	}

	private void UpdateIcon()
	{
		// Passing a null atlas blanks the icon sprite for an empty cell.
		if (this.m_BenYuanData == null)
		{
			UIManager.SetAtlas(this.m_Icon, null);
			return;
		}
		UIManager.SetSprite(this.m_Icon, this.m_BenYuanData.Icon, this.m_Atla);
	}

	private void UpdateLevel()
	{
		// Both labels must exist for either one to be written; if one is missing, neither changes.
		if (this.m_BenYuanData == null)
		{
			if (this.m_JieLabel != null && this.m_LevelLabel != null)
			{
				this.m_JieLabel.text = string.Empty;
				this.m_LevelLabel.text = string.Empty;
				return;
			}
		}
		else if (this.m_JieLabel != null && this.m_LevelLabel != null)
		{
			this.m_JieLabel.text = BenYuanData.GetJieLvl2(this.m_BenYuanData.Step);
			if (this.m_Item != null)
			{
				// Example: with MaxLevel 10, a unit at Level 10 shows dictionary string 1662123,
				// Level 3 shows "+3", and Level 0 shows nothing.
				if (this.m_Item.Level > 0)
				{
					if (this.m_BenYuanData.MaxLevel == this.m_Item.Level)
					{
						this.m_LevelLabel.text = StrDictionary.GetClientDictionaryString(1662123, new object[0]);
					}
					else
					{
						// The builder comes from the MyStrBuilder pool and goes back to it once
						// the string has been taken.
						StringBuilder stringBuilder = MyStrBuilder.Get();
						stringBuilder.Append("+");
						stringBuilder.Append(this.m_Item.Level);
						string levelText = stringBuilder.ToString();
						MyStrBuilder.Recycle(stringBuilder);
						this.m_LevelLabel.text = levelText;
					}
				}
				else
				{
					this.m_LevelLabel.text = string.Empty;
				}
			}
			else
			{
				this.m_LevelLabel.text = string.Empty;
			}
		}
	}

	private void UpdateQuality()
	{
		// m_Quality is used here without a null check, so it must have been found or assigned
		// before ChangeItem runs.
		if (this.m_BenYuanData == null)
		{
			this.m_Quality.enabled = false;
			this.ClearQualityEffect();
			return;
		}
		this.m_Quality.enabled = true;
		UIManager.SetItemQualityIcon(this.m_Quality, this.m_BenYuanData.Quality);
		this.SetQualityEffect();
	}

	public void InitQualityEffect()
	{
		if (this.m_QualityEffect == null)
		{
			return;
		}
		// With bNeedQualityEffect false the effect object is hidden. SetQualityEffect still
		// configures the effect afterwards, but it stays invisible.
		if (!this.bNeedQualityEffect)
		{
			this.m_QualityEffect.gameObject.SetActive(false);
			return;
		}
		this.m_QualityEffect.gameObject.SetActive(true);
		this.m_QualityEffect.ClearEffect();
	}

	/// <summary>
	/// Both the cached effect and the one currently found under the child "QualityEffect" are
	/// cleared.
	/// </summary>
	public void ClearQualityEffect()
	{
		if (this.m_QualityEffect == null)
		{
			return;
		}
		this.m_QualityEffect.ClearEffect();
		UnityEngine.Transform effectTr = base.transform.Find("QualityEffect");
		if (effectTr != null)
		{
			QualityEffect qualityEffect = base.CheckAndAddComp<QualityEffect>(effectTr.gameObject, true, null);
			if (qualityEffect != null)
			{
				qualityEffect.ClearEffect();
			}
		}
	}

	public void SetQualityEffect()
	{
		if (this.m_QualityEffect == null)
		{
			return;
		}
		if (this.m_BenYuanData != null)
		{
			// The unit's StarCount is preferred over the table's, so a held item shows its own
			// stars.
			int starLevel = (this.m_Item != null) ? this.m_Item.StarCount : this.m_BenYuanData.StarCount;
			UIManager.SetItemQualityIcon(this.m_Quality, this.m_BenYuanData.Quality);
			// The effect is drawn three depth steps above the icon so it renders over it. This
			// needs m_Icon to be set.
			this.m_QualityEffect.SetQualityEffect(this.m_BenYuanData.Quality, starLevel, this.m_Icon.depth + 3, 1f);
		}
	}

	/// <summary>
	/// Example: a StarCount of 3 with five star children turns on children 0 to 2 and hides 3 and
	/// 4. Without data or a unit the count is 0 and all stars are hidden.
	/// </summary>
	private void UpdateStar()
	{
		if (this.m_StarRoot == null)
		{
			return;
		}
		int starCount = 0;
		if (this.m_BenYuanData != null)
		{
			starCount = this.m_BenYuanData.StarCount;
		}
		if (this.m_Item != null)
		{
			starCount = this.m_Item.StarCount;
		}
		for (int i = 0; i < this.m_StarRootTr.childCount; i++)
		{
			this.m_StarRootTr.GetChild(i).gameObject.SetActive(starCount > i);
		}
	}

	private void UpdateCombat()
	{
	}

	public void IsShowBtn(bool bFlag)
	{
		this.m_bIsShowBtn = bFlag;
	}

	public void IsEquiped(bool bFlag)
	{
		this.m_bIsEquiped = bFlag;
	}

	private void UpdateBind()
	{
		// An empty cell never shows the bind mark.
		if (this.m_Item == null)
		{
			this.SetBind(false);
			return;
		}
		this.SetBind(this.m_Item.IsBind);
	}

	public void SetBind(bool bFlag)
	{
		if (this.m_Bind != null)
		{
			this.m_Bind.SetActive(bFlag);
		}
	}

	public void SetGetPath(bool bFlag)
	{
		this.m_IsGetPath = bFlag;
	}

	/// <summary>
	/// Deselects the previously registered cell, then makes this cell the current one and its unit
	/// the tip item.
	/// </summary>
	public void NoneBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl.SetSelect(false);
		}
		GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl = this;
		GameManager.gameManager.PlayerDataPool.TipBenYuanItem = this.m_Item;
		// The position is taken in the local space of the first UIRoot, so at least one UIRoot
		// must exist. It is shifted half the quality frame's width toward x = 0 and raised half
		// its height.
		Vector3 tipPos = UIRoot.list[0].transform.InverseTransformPoint(base.transform.position);
		if (tipPos.x > 0f)
		{
			tipPos.x -= this.m_Quality.width / 2f;
		}
		else
		{
			tipPos.x += this.m_Quality.width / 2f;
		}
		tipPos.y += this.m_Quality.height / 2f;
	}

	/// <summary>
	/// Bound items are refused with tip 3328 before anything is registered. Unlike the other
	/// handlers, this one does not deselect the previously registered cell.
	/// </summary>
	public void AuctionBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (this.Item != null)
		{
			if (this.m_Item.IsBind)
			{
				MessageTipManager.ShowTips(3328, new object[0]);
				return;
			}
			GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl = this;
			GameManager.gameManager.AuctionManager.ToPopAuctionItemTip(this.m_Item, EAuctionItemType.EAuction_BenYuan);
		}
	}

	/// <summary>
	/// Works like OnBtnOnClic but plays no sound, sets IsAuctionTip before comparing, and passes
	/// false as the last InitCompare argument.
	/// </summary>
	public void BtnOnClickByAuction()
	{
		if (this.m_BenYuanData == null)
		{
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl.SetSelect(false);
		}
		GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl = this;
		GameManager.gameManager.PlayerDataPool.TipBenYuanItem = this.m_Item;
		// A row whose Component is 0 stops after the position is computed; only nonzero Components
		// go on to the equipped-item comparison.
		if (this.m_BenYuanData.Component == 0)
		{
			Vector3 tipPos = UIRoot.list[0].transform.InverseTransformPoint(base.transform.position);
			if (tipPos.x > 0f)
			{
				tipPos.x -= this.m_Quality.width / 2f;
			}
			else
			{
				tipPos.x += this.m_Quality.width / 2f;
			}
			tipPos.y += this.m_Quality.height / 2f;
			return;
		}
		GameManager.gameManager.PlayerDataPool.IsAuctionTip = true;
		SMDBenYuanItemUnit vSameEquip;
		// IsEquipSame only returns true after setting vSameEquip, so the null check inside always
		// passes.
		if (this.IsEquipSame(out vSameEquip))
		{
			if (vSameEquip != null)
			{
				// UI 369 is opened with a callback. The lambda reads this.m_Item when the callback
				// runs, so a ChangeItem in between would compare the new item.
				UIManager.ShowUI(369, delegate(bool bSync, object[] vParam)
				{
					UnityEngine.GameObject uiobject = UIManager.GetUIByUIInfo(369);
					if (uiobject != null)
					{
						TipBenYuanEquipCompare tipBenYuanEquipCompare = this.CheckAndAddComp<TipBenYuanEquipCompare>(uiobject, true, null);
						tipBenYuanEquipCompare.InitCompare(vSameEquip, this.m_Item, false);
					}
				}, new object[0]);
				return;
			}
		}
		else
		{
			Vector3 tipPos = UIRoot.list[0].transform.InverseTransformPoint(base.transform.position);
			if (tipPos.x > 0f)
			{
				tipPos.x -= this.m_Quality.width / 2f;
			}
			else
			{
				tipPos.x += this.m_Quality.width / 2f;
			}
			tipPos.y += this.m_Quality.height / 2f;
		}
	}

	public void OnBtnOnClic()
	{
		// The sound plays even for an empty cell, because it comes before the null check.
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (this.m_BenYuanData == null)
		{
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl.SetSelect(false);
		}
		GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl = this;
		GameManager.gameManager.PlayerDataPool.TipBenYuanItem = this.m_Item;
		if (this.m_BenYuanData.Component == 0)
		{
			Vector3 tipPos = UIRoot.list[0].transform.InverseTransformPoint(base.transform.position);
			if (tipPos.x > 0f)
			{
				tipPos.x -= this.m_Quality.width / 2f;
			}
			else
			{
				tipPos.x += this.m_Quality.width / 2f;
			}
			tipPos.y += this.m_Quality.height / 2f;
			return;
		}
		SMDBenYuanItemUnit vSameEquip;
		if (this.IsEquipSame(out vSameEquip))
		{
			if (vSameEquip != null)
			{
				UIManager.ShowUI(369, delegate(bool bSync, object[] vParam)
				{
					UnityEngine.GameObject uiobject = UIManager.GetUIByUIInfo(369);
					if (uiobject != null)
					{
						TipBenYuanEquipCompare tipBenYuanEquipCompare = this.CheckAndAddComp<TipBenYuanEquipCompare>(uiobject, true, null);
						tipBenYuanEquipCompare.InitCompare(vSameEquip, this.m_Item, true);
					}
				}, new object[0]);
				return;
			}
		}
		else
		{
			Vector3 tipPos = UIRoot.list[0].transform.InverseTransformPoint(base.transform.position);
			if (tipPos.x > 0f)
			{
				tipPos.x -= this.m_Quality.width / 2f;
			}
			else
			{
				tipPos.x += this.m_Quality.width / 2f;
			}
			tipPos.y += this.m_Quality.height / 2f;
			// the item's tip (368, TipBenYuanEquip) at the cell, on the side away from it
			bool bIsRight = tipPos.x <= 0f;
			// tipPos and bIsRight are captured by the callback, which adds TipBenYuanEquip to UI
			// 368 once that UI is available.
			UIManager.ShowUI(368, delegate(bool bSync, object[] vParam)
			{
				UnityEngine.GameObject tip = UIManager.GetUIByUIInfo(368);
				if (tip != null)
				{
					this.CheckAndAddComp<TipBenYuanEquip>(tip, true, null).Init(tipPos, bIsRight, true);
				}
			}, new object[0]);
		}
	}

	/// <summary>
	/// Toggles only this cell and broadcasts Event_BenYuanItemClick with the unit, this cell and
	/// the new state. PlayerDataPool is left untouched, so other cells keep their selection.
	/// </summary>
	public void OnButtonClick2()
	{
		if (this.m_BenYuanData == null)
		{
			return;
		}
		if (!this.IsSelect)
		{
			this.SetSelect(true);
		}
		else
		{
			this.SetSelect(false);
		}
		CEventManager.Instance.FireEvent<SMDBenYuanItemUnit, BenYuanItemCtrl, bool>(EEventType.Event_BenYuanItemClick, this.Item, this, this.IsSelect, null);
	}

	/// <summary>
	/// Both this handler and PreviewBtnOnClick only play the tap sound.
	/// </summary>
	public void NoSMDBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
	}

	public void PreviewBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
	}

	/// <summary>
	/// Returns the first equipped unit, in list order, whose table row has the same Component as
	/// this item but a different Guid; equipped units with no table row are skipped. Example: for
	/// this item with Component 2 and Guid A, and an equip list of [Component 1, Component 2 with
	/// Guid B], it returns the unit with Guid B. It reads m_BenYuanData and m_Item, so callers
	/// check the data first.
	/// </summary>
	private bool IsEquipSame(out SMDBenYuanItemUnit vSameEquip)
	{
		bool result = false;
		vSameEquip = null;
		List<SMDBenYuanItemUnit> equipList = GameManager.gameManager.PlayerDataPool.BenYuanData.EquipList;
		for (int i = 0; i < equipList.Count; i++)
		{
			SMDBenYuanItemUnit item = equipList[i];
			FB_BenYuanItemBase dataById = FB_BenYuanItemBaseProvider.Instance.GetDataById(item.Id);
			if (dataById != null && dataById.Component == this.m_BenYuanData.Component && this.m_Item.Guid != item.Guid)
			{
				vSameEquip = item;
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Atlas handed to UIManager.SetSprite together with the icon name from the table row.
	/// </summary>
	public UIAtlas m_Atla;

	public UISprite m_Icon;

	public UISprite m_Quality;

	public UILabel m_JieLabel;

	public UILabel m_LevelLabel;

	/// <summary>
	/// The number of children under the star root sets the most stars that can be shown.
	/// </summary>
	public GameObject m_StarRoot;

	public UnityEngine.Transform m_StarRootTr;

	public GameObject m_Select;

	public GameObject m_Combat;

	public GameObject m_Bind;

	private bool m_bIsShowBtn;

	private bool m_bIsEquiped;

	private bool m_IsSelect;

	/// <summary>
	/// Starts true; it is only written by SetGetPath.
	/// </summary>
	private bool m_IsGetPath = true;

	private SMDBenYuanItemUnit m_Item;

	private FB_BenYuanItemBase m_BenYuanData;

	/// <summary>
	/// Public switch read by InitQualityEffect; when false, the quality effect object is kept
	/// hidden.
	/// </summary>
	public bool bNeedQualityEffect = true;

	private QualityEffect m_QualityEffect;

	private UIButton m_Button;
}
