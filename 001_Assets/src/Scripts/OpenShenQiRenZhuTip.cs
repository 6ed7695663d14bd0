/*
 * Shows a tip for a ShenQiRenZhu class. Awake binds the title, labels, icon and OK button and
 * registers Init for the open-tip event, and OnDestroy unregisters it. Init fills the panel for
 * the id the event carries, and the OK button plays a sound and closes the panel.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class OpenShenQiRenZhuTip : ComponentBase
{
      private UICommonTitle m_title;
      private UILabel m_iconLabel;
      private UILabel m_warnLabel;
      private UISprite m_icon;

      private void GetAttr()
      {
            AttributeList list = GetAttrList();
            // The title is set up with this panel's UIInfo and three currency types.
            m_title = CheckAndAddComp<UICommonTitle>(list.m_lstGameObj[0]);
            m_title.Init(UIInfo.OpenShenQiRenZhuTip, true, false, Shark.MONEYTYPE.MONEYTYPE_GOLD, Shark.MONEYTYPE.MONEYTYPE_BOUND_GODCOIN, Shark.MONEYTYPE.MONEYTYPE_TONGBAO);
            m_iconLabel = list.m_lstLabel[0];
            m_warnLabel = list.m_lstLabel[1];
            m_icon = list.m_lstSprite[0];
            list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOkBtn));
      }

      public override void Awake()
      {
            GetAttr();
            HandlerOnEnable();
      }

      public void HandlerOnEnable()
      {
            CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenShenQiRenZhuTip, Init);
      }

      public override void OnDestroy()
      {
            CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenShenQiRenZhuTip, Init);
      }

      /// <summary>
      /// An unknown id leaves the panel as it was.
      /// </summary>
      private void Init(int id)
      {
            var data = FB_ShenQiRenZhuClassProvider.Instance.GetDataById(id);
            if (data == null)
            {
                  return;
            }
            m_icon.spriteName = data.Icon;
            m_iconLabel.text = data.Introduce;
            List<FB_ShenQiRenZhuClass> sort = FB_ShenQiRenZhuClassProvider.Instance.ListData;
            string sorrName = "";
            // Takes the name of the first class whose RewardId equals this class's
            // OpenConditionParam; with no match, the warning gets an empty name. Both names fill
            // dictionary string 38006.
            for (int i = 0; i < sort.Count; i++)
            {
                  if (sort[i].RewardId == data.OpenConditionParam)
                  {
                        sorrName = sort[i].Name;
                        break;
                  }
            }
            m_warnLabel.text = StrDictionary.GetClientDictionaryString(38006, sorrName, data.Name);
      }

      private void OnClickOkBtn()
      {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
            UIManager.CloseUI(UIInfo.OpenShenQiRenZhuTip);
      }
}
