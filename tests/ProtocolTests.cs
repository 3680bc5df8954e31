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
            Assert.True(protocol.ChcekFrame(frame));
            frame[frame.Length - 2]++;
            Assert.False(protocol.ChcekFrame(frame));
        }

        [Fact]
        public void ExplainReadFrameDecodesEnergy()
        {
            Results result = Results.UnKnowError;
            DataItemClass item = protocol.ExplainReadFrame(Frame("112233445566", 0x91, "00 00 01 00 56 34 00 00"), ref result);
            Assert.Equal(Results.ReadSuccess, result);
            Assert.Equal("00010000", item.DataID);
            Assert.Equal("000034.56", item.DataValue);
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
    }
}
