using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using RalnoNix.Data;
using Xunit;

namespace RalnoNix.Tests
{
    /// <summary>
    /// The dialogs of the Edit and Settings menus, opened as FormMain opens them.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void SystemFunctionsReachTheData()
        {
            using (FormMain main = new FormMain())
            {
                main.Show();
                DataSysFunc data = Ui.Get<DataSetApp>(main, "AppData").dataSysFunc;
                bool gainOff = false, rxOff = false;
                int voxOn = 0;
                Ui.WithDialogs(() => Ui.Click(main, "mEdit_SystemFunc_Click"), dialog =>
                {
                    CheckBox vox = Ui.Get<CheckBox>(dialog, "cBox_Vox");
                    NumericUpDown gain = Ui.Get<NumericUpDown>(dialog, "Num_Voxgain");
                    Ui.Get<ComboBox>(dialog, "coBox_RxEmerg").SelectedIndex = 1;
                    Ui.Get<CheckBox>(dialog, "cBox_Beep").Checked = false;
                    vox.Checked = true;
                    gain.Value = 4;
                    voxOn = data.Voxsw;
                    vox.Checked = false;
                    gainOff = !gain.Enabled;
                    rxOff = !Ui.Get<CheckBox>(dialog, "cBox_VoxRx").Enabled;
                    dialog.Close();
                });
                Assert.Equal(1, data.Rxemerg);
                Assert.Equal(0, data.Beep);
                Assert.Equal(4, data.Voxgain);
                Assert.Equal(0, data.Voxsw);
                Assert.Equal(1, voxOn);
                Assert.True(gainOff && rxOff);
            }
        }

        [Fact]
        public void AllChannelsGetTheOptionsOnOkOnly()
        {
            using (FormMain main = new FormMain())
            {
                main.Show();
                DataChnInfo[] channels = Ui.Get<DataSetApp>(main, "AppData").dataChannel;
                DataGridView grid = Ui.Get<Frm_Channel>(main, "instanceFrmCh").dGV;
                Action<string> edit = button => Ui.WithDialogs(() => Ui.Click(main, "mEdit_AllChannel_Click"), dialog =>
                {
                    ComboBox[] boxes = Ui.Get<ComboBox[]>(dialog, "coBoxes");
                    boxes[1].SelectedItem = button == "btn_OK" ? "D023I" : "67.0";
                    boxes[2].SelectedIndex = button == "btn_OK" ? 0 : 1;
                    boxes[6].SelectedIndex = 1;
                    Ui.Get<Button>(dialog, button).PerformClick();
                });
                edit("btn_OK");
                foreach (DataChnInfo chn in channels)
                {
                    Assert.Equal("D023I", chn.TxCtsDcs);
                    Assert.Equal(0, chn.PowerMode);
                    Assert.Equal(1, chn.Jmpfreq);
                    Assert.Equal("ВЫКЛ", chn.RxCtsDcs);
                }
                Assert.Equal("低", grid[5, 15].FormattedValue);
                Assert.Equal("开", grid[9, 15].FormattedValue);
                edit("btn_Cancel");
                Assert.Equal("D023I", channels[15].TxCtsDcs);
                Assert.Equal(0, channels[15].PowerMode);
            }
        }

        [Fact]
        public void ChosenPortIsKeptForTheNextStart()
        {
            const string port = "/dev/ttyUSB77";
            Process.Start("ln", "-sf /dev/null " + port).WaitForExit();
            try
            {
                using (FormMain main = new FormMain())
                {
                    main.Show();
                    Ui.WithDialogs(() => Ui.Click(main, "mSet_Port_Click"), dialog =>
                    {
                        Ui.Get<ComboBox>(dialog, "cbB_Port").SelectedItem = port;
                        Ui.Get<Button>(dialog, "btn_OK").PerformClick();
                    });
                }
                Assert.Contains("Порт =" + port, File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "Настройки.ini"));
                FormMain.portName = null;
                using (FormMain main = new FormMain())
                {
                    main.Show();
                    Assert.Equal(port, FormMain.portName);
                    Assert.Equal(port, Ui.Get<Label>(main, "label_Port").Text);
                }
            }
            finally
            {
                File.Delete(port);
            }
        }
    }
}
