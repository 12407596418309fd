/*
 * Holds one in-memory configuration set: sixteen channel records, one block of system options,
 * arrays of power and squelch entries, and one block of tuning values. A DataSetApp builds all of
 * these with their defaults. Every class here is a plain holder. Its properties read and write a
 * private field with no range checks, so limits must be enforced by callers. The only state shared
 * between instances is the static DataChnInfo.counts. DataSetApp resets it to zero and each
 * DataChnInfo constructor increments it, so a new set numbers its channels "1" to "16". FileTools
 * copies the channel records and fourteen DataSysFunc options to and from XML.
 */
using System;
namespace RalnoNix.Data
{
    /// <summary>
    /// Root object of the configuration. After construction every array slot and every sub-object
    /// is non-null, so callers can index without null checks.
    /// </summary>
    public class DataSetApp
    {
        /// <summary>
        /// Sets the size of dataChannel and the loop bound FileTools uses when saving and copying
        /// channels. The initializer below uses an explicit size, so its element count must match
        /// this value or the code does not compile.
        /// </summary>
        public const int MAX_CHANNEL_NUM = 16;
        /// <summary>
        /// Public bounds for callers. The frequency setters in DataChnInfo store whatever string
        /// they are given and never compare it with these values.
        /// </summary>
        public const int theMaxFreq = 52000000;
        public const int theMinFreq = 10000000;
        /// <summary>
        /// These fields start null and are assigned only in the constructor. A DataSetApp created
        /// any other way would hold nulls.
        /// </summary>
        public DataChnInfo[] dataChannel = null;
        public DataSysFunc dataSysFunc = null;
        public DatPowInfo[] dataPowerInfor = null;
        public DatSqlInfo[] dataSqlInfor = null;
        public Dat1846Info data1846S = null;
        public DataSetApp()
        {
            // The counter must be reset before the channels are created. Without the reset, a
            // second DataSetApp (FileTools.read builds one each call) would number its channels
            // "17" to "32" instead of "1" to "16".
            DataChnInfo.counts = 0;
            // Each slot gets a distinct object. An array of a reference type created without an
            // initializer would hold nulls, and saveChannelInfo dereferences every slot.
            this.dataChannel = new DataChnInfo[MAX_CHANNEL_NUM]{new DataChnInfo(), new DataChnInfo(),
                                           new DataChnInfo(), new DataChnInfo(),
                                           new DataChnInfo(), new DataChnInfo(),
                                           new DataChnInfo(), new DataChnInfo(),
                                           new DataChnInfo(), new DataChnInfo(),
                                           new DataChnInfo(), new DataChnInfo(),
                                           new DataChnInfo(), new DataChnInfo(),
                                           new DataChnInfo(), new DataChnInfo() };
            this.dataSysFunc = new DataSysFunc();
            // Twenty-five distinct DatPowInfo objects, each starting with all four values at zero.
            this.dataPowerInfor = new DatPowInfo[25]{new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo(), new DatPowInfo(),
                                           new DatPowInfo()};
            // Thirteen distinct DatSqlInfo objects, each starting with both values at 16.
            this.dataSqlInfor = new DatSqlInfo[13]{new DatSqlInfo(), new DatSqlInfo(),
                                           new DatSqlInfo(), new DatSqlInfo(),
                                           new DatSqlInfo(), new DatSqlInfo(),
                                           new DatSqlInfo(), new DatSqlInfo(),
                                           new DatSqlInfo(), new DatSqlInfo(),
                                           new DatSqlInfo(), new DatSqlInfo(),
                                           new DatSqlInfo()};
            this.data1846S = new Dat1846Info();
        }

    }
    /// <summary>
    /// One channel record. The frequencies and tone codes are kept as text and the remaining
    /// options as ints. FileTools writes the ints with ToString and reads them back with int.Parse.
    /// </summary>
    public class DataChnInfo
    {
        /// <summary>
        /// Public and static, so it is shared by all instances and any code can change it. The
        /// DataChnInfo constructor reads it after incrementing, which makes the first record built
        /// after a reset get ID "1".
        /// </summary>
        public static int counts = 0;
        /// <summary>
        /// The empty value never survives construction, because the constructor always assigns
        /// ChannelID.
        /// </summary>
        private string channelID = "";
        /// <summary>
        /// Frequencies are stored as strings and passed through FileTools unchanged. No numeric
        /// form is kept here.
        /// </summary>
        private string rxFreq = "";
        private string txFreq = "";
        /// <summary>
        /// Both tone fields default to the same literal text rather than to a number or an empty
        /// string.
        /// </summary>
        private string rxCtsDcs = "ВЫКЛ";
        private string txCtsDcs = "ВЫКЛ";
        /// <summary>
        /// Defaults for a new channel: PowerMode, ScanAdd and BusyLock start at 1, BandWide and
        /// Jmpfreq at 0.
        /// </summary>
        private int    powerMode = 1;
        private int    bandWide = 0;
        private int    scanAdd = 1;
        private int    busyLock = 1;
        private int    jmpfreq = 0;
        public DataChnInfo()
        {
            DataChnInfo.counts++;
            // The ID comes from the shared counter. For example, the third record built after
            // DataSetApp resets counts gets ChannelID "3".
            ChannelID = DataChnInfo.counts.ToString();
        }
        /// <summary>
        /// The setter accepts any string, including duplicates. FileTools.read overwrites it with
        /// the file's value, so after a load an ID need not match the array position.
        /// </summary>
        public string ChannelID
        {
            get
            {
                return channelID;
            }
            set
            {
                channelID = value;
            }
        }
        public string RxFreq
        {
            get
            {
                return rxFreq;
            }
            set
            {
                rxFreq = value;
            }
        }        
        public string TxFreq
        {
            get
            {
                return txFreq;
            }
            set
            {
                txFreq = value;
            }
        }      
        public string RxCtsDcs
        {
            get
            {
                return rxCtsDcs;
            }
            set
            {
                rxCtsDcs = value;
            }
        }
        
