/*
 * Shows a fixed dialog that edits a DataSysFunc object in place, binding each combo box index,
 * check state and the gain value to one of its properties so that every change reaches the object
 * at once. Closing the dialog therefore needs no save step. The VOX check box enables or disables
 * the gain spinner and the VOX receive box.
 */
namespace RalnoNix
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class Frm_SysFunc : Form
    {
        private Button btn_Close;
        private CheckBox cBox_Beep;
        private CheckBox cBox_Htxdis;
        private CheckBox cBox_Ltxdis;
        private CheckBox cBox_Save;
        private CheckBox cBox_Vox;
        private CheckBox cBox_VoxRx;
        private ComboBox coBox_Key;
        private ComboBox coBox_RxEmerg;
        private ComboBox coBox_Scan;
        private ComboBox coBox_SQL;
        private ComboBox coBox_TOT;
        private ComboBox coBox_Vocsel;
        private ComboBox coBox_Vocsw;
        private IContainer components = null;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label_RxExig;
        private Label label_SQL;
        private Label label_Scan;
        private Label label_SideKey;
        private Label label_TOT;
        private Label label_VoiceSel;
        private Label label_VoiceSw;
        private Label label_VoxGain;
        private NumericUpDown Num_Voxgain;

        /// <summary>
        /// InitializeComponent must run first, because bindTheControls attaches bindings to the
        /// controls it creates and would hit null fields otherwise.
        /// </summary>
        public Frm_SysFunc(RalnoNix.Data.DataSysFunc data)
        {
            this.InitializeComponent();
            this.bindTheControls(data);
        }

        private void bindTheControls(RalnoNix.Data.DataSysFunc data)
        {
            // Combo boxes bind SelectedIndex, so each property holds a position in the item list
            // built in InitializeComponent; SQL, for example, has ten items, indices 0 to 9.
            this.coBox_SQL.DataBindings.Add("SelectedIndex", data, "Sql", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Key.DataBindings.Add("SelectedIndex", data, "Sidekey", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_TOT.DataBindings.Add("SelectedIndex", data, "ToT", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Scan.DataBindings.Add("SelectedIndex", data, "Scansw", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Vocsw.DataBindings.Add("SelectedIndex", data, "Voicesw", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Vocsel.DataBindings.Add("SelectedIndex", data, "Voicesel", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_RxEmerg.DataBindings.Add("SelectedIndex", data, "Rxemerg", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_Vox.DataBindings.Add("Checked", data, "Voxsw", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_VoxRx.DataBindings.Add("Checked", data, "Voxrxdis", false, DataSourceUpdateMode.OnPropertyChanged);
            this.Num_Voxgain.DataBindings.Add("Value", data, "Voxgain", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_Save.DataBindings.Add("Checked", data, "Save", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_Beep.DataBindings.Add("Checked", data, "Beep", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_Htxdis.DataBindings.Add("Checked", data, "Hightxdis", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_Ltxdis.DataBindings.Add("Checked", data, "Lowtxdis", false, DataSourceUpdateMode.OnPropertyChanged);
            // The designer leaves both controls enabled, and CheckedChanged fires only on an
            // actual change. When Voxsw is 0 the box stays unchecked and no event fires, so
            // without this step the gain and VOX receive controls would stay usable.
            if (data.Voxsw == 0)
            {
                this.Num_Voxgain.Enabled = false;
                this.cBox_VoxRx.Enabled = false;
            }
            else
            {
                this.Num_Voxgain.Enabled = true;
                this.cBox_VoxRx.Enabled = true;
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void cBox_Vox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cBox_Vox.Checked)
            {
                this.Num_Voxgain.Enabled = true;
                this.cBox_VoxRx.Enabled = true;
            }
            else
            {
                this.Num_Voxgain.Enabled = false;
                this.cBox_VoxRx.Enabled = false;
            }
        }

        private void Frm_SysFunc_Load(object sender, EventArgs e)
        {
            base.Icon = null;
        }

        private void Num_Voxgain_ValueChanged(object sender, EventArgs e)
        {
            // The lower bound is the default 0 and Maximum is 5, so lifting 0 to 1 gives a range
            // of 1 to 5. Setting Value raises this event again with 1, which ends there.
            if (this.Num_Voxgain.Value == 0M)
            {
                this.Num_Voxgain.Value = 1M;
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
        /// Item counts fix the valid bound indices: TOT has 11, SQL 10, Key 4, and Scan, both voice
        /// boxes and RX emergency 2 each. Num_Voxgain is set to 1 before its handler is attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_SysFunc));
            this.label_TOT = new Label();
            this.label_SideKey = new Label();
            this.coBox_TOT = new ComboBox();
            this.coBox_Key = new ComboBox();
            this.label_SQL = new Label();
            this.label_Scan = new Label();
            this.coBox_SQL = new ComboBox();
            this.coBox_Scan = new ComboBox();
            this.cBox_Beep = new CheckBox();
            this.cBox_Save = new CheckBox();
            this.label_VoiceSw = new Label();
            this.coBox_Vocsw = new ComboBox();
            this.label_VoiceSel = new Label();
            this.coBox_Vocsel = new ComboBox();
            this.label_RxExig = new Label();
            this.coBox_RxEmerg = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.cBox_VoxRx = new CheckBox();
            this.Num_Voxgain = new NumericUpDown();
            this.label_VoxGain = new Label();
            this.cBox_Vox = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.cBox_Ltxdis = new CheckBox();
            this.cBox_Htxdis = new CheckBox();
            this.btn_Close = new Button();
            this.groupBox1.SuspendLayout();
            this.Num_Voxgain.BeginInit();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.label_TOT, "label_TOT");
            this.label_TOT.Name = "label_TOT";
            resources.ApplyResources(this.label_SideKey, "label_SideKey");
            this.label_SideKey.Name = "label_SideKey";
            this.coBox_TOT.DropDownHeight = 120;
            this.coBox_TOT.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_TOT, "coBox_TOT");
            this.coBox_TOT.FormattingEnabled = true;
            this.coBox_TOT.Items.AddRange(new object[] { resources.GetString("coBox_TOT.Items"), resources.GetString("coBox_TOT.Items1"), resources.GetString("coBox_TOT.Items2"), resources.GetString("coBox_TOT.Items3"), resources.GetString("coBox_TOT.Items4"), resources.GetString("coBox_TOT.Items5"), resources.GetString("coBox_TOT.Items6"), resources.GetString("coBox_TOT.Items7"), resources.GetString("coBox_TOT.Items8"), resources.GetString("coBox_TOT.Items9"), resources.GetString("coBox_TOT.Items10") });
            this.coBox_TOT.Name = "coBox_TOT";
            this.coBox_Key.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Key, "coBox_Key");
            this.coBox_Key.FormattingEnabled = true;
            this.coBox_Key.Items.AddRange(new object[] { resources.GetString("coBox_Key.Items"), resources.GetString("coBox_Key.Items1"), resources.GetString("coBox_Key.Items2"), resources.GetString("coBox_Key.Items3") });
            this.coBox_Key.Name = "coBox_Key";
            resources.ApplyResources(this.label_SQL, "label_SQL");
            this.label_SQL.Name = "label_SQL";
            resources.ApplyResources(this.label_Scan, "label_Scan");
            this.label_Scan.Name = "label_Scan";
            this.coBox_SQL.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_SQL, "coBox_SQL");
            this.coBox_SQL.FormattingEnabled = true;
            this.coBox_SQL.Items.AddRange(new object[] { resources.GetString("coBox_SQL.Items"), resources.GetString("coBox_SQL.Items1"), resources.GetString("coBox_SQL.Items2"), resources.GetString("coBox_SQL.Items3"), resources.GetString("coBox_SQL.Items4"), resources.GetString("coBox_SQL.Items5"), resources.GetString("coBox_SQL.Items6"), resources.GetString("coBox_SQL.Items7"), resources.GetString("coBox_SQL.Items8"), resources.GetString("coBox_SQL.Items9") });
            this.coBox_SQL.Name = "coBox_SQL";
            this.coBox_Scan.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Scan, "coBox_Scan");
            this.coBox_Scan.FormattingEnabled = true;
            this.coBox_Scan.Items.AddRange(new object[] { resources.GetString("coBox_Scan.Items"), resources.GetString("coBox_Scan.Items1") });
            this.coBox_Scan.Name = "coBox_Scan";
            resources.ApplyResources(this.cBox_Beep, "cBox_Beep");
            this.cBox_Beep.Name = "cBox_Beep";
            this.cBox_Beep.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cBox_Save, "cBox_Save");
            this.cBox_Save.Name = "cBox_Save";
            this.cBox_Save.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.label_VoiceSw, "label_VoiceSw");
            this.label_VoiceSw.Name = "label_VoiceSw";
            this.coBox_Vocsw.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Vocsw, "coBox_Vocsw");
            this.coBox_Vocsw.FormattingEnabled = true;
            this.coBox_Vocsw.Items.AddRange(new object[] { resources.GetString("coBox_Vocsw.Items"), resources.GetString("coBox_Vocsw.Items1") });
            this.coBox_Vocsw.Name = "coBox_Vocsw";
            resources.ApplyResources(this.label_VoiceSel, "label_VoiceSel");
            this.label_VoiceSel.Name = "label_VoiceSel";
            this.coBox_Vocsel.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Vocsel, "coBox_Vocsel");
            this.coBox_Vocsel.FormattingEnabled = true;
            this.coBox_Vocsel.Items.AddRange(new object[] { resources.GetString("coBox_Vocsel.Items"), resources.GetString("coBox_Vocsel.Items1") });
            this.coBox_Vocsel.Name = "coBox_Vocsel";
            resources.ApplyResources(this.label_RxExig, "label_RxExig");
            this.label_RxExig.Name = "label_RxExig";
            this.coBox_RxEmerg.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_RxEmerg, "coBox_RxEmerg");
            this.coBox_RxEmerg.FormattingEnabled = true;
            this.coBox_RxEmerg.Items.AddRange(new object[] { resources.GetString("coBox_RxEmerg.Items"), resources.GetString("coBox_RxEmerg.Items1") });
            this.coBox_RxEmerg.Name = "coBox_RxEmerg";
            this.groupBox1.Controls.Add(this.cBox_VoxRx);
            this.groupBox1.Controls.Add(this.Num_Voxgain);
            this.groupBox1.Controls.Add(this.label_VoxGain);
            this.groupBox1.Controls.Add(this.cBox_Vox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.cBox_VoxRx, "cBox_VoxRx");
            this.cBox_VoxRx.Name = "cBox_VoxRx";
            this.cBox_VoxRx.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.Num_Voxgain, "Num_Voxgain");
            this.Num_Voxgain.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.Num_Voxgain.Name = "Num_Voxgain";
            this.Num_Voxgain.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.Num_Voxgain.ValueChanged += new EventHandler(this.Num_Voxgain_ValueChanged);
            resources.ApplyResources(this.label_VoxGain, "label_VoxGain");
            this.label_VoxGain.Name = "label_VoxGain";
            resources.ApplyResources(this.cBox_Vox, "cBox_Vox");
            this.cBox_Vox.Name = "cBox_Vox";
            this.cBox_Vox.UseVisualStyleBackColor = true;
            this.cBox_Vox.CheckedChanged += new EventHandler(this.cBox_Vox_CheckedChanged);
            this.groupBox2.Controls.Add(this.cBox_Ltxdis);
            this.groupBox2.Controls.Add(this.cBox_Htxdis);
            this.groupBox2.Controls.Add(this.cBox_Beep);
            this.groupBox2.Controls.Add(this.cBox_Save);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            resources.ApplyResources(this.cBox_Ltxdis, "cBox_Ltxdis");
            this.cBox_Ltxdis.Name = "cBox_Ltxdis";
            this.cBox_Ltxdis.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cBox_Htxdis, "cBox_Htxdis");
            this.cBox_Htxdis.Name = "cBox_Htxdis";
            this.cBox_Htxdis.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btn_Close, "btn_Close");
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btn_Close);
            base.Controls.Add(this.label_RxExig);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.coBox_RxEmerg);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.label_VoiceSel);
            base.Controls.Add(this.coBox_Vocsel);
            base.Controls.Add(this.label_VoiceSw);
            base.Controls.Add(this.coBox_SQL);
            base.Controls.Add(this.coBox_Vocsw);
            base.Controls.Add(this.coBox_Key);
            base.Controls.Add(this.label_SQL);
            base.Controls.Add(this.label_SideKey);
            base.Controls.Add(this.coBox_TOT);
            base.Controls.Add(this.label_Scan);
            base.Controls.Add(this.coBox_Scan);
            base.Controls.Add(this.label_TOT);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Frm_SysFunc";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.Frm_SysFunc_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.Num_Voxgain.EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
            ldr.d.load_resources(this);
        }
    }
}
