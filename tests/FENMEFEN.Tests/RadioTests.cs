using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RalnoNix.Data;
using Xunit;

namespace RalnoNix.Tests
{
    /// <summary>
    /// Frm_Progress as FormMain uses it, against the radio stand-in on a pseudo-terminal. The
    /// modem-line stand-in must be preloaded.
    /// </summary>
    public class RadioTests : IDisposable
    {
        readonly string port = Path.Combine(Path.GetTempPath(), "ttyRadio" + Guid.NewGuid().ToString("N"));
        readonly string memory = Path.GetTempFileName();
        Process socat;

        public RadioTests()
        {
            File.Delete(memory);
            Frm_TunePath.TunePath = "";
            Frm_TunePath.FlgSet = false;
        }

        public void Dispose()
        {
            if (socat != null && !socat.HasExited)
                socat.Kill();
        }

        void Start(string behind)
        {
            socat = Process.Start(new ProcessStartInfo("socat", "PTY,link=" + port + ",raw,echo=0 \"EXEC:" + behind + "\"") { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(port); i++)
                Thread.Sleep(50);
        }

        void StartRadio()
        {
            Start("mono " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Radio.exe") + " " + memory);
            // Mono's start may take most of the second that the program waits for an answer.
            Thread.Sleep(1500);
        }

        DialogResult Run(Frm_Progress progress, string title, out int messages)
        {
            DialogResult result = DialogResult.None;
            progress.Text = title;
            progress.portName = port;
            messages = Ui.WithDialogs(() => result = progress.ShowDialog());
            return result;
        }

        [Fact]
        public void WriteThenReadGivesBackTheSet()
        {
            StartRadio();
            DataSetApp data = new DataSetApp();
            DataChnInfo first = data.dataChannel[0], second = data.dataChannel[1];
            first.RxFreq = "462.56250";
            first.TxFreq = "467.56250";
            first.RxCtsDcs = "67.0";
            first.TxCtsDcs = "D754I";
            first.PowerMode = 0;
            first.Jmpfreq = 1;
            second.RxFreq = "136.01250";
            second.TxFreq = "";
            second.RxCtsDcs = "D023N";
            second.BandWide = 1;
            second.ScanAdd = 0;
            second.BusyLock = 0;
            data.dataSysFunc.Sql = 9;
            data.dataSysFunc.ToT = 10;
            data.dataSysFunc.Voxsw = 1;
            data.dataSysFunc.Voxgain = 4;
            data.dataSysFunc.Beep = 0;
            int messages;
            Assert.Equal(DialogResult.OK, Run(new Frm_Progress(data), "写频", out messages));
            Frm_Progress read = new Frm_Progress(new DataSetApp());
            Assert.Equal(DialogResult.OK, Run(read, "读频", out messages));
            Assert.Equal(0, messages);
            Ui.AssertSameSet(data, read.appData);
        }

        [Fact]
        public void WriteSendsTuneFileAndHopCode()
        {
            StartRadio();
            byte[] tune = new byte[40];
            new Random(1).NextBytes(tune);
            Frm_TunePath.TunePath = Path.GetTempFileName();
            File.WriteAllBytes(Frm_TunePath.TunePath, tune);
            Frm_TunePath.FlgSet = true;
            Frm_TunePath.JmpCode = 0x35B;
            int messages;
            Assert.Equal(DialogResult.OK, Run(new Frm_Progress(new DataSetApp()), "Запись", out messages));
            byte[] radio = File.ReadAllBytes(memory);
            Assert.Equal(tune, new ArraySegment<byte>(radio, 0x200, tune.Length));
            Assert.Equal(0xFF, radio[0x200 + tune.Length]);
            Assert.Equal(new byte[] { 0x5B, 0x03 }, new ArraySegment<byte>(radio, 0x300, 2));
        }

        [Fact]
        public void TuneFileOver256BytesFailsWithNothingSent()
        {
            StartRadio();
            Frm_TunePath.TunePath = Path.GetTempFileName();
            File.WriteAllBytes(Frm_TunePath.TunePath, new byte[257]);
            int messages;
            Assert.Equal(DialogResult.Cancel, Run(new Frm_Progress(new DataSetApp()), "写频", out messages));
            Assert.Equal(1, messages);
            Assert.False(File.Exists(memory));
        }

        [Fact]
        public void NoRadioEndsInCancelWithTheDataUntouched()
        {
            Start("sleep 30");
            DataSetApp data = new DataSetApp();
            Frm_Progress read = new Frm_Progress(data);
            int messages;
            Assert.Equal(DialogResult.Cancel, Run(read, "读频", out messages));
            Assert.Equal(1, messages);
            Assert.Same(data, read.appData);
        }

        [Fact]
        public void HopCodeInputTakesHexDigitsOnly()
        {
            Frm_TunePath.JmpCode = 0x31F;
            using (Frm_Input input = new Frm_Input())
            {
                input.Show();
                TextBox code = Ui.Get<TextBox>(input, "tB_Code");
                Button ok = Ui.Get<Button>(input, "btn_OK");
                Assert.Equal("031F", code.Text);
                foreach (string wrong in new[] { "", "12G" })
                {
                    code.Text = wrong;
                    Assert.Equal(1, Ui.WithDialogs(ok.PerformClick));
                    Assert.Equal(DialogResult.None, input.DialogResult);
                }
                code.Text = "3a5";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, input.DialogResult);
                Assert.Equal(0x3A5, Frm_TunePath.JmpCode);
            }
        }
    }
}
