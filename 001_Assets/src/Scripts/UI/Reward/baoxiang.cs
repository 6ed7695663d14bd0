/*
 * Shows the contents of an opened reward box, or of VIP daily gifts, as a grid of reward slots
 * that appear one at a time. Two event handlers registered in OnEnable feed the same flow: they
 * hide old slots, pick the small or large scroll view by award count, and start an InitBoxInfo
 * coroutine that fills the slots, lays out the grid and reveals them. Slot filling depends on box
 * type and uses one of three Reset*Item methods, each toggling the matching child view in a shared
 * slot prefab. Rune rewards also get a quality effect taken from a per-quality pool. The claim
 * button uses another held box, or closes the window when none is left.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;
using Games.Item;
using System.Collections;

public class baoxiang : ComponentBase
{
    #region UI组件声明
    private UIScrollView m_AwardScrollView;
    private UIGrid m_AwardGrid;
    private UIScrollView m_AwardScrollView2;
    private UIGrid m_AwardGrid2;
    private GameObject m_AwardTypeObj;
    private UIItemCtrl m_BaoXiangItemCtrl;

    private UILabel m_LingQubtn;
    private Transform m_Effect;

    private GameObject m_MoneyPanel;
    private UILabel m_MoneyNum;
    private UILabel m_LimitLabel;

    private GameObject TitleEffectPrefab;
    private GameObject ItemEffectPrefab;
    private GameObject[] QualityEffectPrefab = new GameObject[7];
    private Transform QualityEffectParent;

    private ProUIButton m_ColseBtn;
    #endregion 

    /// <summary>
    /// Box item id from the last box message; LingquBtn checks the backpack for it, and -1 skips
    /// updating the box icon.
    /// </summary>
    private int BoxId;
    private AttributeList m_AttriList;

    /// <summary>
    /// Display values passed to ChangeItem and read once in Awake: m_BitNum for the box icon,
    /// m_NormalBitNum for ordinary rewards and m_RuneBitNum for rune rewards.
    /// </summary>
    private  int m_BitNum;
    private  int m_NormalBitNum;
    private  int m_RuneBitNum;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4901);
        m_NormalBitNum = Utils.GetBitNumOfItemShowTypeList(4902);
        m_RuneBitNum = Utils.GetBitNumOfItemShowTypeList(4903);
        m_AttriList = GetAttrList();
        
        // Widgets are bound by position in the prefab's attribute lists, so these indices must
        // match the prefab's list order; for example label 0 is the claim button text and object
        // 15 is the money panel.
        m_LingQubtn = m_AttriList.m_lstLabel[0];
        m_MoneyPanel = m_AttriList.m_lstGameObj[15];
        m_MoneyNum = m_AttriList.m_lstLabel[1];
        m_LimitLabel = m_AttriList.m_lstLabel[2];
        // Stays hidden until AddLimitLabel finds a box with a use limit.
        m_LimitLabel.gameObject.SetActive(false);

        m_AwardScrollView = (UIScrollView)m_AttriList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_AwardGrid = (UIGrid)m_AttriList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_AwardScrollView2 = (UIScrollView)m_AttriList.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_AwardGrid2 = (UIGrid)m_AttriList.m_lstGameObj[3].GetComponent<UIGrid>();
        m_AwardTypeObj = (GameObject)m_AttriList.m_lstGameObj[4];
        m_Effect = (Transform)m_AttriList.m_lstGameObj[5].transform;

        TitleEffectPrefab = (GameObject)m_AttriList.m_lstGameObj[6];
        ItemEffectPrefab = (GameObject)m_AttriList.m_lstGameObj[7];
        // Qualities 0 to 2 have no rune effect prefab, so SetQuality does nothing for them;
        // qualities 3 to 6 map to attribute objects 8 to 11.
        QualityEffectPrefab[0] = null;
        QualityEffectPrefab[1] = null;
        QualityEffectPrefab[2] = null;
        QualityEffectPrefab[3] = (GameObject)m_AttriList.m_lstGameObj[8];
        QualityEffectPrefab[4] = (GameObject)m_AttriList.m_lstGameObj[9];
        QualityEffectPrefab[5] = (GameObject)m_AttriList.m_lstGameObj[10];
        QualityEffectPrefab[6] = (GameObject)m_AttriList.m_lstGameObj[11];
        QualityEffectParent = (Transform)m_AttriList.m_lstGameObj[12].transform;
       
        m_ColseBtn = (ProUIButton)m_AttriList.m_lstGameObj[13].GetComponent<ProUIButton>();
        m_ColseBtn.onClick.Add(new EventDelegate(closeBtn));
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(LingquBtn));
        
        // The title effect is spawned once per window instance, not once per box opened.
        GameObject.Instantiate(TitleEffectPrefab, m_Effect);

        // Adds UIItemCtrl to object 14 if it is missing; this control shows the box itself and how
        // many remain.
        m_BaoXiangItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[14], true, null);

        OnEnable();// 临时解决刷新特效播放无法创建对象问题
	}

    public override void OnEnable()
    {
        // OnDisable removes both subscriptions with the same handlers, so the two pairs must stay
        // in sync.
        CEventManager.Instance.RegisterEvent<GC_OpenBoxInfo>(EEventType.Event_UpdateBoxInfo, InitBaoXiang);
        CEventManager.Instance.RegisterEvent<List<int>, List<int>>(EEventType.Event_ShowGetVipDayGifts, ShowGetVipItem);
	}

    /// <summary>
    /// Drops widget and prefab references and empties the effect pool lookup; Clear only removes
    /// the lookup entries and does not destroy pooled objects.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDisable();
        m_AwardScrollView = null;
        m_AwardGrid = null;
        m_AwardScrollView2 = null;
        m_AwardGrid2 = null;
        m_AwardTypeObj = null;
        m_BaoXiangItemCtrl = null;
        m_LingQubtn = null;
        m_Effect = null;
        m_MoneyPanel = null;
        m_MoneyNum = null;
        TitleEffectPrefab = null;
        ItemEffectPrefab = null;
        QualityEffectPrefab = null;
        QualityEffectParent = null;
        m_ColseBtn = null;

        m_QualityEffectDic.Clear();
        m_AttriList = null;
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_OpenBoxInfo>(EEventType.Event_UpdateBoxInfo, InitBaoXiang);
        CEventManager.Instance.UnRegisterEvent<List<int>, List<int>>(EEventType.Event_ShowGetVipDayGifts, ShowGetVipItem);
	}

    private void InitBaoXiang(GC_OpenBoxInfo vMsg)
    {
        //检查是否再次打开宝箱，将已经生成的 所有奖励品隐藏
        for (int i = 0; i < m_AwardGrid.transform.childCount; i++)
        {
            m_AwardGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_AwardGrid2.transform.childCount; i++)
        {
            m_AwardGrid2.transform.GetChild(i).gameObject.SetActive(false);
        }

        // Box types that report per-item guids give their count through AwardItemGuid; otherwise
        // the count is the length of AwardItemCount. InitBoxInfo repeats this rule, and both must
        // agree.
        int vCount = vMsg.AwardItemCount.Count;
        if (vMsg.AwardItemGuid.Count > 0)
        {
            vCount = vMsg.AwardItemGuid.Count;
        }

        m_AwardScrollView.ResetPosition();
        m_AwardScrollView2.ResetPosition();
        // Ten or more awards switch to the second scroll view and grid; InitBoxInfo picks its grid
        // with the same threshold, so 12 awards fill m_AwardGrid2 inside m_AwardScrollView2.
        m_AwardScrollView.gameObject.SetActive(vCount < 10);
        m_AwardScrollView2.gameObject.SetActive(vCount >= 10);

        // The money row appears only when the message sets MoneyNum.
        if (vMsg.MoneyNumSpecified)
        {
            m_MoneyNum.text = vMsg.MoneyNum.ToString();
            m_MoneyPanel.SetActive(true);
        }
        else
        {
            m_MoneyPanel.SetActive(false);
        }
       
        AddLimitLabel(vMsg.BoxId);

        // Slot filling and the staged reveal run as a coroutine so items can appear 0.2 s apart.
        AddAndProcessCoroutine(InitBoxInfo(vMsg));
    }

    private void ShowGetVipItem(List<int> idList, List<int> countList)
    {
        //检查是否再次打开宝箱，将已经生成的 所有奖励品隐藏
        for (int i = 0; i < m_AwardGrid.transform.childCount; i++)
        {
            m_AwardGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_AwardGrid2.transform.childCount; i++)
        {
            m_AwardGrid2.transform.GetChild(i).gameObject.SetActive(false);
        }

        // VIP gifts have no guids and no box, so the count is just the id list length and the
        // money row stays hidden.
        int vCount = idList.Count;
        m_AwardScrollView.ResetPosition();
        m_AwardScrollView2.ResetPosition();
        m_AwardScrollView.gameObject.SetActive(vCount < 10);
        m_AwardScrollView2.gameObject.SetActive(vCount >= 10);
        m_MoneyPanel.SetActive(false);

        // countList is read at the same index as idList, so it needs at least as many entries.
        AddAndProcessCoroutine(InitBoxInfo(idList, countList));
    }

    private IEnumerator InitBoxInfo(List<int> idList, List<int> countList)
    {
        //播放开宝箱音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(23019);
        int vGiftCount = idList.Count;

        // No box is involved here, so the button shows text 1990001 and the box icon is hidden.
        m_LingQubtn.text = StrDictionary.GetClientDictionaryString(1990001, new object[] { });
        m_BaoXiangItemCtrl.gameObject.SetActive(false);
        
        UIGrid vGrid = vGiftCount >= 10 ? m_AwardGrid2 : m_AwardGrid;
        int effIdx = 0;

        LogModule.DebugLog(idList.Count);
        // Ids with no common item config are skipped, and their slot is not refilled.
        for (int i = 0; i < vGiftCount; i++)
        {
            if (FB_CommonItemProvider.Instance.GetDataById(idList[i]) != null)
            {
                GameObject vAwardItemObj = null;

                // Slot i is reused while both the filled count and i fall inside the existing
                // children; otherwise a new slot is cloned from m_AwardTypeObj and appended to the
                // grid.
                if (effIdx < vGrid.transform.childCount && i< vGrid.transform.childCount)
                {
                    vAwardItemObj = vGrid.transform.GetChild(i).gameObject;
                }
                else
                {
                    //若创建的对象数多余配置的对象数，重新生成
                    vAwardItemObj = GameObject.Instantiate(m_AwardTypeObj, vGrid.transform);
                }

                if (vAwardItemObj != null)
                {
                    effIdx++;
                    // Each slot is renamed to its award index.
                    vAwardItemObj.name = i.ToString();
                    vAwardItemObj.SetActive(true);
                    ResetNormalItem(vAwardItemObj.transform, idList[i], countList[i]);
                }

            }
        }

        List<GameObject> list = new List<GameObject>();
        // The first vGiftCount children are kept and shown, and extra children left from earlier,
        // larger openings are hidden.
        for (int i = 0; i < vGrid.transform.childCount; i++)
        {
            GameObject vAwardItemObj = vGrid.transform.GetChild(i).gameObject;
            // 隐藏图标列表
            if (i < vGiftCount)
            {
                list.Add(vAwardItemObj);
                vAwardItemObj.SetActive(true);
            }
            else
            {
                vAwardItemObj.SetActive(false);
            }
        }
        // Both grids are repositioned while the kept slots are active, then those slots are hidden
        // so the loop below can reveal them one by one.
        m_AwardGrid.Reposition();
        m_AwardGrid2.Reposition();

        for (int i = 0; i < list.Count; ++i)
        {
            list[i].SetActive(false);
        }
        
        GameObject item = null;
        // The first slot appears after one frame and each later one 0.2 s after the previous, so
        // five slots finish about 0.8 s after the first.
        for (int i = 0; i < list.Count; ++i)
        {
            if (i > 0)
            {
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                yield return 0;
            }
            item = list[i];
            if (item != null)
            {
                item.SetActive(true);
            }
        }
        // Final layout pass after every slot is visible again.
        m_AwardGrid.Reposition();
        m_AwardGrid2.Reposition();
    }

    private IEnumerator InitBoxInfo(GC_OpenBoxInfo vMsg)
    {
        //播放开宝箱音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(23019);
        int vGiftCount = vMsg.AwardItemCount.Count;
        if (vMsg.AwardItemGuid.Count > 0)
        {
            vGiftCount = vMsg.AwardItemGuid.Count;
        }

        // How many boxes of this id remain in the backpack decides the button text: 2003261 while
        // some remain, 1990001 when none do.
        int vItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vMsg.BoxId);
        if (vItemCount == 0)
        {
            m_BaoXiangItemCtrl.gameObject.SetActive(false);
            m_LingQubtn.text = StrDictionary.GetClientDictionaryString(1990001, new object[] { });
        }

        BoxId = vMsg.BoxId;

        // The box icon gets the box id and remaining count, reusing the control's existing CItem
        // when there is one, and its click and acquisition path are turned off.
        if (BoxId != -1)
        {
            var _item = m_BaoXiangItemCtrl.Item ?? new CItem();
            _item.ItemId = vMsg.BoxId;
            _item.ItemCount = vItemCount;
            m_BaoXiangItemCtrl.ChangeItem(_item, m_BitNum);
            m_BaoXiangItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            if (vItemCount > 0)
            {
                m_LingQubtn.text = StrDictionary.GetClientDictionaryString(2003261, new object[] { });
            }
            else
            {
                m_LingQubtn.text = StrDictionary.GetClientDictionaryString(1990001, new object[] { });
            }
        }

        List<GameObject> list = new List<GameObject>();

        // Type falls back to 1 when the message does not specify it.
        EItemBoxType boxtype = (EItemBoxType)(vMsg.TypeSpecified ? vMsg.Type : 1);

        UIGrid vGrid = vGiftCount >= 10 ? m_AwardGrid2 : m_AwardGrid;
        switch (boxtype)
        {
            case EItemBoxType.ItemBoxType_ShenShou:
            case EItemBoxType.ItemBoxType_BenYuan:
                // These box types index AwardItemGuid by slot, which holds because vGiftCount is
                // the guid count whenever any guids are present.
                for (int i = 0; i < vGiftCount; i++)
                {
                    GameObject vAwardItemObj = null;
                    if (vGrid != null)
                    {
                        if (i < vGrid.transform.childCount)
                        {
                            vAwardItemObj = vGrid.transform.GetChild(i).gameObject;
                        }
                        if (vAwardItemObj == null)
                        {
                            vAwardItemObj = GameObject.Instantiate(m_AwardTypeObj, vGrid.transform);
                        }
                    }

                    if (vAwardItemObj != null)
                    {
                        // Only the first nine slots, indices 0 to 8, get the item effect; in a
                        // 12-award opening the last three do not.
                        bool showEffect = i < 9;
                        vAwardItemObj.name = i.ToString();
                        vAwardItemObj.SetActive(true);
                        if (boxtype == EItemBoxType.ItemBoxType_ShenShou)
                        {
                            ResetShenShouItem(vAwardItemObj.transform, vMsg.AwardItemGuid[i], showEffect);
                        }
                        else
                        {
                            ResetBenYuanItem(vAwardItemObj.transform, vMsg.AwardItemGuid[i], showEffect);
                        }
                    }
                }
                break;
            case EItemBoxType.ItemBoxType_Normal:
            default:
                {
                    int effIdx = 0;
                    // Qualities are scanned from 9 down to 0, and awards matching each quality are
                    // handled in turn. Slots that must be cloned are therefore appended highest
                    // quality first, while reused slots keep the award's own index j. Awards with
                    // no config or a quality outside 0 to 9 are skipped. Example: awards of
                    // quality 3, 5, 3 and a grid with two children; quality 5 reuses child 1, then
                    // quality 3 reuses child 0 and clones a third slot for award 2.
                    for (int i = 9; i > -1; i--)
                    {
                        for (int j = 0; j < vGiftCount; j++)
                        {
                            // AwardItemId and AwardItemCount are read at j up to vGiftCount, so
                            // each needs that many entries.
                            var itemData = FB_CommonItemProvider.Instance.GetDataById(vMsg.AwardItemId[j]);
                            if (itemData == null || (itemData.Quality != i))
                            {
                                continue;
                            }

                            GameObject vAwardItemObj = null;

                            if (effIdx < vGrid.transform.childCount && j < vGrid.transform.childCount)
                            {
                                vAwardItemObj = vGrid.transform.GetChild(j).gameObject;
                            }
                            else
                            {
                                //若创建的对象数多余配置的对象数，重新生成
                                vAwardItemObj = GameObject.Instantiate(m_AwardTypeObj, vGrid.transform);
                            }

                            if (vAwardItemObj != null)
                            {
                                effIdx++;
                                vAwardItemObj.name = j.ToString();
                                vAwardItemObj.SetActive(true);
                                ResetNormalItem(vAwardItemObj.transform, vMsg.AwardItemId[j], vMsg.AwardItemCount[j]);
                            }

                        }

                    }
                }
                break;
        }

        // Same keep-or-hide pass as the VIP path: children beyond vGiftCount are hidden.
        for (int i = 0; i < vGrid.transform.childCount; i++)
        {
            GameObject vAwardItemObj = vGrid.transform.GetChild(i).gameObject;
            if (i < vGiftCount)
            {
                list.Add(vAwardItemObj);
                vAwardItemObj.SetActive(true);
            }
            else
            {
                vAwardItemObj.SetActive(false);
            }
        }

        m_AwardGrid.Reposition();
        m_AwardGrid2.Reposition();

        for (int i = 0; i < list.Count; ++i)
        {
            list[i].SetActive(false);
        }
        
        GameObject item = null;
        for (int i = 0; i < list.Count; ++i)
        {
            if (i > 0)
            {
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                yield return 0;
            }
            item = list[i];
            if (item != null)
            {
                item.SetActive(true);
            }
        }
        m_AwardGrid.Reposition();
        m_AwardGrid2.Reposition();
    }

    /// <summary>
    /// Turns slot trans into a BenYuan card for the bag item with this guid. It hides
    /// SquareItemBig, shows BenYuanItem and hides the normal and ShenShou views, stopping early if
    /// SquareItemBig or BenYuanItem is missing.
    /// </summary>
    private void ResetBenYuanItem(Transform trans, long lGuid, bool ShowEffect = true)
    {
        var item = GameManager.gameManager.PlayerDataPool.BenYuanData.GetBenYuanItemInBagByGuid(lGuid);

        Transform SquareItem = trans.Find("SquareItemBig");
        if (SquareItem == null)
        {
            return;
        }
        SquareItem.gameObject.SetActive(false);

        Transform BenYuanItem = trans.Find("BenYuanItem");
        if (BenYuanItem == null)
        {
            return;
        }
        BenYuanItem.gameObject.SetActive(true);

        Transform NormalItem = trans.Find("NormalItem");
        if (NormalItem != null)
        {
            NormalItem.gameObject.SetActive(false);
        }

        Transform ShenShouItem = trans.Find("ShenShouItem");
        if (ShenShouItem != null)
        {
            ShenShouItem.gameObject.SetActive(false);
        }

        // Adds BenYuanItemCtrl to the view only if it is missing, so reused slots keep the control
        // from earlier openings.
        BenYuanItemCtrl vIemCtrl = this.CheckAndAddComp<BenYuanItemCtrl>(BenYuanItem.gameObject, true, null);

        if (vIemCtrl == null)
        {
            return;
        }

        vIemCtrl.ChangeItem(item);
        vIemCtrl.IsShowBtn(false);

        Transform effPoint = BenYuanItem.Find("EffectPoint");
        // The effect is added only when EffectPoint has no children, so a reused slot never stacks
        // a second copy; passing ShowEffect false skips it.
        if (effPoint != null && effPoint.childCount <= 0 && ShowEffect)
        {
            Instantiate(ItemEffectPrefab, effPoint);
        }
            
        // Sound 21043 plays once per filled slot, all during the fill pass before the reveal
        // starts.
        GameManager.gameManager.SoundManager.PlaySoundEffect(21043);
    }

    /// <summary>
    /// Does the same slot toggling as ResetBenYuanItem for an item from the player's ShenShou data.
    /// ShenShouItem is shown before SquareItemBig is checked, and the card is also marked as not
    /// equipped.
    /// </summary>
    private void ResetShenShouItem(Transform trans, long lGuid, bool ShowEffect = true)
    {
        var item = GameManager.gameManager.PlayerDataPool.ShenShouData.GetShenShouItemByGuid(lGuid);

        Transform ShenShouItem = trans.Find("ShenShouItem");
        if (ShenShouItem == null)
        {
            return;
        }
        ShenShouItem.gameObject.SetActive(true);

        Transform SquareItem = trans.Find("SquareItemBig");
        if (SquareItem == null)
        {
            return;
        }
        SquareItem.gameObject.SetActive(false);

        
        Transform NormalItem = trans.Find("NormalItem");
        if (NormalItem != null)
        {
            NormalItem.gameObject.SetActive(false);
        }

        Transform BenYuanItem = trans.Find("BenYuanItem");
        if (BenYuanItem != null)
        {
            BenYuanItem.gameObject.SetActive(false);
        }

        ShenShouItemCtrl vIemCtrl = this.CheckAndAddComp<ShenShouItemCtrl>(ShenShouItem.gameObject, true, null);

        vIemCtrl.SetItem(item);
        vIemCtrl.IsShowBtn(false);
        vIemCtrl.IsEquiped(false);
        
        
        Transform effPoint = ShenShouItem.Find("EffectPoint");
        if (effPoint != null && effPoint.childCount <= 0 && ShowEffect)
        {
            Instantiate(ItemEffectPrefab, effPoint);
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(21043);
    }

    /// <summary>
    /// 奖励道具
    /// </summary>
    private void ResetNormalItem(Transform trans, int nItemId, int nItemCount, bool ShowEffect = true)
    {
        // Shows an ordinary reward by config id and count in SquareItemBig and hides the ShenShou
        // and BenYuan views; ids without config leave the slot untouched.
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        
        if (item == null)
        {
            return;
        }

        Transform SquareItem = trans.Find("SquareItemBig");
        if (SquareItem == null)
        {
            return;
        }
        SquareItem.gameObject.SetActive(true);

        Transform ShenShouItem = trans.Find("ShenShouItem");
        if (ShenShouItem != null)
        {
            ShenShouItem.gameObject.SetActive(false);
        }

        Transform BenYuanItem = trans.Find("BenYuanItem");
        if (BenYuanItem != null)
        {
            BenYuanItem.gameObject.SetActive(false);
        }

        UIItemCtrl vCtrl = this.CheckAndAddComp<UIItemCtrl>(SquareItem.gameObject, true, null);

        // The control's CItem is reused and reset with CleanUp before the new id and count are
        // set.
        CItem vCItem = vCtrl.Item ?? new CItem();

        vCItem.CleanUp();
        vCItem.ItemId = nItemId;
        vCItem.ItemCount = nItemCount;
        EItemClass itemClassNum = ItemTool.GetItemClass(nItemId);
        // Runes use the rune display value, and every other item class uses the normal one.
        if (itemClassNum == EItemClass.EItemClass_Rune)
        {
            vCtrl.ChangeItem(vCItem, m_RuneBitNum);
            vCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        else
        {
            vCtrl.ChangeItem(vCItem, m_NormalBitNum);
            vCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        Transform effPoint = SquareItem.Find("EffectPoint");
        if (effPoint != null && effPoint.childCount <= 0 && ShowEffect)
        {
            Instantiate(ItemEffectPrefab, effPoint);
        }

        // NormalEff is used without a null check, so the slot prefab must contain it under
        // SquareItemBig; it stays hidden for non-rune items.
        Transform effPoint2 = SquareItem.Find("NormalEff");
        GameManager.gameManager.SoundManager.PlaySoundEffect(21043);
        effPoint2.gameObject.SetActive(false);

        if (itemClassNum== EItemClass.EItemClass_Rune)
        {
            effPoint2.gameObject.SetActive(true);
            UIParticleClip vUIPC = NGUITools.AddMissingComponent<UIParticleClip>(effPoint2.gameObject);
            // Quality effects already under NormalEff are returned to the pool before the one for
            // this quality is placed.
            for (int i = 0; i < effPoint2.childCount; i++)
            {
                RecycleEffect(effPoint2.GetChild(i).gameObject);
            }
            SetQuality(effPoint2, item.Quality);
        }
        
    }

    //立即领取
    public void LingquBtn()
    {
        // Uses one box from the backpack while any remain and the box's cooldown is over; with
        // none left, the button closes window 265 instead.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(BoxId) > 0)
        {
            var item = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(BoxId);
            if (item != null && item.GetItemCDTimeLeft() <= 0)
                Singleton<ObjManager>.Instance.MainPlayer.UseItem(item, 1);
        }
        else
        {
            UIManager.CloseUI(265);
        }
    }

    public void closeBtn()
    {
        UIManager.CloseUI(265);
    }

    /// <summary>
    /// 对象池相关，创建保存品质对象
    /// </summary>
    Dictionary<int, List<GameObject>> m_QualityEffectDic = new Dictionary<int, List<GameObject>>();
    // 回收对象
    private void RecycleEffect(GameObject go)
    {
        // Pools an effect under its quality, read back from the object's name, which SetQuality
        // sets. Objects whose name is not a number are left where they are; pooled ones are moved
        // under QualityEffectParent and hidden.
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

    // 设置特效颜色
    private void SetQuality(Transform t, int nQuality)
    {
        // Only qualities 0 to 6 fit QualityEffectPrefab, and 0 to 2 hold null, so only qualities 3
        // to 6 show an effect; for example, quality 4 uses attribute object 9.
        if (nQuality < 0 || nQuality >= QualityEffectPrefab.Length)
        {
            return;
        }

        if (QualityEffectPrefab[nQuality] == null)
        {
            return;
        }

        GameObject effectObj = null;
        // Takes the oldest pooled effect of this quality if one exists; otherwise it clones the
        // prefab under t.
        if (m_QualityEffectDic.ContainsKey(nQuality))
        {
            List<GameObject> list = m_QualityEffectDic[nQuality];
            if (list != null && list.Count > 0)
            {
                effectObj = list[0];
                list.RemoveAt(0);
            }
        }

        if (effectObj == null)
        {
            effectObj = GameObject.Instantiate(QualityEffectPrefab[nQuality], t);
        }

        // The name is set to the quality so RecycleEffect can pool the object later. The transform
        // reset places it at t's origin, because a pooled object keeps its old world placement
        // when reparented.
        effectObj.name = nQuality.ToString();
        effectObj.SetActive(true);
        effectObj.transform.parent = t;
        effectObj.transform.localPosition = Vector3.zero;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.localRotation = Quaternion.identity;
    }

    // 添加使用次数string
    private void AddLimitLabel(int nItemId)
    {
        // Shows how many times today this box has been used against its UseLimitNum; boxes with no
        // config or no limit leave the label as it is.
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        if (item == null)
        {
            return;
        }

        if (item.UseLimitNum <= 0)
        {
            return;
        }
            
        if(m_LimitLabel != null)
        {
            m_LimitLabel.gameObject.SetActive(true);
        }

        // The mission data holds a refresh stamp above its last two decimal digits and the use
        // count in them, so 12345 gives stamp 123 and count 45. If the stamp differs from the
        // current daily refresh value, the count is stale and treated as 0.
        int nCurmdNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)item.LimitMDId);
        int nUpdateTime = TimeCheckHelp.CheckRefreshTime(nCurmdNum, ERefreshType.ERefresh_Day);
        int nUseCount = 0;
        if (nCurmdNum / 100 == nUpdateTime)
        {
            nUseCount = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)item.LimitMDId)) % 100;
        }
        else
        {
            nUseCount = 0;
        }

        // The count switches to the first color once it reaches the limit.
        string strColor = nUseCount >= item.UseLimitNum ?
                        "[ff5d6b]" :
                        "[5fffb9]" ;

        string myLabel = StrDictionary.GetClientDictionaryString(1663015, 
                        new object[] { strColor + nUseCount, item.UseLimitNum });

        if (m_LimitLabel != null)
            m_LimitLabel.text = myLabel;
    }

}
