/*
 * Shows one draw notice line on an NGUI label and makes its two links clickable. InitNotice writes
 * a player link tagged "0_" plus the user guid and an item link tagged "1_" plus the fixed item
 * id, keeping both link strings in fields. NoticeBtnOnClick reads the link under the last click,
 * splits the tag on the underscore, and uses the stored link strings to place tips or info beside
 * it.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class ZhuTianBaoLunDrawNoticeItem : ComponentBase
{
    private UILabel m_NoticeLabel;

    private string m_Url1;

    private string m_Url2;

    /// <summary>
    /// Fixed item whose name and quality are looked up for every notice; it is also the id carried
    /// in the item link.
    /// </summary>
    private static int bindYuanBaoId = 107000058;

    public override void Awake()
    {
        InitAttribute();
        OnEnable();
    }

    private void InitAttribute()
    {
        m_NoticeLabel = transform.Find("Label").GetComponent<UILabel>();

        // The label itself carries the UIButton, so one click handler serves every link in its
        // text.
        EventDelegate.Add(m_NoticeLabel.GetComponent<UIButton>().onClick, NoticeBtnOnClick);
    }

    public void InitNotice(BaoLunDrawNotice vNotice)
    {
        var sb = MyStrBuilder.Get();

        sb.Append("[url=0_");
        sb.Append(vNotice.UserGuid);
        sb.Append("][u]");
        sb.Append(vNotice.UserName);
        sb.Append("[/u][/url]");

        var url1 = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_Url1 = url1;

        var url2 = "";

        int quality = -1;
        string name = null;
        ItemTool.GetItemNameAndQuality(bindYuanBaoId, out name, out quality);

        // On a failed lookup the method returns before setting the text, so the label keeps its
        // old text while m_Url1 already holds the new player link.
        if (quality < 0 || string.IsNullOrEmpty(name))
            return;

        sb = MyStrBuilder.Get();
        sb.Append("[url=1_");
        sb.Append(bindYuanBaoId);
        sb.Append("]");
        // Quality indexes the color table directly; the check above keeps it non-negative.
        sb.Append(ColorManager.ItemQualityColor[quality]);
        sb.Append("[");
        sb.Append(vNotice.MoneyNum);
        sb.Append(name);
        sb.Append("]");
        sb.Append("[-]");
        sb.Append("[/url]");
        sb.Append("[5FFFB9FF]");
        sb.Append("*");
        sb.Append(StrDictionary.GetClientDictionaryString(30040006, vNotice.MulNum));
        sb.Append("[-]");

        url2 = sb.ToString();
        m_Url2 = url2;

        MyStrBuilder.Recycle(sb);

        string content = "";

        content = StrDictionary.GetClientDictionaryString(30040000, url1, url2);

        m_NoticeLabel.text = content;
    }

    public void NoticeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        Vector3 worldPositon = UICamera.lastWorldPosition;
        string url = m_NoticeLabel.GetUrlAtPosition(worldPositon);

        //要显示的提示信息的位置
        Vector3 uiClickPos = Vector3.zero;

        //显示在左边还是右边
        bool atLeft = false;

        // An empty result means the click hit no link; this check comes before the split so Parse
        // never sees an empty tag.
        if (string.IsNullOrEmpty(url))
            return;

        string[] urlParams = url.Split('_');
        // For a link "0_12345" this gives type 0 and, below, guid 12345.
        int type = int.Parse(urlParams[0]);

        long userGuid = -1;
        int itemId = -1;
        CItem item = null;

        switch (type)
        {
            case 0: //玩家信息
                userGuid = long.Parse(urlParams[1]);
                // Clicking one's own name opens the resource panel instead of asking the server
                // about a player.
                if (ObjManager.Instance.MainPlayer.GUID == userGuid)
                {
                    UIManager.AddCacheUIInfoToUI((int)UIInfo2.ZhuTianBaoLunZiYuan, 0);
                    UIManager.ShowUI((int)UIInfo2.ZhuTianBaoLunZiYuan);
                    return;
                }
                ChatTool.GetUrlPositionInLabel(m_NoticeLabel, m_Url1, out uiClickPos);
                // Converts the link's label-local position into the space of the first UI root,
                // where tips are placed.
                uiClickPos = UIRoot.list[0].transform.InverseTransformPoint(m_NoticeLabel.cachedTransform.TransformPoint(uiClickPos));
                var msg = new CG_CheckOtherPlayerInfo();
                msg.Guid = userGuid;
                NetworkSystem.Instance.SendMessage(msg);

                GameManager.gameManager.PlayerDataPool.ChatUrlPosition = uiClickPos;
                break;
            case 1: //道具信息
                ChatTool.GetUrlPositionInLabel(m_NoticeLabel, m_Url2, out uiClickPos);
                uiClickPos = UIRoot.list[0].transform.InverseTransformPoint(m_NoticeLabel.cachedTransform.TransformPoint(uiClickPos));
                itemId = int.Parse(urlParams[1]);
                EItemClass kindInfo = ItemTool.GetItemClass(itemId);

                // A link right of the root's centre (x > 0) gets its tip on the right; x of 0 or
                // less puts it on the left.
                atLeft = uiClickPos.x > 0 ? false : true;

                item = new CItem();
                item.ItemId = itemId;

                // Items with an equipment attribute entry get the equipment tip, all others the
                // common item tip.
                if (item.GetEquipAttrTab != null)
                {
                    TipsManager.Instance.ShowCommonEquipTips(uiClickPos, atLeft, item);
                }
                else
                {
                    TipsManager.Instance.ShowCommonItemTips(item, atLeft, uiClickPos);
                }
                break;
        }
    }
}
