// IntDictionary_Client: enum, written from its uses in 1 file of the tree.
// RongYaoAwake is the awakening window's title (UICommonTitle.Init): its id, 842, whose FB_UIInfo row and close it take.

public enum IntDictionary_Client
{
	RongYaoAwake = 842,
}
