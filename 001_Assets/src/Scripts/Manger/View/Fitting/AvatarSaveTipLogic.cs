/*
 * Popup for picking one of a part's saved colors before saving. Show stores the part and a
 * callback, plays the pop animation and fills the grid. The grid gets one swatch per ColorList
 * entry, with the first preselected and each Id set to its list index. Clicking a swatch moves the
 * selection. Save hides the popup and passes the part and selected index to the callback, while
 * the two close buttons only hide it.
 */
using UnityEngine;


public class AvatarSaveTipLogic : ComponentBase
{
	/// <summary>
	/// Receives the part and the chosen ColorList index, which stays -1 when the list was empty.
	/// </summary>
	public delegate void AvatarTipDelegate(AvatarPartUnit vPartUnit,int nSelectIndex);
	
	private GameObject m_ColorContainer;
	private Transform m_ColorContainerTr;
	private UILabel m_Content;
	
	private AvatarPartUnit m_AvatarPartUnit;
	private AvatarTipDelegate m_AvatarTipDelegate;
	private int m_nSelectIndex=-1;
	
	public void Show(AvatarPartUnit vPartUnit,AvatarTipDelegate vAvatarTipDelegate)
	{
		m_AvatarPartUnit = vPartUnit;
		m_AvatarTipDelegate = vAvatarTipDelegate;
		UIAnimationUtil.AddPopUIAnimation(2, this.gameObject);
		InitColorButton(vPartUnit);
	}
	
	public override void Awake()
    {	
		m_ColorContainer = transform.Find("Colors/Grid").gameObject;
		m_ColorContainerTr = m_ColorContainer.transform;
		m_Content = transform.Find("MsgContentTxt").GetComponent<UILabel>();
		AttributeList Attr = GetAttrList();
		// Buttons 0 and 1 both close and button 2 saves, so the attribute list needs at least
		// three buttons in this order.
		Attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClose));
		Attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClose));
		Attr.m_lstUIButton[2].onClick.Add(new EventDelegate(OnSaveClick));

		for (int i = 0; i < m_ColorContainerTr.childCount; i++)
		{
		    CheckAndAddComp<AvatarColorItem>(m_ColorContainerTr.GetChild(i).gameObject);
		}
		OnEnable();
	}
	
	private void InitColorButton(AvatarPartUnit vPartUnit)
    {
		if(vPartUnit!=null)
        {
			string t_ItemName = string.Empty;
            Shark.FB_PlayerSkinPart data = Shark.FB_PlayerSkinPartProvider.Instance.GetDataById(vPartUnit.PartId);
			if(data !=null )
            {
				t_ItemName = data.Name;
				m_Content.text = StrDictionary.GetClientDictionaryString_WithNameSex(8801, t_ItemName);
				// The index is reset only when the table row exists. With an empty ColorList it
				// stays -1.
				m_nSelectIndex = -1;
				for(int j = 0; j < m_ColorContainerTr.childCount; j++)
	            {
					// Children past ColorList.Count are hidden. For example, 2 colors over 6
					// children show only children 0 and 1.
					m_ColorContainerTr.GetChild(j).gameObject.SetActive(j < vPartUnit.ColorList.Count);
					if (j >= vPartUnit.ColorList.Count)
						continue;
	                Shark.SMDAvatarPartColor t_SMDAvatarPartColor = vPartUnit.ColorList[j];
					AvatarColorItem t_AvatarColorItem = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_ColorContainerTr.GetChild(j).gameObject);
					UIEventListener.Get(t_AvatarColorItem.gameObject).onClick = OnColorClick;
					t_AvatarColorItem.SetColor(t_SMDAvatarPartColor.Color);
					t_AvatarColorItem.SetLock(false);
					t_AvatarColorItem.HideLabel();
					// The list index, not a color table id, is stored so OnColorClick can report
					// it straight to the callback.
					t_AvatarColorItem.Id = j;
					if (j == 0)
					{
						m_nSelectIndex = 0;
						t_AvatarColorItem.SetSelect(true);
					}
					else
						t_AvatarColorItem.SetSelect(false);
				}
			}
		}
	}
	
	public void OnClose()
    {
		this.gameObject.SetActive(false);
	}
	
	public void OnSaveClick()
    {
		this.gameObject.SetActive(false);
	    if (m_AvatarTipDelegate != null)
	        m_AvatarTipDelegate(m_AvatarPartUnit, m_nSelectIndex);
	}
	
	public void OnColorClick(GameObject go)
	{
	    for (int j = 0; j < m_ColorContainerTr.childCount; j++)
	    {
            AvatarColorItem t_AvatarColorItem2 = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_ColorContainerTr.GetChild(j).gameObject);
            t_AvatarColorItem2.SetSelect(false);
	    }

        AvatarColorItem t_AvatarColorItem = ComponentFactory.Inst.GetComponent<AvatarColorItem>(go);
        if (t_AvatarColorItem != null)
        {
            m_nSelectIndex = t_AvatarColorItem.Id;
            t_AvatarColorItem.SetSelect(true);
        }
	}
}
