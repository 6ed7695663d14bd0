/*
 * Drives a fourteen-day reward panel: each day is a tag under m_TagList, and a bit mask from
 * mission data marks which days have been claimed. GetMaxDays works out how many days are unlocked
 * from a day counter and the server date. Init selects the first unclaimed day, refreshes every
 * tag and the detail area, then scrolls the tag strip. Clicking a tag changes nTagId and refreshes
 * the detail area. Claiming sends a CG_RewardType request, and the Event_CheckSevenDayRedPoint
 * event then calls GetRewardSuccess, which runs Init again. The shared nTagId picks the reward
 * items, the visible label and the 3D preview in m_BigIcon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// Each tag child under m_TagList must be named with its day index "0" to "13" and hold "Active"
/// and "UnActive" subtrees, because clicks parse the name and every refresh finds these paths.
/// </summary>
internal class SevenGiftPanel : ComponentBase
{
    public List<GameObject> LabelList = new List<GameObject>();

    public GameObject m_allAwardItemCtrl;
    public GameObject m_ItemList;
    private GameObject itemRoot01;
    public GameObject m_TagList;
    public GameObject m_Opened;
    public GameObject m_CanOpen;
    public GameObject m_NoOpen;
    private GameObject m_closeBtn;
    public UILabel m_FakeObjNameLabel;
    private UIScrollView m_tagScrollView;
    public Games.FakeObject.FakeObject m_BigIcon = null;
    public UITexture m_TexFakeObj;
    private int nTagId = 0;
    private int m_BitNum = 0;
    private bool bMoveTo = false;
    private float TagPos = 0;
    private float OldPos = 0;
    private Animation vWingAnimation = null;
    private List<TweenRotation> m_tagRotationList = new List<TweenRotation>();
    /// <summary>
    /// Horizontal stride of one tag in pixels, used by both the scroll and the tween-window maths.
    /// </summary>
    private int m_tagWidth = 110;
    private string WingIdleClipName = "ui_show_01";

    public override void Awake()
    {
        // This value is passed to ChangeItem for every reward item built in InitItem.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6502);
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Slots 0 to 6 and 18 to 24 give the fourteen per-day labels in day order, so a LabelList
        // index equals a tag id; UpdateLabe1List depends on that order.
        List<GameObject> tmpObjList = GetAttrList().m_lstGameObj;
        LabelList.Add(tmpObjList[0]);
        LabelList.Add(tmpObjList[1]);
        LabelList.Add(tmpObjList[2]);
        LabelList.Add(tmpObjList[3]);
        LabelList.Add(tmpObjList[4]);
        LabelList.Add(tmpObjList[5]);
        LabelList.Add(tmpObjList[6]);
        LabelList.Add(tmpObjList[18]);
        LabelList.Add(tmpObjList[19]);
        LabelList.Add(tmpObjList[20]);
        LabelList.Add(tmpObjList[21]);
        LabelList.Add(tmpObjList[22]);
        LabelList.Add(tmpObjList[23]);
        LabelList.Add(tmpObjList[24]);

        m_allAwardItemCtrl = tmpObjList[7];
        m_ItemList = tmpObjList[8];
        m_TagList = tmpObjList[9];
        m_Opened = tmpObjList[10];
        m_CanOpen = tmpObjList[11];
        m_NoOpen = tmpObjList[12];
        m_FakeObjNameLabel = tmpObjList[13].GetComponent<UILabel>();
        m_TexFakeObj = tmpObjList[14].GetComponent<UITexture>();
        m_closeBtn = tmpObjList[15];
        m_tagScrollView = tmpObjList[25].GetComponent<UIScrollView>();

        Utils.GetBitNumOfItemShowTypeList(6501);

        m_tagRotationList.Clear();
        var tagTransform = m_TagList.transform;
        for (int i = 0; i < 14; i++)
        {
            var t = tagTransform.Find(i.ToString());
            m_tagRotationList.Add(t.GetComponent<TweenRotation>());
            UIEventListener.Get(t.Find("UnActive/Bg").gameObject).onClick = OnClickUnActiveTag;
            string tagDescribe = StrDictionary.GetClientDictionaryString(63001 + i);
            t.Find("Active/TextBg/Label").GetComponent<UILabel>().text = tagDescribe;
            t.Find("UnActive/TextBg/Label").GetComponent<UILabel>().text = tagDescribe;
            // Icons for the last two tags depend on the player: tag 12 uses MenPai, and tag 13
            // adds Sex. With MenPai 20 and Sex 1, tag 13 gets "SevenDayGift14_icon_21" and tag 12
            // gets "SevenDayGift13_icon_20".
            if (i >= 12)
            {
                int mnpa = (int)GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
                if (i == 13)
                {
                    mnpa += (int)GameManager.gameManager.PlayerDataPool.AttrData.Sex;
                }
                var spriteName = "SevenDayGift" + (i + 1) + "_icon_" + mnpa;
                t.Find("Active/RewardIcon").GetComponent<UISprite>().spriteName = spriteName;
                t.Find("UnActive/RewardIcon").GetComponent<UISprite>().spriteName = spriteName;
            }
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SevenGift_03_Select", t.Find("Active/RedPoint/Effect").gameObject, 0, "SevenDayGiftEffect");
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SevenGift_01_tishi", t.Find("UnActive/RedPoint/Effect").gameObject, 0, "SevenDayGiftEffect");
        }

        NGUITools.AddChild(tmpObjList[16], tmpObjList[17], true);
        UIEventListener.Get(m_CanOpen.transform.Find("Bg").gameObject).onClick = OnClickOpen;
        UIEventListener.Get(m_closeBtn).onClick = OnClickClose;

        // Calls OnEnable directly, so the event is registered and the first Init runs while Awake
        // is still running.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        // Registration is paired with removal in OnDisable, so reward replies are handled only
        // while the panel is enabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckSevenDayRedPoint, GetRewardSuccess);
        Init(true);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckSevenDayRedPoint, GetRewardSuccess);
        if (m_BigIcon != null)
        {
            m_BigIcon.HideFakeObj(true);
        }
    }

    public override void Update()
    {
        // While tag 2 is selected, each update restarts the idle clip if it has stopped, so the
        // preview keeps animating.
        if (nTagId == 2)
        {
            PlayWingAnim(m_BigIcon, WingIdleClipName);
        }
    }

    /// <summary>
    /// Scrolls the strip so the tag five places after nId (at most tag 13) is in view. nId 4 gives
    /// curId 9, so the target edge is 990; with an 800-wide view and offset 0, TagPos is 990-800+54
    /// = 244 and the panel x becomes -244+65 = -179.
    /// </summary>
    public void MoveTo(int nId, bool isInit)
    {
        GameObject moveObj = m_TagList.transform.GetChild(nId).gameObject;
        int curId = nId + 5;
        if (curId > 13)
        {
            curId = 13;
        }
        if (moveObj != null && m_tagScrollView.GetComponent<UIPanel>() != null)
        {
            // Scrolls only when the target edge lies past the visible right edge; otherwise TagPos
            // keeps the value from the previous call, because it is a field.
            if (m_tagScrollView.GetComponent<UIPanel>().GetViewSize().x - m_tagScrollView.GetComponent<UIPanel>().clipOffset.x < (curId * m_tagWidth))
            {
                TagPos = curId * m_tagWidth - m_tagScrollView.GetComponent<UIPanel>().GetViewSize().x;
                bMoveTo = true;
                // Tags 10 and above get 74 extra pixels on top of the 54 that every scroll adds.
                if (nId >= 10)
                {
                    TagPos += 74;
                }
                TagPos += 54;
            }
            m_tagScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(TagPos, 0);
            m_tagScrollView.transform.localPosition = new Vector2(-TagPos + 65, 146);
        }
        // The tag flip tweens are replayed only on an initial show, not after a reward refresh.
        if (isInit) ResetTweenOnShowChildUI();
    }

    /// <summary>
    /// Finds the visible window of tags from the clip offset: left is the first tag whose right
    /// edge reaches the offset, and right is the last tag that ends inside the view. With offset
    /// 244 and width 800, left is 2 and right is 8, and the 54-pixel remainder is more than 8, so
    /// right becomes 9.
    /// </summary>
    private void ResetTweenOnShowChildUI()
    {
        var left = 0;
        var right = 0;
        float offsetX = m_tagScrollView.GetComponent<UIPanel>().clipOffset.x;
        float scopeX = m_tagScrollView.GetComponent<UIPanel>().GetViewSize().x;
        var tagTransform = m_TagList.transform;
        for (int i = 0; i < tagTransform.childCount; i++)
        {
            if ((i + 1) * m_tagWidth >= offsetX)
            {
                left = i;
                break;
            }
        }
        for (int i = 0; i < tagTransform.childCount; i++)
        {
            if ((i + 1) * m_tagWidth <= offsetX + scopeX)
            {
                right = i;
            }
        }

        // A partly visible next tag joins the window only if more than 8 pixels of it show.
        if (offsetX + scopeX - (right + 1) * m_tagWidth > 8)
        {
            right++;
        }
        
        // Pairs m_tagRotationList[i] with child i, so both must list the tags in the same order.
        // Visible tags start in a stagger from 0.1 seconds in steps of 0.06; the rest have their
        // tween turned off and their rotation reset.
        for (int i = 0; i < m_tagRotationList.Count; i++)
        {
            var child = tagTransform.GetChild(i);
            if (i >= left && i <= right)
            {
                m_tagRotationList[i].delay = 0.1f + 0.06f * (i - left);
                m_tagRotationList[i].enabled = true;
            }
            else
            {
                m_tagRotationList[i].enabled = false;
                child.localEulerAngles = Vector3.zero;
            }
        }
    }

    private void PlayWingAnim(Games.FakeObject.FakeObject vFakeObj, string sActionName)
    {
        if (vFakeObj == null)
        {
            return;
        }

        if (vFakeObj.ObjAnim == null)
        {
            return;
        }

        // The first Animation found under the preview is cached and reused on later calls.
        if (vWingAnimation == null)
        {
            vWingAnimation = vFakeObj.ObjAnim.transform.GetComponentInChildren<Animation>();
        }

        if (vWingAnimation != null &&
            !vWingAnimation.IsPlaying(WingIdleClipName))
        {
            vWingAnimation.Play(WingIdleClipName);
        }
    }


    /// <summary>
    /// Plays a claim effect on the selected tag and then reselects. For the last tag no scroll
    /// happens, because GetTagId would return 13 again.
    /// </summary>
    private void GetRewardSuccess()
    {
        var tagTransform = m_TagList.transform;
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SevenGift_04_lingqufankui", tagTransform.Find(nTagId.ToString()).Find("Active/RedPoint/Effect").gameObject, 0, "SevenDayGiftEffect",800);
        if (nTagId == 13)
        {
            Init(false, false);
        }
        else
        {
            Init(false);
        }
    }
    /// <summary>
    /// CloseAllTag resets every tag to UnActive first, so the chosen tag must be activated after
    /// it.
    /// </summary>
    public void Init(bool isInit, bool isMove = true)
    {
        nTagId = GetTagId();
        var tagTransform = m_TagList.transform;
        CloseAllTag();
        tagTransform.GetChild(nTagId).Find("Active").gameObject.SetActive(true);
        tagTransform.GetChild(nTagId).Find("UnActive").gameObject.SetActive(false);
        UpdateTagList();
        if (isMove) MoveTo(nTagId, isInit);
    }

    public void OnClickUnActiveTag(GameObject go)
    {
        // The listener sits on "UnActive/Bg", so two parents up is the tag root; a name that is
        // not a number would make int.Parse throw.
        go = go.transform.parent.parent.gameObject;
        nTagId = int.Parse(go.name);
        CloseAllTag();
        go.transform.Find("Active").gameObject.SetActive(true);
        go.transform.Find("UnActive").gameObject.SetActive(false);
        UpdatePanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
    }

    private void OnClickActivityTag(GameObject go)
    {
        go = go.transform.parent.parent.gameObject;
        nTagId = int.Parse(go.name);
        // Claims only a day whose bit is clear and whose index is below the unlocked count.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenDayRewards), nTagId) &&
            nTagId < GetMaxDays())
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
            CG_RewardType tmpMsg = new CG_RewardType();
            tmpMsg.Type = (byte)tRewardType.SevenDayRewardType;
            tmpMsg.nParam1 = nTagId;
            NetworkSystem.Instance.SendMessage(tmpMsg);
        }
    }

    /// <summary>
    /// Returns the lowest clear bit in 0 to 13, the first unclaimed day; mask 7 gives 3. When all
    /// fourteen are claimed it returns 13.
    /// </summary>
    public int GetTagId()
    {
        int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenDayRewards);
        int i = 0;
        for (i = 0; i < 14; ++i)
        {
            if (!BitOperator.GetBitFlag(missionData, i))
            {
                break;
            }
        }

        if (i >= 14)
        {
            i = 13;
        }
        return i;
    }

    public void UpdateTagList()
    {
        int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenDayRewards);
        var tagTransform = m_TagList.transform;
        // Claimed days show the Opened marker and lose their red points. Unclaimed days show red
        // points only if unlocked; GetMaxDays is computed again for every tag.
        for (int i = 0; i < 14; ++i)
        {
            Transform tagTr = tagTransform.GetChild(i);
            if (BitOperator.GetBitFlag(missionData, i))
            {
                tagTr.transform.Find("Opened").gameObject.SetActive(true);
                tagTr.transform.Find("UnActive/AlreadyReceivedBg").gameObject.SetActive(true);
                tagTr.transform.Find("Active/RedPoint").gameObject.SetActive(false);
                tagTr.transform.Find("UnActive/RedPoint").gameObject.SetActive(false);
            }
            else
            {
                tagTr.transform.Find("Opened").gameObject.SetActive(false);
                tagTr.transform.Find("UnActive/AlreadyReceivedBg").gameObject.SetActive(false);
                if (i < GetMaxDays())
                {
                    tagTr.transform.Find("Active/RedPoint").gameObject.SetActive(true);
                    tagTr.transform.Find("UnActive/RedPoint").gameObject.SetActive(true);
                }
                else
                {
                    tagTr.transform.Find("Active/RedPoint").gameObject.SetActive(false);
                    tagTr.transform.Find("UnActive/RedPoint").gameObject.SetActive(false);
                }
            }
        }

        UpdatePanel();
    }

    public void UpdatePanel()
    {
        // The claim-button effect is created only while m_CanOpen has exactly two children.
        if (m_CanOpen.transform.childCount == 2)
        {
            EffectManager.Instance.CreateEffect("UIEffect/BG_UI_lingqu_huodong_pop_01", m_CanOpen, 0, "BG_FirstEffect");
        }

        // There are three mutually exclusive states for the selected day: locked, already claimed,
        // or claimable. Each shows exactly one of the three containers.
        if (nTagId >= GetMaxDays())
        {
            m_NoOpen.SetActive(true);
            m_CanOpen.SetActive(false);
            m_Opened.SetActive(false);
        }
        else if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenDayRewards), nTagId))
        {
            m_NoOpen.SetActive(false);
            m_CanOpen.SetActive(false);
            m_Opened.SetActive(true);
        }
        else
        {
            m_NoOpen.SetActive(false);
            m_CanOpen.SetActive(true);
            m_Opened.SetActive(false);
        }
        UpdateItemList();
        UpdateLabe1List();
        UpdateFakeObj();
    }

    private void UpdateItemList()
    {
        // Hides the pooled item children so InitItem can reuse them through NGUITools.GetChild
        // instead of creating new ones.
        NGUITools.HideChildren(m_ItemList, itemRoot01, 0);
        var data = FB_OperationActivityGiftProvider.Instance.GetDataById(nTagId);
        if (data == null)
        {
            return;
        }

        // Two job-dependent rewards come first, each picked from its list by the player's MenPai,
        // then the common gifts, skipping negative ids.
        AddMenPaiItem(hotfix.FB.FBTools.GetListInt(data.GetGiftJobIDList, data.GiftJobIDListLength), data.GiftJobNum);
        AddMenPaiItem(hotfix.FB.FBTools.GetListInt(data.GetTwoGiftJobIdList, data.TwoGiftJobIdListLength), data.TwoGiftJobNum);
        for (int i = 0; i < data.GiftIDListLength; i++)
        {
            if (data.GetGiftIDList(i) >= 0)
            {
                InitItem(data.GetGiftIDList(i), data.GetGiftNumList(i));
            }
        }
        // The grid is repositioned after all items are activated so that the layout includes them.
        m_ItemList.GetComponent<UIGrid>().Reposition();
    }

    private void AddMenPaiItem(List<int> itemList, int itemCount)
    {
        // Turns MenPai into a list index: MenPai 30 gives index 2. A MenPai below 10 or a short
        // list makes the indexer throw; an id of 0 or less adds nothing.
        int nTagMnpa = (int)GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
        int nItemId = itemList[nTagMnpa];
        if (nItemId > 0)
        {
            InitItem(nItemId, itemCount);
        }
    }

    private void InitItem(int nItemId, int nItemCount)
    {
        // Only ids found in the equipment table get stars; others keep 0. Star children must be
        // named "Star/1" up to the star count.
        int starNum = 0;
        FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(nItemId);
        if (equipData != null)
        {
            starNum = equipData.StarCount;
        }
        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = nItemId;
        item.ItemCount = nItemCount;
        var itemCtrlGo = NGUITools.GetChild(m_ItemList.gameObject, itemRoot01, m_allAwardItemCtrl);
        var itemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemCtrlGo, true, null);
        itemCtrl.ChangeItem(item, m_BitNum);
        itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        itemCtrl.gameObject.SetActive(true);

        for (int i = 1; i <= starNum; i++)
        {
            itemCtrl.transform.Find("Star/" + i).gameObject.SetActive(true);
        }
    }

    private void UpdateLabe1List()
    {
        for (int i = 0; i < LabelList.Count; i++)
        {
            LabelList[i].SetActive(false);
        }
        // Shows only the label of the selected day; nTagId must be below LabelList.Count.
        LabelList[nTagId].SetActive(true);
    }

    /// <summary>
    /// Reuses one preview object. The model id is 8100+MenPai for tag 12, 8200+MenPai+Sex for tag
    /// 13, and 8000+nTagId otherwise (tag 5 gives 8005). Weapons are hidden except for tag 12.
    /// </summary>
    private void UpdateFakeObj()
    {
        if (m_BigIcon == null) m_BigIcon = new Games.FakeObject.FakeObject();
        if (nTagId == 12)
        {
            m_BigIcon.initFakeObject(8100 + GameManager.gameManager.PlayerDataPool.AttrData.MenPai,
                        GameManager.gameManager.ActiveScene.FakeObjTrans,
                        Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer,
                        -1, -1, -1, -1, -1, -1, -1,
                        Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
        }
        else if (nTagId == 13)
        {
            m_BigIcon.initFakeObject(8200 + GameManager.gameManager.PlayerDataPool.AttrData.MenPai + GameManager.gameManager.PlayerDataPool.AttrData.Sex,
                        GameManager.gameManager.ActiveScene.FakeObjTrans,
                        Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer,
                        -1, -1, -1, -1, -1, -1, -1,
            Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
            m_BigIcon.HideWeapons();
        }
        else
        {
            m_BigIcon.initFakeObject(nTagId + 8000,
                        GameManager.gameManager.ActiveScene.FakeObjTrans,
                        Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer,
                        -1, -1, -1, -1, -1, -1, -1,
                        Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
            m_BigIcon.HideWeapons();
        }
        // Shows the preview through the render texture of the camera on FakeObjRoot. The name
        // comes from the same dictionary key, 63001+nTagId, as the tag text.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        m_FakeObjNameLabel.text = StrDictionary.GetClientDictionaryString(63001 + nTagId);
    }

    public void CloseAllTag()
    {
        var tagTransform = m_TagList.transform;
        for (int i = 0; i < tagTransform.childCount; i++)
        {
            Transform tr = tagTransform.GetChild(i);
            tr.Find("Active").gameObject.SetActive(false);
            tr.Find("UnActive").gameObject.SetActive(true);
        }
    }

    public int GetMaxDays()
    {
        // Multiplies CurServerTime by 10000 to get DateTime ticks of 100 ns, which treats it as
        // milliseconds. Year*10000+Month*100+Day taken modulo 1000000 keeps a six-digit YYMMDD
        // value.
        DateTime timePre = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        int tYMD = (timePre.Year * 10000 + timePre.Month * 100 + timePre.Day) % 1000000;

        int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenAddupDays);
        // The mission value packs a day count in its low two digits and a stored YYMMDD above
        // them. If today's value is greater than the stored one, and the stored one is set, one
        // more day unlocks: a count of 3 becomes 4. The result is capped at 14.
        int max = missionData % 100;
        int md = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenAddupDays) / 100;
        if (tYMD > md && md > 0)
        {
            max += 1;
        }
        if (max > 14)
        {
            max = 14;
        }
        return max;
    }

    public void OnClickOpen(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        // For tag 1 a dialog listener is registered with the player GUID and server id first; if
        // there is no main player, the claim request is not sent at all.
        if (nTagId == 1)
        {
            var player = Singleton<ObjManager>.Instance.MainPlayer;
            if (player == null)
            {
                LogModule.DebugLog("###  OnClickOpen   MainPlayerIs Null.");
                return;
            }
            ChanConnector.SetFiveStarDialogListener(player.GUID.ToString(), GameManager.gameManager.LoginInfo.AccData.m_nServerId.ToString());
        }

        // The claim result arrives through Event_CheckSevenDayRedPoint, which triggers
        // GetRewardSuccess.
        CG_RewardType tmpMsg = new CG_RewardType();
        tmpMsg.Type = (byte)tRewardType.SevenDayRewardType;
        tmpMsg.nParam1 = nTagId;
        NetworkSystem.Instance.SendMessage(tmpMsg);
    }

    public void OnClickClose(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        // Hides the preview texture before the panel is closed by its UI id.
        m_TexFakeObj.gameObject.SetActive(false);
        UIManager.CloseUI(EUIID.UI_NewSevenDayPanel);
    }
}
