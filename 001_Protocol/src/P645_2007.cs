/*
 * Builds and decodes the framed messages exchanged with a meter. Each frame is 68H, six address
 * bytes lowest first, 68H, a control code, a length, a data field with 33H added to each byte, a
 * checksum and 16H. ReadFrame, ReadFrameNext and WriteFrame assemble frames in a scratch buffer
 * and return a copy trimmed to size. ExplainReadFrame removes the 33H offset, reads the identifier
 * through GetID, and hands the rest to the decoder class chosen by the identifier's first two
 * characters. ExplainWriteFrame checks a write reply's frame and control code.
 */
using System;

namespace Protocol
{
    public class P645_2007:IProtocol
    {
        #region 接口
        /// <summary>
        /// 检查帧格式
        /// </summary>
        /// <param name="bData"></param>
        /// <returns></returns>
        public bool CheckFrame(byte[] bData)
        {
            // Twelve bytes is the smallest frame: two 68H, six address bytes, control, length,
            // checksum and 16H, with an empty data field.
            if (bData.Length < 12 || bData[0] != 0x68 || bData[7] != 0x68 || bData[bData.Length - 1] != 0x16)
                return false;

            // The checksum byte sits just before the final 16H and is compared with CheckSum taken
            // over all the bytes in front of it.
            if (bData[bData.Length - 2] != DataOper.CheckSum(bData, bData.Length -2))
                return false;

            return true;
        }


