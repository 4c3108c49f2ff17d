using System;
using Microsoft.Win32;

namespace Evritra.Library
{
    /// <summary>
    /// Settings in the registry: the user key is HKCU\Software\Evritra, the other MainForm.RegType
    /// keys lie below it, and each holds the subkey SmartPad. A value missing from a key reads as
    /// its built-in default. The values as last applied are kept in memory.
    /// </summary>
    public class RegCtrl
    {
        public Struct.Table._TP_DISPLAY TpDisplay = new Struct.Table._TP_DISPLAY();

        //最後一次套用的設定值, 以 RegString.StringName 為索引 (REG_DISPLAY_BUTTON 為機器設定, 不在其中)
        UInt32[] nApplyValue = new UInt32[(int)RegString.StringName.REG_DISPLAY_BUTTON];

        public RegCtrl()
        {
            mf_LoadValue((int)MainForm.RegType.Current_User);
            TpDisplay.page0.bButton = GetRegValue(RegString.StringName.REG_DISPLAY_BUTTON, (int)MainForm.RegType.Current_User) != 0;
        }

        private string mf_GetKeyName(int nType, string subKey)
        {
            string strKey = @"Software\Evritra";
            if (nType != (int)MainForm.RegType.Current_User)
                strKey += @"\" + (MainForm.RegType)nType;
            return strKey + @"\" + subKey;
        }

        private void mf_LoadValue(int nType)
        {
            for (int i = 0; i < nApplyValue.Length; i++)
                nApplyValue[i] = GetRegValue((RegString.StringName)i, nType);
        }

        /// <summary>
        /// Reads one value of the SmartPad subkey of the nType key, or its built-in default.
        /// </summary>
        public UInt32 GetRegValue(RegString.StringName name, int nType)
        {
            //功能預設皆開啟; 四指滑動: 上=顯示桌面, 下=切換視窗, 左=上一頁, 右=下一頁
            UInt32 nDefault = 1;
            switch (name)
            {
                case RegString.StringName.REG_4F_MOVE_UP_FUNC: nDefault = 768; break;
                case RegString.StringName.REG_4F_MOVE_DOWN_FUNC: nDefault = 769; break;
                case RegString.StringName.REG_4F_MOVE_LEFT_FUNC: nDefault = 0; break;
                case RegString.StringName.REG_4F_MOVE_RIGHT_FUNC: nDefault = 1; break;
            }

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(mf_GetKeyName(nType, "SmartPad")))
            {
                if (key == null)
                    return nDefault;
                return Convert.ToUInt32(key.GetValue(name.ToString(), nDefault));
            }
        }

        public Struct.Table._TP_ALL_SWIPE_DATA GetSwipeData(int nType)
        {
            Struct.Table._TP_ALL_SWIPE_DATA stData = new Struct.Table._TP_ALL_SWIPE_DATA();
            stData.bMoveUpEn = GetRegValue(RegString.StringName.REG_4F_MOVE_UP_EN, nType) != 0;
            stData.bMoveDownEn = GetRegValue(RegString.StringName.REG_4F_MOVE_DOWN_EN, nType) != 0;
            stData.bMoveLeftEn = GetRegValue(RegString.StringName.REG_4F_MOVE_LEFT_EN, nType) != 0;
            stData.bMoveRightEn = GetRegValue(RegString.StringName.REG_4F_MOVE_RIGHT_EN, nType) != 0;
            stData.fMoveUpFunc = GetRegValue(RegString.StringName.REG_4F_MOVE_UP_FUNC, nType);
            stData.fMoveDownFunc = GetRegValue(RegString.StringName.REG_4F_MOVE_DOWN_FUNC, nType);
            stData.fMoveLeftFunc = GetRegValue(RegString.StringName.REG_4F_MOVE_LEFT_FUNC, nType);
            stData.fMoveRightFunc = GetRegValue(RegString.StringName.REG_4F_MOVE_RIGHT_FUNC, nType);
            return stData;
        }

        /// <summary>
        /// Writes one value into the user key's subKey; bool is written as 0 or 1.
        /// </summary>
        public void SaveRegValue(RegString.StringName name, object value, RegistryValueKind kind, bool bNotify, string subKey)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(mf_GetKeyName((int)MainForm.RegType.Current_User, subKey)))
                key.SetValue(name.ToString(), Convert.ToInt32(value), kind);

            if (bNotify)
                MainForm.pMain.pControl.mf_NotifySettingChanged();
        }

        /// <summary>
        /// Writes the values in memory into the nType key.
        /// </summary>
        public void SaveRegistry(int nType)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(mf_GetKeyName(nType, "SmartPad")))
            {
                for (int i = 0; i < nApplyValue.Length; i++)
                    key.SetValue(((RegString.StringName)i).ToString(), (int)nApplyValue[i], RegistryValueKind.DWord);
            }
            MainForm.pMain.pControl.mf_NotifySettingChanged();
        }

        public void ApplyRegistry()
        {
            mf_LoadValue((int)MainForm.RegType.Current_User);
            MainForm.pMain.pControl.mf_NotifySettingChanged();
        }

        public void ResetAllToDefault()
        {
            mf_LoadValue((int)MainForm.RegType.Current_Default);
        }
    }
}
