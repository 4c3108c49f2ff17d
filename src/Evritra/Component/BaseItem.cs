/*
 * Builds a localized row control with two 16×17 icons, a setup icon and a help icon, that swap
 * their pictures and show a tooltip while the pointer is over them. The constructor loads a
 * ResourceManager from a language file name and creates one owner-drawn ToolTip that both icons
 * share. Entering the setup icon turns the hosting control's Name into a multi-line tip through
 * mf_ParserHelpString. Entering the help icon shows a fixed localized label. Each enter and leave
 * handler disposes the current icon image before assigning another one from Resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Resources;
using System.Windows.Forms;
using Evritra.Library;
using Evritra.Properties;

namespace Evritra.Component
{
    /// <summary>
    /// The hover handlers cast the icons' parent to BaseNodeCheckItem, so they work only when the
    /// instance on screen is of that type.
    /// </summary>
    public class BaseItem : UserControl
    {
        private IContainer components;
        /// <summary>
        /// One tooltip serves both icons, and each enter handler replaces the text for the icon
        /// being hovered, so the tip always matches the last icon entered.
        /// </summary>
        public ToolTip tipItem;

        public Common common = new Common();
        public PictureBox picSetup;
        public PictureBox picHelp;

        /// <summary>
        /// Every tip string is looked up through this by key; it is built once per control, in the
        /// constructor.
        /// </summary>
        public ResourceManager LocRM;
        public BaseItem()
        {
            InitializeComponent();

            // The base name comes from common.mf_ParserLangFile(), and resources are searched in
            // the assembly that holds MainForm, so the language is whatever that call returns at
            // construction time.
            LocRM = new ResourceManager(common.mf_ParserLangFile(), typeof(MainForm).Assembly);

            // This container is created after InitializeComponent and owns tipItem, so
            // Dispose(bool) releases the tooltip along with the control.
            components = new Container();
            tipItem = new ToolTip(components);
            // In milliseconds. 32,767 ms is the longest a native tooltip takes, so a long tip
            // stays up about half a minute while the pointer rests on the icon.
            tipItem.AutoPopDelay = 32767;
            tipItem.InitialDelay = 500;
            // With OwnerDraw set, the text is painted by EventToolTip_Draw, which is hooked up
            // below, instead of by the default renderer.
            tipItem.OwnerDraw = true;
            // In milliseconds: moving from one icon to the other re-shows the tip after 10 ms
            // rather than waiting the 500 ms initial delay.
            tipItem.ReshowDelay = 10 ;
            tipItem.UseFading = true;
            tipItem.ForeColor = Color.Black;
            tipItem.BackColor = Color.White;
            tipItem.Draw += new DrawToolTipEventHandler(this.EventToolTip_Draw);
        }

        /// <summary>
        /// Paints the default background, then the caption left-aligned with word wrapping and no
        /// padding, so the "\n" breaks and "◆ " bullet lines from mf_ParserHelpString appear as
        /// separate lines.
        /// </summary>
        private void EventToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            TextFormatFlags flags = TextFormatFlags.Default;
            flags |= TextFormatFlags.Internal;
            flags |= TextFormatFlags.Left;
            flags |= TextFormatFlags.WordBreak;
            flags |= TextFormatFlags.NoPadding;
            e.DrawText(flags);
        }

        private void funcSetupEnter(object sender, EventArgs e)
        {
            Control m_Control = (Control)sender;
            // The icon was added to this control's Controls in InitializeComponent, so Parent is
            // this instance, and the cast throws InvalidCastException unless it is a
            // BaseNodeCheckItem.
            BaseNodeCheckItem m_ItemParent = (BaseNodeCheckItem)m_Control.Parent;

            // The tip is keyed on the hosting control's Name. For example, a control named "ZOOM"
            // gets the ZOOM heading plus one rate bullet.
            tipItem.SetToolTip(m_Control, mf_ParserHelpString(m_ItemParent.Name));

            // The hover picture is swapped only while bCheckStatus is true; otherwise the setup
            // icon keeps whatever image it has.
            if (m_ItemParent.bCheckStatus)
            {
                // picSetup.Image must already hold an image, because Dispose is called on it
                // before the hover picture is assigned.
                picSetup.Image.Dispose();
                picSetup.Image = Resources.Setup_Hover;
            }
            GC.Collect();
        }

        private void funcSetupLeave(object sender, EventArgs e)
        {
            Control m_Control = (Control)sender;
            BaseNodeCheckItem m_ItemParent = (BaseNodeCheckItem)m_Control.Parent;

            // This uses the same bCheckStatus condition as the enter handler, so a hover picture
            // set on entry is put back to normal on leave.
            if (m_ItemParent.bCheckStatus)
            {
                picSetup.Image.Dispose();
                picSetup.Image = Resources.Setup_Normal;
            }
             GC.Collect();
        }

        private void funcHelpEnter(object sender, EventArgs e)
        {
            Control m_Control = (Control)sender;
            BaseNodeCheckItem m_ItemParent = (BaseNodeCheckItem)m_Control.Parent;

            // Every item gets the same text: the localized general help label followed by a
            // newline. The cast above still requires a BaseNodeCheckItem parent.
            tipItem.SetToolTip(m_Control, LocRM.GetString("LABEL_GENERAL_HELP")+"\n");

            // As with the setup icon, picHelp.Image must be set before the first hover. This swap
            // has no bCheckStatus condition.
            picHelp.Image.Dispose();
            picHelp.Image = Resources.HelperHover;

            GC.Collect();
        }

        private void funcHelpLeave(object sender, EventArgs e)
        {
            picHelp.Image.Dispose();
            picHelp.Image = Resources.Helper;

            GC.Collect();
        }

        /// <summary>
        /// Builds the tip for an item name: the localized heading stored under the same key as the
        /// name, then, for some items, "◆ "-prefixed option labels, each on its own line. Names not
        /// listed return "". A missing key makes GetString return null, which concatenates as empty
        /// and leaves just the bullet and newline.
        /// </summary>
        private string mf_ParserHelpString(string strItemName)
        {
            string strRtn = "";
            switch (strItemName)
            { 
                //BUTTON
                case "BUTTON":
                    strRtn += LocRM.GetString("BUTTON") + "\n";

                    break;
                
                //CLICK
                case "CLICK":
                        strRtn += LocRM.GetString("CLICK") + "\n";
                    break;

                //DND
                case "DND":
                        strRtn += LocRM.GetString("DND") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_DND_MODE_1") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_DND_MODE_2") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_DND_MODE_3") + "\n";
                    break;

                //TAPPING
                case "TAPPING":
                        strRtn += LocRM.GetString("TAPPING") + "\n";
                    break;

                //EDGE_SCROLL
                case "EDGE_SCROLL":
                        // This case has seven bullets. TWO_FINGER_SCROLLING below uses the same
                        // labels without LABEL_SCROLL_CIRCULAR.
                        strRtn += LocRM.GetString("EDGE_SCROLL") + "\n";

                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_V") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_H") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_AUTO") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_CONTINUE") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_CIRCULAR") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_INERTIAL") + "\n";
                        // The final bullet here and in TWO_FINGER_SCROLLING has no trailing
                        // newline; every other case ends with one.
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_REVERSE");
                    break;

                //CORNER_TAP_ZONE
                case "CORNER_TAP_ZONE":
                        strRtn += LocRM.GetString("CORNER_TAP_ZONE") + "\n";
                    break;

                //ZOOM
                case "ZOOM":
                        strRtn += LocRM.GetString("ZOOM") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_ZOOM_RATE") + "\n";
                    break;

                    //TWO_FINGER_SCROLLING
                case "TWO_FINGER_SCROLLING":
                        strRtn += LocRM.GetString("TWO_FINGER_SCROLLING") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_V") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_H") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_AUTO") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_CONTINUE") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_INERTIAL") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SCROLL_REVERSE");
                    break;

                //ROTATION
                case "ROTATION":
                        strRtn += LocRM.GetString("ROTATION") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_ROTATE_CIRCULAR") + "\n";
                    break;

                //PALM_TRACKING
                case "PALM_TRACKING":
                        strRtn += LocRM.GetString("PALM_TRACKING") + "\n";
                    break;

                //THREE_FINGER_PRESS
                case "THREE_FINGER_PRESS":
                        strRtn += LocRM.GetString("THREE_FINGER_PRESS") + "\n";
                    break;
                
                //THREE_FINGER_SWIPE
                case "THREE_FINGER_SWIPE":
                        // THREE_FINGER_SWIPE and FOUR_FINGER_SWIPE list the same four direction
                        // labels under different headings.
                        strRtn += LocRM.GetString("THREE_FINGER_SWIPE") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SWIPE_UP") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SWIPE_DOWN") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SWIPE_LEFT") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SWIPE_RIGHT") + "\n";
                    break;

                //FOUR_FINGER_SWIPE
                case "FOUR_FINGER_SWIPE":
                        strRtn += LocRM.GetString("FOUR_FINGER_SWIPE") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SWIPE_UP") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SWIPE_DOWN") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SWIPE_LEFT") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_SWIPE_RIGHT") + "\n";
                    break;

                case "INERTIAL":
                        strRtn += LocRM.GetString("INERTIAL") + "\n";
                        strRtn += "◆ " + LocRM.GetString("LABEL_INERTIAL_BROUCEOFF") + "\n";
                    break;

                case "SMART_AREA":
                        strRtn += LocRM.GetString("SMART_AREA") + "\n";
                    break;

                case "SMART_MOTION":
                        strRtn += LocRM.GetString("SMART_MOTION") + "\n";
                    break;

                case "SLOW_MOTION":
                        strRtn += LocRM.GetString("SLOW_MOTION") + "\n";
                    break;

                case "STV":
                        strRtn += LocRM.GetString("STV") + "\n";
                    break;

                case "COPYRIGHT":
                        strRtn += LocRM.GetString("COPYRIGHT") + "\n";
                    break;
            }
            return strRtn;
        }
        /// <summary>
        /// Releases components, which holds tipItem, and then lets the base UserControl dispose
        /// itself and its child icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out a 340×22 transparent, double-buffered row with the setup icon at x=289 and the
        /// help icon 22 px to its right at x=311. It wires both icons' MouseEnter and MouseLeave to
        /// the handlers above. Neither icon is given an image here.
        /// </summary>
        private void InitializeComponent()
        {
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.picSetup = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).BeginInit();
            this.SuspendLayout();
            // 
            // picHelp
            // 
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picHelp.Location = new System.Drawing.Point(311, 2);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(16, 17);
            this.picHelp.TabIndex = 1;
            this.picHelp.TabStop = false;
            this.picHelp.MouseEnter += new System.EventHandler(this.funcHelpEnter);
            this.picHelp.MouseLeave += new System.EventHandler(this.funcHelpLeave);
            // 
            // picSetup
            // 
            this.picSetup.BackColor = System.Drawing.Color.Transparent;
            this.picSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picSetup.Location = new System.Drawing.Point(289, 2);
            this.picSetup.Name = "picSetup";
            this.picSetup.Size = new System.Drawing.Size(16, 17);
            this.picSetup.TabIndex = 0;
            this.picSetup.TabStop = false;
            this.picSetup.MouseEnter += new System.EventHandler(this.funcSetupEnter);
            this.picSetup.MouseLeave += new System.EventHandler(this.funcSetupLeave);
            // 
            // BaseItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.picHelp);
            this.Controls.Add(this.picSetup);
            this.DoubleBuffered = true;
            this.Name = "BaseItem";
            this.Size = new System.Drawing.Size(340, 22);
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
