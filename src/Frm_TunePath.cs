/*
 * Lets the user pick a .ats file path and a code, keeping both, plus a write flag, in static
 * fields so the choices outlive each dialog instance. Each new instance copies the stored path
 * into its text box, resets the code selection to index 0 and mirrors the stored flag in the check
 * box. Checking the write box only sticks after a second dialog returns OK.
 */
namespace RalnoNix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Frm_TunePath : Form
    {
        private Button btn_Clr;
        private Button btn_Close;
        private Button btn_Input;
        private CheckBox ckBox_Write;
        private ComboBox cBox_JmpFreq;
        private IContainer components = null;
        public static bool FlgSet = false;
        /// <summary>
        /// Starts at 0x31f, the same value index 0 assigns, so the default holds even if the combo
        /// box never raises a change.
        /// </summary>
        public static int JmpCode = 0x31f;
        private Label label1;
        private Label label2;
        private TextBox tB_Path;
        public static string TunePath = "";

        public Frm_TunePath()
        {
            this.InitializeComponent();
            this.tB_Path.Text = TunePath;
            // Going from no selection to index 0 raises SelectedIndexChanged, so each new instance
            // resets JmpCode to 0x31f.
            this.cBox_JmpFreq.SelectedIndex = 0;
            if (FlgSet)
            {
                this.ckBox_Write.Checked = true;
            }
            else
            {
                this.ckBox_Write.Checked = false;
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally, and it reports OK
            // whatever was chosen.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancelling keeps the previous path; any exception clears both the stored path and the
        /// text box.
        /// </summary>
        private void btn_Input_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog {
                    Filter = "(*.ats)|*.ats",
                    ValidateNames = true,
                    CheckFileExists = true,
                    CheckPathExists = true
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    TunePath = dialog.FileName;
                    this.tB_Path.Text = TunePath;
                }
                dialog.Dispose();
            }
            catch
            {
                TunePath = "";
                this.tB_Path.Text = "";
            }
        }

        private void btn_Clr_Click(object sender, EventArgs e)
        {
            TunePath = "";
            this.tB_Path.Text = "";
        }

        private void cBox_JmpFreq_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each index from 0 to 9 maps to a fixed code; any other index, including -1, leaves
            // JmpCode unchanged.
            if (this.cBox_JmpFreq.SelectedIndex == 0)
            {
                JmpCode = 0x31f;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 1)
            {
                JmpCode = 0x323;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 2)
            {
                JmpCode = 0x33a;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 3)
            {
                JmpCode = 0x341;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 4)
            {
                JmpCode = 0x35b;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 5)
            {
                JmpCode = 0x362;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 6)
            {
                JmpCode = 0x388;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 7)
            {
                JmpCode = 0x396;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 8)
            {
                JmpCode = 0x3a5;
            }
            else if (this.cBox_JmpFreq.SelectedIndex == 9)
            {
                JmpCode = 0x3be;
            }
        }

        private void ckBox_Write_Click(object sender, EventArgs e)
        {
            // Click fires after the box has toggled, so Checked is already the new state. A fresh
            // check is undone at once and restored, together with FlgSet, only if Frm_Input
            // returns OK. Unchecking clears FlgSet without a prompt.
            if (this.ckBox_Write.Checked)
            {
                this.ckBox_Write.Checked = false;
                Frm_Input input = new Frm_Input();
                if (input.ShowDialog() == DialogResult.OK)
                {
                    FlgSet = true;
                    this.ckBox_Write.Checked = true;
                }
                input.Dispose();
            }
            else
            {
                FlgSet = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ckBox_Write is hooked to Click rather than CheckedChanged, so setting Checked in code,
        /// here or in the constructor, never reruns the prompt.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Input = new Button();
            this.tB_Path = new TextBox();
            this.label1 = new Label();
            this.btn_Clr = new Button();
            this.btn_Close = new Button();
            this.label2 = new Label();
            this.cBox_JmpFreq = new ComboBox();
            this.ckBox_Write = new CheckBox();
            base.SuspendLayout();
            this.btn_Input.Location = new Point(390, 25);
            this.btn_Input.Name = "btn_Input";
            this.btn_Input.Size = new Size(75, 23);
            this.btn_Input.TabIndex = 0;
            this.btn_Input.Text = "导入";
            this.btn_Input.UseVisualStyleBackColor = true;
            this.btn_Input.Click += new EventHandler(this.btn_Input_Click);
            this.tB_Path.Location = new Point(65, 25);
            this.tB_Path.Multiline = true;
            this.tB_Path.Name = "tB_Path";
            this.tB_Path.ReadOnly = true;
            this.tB_Path.Size = new Size(315, 52);
            this.tB_Path.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "路径:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.btn_Clr.Location = new Point(390, 54);
            this.btn_Clr.Name = "btn_Clr";
            this.btn_Clr.Size = new Size(75, 23);
            this.btn_Clr.TabIndex = 3;
            this.btn_Clr.Text = "清除";
            this.btn_Clr.UseVisualStyleBackColor = true;
            this.btn_Clr.Click += new EventHandler(this.btn_Clr_Click);
            this.btn_Close.Location = new Point(390, 91);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new Size(75, 23);
            this.btn_Close.TabIndex = 4;
            this.btn_Close.Text = "关闭";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 98);
            this.label2.Name = "label2";
            this.label2.Size = new Size(47, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "跳频码:";
            this.cBox_JmpFreq.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBox_JmpFreq.Enabled = false;
            this.cBox_JmpFreq.FlatStyle = FlatStyle.Popup;
            this.cBox_JmpFreq.FormattingEnabled = true;
            this.cBox_JmpFreq.Items.AddRange(new object[] { "默认", "0323", "033A", "0341", "035B", "0362", "0388", "0396", "03A5", "03BE" });
            this.cBox_JmpFreq.Location = new Point(63, 95);
            this.cBox_JmpFreq.Name = "cBox_JmpFreq";
            this.cBox_JmpFreq.Size = new Size(121, 20);
            this.cBox_JmpFreq.TabIndex = 6;
            this.cBox_JmpFreq.SelectedIndexChanged += new EventHandler(this.cBox_JmpFreq_SelectedIndexChanged);
            this.ckBox_Write.AutoSize = true;
            this.ckBox_Write.Location = new Point(200, 98);
            this.ckBox_Write.Name = "ckBox_Write";
            this.ckBox_Write.Size = new Size(84, 16);
            this.ckBox_Write.TabIndex = 7;
            this.ckBox_Write.Text = "写入跳频码";
            this.ckBox_Write.TextAlign = ContentAlignment.MiddleRight;
            this.ckBox_Write.UseVisualStyleBackColor = true;
            this.ckBox_Write.Click += new EventHandler(this.ckBox_Write_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(477, 169);
            base.Controls.Add(this.ckBox_Write);
            base.Controls.Add(this.cBox_JmpFreq);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.btn_Close);
            base.Controls.Add(this.btn_Clr);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.tB_Path);
            base.Controls.Add(this.btn_Input);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Frm_TunePath";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.ResumeLayout(false);
            base.PerformLayout();
            ldr.d.load_resources(this);
        }
    }
}
