/*
 * Draws one row of the equipment selection list: the item's icon view and its configured name. A
 * UIEventTrigger on the row plays a sound and highlights the row while it is pressed, and clears
 * the highlight on release. Init stores the item in m_equipInfo, which the selection panel reads
 * when the row is clicked.
 */
using Shark;
using UnityEngine;

public class PetEquipTableItem : ComponentBase
{
	public GameObject m_unSelectedBg;

	public GameObject m_selectedBg;

	public ShenShouItemCtrl m_itemCtrl;

	public UILabel m_nameLabel;

	public SMDShenShouItem m_equipInfo;

	public override void Awake()
	{
		SetAttributes();
	}

	private void SetAttributes()
	{
		AttributeList attrList = GetAttrList();
		m_unSelectedBg = attrList.m_lstGameObj[0];
		m_selectedBg = attrList.m_lstGameObj[1];
		m_itemCtrl = CheckAndAddComp<ShenShouItemCtrl>(attrList.m_lstGameObj[2]);
		m_nameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
		// The row object must already carry a UIEventTrigger. Otherwise GetComponent yields null
		// and the Add calls below fail.
		UIEventTrigger component = gameObject.GetComponent<UIEventTrigger>();
		component.onPress.Add(new EventDelegate(OnPetEquipTableItemPress));
		component.onRelease.Add(new EventDelegate(OnPetEquipTableItemRelease));
	}

	public bool Selected
	{
		get
		{
			return m_selectedBg.gameObject.activeSelf;
		}
		set
		{
			m_selectedBg.gameObject.SetActive(value);
			m_unSelectedBg.gameObject.SetActive(!value);
		}
	}

	public void OnPetEquipTableItemPress()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		Selected = true;
	}

	public void OnPetEquipTableItemRelease()
	{
		Selected = false;
	}

	/// <summary>
	/// If there is no config row for vCItem.Id, the name label keeps its earlier text, which
	/// matters when a row is reused.
	/// </summary>
	public void Init(SMDShenShouItem vCItem)
	{
		m_equipInfo = vCItem;
		m_itemCtrl.SetItem(vCItem);
		FB_ShenShouEquipBase dataById = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vCItem.Id);
		if (dataById != null)
		{
			m_nameLabel.text = dataById.Name;
		}
	}
}
