/*
 * Table row component that, on Awake, binds a name label and a value label from the first two
 * attribute-list slots.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Games.MainPlayer;
using Games.TemporaryActor;
using GameStateData;
using GUIStateMachine;
using Games.Global;
using Games.Item;
using Games.Role;
using Games;
using GameTable;
using Shark;
using Games.GameSurface;


public class PropertyTableItem : ComponentBase
	{

		public UILabel m_nameLabel;
		public UILabel m_valueLabel;

		public override void Awake()
		{
			SetAttributes();
		}

		void SetAttributes()
		{
			AttributeList vAttributeList = GetAttrList();
			m_nameLabel = vAttributeList.m_lstGameObj[0].GetComponent<UILabel>();
			m_valueLabel = vAttributeList.m_lstGameObj[1].GetComponent<UILabel>();
		}
	}
