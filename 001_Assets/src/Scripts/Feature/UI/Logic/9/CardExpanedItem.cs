/*
 * Drives one book slot in the card-expand view. Init(tabId) binds the slot to a table row, clears
 * leftover chain children, loads the model and lays out the chains. Each of the three events it
 * listens to passes an id, and a handler acts only when that id matches this slot's Id or ModelId.
 * The unlock level from CardExpandData sets the greyed model, the level label and the quality
 * effect, while the lock level sets which chain pieces show. Listeners are added in Awake through
 * OnEnable and removed in OnDestroy.
 */
using System;
using System.Collections;
using System.Text;
using Shark;
using UnityEngine;

public class CardExpanedItem : ComponentBase
{
	private CardExpandData CardExpandData = GameManager.gameManager.PlayerDataPool.CardExpandData;

	/// <summary>
	/// Tab id set by Init. InitBookInfo, UpdateRedPoint and the lock-level lookups are keyed on it.
	/// </summary>
	private int Id;

	/// <summary>
	/// Set only when the model row exists. UpdateChain compares incoming ids against it.
	/// </summary>
	private int ModelId;

	private UILabel m_LevelLabel;

	private UIModel m_cardModel;

	private GameObject m_ChainCenter;

	/// <summary>
	/// The four chain pieces. The lock level decides which are hidden or get a lock effect.
	/// </summary>
	private GameObject[] m_ChainAttr = new GameObject[4];

	private GameObject m_ChainRoot;

	private GameObject m_RedPoint;

	private GameObject m_EffectRoot;

