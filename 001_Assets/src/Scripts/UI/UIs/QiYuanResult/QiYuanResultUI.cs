/*
 * Shows the results of a draw. While enabled it listens for Event_QiYuanBaoGe_PlayRewardsAnim, and
 * InitBaoXiang picks one of two scroll views by item count, sets the button label and starts the
 * InitBoxInfo coroutine, which reveals the cells one by one. ResetNormalItem fills each cell. Rune
 * items also get a quality effect, taken by SetQuality from a per-quality pool that RecycleEffect
 * refills. The again button repeats a single or multi draw from the last result's size, and both
 * close buttons close UI 653.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shark;
using Games.Item;
using UnityEngine;
using UnityEngine.EventSystems;

// 器源抽卡结果
public class QiYuanResultUI : ComponentBase
{
    GameObject m_Main;

    UIScrollView m_AwardScrollView;
    UIGrid m_AwardGrid;

    UIScrollView m_AwardScrollView2;
    UIGrid m_AwardGrid2;

    GameObject m_AwardTypeObj;
    GameObject m_HideChildRoot;
    Transform m_Effect;

    /// <summary>
    /// Pool of inactive quality effects keyed by quality. RecycleEffect fills it, SetQuality takes
    /// from it, and pooled objects wait under QualityEffectParent.
    /// </summary>
    Dictionary<int, List<GameObject>> m_QualityEffectDic = new Dictionary<int, List<GameObject>>();

    GameObject TitleEffectPrefab;
    GameObject ItemEffectPrefab;
    GameObject[] QualityEffectPrefab;
    Transform QualityEffectParent;

	ProUIButton m_ColseBtn;

    GameObject m_PlayAnim;
	
    GameObject m_BtnOK;
    GameObject m_BtnAgain;
    UILabel m_BtnLabel;

    AttributeList m_AttriList;
    int m_BitNum;
    /// <summary>
    /// ChangeItem gets one of these two values, chosen by item class.
    /// </summary>
    int m_NormalBitNum;
    int m_RuneBitNum;
    /// <summary>
    /// True when the last result held exactly one item. OnClickAgain uses it to pick which draw to
    /// repeat.
    /// </summary>
    bool m_One;
    /// <summary>
    /// Holds the running reveal, so a new result or OnDisable can stop it.
    /// </summary>
    System.Collections.IEnumerator m_Cor;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4901);
        m_NormalBitNum = Utils.GetBitNumOfItemShowTypeList(4902);
        m_RuneBitNum = Utils.GetBitNumOfItemShowTypeList(4903);

        m_AttriList = GetAttrList();
        m_AwardScrollView = m_AttriList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_AwardGrid = m_AttriList.m_lstGameObj[1].GetComponent<UIGrid>();

        m_AwardScrollView2 = m_AttriList.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_AwardGrid2 = m_AttriList.m_lstGameObj[3].GetComponent<UIGrid>();

        m_AwardTypeObj = m_AttriList.m_lstGameObj[4];
        m_Effect = m_AttriList.m_lstGameObj[5].transform;
        TitleEffectPrefab = m_AttriList.m_lstGameObj[6];
        ItemEffectPrefab = m_AttriList.m_lstGameObj[7];
        // Indexed directly by quality. Slots 0 to 2 are null, so those qualities get no effect;
        // quality 4, for example, uses m_lstGameObj[9].
        QualityEffectPrefab = new GameObject[] {null, null, null, m_AttriList.m_lstGameObj[8], m_AttriList.m_lstGameObj[9], m_AttriList.m_lstGameObj[10], m_AttriList.m_lstGameObj[11]};
        QualityEffectParent = m_AttriList.m_lstGameObj[12].transform;

        m_ColseBtn = m_AttriList.m_lstGameObj[13].GetComponent<ProUIButton>();
        m_ColseBtn.onClick.Add(new EventDelegate(closeBtn));

        m_PlayAnim = m_AttriList.m_lstGameObj[14];

        m_Main = m_AttriList.m_lstGameObj[15];

        m_HideChildRoot = m_AttriList.m_lstGameObj[16];

        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(closeBtn));
        m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickAgain));

        m_BtnOK = m_AttriList.m_lstUIButton[0].gameObject;
        m_BtnAgain = m_AttriList.m_lstUIButton[1].gameObject;
        m_BtnLabel = m_AttriList.m_lstLabel[0];
		
		
        // One title effect per Awake, placed under m_Effect.
        Instantiate(TitleEffectPrefab, m_Effect);

        // Called after every field is bound, because OnEnable reads both grids.
        OnEnable();
    }

    public override void OnEnable()
    {
        // Hides every existing cell in both grids, so the panel shows nothing until the next
        // result arrives.
        for (int i = 0; i < m_AwardGrid.transform.childCount; i++)
        {
            m_AwardGrid.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < m_AwardGrid2.transform.childCount; i++)
        {
            m_AwardGrid2.transform.GetChild(i).gameObject.SetActive(false);
        }

		// Paired with UnRegisterEvent in OnDisable, so results reach InitBaoXiang while the panel
		// is enabled.
		CEventManager.Instance.RegisterEvent<GC_QiYuanBaoGe_Ret, bool>(EEventType.Event_QiYuanBaoGe_PlayRewardsAnim, InitBaoXiang);
    }

    public override void OnDestroy()
    {
        base.OnDisable();
        m_AwardScrollView = null;
        m_AwardGrid = null;

        m_AwardScrollView2 = null;
        m_AwardGrid2 = null;

        m_AwardTypeObj = null;
        m_Effect = null;
        TitleEffectPrefab = null;
        ItemEffectPrefab = null;
        QualityEffectPrefab = null;
        QualityEffectParent = null;
        m_ColseBtn = null;
        m_QualityEffectDic.Clear();
        m_AttriList = null;

        // Clears the shared flag, so the draw logic is not left marked as animating if the panel
        // goes away mid reveal.
        QiYuanBaoGeUILogic.m_isInAnim = false;
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_QiYuanBaoGe_Ret, bool>(EEventType.Event_QiYuanBaoGe_PlayRewardsAnim, InitBaoXiang);

        // Stops a reveal still running when the panel is disabled.
        if(m_Cor != null)
        {
            RemoveCoroutine(m_Cor);
        }
    }

    public void InitBaoXiang(GC_QiYuanBaoGe_Ret vMsg, bool anim)
    {   
        m_AwardScrollView.ResetPosition();
        m_AwardScrollView2.ResetPosition();

        // Fewer than 5 items use the first view and 5 or more the second. For example, 10 items
        // use the second view.
        m_AwardScrollView.gameObject.SetActive(vMsg.ItemId.Count < 5);
        m_AwardScrollView2.gameObject.SetActive(vMsg.ItemId.Count >= 5);

        if(vMsg.ItemId.Count == 1)
        {
            m_BtnLabel.text = StrDictionary.GetClientDictionaryString(60000009);
        }
        else
        {
            m_BtnLabel.text = StrDictionary.GetClientDictionaryString(60000010);
        }

        m_One = vMsg.ItemId.Count == 1;

        // Any earlier reveal is stopped first, so two coroutines never fill the same cells.
        if(m_Cor != null)
        {
            RemoveCoroutine(m_Cor);
            m_Cor = null;
        }

        m_Cor = InitBoxInfo(vMsg.ItemId, vMsg.ItemCount, anim);

        AddAndProcessCoroutine(m_Cor);   
    }

    System.Collections.IEnumerator InitBoxInfo(List<int> ItemId, List<int> ItemCount, bool anim)
    {
        // With anim it waits 1.2 s, shows m_Main, then waits 0.1 s more. Without anim the fill
        // starts at once.
        if (anim)
        {
            yield return new WaitForSeconds(1.2f);

            m_Main.SetActive(true);

            yield return new WaitForSeconds(0.1f);
        }

        QiYuanBaoGeUILogic.m_isInAnim = false;

        GameManager.gameManager.SoundManager.PlaySoundEffect(23019);

        // The second grid goes back to its start position and its scroll view is disabled until
        // enough items are shown.
        m_AwardGrid2.transform.localPosition = new Vector3(-226, 35, 0);
        m_AwardScrollView2.enabled = false;

        UIGrid uiGrid = ItemId.Count >= 5 ? m_AwardGrid2 : m_AwardGrid;

        NGUITools.HideChildren(uiGrid, m_HideChildRoot);

        m_AwardScrollView.transform.localPosition = Vector3.zero;
        m_AwardScrollView2.transform.localPosition = Vector3.zero;
        m_AwardScrollView2.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        m_AwardScrollView2.ResetPosition();

        Vector3 v = Vector3.zero;
        // Each cell gets a y of 114*i, then uiGrid.Reposition lays them out. All cells are then
        // hidden, so the layout is final before the timed reveal.
        List<GameObject> goList = MyListPool<GameObject>.Get();
        for (int i = 0; i < ItemId.Count; i++)
        {
            GameObject itemTypeObj = NGUITools.GetChild(uiGrid, m_HideChildRoot, m_AwardTypeObj);
            goList.Add(itemTypeObj);
            v.y = 114 * i;
            itemTypeObj.transform.localPosition = v;
        }
        uiGrid.Reposition();
        foreach (GameObject go in goList)
        {
            UIChecker.SetActive(go, false);
        }

        for (int i = 0; i < goList.Count; i++)
        {
            // The first cell waits one frame and each later one 0.2 s. A 10-item result takes
            // about 1.8 s plus a frame.
            if (i > 0)
            {
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                yield return 0;
            }
            GameObject itemTypeObj = goList[i];
            if (itemTypeObj != null)
            {
                ResetNormalItem(itemTypeObj.transform, ItemId[i], ItemCount[i]);
                UIChecker.SetActive(itemTypeObj, true);
            }
            // True at the 11th, 21st, 31st item and so on: i = 10 gives 11, and 11 % 10 == 1. Each
            // time, the second grid moves up 174 to bring the new row into view.
            if (((i + 1) % 10 == 1 && i + 1 > 10))
            {
                m_AwardGrid2.transform.localPosition += new Vector3(0, 174);
            }
            // Scrolling turns on from the 20th item, so a 10-item result stays fixed.
            if(i+1 >= 20)
            {
                m_AwardScrollView2.enabled =true;
            }
        }
    }

    /// <summary>
    /// Returns without changes when the id is not in FB_CommonItem or the cell has no SquareItemBig
    /// child. Otherwise it shows SquareItemBig and hides the ShenShouItem and BenYuanItem variants.
    /// </summary>
    void ResetNormalItem(Transform trans, int nItemId, int nItemCount, bool ShowEffect = true)
    {
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        if (item == null)
        {
            return;
        }

        Transform t1 = trans.Find("SquareItemBig");
        if (t1 == null)
        {
            return;
        }

        t1.gameObject.SetActive(true);

        Transform t2 = trans.Find("ShenShouItem");
        if (t2 != null)
        {
            t2.gameObject.SetActive(false);
        }

        Transform t3 = trans.Find("BenYuanItem");
        if (t3 != null)
        {
            t3.gameObject.SetActive(false);
        }

        // Reuses the control's CItem after CleanUp, or makes a new one.
        UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(t1.gameObject, true, null);
        CItem citem = itemCtrl.Item;
        if (citem == null)
        {
            citem = new CItem();
        }

        citem.CleanUp();
        citem.ItemId = nItemId;
        citem.ItemCount = nItemCount;

        EItemClass itemClass = Games.Item.ItemTool.GetItemClass(nItemId);
        if(itemClass == EItemClass.EIC_Rune)
        {
            itemCtrl.ChangeItem(citem,m_RuneBitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        else
        {
            itemCtrl.ChangeItem(citem,m_NormalBitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
 
        Transform t4 = t1.Find("EffectPoint");
        if (t4 != null)
        {
            // The item effect is added once per cell: it is skipped when EffectPoint already has a
            // child or ShowEffect is false.
            if (t4.childCount <= 0 && ShowEffect)
            {
                Instantiate(ItemEffectPrefab, t4);
            }
        }

        // NormalEff is hidden for every item and shown again only for runes. Its old children go
        // back to the pool before SetQuality attaches the effect for the item's Quality.
        Transform t5 = t1.Find("NormalEff");
        GameManager.gameManager.SoundManager.PlaySoundEffect(21043);
        t5.gameObject.SetActive(false);
        if (itemClass == EItemClass.EIC_Rune)
        {
            t5.gameObject.SetActive(true);

            NGUITools.AddMissingComponent<UIParticleClip>(t5.gameObject);

            for (int i = 0; i < t5.childCount; i++)
            {
                RecycleEffect(t5.GetChild(i).gameObject);
            }

            SetQuality(t5.transform, item.Quality);
        }
    }

    
    public void closeBtn()
    {
        UIManager.CloseUI(653);

    }

    /// <summary>
    /// The object's name is its pool key; SetQuality names each effect after its quality. Children
    /// with non-numeric names stay where they are.
    /// </summary>
    void RecycleEffect(GameObject go)
    {
        int quality = -1;
        if (!int.TryParse(go.name, out quality))
        {
            return;
        }
        if (!m_QualityEffectDic.ContainsKey(quality))
        {
            m_QualityEffectDic[quality] = new List<GameObject>();
        }
        go.transform.parent = QualityEffectParent;
        go.SetActive(false);
        m_QualityEffectDic[quality].Add(go);
    }
    void SetQuality(Transform t, int nQuality)
    {
        // Qualities outside the array or with a null slot get no effect, for example 2 or 7.
        if (nQuality < 0 || nQuality >= QualityEffectPrefab.Length)
        {
            return;
        }

        if (QualityEffectPrefab[nQuality] == null)
        {
            return;
        }

        GameObject go = null;
        // Takes the first pooled object for that quality, and instantiates only when the pool is
        // empty.
        if (m_QualityEffectDic.ContainsKey(nQuality))
        {
            List<GameObject> goList = m_QualityEffectDic[nQuality];
            if (goList != null && goList.Count > 0)
            {
                go = goList[0];
                goList.RemoveAt(0);
            }
        }

        if (go == null)
        {
            go = Instantiate(QualityEffectPrefab[nQuality], t);
        }

        // The name lets RecycleEffect file the object back later. The transform is reset because a
        // pooled object comes from QualityEffectParent.
        go.name = nQuality.ToString();
        go.SetActive(true);
        go.transform.parent = t;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
    }

    void OnClickAgain()
    {
        if (m_One)
        {
            QiYuanBaoGeUILogic.OnClickQiYuan1();
        }
        else
        {
            QiYuanBaoGeUILogic.OnClickQiYuan10();
        }
    }
}
