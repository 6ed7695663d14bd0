/*
 * One clickable branch-mission entry. Init binds a mission unit and its logic, shows the mission
 * name from the dictionary table and draws the item unselected. A click makes the unit the logic's
 * current mission, turns off auto-select and draws the item selected. SetSelect swaps the
 * highlight and label colour and shows one marker for the mission's state.
 */
using Enums;
using GameUI;
using Games;
using Shark;
using UnityEngine;

public class BranchItem : ComponentBase
{
	public int MissionId
	{
		get
		{
			// Returns -1 when no unit is bound.
			if (this.m_MissionUnit != null)
			{
				return this.m_MissionUnit.MissionId;
			}
			return -1;
		}
	}

	public override void Awake()
	{
		this.InitAttr();
	}

	private void InitAttr()
	{
		// Reads the AttributeList on this GameObject. The indices must match the order of the
		// prefab's list.
		AttributeList component = base.gameObject.GetComponent<AttributeList>();
		this.m_Label = component.m_lstLabel[0];
		this.m_Select = component.m_lstGameObj[0];
		this.m_Bg = component.m_lstGameObj[1];
		this.m_Invalid = component.m_lstGameObj[2];
		this.m_Accepted = component.m_lstGameObj[3];
		this.m_Completed = component.m_lstGameObj[4];
		this.m_Failed = component.m_lstGameObj[5];
		base.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnBranchClick)));
	}

	public void Init(MissionLogic_Other vMissionLogic, MissionUnit vMissionUnit)
	{
		this.m_MissionLogic = vMissionLogic;
		this.m_MissionUnit = vMissionUnit;
		if (this.m_MissionUnit != null)
		{
			FB_MissionDictionary dataById = FB_MissionDictionaryProvider.Instance.GetDataById(this.m_MissionUnit.MissionId);
			// If the dictionary row is missing, the label keeps its previous text.
			if (dataById != null)
			{
				this.m_Label.text = dataById.MissionName;
			}
		}
		this.SetSelect(false);
	}

	public void OnBranchClick()
	{
		// An item with no unit ignores clicks.
		if (this.m_MissionUnit != null)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
			this.m_MissionLogic.SetCurrentMission(this.m_MissionUnit);
			this.m_MissionLogic.m_bAutoSelect = false;
			this.SetSelect(true);
		}
	}

	public void SetSelect(bool bSelect)
	{
		this.m_Select.SetActive(bSelect);
		this.m_Bg.SetActive(!bSelect);
		UIManager.SetLabelColor(this.m_Label, bSelect ? "[2D303Cff]" : "[B8D7FFff]");
		EMission_State state = (this.m_MissionUnit != null) ? this.m_MissionUnit.State : EMission_State.Invalid;
		// A null unit counts as Invalid. States other than the four handled here leave the markers
		// as they were.
		if (state != EMission_State.Invalid)
		{
			if (state == EMission_State.Accepted)
			{
				this.m_Accepted.SetActive(true);
				this.m_Invalid.SetActive(false);
				this.m_Completed.SetActive(false);
				this.m_Failed.SetActive(false);
			}
			else if (state == EMission_State.Completed)
			{
				this.m_Accepted.SetActive(false);
				this.m_Invalid.SetActive(false);
				this.m_Completed.SetActive(true);
				this.m_Failed.SetActive(false);
			}
			else if (state == EMission_State.Failed)
			{
				this.m_Accepted.SetActive(false);
				this.m_Invalid.SetActive(false);
				this.m_Completed.SetActive(false);
				this.m_Failed.SetActive(true);
			}
		}
		else
		{
			this.m_Accepted.SetActive(false);
			this.m_Invalid.SetActive(true);
			this.m_Completed.SetActive(false);
			this.m_Failed.SetActive(false);
		}
	}

	public UILabel m_Label;

	private GameObject m_Select;

	private GameObject m_Bg;

	private GameObject m_Invalid;

	private GameObject m_Accepted;

	private GameObject m_Completed;

	private GameObject m_Failed;

	private MissionLogic_Other m_MissionLogic;

	private MissionUnit m_MissionUnit;
}
