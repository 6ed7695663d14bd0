/*
 * Drives one cell of the tempering page through setters. Awake looks up child nodes by name and
 * tolerates any that are missing. On each refresh SetSelectId resets the cell, then one of
 * SetProgress, SetUnLockState or SetAlreadyUnLock sets its state. m_IsUnLock and m_IconName are
 * shared between SetSprite and these state setters, so the locked icon returns whenever the cell
 * leaves the unlocked state. A click takes a snapshot of the state and hands it to SkillTips.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 天命锤炼界面上的一个命源格（共 5 个，第 index 个）：底图与图标、名字、星级、锤炼进度，
/// 三种状态：锤炼中（显示进度）、可解锁（AllowUnLock，满足锤炼次数，材料够时亮红点）、已解锁（显示被动技能图标）。
/// 点击打开锤炼提示（技能提示界面的 DestinyTemper 页），提示里按 选中的器官 * 1000 + index + 1 取锤炼表。
/// 预制体子节点：Bg、Icon（UISprite，可点）、NameLabel、Star（其下每颗星一个子节点）、Progress（UISprite，填充）、Lock、RedPoint、Select。
/// </summary>
public class DestinyCuiLian : ComponentBase
{
	/// <summary>已满足锤炼次数、可以解锁（界面第一次看到时播解锁特效）</summary>
	public bool AllowUnLock;

	private UISprite m_Bg;
	private UISprite m_Icon;
	private UILabel m_NameLabel;
	private Transform m_StarRoot;
	private UISprite m_Progress;
	private GameObject m_Lock;
	private GameObject m_RedPoint;
	private GameObject m_Select;

	private int m_Index;
	/// <summary>
	/// Starting at -1 makes the first SetSelectId with any real id count as a change, which clears
	/// AllowUnLock.
	/// </summary>
	private int m_SelectId = -1;
	private bool m_IsUnLock;
	/// <summary>
	/// Holds the locked icon name, so SetProgress and SetUnLockState can put it back after
	/// SetAlreadyUnLock has replaced it with a skill icon.
	/// </summary>
	private string m_IconName = "";

	public override void Awake()
	{
		m_Bg = FindComp<UISprite>("Bg");
		m_Icon = FindComp<UISprite>("Icon");
		m_NameLabel = FindComp<UILabel>("NameLabel");
		m_StarRoot = transform.Find("Star");
		m_Progress = FindComp<UISprite>("Progress");
		m_Lock = FindObj("Lock");
		m_RedPoint = FindObj("RedPoint");
		m_Select = FindObj("Select");
		// Clicks go to the icon if it exists, otherwise to the whole cell.
		UIEventListener.Get(m_Icon != null ? m_Icon.gameObject : gameObject).onClick = OnClickItem;
		SetActive(m_RedPoint, false);
	}

	/// <summary>
	/// Returns null for a missing child instead of throwing.
	/// </summary>
	private T FindComp<T>(string path) where T : Component
	{
		Transform child = transform.Find(path);
		return child != null ? child.GetComponent<T>() : null;
	}

	private GameObject FindObj(string path)
	{
		Transform child = transform.Find(path);
		return child != null ? child.gameObject : null;
	}

	private static void SetActive(GameObject go, bool active)
	{
		// Skips the call when the state already matches, and ignores missing nodes.
		if (go != null && go.activeSelf != active)
		{
			go.SetActive(active);
		}
	}

	public void SetName(string name)
	{
		UIManager.SetLabel(m_NameLabel, name);
	}

	/// <summary>第 index 个命源：亮 index + 1 颗星</summary>
	public void SetStar(int index)
	{
		m_Index = index;
		if (m_StarRoot == null)
		{
			return;
		}
		// Child i lights when i <= index: index 2 lights stars 0, 1 and 2, three in all; an index
		// past the last child lights every star.
		for (int i = 0; i < m_StarRoot.childCount; i++)
		{
			m_StarRoot.GetChild(i).gameObject.SetActive(i <= index);
		}
	}

	/// <summary>底图与命源图标（未解锁时显示的图标）</summary>
	public void SetSprite(string bgName, string iconName)
	{
		m_IconName = iconName;
		UIManager.SetSprite(m_Bg, bgName);
		// While unlocked the icon shows the skill, so only the name is stored here; a later locked
		// state applies it.
		if (!m_IsUnLock)
		{
			UIManager.SetSprite(m_Icon, iconName);
		}
	}

	/// <summary>当前选中的器官；刷新时先调，状态随后由 SetAlreadyUnLock / SetUnLockState / SetProgress 给出</summary>
	public void SetSelectId(int selectId, int index)
	{
		// AllowUnLock survives only a refresh of the same organ; a different selection drops it.
		if (m_SelectId != selectId)
		{
			AllowUnLock = false;
		}
		m_SelectId = selectId;
		m_Index = index;
		m_IsUnLock = false;
		SetActive(m_RedPoint, false);
		SetActive(m_Select, false);
	}

	/// <summary>锤炼中：进度 0~1</summary>
	public void SetProgress(float progress)
	{
		m_IsUnLock = false;
		AllowUnLock = false;
		if (m_Progress != null)
		{
			m_Progress.gameObject.SetActive(true);
			// Out-of-range progress such as 1.3 or -0.2 becomes a full or empty bar.
			m_Progress.fillAmount = Mathf.Clamp01(progress);
		}
		SetActive(m_Lock, true);
		UIManager.SetSprite(m_Icon, m_IconName);
	}

	/// <summary>可解锁：进度满，仍锁着</summary>
	public void SetUnLockState()
	{
		// Unlike SetProgress, this leaves AllowUnLock as the page set it, so the tip still learns
		// the cell can be unlocked.
		m_IsUnLock = false;
		if (m_Progress != null)
		{
			m_Progress.gameObject.SetActive(true);
			m_Progress.fillAmount = 1f;
		}
		SetActive(m_Lock, true);
		SetActive(m_Select, true);
		UIManager.SetSprite(m_Icon, m_IconName);
	}

	/// <summary>已解锁：显示解锁得到的被动技能图标</summary>
	public void SetAlreadyUnLock(string skillIcon)
	{
		m_IsUnLock = true;
		AllowUnLock = false;
		if (m_Progress != null)
		{
			m_Progress.gameObject.SetActive(false);
		}
		SetActive(m_Lock, false);
		SetActive(m_RedPoint, false);
		SetActive(m_Select, false);
		UIManager.SetSkillIcon(m_Icon, skillIcon);
	}

	/// <summary>解锁材料已够</summary>
	public void ShowRedPoint()
	{
		SetActive(m_RedPoint, true);
	}

	private void OnClickItem(GameObject go)
	{
		OnSkillBtnClick();
	}

	/// <summary>打开锤炼提示：技能提示界面（327）的 DestinyTemper 页</summary>
	public void OnSkillBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		// Converts the cell's world position into the first UI root's local space so the tip is
		// placed under that root; with no root, the cell's local position is used.
		Vector3 pos = UIRoot.list.Count > 0 ? UIRoot.list[0].transform.InverseTransformPoint(transform.position) : transform.localPosition;
		// The state is copied before the asynchronous ShowUI, so the callback passes the values
		// from click time, not from a refresh that lands while the tip loads.
		int selectId = m_SelectId;
		int index = m_Index;
		bool canUnLock = AllowUnLock;
		bool isUnLock = m_IsUnLock;
		UIManager.ShowUI(UIInfo.SkillTips, (bool bSuccess, object[] param) =>
		{
			if (!bSuccess)
			{
				return;
			}
			GameObject tipUI = UIManager.GetUIByUIInfo(UIInfo.SkillTips);
			if (tipUI == null)
			{
				return;
			}
			SkillTips skillTips = ComponentFactory.Inst.CheckAndCreateComponent<SkillTips>(tipUI, true);
			if (skillTips != null)
			{
				skillTips.InitDestinyTemper(pos, selectId, index, canUnLock, isUnLock);
			}
		});
	}
}
