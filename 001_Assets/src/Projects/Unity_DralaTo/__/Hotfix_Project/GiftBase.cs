/*
 * Holds one gift entry's item id, icon path and item object; the constructor sets all three, and
 * plain properties read and overwrite them afterwards.
 */
using UnityEngine;
using Games.Item;

public class GiftBase
{
    private int m_ItemId;

    public int ItemId
    {
        get { return m_ItemId; }
        set { m_ItemId = value; }
    }
    private string m_IconPath;

    public string IconPath
    {
        get { return m_IconPath; }
        set { m_IconPath = value; }
    }
    private CItem m_Item;

    public CItem Item
    {
        get { return m_Item; }
        set { m_Item = value; }
    }
    public GiftBase(string path, CItem item, int id)
    {
        m_IconPath = path;
        m_Item = item;
        m_ItemId = id;
    }
}
