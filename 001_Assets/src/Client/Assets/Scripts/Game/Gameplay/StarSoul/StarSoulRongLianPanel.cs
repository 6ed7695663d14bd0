/*
 * Panel for fusing star soul items of one quality tier. The left list is built from fusion table
 * rows 1 to 6, and picking a tier resets the three right-hand slots.
 * PlayerPreferenceData.IsOpenPiLiangRongLian chooses the mode. Normal mode needs one item in each
 * of the three slots. Batch mode uses slot 1 with a count of at least 3 and keeps slots 2 and 3
 * locked. PutInBtnOnClick fills the slots from the backpack, and RongLianOnClick sends the request
 * and starts the effect timer. Update or OnDisable then calls PlayEffect, which shows item tips
 * from StarSoulData.RongLianItemID and clears that list.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class StarSoulRongLianPanel : ComponentBase
{
    int m_quality = -1;            //品阶
    UIGrid m_HunJiangGrid;
    GameObject m_HunJiangUnit;
    UILabel m_DecsLabel;

    public StarSoulEquipInfo m_RightItemCtrl_1;
    public StarSoulEquipInfo m_RightItemCtrl_2;
    public StarSoulEquipInfo m_RightItemCtrl_3;
    GameObject m_EffectParent;
    GameObject m_BG;

    /// <summary>
    /// -1 means no effect is pending; otherwise it holds Time.time of the last fuse click.
    /// </summary>
    float m_PlayTime = -1;//播放动画的时间
    UISprite m_mark;
    GameObject m_BatchChoose;

    GameObject m_SelectUnit;

    GameObject m_AddIcons;

    public override void Awake()
    {
        // Order matters. InitLeftTable clones the template and grid found by InitInspector, and
        // InitUnitList selects the grid's first child.
        InitInspector();
        InitLeftTable();
        InitUnitList();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        if (m_PlayTime <= 0)
        {
            return;
        }

        // Shows the result tips 1.6 seconds after the fuse click, then clears the pending flag.
        if (m_PlayTime + 1.6f <= Time.time)
        {
            PlayEffect();
            this.m_PlayTime = -1;
        }
    }

    //面板关闭播放特效
    public override void OnDisable()
    {
        // If the panel closes while an effect is pending, the tips are shown at once and the
        // running effect group is removed.
        if (m_PlayTime != -1)
        {
            PlayEffect();
            this.m_PlayTime = -1;

            EffectManager.Instance.RemoveByGroupName("BG_UI_HunJiangRongLian_01");
        }
    }

    private void InitInspector()
    {
        var listCompent = GetAttrList();
        List<GameObject> listGo = listCompent.m_lstGameObj;
        List<UILabel> listLab = listCompent.m_lstLabel;
        List<UIButton> listBtn = listCompent.m_lstUIButton;
        List<UISprite> listSprite = listCompent.m_lstSprite;

        // Fixed attribute-list indexes: 0 grid, 1 tier template, 2–4 slots, 6 effect parent, 9
        // batch toggle mark, 10 parent of the slot add-icons.
        m_HunJiangGrid = listGo[0].GetComponent<UIGrid>();
        m_HunJiangUnit = listGo[1];
        m_RightItemCtrl_1 = this.CheckAndAddComp<StarSoulEquipInfo>(listGo[2].gameObject);
        UIEventListener.Get(m_RightItemCtrl_1.gameObject).onClick = this.EquipItemInfoOnClick;
        m_RightItemCtrl_2 = this.CheckAndAddComp<StarSoulEquipInfo>(listGo[3].gameObject);
        UIEventListener.Get(m_RightItemCtrl_2.gameObject).onClick = this.EquipItemInfoOnClick;
        m_RightItemCtrl_3 = this.CheckAndAddComp<StarSoulEquipInfo>(listGo[4].gameObject);
        UIEventListener.Get(m_RightItemCtrl_3.gameObject).onClick = this.EquipItemInfoOnClick;
        m_EffectParent = listGo[6];
        m_BatchChoose = listGo[9];
        m_AddIcons = listGo[10];

        if (PlayerPreferenceData.IsOpenPiLiangRongLian)
            m_BatchChoose.SetActive(true);
        else
            m_BatchChoose.SetActive(false);

        m_DecsLabel = listLab[0];
        listLab[1].text = StrDictionary.GetClientDictionaryString(5724);
        listLab[2].text = StrDictionary.GetClientDictionaryString(5727);
        listLab[3].text = StrDictionary.GetClientDictionaryString(5728);

        m_mark = listSprite[0];

        listBtn[0].onClick.Add(new EventDelegate(this.PutInBtnOnClick));
        listBtn[1].onClick.Add(new EventDelegate(this.RongLianOnClick));
        listBtn[2].onClick.Add(new EventDelegate(this.PiLiangRongLianOnClick));

        // The add-icon children 0, 1 and 2 are paired with slots 1, 2 and 3.
        m_RightItemCtrl_1.AddIcon = m_AddIcons.transform.GetChild(0).gameObject;
        m_RightItemCtrl_2.AddIcon = m_AddIcons.transform.GetChild(1).gameObject;
        m_RightItemCtrl_3.AddIcon = m_AddIcons.transform.GetChild(2).gameObject;
    }

    public void InitUnitList()
    {
        //默认选中
        OnClickUnit(m_HunJiangGrid.transform.GetChild(0).gameObject);
        //初始右方栏位置图标
        m_RightItemCtrl_1.SetSate(StarSoulEquipInfo.EState.Empty);

        if (PlayerPreferenceData.IsOpenPiLiangRongLian)
        {
            m_RightItemCtrl_2.SetSate(StarSoulEquipInfo.EState.Lock);
            m_RightItemCtrl_3.SetSate(StarSoulEquipInfo.EState.Lock);
        }
        else
        {
            m_RightItemCtrl_2.SetSate(StarSoulEquipInfo.EState.Empty);
            m_RightItemCtrl_3.SetSate(StarSoulEquipInfo.EState.Empty);
        }
    }

    //初始化左边品阶列表按钮
    void InitLeftTable()
    {
        // Tries quality ids 1 to 6. Ids with no table row are skipped, so the grid can hold fewer
        // than six entries.
        for (int i = 1; i < 7; i++)
        {
            FB_HunJiangRongLian data = FB_HunJiangRongLianProvider.Instance.GetDataById(i);
            if (data != null)
            {
                GameObject go = GameObject.Instantiate(m_HunJiangUnit, m_HunJiangGrid.transform);

                ResetComposeParent(go, i);
            }
        }
    }

    //用背包的物品ID更新右边栏
    void EquipItemInfoOnClick(GameObject vGo)
    {
        if (null == vGo)
        {
            return;
        }

        var itemInfo = this.CheckAndAddComp<StarSoulEquipInfo>(vGo);
        if (itemInfo == null)
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // Locked slots do not open the picker. The picker gets the current tier in m_quality.
        if (itemInfo.GetState() != StarSoulEquipInfo.EState.Lock)
        {
            Singleton<TipsManager>.Instance.ShowStarSoulEquipListTips(this, itemInfo, m_quality);
        }
    }

    //初始化左边品阶按钮
    void ResetComposeParent(GameObject vGo, int quality)
    {
        // Only called for ids whose row InitLeftTable found, so data is not null here.
        FB_HunJiangRongLian data = FB_HunJiangRongLianProvider.Instance.GetDataById(quality);

        // The clone's name carries its quality id, which OnClickUnit parses back.
        vGo.name = quality.ToString();
        vGo.SetActive(true);

        vGo.transform.Find("ActivityBtn/ActivityTxt").GetComponent<UILabel>().text = data.Name;
        vGo.transform.Find("InactiveBtn/InactiveTxt").GetComponent<UILabel>().text = data.Name;

        UIEventListener.Get(vGo).onClick = OnClickUnitSound;
    }

    //单击左边品阶列表按钮
    void OnClickUnit(GameObject vGo)
    {
        // Clicking the tier already selected returns early, so the slot contents are kept.
        if (m_SelectUnit != vGo)
        {
            if (m_SelectUnit != null)
            {
                SetRightBtnFalse(m_SelectUnit.transform);
            }
            m_SelectUnit = vGo;
            SetRightBtnTrue(m_SelectUnit.transform);
        }
        else
        {
            return;
        }

        int quality = -1;
        int.TryParse(vGo.name, out quality);

        if (quality < 0)
        {
            return;
        }

        FB_HunJiangRongLian data = FB_HunJiangRongLianProvider.Instance.GetDataById(quality);
        m_DecsLabel.text = data.Tip;
        // For example, quality 3 gives sprite "mark_03".
        m_mark.spriteName = "mark_0" + quality;
        m_quality = quality;

        //初始右方栏位置图标
        m_RightItemCtrl_1.SetSate(StarSoulEquipInfo.EState.Empty);

        if (PlayerPreferenceData.IsOpenPiLiangRongLian)
        {
            m_RightItemCtrl_2.SetSate(StarSoulEquipInfo.EState.Lock);
            m_RightItemCtrl_3.SetSate(StarSoulEquipInfo.EState.Lock);
        }
        else
        {
            m_RightItemCtrl_2.SetSate(StarSoulEquipInfo.EState.Empty);
            m_RightItemCtrl_3.SetSate(StarSoulEquipInfo.EState.Empty);
        }
    }

    void OnClickUnitSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        OnClickUnit(go);
    }

    //设置没选中的状态
    void SetRightBtnFalse(Transform vTras)
    {
        vTras.Find("ActivityBtn").gameObject.SetActive(false);
        vTras.Find("InactiveBtn").gameObject.SetActive(true);
    }

    //设置选中后的状态
    void SetRightBtnTrue(Transform vTras)
    {
        vTras.Find("ActivityBtn").gameObject.SetActive(true);
        vTras.Find("InactiveBtn").gameObject.SetActive(false);
    }

    private void PutInBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        List<CItem> noSequence = new List<CItem>();
        List<bool> noSequenceGroupFlag = new List<bool>();
        Dictionary<int, int> itemRecord = new Dictionary<int, int>();
        List<CItem> realItemInfo = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
        int realItemInfoCount = realItemInfo.Count;
        CItem item = null;
        for (int i = 0; i < realItemInfoCount; i++)
        {
            item = realItemInfo[i];
            // Keeps backpack items of class 17 whose quality equals the selected tier and that
            // have item info.
            if (item.GetClass() == 17 && item.GetQuality() == m_quality && item.m_vItemInfo != null)
            {
                FB_StarSoulUnitBase starSoul = FB_StarSoulUnitBaseProvider.Instance.GetDataById(item.m_vItemInfo.UseParamSec);

                if (starSoul == null) continue;

                // Items whose star soul is already at max level are recorded first, with a true
                // flag for each new item id. The others wait in noSequence and are recorded after
                // them.
                if (GameManager.gameManager.PlayerDataPool.StarSoulData.GetStarSoulLevel(starSoul.ID) >= starSoul.MaxLevel)
                {
                    int iValue;
                    // Repeats of an id only add to its count and add no flag. noSequenceGroupFlag
                    // therefore has one entry per key, in the order keys were added.
                    if (itemRecord.ContainsKey(item.ItemId) && itemRecord.TryGetValue(item.ItemId, out iValue))
                    {
                        itemRecord[item.ItemId] = iValue + item.ItemCount;
                        continue;
                    }
                    else
                    {
                        noSequenceGroupFlag.Add(true);
                        itemRecord.Add(item.ItemId, item.ItemCount);
                    }
                }
                else
                {
                    noSequence.Add(item);
                }
            }
        }

        // Deferred items are recorded with a false flag. If their id is already recorded as max
        // level, they only add to that count and keep the true flag.
        for (int i = 0; i < noSequence.Count; i++)
        {
            item = noSequence[i];

            int iValue;
            if (itemRecord.ContainsKey(item.ItemId) && itemRecord.TryGetValue(item.ItemId, out iValue))
            {
                itemRecord[item.ItemId] = iValue + item.ItemCount;
                continue;
            }
            else
            {
                noSequenceGroupFlag.Add(false);
                itemRecord.Add(item.ItemId, item.ItemCount);
            }
        }

        // putFlag stays true only when every slot that needs an item already has one. Normal mode
        // checks all three slots; batch mode checks only slot 1.
        bool putFlag = true;

        // Each filled slot uses up one of its item id's recorded count.
        if (m_RightItemCtrl_1.GetState() == StarSoulEquipInfo.EState.Item)
        {
            int iValue;
            if (itemRecord.TryGetValue(m_RightItemCtrl_1.m_itemCtrl.Item.ItemId, out iValue))
                itemRecord[m_RightItemCtrl_1.m_itemCtrl.Item.ItemId] = iValue - 1;
        }
        else
            putFlag = false;

        if (m_RightItemCtrl_2.GetState() == StarSoulEquipInfo.EState.Item)
        {
            int iValue;
            if (itemRecord.TryGetValue(m_RightItemCtrl_2.m_itemCtrl.Item.ItemId, out iValue))
                itemRecord[m_RightItemCtrl_2.m_itemCtrl.Item.ItemId] = iValue - 1;
        }
        else if (PlayerPreferenceData.IsOpenPiLiangRongLian == false)
            putFlag = false;

        if (m_RightItemCtrl_3.GetState() == StarSoulEquipInfo.EState.Item)
        {
            int iValue;
            if (itemRecord.TryGetValue(m_RightItemCtrl_3.m_itemCtrl.Item.ItemId, out iValue))
                itemRecord[m_RightItemCtrl_3.m_itemCtrl.Item.ItemId] = iValue - 1;
        }
        else if (PlayerPreferenceData.IsOpenPiLiangRongLian == false)
            putFlag = false;

        bool finalFlag = false;
        // finalFlag is set if any recorded id has a count other than 0 left.
        foreach (var kvp in itemRecord)
        {
            int value = 0;
            if (itemRecord.TryGetValue(kvp.Key, out value))
            {
                if (value != 0)
                {
                    finalFlag = true;
                    break;
                }
            }
        }

        // When the required slots are already full, the method shows tip 5729 and fills nothing.
        if (putFlag)
        {
            MessageTipManager.ShowTips(5729);
            return;
        }

        if (!finalFlag)
        {
            MessageTipManager.ShowTips(5720);
            return;
        }

        // Only an empty slot 1 is filled here; slots that are already filled are left as they are.
        if (m_RightItemCtrl_1.GetState() == StarSoulEquipInfo.EState.Empty)
        {
            int firstKey = -1;
            int index = -1;
            bool breakMark = false;

            // index counts the position in the enumeration and is used to read the flag list in
            // step with the keys.
            foreach (var kvp in itemRecord)
            {
                index += 1;
                int value = 0;
                if (itemRecord.TryGetValue(kvp.Key, out value) && value > 0)
                {
                    CItem itemInfo = new CItem();
                    itemInfo.ItemId = kvp.Key;

                    if (PlayerPreferenceData.IsOpenPiLiangRongLian)
                    {
                        if (firstKey == -1)
                            firstKey = kvp.Key;

                        //可快速添加
                        if (noSequenceGroupFlag[index] && value >= 3)
                        {
                            itemRecord[kvp.Key] = 0;
                            m_RightItemCtrl_1.SetSate(StarSoulEquipInfo.EState.Item, itemInfo, value);
                            breakMark = true;
                            break;
                        }
                    }
                    else
                    {
                        // Normal mode puts one item of the first id with a positive count into
                        // slot 1.
                        itemRecord[kvp.Key] = value - 1;
                        m_RightItemCtrl_1.SetSate(StarSoulEquipInfo.EState.Item, itemInfo);
                        break;
                    }
                }
            }

            // In batch mode, when no stack qualifies for the quick add, slot 1 takes the whole
            // count of the first positive id. For example, A(not max,4) gives A with 4.
            if (firstKey != -1 && !breakMark)
            {
                int getCount = 0;

                CItem itemInfo = new CItem();
                itemInfo.ItemId = firstKey;

                itemRecord.TryGetValue(firstKey, out getCount);

                m_RightItemCtrl_1.SetSate(StarSoulEquipInfo.EState.Item, itemInfo, getCount);
                itemRecord[firstKey] = 0;
            }
        }

        // In normal mode each remaining empty slot takes one item of the first id still positive.
        // For example, A:3 fills all three slots with A. Locked batch-mode slots are not Empty, so
        // they are skipped.
        if (m_RightItemCtrl_2.GetState() == StarSoulEquipInfo.EState.Empty)
        {
            foreach (var kvp in itemRecord)
            {
                int value = 0;
                if (itemRecord.TryGetValue(kvp.Key, out value) && value > 0)
                {
                    CItem itemInfo = new CItem();
                    itemInfo.ItemId = kvp.Key;
                    itemRecord[kvp.Key] = value - 1;
                    m_RightItemCtrl_2.SetSate(StarSoulEquipInfo.EState.Item, itemInfo);
                    break;
                }
            }
        }

        if (m_RightItemCtrl_3.GetState() == StarSoulEquipInfo.EState.Empty)
        {
            foreach (var kvp in itemRecord)
            {
                int value = 0;
                if (itemRecord.TryGetValue(kvp.Key, out value) && value > 0)
                {
                    CItem itemInfo = new CItem();
                    itemInfo.ItemId = kvp.Key;
                    itemRecord[kvp.Key] = value - 1;
                    m_RightItemCtrl_3.SetSate(StarSoulEquipInfo.EState.Item, itemInfo);
                    break;
                }
            }
        }
    }

    private void RongLianOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Normal mode needs all three slots filled, and batch mode needs a slot 1 count of at
        // least 3. Otherwise tip 5721 is shown and nothing is sent.
        if (!PlayerPreferenceData.IsOpenPiLiangRongLian && (m_RightItemCtrl_1.GetState() == StarSoulEquipInfo.EState.Empty
            || m_RightItemCtrl_2.GetState() == StarSoulEquipInfo.EState.Empty
            || m_RightItemCtrl_3.GetState() == StarSoulEquipInfo.EState.Empty)
            || PlayerPreferenceData.IsOpenPiLiangRongLian && m_RightItemCtrl_1.m_num < 3)
        {
            MessageTipManager.ShowTips(5721);
            return;
        }

        //把请求给服务器
        CG_HunJiangRongLian_Ask req = new CG_HunJiangRongLian_Ask();
        // Type carries the selected tier.
        req.Type = m_quality;

        // Batch mode sends one id and its count. Normal mode sends the three slot ids and no
        // counts.
        if (PlayerPreferenceData.IsOpenPiLiangRongLian)
        {
            req.IsPatch = true;
            req.ItemIdList.Add(m_RightItemCtrl_1.m_CItem.ItemId);
            req.ItemCountList.Add(m_RightItemCtrl_1.m_num);
        }
        else
        {
            req.IsPatch = false;
            req.ItemIdList.Add(m_RightItemCtrl_1.m_CItem.ItemId);
            req.ItemIdList.Add(m_RightItemCtrl_2.m_CItem.ItemId);
            req.ItemIdList.Add(m_RightItemCtrl_3.m_CItem.ItemId);
        }

        NetworkSystem.Instance.SendMessage(req);

        //打开动画播放
        m_PlayTime = Time.time;
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shenpu_06_ninglian", m_EffectParent, 0, "BG_UI_HunJiangRongLian_01", 1600);

        //播放创建音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1.0f);

        // In batch mode slots 2 and 3 are not reset and stay locked.
        m_RightItemCtrl_1.SetSate(StarSoulEquipInfo.EState.Empty);

        if (!PlayerPreferenceData.IsOpenPiLiangRongLian)
        {
            m_RightItemCtrl_2.SetSate(StarSoulEquipInfo.EState.Empty);
            m_RightItemCtrl_3.SetSate(StarSoulEquipInfo.EState.Empty);
        }
    }

    private void PiLiangRongLianOnClick()
    {
        // Flips the stored mode and its mark, clearing all slots. Entering batch mode locks slots
        // 2 and 3, and leaving it frees them.
        if (PlayerPreferenceData.IsOpenPiLiangRongLian)
        {
            PlayerPreferenceData.IsOpenPiLiangRongLian = false;
            m_BatchChoose.SetActive(false);
            m_RightItemCtrl_1.SetSate(StarSoulEquipInfo.EState.Empty);
            m_RightItemCtrl_2.SetSate(StarSoulEquipInfo.EState.Empty);
            m_RightItemCtrl_3.SetSate(StarSoulEquipInfo.EState.Empty);
        }
        else
        {
            PlayerPreferenceData.IsOpenPiLiangRongLian = true;
            m_BatchChoose.SetActive(true);
            m_RightItemCtrl_1.SetSate(StarSoulEquipInfo.EState.Empty);
            m_RightItemCtrl_2.SetSate(StarSoulEquipInfo.EState.Lock);
            m_RightItemCtrl_3.SetSate(StarSoulEquipInfo.EState.Lock);
        }
    }

    void PlayEffect()
    {
        Dictionary<int, int> getItemCountRecord = new Dictionary<int, int>();

        int iValue = 0;
        List<int> itemList = GameManager.gameManager.PlayerDataPool.StarSoulData.RongLianItemID;

        // Counts how often each id appears. For example, [5,5,7] gives tips (5,2) and (7,1).
        for (int i = 0; i < itemList.Count; i++)
        {
            if (getItemCountRecord.ContainsKey(itemList[i]) && getItemCountRecord.TryGetValue(itemList[i], out iValue))
                getItemCountRecord[itemList[i]] = iValue + 1;
            else
                getItemCountRecord.Add(itemList[i], 1);

        }

        foreach (var kvp in getItemCountRecord)
        {
            MessageTipManager.ShowItemTips(kvp.Key, getItemCountRecord[kvp.Key]);
        }

        // Clears the list so the next fusion's tips do not include these items.
        GameManager.gameManager.PlayerDataPool.StarSoulData.ClearRongLianData();
    }
}
