/*
 * Drives the guild dinner window, which has three selectable content entries, a donate view with
 * three add/remove counters, and a button that path-finds the player to a guild scene NPC. Each
 * content entry swaps the description and the two reward rows. Awake binds widgets by child path
 * and AttributeList slot, then calls OnEnable itself. That applies the food labels, the non-donate
 * layout and content 1 at creation and again on each later enable. Chosen amounts live in m_Cur,
 * capped by m_Own, and food amounts come from the FB_GuildFoodBox table.
 */
using Games;
using GameUI.Compose;
using Games.LogicObj;
using UnityEngine;
using System;
using Shark;

public class GuildDinnerUI : ComponentBase
{
    public GameObject m_Display;
    public GameObject m_Content;
    public GameObject m_Reward;
    public GameObject m_Reward1;
    public GameObject m_Reward2;
    public GameObject m_Reward3;
    public GameObject m_Del1;
    public GameObject m_Del2;
    public GameObject m_Del3;
    public GameObject m_Count;
    public GameObject m_Donate;
    public UILabel m_CurFood;
    public UILabel m_ContentLabel;
    public GameObject m_ContentSelect1;
    public GameObject m_ContentSelect2;
    public GameObject m_ContentSelect3;
    public GameObject m_ContentUnSelect1;
    public GameObject m_ContentUnSelect2;
    public GameObject m_ContentUnSelect3;
    public UIItemCtrl m_itemCtrl1;
    public UILabel m_Count1;
    public UIItemCtrl m_itemCtrl2;
    public UILabel m_Count2;
    public UIItemCtrl m_itemCtrl3;
    public UILabel m_Count3;
    public UISlider m_CountBar1;
    public UISlider m_CountBar2;
    public UISlider m_CountBar3;
    public UISprite m_CountBarSprite1;
    public UISprite m_RewardSprite1;
    public UILabel m_RewardLabel1;
    public UISprite m_RewardSprite2;
    public UILabel m_RewardLabel2;
    public UILabel m_FoodNum1;
    public UILabel m_FoodNum2;
    public UILabel m_FoodNum3;
    public UILabel m_FoodNum4;

    public override void OnEnable()
    {
        GuildDinnerUIInit();
        OnClickCloseDonateBtn();
        OnClickContent1Btn();
    }

    public override void OnDisable()
    {
    }

