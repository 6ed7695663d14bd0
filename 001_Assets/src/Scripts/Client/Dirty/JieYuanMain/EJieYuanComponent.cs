// EJieYuanComponent: enum, written from its uses in 4 files of the tree.
// The ten parts are 1..10 and MASK is the first: JieYuanMainUI.InitComponentLabel gives part i+1 the unlock level
// m_UnLockLevel[i], which JieYuanData.CanEquip indexes by part - MASK; the other values are only ordered.

namespace Shark
{
	public enum EJieYuanComponent
	{
		EJieYuanComponent_Invalid = 0,
		EJieYuanComponent_DODGE = 5,
		EJieYuanComponent_ENERGY = 2,
		EJieYuanComponent_ENGINE = 3,
		EJieYuanComponent_FORCE = 4,
		EJieYuanComponent_MASK = 1,
		EJieYuanComponent_PLOY = 6,
		EJieYuanComponent_PRECISE = 7,
		EJieYuanComponent_SPEED = 8,
		EJieYuanComponent_THOUGHT = 9,
		EJieYuanComponent_WEAPON = 10,
		eJieYuanComponentArmor = 11,
		eJieYuanComponentDark = 12,
		eJieYuanComponentFace = 13,
		eJieYuanComponentGold = 14,
		eJieYuanComponentHead = 15,
		eJieYuanComponentIceFire = 16,
		eJieYuanComponentLight = 17,
		eJieYuanComponentLightning = 18,
		eJieYuanComponentShoe = 19,
		eJieYuanComponentWind = 20,
		EJieYuanComponent_End = 21,
	}
}
