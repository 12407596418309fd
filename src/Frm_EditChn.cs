/*
 * Applies one set of options to every channel at once. Load fills each combo box, the tones from
 * Frm_Channel.Tones and the rest from Frm_Channel.ItemNames, and then selects channel 1's values.
 * OK copies the selections into every DataChnInfo and has the channel table rebind. The labels
 * come from the table's headers, so frmChannel must be the live table.
 */
namespace RalnoNix
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using RalnoNix.Data;

    /// <summary>
    /// One set of channel options for every channel: tones, power, bandwidth, scan add, busy lock
    /// and hop, starting from channel 1's values. OK gives them to all channels and reloads the
    /// table; Cancel changes nothing.
    /// </summary>
    public class Frm_EditChn : Form
    {
        private Button btn_Cancel;
        private Button btn_OK;
        /// <summary>
        /// Decode and encode tone, power, bandwidth, scan add, busy lock and hop, in the order of
        /// the table's columns 3 to 9.
        /// </summary>
        private ComboBox[] coBoxes = new ComboBox[7];
        /// <summary>
        /// labels[i] names coBoxes[i] and takes column i + 3's header.
        /// </summary>
        private Label[] labels = new Label[7];
        private DataChnInfo[] data;
        private Frm_Channel frmChannel;

        public Frm_EditChn(DataChnInfo[] data, Frm_Channel frmChannel)
        {
            this.InitializeComponent();
            this.data = data;
            this.frmChannel = frmChannel;
        }

        private void Frm_EditChn_Load(object sender, EventArgs e)
        {
            this.ChangeFormLanguage(FormMain.lang);
            // Assumes data has at least one channel. The lists were filled just before by
            // ChangeFormLanguage; without items these selections would find nothing.
            DataChnInfo first = this.data[0];
            this.coBoxes[0].SelectedItem = first.RxCtsDcs;
            this.coBoxes[1].SelectedItem = first.TxCtsDcs;
            // Power, bandwidth and switch values serve directly as list indexes, matching how the
            // table's ItemCell stores them.
            this.coBoxes[2].SelectedIndex = first.PowerMode;
            this.coBoxes[3].SelectedIndex = first.BandWide;
            this.coBoxes[4].SelectedIndex = first.ScanAdd;
            this.coBoxes[5].SelectedIndex = first.BusyLock;
            this.coBoxes[6].SelectedIndex = first.Jmpfreq;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Every channel is overwritten, unused ones included; frequencies are left as they
            // are.
            foreach (DataChnInfo chn in this.data)
            {
                chn.RxCtsDcs = (string)this.coBoxes[0].SelectedItem;
                chn.TxCtsDcs = (string)this.coBoxes[1].SelectedItem;
                chn.PowerMode = this.coBoxes[2].SelectedIndex;
                chn.BandWide = this.coBoxes[3].SelectedIndex;
                chn.ScanAdd = this.coBoxes[4].SelectedIndex;
                chn.BusyLock = this.coBoxes[5].SelectedIndex;
                chn.Jmpfreq = this.coBoxes[6].SelectedIndex;
            }
            // Rebinding makes the open table show the new values.
            this.frmChannel.LoadData(this.data);
            this.DialogResult = DialogResult.OK;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The labels are the table's column headers, which follow the language already.
        /// </summary>
        private void ChangeFormLanguage(string lang)
        {
            for (int i = 0; i < this.coBoxes.Length; i++)
            {
                this.labels[i].Text = this.frmChannel.dGV.Columns[i + 3].HeaderText;
                this.coBoxes[i].Items.Clear();
                // coBoxes 2 to 6 stand for columns 5 to 9, so i + 3 is the column ItemNames
                // expects; for example, i = 4 is column 7, which gets the off/on names.
                this.coBoxes[i].Items.AddRange(i < 2 ? Frm_Channel.Tones : Frm_Channel.ItemNames(lang, i + 3));
            }
            if (lang == "Китайский")
            {
                this.Text = "全部信道";
                btn_OK.Text = "确定";
                btn_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Все каналы";
                btn_OK.Text = "OK";
                btn_Cancel.Text = "Отмена";
            }
        }

        private void InitializeComponent()
        {
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            base.SuspendLayout();
            for (int i = 0; i < this.coBoxes.Length; i++)
            {
                this.labels[i] = new Label();
                this.labels[i].Location = new Point(12, 19 + 30 * i);
                this.labels[i].Size = new Size(140, 18);
                this.coBoxes[i] = new ComboBox();
                this.coBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                this.coBoxes[i].Location = new Point(160, 16 + 30 * i);
                this.coBoxes[i].Size = new Size(110, 20);
                base.Controls.Add(this.labels[i]);
                base.Controls.Add(this.coBoxes[i]);
            }
            this.btn_OK.Location = new Point(50, 232);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 26);
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel.Location = new Point(160, 232);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 26);
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(290, 272);
            base.Controls.Add(this.btn_Cancel);
            base.Controls.Add(this.btn_OK);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Frm_EditChn";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Load += new EventHandler(this.Frm_EditChn_Load);
            base.ResumeLayout(false);
        }
    }
}
