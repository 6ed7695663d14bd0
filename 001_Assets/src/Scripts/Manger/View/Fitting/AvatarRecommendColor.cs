/*
 * Fills a grid of preset swatches with the recommended colors listed for an avatar part, and
 * applies one when clicked. Awake makes sure each grid child carries an AvatarColorItem. Init
 * shows a swatch for each valid color id in the part's table row, marks locked ones and selects
 * the one matching the part's changed color. A click writes that color id into the part, sends the
 * swatch color and cost to the dye logic, updates the selection and lock text, and clears the
 * saved-color selection.
 */
using UnityEngine;
using Shark;

public class AvatarRecommendColor : ComponentBase
{
	private GameObject m_RecommendContainer;
	private Transform m_RecommendContainerTr;
	private AvatarPartUnit m_AvatarPartUnit;
	private FittingDyeLogic m_FittingDyeLogic;

	public override void Awake()
	{
		InitAttr();
		OnEnable();
	}

    private void InitAttr()
    {
        if (m_RecommendContainer == null)
        {
            m_RecommendContainer = transform.Find("Grid").gameObject;
        }

        m_RecommendContainerTr = m_RecommendContainer.transform;
        for (int i = 0; i < m_RecommendContainerTr.childCount; i++)
        {
            CheckAndAddComp<AvatarColorItem>(m_RecommendContainerTr.GetChild(i).gameObject);
        }
    }

    public void Init(FittingDyeLogic vFittingDyeLogic, AvatarPartUnit vPartUnit)
    {
        if (vPartUnit != null)
        {
			m_AvatarPartUnit = vPartUnit;
            m_FittingDyeLogic = vFittingDyeLogic;
            Shark.FB_PlayerSkinPart data = Shark.FB_PlayerSkinPartProvider.Instance.GetDataById(vPartUnit.PartId);
			
			// Lock text is reset with -1 first, so it names a color only when a matching selected
			// swatch is found below.
			m_FittingDyeLogic.SetColorLockText(-1);
			if(data != null)
            {
                for (int i = 0; i < m_RecommendContainerTr.childCount; i++)
                {
                    AvatarColorItem t_AvatarColorItem = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_RecommendContainerTr.GetChild(i).gameObject);
					// Slots beyond the row's list length, or holding -1, are hidden. For example,
					// a list of 3 over 5 children shows at most children 0–2.
					if(i<data.RecommendColorIDListLength)
                    {
						int t_nColorId = data.GetRecommendColorIDList(i);
						if(t_nColorId!=-1)
                        {
                            Shark.FB_PlayerSkinColor t_PlayerSkinColor = Shark.FB_PlayerSkinColorProvider.Instance.GetDataById(t_nColorId);
							if(t_PlayerSkinColor!=null)
                            {
								// Id holds the color table id, which the click handler later
								// copies into the part.
								t_AvatarColorItem.Id = t_nColorId;
								t_AvatarColorItem.gameObject.SetActive(true);
								t_AvatarColorItem.SetColor(t_PlayerSkinColor.RGB);
								t_AvatarColorItem.HideLabel();
								t_AvatarColorItem.SetLock(!FittingTool.CheckColorUnLocked(t_nColorId));
								UIEventListener.Get(t_AvatarColorItem.gameObject).onClick = OnRecommendColorClick;
						        //选择
						        if (t_nColorId == vPartUnit.ColorId && vPartUnit.ColorOpt == EColorOptType.ColorChanged)
						        {
								    // Only a part whose ColorOpt is ColorChanged gets a selected
								    // swatch, so a part with unchanged color shows none selected.
								    t_AvatarColorItem.SetSelect(true);
									m_FittingDyeLogic.SetColorLockText(t_nColorId);
						        }
						        else
						        {
						       		t_AvatarColorItem.SetSelect(false);
						        }
							}
						}
						else
						{
							t_AvatarColorItem.gameObject.SetActive(false);
						}
					}
					else
					{
						t_AvatarColorItem.gameObject.SetActive(false);
					}
				}
		
			}
		
		}
    }

	public void ClearSelect()
	{
		for (int i = 0; i < m_RecommendContainerTr.childCount; i++)
		{
		    AvatarColorItem t_AvatarColorItem = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_RecommendContainerTr.GetChild(i).gameObject);
		    t_AvatarColorItem.SetSelect(false);
		}
	}	

	public void OnRecommendColorClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        AvatarColorItem t_AvatarColorItem = ComponentFactory.Inst.GetComponent<AvatarColorItem>(go);
        // Before Init has stored a part, a click only plays the sound.
        if (t_AvatarColorItem != null && m_AvatarPartUnit!=null)
        {
            m_AvatarPartUnit.ColorId = t_AvatarColorItem.Id;
            m_AvatarPartUnit.ColorOpt = EColorOptType.ColorChanged;
            
			m_FittingDyeLogic.SetPartColor( t_AvatarColorItem.GetColor());
			m_FittingDyeLogic.SetPartCost(t_AvatarColorItem.Id);
        
			// Selection is by Id equality, so duplicate ids in the list light up together.
			SetSelect(m_AvatarPartUnit.ColorId);
        	m_FittingDyeLogic.SetColorLockText(t_AvatarColorItem.Id);
			m_FittingDyeLogic.ClearColorSavedSelect();
		}
    }

	private void SetSelect(int nColorId)
	{
		for(int i=0; i<m_RecommendContainerTr.childCount; i++)
		{
			AvatarColorItem t_AvatarColorItem = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_RecommendContainerTr.GetChild(i).gameObject);
			t_AvatarColorItem.SetSelect(nColorId == t_AvatarColorItem.Id);
		}
	}
}
