/*
 * Edits Frm_TunePath.JmpCode: the constructor shows the current value, and OK parses the text back
 * as hex.
 */
namespace RalnoNix
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the hop code that Write sends, as up to four hex digits. OK stores it in
    /// Frm_TunePath.JmpCode; an empty or non-hex entry keeps the dialog open.
    /// </summary>
    public class Frm_Input : Form
    {
        private Button btn_Cancel;
        private Button btn_OK;
        private Label label1;
        private TextBox tB_Code;

        public Frm_Input()
        {
            this.InitializeComponent();
            // X4 pads to four hex digits, so 10 shows as 000A.
            this.tB_Code.Text = Frm_TunePath.JmpCode.ToString("X4");
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            int code;
            // AllowHexSpecifier takes bare hex digits with no 0x prefix and no spaces, hence the
            // Trim. With MaxLength 4 the result lies in 0 to 0xFFFF, and the box upper-cases what
            // is typed.
            if (int.TryParse(this.tB_Code.Text.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
            {
                Frm_TunePath.JmpCode = code;
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("请输入1到4位十六进制数!", "提示");
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tB_Code = new TextBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Text = "跳频码:";
            this.tB_Code.CharacterCasing = CharacterCasing.Upper;
            this.tB_Code.Location = new Point(80, 20);
            this.tB_Code.MaxLength = 4;
            this.tB_Code.Name = "tB_Code";
            this.tB_Code.Size = new Size(100, 21);
            this.btn_OK.Location = new Point(20, 60);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel.Location = new Point(115, 60);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            base.AcceptButton = this.btn_OK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(210, 100);
            base.Controls.Add(this.btn_Cancel);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.tB_Code);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Frm_Input";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Text = "跳频码";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