    public override void Awake()
    {
        // Child paths must match the hierarchy: Transform.Find returns null for a missing path, so
        // a renamed child throws here on .gameObject.
        m_Display = transform.Find("DinnerDisplay").gameObject;
        m_Content = transform.Find("DinnerContent").gameObject;
        m_Reward = transform.Find("DinnerReward").gameObject;
        m_Reward1 = transform.Find("DinnerReward/Reward1").gameObject;
        m_Reward2 = transform.Find("DinnerReward/Reward2").gameObject;
        m_Del1 = transform.Find("DinnerDonate/Del1").gameObject;
        m_Del2 = transform.Find("DinnerDonate/Del2").gameObject;
        m_Del3 = transform.Find("DinnerDonate/Del3").gameObject;
        m_Count = transform.Find("DinnerCount").gameObject;
        m_Donate = transform.Find("DinnerDonate").gameObject;
        m_ContentSelect1 = transform.Find("DinnerContent/Content1/ContentBtnSelect1").gameObject;
        m_ContentSelect2 = transform.Find("DinnerContent/Content2/ContentBtnSelect2").gameObject;
        m_ContentSelect3 = transform.Find("DinnerContent/Content3/ContentBtnSelect3").gameObject;
        m_ContentUnSelect1 = transform.Find("DinnerContent/Content1/ContentBtnUnSelect1").gameObject;
        m_ContentUnSelect2 = transform.Find("DinnerContent/Content2/ContentBtnUnSelect2").gameObject;
        m_ContentUnSelect3 = transform.Find("DinnerContent/Content3/ContentBtnUnSelect3").gameObject;

        // Slots 0 to 19 are positional: current food, content text, three item-control and
        // count-label pairs, three sliders, a slider sprite, two reward sprite and label pairs,
        // then four food amount labels.
        AttributeList attribute = this.GetComponent<AttributeList>();

        m_CurFood = attribute.m_lstGameObj[0].GetComponent<UILabel>();

        m_ContentLabel = attribute.m_lstGameObj[1].GetComponent<UILabel>();

        m_itemCtrl1 = CheckAndAddComp<UIItemCtrl>(attribute.m_lstGameObj[2]);

        m_Count1 = attribute.m_lstGameObj[3].GetComponent<UILabel>();

        m_itemCtrl2 = CheckAndAddComp<UIItemCtrl>(attribute.m_lstGameObj[4]);

        m_Count2 = attribute.m_lstGameObj[5].GetComponent<UILabel>();

        m_itemCtrl3 = CheckAndAddComp<UIItemCtrl>(attribute.m_lstGameObj[6]);

        m_Count3 = attribute.m_lstGameObj[7].GetComponent<UILabel>();

        m_CountBar1 = attribute.m_lstGameObj[8].GetComponent<UISlider>();

        m_CountBar2 = attribute.m_lstGameObj[9].GetComponent<UISlider>();

        m_CountBar3 = attribute.m_lstGameObj[10].GetComponent<UISlider>();

        m_CountBarSprite1 = attribute.m_lstGameObj[11].GetComponent<UISprite>();

        m_RewardSprite1 = attribute.m_lstGameObj[12].GetComponent<UISprite>();

        m_RewardLabel1 = attribute.m_lstGameObj[13].GetComponent<UILabel>();

        m_RewardSprite2 = attribute.m_lstGameObj[14].GetComponent<UISprite>();

        m_RewardLabel2 = attribute.m_lstGameObj[15].GetComponent<UILabel>();

        m_FoodNum1 = attribute.m_lstGameObj[16].GetComponent<UILabel>();

        m_FoodNum2 = attribute.m_lstGameObj[17].GetComponent<UILabel>();

        m_FoodNum3 = attribute.m_lstGameObj[18].GetComponent<UILabel>();

        m_FoodNum4 = attribute.m_lstGameObj[19].GetComponent<UILabel>();

        OnEnable();
    }

    private void GuildDinnerUIInit()
    {
        // Reads FB_GuildFoodBox rows 1 to 4 into m_FoodNum[0..3]; a missing row leaves the
        // previous value, 0 on the first run.
        for (int i = 0; i < m_FoodNum.Length; i++)
        {
            FB_GuildFoodBox op = FB_GuildFoodBoxProvider.Instance.GetDataById((i + 1));
            if (op != null)
            {
                m_FoodNum[i] = op.Foods;
            }
        }
        // Each label is the amount followed by dictionary string 1663084, e.g. 50 becomes "50"
        // plus that suffix.
        m_FoodNum1.text = m_FoodNum[0] + StrDictionary.GetClientDictionaryString(1663084);
        m_FoodNum2.text = m_FoodNum[1] + StrDictionary.GetClientDictionaryString(1663084);
        m_FoodNum3.text = m_FoodNum[2] + StrDictionary.GetClientDictionaryString(1663084);
        m_FoodNum4.text = m_FoodNum[3] + StrDictionary.GetClientDictionaryString(1663084);
    }
    /// <summary>
    /// 設置進度條
    /// </summary>
    /// <param name="bar">進度條</param>
    /// <param name="maxValue">最大值</param>
    private void SetCountBar(UISlider bar, int curValue, int maxValue)
    {
        // Clamps curValue into 0..maxValue before dividing, e.g. 30 of 120 gives 0.25 and 150 of
        // 120 gives 1; with maxValue 0 the clamp leaves 0, 0/0 is NaN and the bar is set to 0.
        if (curValue < 0) { curValue = 0; }
        if (curValue > maxValue) { curValue = maxValue; }
        float value = (float)curValue / (float)maxValue;
        if (float.IsNaN(value))
        {
            value = 0f;
        }
        bar.value = value;
    }

