/*
 * Shows a dismissable box that lists cards by name under a title and a message, and can send the
 * player on to the card shop. Awake binds widgets and button handlers from the attribute list.
 * Init fills the grid with one name row per card, coloured by quality. OK closes the box and, when
 * the card list is not empty, fires events that return to the card main panel and switch to tab 3.
 * It also writes shop-opening state into the player's card game data. Every close path plays a
 * sound and runs the shared close animation, which deactivates the object when it ends.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class CardShortageMessageBox : ComponentBase
{
	public UILabel m_titleLabel;

	public UILabel m_contentLabel;

	public UIScrollView m_scrollView;

	public GameObject m_prfbCardName;

	public UIGrid m_grid;

	private GameObject itemRoot01;

	private ListStarPictureInfo m_lspi;

	private List<ListCardInfo> m_cardList;

	public override void Awake()
	{
		SetAttributes();
	}

	/// <summary>
	/// Binding depends on the order of the attribute list: entries 0–4 are title, content, scroll
	/// view, row prefab and grid, and 5–8 are the mask, OK, cancel and close buttons. Reordering
	/// that list rebinds everything.
	/// </summary>
	private void SetAttributes()
	{
		AttributeList attrList = GetAttrList();
		m_titleLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();
		m_contentLabel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
		m_scrollView = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();
		m_prfbCardName = attrList.m_lstGameObj[3];
		m_grid = attrList.m_lstGameObj[4].GetComponent<UIGrid>();
		// The null check keeps a second root node from being made if binding runs again.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		attrList.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(MaskLayerOnClick));
		attrList.m_lstGameObj[6].GetComponent<UIButton>().onClick.Add(new EventDelegate(OkBtnOnClick));
		attrList.m_lstGameObj[7].GetComponent<UIButton>().onClick.Add(new EventDelegate(CancleBtnOnClick));
		attrList.m_lstGameObj[8].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
	}

	public void Init(ListStarPictureInfo lspi, string title, string content, List<ListCardInfo> list)
	{
		m_lspi = lspi;
		m_cardList = list;
		m_titleLabel.text = title;
		m_contentLabel.text = content;
		// Rows from an earlier Init are hidden first, so a null list leaves the grid empty.
		NGUITools.HideChildren(m_grid, itemRoot01);
		if (list != null)
		{
			for (int i = 0; i < list.Count; i++)
			{
				GameObject child = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbCardName);
				CardNameTableItem cardNameTableItem = CheckAndAddComp<CardNameTableItem>(child);
				if (cardNameTableItem != null)
				{
					// Each card Id must exist in the card base table, since its row is read
					// without a null check.
					FB_CardBase dataById = FB_CardBaseProvider.Instance.GetDataById(list[i].Id);
					cardNameTableItem.m_nameLabel.text = dataById.CardName;
					UIManager.SetLabelColorByQuality(cardNameTableItem.m_nameLabel, dataById.Quality);
				}
			}
		}
		// Forces the grid to lay out the new rows and returns the scroll view to its start
		// position.
		m_grid.RepositionNow = true;
		m_scrollView.ResetPosition();
	}

	public void GoToCardShopBtnOnClick()
	{
		if (m_cardList != null && m_cardList.Count > 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_GetBackToCardMainPanel);
			CEventManager.Instance.FireEvent(EEventType.Event_SetCardGamePanelTab, 3);
			OnShowShopPanel();
		}
	}

	private void OnShowShopPanel()
	{
		GameManager.gameManager.PlayerDataPool.CardGameData.GoToCardShopType = global::CardGameData.eGoToCardShopType.FromStarPictureTab;
		GameManager.gameManager.PlayerDataPool.CardGameData.ShouldOpenPanel = true;
		// Reads m_lspi, so Init must have run with star picture info before any OK click.
		GameManager.gameManager.PlayerDataPool.CardGameData.OpenPanelForStarPictureId = m_lspi.m_starPictureId;
	}

	public void OkBtnOnClick()
	{
		// The close animation starts first; shop navigation then runs only if at least one card
		// was listed.
		CloseBtnOnClick();
		GoToCardShopBtnOnClick();
	}

	public void CancleBtnOnClick()
	{
		CloseBtnOnClick();
	}

	public void CloseBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIAnimationUtil.CommonCloseUI(base.gameObject, OnCloseFinished);
	}

	private void OnCloseFinished()
	{
		base.gameObject.SetActive(value: false);
	}

	public void MaskLayerOnClick()
	{
		CloseBtnOnClick();
	}
}