        public string TxCtsDcs
        {
            get
            {
                return txCtsDcs;
            }
            set
            {
                txCtsDcs = value;
            }
        }        
        public int PowerMode
        {
            get
            {
                return powerMode;
            }
            set
            {
                powerMode = value;
            }
        }      
        public int BandWide
        {
            get
            {
                return bandWide;
            }
            set
            {
                bandWide = value;
            }
        }        
        public int ScanAdd
        {
            get
            {
                return scanAdd;
            }
            set
            {
                scanAdd = value;
            }
        }        
        public int BusyLock
        {
            get
            {
                return busyLock;
            }
            set
            {
                busyLock = value;
            }
        }        
        public int Jmpfreq
        {
            get
            {
                return jmpfreq;
            }
            set
            {
                jmpfreq = value;
            }
        }      
    }
    /// <summary>
    /// System-wide options. FileTools writes and reads only the fourteen int options from Sql to
    /// Lowtxdis. Jmpcode, Pwd, SuperPwd, Device and User stay in memory only.
    /// </summary>
    public class DataSysFunc
    {
        /// <summary>
        /// Defaults: Sql and ToT start at 5. The remaining ints start at 0 or 1 as declared.
        /// </summary>
        private int      sql = 5;
        private int      sidekey = 1;
        private int      toT = 5;
        private int      scansw = 0;
        private int      voicesw = 1;
        private int      voicesel = 1;
        private int      rxemerg = 0;
        private int      voxsw = 0;
        private int      voxgain = 1;
        private int      voxrxdis = 0;
        private int      beep = 1;
        private int      save = 1;
        private int      hightxdis = 1;
        private int      lowtxdis = 1;
        private int      jmpcode = 1;
        /// <summary>
        /// Pwd starts empty while SuperPwd starts with a non-empty default. Neither setter checks
        /// length or content.
        /// </summary>
        private string   pwd = "";
		private string   superpwd = "super";
        private string   device = "";
        private string   user = "";
        /// <summary>
        /// Any int is accepted, so range limits must be applied by the code that sets this value.
        /// </summary>
        public int Sql
        {
            get
            {
                return sql;
            }
            set
            {
                sql = value;
            }
        }
        public int Sidekey
        {
            get
            {
                return sidekey;
            }
            set
            {
                sidekey = value;
            }
        }
        /// <summary>
        /// Written second in the first system element by FileTools, ahead of Sidekey, even though
        /// it is declared after Sidekey here.
        /// </summary>
        public int ToT
        {
            get
            {
                return toT;
            }
            set
            {
                toT = value;
            }
        }
        public int Scansw
        {
            get
            {
                return scansw;
            }
            set
            {
                scansw = value;
            }
        }
        public int Voicesw
        {
            get
            {
                return voicesw;
            }
            set
            {
                voicesw = value;
            }
        }
        public int Voicesel
        {
            get
            {
                return voicesel;
            }
            set
            {
                voicesel = value;
            }
        }
        public int Rxemerg
        {
            get
            {
                return rxemerg;
            }
            set
            {
                rxemerg = value;
            }
        }
        public int Voxsw
        {
            get
            {
                return voxsw;
            }
            set
            {
                voxsw = value;
            }
        }
        public int Voxgain
        {
            get
            {
                return voxgain;
            }
            set
            {
                voxgain = value;
            }
        }
        public int Voxrxdis
        {
            get
            {
                return voxrxdis;
            }
            set
            {
                voxrxdis = value;
            }
        }
        public int Beep
        {
            get
            {
                return beep;
            }
            set
            {
                beep = value;
            }
        }
        /// <summary>
        /// FileTools writes Save before Beep in the second system element and reads them in that
        /// same order.
        /// </summary>
        public int Save
        {
            get
            {
                return save;
            }
            set
            {
                save = value;
            }
        }
        public int Hightxdis
        {
            get
            {
                return hightxdis;
            }
            set
            {
                hightxdis = value;
            }
        }
        public int Lowtxdis
        {
            get
            {
                return lowtxdis;
            }
            set
            {
                lowtxdis = value;
            }
        }
        public int Jmpcode
        {
            get
            {
                return jmpcode;
            }
            set
            {
                jmpcode = value;
            }
        }
        public string Pwd
        {
            get
            {
                return pwd;
            }
            set
            {
                pwd = value;
            }
        }
		/// <summary>
		/// Like Pwd, the setter stores the value as given, including null.
		/// </summary>
		public string SuperPwd
		{
		get
		{
			 return superpwd;
		}
		set
		{
			superpwd = value;
		}
		}
        public string Device
        {
            get
            {
                return device;
            }
            set
            {
                device = value;
            }
        }
        public string User
        {
            get
            {
                return user;
            }
            set
            {
                user = value;
            }
        }        
    }
    /// <summary>
    /// Four integer settings per entry, all starting at zero. FileTools neither saves nor loads
    /// them.
    /// </summary>
    public class DatPowInfo
    {
        private int low3Pow  = 0;
        private int high3Pow = 0;
        private int low4Pow  = 0;
        private int high4Pow = 0;
        public int Low3Pow
        {
            get
            {
                return low3Pow;
            }
            set
            {
                low3Pow = value;
            }
        }
        public int High3Pow
        {
            get
            {
                return high3Pow;
            }
            set
            {
                high3Pow = value;
            }
        }
        public int Low4Pow
        {
            get
            {
                return low4Pow;
            }
            set
            {
                low4Pow = value;
            }
        }
        public int High4Pow
        {
            get
            {
                return high4Pow;
            }
            set
            {
                high4Pow = value;
            }
        }

    }
    /// <summary>
    /// Marked serializable, so instances can go through .NET runtime serialization. DataSetApp,
    /// DataChnInfo, DataSysFunc and DatPowInfo do not carry this attribute.
    /// </summary>
    [Serializable()]   
    public class DatSqlInfo
    {
        /// <summary>
        /// Both values default to 16. Like DatPowInfo, they are not part of the XML written by
        /// FileTools.
        /// </summary>
        private int sql1Narrow = 16;
        private int sql1Wide   = 16;
        public int Sql1Narrow
        {
            get
            {
                return sql1Narrow;
            }
            set
            {
                sql1Narrow = value;
            }
        }
        public int Sql1Wide
        {
            get
            {
                return sql1Wide;
            }
            set
            {
                sql1Wide = value;
            }
        }
    }
    /// <summary>
    /// Serializable block of tuning values. Several items come in pairs whose names end in W and N,
    /// with the same defaults for both members of each pair.
    /// </summary>
    [Serializable()]   
    public class Dat1846Info
    {
        /// <summary>
        /// Non-zero defaults for the first twelve values. The noise and RSSI values below all start
        /// at 0.
        /// </summary>
        private int micAna  = 16;
        private int micDig  = 45;
        private int micTune = 8;
        private int txPow   = 8;
        private int mixFreqW = 47;
        private int mixFreqN = 47;
        private int ctcssW   = 13;
        private int ctcssN  = 13;
        private int dcsW    = 13;
        private int dcsN    = 13;
        private int dtmfCode = 45;
        private int voiCode  = 15;

