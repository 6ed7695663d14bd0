/// <summary>
/// The auto pick-up level of the main player (RoleAttrData.AutoPickUp, an attribute from 0 up): at eNone nothing is
/// picked up by itself; from eHalf drops come to the player sooner (Obj_DropItem); below eFinish the player still walks
/// to the drops that can be picked up, at eFinish every drop comes by itself.
/// </summary>
public enum PickUpLvel
{
	eNone = 0,
	eHalf = 50,
	eFinish = 100,
}
