/*
 * Drives one selectable row of a minimap target list. Awake takes its backgrounds, labels and shoe
 * parts from the attribute list by position and wires up the shoe button. Setters recolour the
 * name by quality, show or hide the shoe and shift the labels to fit, and swap the selected and
 * unselected backgrounds. A shoe click checks the shoe condition, closes UI 41 and builds an
 * auto-search path to the row's minimap target. When the path ends, auto combat starts if the
 * target's NPC id is found in the scene NPC table.
 */
using System;
using Enums;
using Shark;
using UnityEngine;

public class TargetItemData : ComponentBase
{
	public override void Awake()
	{
		this.SetAttributes();
	}

	private void SetAttributes()
	{
		// Indices 0 to 7 must follow the order of the objects in the prefab's attribute list, or
		// the wrong parts get bound.
		AttributeList attrList = base.GetAttrList();
		this.m_selectedBg = attrList.m_lstGameObj[0];
		this.m_unSelectedBg = attrList.m_lstGameObj[1];
		this.m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
		this.m_unSelectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
		this.m_levelRangeLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
		this.m_shoeIcon = attrList.m_lstGameObj[5];
		this.m_selectShoeBG = attrList.m_lstGameObj[6];
		this.m_unselectShoeBG = attrList.m_lstGameObj[7];
		this.m_shoeIcon.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.FlyShoeBtnOnClick)));
	}

	public int Index { get; set; }

	public void SetTargetName(string sName, int nQuality)
	{
		this.m_strName = sName;
		this.m_selectedNameLabel.text = sName;
		this.m_unSelectedNameLabel.text = sName;
		// Quality is 1-based, so quality 1 picks arrColor[0]. Zero, negative or too-large values
		// leave the colour unchanged, although both labels already show the new text.
		if (nQuality <= 0 || nQuality > MiniMapData.arrColor.Length)
		{
			return;
		}
		UIManager.SetLabelColor(this.m_selectedNameLabel, MiniMapData.arrColor[nQuality - 1]);
		UIManager.SetLabelColor(this.m_unSelectedNameLabel, MiniMapData.arrColor[nQuality - 1]);
	}

	public void SetShoeIcon(bool isShow)
	{
		this.m_shoeIcon.SetActive(isShow);
		this.m_selectShoeBG.SetActive(isShow);
		this.m_unselectShoeBG.SetActive(isShow);
		// When the shoe is shown, all three labels move 24 units right to make room for the icon.
		// Their heights of 20 and -19 stay the same.
		if (isShow)
		{
			this.m_selectedNameLabel.transform.localPosition = new Vector3(24f, 20f, 0f);
			this.m_unSelectedNameLabel.transform.localPosition = new Vector3(24f, 20f, 0f);
			this.m_levelRangeLabel.transform.localPosition = new Vector3(24f, -19f, 0f);
		}
		else
		{
			this.m_selectedNameLabel.transform.localPosition = new Vector3(0f, 20f, 0f);
			this.m_unSelectedNameLabel.transform.localPosition = new Vector3(0f, 20f, 0f);
			this.m_levelRangeLabel.transform.localPosition = new Vector3(0f, -19f, 0f);
		}
	}

	public bool Selected
	{
		get
		{
			return this.m_bSelected;
		}
		set
		{
			this.m_bSelected = value;
			this.m_selectedBg.SetActive(value);
			this.m_unSelectedBg.SetActive(!value);
		}
	}

	public int Type
	{
		get
		{
			return this.m_type;
		}
		set
		{
			this.m_type = value;
		}
	}

	public void FlyShoeBtnOnClick()
	{
		if (!GameManager.gameManager.AutoSearch.CheckUseShoeCondition())
		{
			return;
		}
		UIManager.CloseUI(41, true, false, null, new object[0]);
		if (this.m_miniMapData != null)
		{
			TargetItemData.MiniMapFlyShoe(this.m_miniMapData.Id, true);
		}
	}

	/// <summary>
	/// This is static, so it runs without a row. An unknown id does nothing, and the row's NpcID is
	/// passed as the callback's only argument.
	/// </summary>
	public static void MiniMapFlyShoe(int nMiniMapDataId, bool bUseShoe)
	{
		FB_MiniMap dataById = FB_MiniMapProvider.Instance.GetDataById(nMiniMapDataId);
		if (dataById == null)
		{
			return;
		}
		AutoSearchPoint targetPos = new AutoSearchPoint(dataById.Scene, dataById.PosX, dataById.PosZ, 0, nMiniMapDataId, 0f, bUseShoe, 1, -1);
		GameManager.gameManager.AutoSearch.BuildPath(targetPos, true, true, 2f, new AutoSearch.PathSearchDelegate(TargetItemData.AutoSelectMonsterOnEnd), new object[]
		{
			dataById.NpcID
		});
	}

	public static void AutoSelectMonsterOnEnd(params object[] objects)
	{
		// The cast needs objects[0] to be the boxed int that MiniMapFlyShoe passes.
		int sceneNpcId = (int)objects[0];
		if (FB_SceneNpcProvider.Instance.GetDataById(sceneNpcId) != null)
		{
			Singleton<ObjManager>.GetInstance().MainPlayer.EnterAutoCombat();
		}
	}

	public UnityEngine.GameObject m_selectedBg;

	public UnityEngine.GameObject m_unSelectedBg;

	public UILabel m_selectedNameLabel;

	public UILabel m_unSelectedNameLabel;

	public UILabel m_levelRangeLabel;

	public FB_MiniMap m_miniMapData;

	public UnityEngine.GameObject m_shoeIcon;

	public UnityEngine.GameObject m_selectShoeBG;

	public UnityEngine.GameObject m_unselectShoeBG;

	private string m_strName;

	private float m_intPosX;

	private float m_intPosY;

	private float m_intPosZ;

	private bool m_bSelected;

	private int m_type;

	private int m_npcId;
}
