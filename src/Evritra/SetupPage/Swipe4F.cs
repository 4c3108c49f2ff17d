/*
 * A settings dialog that turns four four-finger swipe directions on or off and shows the function
 * assigned to each direction. The working copy regTemp drives the check boxes and labels through
 * mf_UpdateUI, so regTemp should hold real values before that method is called. Each check box
 * click copies its state into regTemp and at once writes all four enable flags to the registry
 * through the main form's registry helper. Default swaps in regDefault, saves it and redraws the
 * controls. Cancel and Escape save regTemp again before closing, and a save enables the main
 * form's Apply button unless bNotNotifyApply is set.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

namespace Evritra.SetupPage
{
    public class Swipe4F : Form
    {
        private IContainer components;

        private Button btnCancel;
        private Button btnHelp;
        private Button btnDefault;

        private GroupBox groupBox1;
        private CheckBox chkSwipeUp;
        private CheckBox chkSwipeRight;
        private CheckBox chkSwipeLeft;
        private CheckBox chkSwipeDown;
        private Label lbl_SwipeRight;
        private Label lbl_SwipeLeft;
        private Label lbl_SwipeDown;
        private Label lbl_SwipeUp;

        /// <summary>
        /// When true, mf_SaveAllRegistry leaves the main form's Apply button alone. Cancel sets it
        /// before its final save, and nothing in this class sets it back to false.
        /// </summary>
        public bool bNotNotifyApply;

        
       public Evritra.Library.Common common = new Evritra.Library.Common();
       

        /// <summary>
        /// Values that the Default button restores and that mf_SaveAllRegistry(2) writes.
        /// </summary>
        public Struct.Table._TP_ALL_SWIPE_DATA regDefault = new Struct.Table._TP_ALL_SWIPE_DATA();
        /// <summary>
        /// Working copy that the check boxes edit, mf_UpdateUI displays and mf_SaveAllRegistry()
        /// writes by default.
        /// </summary>
        public Struct.Table._TP_ALL_SWIPE_DATA regTemp = new Struct.Table._TP_ALL_SWIPE_DATA();

        // local resource manager localization
        public System.Resources.ResourceManager LocRM;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Swipe4F)); 
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSwipeRight = new System.Windows.Forms.CheckBox();
            this.chkSwipeLeft = new System.Windows.Forms.CheckBox();
            this.chkSwipeDown = new System.Windows.Forms.CheckBox();
            this.chkSwipeUp = new System.Windows.Forms.CheckBox();
            this.lbl_SwipeRight = new System.Windows.Forms.Label();
            this.lbl_SwipeLeft = new System.Windows.Forms.Label();
            this.lbl_SwipeDown = new System.Windows.Forms.Label();
            this.lbl_SwipeUp = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(363, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 26);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.funcCancelClick);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(279, 156);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(78, 26);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.funcHelpClick);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(11, 156);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(78, 26);
            this.btnDefault.TabIndex = 2;
            this.btnDefault.Text = "Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.funcDefaultClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_SwipeRight);
            this.groupBox1.Controls.Add(this.chkSwipeRight);
            this.groupBox1.Controls.Add(this.lbl_SwipeLeft);
            this.groupBox1.Controls.Add(this.chkSwipeLeft);
            this.groupBox1.Controls.Add(this.lbl_SwipeDown);
            this.groupBox1.Controls.Add(this.chkSwipeDown);
            this.groupBox1.Controls.Add(this.lbl_SwipeUp);
            this.groupBox1.Controls.Add(this.chkSwipeUp);
            this.groupBox1.Location = new System.Drawing.Point(8, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(433, 146);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // chkSwipeRight
            // 
            this.chkSwipeRight.AutoSize = true;
            this.chkSwipeRight.Location = new System.Drawing.Point(19, 114);
            this.chkSwipeRight.Name = "chkSwipeRight";
            this.chkSwipeRight.Size = new System.Drawing.Size(95, 16);
            this.chkSwipeRight.TabIndex = 3;
            this.chkSwipeRight.Text = "chkSwipeRight";
            this.chkSwipeRight.UseVisualStyleBackColor = true;
            this.chkSwipeRight.Click += new System.EventHandler(this.funcSwipeRightClick);
            // 
            // chkSwipeLeft
            // 
            this.chkSwipeLeft.AutoSize = true;
            this.chkSwipeLeft.Location = new System.Drawing.Point(19, 82);
            this.chkSwipeLeft.Name = "chkSwipeLeft";
            this.chkSwipeLeft.Size = new System.Drawing.Size(88, 16);
            this.chkSwipeLeft.TabIndex = 2;
            this.chkSwipeLeft.Text = "chkSwipeLeft";
            this.chkSwipeLeft.UseVisualStyleBackColor = true;
            this.chkSwipeLeft.Click += new System.EventHandler(this.funcSwipeLeftClick);
            // 
            // chkSwipeDown
            // 
            this.chkSwipeDown.AutoSize = true;
            this.chkSwipeDown.Location = new System.Drawing.Point(19, 52);
            this.chkSwipeDown.Name = "chkSwipeDown";
            this.chkSwipeDown.Size = new System.Drawing.Size(97, 16);
            this.chkSwipeDown.TabIndex = 1;
            this.chkSwipeDown.Text = "chkSwipeDown";
            this.chkSwipeDown.UseVisualStyleBackColor = true;
            this.chkSwipeDown.Click += new System.EventHandler(this.funcSwipeDownClick);
            // 
            // chkSwipeUp
            // 
            this.chkSwipeUp.AutoSize = true;
            this.chkSwipeUp.Location = new System.Drawing.Point(19, 21);
            this.chkSwipeUp.Name = "chkSwipeUp";
            this.chkSwipeUp.Size = new System.Drawing.Size(83, 16);
            this.chkSwipeUp.TabIndex = 0;
            this.chkSwipeUp.Text = "chkSwipeUp";
            this.chkSwipeUp.UseVisualStyleBackColor = true;
            this.chkSwipeUp.Click += new System.EventHandler(this.funcSwipeUpClick);
            // 
            // lbl_SwipeRight
            // 
            this.lbl_SwipeRight.AutoSize = true;
            this.lbl_SwipeRight.Location = new System.Drawing.Point(207, 114);
            this.lbl_SwipeRight.Name = "lbl_SwipeRight";
            this.lbl_SwipeRight.Size = new System.Drawing.Size(105, 12);
            this.lbl_SwipeRight.TabIndex = 17;
            this.lbl_SwipeRight.Text = "SwipeRight Fun label";
            // 
            // lbl_SwipeLeft
            // 
            this.lbl_SwipeLeft.AutoSize = true;
            this.lbl_SwipeLeft.Location = new System.Drawing.Point(207, 82);
            this.lbl_SwipeLeft.Name = "lbl_SwipeLeft";
            this.lbl_SwipeLeft.Size = new System.Drawing.Size(98, 12);
            this.lbl_SwipeLeft.TabIndex = 16;
            this.lbl_SwipeLeft.Text = "SwipeLeft Fun label";
            // 
            // lbl_SwipeDown
            // 
            this.lbl_SwipeDown.AutoSize = true;
            this.lbl_SwipeDown.Location = new System.Drawing.Point(207, 52);
            this.lbl_SwipeDown.Name = "lbl_SwipeDown";
            this.lbl_SwipeDown.Size = new System.Drawing.Size(107, 12);
            this.lbl_SwipeDown.TabIndex = 15;
            this.lbl_SwipeDown.Text = "SwipeDown Fun label";
            // 
            // lbl_SwipeUp
            // 
            this.lbl_SwipeUp.AutoSize = true;
            this.lbl_SwipeUp.Location = new System.Drawing.Point(207, 21);
            this.lbl_SwipeUp.Name = "lbl_SwipeUp";
            this.lbl_SwipeUp.Size = new System.Drawing.Size(93, 12);
            this.lbl_SwipeUp.TabIndex = 14;
            this.lbl_SwipeUp.Text = "SwipeUp Fun label";
            // 
            // Swipe4F
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 194);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Swipe4F";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Swipe4F";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        public Swipe4F()
        {
            // Must run first, because it creates the controls whose designer text is replaced with
            // localized strings below.
            InitializeComponent();

            #region Localization

            // The resource base name comes from common.mf_ParserLangFile() and is looked up in
            // MainForm's assembly. mf_UpdateUI also reads labels through LocRM, so LocRM has to be
            // set before that method runs.
            LocRM = new System.Resources.ResourceManager(common.mf_ParserLangFile(), typeof(MainForm).Assembly);
 
            btnCancel.Text = LocRM.GetString("LABEL_GENERAL_CLOSE");
            btnHelp.Text = LocRM.GetString("LABEL_GENERAL_HELP");
            btnDefault.Text = LocRM.GetString("LABEL_GENERAL_DEFAULT");
            chkSwipeUp.Text = LocRM.GetString("LABEL_SWIPE_UP");
            chkSwipeDown.Text = LocRM.GetString("LABEL_SWIPE_DOWN");
            chkSwipeLeft.Text = LocRM.GetString("LABEL_SWIPE_LEFT");
            chkSwipeRight.Text = LocRM.GetString("LABEL_SWIPE_RIGHT");
            
            #endregion
            
                        
        }
 
        
        /// <summary>
        ///  Update UI , lbl and chk status.
        /// </summary>
        public void mf_UpdateUI()
        {
            UInt32 nFuncIndex = 0;
            
            // Each enable flag maps directly to Checked or Unchecked, so any earlier user state on
            // the box is overwritten.
            if (regTemp.bMoveUpEn == true)
            {
                chkSwipeUp.CheckState = CheckState.Checked;                
            }
            else
            {
                chkSwipeUp.CheckState = CheckState.Unchecked;
            }

            if (regTemp.bMoveDownEn == true)
            {
                chkSwipeDown.CheckState = CheckState.Checked;
            }
            else
            {
                chkSwipeDown.CheckState = CheckState.Unchecked;
            }

            if (regTemp.bMoveLeftEn == true)
            {
                chkSwipeLeft.CheckState = CheckState.Checked;
            }
            else
            {
                chkSwipeLeft.CheckState = CheckState.Unchecked;
            }

            if (regTemp.bMoveRightEn == true)
            {
                chkSwipeRight.CheckState = CheckState.Checked;
            }
            else
            {
                chkSwipeRight.CheckState = CheckState.Unchecked;
            }

            // Check function index value
            nFuncIndex = mf_CheckFuncIndex(regTemp.fMoveUpFunc);
            // The label key is "COMBO_FUNC_" plus the adjusted index. For example, fMoveUpFunc = 5
            // becomes key COMBO_FUNC_6, while 768 stays COMBO_FUNC_768.
            lbl_SwipeUp.Text = LocRM.GetString("COMBO_FUNC_" + nFuncIndex.ToString());

            nFuncIndex = mf_CheckFuncIndex(regTemp.fMoveDownFunc);
            lbl_SwipeDown.Text = LocRM.GetString("COMBO_FUNC_" + nFuncIndex.ToString());

            nFuncIndex = mf_CheckFuncIndex(regTemp.fMoveLeftFunc);
            lbl_SwipeLeft.Text = LocRM.GetString("COMBO_FUNC_" + nFuncIndex.ToString());

            nFuncIndex = mf_CheckFuncIndex(regTemp.fMoveRightFunc);
            lbl_SwipeRight.Text = LocRM.GetString("COMBO_FUNC_" + nFuncIndex.ToString());
        }

       
        /// <summary>
        /// Check and fix key 
        /// </summary>
        /// <param name="nInput"></param>
        /// <returns></returns>
        public UInt32 mf_CheckFuncIndex(UInt32 nInput)
        {  
            // 768 and 769 are returned unchanged, and every other value is shifted up by one, so 0
            // returns 1. In the default unchecked context, UInt32.MaxValue wraps to 0.
            if (nInput == 768u ||
                nInput == 769u)
            {
                return nInput;
            }
            
            else
            {
                nInput++;
            }  

            
            return nInput;
        }

        #region From function

        /// <summary>
        /// Form Cancel button function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void funcCancelClick(Object sender , EventArgs e)
        {
            // Set before saving so this last write does not turn the Apply button on.
            bNotNotifyApply = true; 
            mf_SaveAllRegistry();
            MainForm.pMain.mf_CloseHelp();
            this.Close();
        }

        /// <summary>
        /// Form Help button function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void funcHelpClick(Object sender, EventArgs e)
        {
            MainForm.pMain.mf_ShowHelp("HELP_FOUR_FINGER_SWIPE", 0);
        }

        /// <summary>
        /// Form Default button function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void funcDefaultClick(Object sender, EventArgs e)
        {
            // regTemp takes the default values so that the following mf_UpdateUI shows them. The
            // save uses Mode 2, which reads regDefault directly.
            regTemp = regDefault;
            mf_SaveAllRegistry(2);
            mf_UpdateUI();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape saves and closes like Cancel but does not set bNotNotifyApply, so this save
            // can still enable Apply. The key is passed on to the base handler even after Close.
            if (keyData.Equals(System.Windows.Forms.Keys.Escape))
            {
                mf_SaveAllRegistry();
                MainForm.pMain.mf_CloseHelp();
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Save all object function value to registry .
        /// </summary>
        /// <param name="Mode"></param>
        private void mf_SaveAllRegistry(Int32 Mode=1)
        {
            
            // Mode 1 writes regTemp and Mode 2 writes regDefault. Any other Mode writes the values
            // of this newly constructed instance.
            Struct.Table._TP_ALL_SWIPE_DATA stTemp = new Struct.Table._TP_ALL_SWIPE_DATA();                       

            if (Mode == 1)
            {
                stTemp = regTemp; 
            }
            else if (Mode == 2)
            {
                stTemp = regDefault;
            }

            // bool type used DWord 
            MainForm.pMain.Block_TreeView.reg.SaveRegValue(RegString.StringName.REG_4F_MOVE_UP_EN , stTemp.bMoveUpEn , Microsoft.Win32.RegistryValueKind.DWord , false , "SmartPad");
            MainForm.pMain.Block_TreeView.reg.SaveRegValue(RegString.StringName.REG_4F_MOVE_DOWN_EN , stTemp.bMoveDownEn , Microsoft.Win32.RegistryValueKind.DWord , false , "SmartPad");
            MainForm.pMain.Block_TreeView.reg.SaveRegValue(RegString.StringName.REG_4F_MOVE_LEFT_EN , stTemp.bMoveLeftEn , Microsoft.Win32.RegistryValueKind.DWord , false , "SmartPad");
            MainForm.pMain.Block_TreeView.reg.SaveRegValue(RegString.StringName.REG_4F_MOVE_RIGHT_EN , stTemp.bMoveRightEn , Microsoft.Win32.RegistryValueKind.DWord, true, "SmartPad");

                 
            // Runs after every save, so a check box click or Default enables Apply unless Cancel
            // has already set the flag.
            if( !bNotNotifyApply)
                MainForm.pMain.btnApply.Enabled = true;
        }

        /// <summary>
        /// Each direction handler copies only its own check box into regTemp, but the save rewrites
        /// all four enable flags.
        /// </summary>
        private void funcSwipeUpClick(Object sender, EventArgs e)
        {
            regTemp.bMoveUpEn = chkSwipeUp.Checked;
            mf_SaveAllRegistry();
        }

        private void funcSwipeDownClick(Object sender, EventArgs e)
        {
            regTemp.bMoveDownEn = chkSwipeDown.Checked;
            mf_SaveAllRegistry();
        }

        private void funcSwipeLeftClick(Object sender, EventArgs e)
        {
            regTemp.bMoveLeftEn = chkSwipeLeft.Checked;
            mf_SaveAllRegistry();
        }

        private void funcSwipeRightClick(Object sender, EventArgs e)
        {
            regTemp.bMoveRightEn = chkSwipeRight.Checked;
            mf_SaveAllRegistry();
        }
#endregion

    }
}
