/*
 * Drives MainForm as a user would, then checks the registry, the clip being played and the
 * controls. SetUp deletes the Software\Evritra tree and shows a new form, and TearDown shuts the
 * help window and disposes the form, so each test starts from the same state. Protected handlers
 * such as OnClick, ProcessCmdKey and WndProc are reached by reflection. The modal swipe page is
 * worked from an Application.Idle handler while its dialog loop runs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;
using Evritra.Component;
using Evritra.Library;
using Evritra.SetupPage;

namespace Evritra.Tests
{
    /// <summary>
    /// The program's jobs, driven through MainForm as a user drives it, with the stand-ins of
    /// stubs/ loaded. Each test starts from an empty registry.
    /// </summary>
    [TestFixture]
    public class JobTests
    {
        MainForm form;

        [SetUp]
        public void StartProgram()
        {
            // Passing false means no error is raised when the tree does not exist yet.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Evritra", false);
            form = new MainForm();
            form.Show();
        }

        [TearDown]
        public void CloseProgram()
        {
            // MainForm.dialogHelp is static, so it is shut here instead of being left for the next
            // test.
            form.mf_CloseHelp();
            form.Dispose();
        }

        // The clicks, keys and messages that Windows Forms delivers to a control.
        static object Call(object target, string method, params object[] args)
        {
            // With these flags, GetMethod also finds protected members the type inherits, such as
            // Control.OnClick. An exception inside the call reaches the test wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too, and throws IndexOutOfRangeException when no control
            // has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static void Click(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
        }

        static string Playing()
        {
            // Reads the private field that holds the clip the player is on.
            return (string)typeof(MciLib).GetField("strPlaying", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainForm.cmdMci);
        }

        [DllImport("libc")]
        static extern int dup(int fd);
        [DllImport("libc")]
        static extern int dup2(int fd, int target);

        // What the stand-ins print on stderr while act runs.
        static string StandInLines(Action act)
        {
            string path = System.IO.Path.GetTempFileName();
            // fd 2 is saved and pointed at a temp file while act runs. It is put back in finally
            // even if act throws, and the file is read only after its stream is closed.
            int saved = dup(2);
            using (System.IO.FileStream file = System.IO.File.OpenWrite(path))
            {
                dup2((int)file.SafeFileHandle.DangerousGetHandle(), 2);
                try { act(); }
                finally { dup2(saved, 2); }
            }
            return System.IO.File.ReadAllText(path);
        }

        static object Value(string name, string key = @"Software\Evritra\SmartPad")
        {
            // Returns null when the key or the value is missing. A DWord comes back as an int, so
            // tests compare it with int 0 and 1.
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key))
                return regKey == null ? null : regKey.GetValue(name);
        }

        static void Seed(string key, string name, int value)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key))
                regKey.SetValue(name, value, RegistryValueKind.DWord);
        }

        BaseNodeCheckItem Row(string name)
        {
            return (BaseNodeCheckItem)form.Block_TreeView.Controls[name];
        }

        bool Key(Keys key)
        {
            // An empty Message is enough. The result is true when the form handled the key.
            return (bool)Call(form, "ProcessCmdKey", new Message(), key);
        }

        void Notify(int result)
        {
            // The notify code goes in wParam, for example MCI_NOTIFY_SUCCESSFUL or 4.
            Call(form, "WndProc", Message.Create(form.Handle, MciLib.WM_MCINOTIFY, (IntPtr)result, IntPtr.Zero));
        }

        // Runs act on the swipe page that the FOUR_FINGER_SWIPE setup icon opens; act must close it.
        bool WithSwipePage(Action<Swipe4F> act)
        {
            bool opened = false;
            EventHandler onIdle = null;
            // ShowDialog runs its own message loop, so test code can only run from inside it. The
            // handler unhooks itself first so act runs once, on the one open Swipe4F.
            onIdle = delegate
            {
                Application.Idle -= onIdle;
                opened = true;
                act(Application.OpenForms.OfType<Swipe4F>().Single());
            };
            Application.Idle += onIdle;
            Click(Row("FOUR_FINGER_SWIPE").picSetup);
            // Unhooked again for the case where no page opened and the handler never ran, which
            // leaves opened false.
            Application.Idle -= onIdle;
            return opened;
        }

        [Test]
        public void StartLabelsButtonsDisablesApplyAndReadsThePadSize()
        {
            // The form is rebuilt while these are set, and they are cleared at once so later tests
            // don't see them. The test expects the pad size to be taken during construction.
            Environment.SetEnvironmentVariable("KTP_MAX_X", "2345");
            Environment.SetEnvironmentVariable("KTP_MAX_Y", "1357");
            form.Dispose();
            form = new MainForm();
            Environment.SetEnvironmentVariable("KTP_MAX_X", null);
            Environment.SetEnvironmentVariable("KTP_MAX_Y", null);

            Assert.AreEqual(new[] { "OK", "Cancel", "Apply", "Default" },
                            new[] { "btnOK", "btnCancel", "btnApply", "btnDefault" }.Select(n => form.Controls[n].Text).ToArray());
            Assert.IsFalse(form.btnApply.Enabled);
            Assert.AreEqual(2345, form.nXmax);
            Assert.AreEqual(1357, form.nYmax);
        }

        [Test]
        public void RowClickPlaysItsFirstClipAndTakesTheKeyboard()
        {
            // Cleared first so the assert below shows that the click set it.
            form.bTreeViewFocus = false;
            Click(Row("DND").lblItem);

            Assert.AreEqual("DnD03.avi", Playing());
            Assert.IsTrue(MainForm.cmdMci.IsOneFile);
            Assert.IsTrue(form.bTreeViewFocus);
        }

        [Test]
        public void CheckBoxWritesItsValueAndEnablesApply()
        {
            // An empty registry reads as 1, so TAPPING starts checked, and one click turns it off
            // and writes 0.
            Click(Row("TAPPING").chkItem);

            Assert.AreEqual(0, Value("REG_TAPPING_EN"));
            Assert.IsFalse(Row("TAPPING").bCheckStatus);
            Assert.IsTrue(form.btnApply.Enabled);
        }

        [Test]
        public void ArrowsAndSpaceWorkOnlyWhileTheListHasTheKeyboard()
        {
            // TAPPING is row 1. Down selects DND (2), two Ups reach BUTTON (0), and Space turns
            // BUTTON off as a click on its box would.
            Click(Row("TAPPING"));
            Assert.IsTrue(Key(Keys.Down));
            Assert.AreEqual("DnD03.avi", Playing());
            Key(Keys.Up);
            Key(Keys.Up);
            Assert.AreEqual("Button_SmartPad.avi", Playing());
            Key(Keys.Space);
            Assert.AreEqual(0, Value("REG_BUTTON_EN"));
            Assert.IsFalse(Row("BUTTON").chkItem.Checked);

            // A click on the form itself takes the keyboard from the list. Down is then not
            // handled and the clip stays.
            Click(form);
            Assert.IsFalse(Key(Keys.Down));
            Assert.AreEqual("Button_SmartPad.avi", Playing());
        }


        [Test]
        public void IconsShowHelpTipsAndSwapImagesOnCheckedRowsOnly()
        {
            // FOUR_FINGER_SWIPE starts checked, so hovering its setup icon swaps the image. ZOOM
            // is unchecked below, and after that its image stays.
            BaseNodeCheckItem row = Row("FOUR_FINGER_SWIPE");
            System.Drawing.Image normal = row.picSetup.Image;
            Call(row.picSetup, "OnMouseEnter", EventArgs.Empty);
            Assert.AreEqual("Four-finger swipe\n◆ Swipe up\n◆ Swipe down\n◆ Swipe left\n◆ Swipe right\n",
                            row.tipItem.GetToolTip(row.picSetup));
            Assert.AreNotSame(normal, row.picSetup.Image);
            Call(row.picHelp, "OnMouseEnter", EventArgs.Empty);
            Assert.AreEqual("Help\n", row.tipItem.GetToolTip(row.picHelp));

            Click(Row("ZOOM").chkItem);
            normal = Row("ZOOM").picSetup.Image;
            Call(Row("ZOOM").picSetup, "OnMouseEnter", EventArgs.Empty);
            Assert.AreSame(normal, Row("ZOOM").picSetup.Image);
        }

        [Test]
        public void SwipePageShowsStoredDirectionsAndWritesAClickedOne()
        {
            // Seeded before the page opens, since the page reads the registry when its icon is
            // clicked.
            Seed(@"Software\Evritra\SmartPad", "REG_4F_MOVE_DOWN_EN", 0);
            bool downChecked = true;
            string upAction = null;

            Assert.IsTrue(WithSwipePage(page =>
            {
                downChecked = Find<CheckBox>(page, "chkSwipeDown").Checked;
                upAction = Find<Label>(page, "lbl_SwipeUp").Text;
                Click(Find<CheckBox>(page, "chkSwipeLeft"));
                // Escape closes the page. The Left change was already written by the click,
                // without Apply.
                Call(page, "ProcessCmdKey", new Message(), Keys.Escape);
            }));

            Assert.IsFalse(downChecked);
            // Up has no stored action, so the built-in 768 applies and shows as Show desktop.
            Assert.AreEqual("Show desktop", upAction);
            // Up and Right keep their default 1, Down keeps the seeded 0, and Left was just turned
            // off.
            Assert.AreEqual(new object[] { 1, 0, 0, 1 },
                            new[] { "UP", "DOWN", "LEFT", "RIGHT" }.Select(d => Value("REG_4F_MOVE_" + d + "_EN")).ToArray());
            Assert.IsTrue(form.btnApply.Enabled);
        }

        [Test]
        public void SwipePageOpensOnlyFromACheckedRow()
        {
            // Unchecking the row first makes the setup click return early, so act never runs.
            Click(Row("FOUR_FINGER_SWIPE").chkItem);
            Assert.IsFalse(WithSwipePage(page => page.Close()));
        }

        [Test]
        public void SwipePageDefaultRestoresTheDefaultKeysDirections()
        {
            Seed(@"Software\Evritra\SmartPad", "REG_4F_MOVE_LEFT_EN", 0);
            // The user key has Left off and the default key has Up off. Default takes each
            // direction from the default key, or else its built-in 1, and writes it to the user
            // key.
            Seed(@"Software\Evritra\Current_Default\SmartPad", "REG_4F_MOVE_UP_EN", 0);
            bool leftChecked = false, upChecked = true;

            WithSwipePage(page =>
            {
                Find<Button>(page, "btnDefault").PerformClick();
                leftChecked = Find<CheckBox>(page, "chkSwipeLeft").Checked;
                upChecked = Find<CheckBox>(page, "chkSwipeUp").Checked;
                page.Close();
            });

            Assert.IsTrue(leftChecked);
            Assert.IsFalse(upChecked);
            Assert.AreEqual(1, Value("REG_4F_MOVE_LEFT_EN"));
            Assert.AreEqual(0, Value("REG_4F_MOVE_UP_EN"));
        }

        [Test]
        public void SwipePageHelpOpensTheHelpWindowAndCloseShutsBothWithoutApply()
        {
            string helpText = null;

            WithSwipePage(page =>
            {
                Find<Button>(page, "btnHelp").PerformClick();
                // Controls[0] is the help window's only control, its text box. null is kept when
                // the window is hidden.
                helpText = MainForm.dialogHelp.Visible ? MainForm.dialogHelp.Controls[0].Text : null;
                Find<Button>(page, "btnCancel").PerformClick();
            });

            StringAssert.StartsWith("Four-finger swipe\n", helpText);
            Assert.IsTrue(MainForm.dialogHelp.IsDisposed);
            Assert.AreEqual(1, Value("REG_4F_MOVE_UP_EN"));
            Assert.IsFalse(form.btnApply.Enabled);
        }

        [Test]
        public void HelpWindowIsMadeAgainAfterItWasClosed()
        {
            // A second argument of 1 leaves the window hidden, and without it the window shows.
            form.mf_ShowHelp("TAPPING", 1);
            Assert.IsFalse(MainForm.dialogHelp.Visible);
            form.mf_ShowHelp("TAPPING");
            Help.Help first = MainForm.dialogHelp;
            Assert.IsTrue(first.Visible);
            form.mf_CloseHelp();

            // The closed window was disposed, so asking again builds a new one with the localized
            // title and the Zoom text.
            form.mf_ShowHelp("ZOOM");
            Assert.IsTrue(first.IsDisposed);
            Assert.IsTrue(MainForm.dialogHelp.Visible);
            Assert.AreEqual("Help", MainForm.dialogHelp.Text);
            Assert.AreEqual("Zoom", MainForm.dialogHelp.Controls[0].Text);
        }

        [Test]
        public void ApplyKeepsAChangeThatCancelUndoes()
        {
            // Apply keeps TAPPING's 0 and disables itself. Cancel then puts ZOOM back to 1 while
            // TAPPING stays 0, and hides the form.
            Click(Row("TAPPING").chkItem);
            form.btnApply.PerformClick();
            Assert.IsFalse(form.btnApply.Enabled);
            Click(Row("ZOOM").chkItem);
            Find<Button>(form, "btnCancel").PerformClick();

            Assert.AreEqual(0, Value("REG_TAPPING_EN"));
            Assert.AreEqual(1, Value("REG_ZOOM_EN"));
            Assert.IsFalse(form.Visible);
        }

        [Test]
        public void OkAppliesAndKeepsTheChange()
        {
            Click(Row("TAPPING").chkItem);
            Find<Button>(form, "btnOK").PerformClick();

            Assert.AreEqual(0, Value("REG_TAPPING_EN"));
            Assert.IsFalse(form.Visible);
        }

        [Test]
        public void ClosingTheWindowUndoesAChangeThatWasNotApplied()
        {
            Click(Row("TAPPING").chkItem);
            // Closing without Apply undoes the write that the click made at once.
            form.Close();

            Assert.AreEqual(1, Value("REG_TAPPING_EN"));
        }

        [Test]
        public void DefaultTakesTheDefaultKeyElseTheBuiltInValues()
        {
            // TAPPING has no value in the default key, so Default gives it the built-in 1. ZOOM
            // gets the seeded 0, and the check boxes follow.
            Seed(@"Software\Evritra\Current_Default\SmartPad", "REG_ZOOM_EN", 0);
            Click(Row("TAPPING").chkItem);
            Find<Button>(form, "btnDefault").PerformClick();

            Assert.AreEqual(1, Value("REG_TAPPING_EN"));
            Assert.AreEqual(0, Value("REG_ZOOM_EN"));
            Assert.IsTrue(Row("TAPPING").chkItem.Checked);
            Assert.IsFalse(Row("ZOOM").chkItem.Checked);
        }

        [Test]
        public void MultiClipListMovesOnAtASuccessfulNotifyAndWraps()
        {
            Click(Row("FOUR_FINGER_SWIPE"));
            Assert.AreEqual("Swipe_4F_Up_Desktop.avi", Playing());
            Assert.IsFalse(MainForm.cmdMci.IsOneFile);

            // Any other notify code, here 4, keeps the current clip. Each success moves on, and
            // after the second of the two clips seen here the list starts over.
            Notify(4);
            Assert.AreEqual("Swipe_4F_Up_Desktop.avi", Playing());
            Notify(MciLib.MCI_NOTIFY_SUCCESSFUL);
            Assert.AreEqual("Swipe_4F_Down_SwitchWnd.avi", Playing());
            Notify(MciLib.MCI_NOTIFY_SUCCESSFUL);
            Assert.AreEqual("Swipe_4F_Up_Desktop.avi", Playing());
        }

        [Test]
        public void ButtonClipFollowsTheDisplayButtonSetting()
        {
            Click(Row("BUTTON"));
            Assert.AreEqual("Button_SmartPad.avi", Playing());

            // REG_DISPLAY_BUTTON is read when RegCtrl is built, so the form is rebuilt after
            // seeding it.
            Seed(@"Software\Evritra\SmartPad", "REG_DISPLAY_BUTTON", 0);
            form.Dispose();
            form = new MainForm();
            Click(Row("BUTTON"));
            Assert.AreEqual("Button_ClickPad.avi", Playing());

            // Changing the value in memory is enough for the next click, and stderr then shows the
            // Button_SmartPad.avi alias.
            form.Block_TreeView.reg.TpDisplay.page0.bButton = true;
            StringAssert.Contains("alias Button_SmartPad.avi", StandInLines(() => Click(Row("BUTTON"))));
        }

        [Test]
        public void AnyOtherNamePlaysAsGivenOverTheStillPicture()
        {
            form.PlayVideo("Intro.avi", 1);

            Assert.AreEqual("Intro.avi", Playing());
            Assert.IsNotNull(form.Controls["panel1"].BackgroundImage);
        }

        [Test]
        public void TabCyclesTheButtonsAndSkipsADisabledApply()
        {
            // With Apply disabled the order is 1, 2, 0, so the skipped index 3 is Apply. Once
            // ZOOM's click enables it, the order is 1, 2, 3, 0, and index 0 is btnDefault.
            var order = new System.Collections.Generic.List<int>();
            for (int i = 0; i < 3; i++)
            {
                Key(Keys.Tab);
                order.Add(form.nTabIndex);
            }
            Click(Row("ZOOM").chkItem);
            for (int i = 0; i < 4; i++)
            {
                Key(Keys.Tab);
                order.Add(form.nTabIndex);
            }

            Assert.AreEqual(new[] { 1, 2, 0, 1, 2, 3, 0 }, order.ToArray());
            Assert.IsTrue(form.Controls["btnDefault"].Focused);
        }
    }
}
