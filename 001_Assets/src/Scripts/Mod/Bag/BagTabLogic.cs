/*
 * Switches a tab between two looks: selected shows mBg and hides mLabel, and unselected does the
 * reverse.
 */
using UnityEngine;

public class BagTabLogic : ComponentBase
{
    public GameObject mLabel;
    public GameObject mBg;

    //=========================================================

    public void SetTabSelected(bool isSelect)
    {
        mLabel.SetActive(!isSelect);
        mBg.SetActive(isSelect);
    }
}
