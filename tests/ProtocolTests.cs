using System.Linq;
using Protocol;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The library as the program calls it: P645_2007 behind IProtocol.
    /// </summary>
    public class ProtocolTests
    {
        private readonly IProtocol protocol = new P645_2007();

        public static byte[] Hex(string s)
        {
            string[] parts = s.Split(' ');
            byte[] b = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                b[i] = System.Convert.ToByte(parts[i], 16);
            return b;
        }

        /// <summary>
        /// Builds 68 A0..A5 68 C L DATA CS 16 with DATA given before the +33H.
        /// </summary>
        public static byte[] Frame(string address, byte control, string data)
        {
            byte[] d = data == "" ? new byte[0] : Hex(data);
            byte[] f = new byte[12 + d.Length];
            f[0] = 0x68;
            for (int i = 0; i < 6; i++)
                f[1 + i] = System.Convert.ToByte(address.Substring(10 - 2 * i, 2), 16);
            f[7] = 0x68;
            f[8] = control;
            f[9] = (byte)d.Length;
            for (int i = 0; i < d.Length; i++)
                f[10 + i] = (byte)(d[i] + 0x33);
            byte cs = 0;
            for (int i = 0; i < f.Length - 2; i++)
                cs += f[i];
            f[f.Length - 2] = cs;
            f[f.Length - 1] = 0x16;
            return f;
        }

        [Fact]
        public void ReadFrameGivesTheStandardBytes()
        {
            byte[] frame = protocol.ReadFrame(new[] { new DataItemClass { DataID = "00010000" } }, "112233445566");
            Assert.Equal(Hex("68 66 55 44 33 22 11 68 11 04 33 33 34 33 17 16"), frame);
            Assert.True(protocol.CheckFrame(frame));
            frame[frame.Length - 2]++;
            Assert.False(protocol.CheckFrame(frame));
        }

        [Fact]
        public void ExplainReadFrameDecodesEnergy()
        {
            Results result = Results.UnKnowError;
            DataItemClass item = protocol.ExplainReadFrame(Frame("112233445566", 0x91, "00 00 01 00 56 34 00 00"), ref result);
            Assert.Equal(Results.ReadSuccess, result);
            Assert.Equal("00010000", item.DataID);
            Assert.Equal("000034.56", item.DataValue);
            // A reply too short to hold an identifier fails.
            Assert.Equal("ReadFail|", Explain(""));
        }

        [Fact]
        public void ExplainWriteFrameTellsSuccessFromFailure()
        {
            Assert.Equal(Results.WriteSuccess, protocol.ExplainWriteFrame(Frame("112233445566", 0x94, "")));
            Assert.Equal(Results.WriteFail, protocol.ExplainWriteFrame(Frame("112233445566", 0xD4, "04")));
            byte[] bad = Frame("112233445566", 0x94, "");
            bad[10]++;
            Assert.Equal(Results.FrameError, protocol.ExplainWriteFrame(bad));
        }

        static string Explain(string data)
        {
            DataItemClass item = new DataItemClass();
            new P645_2007().ExplainReadFrame(Frame("112233445566", 0x91, data), item);
            return item.Result + "|" + item.DataValue;
        }

        static string Repeat(string bytes, int count)
        {
            return string.Join(" ", System.Linq.Enumerable.Repeat(bytes, count));
        }

        static string[] Lines(string explained)
        {
            return explained.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
        }

        [Fact]
        public void ReadFramesCarryTheirDataAndSequence()
        {
            // A load record request for a given time carries NN and mm hh DD MM YY.
            byte[] load = protocol.ReadFrame(new[] { new DataItemClass { DataID = "06010001", DataValue = "102612011230" } }, "112233445566");
            Assert.Equal(Hex("68 66 55 44 33 22 11 68 11 0A 34 33 34 39 43 63 45 34 45 59"), load.Take(20).ToArray());
            Assert.True(protocol.CheckFrame(load));
            // The latest records: NN only.
            byte[] latest = protocol.ReadFrame(new[] { new DataItemClass { DataID = "06010002", DataValue = "102612011230" } }, "112233445566");
            Assert.Equal(Hex("68 66 55 44 33 22 11 68 11 05 35 33 34 39 43"), latest.Take(15).ToArray());

            // A follow-up request: DI and SEQ, both +33H, counted in the length.
            byte[] next = protocol.ReadFrameNext(new[] { new DataItemClass { DataID = "0001FF00" } }, "112233445566", 2);
            Assert.Equal(Hex("68 66 55 44 33 22 11 68 12 05 33 32 34 33 35"), next.Take(15).ToArray());
            Assert.True(protocol.CheckFrame(next));
        }

        [Fact]
        public void FirstOfSeveralFramesIsExplained()
        {
            ConfigPara.TariffyCount = 4;
            DataItemClass item = new DataItemClass();
            protocol.ExplainReadFrame(Frame("112233445566", 0xB1, "00 FF 01 00 " + Repeat("56 34 00 00", 5)), item);
            Assert.Equal(Results.ReadSuccess, item.Result);
            Assert.Equal(6, Lines(item.DataValue).Length);
        }

        [Fact]
        public void SingleRepliesGiveTheStandardsValues()
        {
            ConfigPara.DayCount = 12;
            // Neutral current XXX.XXX, one-minute active power XX.XXXX.
            Assert.Equal("ReadSuccess|005.123", Explain("01 00 80 02 23 51 00"));
            Assert.Equal("ReadSuccess|03.3000", Explain("03 00 80 02 00 30 03"));
            // DI0 FF: the current value and the DayCount past ones.
            Assert.Equal(14, Lines(Explain("FF 00 01 00 " + Repeat("56 34 00 00", 13))).Length);
            Assert.Equal(14, Lines(Explain("FF 00 01 01 " + Repeat("45 23 01 30 08 01 12 26", 13))).Length);
            // A reactive combination word programming record: time, operator, the word.
            Assert.Equal("ReadSuccess|\r\n261213103000\r\n12345678\r\n05", Explain("01 0A 30 03 00 30 10 13 12 26 78 56 34 12 05"));
            // Phase A voltage pass rate: 3-byte rates like the total record.
            string[] rate = Lines(Explain("00 01 10 03 00 10 00 50 99 00 50 00 00 10 00 00 05 00 00 50 23 00 12 13 12 00 22 19 00 03 15"));
            Assert.Equal(new[] { "ReadSuccess|", "001000", "0099.50", "0000.50", "000010", "000005", "235.0", "12131200", "220.0", "15030019" }, rate);
            // The FF blocks of the extension items: 16 values a half.
            string[] angles = Lines(Explain("00 FF 00 14 " + Repeat("00 00 01 12 26 00 " + Repeat("00 01 00 00", 16), 2)));
            Assert.Equal(35, angles.Length);
            Assert.Equal("002612010000", angles[18]);
            string[] unbalance = Lines(Explain("00 FF 00 16 00 00 01 12 26 00 " + Repeat("00 01 00 00", 16) + " 00 05 00 00 00 01 12 26 00 " + Repeat("00 01 00 00", 16)));
            Assert.Equal(36, unbalance.Length);
            Assert.Equal("0005.00", unbalance[18]);
            Assert.Equal("000001.00", unbalance[35]);
            // 04001201 is YYMMDDhhmm.
            Assert.Equal("ReadSuccess|2612130830", Explain("01 12 00 04 30 08 13 12 26"));
        }

        [Fact]
        public void ProgrammingRecordsAreReadWhole()
        {
            // 时段表编程: 16 day tables of 14 hhmmNN entries (NN mm hh on the wire), a line a table.
            string data = "";
            string[] expected = new string[16];
            for (int t = 0; t < 16; t++)
                for (int k = 0; k < 14; k++)
                {
                    data += string.Format(" {0:00} {1:00} {2:00}", k % 4 + 1, t, k);
                    expected[t] += string.Format("{0}{1:00}{2:00}{3:00}", k == 0 ? "" : " ", k, t, k % 4 + 1);
                }
            string head = "ReadSuccess|\r\n261201083000\r\n12345678\r\n";
            Assert.Equal(head + string.Join("\r\n", expected), Explain("01 05 30 03 00 30 08 01 12 26 78 56 34 12" + data));

            // 节假日编程: 254 entries YYMMDD NN (NN DD MM YY on the wire), a line each.
            data = "";
            expected = new string[254];
            for (int i = 0; i < 254; i++)
            {
                data += string.Format(" {0:00} {1:00} {2:00} 26", i % 8 + 1, i % 28 + 1, i / 28 + 1);
                expected[i] = string.Format("26{0:00}{1:00}  {2:00}", i / 28 + 1, i % 28 + 1, i % 8 + 1);
            }
            Assert.Equal(head + string.Join("\r\n", expected), Explain("01 08 30 03 00 30 08 01 12 26 78 56 34 12" + data));
        }
    }
}
