/*
 * Writes a DataSetApp's sixteen channels and two groups of system options as indented XML, and
 * reads such a file back. save opens a root element, then saveChannelInfo writes one element per
 * channel and saveSystemInfo writes two option elements, each value stored as an attribute. read
 * walks every node, matches element names against literal strings, and takes attributes by
 * position. The attribute order in the two writers and the indices in read must therefore stay in
 * step, or values land in the wrong fields. read parses into a temporary set and copies into the
 * caller's object only when the root element was seen.
 */
using System.IO;
using System.Xml;


using ldr;
using RalnoNix.Data;
namespace RalnoNix
{
    class FileTools
    {
        /// <summary>
        /// Name of the root element. read treats any node with this name as proof that the file is
        /// one of these documents.
        /// </summary>
        private const string theNameOfCompany = "AT";
        /// <summary>
        /// Index 0 is the channel element name and indices 1 to 10 are the attribute names, in the
        /// order saveChannelInfo writes them. read expects the values in that same order.
        /// </summary>
        string[] nodeOfChannel = {"Данные_канала", "Номер_канала",
            "Частота_приема", "Частота_передачи", "Декодирование_субтонов",
            "Кодирование_субтонов", "Мощность_передачи", "Модуляция", 
            "Сканирование","Блокировка_занятости","Сдвиг_частоты",
            "可选信令","PTTID","倒频","脱网","Блокировка_занятости","静噪模式",
            "压扩","扰频","自动拨号存储"};
        /// <summary>
        /// Each inner array holds an element name followed by its attribute names. saveSystemInfo
        /// uses the first two arrays, and read matches their element names as literals.
        /// </summary>
        string[][] nodeOfSystemInfo = { 
                        new string[]{"Системный_параметр_1",
                                     "Уровень_шумоподавления","Время_ожидания_запуска",
                                     "Боковая_клавиша","Переключатель_сканирования","Голосовой_переключатель",
                                     "Выбор_голоса","Получение_сигнала_тревоги"},
                        new string[]{"Системный_параметр_2",
                                     "Функция_голосового_управления","Уровень_усиления_голосового_управления",
                                     "Отключение_голосового_управления_при_приеме","Экономия_энергии","Звуковой_сигнал",
                                    "Запрет_на_высокую_мощность","Запрет_на_низкое_энергопотребление"}
                                      ,
                        new string[]{"声控配置信息",
                                        "声控等级","声控延时"
                                    },
                        new string[]{"信道扫描参数",
                                        "扫描优先类型","优先信道","回扫时间A","回扫时间B","接收恢复延迟时间","发射恢复延迟时间",
                                        "扫描返回类型"},
                        new string[]{"可编程按键",
                                     "可编程按键1_短按","可编程按键1_长按","可编程按键2_短按","可编程按键2_长按"},
                        new string[]{"嵌入信息","信息"}
                        };
        string[][] nodeOfOthers = { new string[]{
                                 "DTMF编码","DTMF发码速率","DTMF预载波时间","首位数码时间","首位数码延迟"},
                              new string[] {"DTMF解码", "遥毙类型", "自动应答", "组呼码", "自动复位时间",
                                "ID码", "上线码", "下线码", "遥毙码"},
                              new string[] { "自动拨号存储器",
                              "存储器1", "存储器2", "存储器3", "存储器4", "存储器5", "存储器6", "存储器7", "存储器8"} };
    