    public void OnClickContent1Btn()
    {
        // Each content button turns on its own Select object and the UnSelect objects of the other
        // two, and rewrites the description and both reward rows; content 1 joins two dictionary
        // strings with a line break.
        m_ContentLabel.text = StrDictionary.GetClientDictionaryString(10217) + Environment.NewLine + StrDictionary.GetClientDictionaryString(10218);
        m_ContentSelect1.SetActive(true);
        m_ContentUnSelect1.SetActive(false);
        m_ContentSelect2.SetActive(false);
        m_ContentUnSelect2.SetActive(true);
        m_ContentSelect3.SetActive(false);
        m_ContentUnSelect3.SetActive(true);
        m_Reward1.SetActive(true);
        m_Reward2.SetActive(true);
        m_RewardLabel1.text = StrDictionary.GetClientDictionaryString(10252);
        m_RewardSprite1.spriteName = "gold_004";
        m_RewardLabel2.text = StrDictionary.GetClientDictionaryString(10253);
        m_RewardSprite2.spriteName = "gold_002";
    }

    public void OnClickContent2Btn()
    {
        m_ContentLabel.text = StrDictionary.GetClientDictionaryString(10219);
        m_ContentSelect1.SetActive(false);
        m_ContentUnSelect1.SetActive(true);
        m_ContentSelect2.SetActive(true);
        m_ContentUnSelect2.SetActive(false);
        m_ContentSelect3.SetActive(false);
        m_ContentUnSelect3.SetActive(true);
        m_Reward1.SetActive(true);
        m_Reward2.SetActive(true);
        m_RewardLabel1.text = StrDictionary.GetClientDictionaryString(10254);
        m_RewardSprite1.spriteName = "gold_004";
        m_RewardLabel2.text = StrDictionary.GetClientDictionaryString(10255);
        m_RewardSprite2.spriteName = "gold_002";
    }

    public void OnClickContent3Btn()
    {
        m_ContentLabel.text = StrDictionary.GetClientDictionaryString(10220);
        m_ContentSelect1.SetActive(false);
        m_ContentUnSelect1.SetActive(true);
        m_ContentSelect2.SetActive(false);
        m_ContentUnSelect2.SetActive(true);
        m_ContentSelect3.SetActive(true);
        m_ContentUnSelect3.SetActive(false);
        m_Reward1.SetActive(true);
        m_Reward2.SetActive(true);
        m_RewardLabel1.text = StrDictionary.GetClientDictionaryString(10256);
        // Content 3 differs from the first two in its first reward sprite.
        m_RewardSprite1.spriteName = "gold_007";
        m_RewardLabel2.text = StrDictionary.GetClientDictionaryString(10257);
        m_RewardSprite2.spriteName = "gold_002";
    }

    public void OnClickCloseDonateBtn()
    {
        // Restores the main layout and hides the donate view; OnEnable calls this, so each opening
        // starts outside the donate view.
        m_Display.SetActive(true);
        m_Content.SetActive(true);
        m_Reward.SetActive(true);
        m_Count.SetActive(true);
        m_Donate.SetActive(false);
    }

