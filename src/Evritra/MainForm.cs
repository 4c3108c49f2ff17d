/*
 * Runs a settings dialog that holds a tree of options, four buttons and a panel where demo video
 * clips play through one static player. The constructor loads localized button text via
 * Common.mf_ParserLangFile, then starts the ten-clip rotation and stores itself in pMain.
 * PlayVideo copies a per-feature clip list into the shared PlayList, opens each clip once behind a
 * flag, and plays one clip. WndProc then cycles through PlayList each time the player reports a
 * clip finished. The buttons and the FormClosed handler apply or save the settings held in
 * Block_TreeView.reg. ProcessCmdKey routes arrow and space keys to the tree and runs its own Tab
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Resources;
using Evritra.Properties;
using Evritra.Library;
using Evritra.Component;
using Evritra.Help;

namespace Evritra
{
    public class MainForm : Form
    {
        #region public enum RegType
        //指定是否為現值或是預設值的查詢
        public enum RegType
        {
            /// <summary>
            /// These values are cast to int for SaveRegistry; every call here passes Current_User.
            /// </summary>
            Current_User = 0,
            Current_Temp = 1,
            Current_Default = 2
        }
		#endregion

        #region 共用常數或是變數
        /// <summary>
        /// The player is static and shared by all instances, while the flags that record which
        /// clips are already opened are per-instance fields.
        /// </summary>
        public static MciLib cmdMci = new MciLib();
        /// <summary>
        /// mf_ShowHelp replaces this with a new dialog once mf_CloseHelp or the user has disposed
        /// it.
        /// </summary>
        public static Help.Help dialogHelp = new Help.Help();
        #endregion

        #region 共用變數

     
        public Common common = new Common();        //宣告object of Common class

        /// <summary>
        /// Clicks on the form or on the video panel clear this flag; once it is false,
        /// ProcessCmdKey stops sending arrow and space keys to the tree.
        /// </summary>
        public bool bTreeViewFocus = true;      //目前控制項用鍵盤來操作的話,判斷是否要用鍵盤設定此侷控制項    
   
        /// <summary>
        /// The constructor calls mf_InitDispatch and then mf_GetMaxXY on this object, in that
        /// order.
        /// </summary>
        public DevIoCtrl pControl = new DevIoCtrl();    //宣告object==>device io
		#endregion

        #region 公用變數
        private IContainer components;
        private ImageList imageList1;
        public ulong nXmax;               //機器最大寬
        public ulong nYmax;               //機器最大高
        private Panel panel1;
        public Button btnApply;
        private Button btnCancel;
        private Button btnOK;
        private Button btnDefault;
        public TreeViewList Block_TreeView;
        #endregion

		#region 私用變數
        /// <summary>
        /// This is the modulus WndProc uses to wrap FileIndex, so it must stay at least 1. Only the
        /// MULTI_FINGER, THREE_FINGER_SWIPE and FOUR_FINGER_SWIPE cases change it, to 10, 3 or 2.
        /// </summary>
        int FileNumber = 1;
        /// <summary>
        /// Each flag array has one entry per clip in its matching list and is indexed by
        /// PlayVideo's ModeIndex.
        /// </summary>
        bool[] Is_DnD_FileOpened = new bool[3];
        bool[] Is_Scroll_1F_FileOpened = new bool[3];
        bool[] Is_Tap_2F_FileOpened = new bool[2];
        bool[] Is_Scroll_2F_FileOpened = new bool[3];

        /// <summary>
        /// Each case fills the working list with CopyTo, which overwrites only the leading slots.
        /// Copying the three swipe names, for example, leaves slots 3 to 9 holding whatever was
        /// copied earlier.
        /// </summary>
        string[] PlayList = new string[10] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
                                             string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
        /// <summary>
        /// These ten names are the two-finger scroll, zoom, rotation, three-finger swipe and
        /// four-finger swipe clips in order, and they fill all ten PlayList slots.
        /// </summary>
        string[] PlayList_Multi = new string[10] { "Scroll_No_FreeScroll.avi", "Scroll_Auto.avi", "Scroll_Inertial.avi",
                                                   "Zooming.avi", "Rotation_Twist.avi", "Swipe_3F_LR_PageupDown.avi",
                                                   "Swipe_3F_Up_Computer.avi", "Swipe_3F_Down_SwitchWnd.avi",
                                                   "Swipe_4F_Up_Desktop.avi", "Swipe_4F_Down_SwitchWnd.avi"};
        /// <summary>
        /// The single-clip lists carry an empty second entry; their cases read only index 0.
        /// </summary>
        string[] PlayList_Tap_1F = new string[2] { "Tapping_1F.avi", string.Empty };
        string[] PlayList_DnD = new string[3] { "DnD03.avi", "DnD02.avi", "DnD01.avi" };
        string[] PlayList_Scroll_1F = new string[3] { "Edge_Scroll.avi", "Edge_Auto.avi", "Edge_Inertial.avi" };
        string[] PlayList_Tap_2F = new string[2] { "Tapping_2F_Popup.avi", "Tapping_2F_Middle_Button.avi" };
        string[] PlayList_Scroll_2F = new string[3] { "Scroll_No_FreeScroll.avi", "Scroll_Auto.avi", "Scroll_Inertial.avi" };
        string[] PlayList_Zoom = new string[2] { "Zooming.avi", string.Empty };
        string[] PlayList_Rotation = new string[2] { "Rotation_Twist.avi", string.Empty };
        string[] PlayList_Button_Smartpad = new string[2] { "Button_SmartPad.avi", string.Empty };
        string[] PlayList_Button_Clickpad = new string[2] { "Button_ClickPad.avi", string.Empty };
        string[] PlayList_Inertial = new string[2] { "CursorMove_Inertia.avi", string.Empty };
        string[] PlayList_Press_3F = new string[2] { "Press_3F.avi", string.Empty };
        string[] PlayList_Swipe_3F = new string[3] { "Swipe_3F_LR_PageupDown.avi", "Swipe_3F_Up_Computer.avi", "Swipe_3F_Down_SwitchWnd.avi" };
        string[] PlayList_Swipe_4F = new string[2] { "Swipe_4F_Up_Desktop.avi", "Swipe_4F_Down_SwitchWnd.avi" };
        /// <summary>
        /// This is the PlayList position of the clip in the current rotation; WndProc advances it
        /// and the multi-clip cases reset it to 0.
        /// </summary>
        int FileIndex = 0;
        bool Is_Tap_1F_FileOpened = false;
        bool Is_Zoom_FileOpened = false;
        bool Is_Rotation_FileOpened = false;
        bool[] Is_Button_FileOpened = new bool[2];
        bool Is_Inertial_FileOpened = false;
        bool Is_Press_3F_FileOpened = false;
        bool Is_Swipe_3F_FileOpened = false;
        bool Is_Swipe_4F_FileOpened = false;
        bool Is_Multi_FileOpened = false;
        #endregion

        #region 共用的 靜態Variables and methods
        /// <summary>
        /// The constructor assigns this, so it stays null until the first MainForm is built.
        /// </summary>
        public static ResourceManager LocRM = null;

        /// <summary>
        /// PlayVideo's BUTTON case and mf_ShowHelp read this, so they need a constructed form. The
        /// constructor's own InitVideo call runs before this is assigned, but it uses only
        /// MULTI_FINGER, which does not touch it.
        /// </summary>
        public static MainForm pMain = null;        // Main Form
        public int nRealTouchX = -1;    //真實觸控的x座標
        public int nRealTouchY = -1;    //真實觸控的y座標

        /// <summary>
        /// This cycles through 0 to 3 for the OK, Cancel, Apply and Default buttons in
        /// ProcessCmdKey.
        /// </summary>
        public int nTabIndex = 0;
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.Block_TreeView = new Evritra.Component.TreeViewList();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Select_Drop.png");
            this.imageList1.Images.SetKeyName(1, "UnSelect_Drop.png");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Name = "panel1";
            this.panel1.Click += new System.EventHandler(this.funcMovieClick);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.funcApplyClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.funcClickCancel);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.funcOKClick);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.funcDefaultClick);
            // 
            // Block_TreeView
            // 
            resources.ApplyResources(this.Block_TreeView, "Block_TreeView");
            this.Block_TreeView.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Block_TreeView.BackColor = System.Drawing.Color.Transparent;
            this.Block_TreeView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Block_TreeView.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Block_TreeView.Name = "Block_TreeView";
            this.Block_TreeView.TabStop = false;
            // 
            // MainForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.Block_TreeView);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.funcFormClosed);
            this.Click += new System.EventHandler(this.funcClick);
            this.ResumeLayout(false);

        }
        #endregion

        #region Public method

        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // Only completion notices with the successful status advance the playlist; every
            // message, handled or not, still reaches base.WndProc.
            if (m.Msg == MciLib.WM_MCINOTIFY)
            {
                if (m.WParam.ToInt32() == MciLib.MCI_NOTIFY_SUCCESSFUL)
                {
                    // With FileNumber 3 and FileIndex 2, the next index is (2 + 1) % 3 = 0, so a
                    // three-clip rotation loops. With FileNumber 1, the index stays at 0 and the
                    // same clip replays.
                    FileIndex = (FileIndex + 1) % FileNumber;

                    cmdMci.Play(PlayList[FileIndex], this);
                }
            }

            base.WndProc(ref m);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            // This must run first because the lines below set text and images on the controls it
            // creates.
            InitializeComponent();

            // A French UI culture, for example, loads "Evritra.Language.Lang_French". If no
            // matching resource set exists in the assembly, the GetString calls below throw
            // MissingManifestResourceException.
            LocRM = new ResourceManager(common.mf_ParserLangFile(), typeof(MainForm).Assembly);

            this.btnApply.Text = LocRM.GetString("LABEL_GENERAL_APPLY");
            this.btnCancel.Text = LocRM.GetString("LABEL_GENERAL_CANCEL");
            this.btnDefault.Text = LocRM.GetString("LABEL_GENERAL_DEFAULT");
            this.btnOK.Text = LocRM.GetString("LABEL_GENERAL_OK");

            // Apply starts disabled, and funcApplyClick disables it again after applying;
            // ProcessCmdKey skips it in the Tab order while it is disabled.
            this.btnApply.Enabled = false;

            // The InitVideo call below clears this image at the start of PlayVideo; only
            // PlayVideo's default case sets it back.
            panel1.BackgroundImage = Resources.statick_animation_resize;

            InitVideo();

            MainForm.pMain = this;

            pControl.mf_InitDispatch();
            pControl.mf_GetMaxXY();
        }

        /// <summary>
        /// Opens, plays and stops the click-pad clip, then starts the ten-clip rotation. The
        /// Is_Button_FileOpened flags are left unset, so the BUTTON case still opens that clip
        /// itself.
        /// </summary>
        private void InitVideo()
        {
            MainForm.cmdMci.Open("Button_ClickPad.avi", this);
            MainForm.cmdMci.Play("Button_ClickPad.avi", this);
            MainForm.cmdMci.Stop("Button_ClickPad.avi");

            // Mode 1 gives ModeIndex 0, so this opens all ten clips once and plays the first one.
            PlayVideo("MULTI_FINGER", 1);
        }

        /// <summary>
        /// chkName selects a clip list. mode picks the variant in the DND, EDGE_SCROLL,
        /// functionItem_Tapping_2F and TWO_FINGER_SCROLLING lists and the starting clip for
        /// MULTI_FINGER; the other cases ignore it. Any unmatched name falls to the default case
        /// and is handed to the player as a clip name.
        /// </summary>
        public void PlayVideo(string chkName, uint mode)
        {
            // mode is one-based; ModeIndex is unsigned, so a mode of 0 wraps to uint.MaxValue and
            // indexing with it throws. funcPlayVedio passes 1, the first clip of each list.
            uint ModeIndex = mode - 1;
            // The panel background is cleared for every case; only the default case restores it.
            this.panel1.BackgroundImage = null;
            switch (chkName)
            {
                case "MULTI_FINGER":
                    // Each rotation case sets FileNumber, resets FileIndex to 0 and sets IsOneFile
                    // to false, and WndProc then steps through the list. Every single-clip case
                    // sets IsOneFile to true and leaves FileNumber and FileIndex alone.
                    PlayList_Multi.CopyTo(PlayList, 0);
                    FileNumber = PlayList_Multi.Length;
                    FileIndex = 0;
                    // The opened flags are set once and never cleared, so each clip is opened at
                    // most once per form instance.
                    if (Is_Multi_FileOpened == false)
                    {
                        int Index = 0;
                        while (Index < FileNumber)
                        {
                            cmdMci.Open(PlayList[Index], this);

                            Index++;
                        }
                        Is_Multi_FileOpened = true;
                    }
                    cmdMci.IsOneFile = false;
                    cmdMci.Play(PlayList[ModeIndex], this);
                    break;
                case "BUTTON":

                    // Which button clip is copied depends on the bButton setting; each clip has
                    // its own opened flag (0 smart pad, 1 click pad).
                    if (pMain.Block_TreeView.reg.TpDisplay.page0.bButton == true)
                    {
                        PlayList_Button_Smartpad.CopyTo(PlayList, 0);
                        if (Is_Button_FileOpened[0] == false)
                        {
                            cmdMci.Open(PlayList[0], this);

                            Is_Button_FileOpened[0] = true;
                        }
                        cmdMci.IsOneFile = true;
                        cmdMci.Play(PlayList[0], this);
                    }
                    else
                    {
                        PlayList_Button_Clickpad.CopyTo(PlayList, 0);
                        if (Is_Button_FileOpened[1] == false)
                        {
                            cmdMci.Open(PlayList[0], this);

                            Is_Button_FileOpened[1] = true;
                        }
                        cmdMci.IsOneFile = true;
                        cmdMci.Play(PlayList[0], this);
                    }
                    break;
                case "TAPPING":
                    PlayList_Tap_1F.CopyTo(PlayList, 0);
                    if (Is_Tap_1F_FileOpened == false)
                    {
                        cmdMci.Open(PlayList[0], this);
                        Is_Tap_1F_FileOpened = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[0], this);
                    break;
                case "DND":
                    PlayList_DnD.CopyTo(PlayList, 0);
                    // ModeIndex must be 0 to 2 here; mode 2 gives index 1 and plays "DnD02.avi",
                    // while mode 4 throws IndexOutOfRangeException.
                    if (Is_DnD_FileOpened[ModeIndex] == false)
                    {
                        cmdMci.Open(PlayList[ModeIndex], this);
                        Is_DnD_FileOpened[ModeIndex] = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[ModeIndex], this);
                    break;
                case "EDGE_SCROLL":
                    PlayList_Scroll_1F.CopyTo(PlayList, 0);
                    if (Is_Scroll_1F_FileOpened[ModeIndex] == false)
                    {
                        cmdMci.Open(PlayList[ModeIndex], this);
                        Is_Scroll_1F_FileOpened[ModeIndex] = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[ModeIndex], this);
                    break;
                // Only modes 1 and 2 are valid here, because both the list and its flag array have
                // two entries.
                case "functionItem_Tapping_2F":
                    PlayList_Tap_2F.CopyTo(PlayList, 0);
                    if (Is_Tap_2F_FileOpened[ModeIndex] == false)
                    {
                        cmdMci.Open(PlayList[ModeIndex], this);
                        Is_Tap_2F_FileOpened[ModeIndex] = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[ModeIndex], this);
                    break;
                case "TWO_FINGER_SCROLLING":
                    PlayList_Scroll_2F.CopyTo(PlayList, 0);
                    if (Is_Scroll_2F_FileOpened[ModeIndex] == false)
                    {
                        cmdMci.Open(PlayList[ModeIndex], this);
                        Is_Scroll_2F_FileOpened[ModeIndex] = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[ModeIndex], this);
                    break;
                case "ZOOM":
                    PlayList_Zoom.CopyTo(PlayList, 0);
                    if (Is_Zoom_FileOpened == false)
                    {
                        cmdMci.Open(PlayList[0], this);
                        Is_Zoom_FileOpened = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[0], this);
                    break;
                case "INERTIAL":
                    PlayList_Inertial.CopyTo(PlayList, 0);
                    if (Is_Inertial_FileOpened == false)
                    {
                        cmdMci.Open(PlayList[0], this);
                        Is_Inertial_FileOpened = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[0], this);
                    break;
                // This case uses the same clip and the same flag as INERTIAL, so opening the clip
                // for one counts for the other.
                case "ADDITIONAL":
                    PlayList_Inertial.CopyTo(PlayList, 0);
                    if (Is_Inertial_FileOpened == false)
                    {
                        cmdMci.Open(PlayList[0], this);
                        Is_Inertial_FileOpened = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[0], this);
                    break;
                case "ROTATION":
                    PlayList_Rotation.CopyTo(PlayList, 0);
                    if (Is_Rotation_FileOpened == false)
                    {
                        cmdMci.Open(PlayList[0], this);
                        Is_Rotation_FileOpened = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[0], this);
                    break;
                case "THREE_FINGER_PRESS":
                    PlayList_Press_3F.CopyTo(PlayList, 0);
                    if (Is_Press_3F_FileOpened == false)
                    {
                        cmdMci.Open(PlayList[0], this);
                        Is_Press_3F_FileOpened = true;
                    }
                    cmdMci.IsOneFile = true;
                    cmdMci.Play(PlayList[0], this);
                    break;
                case "THREE_FINGER_SWIPE":
                    // Playback always starts at index 0, whatever mode was passed.
                    FileNumber = PlayList_Swipe_3F.Length;
                    FileIndex = 0;
                    PlayList_Swipe_3F.CopyTo(PlayList, 0);
                    if (Is_Swipe_3F_FileOpened == false)
                    {
                        int Index = 0;
                        while (Index < FileNumber)
                        {
                            cmdMci.Open(PlayList[Index], this);

                            Index++;
                        }
                        Is_Swipe_3F_FileOpened = true;
                    }
                    cmdMci.IsOneFile = false;
                    cmdMci.Play(PlayList[FileIndex], this);
                    break;
                case "FOUR_FINGER_SWIPE":
                    FileNumber = PlayList_Swipe_4F.Length;
                    FileIndex = 0;
                    PlayList_Swipe_4F.CopyTo(PlayList, 0);
                    if (Is_Swipe_4F_FileOpened == false)
                    {
                        int Index = 0;
                        while (Index < FileNumber)
                        {
                            cmdMci.Open(PlayList[Index], this);

                            Index++;
                        }
                        Is_Swipe_4F_FileOpened = true;
                    }
                    cmdMci.IsOneFile = false;
                    cmdMci.Play(PlayList[FileIndex], this);
                    break;
                // Here chkName is passed to the player as-is, without an Open call, and PlayList,
                // FileNumber and FileIndex keep their previous values.
                default: //OUTPUT FOR REAL
                    cmdMci.Play(chkName, this);
                    panel1.BackgroundImage = Resources.statick_animation_resize;
                    break;
            }
        }
        #endregion

        #region Private method
        //取消時會把reg資料存回預設檔(使用重新打開後即可恢復未設定前之配制)
        private void funcClickCancel(object sender, EventArgs e)
        {
            // Close raises FormClosed, whose handler saves again; ApplyRegistry is not called on
            // this path.
            Block_TreeView.reg.SaveRegistry((int)RegType.Current_User);
            this.Close();
        }
     
        private void funcDefaultClick(object sender, EventArgs e)
        {
            // Resetting before saving means the defaults are what gets stored, and the checkbox
            // refresh afterwards shows them in the tree.
            Block_TreeView.reg.ResetAllToDefault();
            Block_TreeView.reg.SaveRegistry((int)RegType.Current_User);

            Block_TreeView.UpdateTreeViewCheckBox();
        }

        private void funcApplyClick(object sender, EventArgs e)
        {
            // Apply applies the settings without saving; saving happens on OK, Cancel, Default or
            // when the form closes.
            Block_TreeView.reg.ApplyRegistry();
            this.btnApply.Enabled = false;
        }

        private void funcOKClick(object sender, EventArgs e)
        {
            // Applying comes before saving, and closing then triggers a second save in
            // funcFormClosed.
            Block_TreeView.reg.ApplyRegistry();

            Block_TreeView.reg.SaveRegistry((int)RegType.Current_User);
            
            this.Close();
        }

        public void funcPlayVedio(string name)
        {
            // Mode 1 always selects the first clip of a multi-variant list.
            PlayVideo(name, 1);
        }
        #endregion

        #region
        public void mf_ShowHelp(string strName, int nMode = 0)
        {
             // The dialog is recreated after a dispose, whether from mf_CloseHelp or from the user
             // closing it, so the mf_ShowContent call that follows always has a live dialog.
             if(dialogHelp.IsDisposed)
                 dialogHelp = new Help.Help();
             dialogHelp.mf_ShowContent(strName);

             // Content is updated on every call, but the dialog is shown only when it is hidden
             // and nMode is 0. It opens modeless, owned by the main form's owner.
             if (!dialogHelp.Visible && nMode == 0)
                 dialogHelp.Show(pMain.Owner);
                        
        }

        public void mf_CloseHelp()
        {
            // The dialog is disposed only while visible, and the next mf_ShowHelp call builds a
            // new one.
            if (dialogHelp.Visible)
                dialogHelp.Dispose();      
        }
        #endregion

        #region 共用的function

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData includes modifier flags, so Shift+Tab or Ctrl+Up does not equal these values
            // and passes to the base handler.
            if (keyData.Equals(Keys.Space) || keyData.Equals(Keys.Up) || keyData.Equals(Keys.Down) || keyData.Equals(Keys.Left) || keyData.Equals(Keys.Right))
            {
                if (bTreeViewFocus)
                {
                    this.Block_TreeView.mf_UpdateTreeViewbyKeyboard(keyData);
                    return true;
                }
            }
            else if (keyData.Equals(Keys.Tab))
            {
                // Starting from 0, Tab focuses OK and moves the index to 1. At index 2 with Apply
                // disabled, Default gets focus and the index is set to 3, then incremented to 4
                // and wrapped to 0, so the next Tab returns to OK.
                switch (this.nTabIndex)
                {
                    case 0:
                        {
                            this.btnOK.Focus();
                            break;
                        }

                    case 1:
                        {
                            this.btnCancel.Focus();
                            break;
                        }

                    case 2:
                        {
                            if (this.btnApply.Enabled)
                            {
                                this.btnApply.Focus();
                            }
                            else
                            {
                                this.btnDefault.Focus();
                                this.nTabIndex = 3;
                            }
                            break;
                        }
                    case 3:
                        {
                            this.btnDefault.Focus();
                            break;
                        }
                }

                this.nTabIndex++;
                if (this.nTabIndex == 4)
                {
                    this.nTabIndex = 0;
                }

                // Returning true consumes Tab, so the form's own Tab navigation never runs.
                return true;
            }


            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        private void funcClick(object sender, System.EventArgs e)
        {

            //一離開tree view.則鍵盤就不控制tree view
            this.bTreeViewFocus = false;
        }

        private void funcMovieClick(object sender, System.EventArgs e)
        {
            //一離開tree view.則鍵盤就不控制tree view
            this.bTreeViewFocus = false;
        }

        #region FormClosed要執行的項目
        private void funcFormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on every close, including the window's close box, so the settings are
            // saved even when neither OK nor Cancel was pressed.
            Block_TreeView.reg.SaveRegistry((int)RegType.Current_User);
            
        }
        #endregion

    }
}
