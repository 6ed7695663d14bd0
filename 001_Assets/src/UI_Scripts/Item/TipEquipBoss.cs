/*
 * Tooltip for a player item against a boss item. InitCompare takes both items but only sets up the
 * same 0.25-second scale-in tween on the anchor widget. The close button shuts the tooltip through
 * UIManager under the boss-equipment entry.
 */
using Games.Item;

public class TipEquipBoss : ComponentBase
{
    public UIWidget m_AnchorWidget;              // 需要遮挡主角的部分(通常用来播放动画使用) 
    #region 动画
        /// <summary>
        /// 特效
        /// </summary>
        private void ScaleEffect()
        {
            // With no anchor widget assigned, no tween is configured and the tooltip appears at
            // full size.
            if (m_AnchorWidget != null)
            {
                // An existing TweenScale is reused, so opening the tooltip repeatedly does not
                // stack extra tween components on the widget.
                TweenScale tw = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
                if (tw == null)
                {
                    tw = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
                }
                tw.from = UnityEngine.Vector3.zero;
                tw.to = new UnityEngine.Vector3(1f, 1f, 1f);
                tw.style = UITweener.Style.Once;
                tw.duration = 0.25f;
                tw.delay = 0;
                tw.ignoreTimeScale = true;
                // The first two keys make the scale reach 65% after a quarter of the time, and the
                // last key eases it into 1 at the end, so most of the growth happens early.
                tw.animationCurve = new UnityEngine.AnimationCurve(new UnityEngine.Keyframe(0, 0.001708984f, 2.513753f,2.513753f),
                                                                   new UnityEngine.Keyframe(0.25f, 0.65f, 2.32096f,1.031073f),
                                                                   new UnityEngine.Keyframe(1, 1, 0.09053117f,0.09053117f));
            }
        }
    #endregion  
    #region 界面
        /// <summary>
        /// 初始化对比界面
        /// </summary>
        /// <param name="vMyEquip"></param>
        /// <param name="vBossEquip"></param>
        public void InitCompare(CItem vMyEquip, CItem vBossEquip)
        {
            ScaleEffect();
        }

        /// <summary>
        /// 界面关闭按钮点击
        /// </summary>
        public void CloseUIBtnOnClick()
        {
            // The close button shuts this tooltip through the UI manager with the boss-equipment
            // entry.
            UIManager.CloseUI(UIInfo.TipBossEquip, true);
        }
    #endregion
}