        /// <summary>
        /// Six values for the W group and six matching values for the N group. Each property below
        /// reads or writes exactly one of them.
        /// </summary>
        private int noise1HW  = 0;
        private int noise1LW  = 0;
        private int noise2HW  = 0;
        private int noise2LW  = 0;
        private int rssi3HW   = 0;
        private int rssi3LW   = 0;

        private int noise1HN  = 0;
        private int noise1LN  = 0;
        private int noise2HN  = 0;
        private int noise2LN  = 0;
        private int rssi3HN   = 0;
        private int rssi3LN   = 0;


        public int 	MicAna
        {
            get
            {
                return micAna;
            }
            set
            {
                micAna = value;
            }
        }
        public int 	MicDig
        {
            get
            {
                return micDig;
            }
            set
            {
                micDig = value;
            }
        }
        public int 	MicTune
        {
            get
            {
                return micTune;
            }
            set
            {
                micTune = value;
            }
        }
        public int 	TxPow
        {
            get
            {
                return txPow;
            }
            set
            {
                txPow = value;
            }
        }
        public int 	MixFreqW
        {
            get
            {
                return mixFreqW;
            }
            set
            {
                mixFreqW = value;
            }
        }
        public int 	MixFreqN
        {
            get
            {
                return mixFreqN;
            }
            set
            {
                mixFreqN = value;
            }
        }
        public int CtcssW
        {
            get
            {
                return ctcssW;
            }
            set
            {
                ctcssW = value;
            }
        }
        public int CtcssN
        {
            get
            {
                return ctcssN;
            }
            set
            {
                ctcssN = value;
            }
        }
        public int DcsW
        {
            get
            {
                return dcsW;
            }
            set
            {
                dcsW = value;
            }
        }
        public int DcsN
        {
            get
            {
                return dcsN;
            }
            set
            {
                dcsN = value;
            }
        }
        public int DtmfCode
        {
            get
            {
                return dtmfCode;
            }
            set
            {
                dtmfCode = value;
            }
        }
        public int VoiCode
        {
            get
            {
                return voiCode;
            }
            set
            {
                voiCode = value;
            }
        }
        // Wide 
        public int Noise1HW
        {
            get
            {
               return noise1HW;
            }
            set
            {
                noise1HW = value;
            }
        }
        public int Noise1LW
        {
            get
            {
                return noise1LW;
            }
            set
            {
                noise1LW = value;
            }
        }
        public int Noise2HW
        {
            get
            {
                return noise2HW;
            }
            set
            {
                noise2HW = value;
            }
        }
        public int Noise2LW
        {
            get
            {
                return noise2LW;
            }
            set
            {
                noise2LW = value;
            }
        }
        public int Rssi3HW
        {
            get
            {
                return rssi3HW;
            }
            set
            {
                rssi3HW = value;
            }
        }
        public int Rssi3LW
        {
            get
            {
                return rssi3LW;
            }
            set
            {
                rssi3LW = value;
            }
        }

