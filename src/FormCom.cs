/*
 * Lets the user choose the serial port for radio transfers from the ports the system reports. The
 * caller passes the current name to the constructor, shows the dialog, and reads portName back
 * after it closes. The Load handler sets the language, fills the list and preselects that name.
 */
namespace RalnoNix
{
    using System;
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;

    /// <summary>
    /// Picks the serial port among the ones the system lists, the current one chosen. OK sets
    /// portName; Cancel leaves it as it was.
    /// </summary>
    public class FormCom : Form
    {
        /// <summary>
        /// Holds the caller's port name until OK replaces it with the chosen one. It stays null if
        /// none was given and none is picked.
        /// </summary>
        public string portName = null;
        private Button btn_Cancel;
        private Button btn_OK;
        private ComboBox cbB_Port;
        private Label label_Port;

        public FormCom(string portName)
        {
            this.InitializeComponent();
            this.portName = portName;
        }

        private void FormCom_Load(object sender, EventArgs e)
        {
            this.ChangeFormLanguage(FormMain.lang);
            this.cbB_Port.Items.AddRange(SerialPort.GetPortNames());
            // A name that is null, or not among the listed ports, selects nothing, so OK then
            // keeps the old value.
            this.cbB_Port.SelectedItem = this.portName;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (this.cbB_Port.SelectedItem != null)
            {
                this.portName = (string)this.cbB_Port.SelectedItem;
            }
            // Setting DialogResult closes the modal dialog, and the caller then reads portName.
            this.DialogResult = DialogResult.OK;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void ChangeFormLanguage(string lang)
        {
            if (lang == "Китайский")
            {
                this.Text = "端口设置";
                label_Port.Text = "端口";
                btn_OK.Text = "确定";
                btn_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Порт";
                label_Port.Text = "Порт";
                btn_OK.Text = "OK";
                btn_Cancel.Text = "Отмена";
            }
        }

        private void InitializeComponent()
        {
            this.label_Port = new Label();
            this.cbB_Port = new ComboBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            base.SuspendLayout();
            this.label_Port.Location = new Point(9, 32);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new Size(61, 18);
            this.label_Port.TextAlign = ContentAlignment.MiddleLeft;
            this.cbB_Port.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbB_Port.Location = new Point(74, 31);
            this.cbB_Port.Name = "cbB_Port";
            this.cbB_Port.Size = new Size(140, 20);
            this.btn_OK.Location = new Point(44, 68);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(56, 26);
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel.Location = new Point(152, 68);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(56, 26);
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(250, 114);
            base.Controls.Add(this.btn_Cancel);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.cbB_Port);
            base.Controls.Add(this.label_Port);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormCom";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Load += new EventHandler(this.FormCom_Load);
            base.ResumeLayout(false);
        }
    }
}
