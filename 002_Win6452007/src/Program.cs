/*
 * Startup for a Windows Forms program: before the main form opens, it loads serial and network
 * link settings and a set of count parameters into shared static settings. These come from two XML
 * files beside the executable. Each loader first writes a file of built-in defaults when its file
 * is absent, then reads it back, so a first run and a later run take the same path. The link
 * loader applies its values all or nothing when the XML shape is wrong, while the parameter loader
 * leaves the settings untouched when the file cannot be read. Element names written by each Create
 * method must match the names its Load method reads.
 */
using System;
using System.Windows.Forms;
using Protocol;
using System.Data;
using System.IO;
using System.Xml;
namespace Win645_2007
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual style and text rendering defaults are set before any window exists; the three
            // loaders run next so the main form starts with the values they store.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoadNode.InitData();
            LoadComPara();
            LoadBasicParameter();
            // The operator name is a fixed value, set before the main form is created.
            OperInfo.Name = "Admin";
            Application.Run(new fmMain());
        }

        /// <summary>
        /// Reads the first row of the parameter file into the shared count settings, creating the
        /// file with defaults first when it is missing.
        /// </summary>
        private static void LoadBasicParameter()
        {
            string basicParameterConfig = "BasicParameterConfig.config";
            if (!File.Exists(Application.StartupPath + "\\" + basicParameterConfig))
            {
                CreateBasicParameter();
            }
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            try
            {
                // DataSet.ReadXml infers tables from the XML; with the layout CreateBasicParameter
                // writes, the single BasicParameter element becomes the first table, with one row
                // whose columns are its child element names.
                ds.ReadXml(Application.StartupPath + "\\" + basicParameterConfig);
                dt = ds.Tables[0];
            }
            catch
            {
                // An unreadable file, or one yielding no table so that Tables[0] throws, ends here
                // and leaves every setting at its current value.
                dt = null;
            }
            // Only row 0 is used; any extra rows are ignored.
            if (dt != null && dt.Rows.Count != 0)
            {
                // These parses sit outside the try, so a missing column throws ArgumentException
                // and non-integer text throws FormatException out of Main; a failure part way
                // leaves the earlier fields already assigned.
                GlobelPara.DayCount = int.Parse(dt.Rows[0]["DayCount"].ToString());
                GlobelPara.HolidayCount = int.Parse(dt.Rows[0]["HolidayCount"].ToString());
                GlobelPara.MonthCount = int.Parse(dt.Rows[0]["MonthCount"].ToString());
                GlobelPara.RecordCount = int.Parse(dt.Rows[0]["RecordCount"].ToString());
                GlobelPara.ScreenShowCount = int.Parse(dt.Rows[0]["ScreenShowCount"].ToString());
                GlobelPara.TariffyCount = int.Parse(dt.Rows[0]["TariffyCount"].ToString());
                GlobelPara.TimeTableCount = int.Parse(dt.Rows[0]["TimeTableCount"].ToString());
                GlobelPara.TimeZoneTableCount = int.Parse(dt.Rows[0]["TimeZoneTableCount"].ToString());
                GlobelPara.PubHoliDayCount = int.Parse(dt.Rows[0]["PubHoliDayCount"].ToString());
                GlobelPara.IsShowProduceModel = int.Parse(dt.Rows[0]["IsShowProduceModel"].ToString());
                GlobelPara.ZhengDianFrozenDay = int.Parse(dt.Rows[0]["ZhengDianFrozenDay"].ToString());
                // Two of the values are also copied into ConfigPara, taken from GlobelPara just
                // after it was set above.
                ConfigPara.DayCount = GlobelPara.DayCount;
                ConfigPara.TariffyCount = GlobelPara.TariffyCount;
            }

        }

        /// <summary>
        /// Loads link settings into ComPortConfig: current values seed local strings, each XML
        /// element that has text overrides its seed, and all strings are parsed back into the
        /// settings at the end.
        /// </summary>
        private static void LoadComPara()
        {
            // Seeding from the current settings means an element with no text keeps the value
            // ComPortConfig already held.
            string baudRate = ComPortConfig.BaudRate.ToString();
            string comPortName = ComPortConfig.ComPortName;
            string dataBits = ComPortConfig.CDataBits.ToString();
            // Stop bits and parity are held as their numeric enum values so the casts at the end
            // can parse them back; the file must store these as integers, not enum names.
            string stopBits = ((int)ComPortConfig.CStopBits).ToString();
            string parity = ((int)ComPortConfig.CParity).ToString();
            string waitCloseTime = ComPortConfig.WaitCloseTime.ToString();
            string ip = ComPortConfig.IP;
            string ipPort = ComPortConfig.IPPort.ToString();
            string choice = ComPortConfig.Choice.ToString();
            string Path = Application.StartupPath + "\\ComPortDefaultValue.config";
            bool readSuccess = true;
            if (!File.Exists(Path))
            {
                // CreateComPara writes the defaults; if its save throws, the exception leaves this
                // method.
                CreateComPara();
            }
            // If the file is still absent, nothing is read and the seeded current values are
            // parsed and written back unchanged.
            if (File.Exists(Path))
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities
                    // referenced by the file.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(Path);
                    XmlNode root = xmlDoc.SelectSingleNode("Root");
                    // A missing element makes SelectSingleNode return null and the next member
                    // access throw NullReferenceException, which the catch turns into a failed
                    // read.
                    XmlNode serialPort = root.SelectSingleNode("SerialPort");
                    XmlNode portName = serialPort.SelectSingleNode("PortName");
                    // An element that exists but is empty has no FirstChild, so its seed is kept;
                    // for example an empty PortName element leaves ComPortName as it was.
                    if (portName.FirstChild != null) comPortName = portName.FirstChild.Value;
                    XmlNode ibaudRate = serialPort.SelectSingleNode("BaudRate");
                    if (ibaudRate.FirstChild != null) baudRate = ibaudRate.FirstChild.Value;
                    XmlNode stop = serialPort.SelectSingleNode("StopBits");
                    if (stop.FirstChild != null) stopBits = stop.FirstChild.Value;
                    XmlNode idataBits = serialPort.SelectSingleNode("DataBits");
                    if (idataBits.FirstChild != null) dataBits = idataBits.FirstChild.Value;
                    XmlNode pari = serialPort.SelectSingleNode("Parity");
                    if (pari.FirstChild != null) parity = pari.FirstChild.Value;
                    XmlNode iwaitCloseTime = serialPort.SelectSingleNode("WaitCloseTime");
                    if (iwaitCloseTime.FirstChild != null) waitCloseTime = iwaitCloseTime.FirstChild.Value;

                    XmlNode internetProtocol = root.SelectSingleNode("InternetProtocol");
                    XmlNode ipaddress = internetProtocol.SelectSingleNode("IPAddress");
                    if (ipaddress.FirstChild != null) ip = ipaddress.FirstChild.Value;
                    XmlNode iport = internetProtocol.SelectSingleNode("IPPort");
                    if (iport.FirstChild != null) ipPort = iport.FirstChild.Value;

                    XmlNode ichoice = root.SelectSingleNode("Choice");
                    if (ichoice.FirstChild != null) choice = ichoice.FirstChild.Value;
                }
                catch
                {
                    // Any failure while reading discards every value read so far; none of them is
                    // applied.
                    readSuccess = false;
                }
            }
            // Parsing happens outside the try: text such as abc for BaudRate throws
            // FormatException out of Main, and a failure on a later field leaves the earlier ones
            // already assigned. The stop bits and parity integers are cast to the enums without a
            // range check.
            if (readSuccess)
            {
                ComPortConfig.BaudRate = int.Parse(baudRate);
                ComPortConfig.ComPortName = comPortName;
                ComPortConfig.CDataBits = int.Parse(dataBits);
                ComPortConfig.CStopBits = (System.IO.Ports.StopBits)int.Parse(stopBits);
                ComPortConfig.CParity = (System.IO.Ports.Parity)int.Parse(parity);
                ComPortConfig.WaitCloseTime = int.Parse(waitCloseTime);
                ComPortConfig.IP = ip;
                ComPortConfig.IPPort = int.Parse(ipPort);
                ComPortConfig.Choice = int.Parse(choice);
            }
        }


        /// <summary>
        /// Writes the default link settings file; the element names and nesting here are exactly
        /// what LoadComPara selects: Root with SerialPort, InternetProtocol and Choice children.
        /// </summary>
        private static void CreateComPara()
        {
            string comParaConfig = "ComPortDefaultValue.config";
            string comPortName = "COM1";
            string baudRate = "2400";
            string stopBits = "1";
            string dataBits = "8";
            string parity = "2";
            string waitCloseTime = "2";
            string ip = "192.168.1.2";
            string ipPort = "8000";
            string choice = "1";
            XmlDocument xmlDoc = new XmlDocument();
            //创建声明
            XmlDeclaration xmlDec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", string.Empty);
            // XmlDocument.Save to a path uses the encoding named in the declaration, so this file
            // is written as UTF-16 while the parameter file is written as UTF-8.
            xmlDoc.AppendChild(xmlDec);
            XmlElement root = xmlDoc.CreateElement("Root");
            //添加"串口属性"节点
            XmlElement serialPort = xmlDoc.CreateElement("SerialPort");
            XmlElement PortName = xmlDoc.CreateElement("PortName");
            XmlText PortNameText = xmlDoc.CreateTextNode(comPortName);
            PortName.AppendChild(PortNameText);
            serialPort.AppendChild(PortName);
            XmlElement Baudrate = xmlDoc.CreateElement("BaudRate");
            XmlText BaudRateText = xmlDoc.CreateTextNode(baudRate);
            Baudrate.AppendChild(BaudRateText);
            serialPort.AppendChild(Baudrate);
            XmlElement StopBits = xmlDoc.CreateElement("StopBits");
            XmlText StopBitsText = xmlDoc.CreateTextNode(stopBits);
            StopBits.AppendChild(StopBitsText);
            serialPort.AppendChild(StopBits);
            XmlElement DataBits = xmlDoc.CreateElement("DataBits");
            XmlText DataBitsText = xmlDoc.CreateTextNode(dataBits);
            DataBits.AppendChild(DataBitsText);
            serialPort.AppendChild(DataBits);
            XmlElement Parity = xmlDoc.CreateElement("Parity");
            XmlText ParityText = xmlDoc.CreateTextNode(parity);
            Parity.AppendChild(ParityText);
            serialPort.AppendChild(Parity);
            XmlElement WaitCloseTime = xmlDoc.CreateElement("WaitCloseTime");
            XmlText WaitCloseTimeText = xmlDoc.CreateTextNode(waitCloseTime);
            WaitCloseTime.AppendChild(WaitCloseTimeText);
            serialPort.AppendChild(WaitCloseTime);
            root.AppendChild(serialPort);

            XmlElement InternetProtocol = xmlDoc.CreateElement("InternetProtocol");
            XmlElement IPAddress = xmlDoc.CreateElement("IPAddress");
            XmlText IPAddressText = xmlDoc.CreateTextNode(ip);
            IPAddress.AppendChild(IPAddressText);
            InternetProtocol.AppendChild(IPAddress);
            XmlElement IPPort = xmlDoc.CreateElement("IPPort");
            XmlText IPPortText = xmlDoc.CreateTextNode(ipPort);
            IPPort.AppendChild(IPPortText);
            InternetProtocol.AppendChild(IPPort);
            root.AppendChild(InternetProtocol);
            XmlElement Choice = xmlDoc.CreateElement("Choice");
            XmlText ChoiceText = xmlDoc.CreateTextNode(choice);
            Choice.AppendChild(ChoiceText);
            root.AppendChild(Choice);
            // The root element is attached only after all its children are built; the declaration,
            // appended earlier, stays the document's first child.
            xmlDoc.AppendChild(root);

            // The path is joined with a backslash, as in both loaders, so the file lands in the
            // executable's folder where they look for it.
            xmlDoc.Save(Application.StartupPath + "\\" + comParaConfig);
        }


        /// <summary>
        /// Writes the default parameter file with one BasicParameter element holding eleven values;
        /// each child name becomes a column name that LoadBasicParameter reads, so renaming one
        /// here breaks that lookup.
        /// </summary>
        private static void CreateBasicParameter()
        {
            string basicParameterConfig = "BasicParameterConfig.config";
            string dayCount = "12";
            string holidayCount = "254";
            string monthCount = "12";
            string recordCount = "10";
            string screenShowCount = "254";
            string tariffyCount = "4";
            string timeTableCount = "8";
            string timeZoneTableCount = "14";
            string pubHoliDayCount = "6";
            string isShowProduceModel = "1";
            string zhengDianFrozenDay = "64";

            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(xmldecl);

            XmlNode node = xmlDoc.CreateElement("Config");
            xmlDoc.AppendChild(node);

            XmlNode nodeBasicParameter = xmlDoc.CreateElement("BasicParameter");
            node.AppendChild(nodeBasicParameter);

            XmlNode childNode = xmlDoc.CreateElement("DayCount");
            XmlText textNode = xmlDoc.CreateTextNode(dayCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("HolidayCount");
            textNode = xmlDoc.CreateTextNode(holidayCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("MonthCount");
            textNode = xmlDoc.CreateTextNode(monthCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("RecordCount");
            textNode = xmlDoc.CreateTextNode(recordCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("ScreenShowCount");
            textNode = xmlDoc.CreateTextNode(screenShowCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("TariffyCount");
            textNode = xmlDoc.CreateTextNode(tariffyCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("TimeTableCount");
            textNode = xmlDoc.CreateTextNode(timeTableCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("TimeZoneTableCount");
            textNode = xmlDoc.CreateTextNode(timeZoneTableCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("PubHoliDayCount");
            textNode = xmlDoc.CreateTextNode(pubHoliDayCount);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("IsShowProduceModel");
            textNode = xmlDoc.CreateTextNode(isShowProduceModel);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            childNode = xmlDoc.CreateElement("ZhengDianFrozenDay");
            textNode = xmlDoc.CreateTextNode(zhengDianFrozenDay);
            childNode.AppendChild(textNode);
            nodeBasicParameter.AppendChild(childNode);

            // Values are stored as text and parsed with int.Parse on load, so each must stay an
            // integer string.
            xmlDoc.Save(Application.StartupPath + "\\" + basicParameterConfig);
        }

    }
}
