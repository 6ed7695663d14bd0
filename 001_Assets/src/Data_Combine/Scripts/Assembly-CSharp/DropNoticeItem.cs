/*
 * Renders one row of an NGUI drop-notice list and turns clicks on that row's links into item tips,
 * player views or server requests. InitNotice or InitNotice_Other builds the label text from a
 * DropItemNotice and embeds [url=N_value] links; the leading number tells NoticeBtnOnClick what to
 * do. InitNotice emits types 0 to 2 and InitNotice_Other emits types 3 to 5. The player and item
 * link markup are kept in m_Url1 and m_Url2, so the click handler can find where each link sits in
 * the label and place tips next to it. Awake must run first, because it caches the child objects
 * that both builders and the click handler use.
 */
using System;
using System.Text;
using Games.Item;
using GameMain;
using Shark;
using UnityEngine;

public class DropNoticeItem : ComponentBase
{
    /// <summary>
    /// InitAttribute runs before OnEnable is invoked here, so the child references are already
    /// cached when OnEnable runs.
    /// </summary>
    public override void Awake()
    {
        this.InitAttribute();
        this.OnEnable();
    }

    /// <summary>
    /// Looks up the children named Bg, Label and Top under this transform. If one is missing,
    /// Transform.Find returns null and the chained access throws. The label must also have a
    /// UIButton, whose onClick is wired to NoticeBtnOnClick, so one handler serves every link in
    /// the row.
    /// </summary>
    private void InitAttribute()
    {
        this.m_BgIcon = base.transform.Find("Bg").gameObject;
        this.m_NoticeLabel = base.transform.Find("Label").GetComponent<UILabel>();
        this.m_Top = base.transform.Find("Top").gameObject;
        EventDelegate.Add(this.m_NoticeLabel.GetComponent<UIButton>().onClick, new EventDelegate.Callback(this.NoticeBtnOnClick));
    }

