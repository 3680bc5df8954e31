/*
 * Turns one event record from a byte buffer into text, with the fields joined by line breaks,
 * commas or spaces. ExplainDataItem is the only public entry point. It picks a layout from three
 * two-character pieces of the ID string: bE first, then usually whether bC is zero (a count record
 * or an event detail record), and for bE 0x30 also bD. Each private helper reads a fixed run of
 * fields. All of them share the caller's nIndex by reference, so the order of calls must match the
 * order of fields in the buffer. They also share the Results flag, which holds whatever the last
 * reader that received it wrote.
 */
using System;

namespace Protocol
{
    /// <summary>
    /// 用于进行事件解析
    /// </summary>
    public class EventClass : BasicDataClass
    {
        /// <summary>
        /// 解析事件数据
        /// </summary>
        public static string ExplainDataItem(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            // The buffer text starts empty. Branches that use += begin their output with a CRLF,
            // while branches that assign with = replace it. When no case matches, the empty string
            // is returned.
            string strValue = "";
            // FrameError is the default. It survives when no reader touches result: an unlisted
            // bE, an unlisted bD under 0x30 with a non-zero bC, or a 0x32/0x33 suffix outside "01"
            // to "06". Each of these returns "".
            result = Results.FrameError;
            // ID needs at least eight characters. Characters 2-3, 4-5 and 6-7 become bE, bD and
            // bC, and the first two characters are not used here.
            byte bE = DataOper.Str2ToHex(ID.Substring(2, 2));
            byte bD = DataOper.Str2ToHex(ID.Substring(4, 2));
            byte bC = DataOper.Str2ToHex(ID.Substring(6, 2));

            switch (bE)
            {
                case 0x30:
                    // A zero bC reads a single count field with no leading CRLF. Any other bC
                    // reads the detail record whose layout bD selects.
                    if (bC == 0x00)
                    {
                        strValue = ExplainCount_One(bData, ref nIndex, ref result);
                    }
                    else
                    {
                        switch (bD)
                        {
                            // Two leading fields, then ten 4-byte identifiers. GetDataID prints
                            // each identifier with its bytes reversed and moves nIndex on by four.
                            case 0x00:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 0, ref result);
                                for (int j = 0; j < 10; j++)
                                {
                                    strValue += "\r\n" + GetDataID(bData, ref nIndex, ref result);
                                }
                                break;
                            case 0x01:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 0, ref result);
                                // strTemp collects four groups of six fields, 24 reads in all, and
                                // is appended once after the loop. The first two reads in each
                                // group use the overload without result, so result reflects only
                                // the last four.
                                String strTemp = "";
                                for (int j = 0; j < 4; j++)
                                {
                                    strTemp += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                                    strTemp += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                                    strTemp += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                                    strTemp += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                                    strTemp += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                                    strTemp += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                                }
                                strValue += strTemp;
                                break;
                            case 0x02:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                // 4 × 6 = 24 lines. Each line is two fields joined by a comma, and
                                // every read passes result.
                                for (int j = 0; j < 4; j++)
                                {
                                    for (int k = 0; k < 6; k++)
                                    {
                                        strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4,0, ref result);
                                        strValue += "," + Explain_BCDNumber_X_Y(bData, ref nIndex, 5, 0, ref result);
                                    }
                                }
                                break;
                            case 0x03:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                strValue += "\r\n" + GetDataID(bData, ref nIndex, ref result);
                                break;
                            case 0x04:
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                break;
                            case 0x05:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                // 16 day tables (two sets of 8) of 14 entries each; each table
                                // is one line of hhmmNN entries separated by spaces.
                                for (int j = 0; j < 16 * 14; j++)
                                {
                                    // The tag is read before the value because it comes first in
                                    // the buffer, but the value is printed first with the tag
                                    // right after it. Trace: j = 0 opens the first line, j = 1 to
                                    // 13 are separated by spaces, and j = 14 opens the second
                                    // line, giving 16 lines in all.
                                    String strTag = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                                    strValue += (j % 14 == 0 ? "\r\n" : " ") + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 0, ref result);
                                    strValue += strTag;
                                }
                                break;
                            case 0x06:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                // 28 entries, one per line. Each line holds the value, two spaces,
                                // then the tag that was read ahead of it.
                                for (int j = 0; j < 28; j++)
                                {
                                    String strTag = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                                    strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 0, ref result);
                                    strValue += "  " + strTag;
                                }
                                break;
                            case 0x07:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                // Only one field follows the two leading fields here.
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                                break;
                            case 0x08:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                // 254 tag and value pairs, one per line, in the same
                                // value-then-tag order as the 0x06 branch but with a different
                                // value argument.
                                for (int j = 0; j < 254; j++)
                                {
                                    String strTag = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                                    strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, ref result);
                                    strValue += "  " + strTag;
                                }
                                break;
                            case 0x09:
                            // 0x0a and 0x0b (reactive combination word programming) share this
                            // layout.
                            case 0x0a:
                            case 0x0b:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                // The next byte is taken raw as two uppercase hex digits, and
                                // nIndex moves past it. result is then forced to ReadSuccess,
                                // whatever the earlier reads left in it.
                                strValue += "\r\n" + bData[nIndex++].ToString("X2");
                                result = Results.ReadSuccess;
                                break;
                            case 0x0c:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + GetOperCode(bData, ref nIndex, ref result);
                                // Three fields, each on its own line.
                                for (int j = 0; j < 3; j++)
                                {

                                    strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 0, ref result);
                                }
                                break;
                            case 0x0d:
                            case 0x0e:
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                                // 0x0d and 0x0e share this layout: two leading fields, then 2 × 6
                                // = 12 fields, which makes 14 reads.
                                for (int j = 0; j < 2; j++)
                                {
                                    for (int k = 0; k < 6; k++)
                                        strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                                }
                                break;
                            default:
                                // An unlisted bD reads nothing, returns "" and keeps FrameError.
                                break;
                        }
                    }
                    break;
                case 0x01:
                case 0x02:
                case 0x03:
                case 0x04:
                    // For bE 0x01 to 0x04, a zero bC gives three count pairs on separate lines,
                    // each formatted "a,b" by ExplainCount.
                    if (bC == 0x00)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            strValue += "\r\n" + ExplainCount(bData, ref nIndex, ref result);
                        }
                    }
                    else
                    {
                        // This assigns with = rather than +=, so the result is one CRLF followed
                        // by the lost-voltage text.
                        strValue = "\r\n" + ExplainLossVolt(bData, ref nIndex, ref result);
                    }
                    break;
                case 0x05:
                    if (bC == 0x00)
                    {
                        strValue = "\r\n" + ExplainCount(bData, ref nIndex, ref result);
                    }
                    else
                    {
                        // Three fields for the detail record, the middle one read with different
                        // arguments from the two around it.
                        strValue = "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                        strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 3, ref result);
                        strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                    }
                    break;
                case 0x06:
                    if (bC == 0x00)
                    {
                        strValue = "\r\n" + ExplainCount(bData, ref nIndex, ref result);
                    }
                    else
                    {
                        // The detail record is two fields of the same kind.
                        strValue = "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                        strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                    }
                    break;
                case 0x07:
                case 0x08:
                    if (bC == 0x00)
                    {
                        strValue = "\r\n" + ExplainCount(bData, ref nIndex, ref result);
                    }
                    else
                    {
                        // bE 0x07 and 0x08 share the ExplainLossPower layout of 18 reads.
                        strValue = "\r\n" + ExplainLossPower(bData, ref nIndex, ref result);
                    }
                    break;

                case 0x09:
                case 0x0A:
                    if (bC == 0x00)
                    {
                        strValue = "\r\n" + ExplainCount(bData, ref nIndex, ref result);
                    }
                    else
                    {
                        // bE 0x09 and 0x0A use the unbalance layout, which has one more field than
                        // the loss-power layout.
                        strValue = "\r\n" + ExplainVoltUnbalance(bData, ref nIndex, ref result);
                    }
                    break;
                case 0x0B:
                case 0x0C:
                case 0x0D:
                    if (bC == 0x00)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            strValue += "\r\n" + ExplainCount(bData, ref nIndex, ref result);
                        }
                    }
                    else
                    {
                        // bE 0x0B to 0x0D share the count branch with three pairs, and their
                        // detail record is ExplainCurrentLoss.
                        strValue = "\r\n" + ExplainCurrentLoss(bData, ref nIndex, ref result);
                    }
                    break;
                case 0x0E:
                case 0x0F:
                    if (bC == 0x00)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            strValue += "\r\n" + ExplainCount(bData, ref nIndex, ref result);
                        }
                    }
                    else
                    {
                        // bE 0x0E and 0x0F use the same three-pair count branch, and their detail
                        // record has the 18-read reverse layout.
                        strValue = "\r\n" + ExplainCurrentReverse(bData, ref nIndex, ref result);
                    }
                    break;
                case 0x10:
                    // The total (bD == 0x00) and the A/B/C voltage pass-rate records share one
                    // layout, with 3-byte rates.
                    strValue = "\r\n" + ExplainVoltQuality(bData, ref nIndex, ref result);
                    // bC is not checked for this bE, so every bC value, zero included, gets the
                    // nine-field quality layout.
                    break;
                case 0x11:
                    if (bC == 0x00)
                    {
                        // Unlike the single count under 0x30, this one is prefixed with a CRLF.
                        strValue = "\r\n" + ExplainCount_One(bData, ref nIndex, ref result);
                    }
                    else
                    {
                        // No leading CRLF here: the two fields are joined by a comma on a single
                        // line.
                        strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result) + "," + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                    }
                    break;
                case 0x12:
                    if (bC == 0x00)
                    {
                        // A zero bC gives six fields, one per line, all read with the same
                        // arguments.
                        for (int j = 0; j < 6; j++)
                        {
                            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, ref result);
                        }
                    }
                    else
                    {
                        // The detail record has four fields. The third is read with the same
                        // arguments that open each comma pair in the 0x30/0x02 branch.
                        strValue = "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                        strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0, ref result);
                        strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, ref result);
                        strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 5, 0, ref result);
                    }
                    break;
                case 0x32:
                case 0x33:
                    // This switches on the raw characters 4-5 of ID, the same characters that
                    // produced bD. Cases "03" to "06" pass identical arguments. Each case reads
                    // one value with no CRLF, and unmatched text leaves "" and FrameError.
                    switch (ID.Substring(4, 2))
                    {
                        case "01":
                            strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 5, -1, ref result);
                            break;
                        case "02":
                            strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, -1, ref result);
                            break;
                        case "03":
                            strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                            break;
                        case "04":
                            strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                            break;
                        case "05":
                            strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                            break;
                        case "06":
                            strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                            break;
                    }
                    break;
                default:
                    break;
            }
            // The text for one data item is returned, and nIndex is left just past the last byte
            // that was read, so the caller can go on to the next item.
            return strValue;
        }


        /// <summary>
        /// 解析 次数 
        /// </summary>
        private static string ExplainCount(byte[] bData, ref int nIndex, ref Results result)
        {
            // result is set to ReadFail before the reads, so it stays ReadFail unless one of the
            // two reads overwrites it. The two fields are joined as "a,b".
            result = Results.ReadFail;
            return Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, ref result) + ","
                                          + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, ref result);
        }

        /// <summary>
        /// This is the single-field counterpart of ExplainCount, with the same ReadFail preset
        /// before the read.
        /// </summary>
        private static string ExplainCount_One(byte[] bData, ref int nIndex, ref Results result)
        {
            result = Results.ReadFail;
            return Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, ref result);
        }

        /// <summary>
        /// 解析失压类事件
        /// </summary>
        private static string ExplainLossVolt(byte[] bData, ref int nIndex, ref Results result)
        {
            string strValue = "";
            // The two leading fields use the overload without result, so they cannot change the
            // status.
            strValue += Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);

            // The loop runs exactly once, giving a first group of four fields before the three
            // larger groups.
            for (int i = 0; i < 1; i++)
            {
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
            }

            // Three groups of nine fields, 27 reads. Only the last seven reads in each group pass
            // result.
            for (int i = 0; i < 3; i++)
            {
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1, 0, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 3, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 3, 1, ref result);
            }
            // Four trailing fields. In total this layout makes 2 + 4 + 27 + 4 = 37 reads.
            for (int i = 0; i < 4; i++)
            {
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
            }
            return strValue;
        }

        /// <summary>
        /// Two leading fields, then four groups of four fields: 18 reads. ExplainCurrentReverse
        /// uses the same layout.
        /// </summary>
        private static string ExplainLossPower(byte[] bData, ref int nIndex, ref Results result)
        {
            string strValue = "";
            strValue += Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            for (int i = 0; i < 4; i++)
            {
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                // In each group only the third and fourth reads pass result, so the final status
                // comes from the last such read.
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
            }
            return strValue;
        }
        /// <summary>
        /// This is the loss-power layout with one extra field right after the two leading ones, so
        /// it makes 19 reads.
        /// </summary>
        private static string ExplainVoltUnbalance(byte[] bData, ref int nIndex, ref Results result)
        {
            string strValue = "";
            strValue += Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 2);
            for (int i = 0; i < 4; i++)
            {
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
            }
            return strValue;
        }
        /// <summary>
        /// This matches the ExplainLossVolt sequence without its four trailing fields: 2 + 4 + 27 =
        /// 33 reads.
        /// </summary>
        private static string ExplainCurrentLoss(byte[] bData, ref int nIndex, ref Results result)
        {
            string strValue = "";
            strValue += Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            for (int i = 0; i < 1; i++)
            {
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
            }

            for (int i = 0; i < 3; i++)
            {
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1, 0, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 3, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 3, 1, ref result);
            }
            return strValue;
        }
        /// <summary>
        /// Only the reads that pass result can change it, so a failure in a leading field or in the
        /// first two reads of a group does not show in result.
        /// </summary>
        private static string ExplainCurrentReverse(byte[] bData, ref int nIndex, ref Results result)
        {
            string strValue = "";
            strValue += Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, 0);
            for (int i = 0; i < 4; i++)
            {
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
            }
            return strValue;
        }
        /// <summary>
        /// Nine fields, and every read uses the overload with result and a trailing 0, so any of
        /// them can set the status.
        /// </summary>
        private static string ExplainVoltQuality(byte[] bData, ref int nIndex, ref Results result)
        {
            string strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, 0, ref result);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 2, 0, ref result);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 2, 0, ref result);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, 0, ref result);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, 0, ref result);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1, 0, ref result);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 0, 0, ref result);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1, 0, ref result);
            strValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 0, 0, ref result);
            return strValue;
        }

        /// <summary>
        /// result is set to ReadSuccess before reading. The four bytes at nIndex are printed
        /// highest offset first, so bytes 0x78 0x56 0x34 0x12 come out as "12345678".
        /// </summary>
        private static string GetOperCode(byte[] bData, ref int nIndex, ref Results result)
        {
            result = Results.ReadSuccess;
            string strValue = "";
            for (int i = 3; i >= 0; i--)
                strValue = strValue + bData[nIndex + i].ToString("X2");
            // All four reads are relative to the unchanged nIndex, so the cursor moves only after
            // them, by exactly four.
            nIndex = nIndex + 4;
            return strValue;
        }
        /// <summary>
        /// This has the same body as GetOperCode: it reports ReadSuccess, prints four bytes in
        /// reverse order and advances nIndex by four.
        /// </summary>
        private static string GetDataID(byte[] bData, ref int nIndex, ref Results result)
        {
            result = Results.ReadSuccess;
            string strValue = "";
            for (int i = 3; i >= 0; i--)
                strValue = strValue + bData[nIndex + i].ToString("X2");
            nIndex = nIndex + 4;
            return strValue;
        }




    }
}
