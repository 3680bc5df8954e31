/*
 * Wraps a serial port as a channel that opens on demand, sends and receives byte frames, and
 * raises listener events. DataEvent gathers incoming bytes into ReadBuff and copies them to
 * ByteData. It strips any leading 0xFE preamble and possibly an echoed first frame, then passes a
 * clone to RecvData subscribers. A System.Timers.Timer is disabled during each send and receive
 * and re-enabled afterwards; it closes the port after WaitCloseTime idle seconds, and Send reopens
 * it through StartListen when IsOpen is false. Each send, receive and logged send error is
 * appended as a timestamped line to MsgList under oLock, which GetMsg and ClearMsg read and trim.
 */
using System;
using System.Collections;
using System.IO.Ports;
using Microsoft.Win32;
using System.Threading;
using Protocol;

namespace ComSvr
{
    public class ComPort :  IChannel, ICloneable, IListenSvr
    {
        #region 串口参数

        /// <summary>
        /// The setter rebuilds the timer so the new interval applies; a new System.Timers.Timer
        /// starts disabled, so it only counts once a send or receive re-enables it.
        /// </summary>
        public int WaitCloseTime
        {
            get { return waitCloseTime; }
            set
            {
                waitCloseTime = value;
                Timer_Setting();
            }
        }

        public SerialPort Port = new SerialPort();
        public bool IsOpen = false;
        public int Interval = 200;
        /// <summary>
        /// Accumulation buffer for one DataEvent call; ReadIndex counts the bytes in it and is
        /// reset to 0 after delivery.
        /// </summary>
        public byte[] ReadBuff = new byte[10240];
        public int ReadIndex = 0;
        public object oLock = new object();
        /// <summary>
        /// Used only as the upper bound for nCount in ClearMsg(int).
        /// </summary>
        public int MsgCount = 100000;
        public ArrayList MsgList = new ArrayList();
        public Thread threadControlState = null;
        /// <summary>
        /// Refreshed by every send and receive; ControlState measures idle time from it.
        /// </summary>
        public DateTime LastCommTime = DateTime.Now;
        private int waitCloseTime = 2;
        private System.Timers.Timer timer = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// Defaults to COM3 at 1200 baud, 8 data bits, even parity and one stop bit; every
        /// constructor hooks DataEvent and builds the idle timer.
        /// </summary>
        public ComPort()
        {
            Port.BaudRate = 1200;
            Port.StopBits = StopBits.One;
            Port.PortName = "Com3";
            Port.Parity = Parity.Even;
            Port.DataBits = 8;
            Port.DataReceived += new SerialDataReceivedEventHandler(DataEvent);
            Timer_Setting();
        }

        public ComPort(string ComName)
        {
            Port.BaudRate = 1200;
            Port.StopBits = StopBits.One;
            Port.PortName = ComName;
            Port.Parity = Parity.Even;
            Port.DataBits = 8;
            Port.DataReceived += new SerialDataReceivedEventHandler(DataEvent);
            Timer_Setting();
        }

        public ComPort(string portName, int dataBit, StopBits stopBit, int baudRate, Parity parity)
        {
            Port.BaudRate = baudRate;
            Port.StopBits = stopBit;
            Port.PortName = portName;
            Port.Parity = parity;
            Port.DataBits = dataBit;
            Port.DataReceived += new SerialDataReceivedEventHandler(DataEvent);
            Timer_Setting();
        }

        #endregion

        #region 串口操作

        public void ChangeBaudRate(int baudRate)
        {
            Port.BaudRate = baudRate;
        }

        /// <summary>
        /// Disposes the previous timer so only one instance fires OverTimerDeal; the interval is in
        /// milliseconds, e.g. waitCloseTime 2 gives 2000.
        /// </summary>
        private void Timer_Setting()
        {
            if (timer != null)
            {
                timer.Dispose();
            }
            timer = new System.Timers.Timer();
            timer.Interval = 1000 * waitCloseTime;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(OverTimerDeal);
        }