        /// <summary>
        /// The caller owns the stream. With default XmlWriterSettings, CloseOutput is false, so
        /// xWri.Close leaves the stream open. Any exception during writing is swallowed and
        /// reported as false, and Close runs on both paths.
        /// </summary>
        public bool save(Stream path, DataSetApp dat)
        {
            bool result = false;
            XmlWriterSettings set = new XmlWriterSettings();
            set.Indent = true;
            // Together with Indent, this puts each attribute on its own line. Only the layout
            // changes; the attribute order that read relies on stays the same.
            set.NewLineOnAttributes = true;
            XmlWriter xWri = XmlWriter.Create(path, set);
            {
                try
                {
                    xWri.WriteStartDocument();
                    // The root element and the document are never ended explicitly.
                    // XmlWriter.Close below closes any elements left open.
                    xWri.WriteStartElement(theNameOfCompany);
                    saveChannelInfo(xWri, dat.dataChannel);
                    saveSystemInfo(xWri, dat.dataSysFunc);
                    // Set only after both sections are written, so a failure in either one yields
                    // false.
                    result = true;
                }
                catch
                {
                    result = false;
                }
            }
            xWri.Close();
            return result;
        }
        /// <summary>
        /// Always writes MAX_CHANNEL_NUM elements and dereferences each slot. This relies on dat
        /// being the fully populated array that the DataSetApp constructor builds.
        /// </summary>
        private void saveChannelInfo(XmlWriter xWri, DataChnInfo[] dat)
        {
            xWri.WriteStartElement("Список_параметров_канала");
            for (int i = 0; i < DataSetApp.MAX_CHANNEL_NUM; ++i)
            {
                xWri.WriteStartElement(nodeOfChannel[0]);
                // Position matters: read takes these values back as GetAttribute(0) to
                // GetAttribute(9). Inserting an attribute shifts every later value.
                xWri.WriteAttributeString(nodeOfChannel[1], dat[i].ChannelID);
                xWri.WriteAttributeString(nodeOfChannel[2], dat[i].RxFreq);
                xWri.WriteAttributeString(nodeOfChannel[3], dat[i].TxFreq);
                xWri.WriteAttributeString(nodeOfChannel[4], dat[i].RxCtsDcs);
                xWri.WriteAttributeString(nodeOfChannel[5], dat[i].TxCtsDcs);
                // Ints are written with ToString. read uses int.Parse on them, so they must stay
                // plain integers.
                xWri.WriteAttributeString(nodeOfChannel[6], dat[i].PowerMode.ToString());
                xWri.WriteAttributeString(nodeOfChannel[7], dat[i].BandWide.ToString());
                xWri.WriteAttributeString(nodeOfChannel[8], dat[i].ScanAdd.ToString());
                xWri.WriteAttributeString(nodeOfChannel[9], dat[i].BusyLock.ToString());
                xWri.WriteAttributeString(nodeOfChannel[10], dat[i].Jmpfreq.ToString());
                xWri.WriteEndElement();
            }
            xWri.WriteEndElement();
        }
        /// <summary>
        /// Writes two child elements with seven attributes each, inside one wrapper element.
        /// </summary>
        private void saveSystemInfo(XmlWriter xWri, DataSysFunc dat)
        {
            xWri.WriteStartElement("Информация_о_конфигурации_системных_параметров");

            xWri.WriteStartElement(nodeOfSystemInfo[0][0]);
            // The order Sql, ToT, Sidekey matches read's indices 0, 1 and 2. Swapping two lines
            // here without changing read would exchange those values on load.
            xWri.WriteAttributeString(nodeOfSystemInfo[0][1], dat.Sql.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][2], dat.ToT.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][3], dat.Sidekey.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][4], dat.Scansw.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][5], dat.Voicesw.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][6], dat.Voicesel.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][7], dat.Rxemerg.ToString());
            xWri.WriteEndElement();

            xWri.WriteStartElement(nodeOfSystemInfo[1][0]);
            xWri.WriteAttributeString(nodeOfSystemInfo[1][1], dat.Voxsw.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][2], dat.Voxgain.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][3], dat.Voxrxdis.ToString());
            // Save is written at index 3 and Beep at index 4, which read mirrors in the same
            // order.
            xWri.WriteAttributeString(nodeOfSystemInfo[1][4], dat.Save.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][5], dat.Beep.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][6], dat.Hightxdis.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][7], dat.Lowtxdis.ToString());
            xWri.WriteEndElement();

            xWri.WriteEndElement();
        }
        /// <summary>
        /// Parses into a fresh DataSetApp and copies into dat only after the whole file is read, so
        /// an exception leaves dat unchanged and returns false, as does a file without the AT root.
        /// Constructing the temporary set also resets DataChnInfo.counts.
        /// </summary>
        public bool read(string path, DataSetApp dat)
        {
            DataSetApp dat_tem = new DataSetApp();
            XmlReader xRel = null;
            try
            {
                // Counts the channel elements seen so far. A seventeenth element throws
                // IndexOutOfRangeException, which the catch turns into false. Fewer elements leave
                // the remaining temporary channels at their defaults, and those defaults are
                // copied over dat. For example, a file with three channels resets channels 4 to 16
                // in dat, including IDs "4" to "16".
                int index = 0;
                bool result = false;
                xRel = XmlReader.Create(path);
                while (xRel.Read())
                {
                    // For elements, Name is the tag name on both start and end nodes. Text and
                    // whitespace nodes have an empty name and fall through to the default case.
                    string nameNode = xRel.Name;
                    switch (nameNode)
                    {
                        // Matches the start tag and also the end tag, since only the name is
                        // compared.
                        case theNameOfCompany:
                            result = true;
                            break;
                        case "Данные_канала":
                            // Attributes are taken by position, not by name, so renaming them in
                            // nodeOfChannel keeps loading intact but reordering them does not.
                            dat_tem.dataChannel[index].ChannelID = xRel.GetAttribute(0);
                            dat_tem.dataChannel[index].RxFreq = xRel.GetAttribute(1);
                            dat_tem.dataChannel[index].TxFreq = xRel.GetAttribute(2);
                            dat_tem.dataChannel[index].RxCtsDcs = xRel.GetAttribute(3);
                            dat_tem.dataChannel[index].TxCtsDcs = xRel.GetAttribute(4);
                            // A missing attribute or non-numeric text throws here, abandoning the
                            // whole load with false.
                            dat_tem.dataChannel[index].PowerMode = int.Parse(xRel.GetAttribute(5));
                            dat_tem.dataChannel[index].BandWide = int.Parse(xRel.GetAttribute(6));
                            dat_tem.dataChannel[index].ScanAdd = int.Parse(xRel.GetAttribute(7));
                            dat_tem.dataChannel[index].BusyLock = int.Parse(xRel.GetAttribute(8));
                            dat_tem.dataChannel[index].Jmpfreq = int.Parse(xRel.GetAttribute(9));
                            index++;
                            break;
                        case "Системный_параметр_1":
                            // Indices 0 to 6 follow the order written in saveSystemInfo, so
                            // position 1 is ToT and position 2 is Sidekey.
                            dat_tem.dataSysFunc.Sql = int.Parse(xRel.GetAttribute(0));
                            dat_tem.dataSysFunc.ToT = int.Parse(xRel.GetAttribute(1));
                            dat_tem.dataSysFunc.Sidekey = int.Parse(xRel.GetAttribute(2));
                            dat_tem.dataSysFunc.Scansw = int.Parse(xRel.GetAttribute(3));
                            dat_tem.dataSysFunc.Voicesw = int.Parse(xRel.GetAttribute(4));
                            dat_tem.dataSysFunc.Voicesel = int.Parse(xRel.GetAttribute(5));
                            dat_tem.dataSysFunc.Rxemerg = int.Parse(xRel.GetAttribute(6));
                            break;
                        case "Системный_параметр_2":
                            dat_tem.dataSysFunc.Voxsw = int.Parse(xRel.GetAttribute(0));
                            dat_tem.dataSysFunc.Voxgain = int.Parse(xRel.GetAttribute(1));
                            dat_tem.dataSysFunc.Voxrxdis = int.Parse(xRel.GetAttribute(2));
                            dat_tem.dataSysFunc.Save = int.Parse(xRel.GetAttribute(3));
                            dat_tem.dataSysFunc.Beep = int.Parse(xRel.GetAttribute(4));
                            dat_tem.dataSysFunc.Hightxdis = int.Parse(xRel.GetAttribute(5));
                            dat_tem.dataSysFunc.Lowtxdis = int.Parse(xRel.GetAttribute(6));
                            break;
                        default:
                            break;
                    }
                }
                // The reader is closed before copying, so the file is released even though the
                // copy cannot fail.
                xRel.Close();
                // Channel and system elements found in a file without the root element are parsed
                // but discarded.
                if (result)
                {
                    // The values are copied into dat's existing DataChnInfo objects rather than
                    // replacing them, so any code holding references to those objects sees the
                    // loaded values.
                    for (int i = 0; i < DataSetApp.MAX_CHANNEL_NUM; ++i)
                    {
                        dat.dataChannel[i].ChannelID = dat_tem.dataChannel[i].ChannelID;
                        dat.dataChannel[i].RxFreq    = dat_tem.dataChannel[i].RxFreq   ;
                        dat.dataChannel[i].TxFreq    = dat_tem.dataChannel[i].TxFreq   ;
                        dat.dataChannel[i].RxCtsDcs  = dat_tem.dataChannel[i].RxCtsDcs ;
                        dat.dataChannel[i].TxCtsDcs  = dat_tem.dataChannel[i].TxCtsDcs ;
                        dat.dataChannel[i].PowerMode = dat_tem.dataChannel[i].PowerMode;
                        dat.dataChannel[i].BandWide  = dat_tem.dataChannel[i].BandWide ;
                        dat.dataChannel[i].ScanAdd   = dat_tem.dataChannel[i].ScanAdd  ;
                        dat.dataChannel[i].BusyLock  = dat_tem.dataChannel[i].BusyLock ;
                        dat.dataChannel[i].Jmpfreq   = dat_tem.dataChannel[i].Jmpfreq  ;
                    }
                    // Only the fourteen options that save writes are copied. The passwords,
                    // Device, User and Jmpcode in dat keep their current values.
                    dat.dataSysFunc.Sql       = dat_tem.dataSysFunc.Sql     ;
                    dat.dataSysFunc.ToT       = dat_tem.dataSysFunc.ToT     ;
                    dat.dataSysFunc.Sidekey   = dat_tem.dataSysFunc.Sidekey ;
                    dat.dataSysFunc.Scansw    = dat_tem.dataSysFunc.Scansw  ;
                    dat.dataSysFunc.Voicesw   = dat_tem.dataSysFunc.Voicesw ;
                    dat.dataSysFunc.Voicesel  = dat_tem.dataSysFunc.Voicesel;
                    dat.dataSysFunc.Rxemerg   = dat_tem.dataSysFunc.Rxemerg ;
                    dat.dataSysFunc.Voxsw     = dat_tem.dataSysFunc.Voxsw   ;
                    dat.dataSysFunc.Voxgain   = dat_tem.dataSysFunc.Voxgain ;
                    dat.dataSysFunc.Voxrxdis  = dat_tem.dataSysFunc.Voxrxdis;
                    dat.dataSysFunc.Hightxdis = dat_tem.dataSysFunc.Hightxdis;
                    dat.dataSysFunc.Lowtxdis  = dat_tem.dataSysFunc.Lowtxdis ;
                    dat.dataSysFunc.Save      = dat_tem.dataSysFunc.Save    ;                  
                    dat.dataSysFunc.Beep      = dat_tem.dataSysFunc.Beep    ;
                }
                return result;
            }
            catch
            {
                // The reader is closed here too, so a failed read keeps no handle on the file.
                if (xRel != null)
                    xRel.Close();
                return false;
            }
        }       

    }
}
