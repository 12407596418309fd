namespace RalnoNix
{
    partial class FormLanguage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Language = new System.Windows.Forms.Label();
            this.cbB_Language = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Language
            // 
            this.label_Language.Location = new System.Drawing.Point(9, 32);
            this.label_Language.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_Language.Name = "label_Language";
            this.label_Language.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label_Language.Size = new System.Drawing.Size(61, 18);
            this.label_Language.TabIndex = 0;
            this.label_Language.Text = "语言";
            this.label_Language.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbB_Language
            // 
            this.cbB_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbB_Language.FormattingEnabled = true;
            this.cbB_Language.Items.AddRange(new object[] {
            "中文简体",
            "俄语"});
            this.cbB_Language.Location = new System.Drawing.Point(74, 31);
            this.cbB_Language.Margin = new System.Windows.Forms.Padding(2);
            this.cbB_Language.Name = "cbB_Language";
            this.cbB_Language.Size = new System.Drawing.Size(117, 20);
            this.cbB_Language.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(44, 68);
            this.btn_OK.Margin = new System.Windows.Forms.Padding(2);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(56, 26);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(152, 68);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(56, 26);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // FormLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 114);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.cbB_Language);
            this.Controls.Add(this.label_Language);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLanguage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "语言设置";
            this.Load += new System.EventHandler(this.FormLanguage_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label label_Language;
        private System.Windows.Forms.ComboBox cbB_Language;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;


    }
}
