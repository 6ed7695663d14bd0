// ITEM_TEMPLATE_ID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the face card's id is the face card's row of FB_CommonItem (its tip's button logic 2003).

public enum ITEM_TEMPLATE_ID
{
	TEMP_FACE = 101000011,
}