	public override void Awake()
	{
		SetAttributes();
		OnEnable();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateLockExpandItem, InitBookInfo);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCardExpanedTabRedPoint, UpdateRedPoint);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateBookItemChain, UpdateChain);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_UpdateLockExpandItem, InitBookInfo);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCardExpanedTabRedPoint, UpdateRedPoint);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateBookItemChain, UpdateChain);
	}

	public override void OnDestroy()
	{
		OnDisable();
	}

	private void SetAttributes()
	{
		AttributeList attrList = GetAttrList();
		m_cardModel = CheckAndAddComp<UIModel>(attrList.m_lstGameObj[0]);
		m_LevelLabel = attrList.m_lstLabel[0];
		m_ChainCenter = attrList.m_lstGameObj[2];
		m_ChainAttr[0] = attrList.m_lstGameObj[3];
		m_ChainAttr[1] = attrList.m_lstGameObj[4];
		m_ChainAttr[2] = attrList.m_lstGameObj[5];
		m_ChainAttr[3] = attrList.m_lstGameObj[6];
		m_ChainRoot = attrList.m_lstGameObj[7];
		m_RedPoint = attrList.m_lstGameObj[8];
		m_EffectRoot = attrList.m_lstGameObj[9];
	}

	public void Init(int tabId)
	{
		Id = tabId;
		base.gameObject.name = tabId.ToString();
		FB_XianYuZhiYiBase dataById = FB_XianYuZhiYiBaseProvider.Instance.GetDataById(tabId);
		// Removes only the first child of each chain holder on each call.
		for (int i = 0; i < m_ChainAttr.Length; i++)
		{
			if (m_ChainAttr[i].transform.childCount > 0)
			{
				UnityEngine.Object.Destroy(m_ChainAttr[i].transform.GetChild(0).gameObject);
			}
		}
		if (m_ChainCenter.transform.childCount > 0)
		{
			UnityEngine.Object.Destroy(m_ChainCenter.transform.GetChild(0).gameObject);
		}
		InitBookModel(dataById.ModelId);
		InitBookInfo(dataById.ID, islevelUp: false);
	}

	private void InitBookModel(int modelId)
	{
		FB_CharModel dataById = FB_CharModelProvider.Instance.GetDataById(modelId);
		if (dataById != null)
		{
			m_cardModel.gameObject.name = modelId.ToString();
			ModelId = modelId;
			m_cardModel.ShowUIModel(dataById.ResPath, modelId);
		}
	}

	/// <summary>
	/// Ignores events meant for other tabs. An unlock level of 0 shows the chain root and label
	/// 1190007. A higher level shows a quality effect and label 1190005 followed by the level.
	/// </summary>
	private void InitBookInfo(int tabId, bool islevelUp)
	{
		if (Id != tabId)
		{
			return;
		}
		if (CardExpandData.GetUnLockBookLevel(tabId) == 0)
		{
			m_EffectRoot.SetActive(value: false);
			m_ChainRoot.SetActive(value: true);
			UIManager.SetLabel(m_LevelLabel, StrDictionary.GetClientDictionaryString(1190007));
		}
		else
		{
			m_EffectRoot.SetActive(value: true);
			// Destroys the previous quality effect so repeated calls do not stack effects.
			if (m_EffectRoot.transform.childCount > 0)
			{
				UnityEngine.Object.Destroy(m_EffectRoot.transform.GetChild(0).gameObject);
			}
			FB_XianYuZhiYiBase dataById = FB_XianYuZhiYiBaseProvider.Instance.GetDataById(tabId);
			string effectName = "";
			switch (dataById.Quality)
			{
			case 3:
				effectName = "WS_xianyu_shu01_zishen_01";
				break;
			case 4:
				effectName = "WS_xianyu_shu02_zishen_01";
				break;
			case 5:
				effectName = "WS_xianyu_shu03_zishen_01";
				break;
			case 6:
				effectName = "WS_xianyu_shu04_zishen_01";
				break;
			}
			EffectManager.Instance.CreateEffect("WSUIEffect/" + effectName, m_EffectRoot, 0, "Effect", -1);
			m_ChainRoot.SetActive(value: false);
			UIManager.SetLabel(m_LevelLabel, StrDictionary.GetClientDictionaryString(1190005) + CardExpandData.GetUnLockBookLevel(tabId));
		}
		int lockBookLevel = CardExpandData.GetLockBookLevel(tabId);
		// On level-up, piece i is hidden when the lock level is greater than i, and the center is
		// hidden at level 4. For example, level 2 hides pieces 0 and 1 and keeps 2, 3 and the
		// center shown.
		if (islevelUp)
		{
			if (lockBookLevel == 4)
			{
				m_ChainCenter.SetActive(value: false);
			}
			else
			{
				m_ChainCenter.SetActive(value: true);
			}
			for (int i = 0; i < m_ChainAttr.Length; i++)
			{
				if (lockBookLevel > i)
				{
					m_ChainAttr[i].SetActive(value: false);
				}
				else
				{
					m_ChainAttr[i].SetActive(value: true);
				}
			}
			UpdateBookModelColor();
		}
		else
		{
			// Otherwise only positions and scales are set by quality. Any quality outside 3 to 6
			// leaves Vector3.one.
			FB_XianYuZhiYiBase zhiYiData = FB_XianYuZhiYiBaseProvider.Instance.GetDataById(tabId);
			Vector3 vector = Vector3.one;
			Vector3 chainAttrPos = Vector3.one;
			Vector3 localPosition = Vector3.one;
			switch (zhiYiData.Quality)
			{
			case 3:
				chainAttrPos = new Vector3(-4.2f, -124.3f, 0f);
				vector = new Vector3(165f, 190f, 150f);
				localPosition = new Vector3(-3f, 25f, -350f);
				break;
			case 4:
				chainAttrPos = new Vector3(-5.31f, -130.1f, 0f);
				vector = new Vector3(170f, 195f, 150f);
				localPosition = new Vector3(-3f, 25f, -350f);
				break;
			case 5:
				chainAttrPos = new Vector3(-5.2f, -127.2f, 0f);
				vector = new Vector3(160f, 190f, 150f);
				localPosition = new Vector3(-5f, 25f, -350f);
				break;
			case 6:
				chainAttrPos = new Vector3(-15.8f, -130.7f, 0f);
				vector = new Vector3(180f, 195f, 150f);
				localPosition = new Vector3(-10f, 25f, -350f);
				break;
			}
			for (int j = 0; j < m_ChainAttr.Length; j++)
			{
				m_ChainAttr[j].transform.localPosition = chainAttrPos;
				m_ChainAttr[j].transform.localScale = vector;
			}
			m_ChainCenter.transform.localPosition = localPosition;
		}
		UpdateRedPoint();
	}

	private void UpdateChain(int modelId)
	{
		// Reacts only while the slot is active, because the coroutine needs a running object.
		if (ModelId == modelId && base.gameObject.activeSelf)
		{
			AddAndProcessCoroutine(AfterAddChain());
		}
	}

	private IEnumerator AfterAddChain()
	{
		// Waits 0.1 seconds before reading the lock level.
		yield return new WaitForSeconds(0.1f);
		int lockBookLevel = CardExpandData.GetLockBookLevel(Id);
		for (int i = 0; i < m_ChainAttr.Length; i++)
		{
			m_ChainAttr[i].SetActive(value: true);
			// Pieces at index ≥ lock level get a numbered lock effect. For example, level 1 gives
			// pieces 1, 2 and 3 the effects suffixed 02, 03 and 04.
			if (i >= lockBookLevel)
			{
				StringBuilder stringBuilder = MyStrBuilder.Get();
				stringBuilder.Append("WSUIEffect/WS_UI_XYZY_suo_0");
				stringBuilder.Append(i + 1);
				string effName = stringBuilder.ToString();
				MyStrBuilder.Recycle(stringBuilder);
				EffectManager.Instance.CreateEffect(effName, m_ChainAttr[i], 0, "Effect", -1);
			}
		}
		if (lockBookLevel < 4)
		{
			m_ChainCenter.SetActive(value: true);
			EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYZY_suo_05", m_ChainCenter, 0, "LockEffect", -1);
		}
		UpdateBookModelColor();
	}

	private void UpdateBookModelColor()
	{
		// Gray is 1 only while the book is not unlocked. The block is read back from each renderer
		// before writing, so other values in it are kept, and inactive meshes are included.
		int grayValue = ((CardExpandData.GetUnLockBookLevel(Id) != 0) ? 0 : 1);
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		SkinnedMeshRenderer[] componentsInChildren = m_cardModel.transform.GetComponentsInChildren<SkinnedMeshRenderer>(includeInactive: true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].GetPropertyBlock(materialPropertyBlock);
			materialPropertyBlock.SetFloat(ShaderProp.GrayRange, grayValue);
			componentsInChildren[i].SetPropertyBlock(materialPropertyBlock);
		}
	}

	private void UpdateRedPoint()
	{
		// The red point's visibility comes straight from CheckRedPointOfBookItem for this Id.
		m_RedPoint.SetActive(CardExpandData.CheckRedPointOfBookItem(Id));
	}

	/// <summary>
	/// Hiding the slot also makes UpdateChain skip it.
	/// </summary>
	public void SetBookModelActive(bool b)
	{
		base.gameObject.SetActive(b);
	}
}
