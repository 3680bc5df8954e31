using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.Data;
using System.Xml.XPath;
using Protocol;
using ComSvr;
using Win645_2007._2007DataItem;
using Win645_2007.Properties;

namespace Win645_2007
{
    public class NodeClass
    {
        public string NodeID = "";
        public string NodeName = "";
        public int NodeType = 0;
        public bool IsFirstExpand = true;
        public int nExpandCount = 0;
    }

    /////窗口类/////
    public class FormClass : Form
    {
        public ComSvr.ComPort Com = null;
        public ComSvr.TcpChannel Tcp = null;
        public P645_2007 p645 = new P645_2007();                //规约类
        public IProtocol iProtocol = null;

        public bool bReadFlag = true;                           //默认为读数据方式
        public ArrayList OrderList = new ArrayList();           //命令队列
        public System.Timers.Timer timer_OverTime = null;       //超时时间

        public string MeterAddress = "AAAAAAAAAAAA";             //通信地址
        public string PWD = "000000";                           //密码,操作员代码


        /// <summary>
        /// Must run before SendControl or OverDeal, because both use timer_OverTime. The timer is
        /// never set to auto-stop here, so it raises Elapsed every 5 s until OverDeal stops it.
        /// </summary>
        public void Init()
        {
            timer_OverTime = new System.Timers.Timer();
            timer_OverTime.Interval = 5000;
            timer_OverTime.Elapsed += new ElapsedEventHandler(OverTime);
            iProtocol = p645;
            Com = fmMain.Com;
            Tcp = fmMain.Tcp;
        }

        public virtual void GetReadFrame() { }         //生成读取帧
        public virtual void GetWriteFrame() { }        //生成写入帧

        /// <summary>
        /// Only the head of OrderList is sent, and it is not removed. Removing it is left to the
        /// reply or timeout handling.
        /// </summary>
        public virtual void SendControl()               //检出读写命令队列，发送命令
        {
            if (OrderList.Count > 0)
            {
                byte[] SendBuffer = null;
                // Write mode sends nothing here.
                if (bReadFlag)
                {
                    DataItemClass DataIdentify = (DataItemClass)OrderList[0];
                    SendBuffer = iProtocol.ReadFrame(new DataItemClass[]{DataIdentify}, MeterAddress);
                    // A Choice of 1 means the serial port. Any other value uses the TCP channel,
                    // which must then not be null.
                    if (ComPortConfig.Choice == 1) Com.Send(SendBuffer);
                    else Tcp.Send(SendBuffer);
                    // Calling Stop and then Start restarts the 5 s timeout for each frame that is
                    // sent.
                    timer_OverTime.Stop();
                    timer_OverTime.Start();
                }
            }
        }
        /// <summary>
        /// Elapsed runs on a thread pool thread, not the UI thread.
        /// </summary>
        public virtual void OverTime(object sender, ElapsedEventArgs e) { OverDeal(); }
        public virtual void OverDeal() { timer_OverTime.Stop(); }        //超时后的处理
        public string GetResult(Results result)
        {
            string strTemp = "";
            switch (result)
            {
                case Results.FrameError: strTemp = "帧错误"; break;
                case Results.ReadFail: strTemp = "读取失败"; break;
                case Results.ReadSuccess: strTemp = "读取成功"; break;
                case Results.UnKnowError: strTemp = "未知错误"; break;
                case Results.WriteFail: strTemp = "设置失败"; break;
                case Results.WriteSuccess: strTemp = "设置成功"; break;
                case Results.ReadOverTime: strTemp = " 读取数据超时"; break;
                case Results.WriteOverTime: strTemp = "设置超时"; break;
                case Results.NoDataItem: strTemp = "没有该项数据"; break;
                default: strTemp = "未知错误"; break;
            }
            return strTemp;
        }
        public virtual void ComInit() { }

    }
}
