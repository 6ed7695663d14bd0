/*
 * Drives one scene entry button. It switches between a normal and a grayed background and writes
 * the same name and level text into both variants. It also shows a boss count and marks the
 * current scene with a sign, the main player's head and a label color. Awake binds the slot
 * objects and grays the gray variants once, so the later Show and Set calls only toggle and fill
 * them.
 */
using Shark;
using UnityEngine;

public class SceneEnterBtn : ComponentBase
{
    public enum eStatus
    {
        NORMAL,
        GRAY,
    }

    private GameObject m_currentSign;
    private GameObject m_normalBg;
    private GameObject m_grayBg;
    private UILabel m_grayNameLabel;
    private UILabel m_normalNameLabel;
    private UILabel m_normalLevelLabel;
    private UILabel m_grayLevelLabel;
    public FB_SceneClass m_sc;
    private GameObject m_Boss;
    private UILabel m_BossNum;
    private GrayUISprite m_grayNameBg;
    private GrayUISprite m_grayLevelBg;
    private GameObject m_PlayerHead;
    private UISprite m_HeadSprite;

    public override void Awake()
    {
        // Binding must come first, because the three SetGray calls below use the gray background
        // and the two gray label backgrounds it fetches.
        SetAttributes();

        m_grayBg.GetComponent<GrayUISprite>().SetGray();
        m_grayNameBg.SetGray();
        m_grayLevelBg.SetGray();
    }

    /// <summary>
    /// Slots 0 to 11 of the attribute list and the first sprite slot must hold these objects in
    /// this order, and each slot read with GetComponent must carry that component.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList att = GetAttrList();
        m_currentSign = att.m_lstGameObj[0];
        m_normalBg = att.m_lstGameObj[1];
        m_grayBg = att.m_lstGameObj[2];
        m_grayNameLabel = att.m_lstGameObj[3].GetComponent<UILabel>();
        m_normalNameLabel = att.m_lstGameObj[4].GetComponent<UILabel>();
        m_normalLevelLabel = att.m_lstGameObj[5].GetComponent<UILabel>();
        m_Boss = att.m_lstGameObj[6];
        m_BossNum = att.m_lstGameObj[7].GetComponent<UILabel>();
        m_grayNameBg = att.m_lstGameObj[8].GetComponent<GrayUISprite>();
        m_grayLevelBg = att.m_lstGameObj[9].GetComponent<GrayUISprite>();
        m_grayLevelLabel = att.m_lstGameObj[10].GetComponent<UILabel>();
        m_PlayerHead = att.m_lstGameObj[11];
        m_HeadSprite = att.m_lstSprite[0];
    }

    /// <summary>
    /// After either status exactly one of the two backgrounds is active, and the other is hidden.
    /// </summary>
    public void ShowBtn(eStatus status)
    {
        switch (status)
        {
            case eStatus.NORMAL:
                m_normalBg.SetActive(true);
                m_grayBg.SetActive(false);
                break;
            case eStatus.GRAY:
                m_normalBg.SetActive(false);
                m_grayBg.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// The sign, the player head and the normal label colors are switched together, so a
    /// current-scene button shows all three at once.
    /// </summary>
    public void ShowCurrentSign(bool isShow)
    {
        m_currentSign.SetActive(isShow);
        SetHeadIcon(isShow);
        SetLabelColor(isShow);
    }

    public void SetCityName(string name)
    {
        m_grayNameLabel.text = name;
        m_normalNameLabel.text = name;
    }

    /// <summary>
    /// All three sprite names come from one base name. For example, "city" gives "city_2" for both
    /// backgrounds and "city_3" for the current-scene sign.
    /// </summary>
    public void SetMapIcon(string name)
    {
        m_grayBg.GetComponent<GrayUISprite>().spriteName = name + "_2";
        m_normalBg.GetComponent<UISprite>().spriteName = name + "_2";
        m_currentSign.GetComponent<UISprite>().spriteName = name + "_3";
    }

    public void SetLevelLimit(string levelLimit)
    {
        m_normalLevelLabel.text = levelLimit;
        m_grayLevelLabel.text = levelLimit;
    }

    /// <summary>
    /// A count of 3 shows the boss marker with "x3", and zero or less hides it. Nothing changes
    /// when the count label was not bound.
    /// </summary>
    public void SetBossNum(int Num)
    {
        if (m_BossNum != null)
        {
            if (Num > 0)
            {
                m_Boss.gameObject.SetActive(true);
                m_BossNum.text = "x" + Num.ToString();
            }
            else
            {
                m_Boss.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// activeSelf is checked so SetActive runs only on a real change. When hiding, the head lookup
    /// below is skipped entirely.
    /// </summary>
    private void SetHeadIcon(bool isShow)
    {
        if (m_PlayerHead.activeSelf != isShow)
        {
            m_PlayerHead.SetActive(isShow);
        }

        if (!isShow)
        {
            return;
        }

        // The head comes from the main player's MenPai occupation row. Sex 2 picks FemaleModel and
        // any other value picks DefaultModel, and the model's HeadPic names the sprite. A missing
        // row or a RoleBaseId of -1 leaves the sprite unchanged.
        FB_OccupationBase job = FB_OccupationBaseProvider.Instance.GetDataById(Singleton<ObjManager>.Instance.MainPlayer.MenPai);
        if (job != null && job.RoleBaseId != -1)
        {
            int ModelId;
            if (Singleton<ObjManager>.Instance.MainPlayer.Sex == 2)
                ModelId = job.FemaleModel;
            else
                ModelId = job.DefaultModel;
            FB_CharModel model = FB_CharModelProvider.Instance.GetDataById(ModelId);

            m_HeadSprite.spriteName = model.HeadPic;
        }
    }

    /// <summary>
    /// Only the normal name and level labels are recolored, and the gray labels keep their color.
    /// The current scene gets the first color string and every other scene the second.
    /// </summary>
    private void SetLabelColor(bool isShow)
    {
        if (isShow)
        {
            m_normalNameLabel.color = Utils.GetColorByString("FFEAC5");
            m_normalLevelLabel.color = Utils.GetColorByString("FFEAC5");
        }
        else
        {
            m_normalNameLabel.color = Utils.GetColorByString("B8D7FF");
            m_normalLevelLabel.color = Utils.GetColorByString("B8D7FF");
        }
    }
}
