/*
 * Shows every channel as a row of a grid bound to FormMain's DataChnInfo array, and turns typed
 * text into stored values. GetInstance keeps one window alive, and LoadData rebinds it after the
 * array changes. changeFormLanguage relabels the headers and item lists and stores the language
 * that CellFormatting uses. Frequencies parse through FreqCell into five-decimal MHz text, power,
 * bandwidth and the switches store list indexes through ItemCell, and the tone columns store a
 * Tones entry's text. Tones and ItemNames are shared with Frm_EditChn and Frm_Progress.
 */
namespace RalnoNix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using RalnoNix.Data;

    /// <summary>
    /// The channel table, the one MDI child of FormMain. The grid is bound to the DataChnInfo
    /// objects themselves, so every edit lands in FormMain's data.
    /// </summary>
    public class Frm_Channel : Form
    {
        /// <summary>
        /// The one live window, replaced only when it is null or has been disposed.
        /// </summary>
        private static Frm_Channel instance = null;

        /// <summary>
        /// "ВЫКЛ", the 50 CTCSS tones, then the 104 DCS codes as DnnnN and as DnnnI. A tone is
        /// stored as its text and sent to the radio as its place in this list.
        /// </summary>
        public static readonly string[] Tones = MakeTones();

        /// <summary>
        /// Item names by value: power 0 low, 1 high; bandwidth 0 wide, 1 narrow; 0 off, 1 on.
        /// </summary>
        private static readonly string[][] itemsCh = { new string[] { "低", "高" }, new string[] { "宽", "窄" }, new string[] { "关", "开" } };
        private static readonly string[][] itemsRu = { new string[] { "Низкая", "Высокая" }, new string[] { "Широкая", "Узкая" }, new string[] { "Выкл", "Вкл" } };

        public DataGridView dGV;
        /// <summary>
        /// Language the item names are drawn from; it holds the Chinese setting until
        /// changeFormLanguage is called.
        /// </summary>
        private string lang = "Китайский";

        private Frm_Channel(DataChnInfo[] data)
        {
            this.InitializeComponent();
            this.LoadData(data);
        }

        /// <summary>
        /// On later calls the existing window is returned unchanged and the data argument is not
        /// bound; LoadData does that.
        /// </summary>
        public static Frm_Channel GetInstance(FormMain parent, DataChnInfo[] data, DataSysFunc sysFunc)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new Frm_Channel(data);
                // As an MDI child, the table stays inside FormMain.
                instance.MdiParent = parent;
            }
            return instance;
        }

        private static string[] MakeTones()
        {
            string[] ctcss = { "67.0", "69.3", "71.9", "74.4", "77.0", "79.7", "82.5", "85.4", "88.5", "91.5",
                "94.8", "97.4", "100.0", "103.5", "107.2", "110.9", "114.8", "118.8", "123.0", "127.3",
                "131.8", "136.5", "141.3", "146.2", "151.4", "156.7", "159.8", "162.2", "165.5", "167.9",
                "171.3", "173.8", "177.3", "179.9", "183.5", "186.2", "189.9", "192.8", "196.6", "199.5",
                "203.5", "206.5", "210.7", "218.1", "225.7", "229.1", "233.6", "241.8", "250.3", "254.1" };
            string[] dcs = { "023", "025", "026", "031", "032", "036", "043", "047", "051", "053", "054",
                "065", "071", "072", "073", "074", "114", "115", "116", "122", "125", "131", "132", "134",
                "143", "145", "152", "155", "156", "162", "165", "172", "174", "205", "212", "223", "225",
                "226", "243", "244", "245", "246", "251", "252", "255", "261", "263", "265", "266", "271",
                "274", "306", "311", "315", "325", "331", "332", "343", "346", "351", "356", "364", "365",
                "371", "411", "412", "413", "423", "431", "432", "445", "446", "452", "454", "455", "462",
                "464", "465", "466", "503", "506", "516", "523", "526", "532", "546", "565", "606", "612",
                "624", "627", "631", "632", "654", "662", "664", "703", "712", "723", "731", "732", "734",
                "743", "754" };
            List<string> tones = new List<string>();
            tones.Add("ВЫКЛ");
            tones.AddRange(ctcss);
            foreach (string code in dcs)
            {
                tones.Add("D" + code + "N");
            }
            foreach (string code in dcs)
            {
                tones.Add("D" + code + "I");
            }
            return tones.ToArray();
        }

        /// <summary>
        /// Names of the items of table column 5 to 9 (power, bandwidth, then the off/on switches),
        /// indexed by value.
        /// </summary>
        public static string[] ItemNames(string lang, int column)
        {
            // column - 5 picks the list, capped at 2 so columns 7, 8 and 9 share the off/on names;
            // column 8 gives Min(3, 2) = 2. Any language other than the Chinese setting gets the
            // Russian names.
            return (lang == "Китайский" ? itemsCh : itemsRu)[Math.Min(column - 5, 2)];
        }

        /// <summary>
        /// The constructor calls this after InitializeComponent, so the bound columns exist before
        /// the first source is set.
        /// </summary>
        public void LoadData(DataChnInfo[] data)
        {
            // Open reads into the same array, so the source is reset to show the new values.
            this.dGV.DataSource = null;
            this.dGV.DataSource = data;
        }

        public void changeFormLanguage(string lang)
        {
            string[] headers;
            if (lang == "Китайский")
            {
                this.Text = "信道信息";
                headers = new string[] { "信道", "接收频率", "发射频率", "解码", "编码", "功率", "带宽", "扫描添加", "繁忙锁定", "跳频" };
            }
            else
            {
                this.Text = "Каналы";
                headers = new string[] { "Номер", "Частота приема", "Частота передачи", "Декодирование", "Кодирование",
                    "Мощность", "Модуляция", "Сканирование", "Блокировка занятости", "Сдвиг частоты" };
            }
            // The grid has exactly ten columns, so the ten headers map one to one.
            for (int i = 0; i < headers.Length; i++)
            {
                this.dGV.Columns[i].HeaderText = headers[i];
            }
            this.lang = lang;
            // Columns 5 onward are combo columns, and their lists are refilled in the new
            // language. The tone columns keep the same Tones list.
            for (int i = 5; i < this.dGV.Columns.Count; i++)
            {
                DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)this.dGV.Columns[i];
                column.Items.Clear();
                column.Items.AddRange(ItemNames(lang, i));
            }
            // Repainting runs CellFormatting again, so the stored ints show under the new names.
            this.dGV.Refresh();
        }

        /// <summary>
        /// Power, bandwidth and the switches are ints, shown by their item names.
        /// </summary>
        private void dGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only ints in columns 5 to 9 are mapped; other values and out-of-range numbers are
            // drawn as they are.
            if (e.ColumnIndex >= 5 && e.Value is int)
            {
                string[] names = ItemNames(this.lang, e.ColumnIndex);
                int value = (int)e.Value;
                if (value >= 0 && value < names.Length)
                {
                    e.Value = names[value];
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// A frequency is MHz with five decimals within theMinFreq..theMaxFreq (10 Hz units), or
        /// empty for an unused channel. Any other entry is refused and the old value stays.
        /// </summary>
        private static object ParseFreq(DataGridViewCell cell, object value)
        {
            // Convert.ToString turns a null entry into an empty string, so clearing a cell marks
            // the channel unused.
            string text = Convert.ToString(value).Trim();
            decimal mhz;
            if (text == "")
            {
                return "";
            }
            // Invariant culture makes the point the decimal separator whatever the system locale.
            // For example, 462.5625 times 100000 is 46256250, which is checked against the limits
            // in 10 Hz units and then written back as 462.56250.
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out mhz)
                && mhz * 100000 >= DataSetApp.theMinFreq && mhz * 100000 <= DataSetApp.theMaxFreq)
            {
                return mhz.ToString("0.00000", CultureInfo.InvariantCulture);
            }
            // The range in the message is given in MHz, the limits divided by 100000.
            string range = (DataSetApp.theMinFreq / 100000) + "-" + (DataSetApp.theMaxFreq / 100000) + " MHz";
            if (FormMain.lang == "Китайский")
            {
                MessageBox.Show("频率无效! " + range, "提示");
            }
            else
            {
                MessageBox.Show("Неверная частота! " + range, "Сообщение");
            }
            // Returning the cell's current value refuses the entry without raising a grid error.
            return cell.Value;
        }

        private class FreqCell : DataGridViewTextBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                // Every committed edit in the Rx or Tx frequency column goes through ParseFreq.
                return ParseFreq(this, formattedValue);
            }
        }

        /// <summary>
        /// Power, bandwidth and the switches store the item's place in the list.
        /// </summary>
        private class ItemCell : DataGridViewComboBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                // The shown name becomes its index, so the second power name stores 1; text not in
                // the list gives -1.
                return this.Items.IndexOf(formattedValue);
            }
        }

        /// <summary>
        /// Closing by hand only hides the table; New, Open and Edit > Channel show it again.
        /// </summary>
        private void Frm_Channel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other reasons, such as the MDI parent or the application closing, let the window
            // close and be disposed, after which GetInstance builds a new one.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Builds ten columns bound by DataPropertyName: a read-only ChannelID, Rx and Tx frequency
        /// with FreqCell, two tone combos on Tones, then five ItemCell combos whose lists
        /// changeFormLanguage fills. AutoGenerateColumns is off so binding adds no others.
        /// EditOnEnter opens the editor as soon as a cell is entered.
        /// </summary>
        private void InitializeComponent()
        {
            this.dGV = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)this.dGV).BeginInit();
            base.SuspendLayout();
            string[] properties = { "ChannelID", "RxFreq", "TxFreq", "RxCtsDcs", "TxCtsDcs", "PowerMode", "BandWide", "ScanAdd", "BusyLock", "Jmpfreq" };
            for (int i = 0; i < properties.Length; i++)
            {
                DataGridViewColumn column;
                if (i < 3)
                {
                    column = new DataGridViewTextBoxColumn();
                    if (i > 0)
                    {
                        column.CellTemplate = new FreqCell();
                    }
                }
                else
                {
                    DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
                    if (i >= 5)
                    {
                        combo.CellTemplate = new ItemCell();
                    }
                    if (i < 5)
                    {
                        combo.Items.AddRange(Tones);
                    }
                    combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    column = combo;
                }
                column.DataPropertyName = properties[i];
                column.Name = properties[i];
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Width = 90;
                this.dGV.Columns.Add(column);
            }
            this.dGV.Columns[0].ReadOnly = true;
            this.dGV.Columns[0].Width = 50;
            this.dGV.AllowUserToAddRows = false;
            this.dGV.AllowUserToDeleteRows = false;
            this.dGV.AutoGenerateColumns = false;
            this.dGV.Dock = DockStyle.Fill;
            this.dGV.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dGV.Name = "dGV";
            this.dGV.RowHeadersVisible = false;
            this.dGV.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dGV_CellFormatting);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(940, 420);
            base.Controls.Add(this.dGV);
            base.Name = "Frm_Channel";
            base.ShowIcon = false;
            base.WindowState = FormWindowState.Maximized;
            base.FormClosing += new FormClosingEventHandler(this.Frm_Channel_FormClosing);
            ((System.ComponentModel.ISupportInitialize)this.dGV).EndInit();
            base.ResumeLayout(false);
        }
    }
}
