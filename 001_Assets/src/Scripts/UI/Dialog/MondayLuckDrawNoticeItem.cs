/*
 * Builds one line of a Monday lucky-draw notice as a label holding two clickable links: a player
 * link tagged "0_<UserGuid>" and an item link tagged "1_<ItemId>". InitNotice writes both links,
 * keeps their markup in fields and fills a dictionary sentence. NoticeBtnOnClick reads the link
 * under the last touch and splits off the type prefix. It then opens the local player's character
 * window, requests another player's info, or shows item or equipment tips beside the link.
 */
using System;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

public class MondayLuckDrawNoticeItem: ComponentBase
{
    public override void Awake()
    {
        // This runs first because InitNotice and the click handler both use m_NoticeLabel.
        InitAttribute();
        OnEnable();
    }

    private void InitAttribute()
    {
        m_NoticeLabel = transform.Find("Label").GetComponent<UILabel>();
        // The click is on the whole label, so the handler itself must work out which link was hit.
        EventDelegate.Add(m_NoticeLabel.GetComponent<UIButton>().onClick, NoticeBtnOnClick);
    }

    public void InitNotice(MondayLuckDrawNotice vNotice)
    {
        StringBuilder vGiftStr = MyStrBuilder.Get();
        // The click handler splits this tag on '_', and the leading 0 marks a player link.
        vGiftStr.Append("[url=")
                .Append(0)
                .Append("_")
                .Append(vNotice.UserGuid)
                .Append("]")
                .Append("[u]")
                .Append(vNotice.UserName)
                .Append("[/u]")
                .Append("[/url]");
        string url1 = vGiftStr.ToString();
        MyStrBuilder.Recycle(vGiftStr);
        string playerUrl = url1;
        m_Url1 = playerUrl;

        string url2 = ""; //奖励:物品
        int itemQuality = -1;
        string itemName;
        ItemTool.GetItemNameAndQuality(vNotice.ItemId, out itemName, out itemQuality);
        // With no valid quality or name, this returns before m_Url2 or the label text is set, so
        // the label keeps its earlier text.
        if (itemQuality < 0 || string.IsNullOrEmpty(itemName))
        {
            return;
        }

        StringBuilder vItemStr = MyStrBuilder.Get();
        // The leading 1 marks an item link. itemQuality indexes ItemQualityColor, and for a count
        // of 3 the visible text reads "[name*3]".
        vItemStr.Append("[url=")
                .Append(1)
                .Append("_")
                .Append(vNotice.ItemId)
                .Append("]")
                .Append(ColorManager.ItemQualityColor[itemQuality])
                .Append("[").Append(itemName).Append("*").Append(vNotice.ItemCount).Append("]")
                .Append("[/url]");
        url1 = vItemStr.ToString();
        MyStrBuilder.Recycle(vItemStr);
        url2 = url1;
        m_Url2 = url2;

        string plusString = null;
        // Only the Trophy phrase is wrapped in a color tag, and any reward type not listed here
        // gets the last phrase.
        if (vNotice.RewardType == (byte)MondayLuckDrawRewardType.Trophy)
        {
            StringBuilder vStr = MyStrBuilder.Get();
            vStr.Append("[FF5D6B]")
                .Append(StrDictionary.GetClientDictionaryString(2011916))
                .Append("[-]");
            url1 = vStr.ToString();
            MyStrBuilder.Recycle(vStr);
            plusString = url1;
        }
        else if (vNotice.RewardType == (byte)MondayLuckDrawRewardType.Wing)
        {
            plusString = StrDictionary.GetClientDictionaryString(2011917);
        }
        else if (vNotice.RewardType == (byte)MondayLuckDrawRewardType.Epic)
        {
            plusString = StrDictionary.GetClientDictionaryString(2011918);
        }
        else
        {
            plusString = StrDictionary.GetClientDictionaryString(2011919);
        }

        string noticeContent = "";

        // Entry 2011900 takes the player link, the reward phrase and the item link in that order.
        noticeContent = StrDictionary.GetClientDictionaryString(2011900, playerUrl, plusString, url2);
        m_NoticeLabel.text = noticeContent;
    }

    public void NoticeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UnityEngine.Vector3 vWorldPos = UICamera.lastWorldPosition;
        string url = m_NoticeLabel.GetUrlAtPosition(vWorldPos);
        UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        var vStrs = url.Split('_');
        // A url with a non-numeric prefix makes int.Parse throw.
        var vType = int.Parse(vStrs[0]);
        switch (vType)
        {
            case 0://玩家
                var _id = long.Parse(vStrs[1]);
                // Clicking your own name opens your own character window, and no request is sent.
                if (Singleton<ObjManager>.Instance.MainPlayer.GUID == _id)
                {
                    UIManager.AddCacheUIInfoToUI((int)EUIID.UI_MyPlayerCharacter, (int)EUIType.UITypeByKeyWindow);
                    UIManager.ShowUI((int)EUIID.UI_MyPlayerCharacter);
                    return;
                }
                ChatTool.GetUrlPositionInLabel(m_NoticeLabel, m_Url1, out pos);
                // Maps the link's label-local position into the first UIRoot's space, then stores
                // it on PlayerDataPool together with the info request.
                pos = UIRoot.list[0].transform.InverseTransformPoint(m_NoticeLabel.cachedTransform.TransformPoint(pos));
                var pack = new CG_CheckOtherPlayerInfo();
                pack.Guid = _id;
                NetworkSystem.Instance.SendMessage(pack);
                GameManager.gameManager.PlayerDataPool.ChatUrlPosition = pos;
                break;
            case 1://物品
                ChatTool.GetUrlPositionInLabel(m_NoticeLabel, m_Url2, out pos);
                pos = UIRoot.list[0].transform.InverseTransformPoint(m_NoticeLabel.cachedTransform.TransformPoint(pos));
                int itemID = int.Parse(vStrs[1]);
                ItemTool.GetItemClass(itemID);
                // Tips open to the left when the link sits at or left of the root's center (pos.x
                // <= 0).
                var isLeft = pos.x > 0 ? false : true;
                var itemInfo = new CItem();
                itemInfo.ItemId = itemID;
                // An item with an equip attribute table gets equipment tips, and any other item
                // gets common item tips.
                if (itemInfo.GetEquipAttrTab != null)
                {
                    Singleton<TipsManager>.Instance.ShowCommonEquipTips(pos, isLeft, itemInfo);
                }
                else
                {
                    Singleton<TipsManager>.Instance.ShowCommonItemTips(itemInfo, isLeft,pos);
                }
                break;
        }
    }

    #region Attributes
    private UILabel m_NoticeLabel;
    /// <summary>
    /// The exact link markup is kept so ChatTool can find where each link sits inside the label
    /// text.
    /// </summary>
    private string m_Url1;
    private string m_Url2;
    #endregion
}
