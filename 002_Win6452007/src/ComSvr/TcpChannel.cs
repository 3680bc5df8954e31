using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;

namespace ComSvr
{
    /// <summary>
    /// Network channel to a meter (or a converter in front of it) over TCP. Sends connect when not
    /// connected; a background thread gathers received bytes into whole DL/T 645 frames and raises
    /// RecvData once per frame. All traffic is logged in MsgList, as ComPort does.
    /// </summary>
    public class TcpChannel : IChannel, ICloneable
    {
        #region 通道参数

        public string IP = "127.0.0.1";
        public uint Port = 9000;
        /// <summary>
        /// Milliseconds that Connect waits for the other end before it gives up.
        /// </summary>
        public int ConnectTimeOut = 1000;
        public TcpClient Client = null;
        public object oLock = new object();
        public ArrayList MsgList = new ArrayList();

        #endregion

        #region 构造函数

        public TcpChannel(string ip, uint port)
        {
            IP = ip;
            Port = port;
            ChannelID = ip + ":" + port.ToString();
        }

        #endregion

        #region 通道操作

        public bool IsOpen
        {
            get { return Client != null && Client.Connected; }
        }

        /// <summary>
        /// Waits at most ConnectTimeOut; a failure is logged, not thrown, and the next Send tries
        /// again.
        /// </summary>
        public void Connect()
        {
            Close();
            TcpClient client = new TcpClient();
            try
            {
                IAsyncResult ar = client.BeginConnect(IP, (int)Port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeOut))
                    throw new TimeoutException("连接" + ChannelID + "超时");
                client.EndConnect(ar);
                Client = client;
                Thread thread = new Thread(new ParameterizedThreadStart(Receive));
                thread.IsBackground = true;
                thread.Start(client);
            }
            catch (Exception ex)
            {
                client.Close();
                AddMsg("[异常信息" + ex.Message + "\r\n");
            }
        }

        public void Close()
        {
            TcpClient client = Client;
            Client = null;
            if (client != null)
                client.Close();
        }

        /// <summary>
        /// Errors are logged, not thrown.
        /// </summary>
        public void Send(byte[] bData)
        {
            try
            {
                if (!IsOpen)
                    Connect();
                if (!IsOpen)
                    return;
                Client.GetStream().Write(bData, 0, bData.Length);
                AddMsg("[发送" + bData.Length + "字节] \r\n" + ComPort.ByteArrayToStr(bData) + "\r\n");
            }
            catch (Exception ex)
            {
                AddMsg("[异常信息" + ex.ToString() + "\r\n");
                Close();
            }
        }

        /// <summary>
        /// Runs on its own thread until the connection ends. Bytes before a 68H are dropped (the
        /// FE wake-up bytes); a frame is 12 bytes plus the length at byte 9 and must end in 16H.
        /// </summary>
        private void Receive(object state)
        {
            TcpClient client = (TcpClient)state;
            byte[] buffer = new byte[1024];
            byte[] data = new byte[0];
            try
            {
                NetworkStream stream = client.GetStream();
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    byte[] joined = new byte[data.Length + count];
                    Array.Copy(data, joined, data.Length);
                    Array.Copy(buffer, 0, joined, data.Length, count);
                    data = joined;
                    int start = 0;
                    while (true)
                    {
                        while (start < data.Length && data[start] != 0x68)
                            start++;
                        if (data.Length - start < 10 || data.Length - start < data[start + 9] + 12)
                            break;
                        int length = data[start + 9] + 12;
                        if (data[start + 7] != 0x68 || data[start + length - 1] != 0x16)
                        {
                            start++;
                            continue;
                        }
                        byte[] frame = new byte[length];
                        Array.Copy(data, start, frame, 0, length);
                        start += length;
                        AddMsg("[接收" + length + "字节] \r\n" + ComPort.ByteArrayToStr(frame) + "\r\n");
                        ListenEvent handler = recvData;
                        if (handler != null)
                        {
                            TcpChannel channel = (TcpChannel)Clone();
                            channel.ByteData = frame;
                            handler(this, new ListenEventArgs(channel));
                        }
                    }
                    byte[] rest = new byte[data.Length - start];
                    Array.Copy(data, start, rest, 0, rest.Length);
                    data = rest;
                }
            }
            catch (Exception)
            {
            }
            if (Client == client)
                Close();
        }

        public void CancelEvent()
        {
            recvData = null;
        }

        #endregion

        #region 报文记录

        private void AddMsg(string msg)
        {
            lock (oLock)
            {
                MsgList.Add(DateTime.Now.ToString("HH:mm:ss ffff") + msg);
            }
        }

        public void ClearMsg()
        {
            lock (oLock)
            {
                MsgList.Clear();
            }
        }

        /// <summary>
        /// An nIndex at or past the end gives an empty list.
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

        #region 事件

        private event ListenEvent recvData;

        public event ListenEvent RecvData
        {
            add { recvData += value; }
            remove { recvData -= value; }
        }

        #endregion

        #region IChannel成员

        public string ChannelID { get; set; }

        public string ComeSource { get; set; }

        public byte[] ByteData { get; set; }

        public int SvrNo { get; set; }

        public int RtuID { get; set; }

        #endregion

        #region ICloneable成员

        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