        // Narrow 
        public int Noise1HN
        {
            get
            {
                return noise1HN;
            }
            set
            {
                noise1HN = value;
            }
        }
        public int Noise1LN
        {
            get
            {
                return noise1LN;
            }
            set
            {
                noise1LN = value;
            }
        }
        public int Noise2HN
        {
            get
            {
                return noise2HN;
            }
            set
            {
                noise2HN = value;
            }
        }
        public int Noise2LN
        {
            get
            {
                return noise2LN;
            }
            set
            {
                noise2LN = value;
            }
        }
        public int Rssi3HN
        {
            get
            {
                return rssi3HN;
            }
            set
            {
                rssi3HN = value;
            }
        }
        public int Rssi3LN
        {
            get
            {
                return rssi3LN;
            }
            set
            {
                rssi3LN = value;
            }
        }



        
        /// <summary>
        /// Nine entries, so valid indices run from 0 to 8. The first five start at 0 and the last
        /// four at 5 to 8.
        /// </summary>
        private int[] voxLvVal = {0, 0, 0, 0, 0, 5, 6, 7, 8};


        /// <summary>
        /// No check is made beyond the array's own bounds. An Idx of 9 or -1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void SetVoxLvVal( int Idx, int val)
        {
            voxLvVal[ Idx] = val;
        }
        /// <summary>
        /// Same index range as SetVoxLvVal. An out-of-range Idx throws rather than returning a
        /// default.
        /// </summary>
        public int GetVoxLvVal(int Idx)
        {
            return voxLvVal[ Idx];
        }
        /// <summary>
        /// Separate from DataSysFunc.Jmpcode and with a different default (0 here, 1 there).
        /// Changing one never affects the other.
        /// </summary>
        private int jmpcode = 0;
        public int Jmpcode
        {
            get
            {
                return jmpcode;
            }
            set
            {
                jmpcode = value;
            }
        }        
    }
}
