/*
 * Shows one locked book with four lock stages. Each stage's attribute row is read from records
 * bookId * 1000 + 1 through + 4, and a lock effect stays on each stage not yet reached. Init(id)
 * is called by the parent panel on a book click and again through an event after each unlock, and
 * it compares against the last book and level it showed to decide whether to play unlock effects.
 * The unlock button checks the backpack against the next stage's cost and sends the unlock request
 * to the server. Reaching stage 4 hides the panel after one second and asks the parent
 * CardsExpandPanel to open the unlocked view.
 */
using System.Collections;
using UnityEngine;
using Shark;

public class LockCardExpandPanel:ComponentBase {
	/// <summary>
	/// Display setting for item show type 2001, passed to the cost item's ChangeItem.
	/// </summary>
	private int m_ItemBitNum;// 列表红心位数
	/// <summary>
	/// Shared player card data that supplies the lock and unlock levels used here.
	/// </summary>
	private CardExpandData CardExpandData = GameManager.gameManager.PlayerDataPool.CardExpandData;
	private GameObject[] m_ChainAttr = new GameObject[4];// 锁链
	private GameObject[] m_jieSuoEffectArr = new GameObject[4];// 4个解锁特效
	private GameObject[] m_ShuXingTiShengEffectArr = new GameObject[4];// 四个属性提升特效显示
	private UILabel[] m_NameAttr = new UILabel[4];// 属性名称
	private UILabel[] m_ValueAttr = new UILabel[4];// 属性值
	private UILabel[] m_StateAttr = new UILabel[4];// 激活状态
	/// <summary>
	/// Book currently shown; UnLockBtnClick and UpdateBookModelColor read it.
	/// </summary>
	private int Id;
	/// <summary>
	/// LastId and LastLevel hold what the previous Init showed, so a level rise on the same book
	/// can be detected.
	/// </summary>
	private int LastId;
	private int LastLevel;

	//ChainBtn--CardAtlasRight/methodCon/ChainCenter--[GameObject]
	GameObject m_ChainCenter;
	//UnLockBtn--CardAtlasRight/methodCon/UnLockBtn--[GameObject]
	GameObject m_UnLockBtn;
	//UnLockBtnRedPoint--CardAtlasRight/methodCon/UnLockBtn/RedPoint--[GameObject]
	GameObject m_UnLockBtnRedPoint;
	//SquareItem--CardAtlasRight/methodCon/SquareItem--[GameObject]
	GameObject m_SquareItem;
	//CardModel--CardAtlasRight/methodCon/CardModel--[UIModel]
	UIModel m_CardModel;

	/// <summary>
	/// Set by CardsExpandPanel.Init; the stage-4 coroutine calls back through it.
	/// </summary>
	public CardsExpandPanel m_CardsExpandPanel;

    /// <summary>
    /// Array slots 0–3 follow stage order, so slot i belongs to stage i + 1 in every array.
    /// </summary>
    public override void Awake() {
		m_ItemBitNum = Utils.GetBitNumOfItemShowTypeList(2001);
		AttributeList attr = GetAttrList();
		m_ChainAttr[0] = attr.m_lstGameObj[0];
		m_ChainAttr[1] = attr.m_lstGameObj[1];
		m_ChainAttr[2] = attr.m_lstGameObj[2];
		m_ChainAttr[3] = attr.m_lstGameObj[3];
		m_ChainCenter = attr.m_lstGameObj[4];
		m_SquareItem = attr.m_lstGameObj[5];
		m_UnLockBtn = attr.m_lstGameObj[6];
		m_CardModel = CheckAndAddComp<UIModel>(attr.m_lstGameObj[7]);
		m_UnLockBtnRedPoint = attr.m_lstGameObj[8];
		m_jieSuoEffectArr[0] = attr.m_lstGameObj[9];
		m_jieSuoEffectArr[1] = attr.m_lstGameObj[10];
		m_jieSuoEffectArr[2] = attr.m_lstGameObj[11];
		m_jieSuoEffectArr[3] = attr.m_lstGameObj[12];
		m_ShuXingTiShengEffectArr[0] = attr.m_lstGameObj[13];
		m_ShuXingTiShengEffectArr[1] = attr.m_lstGameObj[14];
		m_ShuXingTiShengEffectArr[2] = attr.m_lstGameObj[15];
		m_ShuXingTiShengEffectArr[3] = attr.m_lstGameObj[16];

		m_NameAttr[0] = attr.m_lstLabel[0];
		m_NameAttr[1] = attr.m_lstLabel[1];
		m_NameAttr[2] = attr.m_lstLabel[2];
		m_NameAttr[3] = attr.m_lstLabel[3];

		m_ValueAttr[0] = attr.m_lstLabel[4];
		m_ValueAttr[1] = attr.m_lstLabel[5];
		m_ValueAttr[2] = attr.m_lstLabel[6];
		m_ValueAttr[3] = attr.m_lstLabel[7];

		m_StateAttr[0] = attr.m_lstLabel[8];
		m_StateAttr[1] = attr.m_lstLabel[9];
		m_StateAttr[2] = attr.m_lstLabel[10];
		m_StateAttr[3] = attr.m_lstLabel[11];

		attr.m_lstUIButton[0].onClick.Add(new EventDelegate(UnLockBtnClick));
    }