        /// <summary>
        /// 组读 命令
        /// </summary>
        /// <param name="DataItem"></param>
        /// <returns></returns>
        public byte[] ReadFrame(DataItemClass[] DataItem, string MeterAddress)
        {
            byte[] bFrame = new byte[256];
            
            // A short address is padded with leading zeros to 12 characters, and each two
            // characters become one byte.
            if (MeterAddress.Length < 12)
                MeterAddress = MeterAddress.PadLeft(12, '0');

            int nIndexOfFrame = 0;

            // The address goes out last pair first. For "123456789012" the pairs are written in
            // the order 12, 90, 78, 56, 34, 12.
            bFrame[nIndexOfFrame++] = 0x68;

            //电表表地址
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(10, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(8, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(6, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(4, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(2, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(0, 2));

            bFrame[nIndexOfFrame++] = 0x68;
            bFrame[nIndexOfFrame++] = 0x11; //控制码
            // This is a first value of four bytes per item. It is overwritten below once any extra
            // load-record bytes are known.
            bFrame[nIndexOfFrame++] = (byte)(DataItem.Length * 4); //长度
            

            for (int i = 0; i < DataItem.Length; i++)
            {
                // The identifier is sent lowest byte first with 33H added. For example, "00010000"
                // goes out as 33H, 33H, 34H, 33H.
                bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataID.Substring(6, 2)) + 0x33);//数据标识
                bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataID.Substring(4, 2)) + 0x33);
                bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataID.Substring(2, 2)) + 0x33);
                bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataID.Substring(0, 2)) + 0x33);
                // A load record request (06cc00tt) also carries the block count NN and, for a
                // given time (tt 01), the time mm hh DD MM YY: DataValue is "NN" + "YYMMDDhhmm".
                if (DataItem[i].DataID.Substring(0, 2) == "06" && DataItem[i].DataValue.Length >= 2)
                {
                    bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataValue.Substring(0, 2)) + 0x33);
                    // Only for identifiers ending in "01", the pairs after NN are written from the
                    // end back to index 2. A 12-character value therefore sends five bytes, taken
                    // from characters 10, 8, 6, 4 and 2.
                    for (int j = DataItem[i].DataValue.Length - 2; j >= 2 && DataItem[i].DataID.Substring(6, 2) == "01"; j -= 2)
                        bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataValue.Substring(j, 2)) + 0x33);
                }
            }
            // The data length counts every byte written from index 10 onward, so a plain item
            // gives 4 and a load record adds its extra bytes.
            bFrame[9] = (byte)(nIndexOfFrame - 10); //长度

            // The index is taken before the increment, but CheckSum is called after it, so its
            // count includes the checksum slot itself, which is still zero in the new buffer.
            bFrame[nIndexOfFrame++] = DataOper.CheckSum(bFrame, nIndexOfFrame); //校验和
            bFrame[nIndexOfFrame] = 0x16;

            // The trimmed copy runs up to and including the 16H.
            byte[] bReturnFrame = new byte[nIndexOfFrame + 1];
            Array.Copy(bFrame, bReturnFrame, nIndexOfFrame + 1);

            return bReturnFrame;
        }

        /// <summary>
        /// 处理多帧情况
        /// </summary>
        public byte[] ReadFrameNext(DataItemClass[] DataItem, string MeterAddress, int nFrameNo)
        {
            byte[] bFrame = new byte[256];

            if (MeterAddress.Length < 12)
                MeterAddress = MeterAddress.PadLeft(12, '0');

            int nIndexOfFrame = 0;

            bFrame[nIndexOfFrame++] = 0x68;

            //电表表地址
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(10, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(8, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(6, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(4, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(2, 2));
            bFrame[nIndexOfFrame++] = DataOper.Str2ToHex(MeterAddress.Substring(0, 2));

            bFrame[nIndexOfFrame++] = 0x68;
            // Unlike ReadFrame, no load-record bytes from DataValue are added here.
            bFrame[nIndexOfFrame++] = 0x12; //控制码
            // Each item writes 4 identifier bytes and the frame number adds one more.
            bFrame[nIndexOfFrame++] = (byte)(DataItem.Length * 4 + 1) ; //长度


            for (int i = 0; i < DataItem.Length; i++)
            {
                bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataID.Substring(6, 2)) + 0x33);//数据标识
                bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataID.Substring(4, 2)) + 0x33);
                bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataID.Substring(2, 2)) + 0x33);
                bFrame[nIndexOfFrame++] = (byte)(DataOper.Str2ToHex(DataItem[i].DataID.Substring(0, 2)) + 0x33);
            }

            // The frame number is the last data byte, with the 33H offset like every data byte,
            // and truncated to one byte.
            bFrame[nIndexOfFrame++] = (byte)(nFrameNo + 0x33);
            // Same ordering as in ReadFrame: CheckSum's count reaches the still-zero checksum
            // slot.
            bFrame[nIndexOfFrame++] = DataOper.CheckSum(bFrame, nIndexOfFrame); //校验和
            bFrame[nIndexOfFrame] = 0x16;

            byte[] bReturnFrame = new byte[nIndexOfFrame + 1];
            Array.Copy(bFrame, bReturnFrame, nIndexOfFrame + 1);

            return bReturnFrame;
        }


        /// <summary>
        /// 解释读回的数据
        /// </summary>
        /// <param name="bData">全部数据</param>
        /// <returns>数据</returns>
        public DataItemClass ExplainReadFrame(byte[] bData,ref Results result)
        {
            // Each early return below leaves ReadFail. The decoder classes receive the result by
            // reference afterwards.
            result = Results.ReadFail;

            if (bData == null)
                return new DataItemClass();

            // The offset is removed in place, so the caller's array is changed, and decoding the
            // same array twice subtracts 33H twice. Only replies longer than 15 bytes are
            // unmasked, and the checksum and 16H are left alone.
            if (bData.Length > 15)
            {
                //数据部分 去除33H
                for (int i = 10; i < bData.Length - 2; i++)
                    bData[i] -= 0x33;
            }

            // GetID gives an empty string for a reply too short to hold an identifier.
            string sID = GetID(bData);
            DataItemClass dataItem = new DataItemClass();
            if (string.IsNullOrEmpty(sID))
                return dataItem;

            dataItem.DataID = sID;
            // Values start at index 14, right after the identifier in bytes 10 to 13.
            int nIndex = 14;
            //非正常应答 (B1H: the first of several frames, or those frames joined by the caller)
            if (bData[8] != (0x80 + 0x11) && bData[8] != 0xB1)
                return dataItem;

            // The first two identifier characters pick the decoder. Anything other than 00 to 05,
            // such as "1001FF00", goes to KuoZhanShiXiangClass.
            switch (sID.Substring(0, 2))
            {
                case "00": //能量
                    dataItem.DataValue = EnergyClass.ExplainEnergy(bData, sID, ref nIndex, ref result);
                    break;
                case "01": //最大需量
                    dataItem.DataValue = DemandClass.ExplainDemand_Time(bData, sID, ref nIndex, ref result);
                    break;
                case "02": //交流瞬时
                    dataItem.DataValue = InstantClass.ExplainInstant(bData, sID, ref nIndex, ref result);
                    break;
                case "03": //事件记录
                    dataItem.DataValue = EventClass.ExplainDataItem(bData, sID, ref nIndex, ref result);
                    break;
                case "04": //参变量
                    dataItem.DataValue = ParaClass.ExplainDataItem(bData, sID, ref nIndex, ref result);
                    break;
                case "05": //冻结数据
                    dataItem.DataValue = FrozenDataClass.ExplainDataItem(bData, sID, ref nIndex, ref result);
                    break;
                default: //扩展数据
                    dataItem.DataValue = KuoZhanShiXiangClass.ExplainDataItem(bData, sID, ref nIndex, ref result);
                    break;
            }
            return dataItem;
        }


        /// <summary>
        /// 解释读回的数据
        /// </summary>
        /// <param name="bData">全部数据</param>
        /// <returns>数据</returns>
        public DataItemClass ExplainReadFrame(byte[] bData,DataItemClass dataItem)
        {
            if (bData == null)
                return dataItem;

            //无数据,直接返回
            if (bData.Length >= 13 && bData[8] == (0x80 + 0x51))
            {
                dataItem.Result = Results.NoDataItem;
                return dataItem;
            }

            // Result is passed by reference straight from the item, which requires Result to be a
            // field. The item keeps its own DataID and takes only DataValue from the parsed copy.
            DataItemClass di = ExplainReadFrame(bData,ref dataItem.Result);
            if (di == null)
                return dataItem;

            dataItem.DataValue = di.DataValue;
            return dataItem;
        }

        #region 组写命令
        /// <summary>
        /// 组写命令
        /// </summary>
        public byte[] WriteFrame(DataItemClass[] DataItem, string MeterAddress, string PWD, int PWDType, string OperCode)
        {
            // The write buffer holds the longest frame: 12 bytes around a data field of up to 255.
            byte[] bFrame = new byte[12 + 255];
            int nIndex = 0;

            if (MeterAddress.Length < 12)
                MeterAddress = MeterAddress.PadLeft(12, '0');

            bFrame[nIndex++] = 0x68;
            bFrame[nIndex++] = DataOper.Str2ToHex(MeterAddress.Substring(10, 2));
            bFrame[nIndex++] = DataOper.Str2ToHex(MeterAddress.Substring(8, 2));
            bFrame[nIndex++] = DataOper.Str2ToHex(MeterAddress.Substring(6, 2));
            bFrame[nIndex++] = DataOper.Str2ToHex(MeterAddress.Substring(4, 2));
            bFrame[nIndex++] = DataOper.Str2ToHex(MeterAddress.Substring(2, 2));
            bFrame[nIndex++] = DataOper.Str2ToHex(MeterAddress.Substring(0, 2));
            bFrame[nIndex++] = 0x68;

            //写表号
            if (DataItem[0].DataID == "-1")
            {
                bFrame[nIndex++] = 0x17;
                bFrame[nIndex++] = 0x01;
                bFrame[nIndex++] = (byte)(Convert.ToByte(DataItem[0].SetValue, 16) + 0x33);

            }
            else
            {
                // The length byte is a placeholder until the data field is complete.
                bFrame[nIndex++] = 0x14; //控制码 
                bFrame[nIndex++] = 0x00;  //长度

                Results result = Results.WriteFail;
                // nOldIndex marks where the data field starts, so the 33H offset and the length
                // can be applied to the whole field at the end. The byte addition wraps, so DDH
                // plus 33H becomes 10H.
                int nOldIndex = nIndex;

                for (int i = 0; i < DataItem.Length; i++)
                {

                    // Identifier bytes go in lowest first without the offset; it is added with the
                    // rest of the field after the loop.
                    bFrame[nIndex++] = DataOper.Str2ToHex(DataItem[i].DataID.Substring(6, 2)); //数据标识
                    bFrame[nIndex++] = DataOper.Str2ToHex(DataItem[i].DataID.Substring(4, 2));
                    bFrame[nIndex++] = DataOper.Str2ToHex(DataItem[i].DataID.Substring(2, 2));
                    bFrame[nIndex++] = DataOper.Str2ToHex(DataItem[i].DataID.Substring(0, 2));


                    //电磁锁
                    if (DataItem[i].DataID == "4F100000" || DataItem[i].DataID == "4F110000")
                    {
                        // These two identifiers write their two DataValue bytes swapped and then
                        // leave the loop. They get no password or operator code, and any later
                        // items are not written.
                        bFrame[nIndex++] = DataOper.Str2ToHex(DataItem[i].DataValue.Substring(2, 2));
                        bFrame[nIndex++] = DataOper.Str2ToHex(DataItem[i].DataValue.Substring(0, 2));
                        break;
                    }

                    // Each item carries its own password level, three password bytes and four
                    // operator-code bytes, all written lowest first. PWD needs at least 6
                    // characters and OperCode at least 8.
                    bFrame[nIndex++] = (byte)PWDType; //密码权限


                    //密码
                    bFrame[nIndex++] = Convert.ToByte(PWD.Substring(4, 2), 16);
                    bFrame[nIndex++] = DataOper.Str2ToHex(PWD.Substring(2, 2));
                    bFrame[nIndex++] = DataOper.Str2ToHex(PWD.Substring(0, 2));


                    //操作者代码
                    bFrame[nIndex++] = DataOper.Str2ToHex(OperCode.Substring(6, 2));
                    bFrame[nIndex++] = DataOper.Str2ToHex(OperCode.Substring(4, 2));
                    bFrame[nIndex++] = DataOper.Str2ToHex(OperCode.Substring(2, 2));
                    bFrame[nIndex++] = DataOper.Str2ToHex(OperCode.Substring(0, 2));

                    // SetValue receives nIndex by reference, so the item's value lands right after
                    // the operator code and the next item follows it.
                    SetDataItemValueClass.SetValue(DataItem[i], bFrame, ref nIndex, ref result);

                }

                //数据域 + 33H
                for (int i = nOldIndex; i < nIndex; i++)
                    bFrame[i] += 0x33;

                //数据长度
                bFrame[9] = (byte)(nIndex - nOldIndex);
            }

            // As in ReadFrame, CheckSum's count includes the still-zero checksum slot.
            bFrame[nIndex++] = DataOper.CheckSum(bFrame, nIndex); //校验和
            bFrame[nIndex] = 0x16;

            byte[] bReturnFrame = new byte[nIndex + 1];
            Array.Copy(bFrame, bReturnFrame, nIndex + 1);

            return bReturnFrame;
        }

        #endregion

        /// <summary>
        /// 解释写回的数据
        /// </summary>
        /// <param name="bData">全部数据</param>
        /// <returns>写结果</returns>
        public Results ExplainWriteFrame(byte[] bData)
        {
            if (!CheckFrame(bData))
                return Results.FrameError;

            // 94H is the write control code 14H with 80H set, and a zero length means the reply
            // carries no data. Any other well-formed frame counts as WriteFail.
            if (bData[8] == 0x94 && bData[9] == 0x00)
                return Results.WriteSuccess;

            return Results.WriteFail;

        }


        /// <summary>
        /// 返回数据项代码
        /// </summary>
        /// <returns></returns>
        public string GetID(byte[] bData)
        {
            // Shorter arrays give an empty string, which ExplainReadFrame treats as having no
            // identifier.
            if (bData.Length < 15)
                return "";

            // Bytes 13 down to 10 are printed as upper-case hex, highest first. For example, bytes
            // 10 to 13 of 00, FF, 01, 02 give "0201FF00".
            return bData[13].ToString("X2") + bData[12].ToString("X2") + bData[11].ToString("X2") + bData[10].ToString("X2");
        }

        #endregion
    }
}
