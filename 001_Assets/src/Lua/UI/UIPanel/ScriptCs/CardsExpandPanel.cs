/*
 * Drives a card-book panel with category tabs on the left, a grid of book items and two
 * sub-panels: one for locked books and one for unlocked books. Awake binds the prefab references,
 * registers for red-point refresh events, builds the tabs and picks the starting tab, then lights
 * the tab red points. Picking a tab fills the book grid from that chapter's book list. Clicking a
 * book opens the lock or unlock sub-panel depending on its unlock level. The static UseItemId lets
 * an item use open the panel on a chosen tab or book, and it is reset to -1 on disable.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class CardsExpandPanel:ComponentBase {
	/** 卡册选择的道具ID */
	public static int UseItemId = -1;

	// 创建的大类按钮的父节点
	//LeftBtns--LeftBtns------[Transform]
	Transform m_LeftBtns;
	private int m_ItemBitNum;// 列表红心位数

	//当前选择的大类按钮
	private GameObject m_LeftSelectBtn;
	/// <summary>
	/// Maps each left tab button to its child index; filled once in Init.
	/// </summary>
	private Dictionary<GameObject, int> m_qualityDic;
	/// <summary>
	/// Shared player card data; every lock level, unlock level, count and red-point check in this
	/// panel reads from it.
	/// </summary>
	private CardExpandData CardExpandData = GameManager.gameManager.PlayerDataPool.CardExpandData;
	//BookGrid--BookGridScrollView/BookGridScrollView/BookGrid--[UIGrid]
	UIGrid m_BookGrid;
	/// <summary>
	/// Parent of the book items; children are reused across tab switches, and extra ones are hidden
	/// rather than destroyed.
	/// </summary>
	Transform m_BookGridTr;
	// 创建的模板
	//CardExpanelBoolItem----[GameObject]
	GameObject m_CardExpanelBoolItem;
	// 当前书本个数
	//CurActiveCount--CardAtlas/CurActiveCount--[UILabel]
	UILabel m_CurActiveCount;
	// 选中的 书的按钮
	private GameObject SelectBookBtn;
	//LockCardExpandPanel--CardAtlasRight/LockCardExpandPanel--[GameObject]
	GameObject m_LockCardExpandPanel;
	/// <summary>
	/// Lock sub-panel component; Init gives it a back reference so it can hand off to the unlocked
	/// view after the final unlock.
	/// </summary>
	private LockCardExpandPanel lockCardExpandPanel;
	//UnLockCardExpandPanel--CardAtlasRight/UnLockCardExpandPanel--[GameObject]
	GameObject m_UnLockCardExpandPanel;
	private UnLockCardExpandPanel unLockCardExpandPanel;
	//RedPointArr0--CardAtlasRight/LeftMenu/LeftBtns/GodCard/RedPoint--[Empty]
	//RedPointArr1--CardAtlasRight/LeftMenu/LeftBtns/KingCard/RedPoint--[Empty]
	//RedPointArr2--CardAtlasRight/LeftMenu/LeftBtns/EmperorCard/RedPoint--[Empty]
	//RedPointArr3--CardAtlasRight/LeftMenu/LeftBtns/LegendCard/RedPoint--[Empty]
	GameObject[] m_RedPointArr = new GameObject[4];
	//BatchRedPoint--CardAtlasRight/LeftMenu/Bottom/Button (shaixuan)/RedPoint--[GameObject]
	GameObject m_BatchRedPoint;

	// 所有总属性 和 所有总属性的值
	private List<int> m_AllAtt = new List<int>();
	/// <summary>
	/// Kept index-aligned with m_AllAtt: entry k is the summed value of attribute m_AllAtt[k].
	/// </summary>
	private List<long> m_AllAttNum = new List<long>();

	/// <summary>
	/// Init must run before UpdateLeftBtnRoint, because selecting a tab sets
	/// curXianYuZhiYiChapterBase, which the red-point refresh passes to SetCurActiveCount.
	/// </summary>
	public override void Awake() {
		SetAttributes();
		// OnEnable is called directly so the red-point event is registered from the first frame.
		OnEnable();
        Init();
		UpdateLeftBtnRoint();
    }

    public override void OnEnable() {
		//将此方法注册EventManaer中.
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCardExpanedTabRedPoint, UpdateLeftBtnRoint);
	}

	public override void OnDisable() {
		//将此方法从EventManaer中注销掉.
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCardExpanedTabRedPoint, UpdateLeftBtnRoint);
		// Resetting here makes the next opening default to the first tab unless an item use sets
		// the ID again.
		UseItemId = -1;
	}

	public override void OnDestroy() {
		OnDisable();
	}

	/// <summary>
	/// The indexes are fixed by the prefab's attribute list. Buttons 0–3 are close-lock,
	/// show-attributes, decompose and close-unlock.
	/// </summary>
	private void SetAttributes() {
		AttributeList attr = GetAttrList();
		m_LeftBtns = attr.m_lstGameObj[0].transform;
		m_BookGrid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
		m_BookGridTr = m_BookGrid.transform;
		m_CardExpanelBoolItem = attr.m_lstGameObj[3];
		m_LockCardExpandPanel = attr.m_lstGameObj[4];
		m_UnLockCardExpandPanel = attr.m_lstGameObj[5];
		m_RedPointArr[0] = attr.m_lstGameObj[6];
		m_RedPointArr[1] = attr.m_lstGameObj[7];
		m_RedPointArr[2] = attr.m_lstGameObj[8];
		m_RedPointArr[3] = attr.m_lstGameObj[9];
		m_BatchRedPoint = attr.m_lstGameObj[10];

		m_CurActiveCount = attr.m_lstLabel[0];

		attr.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseLockCardExpandPanel));
		attr.m_lstUIButton[1].onClick.Add(new EventDelegate(this.ShowAttr));
		attr.m_lstUIButton[2].onClick.Add(new EventDelegate(DecomposeBtnClick));
		attr.m_lstUIButton[3].onClick.Add(new EventDelegate(CloseUnLockCardExpandPanel));
	}

	private void Init() {
		lockCardExpandPanel = CheckAndAddComp<LockCardExpandPanel>(m_LockCardExpandPanel);
		lockCardExpandPanel.ProcessInit(null);
		lockCardExpandPanel.m_CardsExpandPanel = this;
		unLockCardExpandPanel = CheckAndAddComp<UnLockCardExpandPanel>(m_UnLockCardExpandPanel);
		unLockCardExpandPanel.ProcessInit(null);

		// Each tab child i is labelled from chapter record i + 1 and renamed to that chapter's ID,
		// which SetSelectTrue parses back.
		m_qualityDic = new Dictionary<GameObject, int>();
		if (m_LeftBtns != null && m_LeftBtns.childCount > 0) {
			for (int i = 0; i < m_LeftBtns.childCount; i++) {
				GameObject leftBtnObj =m_LeftBtns.GetChild(i).gameObject;
				UIEventListener.Get(leftBtnObj).onClick = LeftBtnOnClick;
				m_qualityDic.Add(leftBtnObj, i);

				Shark.FB_XianYuZhiYiChapterBase chapterBase = Shark.FB_XianYuZhiYiChapterBaseProvider.Instance.GetDataById(i + 1);
				if (chapterBase != null) {
					leftBtnObj.transform.Find("Label").GetComponent<UILabel>().text = chapterBase.Name;
				}
				leftBtnObj.name = chapterBase.ID.ToString();
			}
		}

        // Without an item ID the first tab is selected. Otherwise the item's button-logic
        // parameter 0 picks the route: 0 selects the first tab and opens decompose, and 1–4 select
        // tab child 0–3.
        if (UseItemId == -1) {
            LeftBtnOnClick(m_LeftBtns.GetChild(0).gameObject);
        } else {
            Shark.FB_CommonItem fB_CommonItem = Shark.FB_CommonItemProvider.Instance.GetDataById(UseItemId);
            if (fB_CommonItem != null) {
				bool needOpenPanel = false;
                Shark.FB_ItemButtonLogic fB_ItemButtonLogic = Shark.FB_ItemButtonLogicProvider.Instance.GetDataById(fB_CommonItem.ItemButtonID);
				switch (fB_ItemButtonLogic.GetUseParamList(0)) {
					case 0:
						LeftBtnOnClick(m_LeftBtns.GetChild(0).gameObject);
						this.DecomposeBtnClick();
						break;
					case 1:
						LeftBtnOnClick(m_LeftBtns.GetChild(0).gameObject);
						needOpenPanel = true;
						break;
					case 2:
						LeftBtnOnClick(m_LeftBtns.GetChild(1).gameObject);
						needOpenPanel = true;
						break;
					case 3:
						LeftBtnOnClick(m_LeftBtns.GetChild(2).gameObject);
						needOpenPanel = true;
						break;
					case 4:
						LeftBtnOnClick(m_LeftBtns.GetChild(3).gameObject);
						needOpenPanel = true;
						break;
				}
				// Parameter 1 is matched against book item names, which hold book IDs. A book with
				// unlock level 0 opens through the normal click; any other level opens decompose
				// instead.
				if (needOpenPanel) {
					for (int i = 0; i < m_BookGridTr.childCount; i++) {
						GameObject bookObj = m_BookGridTr.GetChild(i).gameObject;
						if (bookObj.name == fB_ItemButtonLogic.GetUseParamList(1).ToString()) {
							if (CardExpandData.GetUnLockBookLevel(int.Parse(bookObj.name)) == 0) {
								BookBtnOnClick(m_BookGridTr.GetChild(i).gameObject);
							} else {
								this.DecomposeBtnClick();
							}
						}
					}
				}
			}
		}
		// Refreshed after the tab selection so the batch red point reflects current data.
		UpdateBatchRedPoint();
	}

	/// <summary>
	/// 大类按钮切换
	/// </summary>
	public void LeftBtnOnClick(GameObject vObj) {
		if (vObj == null) {
			return;
		}

		// Clicking the already selected tab does nothing, so the grid is not rebuilt. The first
		// selection has nothing to deselect.
		if (m_LeftSelectBtn == vObj) {
			return;
		}

		if (m_LeftSelectBtn == null) {
			m_LeftSelectBtn = vObj;
			SetSelectTrue(m_LeftSelectBtn);
		} else {
			SetSelectFalse(m_LeftSelectBtn);
			m_LeftSelectBtn = vObj;
			SetSelectTrue(m_LeftSelectBtn);
		}
	}

	/// <summary>
	/// 将按钮设置为选择
	/// </summary>
	private void SetSelectTrue(GameObject vObj) {
		
		// Selected look: child 0 (highlight) is shown and child 1's label gets the dark colour.
		// SetSelectFalse reverses both.
		vObj.transform.GetChild(0).gameObject.SetActive(true);
		vObj.transform.GetChild(1).GetComponent<UILabel>().color = Utils.GetColorByString("2d303c");

		// The tab name is the chapter ID set in Init. If it does not parse, only the visual state
		// changes.
		if (int.TryParse(vObj.name, out int id)) {
			Shark.FB_XianYuZhiYiChapterBase chapterBase = Shark.FB_XianYuZhiYiChapterBaseProvider.Instance.GetDataById(id);
			int childIndex = 0;
			for (int i = 0; i < chapterBase.BookIDListLength; i++) {
				GameObject go = null;
				// Existing grid children are reused in order, and a new item is cloned from the
				// template only when the grid runs short. For example, a chapter with 6 books and
				// a grid of 4 children reuses 4 and instantiates 2.
				if (childIndex < m_BookGridTr.childCount) {
					go = m_BookGridTr.GetChild(childIndex).gameObject;
				}
				if (go == null) {
					go = GameObject.Instantiate(m_CardExpanelBoolItem, m_BookGridTr);
				}
				CardExpanedItem cardExpanedItem = CheckAndAddComp<CardExpanedItem>(go);
				cardExpanedItem.Init(chapterBase.GetBookIDList(i));
				UIEventListener.Get(go).onClick = BookBtnOnClick;
				go.SetActive(true);
				childIndex++;
			}
			// Leftover children from a longer chapter are hidden, then Reposition lays out only
			// the active ones.
			for (int i = childIndex; i < m_BookGridTr.childCount; i++) {
				m_BookGridTr.GetChild(i).gameObject.SetActive(false);
			}
			m_BookGrid.Reposition();
			// Stored so later red-point refreshes can recompute the active count for the current
			// tab.
			curXianYuZhiYiChapterBase = chapterBase;
			SetCurActiveCount(chapterBase);
			SetCurSelectQuality();
		}
	}

	private void SetCurSelectQuality() {
		unLockCardExpandPanel.SetCurQuality(curXianYuZhiYiChapterBase.ID);
	}

	/// <summary>
	/// 修改书本个数数量
	/// </summary>
	Shark.FB_XianYuZhiYiChapterBase curXianYuZhiYiChapterBase;
	/// <summary>
	/// The label shows unlocked books against the chapter's total book count through dictionary
	/// format 1190006.
	/// </summary>
	private void SetCurActiveCount(Shark.FB_XianYuZhiYiChapterBase xianYuZhiYiChapterBase) {
		int curactiveCount = CardExpandData.GetUnLockBookCount(xianYuZhiYiChapterBase.ID);
		UIManager.SetLabel(m_CurActiveCount, StrDictionary.GetClientDictionaryString(1190006,curactiveCount,xianYuZhiYiChapterBase.BookIDListLength));
		SetCurSelectQuality();
	}

	private void SetSelectFalse(GameObject vObj) {
		vObj.transform.GetChild(0).gameObject.SetActive(false);
		vObj.transform.GetChild(1).GetComponent<UILabel>().color = Utils.GetColorByString("B8D7FF");
	}

	/// <summary>
	/// 书本按钮点击
	/// </summary>
	private void BookBtnOnClick(GameObject go) {
		// Remembered so ShowUnLockExpandPanel can re-run this click for the same book.
		SelectBookBtn = go;
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (int.TryParse(go.name, out int id)) {
			// Unlock level 0 means the book is still locked, so the lock panel opens. Otherwise
			// the unlock panel opens and the grid's book models are hidden so they do not show
			// over it.
			if (CardExpandData.GetUnLockBookLevel(id) == 0) {
				m_LockCardExpandPanel.SetActive(true);
				lockCardExpandPanel.SetRootObjActive(true);
				lockCardExpandPanel.Init(id);
			} else {
				unLockCardExpandPanel.SetRootObjActive(true);
				unLockCardExpandPanel.Init(id);
				unLockCardExpandPanel.InitBookModel();
				SetAllBookItemActive(false);
			}
		}

	}
	
	/// <summary>
	/// Closing the lock panel shows the book models again, undoing what the unlock path hides.
	/// </summary>
	private void CloseLockCardExpandPanel() {
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		lockCardExpandPanel.SetRootObjActive(false);
		SetAllBookItemActive(true);
	}

	/// <summary>
	/// Called by the lock panel after its final unlock step. It re-evaluates the stored book, so it
	/// routes to the unlock panel once that book's unlock level is above 0.
	/// </summary>
	public void ShowUnLockExpandPanel () {
		BookBtnOnClick(SelectBookBtn);
	}

	private void CloseUnLockCardExpandPanel() {
		SetAllBookItemActive(true);
	}

	private void SetAllBookItemActive(bool active) {
		for (int i = 0; i < m_BookGridTr.childCount; i++) {
			CheckAndAddComp<CardExpanedItem>(m_BookGridTr.GetChild(i).gameObject).SetBookModelActive(active);
		}
	}

	private void ShowAttr() {
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// Fresh lists each time, so totals never carry over between clicks.
		m_AllAtt = new List<int>();
		m_AllAttNum = new List<long>();
		List<Shark.FB_XianYuZhiYiBase> allBooks = Shark.FB_XianYuZhiYiBaseProvider.Instance.ListData;
		for (int i = 0; i < allBooks.Count; i++) {
			// First pass adds the attributes of each book's current unlock-level record, keyed
			// bookId * 1000 + level. For example, book 12 at level 3 reads record 12003.
			int curLevel = CardExpandData.GetUnLockBookLevel(allBooks[i].ID);
			if (curLevel > 0) {
				Shark.FB_XianYuZhiYiLevelUp curLevelData = Shark.FB_XianYuZhiYiLevelUpProvider.Instance.GetDataById(allBooks[i].ID * 1000 + curLevel);
				for (int j = 0; j < curLevelData.AttrIdListLength; j++) {
					if (m_AllAtt.Contains(curLevelData.GetAttrIdList(j))) {
						int index = m_AllAtt.IndexOf(curLevelData.GetAttrIdList(j));
						m_AllAttNum[index] += curLevelData.GetAttrValueList(j);
					} else {
						m_AllAtt.Add(curLevelData.GetAttrIdList(j));
						m_AllAttNum.Add(curLevelData.GetAttrValueList(j));
					}
				}
			}
		}
		// Second pass adds every lock stage reached. Book 12 at lock level 2 adds records 12001
		// and 12002. Matching attribute IDs accumulate into the same slot.
		for (int i = 0; i < allBooks.Count; i++) {
			int curQuality = CardExpandData.GetLockBookLevel(allBooks[i].ID);
			if (curQuality > 0) {
				for (int x = 0; x < curQuality; x++) {
					Shark.FB_XianYuZhiYiUnlockLevelUp fB_XianYuZhiYiUnlockLevelUp = Shark.FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(allBooks[i].ID * 1000 + x + 1);
					if (m_AllAtt.Contains(fB_XianYuZhiYiUnlockLevelUp.AttrId)) {
						int index = m_AllAtt.IndexOf(fB_XianYuZhiYiUnlockLevelUp.AttrId);
						m_AllAttNum[index] += fB_XianYuZhiYiUnlockLevelUp.AttrValue;
					} else {
						m_AllAtt.Add(fB_XianYuZhiYiUnlockLevelUp.AttrId);
						m_AllAttNum.Add(fB_XianYuZhiYiUnlockLevelUp.AttrValue);
					}
				}
			}
		}
		// With no unlocked or lock-staged books there is nothing to show, so a tip is shown
		// instead of the attribute popup.
		if (m_AllAtt.Count < 1) {
			MessageTipManager.ShowTips(1190036);
			return;
		}
		string Introducetion = StrDictionary.GetClientDictionaryString(2010195);
		Vector3 centePos = new Vector3(-385, -155f, 0);
		Singleton<TipsManager>.Instance.ShowAttrTips(centePos, m_AllAtt, m_AllAttNum, Introducetion);
	}

	/// <summary>
	/// 分解按钮
	/// </summary>
	private void DecomposeBtnClick() {
		UIManager.ShowUI(617);
	}

	/// <summary>
	/// 刷新左侧大类按钮
	/// </summary>
	private void UpdateLeftBtnRoint() {
		// Each quality stops calling CheckRedPointOfBookItem once one of its books reports a red
		// point.
		bool godBookRoint = false;
		bool kingBookRoint = false;
		bool emperBookRoint = false;
		bool legendBookRoint = false;
		List<Shark.FB_XianYuZhiYiBase> xianYuZhiYiBases = Shark.FB_XianYuZhiYiBaseProvider.Instance.ListData;
		for (int i = 0; i < xianYuZhiYiBases.Count; i++) {
			switch (xianYuZhiYiBases[i].Quality) {
				case 3:
					if (!godBookRoint) {
						godBookRoint = CardExpandData.CheckRedPointOfBookItem(xianYuZhiYiBases[i].ID);
					}
					break;
				case 4:
					if (!kingBookRoint) {
						kingBookRoint = CardExpandData.CheckRedPointOfBookItem(xianYuZhiYiBases[i].ID);
					}
					break;
				case 5:
					if (!emperBookRoint) {
						emperBookRoint = CardExpandData.CheckRedPointOfBookItem(xianYuZhiYiBases[i].ID);
					}
					break;
				case 6:
					if (!legendBookRoint) {
						legendBookRoint = CardExpandData.CheckRedPointOfBookItem(xianYuZhiYiBases[i].ID);
					}
					break;
			}
		}
		// Slots run in reverse quality order: quality 6 lights slot 0, 5 slot 1, 4 slot 2 and 3
		// slot 3.
		m_RedPointArr[0].SetActive(legendBookRoint);
		m_RedPointArr[1].SetActive(emperBookRoint);
		m_RedPointArr[2].SetActive(kingBookRoint);
		m_RedPointArr[3].SetActive(godBookRoint);
		// Also refreshes the active-book count of the current tab, since unlock events change it.
		SetCurActiveCount(curXianYuZhiYiChapterBase);
		UpdateBatchRedPoint();
	}

	private void UpdateBatchRedPoint() {
		m_BatchRedPoint.SetActive(CardExpandData.ShowBatchRedPoint());
	}
}