    /// <summary>
    /// Fills the row with link types 0, 1 and 2. bIsTop toggles the Top marker, and nIndex stripes
    /// the rows: indices 0, 2 and 4 show the background, while 1 and 3 hide it.
    /// </summary>
    public void InitNotice(DropItemNotice vNotice, bool bIsTop, int nIndex)
    {
        this.m_BgIcon.SetActive(nIndex % 2 == 0);
        this.m_Top.SetActive(bIsTop);
        // Time is read as a tick count in 100-nanosecond units, because that is how the
        // DateTime(long) constructor interprets its argument.
        DateTime dateTime = new DateTime(vNotice.Time);
        StringBuilder stringBuilder = MyStrBuilder.Get();
        // Player link example: guid 42 and name Bob give [url=0_42][Bob][/url]. NGUI reports 0_42
        // as the clicked url, and the handler splits that into type 0 and guid 42.
        stringBuilder.Append("[url=0_");
        stringBuilder.Append(vNotice.UserGuid);
        stringBuilder.Append("][");
        stringBuilder.Append(vNotice.UserName);
        stringBuilder.Append("][/url]");
        string userName = stringBuilder.ToString();
        // The string is read before the builder goes back to MyStrBuilder, so later reuse of the
        // pooled builder cannot change the text already taken.
        MyStrBuilder.Recycle(stringBuilder);
        // This is stored before the early return below, so m_Url1 can change even when the label
        // text and m_Url2 do not.
        this.m_Url1 = userName;
        string sceneName = string.Empty;
        // An unknown scene id leaves sceneName empty; the notice is still built.
        FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(vNotice.SceneId);
        if (dataById != null)
        {
            sceneName = dataById.Name;
        }
        string monsterName = vNotice.MonsterName;
        // Concatenating with an empty string turns the count into text, e.g. 3 becomes "3".
        string itemCount = string.Empty + vNotice.ItemCount;
        string itemLink = string.Empty;
        int nQualityIndex = -1;
        string itemName = string.Empty;
        ItemTool.GetItemNameAndQuality(vNotice.ItemId, out itemName, out nQualityIndex);
        // ItemQualityColor is indexed with nQualityIndex below, so a negative index or a missing
        // name ends the method here and leaves the label showing its previous text.
        if (nQualityIndex < 0 || string.IsNullOrEmpty(itemName))
        {
            return;
        }
        // DropType chooses the item link. 0 links the table item id as type 1; 1 and 2 link FindID
        // as type 2, which the handler sends as an equipment guid. Any other DropType leaves
        // itemLink empty, so the template's item slot is blank.
        if (vNotice.DropType == 0)
        {
            StringBuilder urlBuilder = MyStrBuilder.Get();
            urlBuilder.Append("[url=1_");
            urlBuilder.Append(vNotice.ItemId);
            urlBuilder.Append("]");
            urlBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            urlBuilder.Append("[");
            urlBuilder.Append(itemName);
            // The trailing [FBFFFF] is an NGUI color tag that switches back to the body color
            // after the quality-colored name.
            urlBuilder.Append("][/url][FBFFFF]");
            string itemUrl = urlBuilder.ToString();
            MyStrBuilder.Recycle(urlBuilder);
            itemLink = itemUrl;
        }
        else if (vNotice.DropType == 1)
        {
            StringBuilder urlBuilder = MyStrBuilder.Get();
            urlBuilder.Append("[url=2_");
            urlBuilder.Append(vNotice.FindID);
            urlBuilder.Append("]");
            urlBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            urlBuilder.Append("[");
            urlBuilder.Append(itemName);
            urlBuilder.Append("][/url][FBFFFF]");
            string itemUrl = urlBuilder.ToString();
            MyStrBuilder.Recycle(urlBuilder);
            itemLink = itemUrl;
        }
        else if (vNotice.DropType == 2)
        {
            StringBuilder urlBuilder = MyStrBuilder.Get();
            urlBuilder.Append("[url=2_");
            urlBuilder.Append(vNotice.FindID);
            urlBuilder.Append("]");
            urlBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            urlBuilder.Append("[");
            urlBuilder.Append(itemName);
            // This link ends without [FBFFFF]. Instead, ChatTool.SetTextColor wraps the whole link
            // using UITextColor[0].
            urlBuilder.Append("][/url]");
            string itemUrl = urlBuilder.ToString();
            MyStrBuilder.Recycle(urlBuilder);
            itemLink = ChatTool.SetTextColor(ColorManager.UITextColor[0], itemUrl);
        }
        this.m_Url2 = itemLink;
        StringBuilder noticeBuilder = MyStrBuilder.Get();
        noticeBuilder.Append("[FBFFFF]");
        // The spacer markup appended on the next line also sits inside this format string between
        // the date and the time. DateTime copies those characters as literal text, because none of
        // them is a format specifier.
        noticeBuilder.Append(dateTime.ToString("yyyy-MM-dd[00000000]間距[-]HH:mm:ss"));
        noticeBuilder.Append("[00000000]間距[-]");
        // Source-class items use dictionary template 35060, and all other items use 35030. Both
        // templates receive the same five arguments in the same order: player link, scene,
        // monster, count and item link.
        if (ItemTool.GetItemClass(vNotice.ItemId) == EItemClass.EIC_Source)
        {
            noticeBuilder.Append(StrDictionary.GetClientDictionaryString(35060, new object[]
            {
                userName,
                sceneName,
                monsterName,
                itemCount,
                itemLink
            }));
        }
        else
        {
            noticeBuilder.Append(StrDictionary.GetClientDictionaryString(35030, new object[]
            {
                userName,
                sceneName,
                monsterName,
                itemCount,
                itemLink
            }));
        }
        string noticeText = noticeBuilder.ToString();
        MyStrBuilder.Recycle(noticeBuilder);
        // This is the only assignment that changes what the row shows, and the early return above
        // skips it.
        this.m_NoticeLabel.text = noticeText;
    }

