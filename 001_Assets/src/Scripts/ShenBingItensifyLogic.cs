/*
 * Panel for upgrading a god-weapon entry. InitPanel loads the weapon row, fills three cost-item
 * slots from backpack counts, selects one, and shows either the unlock or the level-up sub-panel,
 * each handed this component so it can call back. Selecting a slot sets NQuaityID and the NSpeed
 * and OneKeySpeed pair, while UpdateSelectCostItem refreshes the selected slot's count and replays
 * its highlight effect. UpdateCombat shows a combat value summed from the level row's attributes.
 * The highlight object m_ItemEffectParent follows the selected slot and is hidden whenever the
 * panel hides.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class ShenBingItensifyLogic : ComponentBase
{

      /// <summary>
      /// Slot i shows item id GetItemIDList(i) of the current weapon, so a slot's index is the
      /// quality index kept in nQuaityID.
      /// </summary>
      private List<ShengBingCostItem> m_ItemList;
      private UILabel m_ItemCostDesc;
      public GameObject m_ItemDesc;
      private GameObject m_ItemEffectParent;
      private UILabel m_Desc;
      private ShenBingLevelUpPanel m_LevelUpPanel;
      private ShenBingUnLockPanel m_UnLockPanel;
      private FB_GodWeaponBase nCurData = null;
      /// <summary>
      /// Computed once in Awake and passed to ChangeItem for every slot.
      /// </summary>
      private int m_BitNum = 0;
      private GameObject m_CombatRoot;
      private CombatShow m_CombatShow;
      /// <summary>
      /// Index into both m_ItemList and the weapon's item id list for the selected slot.
      /// </summary>
      public int NQuaityID
      {
            get { return nQuaityID; }
            set { nQuaityID = value; }
      }
      /// <summary>
      /// Speed pair for the selected slot; the defaults match slot 0.
      /// </summary>
      public float NSpeed
      {
            get { return nSpeed; }
            set { nSpeed = value; }
      }
      private GameObject m_unlockDesc;
      private GameObject m_levelUpPanelbtns;
      private GameObject m_levelUpPanelSlider;
      private int nCurID = -1;
      private int nQuaityID = -1;
      private float nSpeed = 200;
      public float OneKeySpeed = 1000;
      private string m_Use;

      /// <summary>
      /// True from InitPanel until the next PlayCostItemEffect, which then skips the effect once.
      /// </summary>
      public bool isInit = false;

      /// <summary>
      /// InitInspector must run first, since the combat root and every other widget come from
      /// attribute slots. Awake then ends by running OnEnable.
      /// </summary>
      public override void Awake()
      {
            InitInspector();
            m_BitNum = Utils.GetBitNumOfItemShowTypeList(4601);
            m_CombatShow = CheckAndAddComp<CombatShow>(m_CombatRoot.transform.GetChild(0).gameObject);
            m_Use = StrDictionary.GetClientDictionaryString(2002339);
            OnEnable();
      }

      /// <summary>
      /// Hides the highlight and both sub-panels; OnDestroy reuses this.
      /// </summary>
      public override void OnDisable()
      {
            OnHide();
            m_UnLockPanel.SetRootObjActive(false);
            m_LevelUpPanel.SetRootObjActive(false);
      }
      public void OnHide()
      {
            m_ItemEffectParent.SetActive(false);
      }

      public override void OnDestroy()
      {
            OnDisable();
      }

      private void InitInspector()
      {
            AttributeList list = GetAttrList();
            m_UnLockPanel = CheckAndAddComp<ShenBingUnLockPanel>(list.m_lstGameObj[0], false);
            m_LevelUpPanel = CheckAndAddComp<ShenBingLevelUpPanel>(list.m_lstGameObj[1], false);
            m_ItemList = new List<ShengBingCostItem>();
            m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(list.m_lstGameObj[2]));
            m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(list.m_lstGameObj[3]));
            m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(list.m_lstGameObj[4]));
            m_ItemCostDesc = list.m_lstGameObj[5].GetComponent<UILabel>();
            m_ItemDesc = list.m_lstGameObj[6];
            m_Desc = list.m_lstGameObj[7].GetComponent<UILabel>();
            m_CombatRoot = list.m_lstGameObj[8];
            m_ItemEffectParent = list.m_lstGameObj[9];
            // Instantiates the effect prefab from slot 10 under the highlight parent, which starts
            // hidden.
            NGUITools.AddChild(m_ItemEffectParent, list.m_lstGameObj[10]);
            m_ItemEffectParent.SetActive(false);
            m_unlockDesc = list.m_lstGameObj[11];
            m_levelUpPanelbtns = list.m_lstGameObj[12];
            m_levelUpPanelSlider = list.m_lstGameObj[13];
      }

      /// <summary>
      /// isShowUnlockDesc swaps between the unlock description and the level-up controls with the
      /// cost label. panelState 0 opens the unlock panel and any other value opens the level-up
      /// panel; both are hidden first, so only one is active.
      /// </summary>
      public void InitPanel(int artifactID, bool isShowUnlockDesc, int panelState = 0)
      {
            if (isShowUnlockDesc)
            {
                  m_unlockDesc.SetActive(true);
                  m_levelUpPanelbtns.SetActive(false);
                  m_levelUpPanelSlider.SetActive(false);
                  m_ItemCostDesc.gameObject.SetActive(false);
            }
            else
            {
                  m_unlockDesc.SetActive(false);
                  m_levelUpPanelbtns.SetActive(true);
                  m_levelUpPanelSlider.SetActive(true);
                  m_ItemCostDesc.gameObject.SetActive(true);
            }
            // isInit and nCurID are set before loading, so an unknown artifact id returns with
            // them set but nCurData null.
            OnHide();
            isInit = true;
            nCurID = artifactID;
            nCurData = FB_GodWeaponBaseProvider.Instance.GetDataById(artifactID);
            if (nCurData == null)
            {
                  return;
            }
            UIManager.SetLabel(m_Desc, StrDictionary.GetClientDictionaryString(2002338, nCurData.Name));

            // Slots and the selection must be set first, because UpdateUseItemLabel reads
            // SelectItem.
            InitCostItem();
            UpdateUseItemLabel();
            m_UnLockPanel.SetRootObjActive(false);
            m_LevelUpPanel.SetRootObjActive(false);
            if (panelState == 0)
            {
                  InitUnLockPanel(artifactID);
            }
            else
            {
                  InitLevelUpPanel(artifactID);
            }

            UpdateCombat();
      }

      private void InitLevelUpPanel(int artifactID)
      {
            m_LevelUpPanel.SetRootObjActive(true);
            // ProcessInit runs before InitPanel, which is given the current id and this component.
            m_LevelUpPanel.ProcessInit();
            m_LevelUpPanel.InitPanel(nCurID, this);
      }

      private void InitUnLockPanel(int artifactID)
      {
            m_UnLockPanel.SetRootObjActive(true);
            m_UnLockPanel.ProcessInit();
            m_UnLockPanel.InitPanel(nCurID, this);
      }


      /// <summary>
      /// Refreshes every slot, rebinds its click, and returns the highest index whose backpack
      /// count is above zero. Counts 2, 0, 5 give 2; counts 3, 1, 0 give 1; all zero gives 0. Zero
      /// counts get one color tag and others get another.
      /// </summary>
      private int UpdateCostItem()
      {
            int bestItemIndex = 0;
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                  CItem Item = new CItem();
                  ShengBingCostItem Child = m_ItemList[i];
                  int nItemID = nCurData.GetItemIDList(i);
                  int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nItemID);
                  if (nCount > 0)
                        bestItemIndex = i;

                  Item.ItemId = nItemID;
                  Item.ItemCount = nCount;
                  Child.m_Item.ChangeItem(Item, m_BitNum);
                  string numColor = string.Empty;
                  if (nCount == 0)
                  {
                        numColor = "[ff5d6b]";
                  }
                  else
                  {
                        numColor = "[FBFFFF]";
                  }
                  numColor = numColor + nCount.ToString();
                  Child.m_Item.SetCountLabel(numColor);
                  Child.SetSelect(false);
                  UIEventListener.Get(Child.m_Item.gameObject).onClick = OnSelectItemOnClick;
                  Child.m_Item.ClearButtonClick();
            }
            return bestItemIndex;
      }
      /// <summary>
      /// The first call after InitPanel only hides the highlight and clears isInit. Later calls
      /// switch it off and on, so its effect plays again.
      /// </summary>
      private void PlayCostItemEffect()
      {
            if (isInit)
            {
                  m_ItemEffectParent.SetActive(false);
                  isInit = false;
            }
            else
            {
                  m_ItemEffectParent.SetActive(false);
                  m_ItemEffectParent.SetActive(true);
            }

      }
      
      /// <summary>
      /// Refreshes only the selected slot, looked up through NQuaityID, and does nothing before any
      /// slot is selected.
      /// </summary>
      public void UpdateSelectCostItem(bool bPlayEffect = true)
      {
            if (SelectItem != null)
            {
                  int nItemID = nCurData.GetItemIDList(NQuaityID);
                  int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nItemID);
                  CItem Item = new CItem();
                  Item.ItemId = nItemID;
                  Item.ItemCount = nCount;
                  SelectItem.m_Item.ChangeItem(Item, m_BitNum);
                  string numColor = string.Empty;
                  if (nCount == 0)
                  {
                        numColor = "[ff5d6b]";
                  }
                  else
                  {
                        numColor = "[FBFFFF]";
                  }
                  numColor = numColor + nCount.ToString();
                  SelectItem.m_Item.SetCountLabel(numColor);
                  if (bPlayEffect)
                  {
                        PlayCostItemEffect();
                  }
            }
      }

      private ShengBingCostItem SelectItem;
      private void InitCostItem()
      {
            // Defaults to the highest-index slot the player holds, but a pending quality stored in
            // player data overrides it once and is then reset to -1. That value is used directly
            // as an index into the three slots.
            nQuaityID = UpdateCostItem();
            int bestQuality = GameManager.gameManager.PlayerDataPool.CurGodEngineryItemQuality;
            if (bestQuality != -1)
            {
                  nQuaityID = bestQuality;
                  GameManager.gameManager.PlayerDataPool.CurGodEngineryItemQuality = -1;
            }
            SelectItem = m_ItemList[nQuaityID];
            // The highlight moves onto the selected slot, and the selected item widget is
            // published to PlayerDataPool.ItemCtrl.
            m_ItemEffectParent.transform.localPosition = SelectItem.transform.localPosition;
            GameManager.gameManager.PlayerDataPool.ItemCtrl = SelectItem.m_Item;
            SelectItem.SetSelect(true);
      }

      /// <summary>
      /// Selects a slot by index as if it had been clicked, including the sound.
      /// </summary>
      public void ChangeSelectItem(int nQuilty)
      {
            ShengBingCostItem Child = m_ItemList[nQuilty];
            OnSelectItemOnClick(Child.m_Item.gameObject);
      }

      private void OnSelectItemOnClick(GameObject child)
      {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

            // The slot component is looked up on the parent of the clicked item object. Clicking
            // the slot that is already selected goes to the item's own click handling instead.
            GameObject parentObj = child.transform.parent.gameObject;
            if (parentObj == null)
            {
                  return;
            }
            ShengBingCostItem Parent = ComponentFactory.Inst.GetComponent<ShengBingCostItem>(parentObj);
            if (Parent == SelectItem)
            {
                  SelectItem.m_Item.BtnOnClickNoneBtn();
            }
            else
            {
                  if (SelectItem != null)
                  {
                        SelectItem.SetSelect(false);
                  }
                  SelectItem = Parent;
                  SelectItem.SetSelect(true);
                  m_ItemEffectParent.transform.localPosition = SelectItem.transform.localPosition;
                  // The quality index is the position of the selected item's id in the weapon's
                  // item list; if it isn't found, nQuaityID keeps its previous value.
                  for (int i = 0; i < nCurData.ItemIDListLength; i++)
                  {
                        if(nCurData.GetItemIDList(i) == SelectItem.m_Item.Item.ItemId)
                        {
                              nQuaityID = i;
                              break;
                        }
                  }
                  // Index 0 sets 200 and 1000, index 1 sets 500 and 4000, and index 2 sets 1000
                  // and 9000; any other index keeps the current speeds.
                  switch (nQuaityID)
                  {
                        case 0:
                              {
                                    NSpeed = 200;
                                    OneKeySpeed = 1000;
                              }
                              break;
                        case 1:
                              {
                                    NSpeed = 500;
                                    OneKeySpeed = 4000;
                              }
                              break;
                        case 2:
                              {
                                    NSpeed = 1000;
                                    OneKeySpeed = 9000;
                              }
                              break;
                  }

                  UpdateUseItemLabel();
            }
      }

      private void UpdateUseItemLabel()
      {
            // Cost label: the dictionary prefix, then the item name colored by its quality.
            string colorStr = Utils.GetFellowNameColor(SelectItem.m_Item.Item.GetQuality());
            UIManager.SetLabel(m_ItemCostDesc, m_Use + colorStr + SelectItem.m_Item.Item.GetCommonItemTab.Name);
      }

      public void UpdateCombat()
      {
            // Level comes from the player's list at this weapon's Order and is floored to 1, so a
            // level-0 weapon uses the level-1 row. The row key is nCurID*10000+level; for example,
            // id 3 at level 12 gives 30012.
            int level = GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order];
            level = Mathf.Max(1, level);
            float nCombat = 0f;
            FB_GodWeaponLevel nDataGodWeaponLevel = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + level);
            if (nDataGodWeaponLevel == null)
            {
                  return;
            }
            // Pairs values with ids up to the shorter list and skips attributes without a power
            // row. For example, values 100 and 50 with ratios 2.5 and 4 sum to 450, which is
            // truncated to long for display.
            for (int i = 0; i < nDataGodWeaponLevel.AttrValueListLength && i < nDataGodWeaponLevel.AttrIDListLength; i++)
            {
                  int attrValue = nDataGodWeaponLevel.GetAttrValueList(i);
                  int nAttrId = nDataGodWeaponLevel.GetAttrIDList(i);
                  if(FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId) != null)
                  {
                        nCombat = nCombat + (float)attrValue * FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId).Ratio;
                  }
            }
            m_CombatShow.SetCombat((long)nCombat);
      }


}
