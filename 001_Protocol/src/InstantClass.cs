/*
 * Converts the data field of an instantaneous-value reply into text. The identifier's characters
 * after the first two set how many fields to read, plus the two widths and the nFo value passed to
 * Explain_BCDNumber_X_Y for each field. An identifier that matches no case keeps the defaults and
 * reads one field with widths 2 and 1.
 */
namespace Protocol
{
    public class InstantClass : BasicDataClass
    {

        #region 解释数据项
        public static string ExplainInstant(byte[] bData,string ID,ref int nIndex,ref Results result)
        {
            result = Results.FrameError;
            
            byte byte0 = DataOper.Str2ToHex(ID.Substring(2, 2));
            byte byte1 = DataOper.Str2ToHex(ID.Substring(4, 2));
            byte byte2 = DataOper.Str2ToHex(ID.Substring(6, 2));

            string sResult="";
            int nZeroNum = 2; //整数位数
            int nDot = 1;    
            int nLoop =1;
            int nFo=0;
            
            switch (byte0)
            {
                case 0x01:
                case 0x07:
                    nZeroNum = 2;
                    nDot = 1;
                    // FF in the fifth and sixth characters asks for the whole block. For example,
                    // "0201FF00" gives byte0 0x01 and byte1 0xFF, so three fields are read with
                    // widths 2 and 1.
                    if(byte1 == 0xFF)
                        nLoop = 3;
                    
                    break;
                case 0x02:
                    nZeroNum = 3;
                    nDot = 3;
                    nFo = 1;

                    if(byte1 == 0xFF)
                        nLoop = 3;
                    break;
                case 0x03:
                case 0x04:
                case 0x05:
                    nZeroNum = 3;
                    nDot = 4;
                    nFo = 1;
                    if(byte1 == 0xFF)
                        nLoop = 4;
                    break;
                case 0x06:
                    nZeroNum = 2;
                    nDot = 3;
                    nFo = 1;
                    if(byte1 == 0xFF)
                        nLoop = 4;
                    break;
                case 0x08:
                case 0x09:
                    nZeroNum = 2;
                    nDot = 2;
                    if(byte1 == 0xFF)
                        nLoop = 3;
                    break;
                case 0x0A:
                case 0x0B:
                    nZeroNum = 2;
                    nDot = 2;
                    // Unlike the other groups, these test byte2 (characters seven and eight) for
                    // FF, and then read 16 fields.
                    if(byte2 == 0xFF)
                        nLoop = 16;
                    break;
                case 0x80://扩展数据
                    nLoop =1;
                    // Within the 0x80 group, byte1 is not looked at and byte2 alone picks the
                    // widths. A byte2 with no case keeps the defaults 2, 1 and 0.
                    switch (byte2)
                    {
                        case 0x00:
                        case 0x01:
                            nZeroNum = 3;
                            nDot = 3;
                            nFo = 1;
                            break;
                        case 0x03:
                            nZeroNum = 3;
                            nDot = 4;
                            break;
                        case 0x04:
                        case 0x05:
                        case 0x06:
                            nZeroNum = 3;
                            nDot = 4;
                            nFo = 1;
                            break;
                        case 0x02:
                        case 0x08:
                        case 0x09:
                            nZeroNum = 2;
                            nDot = 2;
                            break;
                        case 0x07:
                            nZeroNum = 2;
                            nDot = 1;
                            break;
                        case 0x0A:
                            nZeroNum = 4;
                            nDot = 0;
                            break;
                    }
                    break;

            }

            // Every field in a block uses the same widths and is read in sequence through the
            // shared nIndex.
            for (int i = 0; i < nLoop; i++)
            {
                // A single value is returned bare. A block puts a line break before each value, so
                // its text begins with one.
                if(nLoop == 1)
                    sResult += Explain_BCDNumber_X_Y(bData, ref nIndex, nZeroNum, nDot, nFo, ref result);
                else
                    sResult +="\r\n"+ Explain_BCDNumber_X_Y(bData, ref nIndex, nZeroNum, nDot, nFo, ref result);
            }

            return sResult;
        }
        #endregion

    }
}
