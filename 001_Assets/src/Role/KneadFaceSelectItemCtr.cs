/*
 * Drives one option button in the face editor's main area. Its m_DataType packs the face part and
 * option number into one value by range, and Init turns that into a table id to pick the icon. A
 * click writes the option into the shared KneadFaceData, fires the part's change event, then tells
 * every option button to refresh. Each button sets its highlight by comparing its own option
 * number with the value decoded from KneadFaceData, on enable and on each refresh event.
 */
using UnityEngine;
using Shark;


/// <summary>
/// 捏脸面板点击按钮组件 主体
/// </summary>
public class KneadFaceSelectItemCtr : ComponentBase
{
    private GameObject m_SelectObj;
    private UIButton m_Btn;
    private UISprite m_Icon;
    private UILabel m_Label;
    private UILabel m_Label2;
    /// <summary>
    /// Ranges, ends excluded: 1–99 face shape, 101–199 hair, 251–299 pupil colour, 301–349 eye,
    /// 351–399 eyebrow, 401–449 lip, 451–499 tattoo. The option number is the value minus the range
    /// start; values such as 100 or 250 match no part.
    /// </summary>
    public KneadFaceDataType m_DataType;

    AttributeList attrilist;

    /// <summary>
    /// Awake and Init both bind through this null check, so whichever runs first binds the
    /// references and the click handler is added once.
    /// </summary>
    public override void Awake()
    {
        if (attrilist == null)
        {
            InitAttr();
        }
        OnEnable();
    }

    void InitAttr()
    {
        attrilist = transform.GetComponent<AttributeList>();
        m_SelectObj = attrilist.m_lstGameObj[0];
        m_Icon = attrilist.m_lstSprite[0];

        m_Btn = attrilist.m_lstUIButton[0];
        // Labels are optional, but when any exist the second slot is read too, so at least two are
        // needed.
        if (attrilist.m_lstLabel.Count > 0)
        {
            m_Label = attrilist.m_lstLabel[0];
            m_Label2 = attrilist.m_lstLabel[1];
        }

        m_Btn.onClick.Add(new EventDelegate(BtnOnClickRoot));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SelectKneadFaceSelectItem, SelectOne);

