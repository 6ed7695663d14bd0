/*
 * Renders one guild formation entry: SetFormationList stores the level and index, reads the
 * formation row at index * 1000, and fills the name, icon, level text and alert marker from it.
 */
using Shark;
using UnityEngine;

public class GuildFormationUnit : ComponentBase
{
    public UILabel m_NameLabel;
    public UILabel m_LevelLabel;
    public UISprite m_IconSprite;
    public UISprite m_Sprite;

    public int m_FormationIndex;
    public int m_FormationLevel;

    public GameObject m_selectedBg;
    public GameObject m_unSelectedBg;
    public GameObject m_Alert;

    FB_GuildFormationTypeNew gftn;

    public override void Awake()
    {
        m_selectedBg = transform.Find("SelectedSprite").gameObject;
        m_unSelectedBg = transform.Find("UnSelectedSprite").gameObject;
        m_Alert = transform.Find("FormationAlert").gameObject;

        // AttributeList slots 0 to 3 hold the name label, level label, icon sprite and one more
        // sprite.
        AttributeList attribute = this.GetComponent<AttributeList>();

        this.m_NameLabel = attribute.m_lstGameObj[0].GetComponent<UILabel>();

        this.m_LevelLabel = attribute.m_lstGameObj[1].GetComponent<UILabel>();

        this.m_IconSprite = attribute.m_lstGameObj[2].GetComponent<UISprite>();

        this.m_Sprite = attribute.m_lstGameObj[3].GetComponent<UISprite>();
    }

    public void SetFormationList(int level, int index)
    {

        this.m_FormationIndex = index;
        this.m_FormationLevel = level;
        // Row ids step by 1000 per index, e.g. index 3 reads row 3000.
        gftn = FB_GuildFormationTypeNewProvider.Instance.GetDataById(index * 1000);
        if (gftn != null)
        {
            this.m_NameLabel.text = gftn.Name;
            this.m_IconSprite.spriteName = gftn.Icon;
            this.m_NameLabel.color = Utils.GetColorByString("FBFFFF");
            // Below the row's LevelLimit, the label shows the required level plus a suffix in a
            // different color; otherwise it shows dictionary string 1663086 followed by the
            // formation level.
            if (ObjManager.Instance.MainPlayer.BaseAttr.Level < gftn.LevelLimit)
            {
                this.m_LevelLabel.text = Utils.GetLvlString(gftn.LevelLimit) + StrDictionary.GetClientDictionaryString(1663085);
                this.m_LevelLabel.color = Utils.GetColorByString("FF5D6B");
            }
            else
            {
                this.m_LevelLabel.text = StrDictionary.GetClientDictionaryString(1663086) + " " + m_FormationLevel;
                this.m_LevelLabel.color = Utils.GetColorByString("FBFFFF");
            }
            m_Alert.SetActive(GuildFormationUpgradeUI.CheckGuildFormationAlertByIndex(level, index));
        }
        else
        {
            // A missing row only logs a message; the labels keep whatever they showed before.
            LogModule.DebugLog("表FB_GuildFormationTypeNew中的ID為" + index * 1000 + "的字段缺失");
        }
    }
}
