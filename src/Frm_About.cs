/*
 * Shows the product name, assembly version and model in the current language. The text is built in
 * the Load handler, and OK closes the box.
 */
namespace RalnoNix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The program's name, version and model, the model as the status bar shows it.
    /// </summary>
    public class Frm_About : Form
    {
        private Button btn_OK;
        private Label label_Info;

        public Frm_About()
        {
            this.InitializeComponent();
        }

        private void Frm_About_Load(object sender, EventArgs e)
        {
            // The model is read from FormMain's resources under the status bar label's key, so
            // both show the same text.
            string model = new ComponentResourceManager(typeof(FormMain)).GetString("label_model.Text");
            // Version.ToString gives all four parts, as major.minor.build.revision.
            string version = typeof(Frm_About).Assembly.GetName().Version.ToString();
            if (FormMain.lang == "Китайский")
            {
                this.Text = "关于";
                this.label_Info.Text = Application.ProductName + "\n版本: " + version + "\n型号: " + model;
                this.btn_OK.Text = "确定";
            }
            else
            {
                this.Text = "О программе";
                this.label_Info.Text = Application.ProductName + "\nВерсия: " + version + "\nМодель: " + model;
                this.btn_OK.Text = "OK";
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.label_Info = new Label();
            this.btn_OK = new Button();
            base.SuspendLayout();
            this.label_Info.Location = new Point(20, 16);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new Size(220, 60);
            this.btn_OK.Location = new Point(92, 84);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 26);
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(260, 124);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.label_Info);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Frm_About";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Load += new EventHandler(this.Frm_About_Load);
            base.ResumeLayout(false);
        }
    }
}