        /// <summary>
        /// Closing first when already open raises ClientClose before the reopen; any failure is
        /// swallowed, leaving IsOpen false.
        /// </summary>
        public void StartListen()
        {
            if (IsOpen)
            {
                try
                {
                    Close();
                }
                catch (Exception)
                {
                }
            }
            try
            {
                Port.Open();
                if (clientConn != null)
                    clientConn(this, new ListenEventArgs(this));
                timer.Enabled = false;
                // IsOpen must be true before the Send below, because Send calls StartListen again
                // whenever IsOpen is false.
                IsOpen = true;
                ChannelID = Port.PortName;
                Send(new byte[] { 0xFE, 0xFE, 0xFE, 0xFE });
                timer.Enabled = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads in a loop while bytes are pending, sleeping 100 ms between reads so the rest of a
        /// frame can arrive before delivery.
        /// </summary>
        public void DataEvent(object send, SerialDataReceivedEventArgs e)
        {
            LastCommTime = DateTime.Now;
            int readCount = 0;
            timer.Enabled = false;
            while (Port.BytesToRead > 0)
            {
                readCount = Port.Read(ReadBuff, ReadIndex, Port.BytesToRead);
                ReadIndex += readCount;
                // Past 300 bytes the handler stops waiting and delivers what it has.
                if (ReadIndex > 300)
                    break;
                Thread.Sleep(100);
            }
            if (ReadIndex == 0)
                return;
            ByteData = new byte[ReadIndex];
            for (int n = 0; n < ReadIndex; n++)
                ByteData[n] = ReadBuff[n];
            // Logging, trimming and delivery happen only when a RecvData handler exists; otherwise
            // the bytes are dropped and the buffer reset.
            if (recvData != null)
            {
                lock (oLock)
                {
                    MsgList.Add(DateTime.Now.ToString("HH:mm:ss ffff") + "[接收" + byteData.Length + "字节] \r\n" + ByteArrayToStr(ByteData) + "\r\n");
                }
                // Everything before the first 0x68 is dropped, e.g. FE FE FE FE 68 … becomes 68 …;
                // with no 0x68, start stays 0 and the data is unchanged.
                if (ByteData.Length > 1 && ByteData[0] == 0xFE)
                {
                    int start = 0;
                    for (int n = 0; n < ByteData.Length; n++)
                    {
                        if (ByteData[n] == 0x68)
                        {
                            start = n;
                            break;
                        }
                    }
                    byte[] frame = new byte[ByteData.Length - start];
                    Array.Copy(ByteData, start, frame, 0, ByteData.Length - start);
                    ByteData = frame;
                }
                // Byte 9 is taken as the first frame's data length and the high nibble of byte 8
                // as a direction flag; below 8, the first 12 + length bytes are cut off. Example:
                // length 4 in a 30-byte buffer keeps bytes 16 to 29, 14 bytes.
                if (ByteData.Length > 10 && ByteData[9] + 12 < ByteData.Length)
                {
                    if (ByteData[8] >> 4 < 8)
                    {
                        byte[] reply = new byte[ByteData.Length - 12 - ByteData[9]];
                        Array.Copy(ByteData, ByteData[9] + 12, reply, 0, ByteData.Length - 12 - ByteData[9]);
                        ByteData = reply;
                    }
                }
                // Subscribers get a clone holding this ByteData, so a later receive replacing
                // ByteData does not change what they were handed.
                recvData(this, new ListenEventArgs((IChannel)Clone()));
            }
            // Re-enabling the timer starts the idle countdown that closes the port after
            // WaitCloseTime seconds.
            ReadIndex = 0;
            timer.Enabled = true;
        }

        /// <summary>
        /// The timer is off during the write and back on afterwards, so the port closes
        /// WaitCloseTime seconds after the last send. Errors are logged, not thrown.
        /// </summary>
        public void Send(byte[] bData)
        {
            LastCommTime = DateTime.Now;
            timer.Enabled = false;
            try
            {
                if (!IsOpen)
                {
                    // Reopening here also writes the four-byte 0xFE sequence from StartListen
                    // before bData.
                    StartListen();
                }
                Port.Write(bData, 0, bData.Length);
                lock (oLock)
                {
                    MsgList.Add(DateTime.Now.ToString("HH:mm:ss ffff") + "[发送" + bData.Length + "字节] \r\n" + ByteArrayToStr(bData) + "\r\n");
                }
            }
            catch (Exception ex)
            {
                lock (oLock)
                {
                    MsgList.Add(DateTime.Now.ToString("HH:mm:ss ffff") + "[异常信息" + ex.ToString() + "\r\n");
                }
            }
            timer.Enabled = true;
        }

        /// <summary>
        /// WriteLine appends the port's NewLine string; only the character count is logged, and
        /// errors are swallowed without a log entry.
        /// </summary>
        public void Send(string str)
        {
            timer.Enabled = false;
            LastCommTime = DateTime.Now;
            try
            {
                if (!IsOpen)
                    StartListen();
                Port.WriteLine(str);
                lock (oLock)
                {
                    MsgList.Add(DateTime.Now.ToString("HH:mm:ss ffff") + "[发送" + str.Length + "字符]\r\n");
                }
            }
            catch (Exception)
            {
            }
            timer.Enabled = true;
        }

        /// <summary>
        /// Loops forever, so it is only usable on its own thread; once a second it closes the port
        /// after more than 10 s without traffic, without raising ClientClose.
        /// </summary>
        public void ControlState()
        {
            while (true)
            {
                if ((DateTime.Now - LastCommTime).TotalSeconds > 10)
                {
                    if (IsOpen)
                    {
                        IsOpen = false;
                        try
                        {
                            Port.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Acts only when IsOpen is true, so repeated calls raise ClientClose once.
        /// </summary>
        public void Close()
        {
            try
            {
                if (!IsOpen)
                    return;
                IsOpen = false;
                Port.Close();
                if (clientClose != null)
                    clientClose(this, new ListenEventArgs((IChannel)Clone()));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads HKLM\Hardware\DeviceMap\SerialComm, whose values hold port names; returns null
        /// when the key is absent.
        /// </summary>
        public static string[] GetComList()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
            if (key == null)
                return null;
            string[] valueNames = key.GetValueNames();
            if (valueNames == null)
                return null;
            string[] comList = new string[valueNames.Length];
            int index = 0;
            foreach (string valueName in valueNames)
            {
                comList[index++] = (string)key.GetValue(valueName);
            }
            key.Close();
            return comList;
        }

        /// <summary>
        /// Removes every RecvData handler, which makes DataEvent skip logging and delivery.
        /// </summary>
        public void CancelEvent()
        {
            recvData = null;
        }

        /// <summary>
        /// Idle timeout path: closes without raising ClientClose; the next Send reopens through
        /// StartListen.
        /// </summary>
        public void OverTimerDeal(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Port.Close();
                IsOpen = false;
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 报文记录

        public void ClearMsg()
        {
            lock (oLock)
            {
                MsgList.Clear();
            }
        }

        /// <summary>
        /// Removes the oldest nCount entries; ArrayList.RemoveRange throws if fewer than nCount
        /// entries exist.
        /// </summary>
        public void ClearMsg(int nCount)
        {
            lock (oLock)
            {
                if (!(nCount < MsgCount))
                    nCount = MsgCount;
                MsgList.RemoveRange(0, nCount);
            }
        }

        public ArrayList GetMsg()
        {
            ArrayList list = new ArrayList();
            lock (oLock)
            {
                for (int i = 0; i < MsgList.Count; i++)
                    list.Add(MsgList[i]);
            }
            return list;
        }

        /// <summary>
        /// Returns entries from nIndex onward, so a caller can pass its previous count to fetch
        /// only new lines; the copy lets it iterate without holding oLock.
        /// </summary>
        public ArrayList GetMsg(int nIndex)
        {
            ArrayList list = new ArrayList();
            lock (oLock)
            {
                for (int i = nIndex; i < MsgList.Count; i++)
                    list.Add(MsgList[i]);
            }
            return list;
        }

        #endregion

        #region IListenSvr成员

        /// <summary>
        /// Private backing events let this class null-check and invoke them; the public accessors
        /// below only forward add and remove. serverFull is never raised here.
        /// </summary>
        private event ListenEvent clientConn;
        private event ListenEvent clientClose;
        private event ListenEvent serverFull;
        private event ListenEvent recvData;

        public event ListenEvent ClientConn
        {
            add
            {
                clientConn += value;
            }
            remove
            {
                clientConn -= value;
            }
        }



        public event ListenEvent ClientClose
        {
            add
            {
                clientClose += value;
            }
            remove
            {
                clientClose -= value;
            }
        }



        public event ListenEvent ServerFull
        {
            add
            {
                serverFull += value;
            }
            remove
            {
                serverFull -= value;
            }
        }



        public event ListenEvent RecvData
        {
            add
            {
                recvData += value;
            }
            remove
            {
                recvData -= value;

            }
        }


        #endregion

        #region IChannel成员

        private string channelID = "Com1";

        public string ChannelID
        {
            get { return channelID; }
            set { channelID = value; }
        }

        private string comeSource = "未知";

        public string ComeSource
        {
            get { return comeSource; }
            set { comeSource = value; }
        }

        private byte[] byteData = null;

        public byte[] ByteData
        {
            get
            {
                return byteData;
            }
            set
            {
                byteData = value;
            }
        }

        private int svrNo = 0;

        public int SvrNo
        {
            get
            {
                return svrNo;
            }
            set
            {
                svrNo = value;
            }
        }

        private int rtuID = -1;
        public int RtuID
        {
            get
            {
                return rtuID;
            }
            set
            {
                rtuID = value;
            }
        }
        #endregion

        #region ICloneable成员

        /// <summary>
        /// Port is shared, not copied, so a clone writes to the same serial port; event handlers,
        /// MsgList and IsOpen are not carried over, and the default constructor gives the clone its
        /// own idle timer.
        /// </summary>
        public object Clone()
        {
            ComPort cm = new ComPort();
            cm.Port = this.Port;
            cm.ChannelID = this.ChannelID;
            cm.ByteData = this.ByteData;
            cm.ComeSource = this.ComeSource;
            cm.RtuID = this.RtuID;
            cm.svrNo = this.SvrNo;
            return cm;
        }

        #endregion



        #region 服务器的关键接口函数

        /// <summary>
        /// These IListenSvr members perform no action in this class.
        /// </summary>
        public void Stop()
        {
        }

        public void CloseClient(IChannel channel)
        {

        }
        public void CloseAllClient()
        {

        }

        public void ReceiveData(IChannel channel)
        {

        }
        #endregion

        #region 其他
        /// <summary>
        /// Each byte becomes two uppercase hex digits plus a space, e.g. {0x68, 0x0A} gives "68 0A
        /// "; null gives an empty string.
        /// </summary>
        public static string ByteArrayToStr(byte[] b)
        {
            string str = "";
            if (b == null)
                return "";
            int n;
            for (n = 0; n < b.Length; n++)
            {
                str = str + b[n].ToString("X2") + " ";
            }
            return str;
        }
        #endregion


 
    }

}
