/*
 * Member order is relied on. RegCtrl sizes its value array by REG_DISPLAY_BUTTON's number and
 * loads and saves every member below it in one loop, so that member has to stay last. TreeViewList
 * finds each feature's member by the name REG_<feature>_EN.
 */
namespace Evritra
{
    /// <summary>
    /// Registry value names: each member's name is the name of its value.
    /// </summary>
    public class RegString
    {
        public enum StringName
        {
            REG_4F_MOVE_UP_EN,
            REG_4F_MOVE_DOWN_EN,
            REG_4F_MOVE_LEFT_EN,
            REG_4F_MOVE_RIGHT_EN,
            REG_4F_MOVE_UP_FUNC,
            REG_4F_MOVE_DOWN_FUNC,
            REG_4F_MOVE_LEFT_FUNC,
            REG_4F_MOVE_RIGHT_FUNC,
            REG_BUTTON_EN,
            REG_TAPPING_EN,
            REG_DND_EN,
            REG_EDGE_SCROLL_EN,
            REG_TWO_FINGER_SCROLLING_EN,
            REG_ZOOM_EN,
            REG_ROTATION_EN,
            REG_THREE_FINGER_PRESS_EN,
            REG_THREE_FINGER_SWIPE_EN,
            REG_FOUR_FINGER_SWIPE_EN,
            REG_INERTIAL_EN,
            REG_DISPLAY_BUTTON
        }
    }
}
