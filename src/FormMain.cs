/*
 * Main MDI window of an editor whose data is sent to and read from a device over a serial port. It
 * loads settings from an INI file beside the executable and keeps one DataSetApp holding the
 * channel and system-function tables. It passes that data to child forms for editing, to FileTools
 * for XML load and save, and to Frm_Progress for serial read and write. The constructor may first
 * set a compatibility layer and restart, then builds the controls, gets the shared Frm_Channel and
 * reads the INI; Load applies the language and checks the stored port against the ports present.
 * The public static lang, portName and tune fields hold the settings for the whole process, and
 * handlers compare lang with fixed strings to pick message texts. Menu items and toolbar buttons
 * share handlers, and most File, Edit and Program handlers first make the channel form visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using RalnoNix.Data;



namespace RalnoNix
{
    public class FormMain : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_File;
        private System.Windows.Forms.ToolStripMenuItem mFile_New;
        private System.Windows.Forms.ToolStripMenuItem mFile_Open;
        private System.Windows.Forms.ToolStripMenuItem mFile_Save;
        private System.Windows.Forms.ToolStripMenuItem mFile_SaveAs;
        private System.Windows.Forms.ToolStripMenuItem mFile_Exit;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem mEdit_Channel;
        private System.Windows.Forms.ToolStripMenuItem mEdit_SystemFunc;
        private System.Windows.Forms.ToolStripMenuItem m_Program;
        private System.Windows.Forms.ToolStripMenuItem mProgram_Write;
        private System.Windows.Forms.ToolStripMenuItem mProgram_Read;
        private System.Windows.Forms.ToolStripMenuItem m_Setting;
        private System.Windows.Forms.ToolStripMenuItem mSet_Port;
        private System.Windows.Forms.ToolStripMenuItem mSet_Language;
        private System.Windows.Forms.ToolStripMenuItem m_Help;
        private System.Windows.Forms.ToolStripMenuItem mHelp_About;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsBtn_New;
        private System.Windows.Forms.ToolStripButton tsBtn_Open;
        private System.Windows.Forms.ToolStripButton tsBtn_Save;
        private System.Windows.Forms.ToolStripButton tsBtn_SysInfo;
        private System.Windows.Forms.ToolStripButton tsBtn_Write;
        private System.Windows.Forms.ToolStripButton tsBtn_Read;
        private System.Windows.Forms.ToolStripSeparator toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripButton7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.Label label_Date;
        private System.Windows.Forms.Label label_Empty;
        private System.Windows.Forms.Label label_FreqRange;
        private System.Windows.Forms.Timer timer1;


        /// <summary>
        /// Holds all editable data. New and a successful Read replace this object, so anything
        /// holding the old instance keeps the old tables unless it is handed the new ones.
        /// </summary>
        private DataSetApp AppData = new DataSetApp();
        /// <summary>
        /// These three settings are static and public, so other forms can read or change them.
        /// mSet_Language depends on lang changing while its dialog is open.
        /// </summary>
        public static string tune = null;
        public static string lang = null;
        public static string portName = null;

        private Frm_Channel instanceFrmCh = null;
        /// <summary>
        /// Path of the file last opened or saved. Null means Save has no target and goes through
        /// Save As instead.
        /// </summary>
        private string filePath = null;
        private Label label_model;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mEdit_AllChannel;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mProgram_Tune;

        public FormMain()
        {

            //解决win7 兼容性问题 开始
            PlatformID os = System.Environment.OSVersion.Platform;
            int os_major = System.Environment.OSVersion.Version.Major;
            int os_minor = System.Environment.OSVersion.Version.Minor;
            string exePath = System.Environment.CurrentDirectory + "\\FENMEFEN.exe";
            Microsoft.Win32.RegistryKey regKey;
            // This only matches Windows NT versions 5.1 and 6.1. Every other platform or version
            // skips the registry work.
            if ((os == PlatformID.Win32NT) && (os_minor == 1) && ((os_major == 5) ||
                                                                  (os_major == 6)))
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SoftWare\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers", true);
                // If the per-user Layers key does not exist yet, it is created in the same hive.
                if (regKey == null)
                    regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SoftWare\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers");
                // The layer is set only when no value exists for this path. The process then
                // restarts so that Windows applies the layer to the new instance, and the current
                // process is killed. On the restarted run the value exists, so this branch is
                // skipped.
                if (regKey.GetValue(exePath) == null)
                {
                    regKey.SetValue(exePath, "WIN2000");
                    Application.ExitThread();
                    Application.Exit();
                    Application.Restart();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
            //解决win7 兼容性问题 结束  在主窗口的构造函数的开头调用

            InitializeComponent();

            // The channel form receives the tables of the initial AppData. After AppData is
            // replaced, it only sees the new channel table through LoadData.
            instanceFrmCh = Frm_Channel.GetInstance(this, AppData.dataChannel, AppData.dataSysFunc);

            // This overrides the 20x20 size set by the designer, so it must come after
            // InitializeComponent. getSettingFile must also run after InitializeComponent, because
            // it sets mProgram_Tune.Visible.
            toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);

            //读取配置文件
            getSettingFile();
        }

        /// <summary>
        /// 从配置INI文件中读取配置信息
        /// </summary>
        private void getSettingFile()
        {

            // Each key is read with a sentinel default. When the sentinel comes back, the key is
            // missing, so a default value is written to the INI and used. The buffer holds 255
            // characters including the terminator, so longer stored values are cut short.
            string Result = "";

            //从配置文件中读取配置信息
            string path = AppDomain.CurrentDomain.BaseDirectory + "Настройки.ini";

            // The same buffer is reused for every key, because each GetPrivateProfileString call
            // overwrites it.
            StringBuilder temp = new StringBuilder(255);

            //获取端口信息，若不存在，初始化配置文件中的配置信息为空，端口设置为空
            GetPrivateProfileString("Настройки", "Порт ", "Ошибка", temp, 255, path);
            Result = temp.ToString();
            if (Result == "Ошибка")
            {
                WritePrivateProfileString("Настройки", "Порт ", "", path);
                portName = "";
            }
            else
            {
                portName = Result;
            }


            //获取语言信息，若不存在，初始化配置文件中的配置信息为 中文，语言设置为 中文

            GetPrivateProfileString("Настройки", "Язык", "Ошибка", temp, 255, path);
            Result = temp.ToString();
            if (Result == "Ошибка")
            {
                WritePrivateProfileString("Настройки", "Язык", "Китайский", path);


                // The default language is the same string that changeFormLanguage,
                // PromptForSaveFile and the message branches test for Chinese.
                lang = "Китайский";
            }
            else
            {
                lang = Result;
            }


            //获取音乐信息
            GetPrivateProfileString("Настройки", "Мелодия", "Ошибка", temp, 255, path);
            Result = temp.ToString();
            if (Result == "Ошибка")
            {
                tune = "";
                WritePrivateProfileString("Настройки", "Мелодия", "", path);
            }
            else
            {
                tune = Result;
            }

            // The tune menu item is shown only when the stored tune value is exactly "VelneLor".
            // The match is case-sensitive.
            if (tune == "VelneLor")
            {
                mProgram_Tune.Visible = true;
            }
            else
            {
                mProgram_Tune.Visible = false;
            }

            // The stored tune path goes into the static Frm_TunePath.TunePath, where the tune
            // dialog and mProgram_Tune can read it.
            GetPrivateProfileString("Настройки", "Путь", "Ошибка", temp, 255, path);
            Result = temp.ToString();
            if (Result == "Ошибка")
            {
                WritePrivateProfileString("Настройки", "Путь", "", path);
                RalnoNix.Frm_TunePath.TunePath = "";
            }
            else
            {
                RalnoNix.Frm_TunePath.TunePath = Result;
            }
        }




        private void FormMain_Load(object sender, System.EventArgs e)
        {
            // The UI culture and resource texts are applied before the channel form is shown, and
            // changeFormLanguage passes the language on to that form.
            changeFormLanguage(lang);

            instanceFrmCh.Show();



            //公共端口可能会发生变化故，在FormMain获取端口出现，在串口设置中必须传递刷新后的公共端口
            string[] portNames = SerialPort.GetPortNames();
            // When no ports exist, portName keeps its INI value and label_Port is left unchanged.
            if (portNames.Length > 0)//如果端口数量大于0，即存在端口
            {

                if (portName != "")//如果不为空，即配置文件中存在端口
                {
                    //判断FormMain中获取的端口是否在
                    //若不存在，配置文件中存在的端口已经无效

                    bool ret = false;
                    for (int i = 0; i < portNames.Length; i++)
                    {

                        if (portName == portNames[i])
                        {
                            ret = true;
                            break;
                        }
                    }
                    // A stored port that is no longer present falls back to the first listed one.
                    // For example, INI COM5 with ports {COM1, COM3} gives COM1. The fallback is
                    // not written back to the INI.
                    if (ret == false)
                    {
                        portName = portNames[0];
                    }

                }
                else//如果为空，即配置文件中不存在端口
                {
                    //选择端口名称列表的第一个

                    portName = portNames[0];
                }

                label_Port.Text = portName;
            }
        }



        /// <summary>
        /// Asks the user to confirm clearing the data and returns Yes or No. Only the Chinese value
        /// gets Chinese text; every other lang, including Chinese TW, gets the English prompt.
        /// </summary>
        private DialogResult PromptForSaveFile()
        {
            DialogResult result;
            if (lang == "Китайский")
            {
                result = MessageBox.Show("所有数据将被清除?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else
            {
                result = MessageBox.Show("All Data Will Clear?", "Подтверждение", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            }
            return result;
        }






        private void mFile_New_Click(object sender, System.EventArgs e)
        {
            // If the channel form is hidden, this click only shows it again. Data is cleared only
            // when the form is already visible and the user answers Yes.
            if (!instanceFrmCh.Visible)
            {
                instanceFrmCh.Visible = true;
                this.Show();
            }

            else
            {
                if (PromptForSaveFile() == DialogResult.Yes)
                {
                    // A fresh DataSetApp replaces all data. The grid is reloaded from its channel
                    // table, and filePath is cleared so the next Save asks for a file name.
                    AppData = new DataSetApp();

                    instanceFrmCh.LoadData(AppData.dataChannel);


                    filePath = null;
                }
            }
        }

        private void mFile_Open_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofdFile = new OpenFileDialog();
            ofdFile.Filter = "Xml файл (*.xml)|*.xml";
            ofdFile.ValidateNames = true;
            ofdFile.CheckFileExists = true;
            ofdFile.CheckPathExists = true;

            if (!instanceFrmCh.Visible)
            {
                instanceFrmCh.Visible = true;

            }
                

            if (ofdFile.ShowDialog() == DialogResult.OK)
            {
                string fileName = ofdFile.FileName;
                FileTools ft = new FileTools();
                // FileTools.read fills the existing AppData object rather than creating a new one,
                // then the grid is reloaded from its channel table.
                if (ft.read(fileName, AppData) == true)
                {
                    // filePath changes only after a good read, so a failed Open never makes later
                    // Saves write to that file.
                    filePath = fileName;
                    instanceFrmCh.LoadData(AppData.dataChannel);
                }
                else
                {
                    if (lang == "Китайский")
                    {
                        System.Windows.Forms.MessageBox.Show("读取文件失败！");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Потерпел неудачу!");
                    }
                }
            }
        }

        private void mFile_Save_Click(object sender, System.EventArgs e)
        {
            if (!instanceFrmCh.Visible)
            {
                instanceFrmCh.Visible = true;
            }

            //提示文件保存路径是否存在
            if (filePath != null)
            {
                // OpenOrCreate keeps an existing file's bytes, so the stream is truncated to zero
                // length first. Otherwise, output shorter than the old file would leave stale XML
                // at the end.
                Stream myStream = new FileStream(filePath, FileMode.OpenOrCreate);
                //在保存之前，需要将文件流清空
                myStream.Seek(0, SeekOrigin.Begin);
                myStream.SetLength(0);

                FileTools ft = new FileTools();
                if (ft.save(myStream, AppData) == false)
                {
                    if (lang == "Китайский")
                    {
                        System.Windows.Forms.MessageBox.Show("保存失败!", "提示");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Неудача!", "Tips");
                    }
                }

                // The stream is closed on both the success and failure paths of save. An exception
                // from save would skip this close.
                myStream.Close();
            }
            else
                mFile_SaveAs.PerformClick();
        }

        private void mFile_SaveAs_Click(object sender, System.EventArgs e)
        {
            Stream myStream = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "Xml файл (*.xml)|*.xml";
            saveFileDialog.ValidateNames = true;
            saveFileDialog.AddExtension = true;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CheckPathExists = true;



            if (!instanceFrmCh.Visible)
            {
                instanceFrmCh.Visible = true;
            }

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // filePath is set before the save result is known, so later Saves target this file
                // even if this save reports failure.
                if ((myStream = saveFileDialog.OpenFile()) != null)
                {
                    filePath = saveFileDialog.FileName;
                    FileTools ft = new FileTools();
                    if (ft.save(myStream, AppData) == false)
                    {
                        if (lang == "Китайский")
                        {
                            System.Windows.Forms.MessageBox.Show("保存失败!", "提示");
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Неудача!", "Tips");
                        }

                    }
                    myStream.Close();
                }
            }
        }


        private void mFile_Exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reopens the channel form only when it is hidden; if it is already visible, nothing
        /// happens.
        /// </summary>
        private void mEdit_Channel_Click(object sender, System.EventArgs e)
        {
            if (!instanceFrmCh.Visible)
            {
                instanceFrmCh.Show();
            }
        }

        /// <summary>
        /// Opens a modal editor on the system-function table of the current AppData. The SysInfo
        /// toolbar button uses this same handler.
        /// </summary>
        private void mEdit_SystemFunc_Click(object sender, System.EventArgs e)
        {
            Frm_SysFunc instanceFrmSysFunc = new Frm_SysFunc(AppData.dataSysFunc);
            instanceFrmSysFunc.ShowDialog();
        }


        private void mEdit_AllChannel_Click(object sender, EventArgs e)
        {
            if (!instanceFrmCh.Visible)
            {
                instanceFrmCh.Visible = true;
            }
            // The all-channel dialog gets both the channel table and the channel form, so it can
            // act on the grid while it stays modal.
            Frm_EditChn instanceFrmEditChn = new Frm_EditChn(AppData.dataChannel,instanceFrmCh);
            instanceFrmEditChn.ShowDialog();
        }



        private void mProgram_Write_Click(object sender, System.EventArgs e)
        {
            string[] portNames = SerialPort.GetPortNames();

            if (!instanceFrmCh.Visible)
            {
                instanceFrmCh.Visible = true;
            }

            // portName is checked for null or empty, not for presence in portNames. A stale name
            // still reaches Frm_Progress.
            if (!string.IsNullOrEmpty(portName) && portNames.Length > 0)
            {
                // Frm_Progress works on the current AppData. Write does not read any data back
                // from it after the dialog closes.
                Frm_Progress instanceFrmProgress = new Frm_Progress(AppData);
                // Both Chinese and Chinese TW get the Chinese title; any other lang value gets the
                // Russian one.
                if (lang == "Китайский" || lang == "Chinese TW")
                {
                    instanceFrmProgress.Text = "写频";
                }
                else
                {
                    instanceFrmProgress.Text = "Запись";
                }
                instanceFrmProgress.portName = portName;
                instanceFrmProgress.ShowDialog();
            }
            else
            {
                if (lang == "Китайский" || lang == "Chinese TW")
                {
                    System.Windows.Forms.MessageBox.Show("端口不存在!");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Порт недействителен!");
                }
            }
        }

        private void mProgram_Read_Click(object sender, System.EventArgs e)
        {
            string[] portNames = SerialPort.GetPortNames();

            if (!instanceFrmCh.Visible)
            {
                instanceFrmCh.Visible = true;
            }

            // Read uses the same port check as Write.
            if (!string.IsNullOrEmpty(portName) && portNames.Length > 0)
            {
                Frm_Progress instanceFrmProgress = new Frm_Progress(AppData);
                if (lang == "Китайский" || lang == "Chinese TW")
                {
                    instanceFrmProgress.Text = "读频";
                }
                else
                {
                    instanceFrmProgress.Text = "Чтение";
                }
                instanceFrmProgress.portName = portName;
                if (instanceFrmProgress.ShowDialog() == DialogResult.OK)
                {
                    if (lang == "Китайский")
                    { 
                        System.Windows.Forms.MessageBox.Show("读频成功！", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else if (lang == "Chinese TW")
                    {
                        System.Windows.Forms.MessageBox.Show("讀頻成功！", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Успех！", "Сообщение", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    // After a successful read, the form's appData replaces AppData, and the grid
                    // is reloaded from the new channel table.
                    AppData = instanceFrmProgress.appData;
                    //重新为每个通道赋值
                    instanceFrmCh.LoadData(AppData.dataChannel);
                }

            }
            else
            {
                if (lang == "Китайский")
                {
                    System.Windows.Forms.MessageBox.Show("端口不存在!");
                }
                else if (lang == "Chinese TW")
                {
                    System.Windows.Forms.MessageBox.Show("端口不存在!");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Порт недействителен!");
                }

            }
        }

        private void mSet_Port_Click(object sender, System.EventArgs e)
        {
            // The chosen port goes to the label and to the INI file, where the next start reads it.
            string path = AppDomain.CurrentDomain.BaseDirectory + "Настройки.ini";
            // The port dialog is seeded with the current port. Only an OK result changes portName.
            FormCom instanceFormCom = new FormCom(portName);
            if (instanceFormCom.ShowDialog() == DialogResult.OK)
            {
                portName = instanceFormCom.portName;

                label_Port.Text = portName;
                WritePrivateProfileString("Настройки", "Порт ", portName, path);
            }
        }

        private void mSet_Language_Click(object sender, System.EventArgs e)
        {
            // The previous language is saved, so the INI is rewritten and texts are reapplied only
            // when the value actually changed.
            string lan_LastCh = lang;
            string path = AppDomain.CurrentDomain.BaseDirectory + "Настройки.ini";
            FormLanguage instanceFormLanguage = new FormLanguage();
            if (instanceFormLanguage.ShowDialog() == DialogResult.OK)
            {
                if(lang!=lan_LastCh)
                {
                    WritePrivateProfileString("Настройки", "Язык", lang, path);
                    changeFormLanguage(lang);
                }
                
            }
        }

        private void mHelp_About_Click(object sender, EventArgs e)
        {
            Frm_About instanceFrmAbout = new Frm_About();
            instanceFrmAbout.ShowDialog();
        }



        /// <summary>
        /// Both menuStrip and toolStrip Click events are wired here. Any click on either strip
        /// clears the channel grid's current cell.
        /// </summary>
        private void menuStrip_Click(object sender, EventArgs e)
        {
            instanceFrmCh.dGV.CurrentCell = null;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The channel form is closed first. Setting Cancel to false lets the main window
            // close.
            instanceFrmCh.Close();
            e.Cancel = false;
        }



        #region 界面的UI国际化

        /// <summary>
        /// Chooses a UI culture: zh-CN for the Chinese value, zh-TW for Chinese TW, and ru-RU for
        /// every other value. ComponentResourceManager then loads texts for that culture, and each
        /// item is updated by its Name.
        /// </summary>
        public void changeFormLanguage(string lang)
        {

            if (lang == "Китайский")
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else if (lang == "Chinese TW")
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ru-RU");
            }

            System.ComponentModel.ComponentResourceManager resources = new
                System.ComponentModel.ComponentResourceManager(typeof(FormMain));

            // The foreach loops over menuStrip, m_Program, m_Setting and m_Help cast every item to
            // ToolStripMenuItem. Adding a separator to any of them would throw
            // InvalidCastException.
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                resources.ApplyResources(item, item.Name);
            }

            // m_File and m_Edit contain separators, so they are walked by index as plain
            // ToolStripItem objects.
            for (int i = 0; i < m_File.DropDownItems.Count; i++)
            {
                resources.ApplyResources(m_File.DropDownItems[i], m_File.DropDownItems[i].Name);
            }

            for (int i = 0; i < m_Edit.DropDownItems.Count; i++)
            {
                resources.ApplyResources(m_Edit.DropDownItems[i], m_Edit.DropDownItems[i].Name);
            }


            foreach (ToolStripMenuItem item in m_Program.DropDownItems)
            {
                resources.ApplyResources(item, item.Name);
            }

            foreach (ToolStripMenuItem item in m_Setting.DropDownItems)
            {
                resources.ApplyResources(item, item.Name);
            }

            foreach (ToolStripMenuItem item in m_Help.DropDownItems)
            {
                resources.ApplyResources(item, item.Name);
            }

            foreach (ToolStripItem item in toolStrip.Items)
            {
                // Only exact ToolStripButton items are localized; the separators between buttons
                // are skipped by this type-name test.
                if (item.GetType().ToString() == "System.Windows.Forms.ToolStripButton")
                {
                    resources.ApplyResources(item, item.Name);
                }
            }

            // Only the Chinese value keeps the default toolbar images. Chinese TW and all other
            // values get the _Eng images.
            if (lang == "Китайский")
            {

                tsBtn_New.Image = global::RalnoNix.Properties.Resources.New;
                tsBtn_Open.Image = global::RalnoNix.Properties.Resources.Open;
                tsBtn_Save.Image = global::RalnoNix.Properties.Resources.Save;
                tsBtn_SysInfo.Image = global::RalnoNix.Properties.Resources.SystemInfo;
                tsBtn_Read.Image = global::RalnoNix.Properties.Resources.Read;
                tsBtn_Write.Image = global::RalnoNix.Properties.Resources.Write;

            }
            else
            {
                tsBtn_New.Image = global::RalnoNix.Properties.Resources.New_Eng;
                tsBtn_Open.Image = global::RalnoNix.Properties.Resources.Open_Eng;
                tsBtn_Save.Image = global::RalnoNix.Properties.Resources.Save_Eng;
                tsBtn_SysInfo.Image = global::RalnoNix.Properties.Resources.SystemInfo_Eng;
                tsBtn_Read.Image = global::RalnoNix.Properties.Resources.Read_Eng;
                tsBtn_Write.Image = global::RalnoNix.Properties.Resources.Write_Eng;

            }
            // The channel form gets the same lang string and applies its own localization.
            instanceFrmCh.changeFormLanguage(lang);


        }

        #endregion

        /// <summary>
        /// The timer is enabled at creation with a 1000 ms interval, so the date label refreshes
        /// about once a second. It uses the current culture's default date format.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            label_Date.Text = DateTime.Now.ToString();
        }


        /// <summary>
        /// These are the kernel32 INI profile functions. Every INI read and write in this form goes
        /// through them.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,
        string val, string filePath); //声明写入INI文件的API函数
        [DllImport("kernel32")]
        private static extern long GetPrivateProfileString(string section, string key,
        string def, StringBuilder retVal, int size, string filePath);//声明读取INI文件的API函数

        private void mProgram_Tune_Click(object sender, EventArgs e)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "Настройки.ini";

            RalnoNix.Frm_TunePath instanceFrmtunepath = new RalnoNix.Frm_TunePath();
            // TunePath is written back after the dialog closes, whatever result the dialog
            // returned. This menu item is visible only when the stored tune value matched in
            // getSettingFile.
            instanceFrmtunepath.ShowDialog();

            WritePrivateProfileString("Настройки", "Путь", RalnoNix.Frm_TunePath.TunePath, path);
        }


        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns timer1, before the base form is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls, then applies localized resources by control name.
        /// Several toolbar buttons are wired to the same handlers as the menu items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.m_File = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_New = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mFile_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_Channel = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_SystemFunc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mEdit_AllChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Program = new System.Windows.Forms.ToolStripMenuItem();
            this.mProgram_Write = new System.Windows.Forms.ToolStripMenuItem();
            this.mProgram_Read = new System.Windows.Forms.ToolStripMenuItem();
            this.mProgram_Tune = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.mSet_Port = new System.Windows.Forms.ToolStripMenuItem();
            this.mSet_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.mHelp_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtn_New = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Open = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_SysInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Read = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Write = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_model = new System.Windows.Forms.Label();
            this.label_Date = new System.Windows.Forms.Label();
            this.label_Empty = new System.Windows.Forms.Label();
            this.label_FreqRange = new System.Windows.Forms.Label();
            this.label_Port = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_File,
            this.m_Edit,
            this.m_Program,
            this.m_Setting,
            this.m_Help});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Click += new System.EventHandler(this.menuStrip_Click);
            // 
            // m_File
            // 
            this.m_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFile_New,
            this.mFile_Open,
            this.mFile_Save,
            this.mFile_SaveAs,
            this.toolStripSeparator2,
            this.mFile_Exit});
            this.m_File.Name = "m_File";
            resources.ApplyResources(this.m_File, "m_File");
            // 
            // mFile_New
            // 
            this.mFile_New.Name = "mFile_New";
            resources.ApplyResources(this.mFile_New, "mFile_New");
            this.mFile_New.Click += new System.EventHandler(this.mFile_New_Click);
            // 
            // mFile_Open
            // 
            this.mFile_Open.Name = "mFile_Open";
            resources.ApplyResources(this.mFile_Open, "mFile_Open");
            this.mFile_Open.Click += new System.EventHandler(this.mFile_Open_Click);
            // 
            // mFile_Save
            // 
            this.mFile_Save.Name = "mFile_Save";
            resources.ApplyResources(this.mFile_Save, "mFile_Save");
            this.mFile_Save.Click += new System.EventHandler(this.mFile_Save_Click);
            // 
            // mFile_SaveAs
            // 
            this.mFile_SaveAs.Name = "mFile_SaveAs";
            resources.ApplyResources(this.mFile_SaveAs, "mFile_SaveAs");
            this.mFile_SaveAs.Click += new System.EventHandler(this.mFile_SaveAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mFile_Exit
            // 
            this.mFile_Exit.Name = "mFile_Exit";
            resources.ApplyResources(this.mFile_Exit, "mFile_Exit");
            this.mFile_Exit.Click += new System.EventHandler(this.mFile_Exit_Click);
            // 
            // m_Edit
            // 
            this.m_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEdit_Channel,
            this.mEdit_SystemFunc,
            this.toolStripSeparator1,
            this.mEdit_AllChannel});
            this.m_Edit.Name = "m_Edit";
            resources.ApplyResources(this.m_Edit, "m_Edit");
            // 
            // mEdit_Channel
            // 
            this.mEdit_Channel.Name = "mEdit_Channel";
            resources.ApplyResources(this.mEdit_Channel, "mEdit_Channel");
            this.mEdit_Channel.Click += new System.EventHandler(this.mEdit_Channel_Click);
            // 
            // mEdit_SystemFunc
            // 
            this.mEdit_SystemFunc.Name = "mEdit_SystemFunc";
            resources.ApplyResources(this.mEdit_SystemFunc, "mEdit_SystemFunc");
            this.mEdit_SystemFunc.Click += new System.EventHandler(this.mEdit_SystemFunc_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mEdit_AllChannel
            // 
            this.mEdit_AllChannel.Name = "mEdit_AllChannel";
            resources.ApplyResources(this.mEdit_AllChannel, "mEdit_AllChannel");
            this.mEdit_AllChannel.Click += new System.EventHandler(this.mEdit_AllChannel_Click);
            // 
            // m_Program
            // 
            this.m_Program.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProgram_Write,
            this.mProgram_Read,
            this.mProgram_Tune});
            this.m_Program.Name = "m_Program";
            resources.ApplyResources(this.m_Program, "m_Program");
            // 
            // mProgram_Write
            // 
            this.mProgram_Write.Name = "mProgram_Write";
            resources.ApplyResources(this.mProgram_Write, "mProgram_Write");
            this.mProgram_Write.Click += new System.EventHandler(this.mProgram_Write_Click);
            // 
            // mProgram_Read
            // 
            this.mProgram_Read.Name = "mProgram_Read";
            resources.ApplyResources(this.mProgram_Read, "mProgram_Read");
            this.mProgram_Read.Click += new System.EventHandler(this.mProgram_Read_Click);
            // 
            // mProgram_Tune
            // 
            this.mProgram_Tune.Name = "mProgram_Tune";
            resources.ApplyResources(this.mProgram_Tune, "mProgram_Tune");
            this.mProgram_Tune.Click += new System.EventHandler(this.mProgram_Tune_Click);
            // 
            // m_Setting
            // 
            this.m_Setting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSet_Port,
            this.mSet_Language});
            this.m_Setting.Name = "m_Setting";
            resources.ApplyResources(this.m_Setting, "m_Setting");
            // 
            // mSet_Port
            // 
            this.mSet_Port.Name = "mSet_Port";
            resources.ApplyResources(this.mSet_Port, "mSet_Port");
            this.mSet_Port.Click += new System.EventHandler(this.mSet_Port_Click);
            // 
            // mSet_Language
            // 
            this.mSet_Language.Name = "mSet_Language";
            resources.ApplyResources(this.mSet_Language, "mSet_Language");
            this.mSet_Language.Click += new System.EventHandler(this.mSet_Language_Click);
            // 
            // m_Help
            // 
            this.m_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mHelp_About});
            this.m_Help.Name = "m_Help";
            resources.ApplyResources(this.m_Help, "m_Help");
            // 
            // mHelp_About
            // 
            this.mHelp_About.Name = "mHelp_About";
            resources.ApplyResources(this.mHelp_About, "mHelp_About");
            this.mHelp_About.Click += new System.EventHandler(this.mHelp_About_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_New,
            this.tsBtn_Open,
            this.tsBtn_Save,
            this.toolStripButton4,
            this.tsBtn_SysInfo,
            this.toolStripButton7,
            this.tsBtn_Read,
            this.tsBtn_Write});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Click += new System.EventHandler(this.menuStrip_Click);
            // 
            // tsBtn_New
            // 
            this.tsBtn_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_New, "tsBtn_New");
            this.tsBtn_New.Name = "tsBtn_New";
            this.tsBtn_New.Click += new System.EventHandler(this.mFile_New_Click);
            // 
            // tsBtn_Open
            // 
            this.tsBtn_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Open, "tsBtn_Open");
            this.tsBtn_Open.Name = "tsBtn_Open";
            this.tsBtn_Open.Click += new System.EventHandler(this.mFile_Open_Click);
            // 
            // tsBtn_Save
            // 
            this.tsBtn_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Save, "tsBtn_Save");
            this.tsBtn_Save.Name = "tsBtn_Save";
            this.tsBtn_Save.Click += new System.EventHandler(this.mFile_Save_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            // 
            // tsBtn_SysInfo
            // 
            this.tsBtn_SysInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_SysInfo, "tsBtn_SysInfo");
            this.tsBtn_SysInfo.Name = "tsBtn_SysInfo";
            this.tsBtn_SysInfo.Click += new System.EventHandler(this.mEdit_SystemFunc_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Name = "toolStripButton7";
            resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
            // 
            // tsBtn_Read
            // 
            this.tsBtn_Read.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Read, "tsBtn_Read");
            this.tsBtn_Read.Name = "tsBtn_Read";
            this.tsBtn_Read.Click += new System.EventHandler(this.mProgram_Read_Click);
            // 
            // tsBtn_Write
            // 
            this.tsBtn_Write.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Write, "tsBtn_Write");
            this.tsBtn_Write.Name = "tsBtn_Write";
            this.tsBtn_Write.Click += new System.EventHandler(this.mProgram_Write_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_model);
            this.panel1.Controls.Add(this.label_Date);
            this.panel1.Controls.Add(this.label_Empty);
            this.panel1.Controls.Add(this.label_FreqRange);
            this.panel1.Controls.Add(this.label_Port);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label_model
            // 
            resources.ApplyResources(this.label_model, "label_model");
            this.label_model.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_model.Name = "label_model";
            // 
            // label_Date
            // 
            resources.ApplyResources(this.label_Date, "label_Date");
            this.label_Date.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Date.Name = "label_Date";
            // 
            // label_Empty
            // 
            resources.ApplyResources(this.label_Empty, "label_Empty");
            this.label_Empty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Empty.Name = "label_Empty";
            // 
            // label_FreqRange
            // 
            resources.ApplyResources(this.label_FreqRange, "label_FreqRange");
            this.label_FreqRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_FreqRange.Name = "label_FreqRange";
            // 
            // label_Port
            // 
            resources.ApplyResources(this.label_Port, "label_Port");
            this.label_Port.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Port.Name = "label_Port";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            ldr.d.load_resources(this);

        }



        #endregion
    }
}
