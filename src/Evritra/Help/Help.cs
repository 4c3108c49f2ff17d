/*
 * Loads, once, the string table named by Common.mf_ParserLangFile from MainForm's assembly and
 * titles the window from it. mf_ShowContent then replaces the text with the string for any key it
 * is given.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Evritra.Library;

namespace Evritra.Help
{
    /// <summary>
    /// Help window: one localized help text, read-only.
    /// </summary>
    public class Help : Form
    {
        private TextBox txtContent;

        public Common common = new Common();
        public ResourceManager LocRM;

        public Help()
        {
            InitializeComponent();

            LocRM = new ResourceManager(common.mf_ParserLangFile(), typeof(MainForm).Assembly);
            this.Text = LocRM.GetString("LABEL_GENERAL_HELP");
        }

        private void InitializeComponent()
        {
            this.txtContent = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtContent
            // 
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // Help
            // 
            this.ClientSize = new System.Drawing.Size(360, 220);
            this.Controls.Add(this.txtContent);
            this.Name = "Help";
            this.ResumeLayout(false);
        }

        public void mf_ShowContent(string strName)
        {
            // ResourceManager.GetString returns null for a missing key, which leaves the box
            // empty.
            txtContent.Text = LocRM.GetString(strName);
        }
    }
}
