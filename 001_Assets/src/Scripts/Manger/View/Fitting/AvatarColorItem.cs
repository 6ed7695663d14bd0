/*
 * A single color swatch used by the fitting dye screens. Awake caches its child sprite, selection
 * frame, empty marker and lock icon once. List owners then paint it, lock or select it, and tag it
 * with an Id whose meaning they decide.
 */
using UnityEngine;

public class AvatarColorItem : ComponentBase
{
	private UISprite m_ColorItem;
	private UISprite m_Select;
	private Transform m_Empty;
	private GameObject m_Lock;
	private int m_Id = - 1;

	public override void Awake()
	{
		m_ColorItem = transform.Find("Sprite").GetComponent<UISprite>();
		m_Select = transform.Find("Select").GetComponent<UISprite>();
		m_Empty = transform.Find("Empty");
		m_Lock = transform.Find("Lock").gameObject;
	
		OnEnable();
	}

	public int Id
	{
		get
		{
			return m_Id;
		}
		set
		{
			m_Id = value;
		}
	}

	public void SetColor(int nColor)
	{
		if(!m_ColorItem.gameObject.activeSelf)
			m_ColorItem.gameObject.SetActive(true);
		m_ColorItem.color = FittingTool.ConvetIntToColor(nColor);
	}

	public void HideLabel()
	{
		if(m_Empty != null && m_Empty)
		{
			if(m_Empty.gameObject.activeSelf)
				m_Empty.gameObject.SetActive(false);
		}
	}

	public void SetLock(bool bLock)
	{
		if(m_Lock)
			m_Lock.SetActive(bLock);
	}

	/// <summary>
	/// Unlike the int overload, this leaves the sprite's active state alone, so after SetEmpty the
	/// new color stays hidden.
	/// </summary>
	public void SetColor(Color vColor)
    {
        m_ColorItem.color = vColor;
	}

	/// <summary>
	/// Reads the sprite color back in packed int form, the inverse of the int SetColor. Recommended
	/// lists pass this value to the dye logic.
	/// </summary>
	public int GetColor()
	{
		return  FittingTool.ConvertColorToInt( m_ColorItem.color) ;
	}

	public void SetEmpty()
	{
		if(m_Empty)
		{
			m_Empty.gameObject.SetActive(true);
			m_ColorItem.gameObject.SetActive(false);
		}
	}

	public void SetSelect(bool bSelect)
	{	
		if(m_Select)
		{
			m_Select.gameObject.SetActive(bSelect);
		}
	}
}
