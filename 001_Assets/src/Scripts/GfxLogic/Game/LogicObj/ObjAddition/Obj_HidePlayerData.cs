/*
 * Pairs a server id with a sort value and display data, and sorts ascending by that value.
 */
using System;

public class Obj_HidePlayerData:IComparable
{
    public Obj_HidePlayerData(int serverID, int value)
    {
        m_serverID = serverID;
        m_value = value;
    }

	public int m_serverID = 0;
    public int m_value = 0;
    //显示数据
    public string ResPath;
    public Obj_Init_Data InitData;


    public int CompareTo(object obj)
    {
        Obj_HidePlayerData temp = obj as Obj_HidePlayerData;
        if (m_value < temp.m_value)
        {
            return -1;
        }
        // Equal values also return 1, so ties never compare as equal.
        return 1;
    }
}