    /// <summary>
    /// Same layout as InitNotice, but it emits link types 3, 4 and 5 and uses one local
    /// StringBuilder that is cleared after each part instead of pooled builders. The date and time
    /// are separated by a plain space, and the time is prefixed to the template text with one more
    /// space.
    /// </summary>
    public void InitNotice_Other(DropItemNotice vNotice, bool bIsTop, int nIndex)
    {
        this.m_BgIcon.SetActive(nIndex % 2 == 0);
        this.m_Top.SetActive(bIsTop);
        DateTime dateTime = new DateTime(vNotice.Time);
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("[FBFFFF]");
        stringBuilder.Append(dateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        string timeText = stringBuilder.ToString();
        stringBuilder.Clear();
        // Player link type 3 sends the click to CG_LookOtherWorldPlayer instead of
        // CG_CheckOtherPlayerInfo.
        stringBuilder.Append("[url=3_");
        stringBuilder.Append(vNotice.UserGuid);
        stringBuilder.Append("][");
        stringBuilder.Append(vNotice.UserName);
        stringBuilder.Append("][/url]");
        string url = stringBuilder.ToString();
        this.m_Url1 = url;
        stringBuilder.Clear();
        string sceneName = string.Empty;
        FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(vNotice.SceneId);
        if (dataById != null)
        {
            sceneName = dataById.Name;
        }
        string monsterName = vNotice.MonsterName;
        string itemCount = string.Empty + vNotice.ItemCount;
        string itemLink = string.Empty;
        int nQualityIndex = -1;
        string itemName = string.Empty;
        ItemTool.GetItemNameAndQuality(vNotice.ItemId, out itemName, out nQualityIndex);
        if (nQualityIndex < 0 || string.IsNullOrEmpty(itemName))
        {
            return;
        }
        // Same DropType mapping as InitNotice, shifted up by three: 0 gives type 4 with the item
        // id, and 1 and 2 give type 5 with FindID.
        if (vNotice.DropType == 0)
        {
            stringBuilder.Append("[url=4_");
            stringBuilder.Append(vNotice.ItemId);
            stringBuilder.Append("]");
            stringBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder.Append("[");
            stringBuilder.Append(itemName);
            stringBuilder.Append("][/url][FBFFFF]");
            itemLink = stringBuilder.ToString();
            stringBuilder.Clear();
        }
        else if (vNotice.DropType == 1)
        {
            stringBuilder.Append("[url=5_");
            stringBuilder.Append(vNotice.FindID);
            stringBuilder.Append("]");
            stringBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder.Append("[");
            stringBuilder.Append(itemName);
            stringBuilder.Append("][/url][FBFFFF]");
            itemLink = stringBuilder.ToString();
            stringBuilder.Clear();
        }
        else if (vNotice.DropType == 2)
        {
            stringBuilder.Append("[url=5_");
            stringBuilder.Append(vNotice.FindID);
            stringBuilder.Append("]");
            stringBuilder.Append(ColorManager.ItemQualityColor[nQualityIndex]);
            stringBuilder.Append("[");
            stringBuilder.Append(itemName);
            stringBuilder.Append("][/url]");
            itemLink = ChatTool.SetTextColor(ColorManager.UITextColor[0], stringBuilder.ToString());
            stringBuilder.Clear();
        }
        this.m_Url2 = itemLink;
        string noticeText = string.Empty;
        if (ItemTool.GetItemClass(vNotice.ItemId) == EItemClass.EIC_Source)
        {
            noticeText = StrDictionary.GetClientDictionaryString(35060, new object[]
            {
                url,
                sceneName,
                monsterName,
                itemCount,
                itemLink
            });
        }
        else
        {
            noticeText = StrDictionary.GetClientDictionaryString(35030, new object[]
            {
                url,
                sceneName,
                monsterName,
                itemCount,
                itemLink
            });
        }
        // timeText was saved as a string first, so the same builder could hold the links in
        // between; the final text is assembled last.
        stringBuilder.Append(timeText);
        stringBuilder.Append(" ");
        stringBuilder.Append(noticeText);
        this.m_NoticeLabel.text = stringBuilder.ToString();
        stringBuilder.Clear();
    }

    /// <summary>
    /// Plays the click sound, then asks the label which url lies under the last touch point. A
    /// click on plain text returns empty, and nothing more happens.
    /// </summary>
    public void NoticeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        Vector3 lastWorldPosition = UICamera.lastWorldPosition;
        string urlAtPosition = this.m_NoticeLabel.GetUrlAtPosition(lastWorldPosition);
        Vector3 localPos = Vector3.zero;
        bool bIsLeft = false;
        if (string.IsNullOrEmpty(urlAtPosition))
        {
            return;
        }
        // The url has the form "type_value" as built above. For example, "4_1001" gives type 4 and
        // item id 1001. int.Parse and long.Parse throw if a value is not numeric.
        string[] urlParts = urlAtPosition.Split(new char[]
        {
            '_'
        });
        int urlType = int.Parse(urlParts[0]);
        long playerGuid = -1L;
        int itemId = -1;
        CItem citem = null;
        switch (urlType)
        {
            case 0:
                playerGuid = long.Parse(urlParts[1]);
                // Clicking your own name caches info for UI 77 and opens it. Any other guid sends
                // a network request and records the link position.
                if (Singleton<ObjManager>.Instance.MainPlayer.GUID == playerGuid)
                {
                    UIManager.AddCacheUIInfoToUI(77, 0);
                    UIManager.ShowUI(77, null);
                }
                else
                {
                    ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url1, out localPos, true);
                    // GetUrlPositionInLabel returns a point in the label's local space.
                    // TransformPoint lifts it to world space, and InverseTransformPoint maps it
                    // into the first UIRoot's space, which is the space used for the tips position
                    // and for ChatUrlPosition.
                    localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                    CG_CheckOtherPlayerInfo cg_CheckOtherPlayerInfo = new CG_CheckOtherPlayerInfo();
                    cg_CheckOtherPlayerInfo.Guid = playerGuid;
                    cg_CheckOtherPlayerInfo.isRight = true;
                    NetworkSystem.Instance.SendMessage(cg_CheckOtherPlayerInfo);
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = localPos;
                }
                break;
            case 1:
                ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url2, out localPos, false);
                localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                itemId = int.Parse(urlParts[1]);
                EItemClass itemClass = ItemTool.GetItemClass(itemId);
                // A point at or left of the root's x origin sets bIsLeft. For example, x = -120
                // gives true and x = 35 gives false. The flag is passed to every tips call below.
                bIsLeft = (localPos.x <= 0f);
                if (itemClass == EItemClass.EIC_Source)
                {
                    SMDJieYuanItemUnit unit = new SMDJieYuanItemUnit
                    {
                        Id = itemId
                    };
                    Singleton<TipsManager>.Instance.ShowCommonJieYuanTips(localPos, bIsLeft, unit, false, false);
                }
                else if (itemClass == EItemClass.EIC_ShenShouEquip)
                {
                    // These tips calls take no item id, so the id is written to PlayerDataPool
                    // before the call.
                    GameManager.gameManager.PlayerDataPool.m_ShenShouEquipId = itemId;
                    Singleton<TipsManager>.Instance.ShowShenShouEquipTips(localPos, bIsLeft, false, false, -1, null);
                }
                else if (itemClass == EItemClass.EIC_WarPetEquip)
                {
                    GameManager.gameManager.PlayerDataPool.m_WarPetEquipId = itemId;
                    Singleton<TipsManager>.Instance.ShowWarPetEquipTips(localPos, bIsLeft, false, false, -1, false, null);
                }
                else if (itemClass == EItemClass.EIC_ShenWangEquip)
                {
                    // ShenWang items need their table row to fill Component. If the row is
                    // missing, an error is logged and no tip is shown.
                    FB_ShenWangZhanJiaEquip dataById = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(itemId);
                    if (dataById != null)
                    {
                        SMDShenWangEquip tipZhanJiaEquipItem = new SMDShenWangEquip
                        {
                            TabId = itemId,
                            Component = dataById.Component
                        };
                        GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem = tipZhanJiaEquipItem;
                        GameManager.gameManager.PlayerDataPool.m_ZhanJiaEquipId = itemId;
                        Singleton<TipsManager>.Instance.ShowZhanJiaEquipTips(localPos, bIsLeft, false, false, null, true);
                    }
                    else
                    {
                        Debug.LogErrorFormat("FB_ShenWangZhanJiaEquip id = {0} id null !", new object[]
                        {
                            itemId
                        });
                    }
                }
                else
                {
                    // Any other item gets a new CItem. If it has an equip attribute row, the
                    // equipment tip is shown; otherwise the plain item tip is shown.
                    citem = new CItem();
                    citem.ItemId = itemId;
                    if (citem.GetEquipAttrTab != null)
                    {
                        Singleton<TipsManager>.Instance.ShowCommonEquipTips(localPos, bIsLeft, citem, false, null, false);
                    }
                    else
                    {
                        Singleton<TipsManager>.Instance.ShowCommonItemTips(citem, bIsLeft, localPos, false, false, -1, null);
                    }
                }
                break;
            case 2:
                {
                    ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url2, out localPos, false);
                    localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                    // Type 2 carries FindID, which is sent as EquipGuid with AskType 1. The
                    // position is stored in ChatUrlPosition after sending.
                    CG_DropNotice_Ask cg_DropNotice_Ask = new CG_DropNotice_Ask();
                    cg_DropNotice_Ask.AskType = 1;
                    cg_DropNotice_Ask.EquipGuid = long.Parse(urlParts[1]);
                    NetworkSystem.Instance.SendMessage(cg_DropNotice_Ask);
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = localPos;
                    break;
                }
            case 3:
                playerGuid = long.Parse(urlParts[1]);
                if (Singleton<ObjManager>.Instance.MainPlayer.GUID == playerGuid)
                {
                    UIManager.AddCacheUIInfoToUI(77, 0);
                    UIManager.ShowUI(77, null);
                }
                else
                {
                    // Same own-player check as case 0. For other players, CG_LookOtherWorldPlayer
                    // is sent with the guid, without the isRight flag that case 0 sets.
                    ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url1, out localPos, false);
                    localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                    CG_LookOtherWorldPlayer cg_LookOtherWorldPlayer = new CG_LookOtherWorldPlayer();
                    cg_LookOtherWorldPlayer.Guid = playerGuid;
                    NetworkSystem.Instance.SendMessage(cg_LookOtherWorldPlayer);
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = localPos;
                }
                break;
            case 4:
                // Mirrors case 1 but has no ShenWang branch, so those items take the CItem path
                // here.
                ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url2, out localPos, false);
                localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                bIsLeft = (localPos.x <= 0f);
                itemId = int.Parse(urlParts[1]);
                EItemClass itemClass2 = ItemTool.GetItemClass(itemId);
                if (itemClass2 == EItemClass.EIC_Source)
                {
                    SMDJieYuanItemUnit unit2 = new SMDJieYuanItemUnit
                    {
                        Id = itemId
                    };
                    Singleton<TipsManager>.Instance.ShowCommonJieYuanTips(localPos, bIsLeft, unit2, false, false);
                }
                else if (itemClass2 == EItemClass.EIC_ShenShouEquip)
                {
                    GameManager.gameManager.PlayerDataPool.m_ShenShouEquipId = itemId;
                    Singleton<TipsManager>.Instance.ShowShenShouEquipTips(localPos, bIsLeft, false, false, -1, null);
                }
                else if (itemClass2 == EItemClass.EIC_WarPetEquip)
                {
                    GameManager.gameManager.PlayerDataPool.m_WarPetEquipId = itemId;
                    Singleton<TipsManager>.Instance.ShowWarPetEquipTips(localPos, bIsLeft, false, false, -1, false, null);
                }
                else
                {
                    citem = new CItem();
                    citem.ItemId = itemId;
                    if (citem.GetEquipAttrTab != null)
                    {
                        Singleton<TipsManager>.Instance.ShowCommonEquipTips(localPos, bIsLeft, citem, false, null, false);
                    }
                    else
                    {
                        Singleton<TipsManager>.Instance.ShowCommonItemTips(citem, bIsLeft, localPos, false, false, -1, null);
                    }
                }
                break;
            case 5:
                {
                    ChatTool.GetUrlPositionInLabel(this.m_NoticeLabel, this.m_Url2, out localPos, false);
                    localPos = UIRoot.list[0].transform.InverseTransformPoint(this.m_NoticeLabel.cachedTransform.TransformPoint(localPos));
                    // Same request as case 2, but through CG_WorldDropNotice_Ask. Here
                    // ChatUrlPosition is stored before sending rather than after.
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = localPos;
                    CG_WorldDropNotice_Ask cg_WorldDropNotice_Ask = new CG_WorldDropNotice_Ask();
                    cg_WorldDropNotice_Ask.AskType = 1;
                    cg_WorldDropNotice_Ask.EquipGuid = long.Parse(urlParts[1]);
                    NetworkSystem.Instance.SendMessage(cg_WorldDropNotice_Ask);
                    break;
                }
        }
    }

    /// <summary>
    /// Maps the last raycast hit into the widget's local space with worldToLocalMatrix, then adds
    /// the widget's world x and y to that local point. z is dropped.
    /// </summary>
    private Vector2 GetTouchPoint(UIWidget vWidget)
    {
        Vector3 localHit = vWidget.transform.worldToLocalMatrix.MultiplyPoint(UICamera.lastHit.point);
        return new Vector2(localHit.x + vWidget.transform.position.x, localHit.y + vWidget.transform.position.y);
    }

    /// <summary>
    /// Row background, shown on even indices only, so consecutive rows alternate.
    /// </summary>
    private GameObject m_BgIcon;

    private UILabel m_NoticeLabel;

    private GameObject m_Top;

    /// <summary>
    /// Player link markup from the last Init call. The click handler searches for it in the label
    /// to place player popups.
    /// </summary>
    private string m_Url1;

    /// <summary>
    /// Item link markup, used the same way for item tips and equipment requests. It is empty when
    /// DropType matched no branch.
    /// </summary>
    private string m_Url2;
}
