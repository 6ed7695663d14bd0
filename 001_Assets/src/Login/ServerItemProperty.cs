/*
 * Drives one entry of the server list: the name, the selection mark, the open time, a server title
 * picture and, on the owned-role page, role info. Awake looks up every child by path and keeps
 * null for any that is absent. Every setter checks for null, so a prefab may leave parts out.
 * Awake re-applies ServerName and Selected, because values set before Awake only reach the backing
 * fields.
 */
using UnityEngine;

/// <summary>
/// 区服列表里的一项：区服名、状态、新服与推荐标记、开服时间、区服标题，在"已有角色"页还显示角色信息
/// 子节点：Name、Flag、Selected、New、TuiJian、OpenTime、SvrTitle、
///         RoleInfo（RoleName、RoleLevel、DianFeng、ServerName）、Face（Icon）
/// </summary>
public class ServerItemProperty : ComponentBase
{
	public int IndexNumber;
	public string ServerIP;
	public Tab_fwqlist m_ServerList;
	public OwnedAccountData m_ownedAccountData;
	public bool IsOwnedAccountPage;

	public UISprite m_flag;
	public GameObject m_NewSignSprite;
	public GameObject m_TuijianSprite;
	public Transform m_roleInfoContainer;
	public UILabel m_roleNameLabel;
	public UILabel m_roleLevelLabel;
	public UISprite m_dianFengIcon;
	public GameObject m_faceContainer;
	public UISprite m_faceIconSprite;

	private UILabel m_NameLabel;
	private UILabel m_RoleServerNameLabel;
	private GameObject m_SelectedGo;
	private UILabel m_OpenTimeLabel;
	private UISprite m_SvrTitleSprite;
	private UITexture m_SvrTitleTexture;
	private string m_ServerName = string.Empty;
	private bool m_bSelected;

	public override void Awake()
	{
		m_NameLabel = FindChild<UILabel>("Name");
		m_flag = FindChild<UISprite>("Flag");
		m_SelectedGo = FindGo("Selected");
		m_NewSignSprite = FindGo("New");
		m_TuijianSprite = FindGo("TuiJian");
		m_OpenTimeLabel = FindChild<UILabel>("OpenTime");
		m_SvrTitleSprite = FindChild<UISprite>("SvrTitle");
		// The same SvrTitle child is read both as a sprite and as a texture; whichever component
		// it carries is used.
		m_SvrTitleTexture = FindChild<UITexture>("SvrTitle");
		m_roleInfoContainer = transform.Find("RoleInfo");
		m_roleNameLabel = FindChild<UILabel>("RoleInfo/RoleName");
		m_roleLevelLabel = FindChild<UILabel>("RoleInfo/RoleLevel");
		m_dianFengIcon = FindChild<UISprite>("RoleInfo/DianFeng");
		m_RoleServerNameLabel = FindChild<UILabel>("RoleInfo/ServerName");
		m_faceContainer = FindGo("Face");
		m_faceIconSprite = FindChild<UISprite>("Face/Icon");
		if (m_roleInfoContainer != null)
		{
			m_roleInfoContainer.gameObject.SetActive(false);
		}
		if (m_faceContainer != null)
		{
			m_faceContainer.SetActive(false);
		}
		// 显示在 Awake 之前设下的区服名与选中状态
		ServerName = m_ServerName;
		Selected = m_bSelected;
	}

	public string ServerName
	{
		get { return m_ServerName; }
		set
		{
			m_ServerName = value;
			if (m_NameLabel != null)
			{
				m_NameLabel.text = value;
			}
		}
	}

	public bool Selected
	{
		get { return m_bSelected; }
		set
		{
			m_bSelected = value;
			if (m_SelectedGo != null)
			{
				m_SelectedGo.SetActive(value);
			}
		}
	}

	// 已有角色页：区服名显示在角色信息里
	public void SetServerNameInPlayerInfo()
	{
		if (m_RoleServerNameLabel != null)
		{
			// Reads the stored name, so ServerName must be set before this call.
			m_RoleServerNameLabel.text = m_ServerName;
		}
	}

	/// <summary>
	/// Shows the label and sets its text together; only HideOpenTime hides it again.
	/// </summary>
	public void SetOpenTime(string openTime)
	{
		if (m_OpenTimeLabel != null)
		{
			m_OpenTimeLabel.gameObject.SetActive(true);
			m_OpenTimeLabel.text = openTime;
		}
	}

	public void HideOpenTime()
	{
		if (m_OpenTimeLabel != null)
		{
			m_OpenTimeLabel.gameObject.SetActive(false);
		}
	}

	public void HideSvrTitle()
	{
		if (m_SvrTitleSprite != null)
		{
			m_SvrTitleSprite.gameObject.SetActive(false);
		}
		if (m_SvrTitleTexture != null)
		{
			m_SvrTitleTexture.gameObject.SetActive(false);
		}
	}

	// 美术配置的区服标题：CDN图片、包内图片或图集精灵，按配置的大小与位置摆放
	public void UpdateSvrTitle(SvrTitle title, Texture tex, PreloadRsTask atlasTask)
	{
		// Hiding both widgets first means that only the widget matching the title kind ends up
		// visible. A title of any other kind leaves none shown.
		HideSvrTitle();
		if (title.IsCDNTex() || title.IsPkgTex())
		{
			if (m_SvrTitleTexture == null)
			{
				return;
			}
			// The caller supplies the loaded texture; the widget is shown with whatever tex is
			// passed.
			m_SvrTitleTexture.mainTexture = tex;
			PlaceTitle(m_SvrTitleTexture, title);
		}
		else if (title.IsAtlas() || title.IsAtlasAni())
		{
			// A sprite title waits for its atlas preload. Until IsDone it stays hidden, and it
			// appears only when this method is called again after loading.
			if (m_SvrTitleSprite == null || atlasTask == null || !atlasTask.IsDone)
			{
				return;
			}
			m_SvrTitleSprite.spriteName = title.sprite;
			PlaceTitle(m_SvrTitleSprite, title);
		}
	}

	void PlaceTitle(UIWidget widget, SvrTitle title)
	{
		widget.gameObject.SetActive(true);
		// Size and local position come straight from the title config and replace the prefab's
		// values.
		widget.width = title.Width;
		widget.height = title.Height;
		widget.transform.localPosition = new Vector3(title.X, title.Y, title.Z);
	}

	T FindChild<T>(string path) where T : Component
	{
		Transform child = transform.Find(path);
		return child != null ? child.GetComponent<T>() : null;
	}

	GameObject FindGo(string path)
	{
		Transform child = transform.Find(path);
		return child != null ? child.gameObject : null;
	}
}