    /// <summary>
    /// Event-driven Init lets a server-confirmed unlock refresh the panel and play the stage
    /// effect.
    /// </summary>
    public override void OnEnable() {
		//将此方法注册EventManaer中.
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateLockExpandPanel, Init);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateBookItemChain, UpdateBookModelColor);
	}

	public override void OnDisable() {
		//将此方法从EventManaer中注销掉.
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateLockExpandPanel, Init);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateBookItemChain, UpdateBookModelColor);
		// Removes the first child of each unlock-effect parent, so an effect created by Init is
		// not left in place when the panel shows again.
		for (int i = 0;i < m_jieSuoEffectArr.Length; i++) {
			Transform parEffect = m_jieSuoEffectArr[i].transform;
			if (parEffect.childCount > 0) {
				GameObject.Destroy(parEffect.GetChild(0).gameObject);
			}
		}
	}

	public void Init(int id) {
		int oldLevel = CardExpandData.GetLockBookLevel(id);
		Id = id;
		// All four rows are always filled, so every stage needs a record from bookId * 1000 + 1 to
		// + 4.
		for (int i = 0; i < 4; i++) {
			Shark.FB_XianYuZhiYiUnlockLevelUp curLevelData= Shark.FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(id * 1000 + i + 1);
			UIManager.SetLabel(m_NameAttr[i], UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(curLevelData.AttrId), "："));
			string valueTxt = UIManager.GetAttrValueTxt(curLevelData.AttrValue, (Shark.EPropertyType)curLevelData.AttrId);
			UIManager.SetLabel(m_ValueAttr[i], valueTxt);
		}

		// Effects play only when the same book's lock level rose since the last Init. A first open
		// or a switch to another book just redraws. For example, going from 1 to 2 plays effects
		// in slot 1.
		if (LastId == id && oldLevel > LastLevel) {
			switch (oldLevel) {
				case 1:
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYZY_jiesuo_01", m_jieSuoEffectArr[0], 0, "UnLockEffect");
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shuxingtisheng_01_tip", m_ShuXingTiShengEffectArr[0], 0, "shuxingtisheng", 1000);
					break;
				case 2:
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYZY_jiesuo_01", m_jieSuoEffectArr[1], 0, "UnLockEffect");
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shuxingtisheng_01_tip", m_ShuXingTiShengEffectArr[1], 0, "shuxingtisheng", 1000);
					break;
				case 3:
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYZY_jiesuo_01", m_jieSuoEffectArr[2], 0, "UnLockEffect");
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shuxingtisheng_01_tip", m_ShuXingTiShengEffectArr[2], 0, "shuxingtisheng", 1000);
					break;
				case 4:
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYZY_jiesuo_01", m_jieSuoEffectArr[3], 0, "UnLockEffect");
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shuxingtisheng_01_tip", m_ShuXingTiShengEffectArr[3], 0, "shuxingtisheng", 1000);
					// After the last stage the coroutine closes this panel and hands over to the
					// unlocked view.
					AddAndProcessCoroutine(AfterCloseLockPanel());
					break;
			}
			UpdateBookModelColor(id);
		}

		// Read again after the effect block. Stage 4 removes the centre chain, and below 4 the
		// centre lock effect is created only if the chain has no child yet.
		int curLevel = CardExpandData.GetLockBookLevel(id);
		if (curLevel == 4) {
			m_ChainCenter.SetActive(false);
		} else {
			m_ChainCenter.SetActive(true);
			if (m_ChainCenter.transform.childCount == 0) {
				EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYZY_suo_05", m_ChainCenter, 0, "LockEffect");
			}
		}

		// 锁
		for (int i = 0;i < m_ChainAttr.Length; i++) {
			// Looks up a child named after the effect resource, so each stage's lock effect is
			// created once and then only toggled. Stages below the current level hide it.
			string childName = "WS_UI_XYZY_suo_0" + (i + 1);
			if (i < curLevel) {
				// 删除锁
				if (m_ChainAttr[i].transform.Find(childName) != null) {
					m_ChainAttr[i].transform.Find(childName).gameObject.SetActive(false);
				}
			} else {
				m_ChainAttr[i].SetActive(true);
				if (m_ChainAttr[i].transform.Find(childName) != null) {
					m_ChainAttr[i].transform.Find(childName).gameObject.SetActive(true);
				} else {
					string EffectLoadPath = "WSUIEffect/WS_UI_XYZY_suo_0" + (i + 1);
					EffectManager.Instance.CreateEffect(EffectLoadPath, m_ChainAttr[i].gameObject, 0, "Effect");
				}
			}
		}

		for (int i = 0;i < m_StateAttr.Length; i++) {
			// Stages already reached show the activated text 1190035. The others show their own
			// requirement text.
			if (oldLevel >= i + 1) {
				UIManager.SetLabel(m_StateAttr[i], StrDictionary.GetClientDictionaryString(1190035));
			} else {
				int DicId = 0;
				switch (i) {
					case 0:
						DicId = 1190017;
						break;
					case 1:
						DicId = 1190018;
						break;
					case 2:
						DicId = 1190019;
						break;
					case 3:
						DicId = 1190020;
						break;
				}
				UIManager.SetLabel(m_StateAttr[i], StrDictionary.GetClientDictionaryString(DicId));
			}
		}

		// Cost is taken from the next stage's record. When no such record exists, for example id *
		// 1000 + 5 at stage 4, the cost item and unlock button are hidden.
		Shark.FB_XianYuZhiYiUnlockLevelUp aFB_XianYuZhiYiUnlockLevelUp = Shark.FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(id * 1000 + oldLevel + 1);
		if (aFB_XianYuZhiYiUnlockLevelUp == null) {
			m_SquareItem.SetActive(false);
			m_UnLockBtn.SetActive(false);
		} else {
			m_SquareItem.SetActive(true);
			m_UnLockBtn.SetActive(true);
			Games.Item.CItem aData = new Games.Item.CItem();
			UIItemCtrl aUiItem = CheckAndAddComp<UIItemCtrl>(m_SquareItem);
			aData.ItemId = aFB_XianYuZhiYiUnlockLevelUp.UnlockItemId;
			int myCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(aFB_XianYuZhiYiUnlockLevelUp.UnlockItemId);
			// Owned count and required count both go to the item control, so it can show progress
			// against the need.
			aData.ItemCount = myCount;
			aUiItem.SetNeedCount(aFB_XianYuZhiYiUnlockLevelUp.UnlockItemNum, true);
			aUiItem.ChangeItem(aData, m_ItemBitNum);
			aUiItem.SetBtnOnClickNoneBtn();
		}
		
		Shark.FB_XianYuZhiYiBase bookOne = Shark.FB_XianYuZhiYiBaseProvider.Instance.GetDataById(id);
		InitBookModel(bookOne.ModelId);
		m_UnLockBtnRedPoint.SetActive(CardExpandData.CheckRedPointOfBookUnLock(id));
		// Saved last so the next Init compares against what this call displayed.
		LastLevel = oldLevel;
		LastId = id;
	}

	private void InitBookModel(int modelId) {
		Shark.FB_CharModel fB_CharModel = Shark.FB_CharModelProvider.Instance.GetDataById(modelId);
		if (fB_CharModel != null) {
			m_CardModel.gameObject.name = modelId.ToString();
			m_CardModel.ShowUIModel(fB_CharModel.ResPath, modelId, -1, false);
		}
	}

	private IEnumerator AfterCloseLockPanel() {
		// The one-second wait gives the stage-4 effects time to play before the panel closes.
		yield return new WaitForSeconds(1);
		SetRootObjActive(false);
		m_CardsExpandPanel.ShowUnLockExpandPanel();
	}

	/// <summary>
	/// 解锁按钮
	/// </summary>
	private void UnLockBtnClick() {
		// The client checks the cost before sending. The server reply is expected to raise the
		// lock level and fire the update event that re-runs Init.
		int oldLevel = CardExpandData.GetLockBookLevel(Id);
		Shark.FB_XianYuZhiYiUnlockLevelUp aFB_XianYuZhiYiUnlockLevelUp = Shark.FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(Id * 1000 + oldLevel + 1);
		if (aFB_XianYuZhiYiUnlockLevelUp != null) {
			int myCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(aFB_XianYuZhiYiUnlockLevelUp.UnlockItemId);
			if (myCount >= aFB_XianYuZhiYiUnlockLevelUp.UnlockItemNum) {
				Shark.CG_XianYuZhiYiUnlockOrLevel messageInfo = new Shark.CG_XianYuZhiYiUnlockOrLevel();
				messageInfo.TabId = Id;
				Shark.NetworkSystem.Instance.SendMessage(messageInfo);
			} else {
				MessageTipManager.ShowTips(1190014);
			}
		}
	}

	private void UpdateBookModelColor(int id) {
		// Gray range is 1 while the shown book's unlock level is 0 and 0 otherwise. Reading the
		// existing property block first keeps the meshes' other per-renderer values, and inactive
		// meshes are included.
		int shader = CardExpandData.GetUnLockBookLevel(Id) == 0 ? 1 : 0;
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		SkinnedMeshRenderer[] modelMeshArr = m_CardModel.transform.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		for (int i = 0; i < modelMeshArr.Length; i++) {
			modelMeshArr[i].GetPropertyBlock(materialPropertyBlock);
			materialPropertyBlock.SetFloat(ShaderProp.GrayRange, shader);
			modelMeshArr[i].SetPropertyBlock(materialPropertyBlock);
		}
	}
}
