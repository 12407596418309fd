/*
 * Dialog for choosing between two interface languages, stored as text in the static FormMain.lang.
 * The constructor copies that value, Load relabels the controls in it and preselects the matching
 * entry, and OK writes one of two fixed strings back before closing.
 */
using System;
using System.Windows.Forms;

using ldr;

namespace RalnoNix
{
    public partial class FormLanguage : Form
    {
        string lang = "Китайский";
        public FormLanguage()
        {

            InitializeComponent();
            this.lang = FormMain.lang;
        }
        private void FormLanguage_Load(object sender, EventArgs e)
        {
            ChangeFormLanguage(lang);
            // Any value other than the Chinese string selects the second entry.
            if (lang == "Китайский")
            {
                cbB_Language.SelectedIndex = 0;
            }
            else
            {
                cbB_Language.SelectedIndex = 1;

            }
        }
        private void btn_OK_Click(object sender, EventArgs e)
        {
            int index = cbB_Language.SelectedIndex;
            if (index == 0)
            {
                FormMain.lang = "Китайский";
            }
            else
            {
                FormMain.lang = "Русский";
            }
            // Setting DialogResult on a form shown modally closes it. OK is the only path that
            // changes FormMain.lang.
            this.DialogResult = DialogResult.OK;

        }
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Clears and refills the list, which also drops any selection. For that reason Load calls
        /// it before setting SelectedIndex.
        /// </summary>
        private void ChangeFormLanguage(string lang)
        {
            if (lang == "Китайский")
            {
                this.Text = "语言设置";
                label_Language.Text = "语言";
                btn_OK.Text = "确定";
                btn_Cancel.Text = "取消";
                this.cbB_Language.Items.Clear();
                this.cbB_Language.Items.Add("中文简体");
                this.cbB_Language.Items.Add("俄语");
            }
            else
            {
                this.Text = "Язык";
                label_Language.Text = "Выбор";
                btn_OK.Text = "OK";
                btn_Cancel.Text = "Отмена";
                this.cbB_Language.Items.Clear();
                this.cbB_Language.Items.Add("Китайский");
                this.cbB_Language.Items.Add("Русский");

            }
        }
    }
}
