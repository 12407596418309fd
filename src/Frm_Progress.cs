/*
 * Runs a whole write or read of a radio's memory on a background thread while a modal dialog shows
 * progress. Shown starts Transfer, which opens the port and moves 16-byte blocks, each with an
 * acknowledged request. The result goes back to the UI thread through BeginInvoke, where Finish
 * sets DialogResult and closes the dialog. Write builds its blocks from appData with MakeBlocks;
 * Read decodes a memory image into a new DataSetApp that replaces appData only on success.
 * Frequencies travel as BCD and tones as indexes into Frm_Channel.Tones.
 */
namespace RalnoNix
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using RalnoNix.Data;

    /// <summary>
    /// Moves a set to or from the radio over the serial port, off the UI thread. FormMain tells
    /// Write from Read only by the title it sets: "写频" or "Запись" is Write. A good transfer
    /// closes with OK (a Read leaves the new set in appData); any failure shows a message and
    /// closes with Cancel, leaving appData as it was.
    /// </summary>
    public class Frm_Progress : Form
    {
        /// <summary>
        /// The radio sends this byte in reply to the program command and to every written block.
        /// </summary>
        private const byte ACK = 0x06;
        /// <summary>
        /// Size of a channel record and of a transfer block.
        /// </summary>
        private const int BLOCK = 16;
        private const int ADDR_SYS = 0x100;
        private const int ADDR_TUNE = 0x200;
        private const int ADDR_JMP = 0x300;
        /// <summary>
        /// Must be set before the dialog is shown, since the port is opened with it.
        /// </summary>
        public string portName = null;
        public DataSetApp appData = null;
        private Label label_Info;
        private ProgressBar progressBar;

        public Frm_Progress(DataSetApp data)
        {
            this.InitializeComponent();
            this.appData = data;
        }

        private void Frm_Progress_Shown(object sender, EventArgs e)
        {
            // The caller sets the title before showing the dialog, so it is known here.
            bool write = this.Text == "写频" || this.Text == "Запись";
            if (FormMain.lang == "Китайский")
            {
                this.label_Info.Text = write ? "正在写频..." : "正在读频...";
            }
            else
            {
                this.label_Info.Text = write ? "Идет запись..." : "Идет чтение...";
            }
            // The transfer runs off the UI thread so the dialog keeps painting. As a background
            // thread it does not keep the process alive.
            Thread worker = new Thread(() => this.Transfer(write));
            worker.IsBackground = true;
            worker.Start();
        }

        private void Transfer(bool write)
        {
            bool result;
            try
            {
                // Timeouts, a missing port or an unreadable file all throw and end as a failed
                // transfer.
                result = write ? this.WriteRadio() : this.ReadRadio();
            }
            catch (Exception)
            {
                result = false;
            }
            // Finish must run on the UI thread because it shows a message and closes the form.
            // BeginInvoke queues it after any progress updates already posted.
            this.BeginInvoke(new Action(() => this.Finish(write, result)));
        }

        private void Finish(bool write, bool result)
        {
            if (!result)
            {
                if (FormMain.lang == "Китайский")
                {
                    MessageBox.Show(write ? "写频失败!" : "读频失败!", "提示");
                }
                else
                {
                    MessageBox.Show(write ? "Ошибка записи!" : "Ошибка чтения!", "Сообщение");
                }
            }
            // Setting DialogResult closes the modal dialog; with ControlBox off, this is the only
            // way it closes.
            this.DialogResult = result ? DialogResult.OK : DialogResult.Cancel;
        }

        private void ShowProgress(int done, int total)
        {
            // Posted rather than sent, so the worker does not wait for the UI.
            this.BeginInvoke(new Action(() =>
            {
                this.progressBar.Maximum = total;
                this.progressBar.Value = done;
            }));
        }

        private static bool OpenRadio(SerialPort port)
        {
            // A read or write that waits more than one second throws TimeoutException.
            port.ReadTimeout = 1000;
            port.WriteTimeout = 1000;
            port.Open();
            // The seven ASCII bytes of PROGRAM start the session, and any reply but ACK fails the
            // open.
            port.Write(Encoding.ASCII.GetBytes("PROGRAM"), 0, 7);
            return port.ReadByte() == ACK;
        }

        private static byte[] ReadBytes(SerialPort port, int count)
        {
            byte[] buffer = new byte[count];
            // Read can return fewer bytes than asked, so this loops until count is reached or a
            // timeout throws.
            for (int done = 0; done < count; )
            {
                done += port.Read(buffer, done, count - done);
            }
            return buffer;
        }

        /// <summary>
        /// The set as the radio's memory: channel i at 16 * i, the system settings at 0x100, the
        /// .ats file at 0x200 and the hop code at 0x300, each as (address, bytes).
        /// </summary>
        private List<KeyValuePair<int, byte[]>> MakeBlocks()
        {
            List<KeyValuePair<int, byte[]>> blocks = new List<KeyValuePair<int, byte[]>>();
            for (int i = 0; i < DataSetApp.MAX_CHANNEL_NUM; i++)
            {
                DataChnInfo chn = this.appData.dataChannel[i];
                byte[] block = new byte[BLOCK];
                PutFreq(block, 0, chn.RxFreq);
                PutFreq(block, 4, chn.TxFreq);
                PutTone(block, 8, chn.RxCtsDcs);
                PutTone(block, 10, chn.TxCtsDcs);
                // The flag byte holds power in bit 0, bandwidth in bit 1, scan add in bit 2, busy
                // lock in bit 3 and hop in bit 4. High power, narrow and scan on give 0b00111 =
                // 0x07.
                block[12] = (byte)((chn.PowerMode & 1) | (chn.BandWide & 1) << 1 | (chn.ScanAdd & 1) << 2
                    | (chn.BusyLock & 1) << 3 | (chn.Jmpfreq & 1) << 4);
                // Bytes 13 to 15 are filled with 0xFF.
                block[13] = block[14] = block[15] = 0xFF;
                blocks.Add(new KeyValuePair<int, byte[]>(BLOCK * i, block));
            }
            DataSysFunc sys = this.appData.dataSysFunc;
            // Each setting is cast to a byte, keeping its low eight bits; the two trailing 0xFF
            // values fill the block to 16 bytes.
            int[] values = { sys.Sql, sys.Sidekey, sys.ToT, sys.Scansw, sys.Voicesw, sys.Voicesel, sys.Rxemerg,
                sys.Voxsw, sys.Voxgain, sys.Voxrxdis, sys.Beep, sys.Save, sys.Hightxdis, sys.Lowtxdis, 0xFF, 0xFF };
            blocks.Add(new KeyValuePair<int, byte[]>(ADDR_SYS, Array.ConvertAll(values, v => (byte)v)));
            if (Frm_TunePath.TunePath != "")
            {
                byte[] tune = File.ReadAllBytes(Frm_TunePath.TunePath);
                // The .ats data must fit in the 0x100 bytes between 0x200 and 0x300. A larger file
                // makes MakeBlocks return null and the write fail.
                if (tune.Length > ADDR_JMP - ADDR_TUNE)
                {
                    return null;
                }
                // The file is cut into 16-byte blocks with a shorter last one; a 40-byte file
                // gives blocks of 16, 16 and 8 bytes at 0x200, 0x210 and 0x220.
                for (int done = 0; done < tune.Length; done += BLOCK)
                {
                    byte[] block = new byte[Math.Min(BLOCK, tune.Length - done)];
                    Array.Copy(tune, done, block, 0, block.Length);
                    blocks.Add(new KeyValuePair<int, byte[]>(ADDR_TUNE + done, block));
                }
            }
            if (Frm_TunePath.FlgSet)
            {
                // Low byte first, so code 0x1A2B goes as 2B 1A.
                blocks.Add(new KeyValuePair<int, byte[]>(ADDR_JMP, new byte[] { (byte)Frm_TunePath.JmpCode, (byte)(Frm_TunePath.JmpCode >> 8) }));
            }
            return blocks;
        }

        /// <summary>
        /// Write: "W AH AL N" and N bytes a block, each answered by ACK.
        /// </summary>
        private bool WriteRadio()
        {
            List<KeyValuePair<int, byte[]>> blocks = this.MakeBlocks();
            if (blocks == null)
            {
                return false;
            }
            // 9600 baud, 8 data bits, no parity, one stop bit; using closes the port on every
            // return.
            using (SerialPort port = new SerialPort(this.portName, 9600, Parity.None, 8, StopBits.One))
            {
                if (!OpenRadio(port))
                {
                    return false;
                }
                for (int i = 0; i < blocks.Count; i++)
                {
                    byte[] data = blocks[i].Value;
                    // The header is W, the address high byte, the address low byte and the length;
                    // channel 3 at 0x30 gives 57 00 30 10.
                    port.Write(new byte[] { (byte)'W', (byte)(blocks[i].Key >> 8), (byte)blocks[i].Key, (byte)data.Length }, 0, 4);
                    port.Write(data, 0, data.Length);
                    if (port.ReadByte() != ACK)
                    {
                        return false;
                    }
                    this.ShowProgress(i + 1, blocks.Count);
                }
                // E ends the session.
                port.Write("E");
            }
            return true;
        }

        /// <summary>
        /// Read: "R AH AL N" a block, answered by "W AH AL N" and N bytes; then the channels and
        /// settings are taken into a new set.
        /// </summary>
        private bool ReadRadio()
        {
            // Covers the channels up to and including the system block, 0x110 bytes or 17 blocks;
            // the .ats and hop areas are not read.
            byte[] memory = new byte[ADDR_SYS + BLOCK];
            using (SerialPort port = new SerialPort(this.portName, 9600, Parity.None, 8, StopBits.One))
            {
                if (!OpenRadio(port))
                {
                    return false;
                }
                for (int addr = 0; addr < memory.Length; addr += BLOCK)
                {
                    byte[] ask = { (byte)'R', (byte)(addr >> 8), (byte)addr, BLOCK };
                    port.Write(ask, 0, 4);
                    byte[] head = ReadBytes(port, 4);
                    // The reply header must echo the request with W in place of R, or the read
                    // fails.
                    ask[0] = (byte)'W';
                    for (int i = 0; i < 4; i++)
                    {
                        if (head[i] != ask[i])
                        {
                            return false;
                        }
                    }
                    Array.Copy(ReadBytes(port, BLOCK), 0, memory, addr, BLOCK);
                    // Progress counts blocks, so addr 0x20 is block 3 of 17.
                    this.ShowProgress(addr / BLOCK + 1, memory.Length / BLOCK);
                }
                port.Write("E");
            }
            // A fresh set keeps its defaults for anything not read, and appData is replaced only
            // after every block has arrived.
            DataSetApp data = new DataSetApp();
            for (int i = 0; i < DataSetApp.MAX_CHANNEL_NUM; i++)
            {
                int at = BLOCK * i;
                DataChnInfo chn = data.dataChannel[i];
                // A channel with no Rx frequency is unused and keeps the defaults.
                chn.RxFreq = GetFreq(memory, at);
                if (chn.RxFreq == "")
                {
                    continue;
                }
                chn.TxFreq = GetFreq(memory, at + 4);
                chn.RxCtsDcs = GetTone(memory, at + 8);
                chn.TxCtsDcs = GetTone(memory, at + 10);
                // The flag bits unpack the same way MakeBlocks packs them.
                chn.PowerMode = memory[at + 12] & 1;
                chn.BandWide = memory[at + 12] >> 1 & 1;
                chn.ScanAdd = memory[at + 12] >> 2 & 1;
                chn.BusyLock = memory[at + 12] >> 3 & 1;
                chn.Jmpfreq = memory[at + 12] >> 4 & 1;
            }
            DataSysFunc sys = data.dataSysFunc;
            // A 0xFF byte keeps the new set's default; any other byte becomes the setting.
            Func<int, int, int> get = (offset, old) => memory[ADDR_SYS + offset] == 0xFF ? old : memory[ADDR_SYS + offset];
            sys.Sql = get(0, sys.Sql);
            sys.Sidekey = get(1, sys.Sidekey);
            sys.ToT = get(2, sys.ToT);
            sys.Scansw = get(3, sys.Scansw);
            sys.Voicesw = get(4, sys.Voicesw);
            sys.Voicesel = get(5, sys.Voicesel);
            sys.Rxemerg = get(6, sys.Rxemerg);
            sys.Voxsw = get(7, sys.Voxsw);
            sys.Voxgain = get(8, sys.Voxgain);
            sys.Voxrxdis = get(9, sys.Voxrxdis);
            sys.Beep = get(10, sys.Beep);
            sys.Save = get(11, sys.Save);
            sys.Hightxdis = get(12, sys.Hightxdis);
            sys.Lowtxdis = get(13, sys.Lowtxdis);
            this.appData = data;
            return true;
        }

        /// <summary>
        /// "462.56250" is 46256250 in 10 Hz units, sent as BCD low byte first: 50 62 25 46.
        /// An empty frequency is FF FF FF FF.
        /// </summary>
        private static void PutFreq(byte[] block, int at, string freq)
        {
            // The point is dropped and the first eight digits kept; ParseFreq's five-decimal text
            // of a three-digit MHz value has exactly eight.
            string digits = freq == "" ? "FFFFFFFF" : freq.Replace(".", "").Substring(0, 8);
            for (int i = 0; i < 4; i++)
            {
                // Pairs are taken from the right, so i = 0 reads 50 from 46256250, and parsing it
                // as hex gives the BCD byte 0x50.
                block[at + i] = Convert.ToByte(digits.Substring(6 - 2 * i, 2), 16);
            }
        }

        private static string GetFreq(byte[] memory, int at)
        {
            // Four 0xFF bytes mark an unused channel, whatever the byte order.
            if (BitConverter.ToUInt32(memory, at) == 0xFFFFFFFF)
            {
                return "";
            }
            // Bytes are read high first to undo PutFreq: 50 62 25 46 gives 46256250, and a point
            // after three digits makes 462.56250.
            string digits = memory[at + 3].ToString("X2") + memory[at + 2].ToString("X2") + memory[at + 1].ToString("X2") + memory[at].ToString("X2");
            return digits.Substring(0, 3) + "." + digits.Substring(3);
        }

        /// <summary>
        /// A tone is sent as its place in Frm_Channel.Tones, low byte first.
        /// </summary>
        private static void PutTone(byte[] block, int at, string tone)
        {
            int index = Math.Max(0, Array.IndexOf(Frm_Channel.Tones, tone));
            block[at] = (byte)index;
            block[at + 1] = (byte)(index >> 8);
        }

        private static string GetTone(byte[] memory, int at)
        {
            int index = memory[at] | memory[at + 1] << 8;
            // An index past the end of the list reads back as off.
            return index < Frm_Channel.Tones.Length ? Frm_Channel.Tones[index] : Frm_Channel.Tones[0];
        }

        private void InitializeComponent()
        {
            this.label_Info = new Label();
            this.progressBar = new ProgressBar();
            base.SuspendLayout();
            this.label_Info.Location = new System.Drawing.Point(12, 12);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(300, 20);
            this.progressBar.Location = new System.Drawing.Point(12, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 23);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(324, 78);
            base.ControlBox = false;
            base.Controls.Add(this.progressBar);
            base.Controls.Add(this.label_Info);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "Frm_Progress";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Shown += new EventHandler(this.Frm_Progress_Shown);
            base.ResumeLayout(false);
        }
    }
}
