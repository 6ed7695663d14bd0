/*
 * Displays one entry of the copy scene stage info. In text mode it shows a title and description;
 * in icon mode it shows a `CopyIcon` sprite and text chosen by the stage dictionary row's icon id.
 * It resizes its background to fit the labels. It also toggles a tip popup for scenes 852 and 854,
 * and a row of up to five markers driven by the TianDaoShengYuan rank list.
 */
using Games.Global;
using Shark;
using System.Text;
using UnityEngine;

public class CopySceneStageItem : ComponentBase
{
    // 提示文字label和title
    private UILabel m_DicLabel;
    private UILabel m_DicTitle;
    // 文字panel
    private GameObject m_LablePanel;
    // 图片panel
    private GameObject m_IconPanel;
    // 图片
    private UISprite m_Inon;

    public FB_CopySceneStageDic vInfo;
    // 弹出提示面板
    private GameObject m_TipPanel;
    // 提示文本
    private UILabel m_TipName;
    private UILabel m_TipInfo;
    private UISprite m_TipIcon;
    private UILabel m_DicInfo;
    private UISprite m_CSspriteBg;

    private GameObject m_CSLvl;
    // 计算高度
    private UILabel m_wide1;
    private UISprite m_wide2;

    /// <summary>
    /// The child paths `LabelPanel`, `Icon`, `Icon/Bg` and `LabelPanel/List` must exist under this
    /// object, or the lookups fail during `Awake`.
    /// </summary>
    public override void Awake()
    {
        // 文字用panel和图片用Panel
        m_LablePanel = transform.Find("LabelPanel").gameObject;
        m_IconPanel = transform.Find("Icon").gameObject;
        // 弹出提示面板
        m_TipPanel = transform.Find("Icon/Bg").gameObject;

        m_CSLvl = transform.Find("LabelPanel/List").gameObject;

        var att = GetAttrList();
        m_DicLabel = att.m_lstLabel[0];
        m_DicTitle = att.m_lstLabel[1];
        m_Inon = att.m_lstSprite[0];
        // 弹出提示内容
        m_TipName = att.m_lstLabel[2];
        m_TipInfo = att.m_lstLabel[3];
        m_TipIcon = att.m_lstSprite[1];
        // 图片下的详细信息
        m_DicInfo = att.m_lstLabel[4];
        m_CSspriteBg = att.m_lstSprite[2];

        m_wide1 = att.m_lstLabel[5];
        m_wide2 = att.m_lstSprite[3];
    }

    public void CloseTipBtn()
    {
        m_TipPanel.SetActive(false);
    }

    /// <summary>
    /// Both getters return a widget height (`localSize.y`) truncated to an int.
    /// </summary>
    public int Getwide1()
    {
        return (int)m_wide1.localSize.y;
    }
    public int Getwide2()
    {
        return (int)m_wide2.localSize.y;
    }

    public void InitTianDaoShengYuan()
    {
        // Reads the rank entry selected by the TianDaoShengYuan mission data value. With five or
        // more player guids in it, the marker row is left as it was.
        if (GameManager.gameManager.PlayerDataPool.TianDaoShengYuanRank[GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMID_FUBEN_TIANDAOSHENGYUAN)].PlayerGuid.Count >= 5)
            return;
        m_CSLvl.gameObject.SetActive(true);
        for (int i = 0; i < 5; i++)
        {
            m_CSLvl.transform.GetChild(i).gameObject.SetActive(false);
        }
        // The fixed 22 adds room for the marker row on top of the text-mode height. Because
        // `InitCopySceneStage` hides the row and resets the height, this must be called after it.
        m_CSspriteBg.height = m_DicTitle.height + m_DicLabel.height + 10 + 22;
        // Shows 5 minus count markers from the first child. For example, a count of 2 runs i = 5,
        // 4, 3 and activates children 0, 1 and 2. `m_CSLvl` needs at least five children.
        for (int i = 5; i > GameManager.gameManager.PlayerDataPool.TianDaoShengYuanRank[GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMID_FUBEN_TIANDAOSHENGYUAN)].PlayerGuid.Count; i--)
        {
            m_CSLvl.transform.GetChild(5 - i).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 弹出StageItem具体内容
    /// </summary>
    public void OpenTipsBtn()
    {
        // Only scenes 852 and 854 have a tip; in any other scene the popup stays as it is. Their
        // icons and name keys match icon ids 1 and 2 in `InitCopySceneStage`.
        if (GameManager.gameManager.PlayerDataPool.CopySceneId == 852)
        {
            m_TipInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(56050);
            m_TipName.text = StrDictionary.GetClientDictionaryString_WithNameSex(2000205);
            m_TipIcon.spriteName = "CopyIcon1";
            m_TipPanel.SetActive(true);
        }
        else if (GameManager.gameManager.PlayerDataPool.CopySceneId == 854)
        {
            m_TipInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(56051);
            m_TipName.text = StrDictionary.GetClientDictionaryString_WithNameSex(2000204);
            m_TipIcon.spriteName = "CopyIcon2";
            m_TipPanel.SetActive(true);
        }
    }

    public void InitCopySceneStage(string Str, int Index = -1, int TitleType = -1)
    {
        // 设置挑战等级， 通关人数等
        m_CSLvl.SetActive(false);

        // Index -1 selects text mode. A `TitleType` other than 0 or 1 leaves the previous title
        // text in place.
        if (Index == -1)
        {
            if (TitleType == 0)
            {
                m_DicTitle.text = StrDictionary.GetClientDictionaryString(97050);
            }
            if (TitleType == 1)
            {
                m_DicTitle.text = StrDictionary.GetClientDictionaryString(97051);
            }
            m_DicLabel.text = Str;
            m_LablePanel.SetActive(true);
            m_IconPanel.SetActive(false);
            // The background is sized to both labels plus a 10 margin, using their heights after
            // the new text is set.
            m_CSspriteBg.height = m_DicTitle.height + m_DicLabel.height + 10;
        }
        else
        {
            FB_CopySceneStageDic info = FB_CopySceneStageDicProvider.Instance.GetDataById(Index);

            // A missing stage row returns after the marker row is hidden but before the panels are
            // switched, so the previous text or icon mode stays visible.
            if (info == null)
                return;

            m_LablePanel.SetActive(false);
            m_IconPanel.SetActive(true);

            // Builds the sprite name from the icon id, for example IconId 2 gives `CopyIcon2`. The
            // builder is recycled once the string is taken.
            StringBuilder strBuilder = MyStrBuilder.Get();
            strBuilder.Append("CopyIcon");
            strBuilder.Append(info.IconId);
            var str = strBuilder.ToString();
            MyStrBuilder.Recycle(strBuilder);
            m_Inon.spriteName = str;
            // Icon id 1 gets one description key and every other id gets the other.
            if (info.IconId == 1)
            {
                m_DicInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(2000205);
            }
            else
            {
                m_DicInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(2000204);
            }
        }
    }
}
