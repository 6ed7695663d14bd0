/*
 * Fills one row of a ranking list with the rank, name, charm value, VIP level and a platform icon,
 * and lets a click select the row and request that player's details. The selection is shared by
 * all rows through two static fields. The selected index lets InitRankItem put the mark back on
 * whichever row has that index when rows are refilled. The selected item reference lets a click
 * clear the mark on the previously selected row. Clicking your own row selects it but only shows a
 * tip.
 */
using UnityEngine;
using System;
using Games.GlobeDefine;
using Shark;

// 新婚派对排行子项

public class MarryRankItem : ComponentBase
{
    public override void Awake ()
    {
        InitAttr ();
    }

    void InitAttr ()
    {
        AttributeList _AttrList = GetAttrList ();

        m_RankNumSp          = _AttrList.m_lstSprite [0];
        m_RankBg             = _AttrList.m_lstSprite [1];
        m_DaWanKaIcon        = _AttrList.m_lstSprite [2];

        m_RankNumLabel       = _AttrList.m_lstLabel [0];
        m_VipLabel           = _AttrList.m_lstLabel [1];
        m_NameLabel          = _AttrList.m_lstLabel [2];
        m_CharmNumLabel      = _AttrList.m_lstLabel [3];

        m_SelectIcon         = _AttrList.m_lstGameObj [0];

        // The selection marker starts hidden; SetSelect turns it on.
        m_SelectIcon.SetActive (false);

        _AttrList.m_lstUIButton [0].onClick.Add (new EventDelegate (this.RankItemOnClick));
    }

    //初始化排行榜子项
    //--------------------------------------------------------------------
    public void InitRankItem (SMDRankUnit vData, int nIndex)
    {
        m_Guid = vData.Guid;
        m_Index = nIndex;

        // Indexes 0 to 2 are the top three and show number sprites. The background index is
        // shifted by one, so index 0 uses the second background, and all lower ranks share the
        // first.
        if (nIndex <= 2) {
            m_RankNumSp.gameObject.SetActive (true);
            m_RankNumLabel.gameObject.SetActive (false);

            m_RankBg.spriteName = m_BgIcons [nIndex + 1];

            m_RankNumSp.spriteName = m_NumIcons [nIndex];
        } else {
            m_RankNumSp.gameObject.SetActive (false);
            m_RankNumLabel.gameObject.SetActive (true);

            // The index is zero-based, so index 3 shows "4".
            m_RankNumLabel.text = (nIndex + 1).ToString ();

            m_RankBg.spriteName = m_BgIcons [0];
        }

        // The name and charm value are written only when the unit carries them; otherwise the
        // labels keep their previous text.
        if (vData.StrParam1Specified) {
            m_NameLabel.text = vData.StrParam1;
        }

        if (vData.IntParam1Specified) {
            m_CharmNumLabel.text = vData.IntParam1.ToString ();
        }

        if (vData.VipLvl <= 0) {
            m_VipLabel.gameObject.SetActive (false);
        } else {
            m_VipLabel.gameObject.SetActive (true);
            {
                // The builder comes from a pool and is returned right after ToString; for example,
                // VIP level 5 gives "V5".
                var _sb = MyStrBuilder.Get();
                _sb.Append("V");
                _sb.Append(vData.VipLvl);

                m_VipLabel.text = _sb.ToString();
                MyStrBuilder.Recycle(_sb);
            }
        }

        var _PlayData = GameManager.gameManager.PlayerDataPool;

        _PlayData.QQGameData.SetDaWanKaIcon (m_DaWanKaIcon, vData.QQData);

        // Puts the mark back on the row that holds the stored selected index, for example after
        // the list has been refilled.
        SetSelect (m_SelectIndex == nIndex);
    }

    // 排行子项点击回调
    //--------------------------------------------------------------------
    public void RankItemOnClick ()
    {
        // The previous selection is cleared before this row becomes the selected one.
        if (MarryRankItem.m_SelectItem != null) {
            MarryRankItem.m_SelectItem.SetSelect (false);
        }

        MarryRankItem.m_SelectItem = this;
        MarryRankItem.m_SelectItem.SetSelect (true);

        // On your own row a tip is shown and no request is sent, but the row stays selected.
        if (ObjManager.Instance.MainPlayer.GUID == m_Guid) {
            MessageTipManager.ShowTips (2030201);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect (22021);
        var _MessageHead = new CG_CheckOtherPlayerInfo ();
        _MessageHead.Guid = m_Guid;

        NetworkSystem.Instance.SendMessage (_MessageHead);

        // The row's origin is converted from world space into the local space of the first UIRoot
        // before it is stored.
        var _pos = UIRoot.list [0].transform.InverseTransformPoint (transform.TransformPoint (Vector3.zero));

        GameManager.gameManager.PlayerDataPool.ChatUrlPosition   = _pos;
    }

    // 选择设置
    //--------------------------------------------------------------------
    public void SetSelect (bool bSelect)
    {
        // SetActive is called only when the state actually changes.
        if (m_SelectIcon.activeSelf != bSelect) {
            m_SelectIcon.SetActive (bSelect);
        }

        // Deselecting leaves the static index unchanged; only selecting a row overwrites it.
        if (bSelect) {
            MarryRankItem.m_SelectIndex = m_Index;
        }
    }

    string[] m_NumIcons = new string[]{ "paiming_01", "paiming_02", "paiming_03" };

    string[] m_BgIcons = new string[]{ "MarryRank_0", "MarryRank_1", "MarryRank_2", "MarryRank_3" };

    UISprite    m_RankNumSp;
    UILabel     m_RankNumLabel;
    UISprite    m_RankBg;
    UILabel     m_VipLabel;
    UILabel     m_NameLabel;
    UILabel     m_CharmNumLabel;
    GameObject  m_SelectIcon;
    UISprite    m_DaWanKaIcon;

    long        m_Guid;

    /// <summary>
    /// -1 means no row has been selected yet, since it matches no row index.
    /// </summary>
    public static int m_SelectIndex = -1;

    public static MarryRankItem m_SelectItem;
    int m_Index;
}
