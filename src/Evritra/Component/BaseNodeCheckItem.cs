using System.Drawing;
using System.Windows.Forms;
using Evritra.Properties;

namespace Evritra.Component
{
    /// <summary>
    /// One row of the feature list: a check box and a label beside BaseItem's setup and help
    /// icons. Name is the feature's name.
    /// </summary>
    public class BaseNodeCheckItem : BaseItem
    {
        public CheckBox chkItem;
        public Label lblItem;

        public bool bCheckStatus = false;      //目前勾選狀態

        public BaseNodeCheckItem(string strName)
        {
            this.chkItem = new System.Windows.Forms.CheckBox();
            this.chkItem.Location = new System.Drawing.Point(4, 3);
            this.chkItem.Size = new System.Drawing.Size(16, 16);
            this.lblItem = new System.Windows.Forms.Label();
            this.lblItem.Location = new System.Drawing.Point(24, 4);
            this.lblItem.Size = new System.Drawing.Size(260, 16);
            this.lblItem.Text = LocRM.GetString(strName);
            this.Controls.Add(this.chkItem);
            this.Controls.Add(this.lblItem);
            this.Name = strName;

            //BaseItem 在滑鼠移入移出時會 Dispose 圖片, 所以一開始就要有圖片
            picSetup.Image = Resources.Setup_Normal;
            picHelp.Image = Resources.Helper;
        }
    }
}