    public void OnClickEnterGuildSceneBtn()
    {
        // Ignored while the donate view is open.
        if(m_Donate.activeSelf)
        {
            return;
        }
        // Does nothing unless IsCanTransmit(100) passes, the scene NPC row exists and its DataID
        // has a role base row.
        if(ObjManager.Instance.MainPlayer.IsCanTransmit(100))
        {
            FB_SceneNpc value = FB_SceneNpcProvider.Instance.GetDataById(60009);  // 雙兒
            if (value != null)
            {
                FB_RoleBaseAttr cData = FB_RoleBaseAttrProvider.Instance.GetDataById(value.DataID);
                float nX = value.PosX;
                float nZ = value.PosZ;
                int nSceneId = value.SceneID;
                if (cData != null)
                {
                    // The window closes before path-finding starts.
                    UIManager.CloseUI(151, false);

                    AutoSearchPoint search_point = new AutoSearchPoint(nSceneId, nX, nZ);
                    search_point.ChangeSenceType = 3;
                    search_point.ChangeBindId = GameManager.gameManager.PlayerDataPool.GuildSceneInstId;
                    // OnSelectNPC casts vParams[0] to int as a role base id, so it relies on
                    // value.DataID coming back as the first callback parameter.
                    GameManager.gameManager.AutoSearch.BuildPath(search_point, true, true, 2.0f, new AutoSearch.PathSearchDelegate(OnSelectNPC), value.DataID);
                }
            }
        }
    }

    public void OnClickCloseBtn()
    {
        UIManager.CloseUI(151);
    }

    public void OnClickAdd1Btn()
    {
        // Each Add raises its counter by one only while it is below the owned amount, e.g. with 2
        // owned the third press does nothing, and shows the matching Del button.
        if (m_Cur[0] < m_Own[0])
        {
            m_Cur[0] = m_Cur[0] + 1;
            if (!m_Del1.activeSelf)m_Del1.SetActive(true);
        }
    }

    public void OnClickDel1Btn()
    {
        // Each Del lowers its counter by one only above zero and hides its Del button once the
        // count reaches 0.
        if (m_Cur[0] > 0)
        {
            m_Cur[0] = m_Cur[0] - 1;
            if(m_Cur[0] == 0) m_Del1.SetActive(false);
        }
    }

    public void OnClickAdd2Btn()
    {
        if(m_Cur[1] < m_Own[1])
        {
            m_Cur[1] = m_Cur[1] + 1;
            if (!m_Del2.activeSelf) m_Del2.SetActive(true);
        }
    }

    public void OnClickDel2Btn()
    {
        if (m_Cur[1] > 0)
        {
            m_Cur[1] = m_Cur[1] - 1;
            if(m_Cur[1] == 0) m_Del2.SetActive(false);
        }
    }

    public void OnClickAdd3Btn()
    {
        if (m_Cur[2] < m_Own[2])
        {
            m_Cur[2] = m_Cur[2] + 1;
            if (!m_Del3.activeSelf) m_Del3.SetActive(true);
        }
    }

    public void OnClickDel3Btn()
    {
        if (m_Cur[2] > 0)
        {
            m_Cur[2] = m_Cur[2] - 1;
            if(m_Cur[2] == 0) m_Del3.SetActive(false);
        }
    }

    /// <summary>
    /// 開啟介面
    /// </summary>
    public static void OpenGuildFoodDonateUI()
    {
        UIManager.ShowUI(151, (bool bSync, object[] vParams) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnClickDonateFoodBtn);
        });
    }

    private void OnSelectNPC(object[] vParams)
    {
        int roleBaseId = (int)vParams[0];
        // The NPC is looked up in the current scene by role base id; if none is found, no target
        // is selected.
        Obj_Character objNPC = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(roleBaseId);
        if (null != objNPC)
        {
            ObjManager.Instance.MainPlayer.OnSelectTarget(objNPC);
        }
    }

    /// <summary>
    /// m_Cur holds the amount chosen in each of the three donate slots; the Add handlers cap each
    /// entry at the matching m_Own value.
    /// </summary>
    public int[] m_Cur = new int[3];
    public int[] m_Own = new int[3];
    /// <summary>
    /// Food amounts for table rows 1 to 4, filled by GuildDinnerUIInit and shown in m_FoodNum1 to
    /// m_FoodNum4.
    /// </summary>
    public int[] m_FoodNum = new int[4];
}
