/*
 * Decodes value fields of received meter frames into numeric text; the fields are packed BCD with
 * the lowest byte first. Each parser takes the buffer and a ref index, checks that the field fits
 * and that every nibble is a decimal digit, then builds the number. It then moves the index past
 * the field, so a caller can chain the next parse from where this one ended. When a check fails,
 * the parser returns the shared FrameError string and leaves the index where it was. Overloads
 * with a Results argument also report success or FrameError through it. The length checks demand
 * at least one byte after the field, and Energy leaves the last two bytes out of its count.
 */
using System;

namespace Protocol
{
    public static class P645_2007_ItemExplain
    {
        /// <summary>
        /// Is returned by the parsers whenever a length or BCD check fails. Because it is a public
        /// static field, assigning it changes the failure text for every parser at once.
        /// </summary>
        public static string FrameError = "";

        /// <summary>
        /// 解析电能量
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <param name="ID">数据标识</param>
        /// <returns></returns>
        public static string Energy(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            // Starts as FrameError, so any return before a successful decode reports failure.
            result = Results.FrameError;
            if (ID.IndexOf("FF") == -1)//没有FF,只有一块
            {
                // Without FF in the ID, one 4-byte value with two decimals is read. Bytes 0x56
                // 0x34 0x12 0x00 form "00123456", become "001234.56" and parse to 1234.56.
                return Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);

            }
            else
            {
                // With FF the ID names a whole block, so all bytes from nIndex up to the last two
                // must form 4-byte values. With 18 bytes remaining, nTotal is 16 and four values
                // are read; with 17, nTotal is 15 and the block fails.
                int nTotal = bData.Length - 2 - nIndex;
                if (nTotal % 4 != 0)
                {
                    result = Results.FrameError;
                    return "";
                }
                // Is set before the loop, so a block with nTotal 0 succeeds with empty text.
                result = Results.ReadSuccess;
                string strData = "";
                for (int i = 0; i < nTotal / 4; i++)
                {
                    // A bad block is not stepped over, so the reading stops there with its
                    // FrameError.
                    strData += Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result) + "\r\n";
                    if (result != Results.ReadSuccess) break;
                }
                return strData;
            }
        }

        /// <summary>
        /// 解析需量值，规约中是格式7：XXX.XXXX||MMDDhhmm
        /// 0.0001+0.001+1
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string Demand_Time(byte[] bData, ref int nIndex, ref Results result)
        {
            result = Results.FrameError;
            // Needs eight bytes plus one more: three for the demand value and five for the time.
            if (bData.Length < nIndex + 9) return FrameError;
            if (!DataOper.IsBCDFormat(bData, nIndex, 8)) return FrameError;

            result = Results.ReadSuccess;
            // Weights the three value bytes, lowest first, by 0.0001, 0.01 and 1. Bytes 0x56 0x34
            // 0x12 give 0.0056 + 0.34 + 12 = 12.3456.
            double dData = DataOper.HexToBCD(bData[nIndex]) * 0.0001 + DataOper.HexToBCD(bData[nIndex + 1]) * 0.01 + DataOper.HexToBCD(bData[nIndex + 2]);
            nIndex += 3;
            string sData = "";
            // Walks the five time bytes from the last to the first, so the most significant comes
            // first: bytes 01 02 03 04 05 give "0504030201".
            for (int i = nIndex + 4; i >= nIndex; i--)
            {
                sData += DataOper.HexToBCDStr(bData[i]);
            }
            nIndex += 5;
            // Joins the value and the time with three spaces. dData.ToString formats with the
            // current culture.
            return dData.ToString() + "   " + sData;
        }

        /// <summary>
        /// 解析电压，规约中是格式14：XXX.X
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string Volt(byte[] bData, ref int nIndex)
        {
            if (bData.Length < nIndex + 3) return FrameError;
            if (!DataOper.IsBCDFormat(bData, nIndex, 2)) return FrameError;
            // Low nibble of the first byte is tenths, high nibble units, second byte hundreds and
            // tens: 0x35 0x22 gives 220 + 3 + 0.5 = 223.5.
            double dData = (bData[nIndex] & 0x0F) * 0.1 + (bData[nIndex] >> 4) + DataOper.HexToBCD(bData[nIndex + 1]) * 10;
            nIndex += 2;
            return dData.ToString();
        }

        /// <summary>
        /// 解析电流，规约中是格式15：XXX.XXX
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string Current(byte[] bData, ref int nIndex)
        {
            if (bData.Length < nIndex + 4) return FrameError;
            if (!DataOper.IsBCDFormat(bData, nIndex, 3)) return FrameError;
            // 0x56 0x34 0x12 gives 120 + 3 + 0.4 + 0.056 = 123.456.
            double dData = DataOper.HexToBCD(bData[nIndex]) * 0.001 + (bData[nIndex + 1] & 0x0F) * 0.1 + (bData[nIndex + 1] >> 4) + DataOper.HexToBCD(bData[nIndex + 2]) * 10;
            nIndex += 3;
            return dData.ToString();
        }

        /// <summary>
        /// 解析瞬时有功功率，规约中是格式16：XX.XXXX
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string PKw(byte[] bData, ref int nIndex)
        {
            if (bData.Length < nIndex + 4) return FrameError;
            if (!DataOper.IsBCDFormat(bData, nIndex, 3)) return FrameError;
            // Uses the same weights as the demand value, so 0x56 0x34 0x12 gives 12.3456. The
            // three bytes are checked and consumed together.
            double dData = DataOper.HexToBCD(bData[nIndex]) * 0.0001 + DataOper.HexToBCD(bData[nIndex + 1]) * 0.01 + DataOper.HexToBCD(bData[nIndex + 2]);
            nIndex += 3;
            return dData.ToString();
        }

        /// <summary>
        /// 解析瞬时无功功率，规约中是格式16：XX.XXXX
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string Pkvar(byte[] bData, ref int nIndex)
        {
            // Uses exactly the PKw layout, checks and three-byte advance.
            return PKw(bData, ref nIndex);
        }

        /// <summary>
        /// 解析功率因数 ，规约中是格式17：XX.XX
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string PF(byte[] bData, ref int nIndex)
        {
            if (bData.Length < nIndex + 3) return FrameError;
            if (!DataOper.IsBCDFormat(bData, nIndex, 2)) return FrameError;
            // Weights the whole first byte by 0.001, then reads the second byte's low nibble as
            // tenths and its high nibble as units. Bytes 0x50 0x09 give 0.05 + 0.9 + 0 = 0.95.
            double dData = DataOper.HexToBCD(bData[nIndex]) * 0.001 + (bData[nIndex + 1] & 0x0F) * 0.1 + (bData[nIndex + 1] >> 4);
            nIndex += 2;
            return dData.ToString();
        }

        /// <summary>
        /// 解析相角 规约中是格式18：XXX.X
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string Angle(byte[] bData, ref int nIndex)
        {
            // Reuses the Volt decoding, so the checks and the two-byte advance are the same.
            return Volt(bData, ref nIndex);
        }

        /// <summary>
        /// 解析谐波电费，规约中是格式19：XXX.X
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string Harmonic_Rate(byte[] bData, ref int nIndex)
        {
            if (bData.Length < nIndex + 3) return FrameError;
            if (!DataOper.IsBCDFormat(bData, nIndex, 2)) return FrameError;
            // The first byte holds hundredths and the second holds units, so 0x25 0x03 gives 0.25
            // + 3 = 3.25.
            double dData = DataOper.HexToBCD(bData[nIndex]) * 0.01 + DataOper.HexToBCD(bData[nIndex + 1]);
            nIndex += 2;
            return dData.ToString();
        }

        /// <summary>
        /// 解析数据为X字节*0.XXX形式，比如7*0.XXX可用于需量(XXX.XXXX)的解析
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        public static string Explain_BCDNumber_X_Y(byte[] bData, ref int nIndex, int X, int Y, ref Results result)
        {
            result = Results.FrameError;
            // Needs X bytes plus one more after them; otherwise result stays FrameError and nIndex
            // is unchanged.
            if (bData.Length < nIndex + X + 1) return FrameError;


            if (!DataOper.IsBCDFormat(bData, nIndex, X)) return FrameError;
            result = Results.ReadSuccess;
            string sData = "";
            // Concatenates the bytes from last to first, giving 2*X digits with the most
            // significant first.
            for (int i = X - 1; i >= 0; i--)
            {
                sData += DataOper.HexToBCDStr(bData[nIndex + i]);
            }
            nIndex += X;
            // Y is the number of digits after the point. X 2 and Y 1 turn "1234" into "123.4".
            // When Y is at least 2*X, the digits get "0." and Y-2*X zeros in front, so X 1 and Y 3
            // turn "25" into "0.025". A Y of 0 or less leaves a whole number.
            if (Y > 0 && Y < 2 * X)
                sData = sData.Insert(2 * X - Y, ".");

            else if (Y >= 2 * X)
                sData = "0." + new string('0', Y - 2 * X) + sData;

            // Parsing drops leading zeros; the digits are parsed with a dot whatever the culture,
            // and the result is formatted with the current culture's decimal separator.
            return double.Parse(sData, System.Globalization.CultureInfo.InvariantCulture).ToString();
        }

        /// <summary>
        /// Decodes the same way without a Results argument, so a caller can tell failure only from
        /// the FrameError text.
        /// </summary>
        public static string Explain_BCDNumber_X_Y(byte[] bData, ref int nIndex, int X, int Y)
        {

            if (bData.Length < nIndex + X + 1) return FrameError;


            if (!DataOper.IsBCDFormat(bData, nIndex, X)) return FrameError;
            string sData = "";
            for (int i = X - 1; i >= 0; i--)
            {
                sData += DataOper.HexToBCDStr(bData[nIndex + i]);
            }
            nIndex += X;
            if (Y > 0 && Y < 2 * X)
                sData = sData.Insert(2 * X - Y, ".");
            else if (Y >= 2 * X)
                sData = "0." + new string('0', Y - 2 * X) + sData;
            return double.Parse(sData, System.Globalization.CultureInfo.InvariantCulture).ToString();
        }
    }
}
