/*
 * Switches a tab between two looks by showing exactly one of two button objects.
 */
using UnityEngine;

public class FriendTabLogic : ComponentBase {
    public GameObject m_inactiveBtn;
    public GameObject m_activityBtn;
    
    public void SetTabSelected( bool isSelect )
    {
        m_inactiveBtn.SetActive( !isSelect );
        m_activityBtn.SetActive( isSelect );
    }
}
