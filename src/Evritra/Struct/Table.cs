using System;

namespace Evritra.Struct
{
    /// <summary>
    /// Settings records kept by RegCtrl and the setup pages.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// One enable flag and one action value for each swipe direction, matching the
        /// REG_4F_MOVE_* values.
        /// </summary>
        public struct _TP_ALL_SWIPE_DATA
        {
            public bool bMoveUpEn;
            public bool bMoveDownEn;
            public bool bMoveLeftEn;
            public bool bMoveRightEn;
            public UInt32 fMoveUpFunc;
            public UInt32 fMoveDownFunc;
            public UInt32 fMoveLeftFunc;
            public UInt32 fMoveRightFunc;
        }

        public struct _TP_PAGE0
        {
            public bool bButton;        //true: 有實體按鍵, false: click pad
        }

        public struct _TP_DISPLAY
        {
            /// <summary>
            /// page0.bButton chooses which button clip plays (see
            /// ButtonClipFollowsTheDisplayButtonSetting).
            /// </summary>
            public _TP_PAGE0 page0;
        }
    }
}
