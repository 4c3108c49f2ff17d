/*
 * Builds one feature row per name in strItemName, stacks the rows at the row height, and wires
 * each row to three handlers. Selecting a row plays its clip through MainForm. Checking a row
 * writes its REG_<name>_EN value at once and enables Apply. The setup icon opens the swipe page.
 * nSelectIndex is the selection that mouse and keyboard share, and -1 means no row is selected
 * yet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Evritra.Library;
using Evritra.SetupPage;

namespace Evritra.Component
{
    /// <summary>
    /// The feature list: one BaseNodeCheckItem a feature. Clicking a row, or Up/Down, selects it
    /// and plays its clip; its check box, or Space, switches the feature on or off.
    /// </summary>
    public class TreeViewList : UserControl
    {
        public RegCtrl reg = new RegCtrl();

        //同時有說明 (BaseItem) 與影片 (MainForm.PlayVideo) 的功能
        string[] strItemName = new string[] { "BUTTON", "TAPPING", "DND", "EDGE_SCROLL", "TWO_FINGER_SCROLLING", "ZOOM",
                                              "ROTATION", "THREE_FINGER_PRESS", "THREE_FINGER_SWIPE", "FOUR_FINGER_SWIPE", "INERTIAL" };
        /// <summary>
        /// Kept in the same order as strItemName, so a row's position here is the index that
        /// nSelectIndex and the keys use.
        /// </summary>
        List<BaseNodeCheckItem> listItem = new List<BaseNodeCheckItem>();
        int nSelectIndex = -1;

        public TreeViewList()
        {
            foreach (string strName in strItemName)
            {
                // Read before the Add below, so the first row gets 0. Each pass has its own
                // nIndex, so each delegate keeps its own row. For example, DND, the third name,
                // stays bound to 2.
                int nIndex = listItem.Count;
                BaseNodeCheckItem item = new BaseNodeCheckItem(strName);
                item.Location = new Point(0, nIndex * item.Height);
                item.Click += delegate { mf_SelectItem(nIndex); };
                item.lblItem.Click += delegate { mf_SelectItem(nIndex); };
                item.chkItem.Click += delegate { mf_CheckItem(item); };
                item.picSetup.Click += delegate { mf_OpenSetup(item); };
                this.Controls.Add(item);
                listItem.Add(item);
            }
            UpdateTreeViewCheckBox();
        }

        private RegString.StringName mf_GetEnableName(string strName)
        {
            // Builds the member from the row name, so DND gives REG_DND_EN. Enum.Parse throws when
            // no member matches, so a new row needs a matching RegString member.
            return (RegString.StringName)Enum.Parse(typeof(RegString.StringName), "REG_" + strName + "_EN");
        }

        public void UpdateTreeViewCheckBox()
        {
            foreach (BaseNodeCheckItem item in listItem)
            {
                // A missing value reads as 1, so on an empty registry every row starts checked.
                // Setting Checked in code raises no Click, so this refresh writes nothing back.
                item.bCheckStatus = reg.GetRegValue(mf_GetEnableName(item.Name), (int)MainForm.RegType.Current_User) != 0;
                item.chkItem.Checked = item.bCheckStatus;
            }
        }

        private void mf_SelectItem(int nIndex)
        {
            if (nSelectIndex >= 0)
                listItem[nSelectIndex].BackColor = Color.Transparent;
            nSelectIndex = nIndex;
            listItem[nIndex].BackColor = Color.LightSteelBlue;

            MainForm.pMain.bTreeViewFocus = true;
            MainForm.pMain.funcPlayVedio(listItem[nIndex].Name);
        }

        private void mf_CheckItem(BaseNodeCheckItem item)
        {
            // Runs after the box has changed, so Checked already holds the new state. It is
            // written as a DWord 0 or 1, and the driver is told to reread.
            item.bCheckStatus = item.chkItem.Checked;
            reg.SaveRegValue(mf_GetEnableName(item.Name), item.bCheckStatus, RegistryValueKind.DWord, true, "SmartPad");
            MainForm.pMain.btnApply.Enabled = true;
        }

        private void mf_OpenSetup(BaseNodeCheckItem item)
        {
            //只有四指滑動有設定頁, 且功能要開啟
            if (item.Name != "FOUR_FINGER_SWIPE" || !item.bCheckStatus)
                return;

            // The using disposes the page after ShowDialog returns, because closing a form shown
            // with ShowDialog does not dispose it.
            using (Swipe4F page = new Swipe4F())
            {
                page.regTemp = reg.GetSwipeData((int)MainForm.RegType.Current_User);
                page.regDefault = reg.GetSwipeData((int)MainForm.RegType.Current_Default);
                page.mf_UpdateUI();
                page.ShowDialog(MainForm.pMain);
            }
        }

        /// <summary>
        /// Up/Down select the row above/below, Space switches the selected row as its check box
        /// does. Left/Right have nothing to do in a flat list.
        /// </summary>
        public void mf_UpdateTreeViewbyKeyboard(Keys keyData)
        {
            // With nothing selected (-1), Down selects the first row, and Up and Space do nothing.
            // Up on the first row and Down on the last also do nothing.
            if (keyData == Keys.Up && nSelectIndex > 0)
                mf_SelectItem(nSelectIndex - 1);
            else if (keyData == Keys.Down && nSelectIndex < listItem.Count - 1)
                mf_SelectItem(nSelectIndex + 1);
            else if (keyData == Keys.Space && nSelectIndex >= 0)
            {
                // Setting Checked in code raises no Click, so mf_CheckItem is called here to save
                // the change as a mouse click would.
                listItem[nSelectIndex].chkItem.Checked = !listItem[nSelectIndex].chkItem.Checked;
                mf_CheckItem(listItem[nSelectIndex]);
            }
        }
    }
}
