/// <summary>
/// One attribute that a burial (埋點) suit unlocks in the new model panel: the attribute id and the sum of its values
/// over the suit's parts.
/// </summary>
public class MaiDianSuitUnlockAttr
{
	public int AttrId;
	public float AttrValue;
}
