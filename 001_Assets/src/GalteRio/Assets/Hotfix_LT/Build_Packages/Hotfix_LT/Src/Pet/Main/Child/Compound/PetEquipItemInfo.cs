/*
 * Draws one slot of the compound panel in one of three states: an empty placeholder, a locked
 * marker, or an item with a take-off button. Awake binds the child objects and the parent panel.
 * SetSate switches which children are visible and records the item shown. Taking an item off
 * returns the slot to Empty and then has the parent panel recompute its rate and resync the
 * breathing tweens. SyncBreathing restarts the placeholder's alpha tween only while the slot is
 * empty.
 */
using Shark;
using UnityEngine;

public class PetEquipItemInfo : ComponentBase
{
	public enum EState
	{
		Empty,
		Lock,
		Item
	}

	public ShenShouItemCtrl m_itemCtrl;

	public GameObject m_emptyItem;

	public GameObject m_lockObj;

	public GameObject m_takeOffBtn;

	private EState m_state;

	public SMDShenShouItem m_CItem;

	public PetEquipCompoundPanel m_parentPanel;

	/// <summary>
	/// The attribute list has a fixed order: index 0 is the item view, 1 the empty placeholder, 2
	/// the lock marker, 3 the take-off button and 4 the parent panel.
	/// </summary>
	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_itemCtrl = CheckAndAddComp<ShenShouItemCtrl>(attrList.m_lstGameObj[0]);
		m_emptyItem = attrList.m_lstGameObj[1];
		m_lockObj = attrList.m_lstGameObj[2];
		m_takeOffBtn = attrList.m_lstGameObj[3];
		m_parentPanel = CheckAndAddComp<PetEquipCompoundPanel>(attrList.m_lstGameObj[4]);
		// Plain assignment replaces any earlier click handler, so running Awake again does not
		// stack handlers.
		UIEventListener.Get(m_takeOffBtn).onClick = TakeOffBtnOnClick;
	}

	public void TakeOffBtnOnClick(GameObject go)
	{
		m_itemCtrl.gameObject.SetActive(value: false);
		m_emptyItem.SetActive(value: true);
		// vCItem defaults to null here, so this call also clears m_CItem and hides the take-off
		// button.
		SetSate(EState.Empty);
		// The parent is refreshed only after this slot's state has been set to Empty.
		m_parentPanel.UpdateRate();
		m_parentPanel.SyncAllBreathing();
	}

	/// <summary>
	/// The switch leaves the take-off button alone in the Item case. After the switch, the button
	/// is shown and the item view is filled whenever vCItem is non-null, whatever the state.
	/// </summary>
	public void SetSate(EState eState, SMDShenShouItem vCItem = null)
	{
		m_state = eState;
		switch (eState)
		{
		case EState.Empty:
			m_emptyItem.SetActive(value: true);
			m_lockObj.SetActive(value: false);
			m_itemCtrl.gameObject.SetActive(value: false);
			m_takeOffBtn.SetActive(value: false);
			break;
		case EState.Lock:
			m_emptyItem.SetActive(value: false);
			m_lockObj.SetActive(value: true);
			m_itemCtrl.gameObject.SetActive(value: false);
			m_takeOffBtn.SetActive(value: false);
			break;
		case EState.Item:
			m_emptyItem.SetActive(value: false);
			m_lockObj.SetActive(value: false);
			m_itemCtrl.gameObject.SetActive(value: true);
			break;
		}
		// m_CItem is overwritten on every call, so a call without an item clears it.
		m_CItem = vCItem;
		if (vCItem != null)
		{
			m_itemCtrl.SetItem(vCItem);
			m_takeOffBtn.SetActive(value: true);
		}
	}

	public EState GetState()
	{
		return m_state;
	}

	public void SyncBreathing()
	{
		if (GetState() == EState.Empty)
		{
			// This needs a child named "Sprite" that carries a TweenAlpha. Restarting the tween
			// from its beginning lets slots that are restarted together pulse in step.
			TweenAlpha component = m_emptyItem.transform.Find("Sprite").GetComponent<TweenAlpha>();
			component.ResetToBeginning();
			component.PlayForward();
		}
	}
}
