/*
 * Fills one row of a ranking list from an SMDRankUnit. OnInitData stores the unit, turns the
 * zero-based position into a rank, shows the medal or alternating background for that rank, and
 * writes rank, name and a per-category value into three labels. The category switch decides which
 * unit field is shown and how it is formatted, using the pet and wing tables for those two
 * categories. InitAttr, called from Awake, binds the widgets by position in the attribute list and
 * must run before OnInitData.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class KaiFuPaiHangRankTagInfo : ComponentBase
{
    #region UI组件相关

    private GameObject m_BG1;
    private GameObject m_BG2;

    private GameObject m_Num1;
    private GameObject m_Num2;
    private GameObject m_Num3;

    private UILabel m_IdLabel;
    private UILabel m_NameLabel;
    private UILabel m_LevelLabel;

    #endregion //UI组件相关

    #region 变量
    SMDRankUnit m_RankUnit = null;
    int m_Rank;
    #endregion //变量

    #region get属性

    KaiFuActivityData KaiFuActivityData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.KaiFuActivityData;
        }
    }


    #endregion //get属性

    #region Monobehaviour function

    public override void Awake()
    {
        InitAttr();
        HandlerOnEnable();
    }
    private void HandlerOnEnable()
    {
    }
    public override void OnDestroy()
    {
    }
    #endregion //Monobehaviour function
    


    #region private function

    void InitAttr()
    {
        AttributeList attrList = this.GetAttrList();

        List<GameObject> gObjs = attrList.m_lstGameObj;
        m_BG1 = gObjs[0];
        m_BG2 = gObjs[1];
        m_Num1 = gObjs[2];
        m_Num2 = gObjs[3];
        m_Num3 = gObjs[4];

        List<UILabel> lbs = attrList.m_lstLabel;

        m_IdLabel = lbs[0];
        m_NameLabel = lbs[1];
        m_LevelLabel = lbs[2];
    }

    #endregion //private function

    #region public function
    public void OnInitData(Shark.SMDRankUnit vData, int i, int vIndex)
    {
        if (null == vData)
        {
            return;
        }

        this.m_RankUnit = vData;

        // Rank is one-based: the entry at list position 0 becomes rank 1.
        m_Rank = i + 1;

        ShowRankBG();

        // 已经按排好序，直接赋值：
        UIManager.SetLabel(m_IdLabel, m_Rank.ToString());
        // StrParam1 of the unit is shown as the name.
        UIManager.SetLabel(m_NameLabel, m_RankUnit.StrParam1);//m_IdLabel和m_NameLabel必填

        // Categories without a case leave this empty, so the value label is cleared.
        string levelText = "";
        switch (vIndex)
        {
            // 战力排行榜
            case (int)EFightCategoryType.Fight:
                {
                    // The Fight category shows IntParam1 formatted by Utils.GetLvlString, followed
                    // by Utils.Ji.
                    levelText = Utils.GetLvlString(m_RankUnit.IntParam1, true);
                    levelText += Utils.Ji;
                }
                break;
			case (int)EFightCategoryType.EquipRecycle:
				{
					levelText = m_RankUnit.IntParam1.ToString();
					break;
				}
            // 等级排行
            case (int)EFightCategoryType.Level:
                {
                    levelText = m_RankUnit.IntParam1.ToString();
                    break;
                }
            // 金币排行
            case (int)EFightCategoryType.Gold:
                {
                    // Gold, MetailGold and Stone read the long field LongParam1; the other plain
                    // categories read IntParam1.
                    levelText = m_RankUnit.LongParam1.ToString();
                    break;
                }
            case (int)EFightCategoryType.MetailGold:
                {
                    levelText = m_RankUnit.LongParam1.ToString();
                    break;
				}
			// 宠物
			case (int)EFightCategoryType.Pet:
				{
					// IntParam1 is a pet table id; when no row matches, the text stays empty,
					// otherwise it is step, a dictionary separator, level and Utils.Ji.
					FB_PetBase pet = FB_PetBaseProvider.Instance.GetDataById(m_RankUnit.IntParam1);
					if (pet != null)
					{
						levelText = pet.Step.ToString() + StrDictionary.GetClientDictionaryString(1662355) + pet.Level.ToString() + Utils.Ji;
					}
					break;
				}
			// 翅膀
			case (int)EFightCategoryType.Wing:
                {
                    m_LevelLabel.text = m_RankUnit.IntParam1.ToString();
                    // IntParam1 is a wing table id; the text is the wing name, with a fixed suffix
                    // added when FloorLevel is 1, and it stays empty when no row matches.
                    FB_WingBase wing = FB_WingBaseProvider.Instance.GetDataById(m_RankUnit.IntParam1);
                    if (wing != null)
                    {
                        if (wing.FloorLevel == 1)
                        {
                            levelText = wing.Name + "一星";
                        }
                        else
                        {
                            levelText = wing.Name;
                        }

                    }
                    break;
                }
            // 技能
            case (int)EFightCategoryType.Skill:
                {
                    levelText = m_RankUnit.IntParam1.ToString();
                    break;
                }
            // 铭文
            case (int)EFightCategoryType.Enchase:
                {
                    levelText = m_RankUnit.IntParam1.ToString();
                    break;
                }
            case (int)EFightCategoryType.Stone:
                {
                    levelText = m_RankUnit.LongParam1.ToString();
                    break;
                }
        }
        UIManager.SetLabel(m_LevelLabel, levelText);
    }

    void ShowRankBG()
    {
        // All five markers are hidden first, so a reused row never keeps the marker from its
        // previous rank.
        m_Num1.SetActive(false);
        m_Num2.SetActive(false);
        m_Num3.SetActive(false);
        m_BG1.SetActive(false);
        m_BG2.SetActive(false);
        if (m_Rank == (int)ERankId.ERankIdFirst)
        {
            m_Num1.SetActive(true);
        }
        else if (m_Rank == (int)ERankId.ERankIdSecond)
        {
            m_Num2.SetActive(true);
        }
        else if (m_Rank == (int)ERankId.ERankIdThird)
        {
            m_Num3.SetActive(true);
        }
        else
        {
            // Ranks after the medal ones alternate backgrounds: even ranks such as 4 use m_BG1,
            // odd ranks such as 5 use m_BG2.
            if (m_Rank % 2 == 0)
            {
                m_BG1.SetActive(true);
            }
            else
            {
                m_BG2.SetActive(true);
            }
        }
    }

    #endregion //public function
}