        SelectOne();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SelectKneadFaceSelectItem, SelectOne);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="nType"></param>
    /// <param name="nMenpai"></param>
    public void Init(KneadFaceDataType nType, int nMenpai)
    {
        if (attrilist == null)
        {
            InitAttr();
        }
        
        m_DataType = nType;
        // Table id = option number + MenPai*100 + (Sex-1)*100, using the passed nMenpai rather
        // than KneadFaceData's. For example, type 405 with nMenpai 2 and Sex 2 looks up lip row 5
        // + 300 = 305. A missing row leaves the icon unchanged, and a type outside every range
        // changes nothing.
        int id = 0;

        if ((int) m_DataType > 400 && (int) m_DataType < 450)
        {
            id = ((int) m_DataType - 400) + nMenpai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100;
            FB_KneadFaceOfLip fb = FB_KneadFaceOfLipProvider.Instance.GetDataById(id);
            if (fb != null)
            {
                m_Icon.spriteName = fb.LipIcon;
            }

            return;
        }
        
        if ((int) m_DataType > 450 && (int) m_DataType < 500)
        {
            id = ((int) m_DataType - 450) + nMenpai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100;
            FB_KneadFaceOfTatto fb = FB_KneadFaceOfTattoProvider.Instance.GetDataById(id);
            if (fb != null)
            {
                m_Icon.spriteName = fb.TattoIcon;
            }

            return;
        }
        
        if ((int) m_DataType > 350 && (int) m_DataType < 400)
        {
            id = ((int) m_DataType - 350) + nMenpai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100;
            FB_KneadFaceOfEyeBrow fb = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(id);
            if (fb != null)
            {
                m_Icon.spriteName = fb.EyeBrowIcon;
            }

            return;
        }
        
        // Pupil colour and hair both read the clothing table; only the icon field used differs.
        if ((int) m_DataType > 250 && (int) m_DataType < 300)
        {
            id = ((int) m_DataType - 250) + nMenpai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100;
            FB_KneadFaceOClothing fb = FB_KneadFaceOClothingProvider.Instance.GetDataById(id);
            if (fb != null)
            {
                m_Icon.spriteName = fb.PupilIcon;
            }

            return;
        }
        
        if ((int) m_DataType > 300 && (int) m_DataType < 350)
        {
            id = ((int) m_DataType - 300) + nMenpai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100;
            FB_KneadFaceOfEye fb = FB_KneadFaceOfEyeProvider.Instance.GetDataById(id);
            if (fb != null)
            {
                m_Icon.spriteName = fb.EyeIcon;
            }

            return;
        }

        if ((int) m_DataType > 100 && (int) m_DataType < 200)
        {
            id = ((int) m_DataType - 100) + nMenpai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100;
            FB_KneadFaceOClothing fb = FB_KneadFaceOClothingProvider.Instance.GetDataById(id);
            if (fb != null)
            {
                m_Icon.spriteName = fb.HairModelIcon;
            }

            return;
        }


        // Only face shapes set text, and only when labels were bound; both labels get the same
        // description.
        if ((int) m_DataType > 0 && (int) m_DataType < 100)
        {
            id = ((int) m_DataType - 0) + nMenpai * 100 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1) * 100;
            FB_KneadFaceOfPrefab fb = FB_KneadFaceOfPrefabProvider.Instance.GetDataById(id);
            if (fb != null)
            {
                if (m_Label != null)
                {
                    m_Label.text = fb.DescStr;
                    m_Label2.text = fb.DescStr;
                }

                m_Icon.spriteName = fb.PrefabIcon;
            }

            return;
        }
    }

    public void BtnOnClickRoot()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        BtnOnClick();
    }

    /// <summary>
    /// Each branch passes the raw option number to the KneadFaceData setter, which adds the MenPai
    /// and Sex offset, then reads the full table id back to send with the event. For example, type
    /// 453 is tattoo option 3, and with an offset of 300 the event carries 303.
    /// </summary>
    public void BtnOnClick()
    {
        if ((int) m_DataType > 400 && (int) m_DataType < 450)
        {
            int id = (int) m_DataType - 400;
            GameManager.gameManager.PlayerDataPool.KneadFaceData.LipId = id;
            id = GameManager.gameManager.PlayerDataPool.KneadFaceData.LipId;
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ChangeLip, id);
        }
        else if ((int) m_DataType > 450 && (int) m_DataType < 500)
        {
            int id = (int) m_DataType - 450;
            GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoId = id;
            id = GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoId;
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ChangeTatto, id);
        }
        else if ((int) m_DataType > 350 && (int) m_DataType < 400)
        {
            int id = (int) m_DataType - 350;
            GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowId = id;
            id = GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowId;
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ChangeEyeBrow, id);
        }
        else if ((int) m_DataType > 250 && (int) m_DataType < 300)
        {
            int id = (int) m_DataType - 250;
            GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColor = id;
            id = GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColor;
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ChangePupilColor, id);
        }
        else if ((int) m_DataType > 300 && (int) m_DataType < 350)
        {
            int id = (int) m_DataType - 300;
            GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeId = id;
            id = GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeId;
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ChangeEye, id);
        }
        else if ((int) m_DataType > 100 && (int) m_DataType < 200)
        {
            // Hair sends no table id: it looks up the row and sends its HairModelId through the
            // clothing change event, and sends nothing when the row is missing.
            int id = (int) m_DataType - 100;
            GameManager.gameManager.PlayerDataPool.KneadFaceData.HairId = id;
            id = GameManager.gameManager.PlayerDataPool.KneadFaceData.HairId;
            FB_KneadFaceOClothing fb = FB_KneadFaceOClothingProvider.Instance.GetDataById(id);
            if (fb != null)
            {
                CEventManager.Instance.FireEvent<bool, int, KneadFaceDataType>(EEventType.Event_ChangeClothing, true, fb.HairModelId, KneadFaceDataType.Hair);
            }
        }
        else if ((int) m_DataType > 0 && (int) m_DataType < 100)
        {
            // PrefabValue stores the raw option and derives the table id, which GetPrefabTabId
            // returns for the lookup. The clothing change event carries that row's Id, and the
            // set-prefab event that follows carries the raw option number.
            int id = (int) m_DataType - 0;
            GameManager.gameManager.PlayerDataPool.KneadFaceData.PrefabValue = id;
            
            FB_KneadFaceOfPrefab fb = FB_KneadFaceOfPrefabProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.GetPrefabTabId());
            if (fb != null)
            {
                CEventManager.Instance.FireEvent<bool, int, KneadFaceDataType>(EEventType.Event_ChangeClothing, true, fb.Id, KneadFaceDataType.Face);
            }
            
            CEventManager.Instance.FireEvent<int>(EEventType.Event_KneadFaceSetPrefab, id);
        }
        
        // Fired after every branch, even for a type outside all ranges, so every enabled option
        // button, this one included, reruns SelectOne and moves the highlight.
        CEventManager.Instance.FireEvent(EEventType.Event_SelectKneadFaceSelectItem);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateKneadFaceKeyDown);
    }

    /// <summary>
    /// id starts at 0 and k at -1, so a type outside every range is never highlighted. Face shape
    /// compares against PrefabValue, which starts at 0 and so matches no option until one is
    /// chosen. The other parts compare against Value getters, which decode with the current MenPai
    /// and Sex.
    /// </summary>
    private void SelectOne()
    {
        int id = 0;
        int k = -1;

        if ((int) m_DataType > 400 && (int) m_DataType < 450)
        {
            id = (int) m_DataType - 400;
            k = GameManager.gameManager.PlayerDataPool.KneadFaceData.LipValue;
        }
        
        if ((int) m_DataType > 450 && (int) m_DataType < 500)
        {
            id = (int) m_DataType - 450;
            k = GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoValue;
        }
        
        if ((int) m_DataType > 350 && (int) m_DataType < 400)
        {
            id = (int) m_DataType - 350;
            k = GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowValue;
        }
        
        if ((int) m_DataType > 250 && (int) m_DataType < 300)
        {
            id = (int) m_DataType - 250;
            k = GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColorValue;
        }

        if ((int) m_DataType > 100 && (int) m_DataType < 200)
        {
            id = (int) m_DataType - 100;
            k = GameManager.gameManager.PlayerDataPool.KneadFaceData.HairValue;
        }
        
        if ((int) m_DataType > 0 && (int) m_DataType < 100)
        {
            id = (int) m_DataType - 0;
            k = GameManager.gameManager.PlayerDataPool.KneadFaceData.PrefabValue;
        }
        
        if ((int) m_DataType > 300 && (int) m_DataType < 350)
        {
            id = (int) m_DataType - 300;
            k = GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeValue;
        }
        

        if (id == k)
        {
            m_SelectObj.SetActive(true);
        }
        else
        {
            m_SelectObj.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the highlight without touching the stored choice; the next refresh event or OnEnable
    /// recomputes it.
    /// </summary>
    public void ClearSelecObj()
    {
        m_SelectObj.SetActive(false);
    }
}
