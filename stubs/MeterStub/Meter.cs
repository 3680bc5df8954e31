// Meter stand-in: a plain DL/T 645-2007 meter behind TCP on 127.0.0.1, so that the program's own
// code runs end to end without a device. It is not a copy of the program's code: it parses and
// builds the frames itself, keeps its registers in memory (loaded from registers.txt) and its
// clock as an offset from this machine's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace MeterStub
{
    public class Meter
    {
        public string Address;                       // 12 digits, high byte first
        public int MaxData = 200;                    // most data bytes in one reply frame
        public TimeSpan ClockOffset = TimeSpan.Zero;
        public SortedDictionary<string, byte[]> Registers = new SortedDictionary<string, byte[]>();
        public Dictionary<int, string> Passwords = new Dictionary<int, string>();
        public byte Baud = 0x08;
        public DateTime LastFreeze;
        private readonly object sync = new object();

        public Meter(string address)
        {
            Address = address;
            Passwords[2] = "000000";
        }

        public DateTime Now
        {
            get { return DateTime.Now + ClockOffset; }
        }

        public void Load(string path)
        {
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#"))
                    continue;
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Registers[parts[0].ToUpperInvariant()] = parts.Skip(1).Select(p => Convert.ToByte(p, 16)).ToArray();
            }
        }

        /// <summary>
        /// Answers one whole request frame (68 ... 16, no FE); null when there is nothing to send
        /// back (another meter's address, a broadcast, a bad frame).
        /// </summary>
        public byte[] Handle(byte[] frame, Session session)
        {
            if (frame.Length < 12 || frame[0] != 0x68 || frame[7] != 0x68 || frame[frame.Length - 1] != 0x16
                || frame[9] + 12 != frame.Length || Sum(frame, frame.Length - 2) != frame[frame.Length - 2])
                return null;
            string to = "";
            for (int i = 6; i >= 1; i--)
                to += frame[i].ToString("X2");
            byte control = frame[8];
            byte[] data = new byte[frame[9]];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(frame[10 + i] - 0x33);
            lock (sync)
            {
                if (to == "999999999999")
                {
                    if (control == 0x08 && data.Length == 6)
                        SetClock(Bcd(data[5]), Bcd(data[4]), Bcd(data[3]), Bcd(data[2]), Bcd(data[1]), Bcd(data[0]));
                    else if (control == 0x16 && data.Length == 4)
                        LastFreeze = Now;
                    return null;
                }
                if (!IsMine(to))
                    return null;
                switch (control)
                {
                    case 0x11: return Read(data, session);
                    case 0x12: return ReadNext(data, session);
                    case 0x14: return Write(data);
                    case 0x15: return SetAddress(data);
                    case 0x16: LastFreeze = Now; return Reply(0x96, new byte[0]);
                    case 0x17: Baud = data[0]; return Reply(0x97, new[] { data[0] });
                    case 0x18: return ChangePassword(data);
                    case 0x19: return Clear(data, 0x99, "01");
                    case 0x1A: return Clear(data, 0x9A, "00");
                    case 0x1B: return ClearEvents(data);
                    default: return Reply((byte)(control | 0xC0), new byte[] { 0x01 });
                }
            }
        }

        private bool IsMine(string to)
        {
            for (int i = 0; i < 12; i += 2)
                if (to.Substring(i, 2) != "AA" && to.Substring(i, 2) != Address.Substring(i, 2))
                    return false;
            return true;
        }

        private byte[] Read(byte[] data, Session session)
        {
            if (data.Length < 4)
                return Reply(0xD1, new byte[] { 0x01 });
            string id = Id(data, 0);
            byte[] value = Value(id, data);
            if (value == null)
                return Reply(0xD1, new byte[] { 0x02 });
            byte[] all = Concat(data.Take(4).ToArray(), value);
            if (all.Length <= MaxData)
                return Reply(0x91, all);
            // Longer than one frame: the first part now (B1H), the rest on 12H requests.
            session.PendingId = id;
            session.Pending = all.Skip(MaxData).ToArray();
            return Reply(0xB1, all.Take(MaxData).ToArray());
        }

        private byte[] ReadNext(byte[] data, Session session)
        {
            if (data.Length < 5 || session.Pending == null || Id(data, 0) != session.PendingId)
                return Reply(0xD2, new byte[] { 0x02 });
            int n = Math.Min(MaxData - 5, session.Pending.Length);
            byte[] part = Concat(Concat(data.Take(4).ToArray(), session.Pending.Take(n).ToArray()), new[] { data[4] });
            session.Pending = session.Pending.Skip(n).ToArray();
            bool last = session.Pending.Length == 0;
            if (last)
                session.Pending = null;
            return Reply(last ? (byte)0x92 : (byte)0xB2, part);
        }

        /// <summary>
        /// A register, the clock, the address, a load record block, or a block (an ID with FF
        /// bytes) made of every register it covers, in order.
        /// </summary>
        private byte[] Value(string id, byte[] request)
        {
            DateTime now = Now;
            if (id == "04000101")
                return Reverse(now.ToString("yyMMdd") + ((int)now.DayOfWeek).ToString("00"));
            if (id == "04000102")
                return Reverse(now.ToString("HHmmss"));
            if (id == "04000401")
                return Reverse(Address);
            if (id.StartsWith("06"))
                return LoadRecords(id, request);
            byte[] value;
            if (Registers.TryGetValue(id, out value))
                return value;
            if (!id.Contains("FF"))
                return null;
            List<byte> block = new List<byte>();
            foreach (KeyValuePair<string, byte[]> r in Registers)
            {
                bool match = true;
                for (int i = 0; i < 8; i += 2)
                    if (id.Substring(i, 2) != "FF" && id.Substring(i, 2) != r.Key.Substring(i, 2))
                        match = false;
                if (match)
                    block.AddRange(r.Value);
            }
            return block.Count == 0 ? null : block.ToArray();
        }

        /// <summary>
        /// The registers each load record block is made of; a block with a register the meter
        /// does not hold is not recorded (only its AA).
        /// </summary>
        private static readonly string[][] LoadBlocks =
        {
            new[] { "02010100", "02010200", "02010300", "02020100", "02020200", "02020300", "02800002" },
            new[] { "02030000", "02030100", "02030200", "02030300", "02040000", "02040100", "02040200", "02040300" },
            new[] { "02060000", "02060100", "02060200", "02060300" },
            new[] { "00010000", "00020000", "00030000", "00040000" },
            new[] { "00050000", "00060000", "00070000", "00080000" },
            new[] { "02800004", "02800005" },
        };

        /// <summary>
        /// 06cc00tt + NN [+ mm hh DD MM YY]: records every 15 minutes from yesterday 00:00 to now,
        /// the earliest NN (tt 00), NN from a given time on (tt 01) or the last NN (tt 02), as many
        /// as fit in one reply. Each record: A0 A0 L, time, the blocks of content cc (00: all)
        /// each followed by AA, CS, E5.
        /// </summary>
        private byte[] LoadRecords(string id, byte[] request)
        {
            int content = Bcd(Convert.ToByte(id.Substring(2, 2), 16));
            string type = id.Substring(6, 2);
            if (request.Length < 5 || content > 6 || (type == "01" && request.Length < 10))
                return null;
            int count = Bcd(request[4]);
            DateTime first = Now.Date.AddDays(-1);
            DateTime last = first.AddMinutes(15 * (int)((Now - first).TotalMinutes / 15));
            DateTime from = first;
            if (type == "01")
            {
                DateTime given = new DateTime(2000 + Bcd(request[9]), Bcd(request[8]), Bcd(request[7]), Bcd(request[6]), Bcd(request[5]), 0);
                from = given <= first ? first : first.AddMinutes(15 * Math.Ceiling((given - first).TotalMinutes / 15));
            }
            else if (type == "02")
                from = last.AddMinutes(-15 * (count - 1)) < first ? first : last.AddMinutes(-15 * (count - 1));
            else if (type != "00")
                return null;
            List<byte> records = new List<byte>();
            for (DateTime t = from; t <= last && count > 0; t = t.AddMinutes(15), count--)
            {
                List<byte> record = new List<byte> { 0xA0, 0xA0, 0 };
                record.AddRange(Reverse(t.ToString("yyMMddHHmm")));
                for (int b = 0; b < LoadBlocks.Length; b++)
                {
                    if (content != 0 && content != b + 1)
                        continue;
                    if (LoadBlocks[b].All(r => Registers.ContainsKey(r)))
                        foreach (string r in LoadBlocks[b])
                            record.AddRange(Registers[r]);
                    record.Add(0xAA);
                }
                record[2] = (byte)(record.Count - 3);
                record.Add(Sum(record.ToArray(), record.Count));
                record.Add(0xE5);
                if (4 + records.Count + record.Count > MaxData)
                    break;
                records.AddRange(record);
            }
            return records.Count == 0 ? null : records.ToArray();
        }

        private byte[] Write(byte[] data)
        {
            if (data.Length < 12)
                return Reply(0xD4, new byte[] { 0x01 });
            if (!PasswordOk(data, 4))
                return Reply(0xD4, new byte[] { 0x04 });
            string id = Id(data, 0);
            byte[] value = data.Skip(12).ToArray();
            if (id == "04000101" && value.Length == 4)
                SetClock(Bcd(value[3]), Bcd(value[2]), Bcd(value[1]), Now.Hour, Now.Minute, Now.Second);
            else if (id == "04000102" && value.Length == 3)
                SetClock(Now.Year % 100, Now.Month, Now.Day, Bcd(value[2]), Bcd(value[1]), Bcd(value[0]));
            else
                Registers[id] = value;
            return Reply(0x94, new byte[0]);
        }

        private byte[] SetAddress(byte[] data)
        {
            if (data.Length != 6)
                return Reply(0xD5, new byte[] { 0x01 });
            string address = "";
            for (int i = 5; i >= 0; i--)
                address += data[i].ToString("X2");
            Address = address;
            return Reply(0x95, new byte[0]);
        }

        private byte[] ChangePassword(byte[] data)
        {
            if (data.Length != 12)
                return Reply(0xD8, new byte[] { 0x01 });
            if (!PasswordOk(data, 4))
                return Reply(0xD8, new byte[] { 0x04 });
            Passwords[data[8]] = Digits(data, 9, 3);
            return Reply(0x98, data.Skip(8).ToArray());
        }

        private byte[] Clear(byte[] data, byte answer, string group)
        {
            if (data.Length < 4 || !PasswordOk(data, 0))
                return Reply((byte)(answer | 0x40), new byte[] { 0x04 });
            Zero(group);
            return Reply(answer, new byte[0]);
        }

        private byte[] ClearEvents(byte[] data)
        {
            if (data.Length < 12 || !PasswordOk(data, 0))
                return Reply(0xDB, new byte[] { 0x04 });
            string id = Id(data, 8);
            Zero(id == "FFFFFFFF" ? "03" : id.Substring(0, 6));
            return Reply(0x9B, new byte[0]);
        }

        private void Zero(string prefix)
        {
            foreach (string key in Registers.Keys.Where(k => k.StartsWith(prefix)).ToList())
                Registers[key] = new byte[Registers[key].Length];
        }

        /// <summary>
        /// PA P0 P1 P2 at data[at]: the level and the password, low byte first.
        /// </summary>
        private bool PasswordOk(byte[] data, int at)
        {
            string password;
            return Passwords.TryGetValue(data[at], out password) && password == Digits(data, at + 1, 3);
        }

        private void SetClock(int yy, int MM, int dd, int hh, int mm, int ss)
        {
            try
            {
                ClockOffset = new DateTime(2000 + yy, MM, dd, hh, mm, ss) - DateTime.Now;
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        public byte[] Reply(byte control, byte[] data)
        {
            byte[] f = new byte[12 + data.Length];
            f[0] = 0x68;
            for (int i = 0; i < 6; i++)
                f[1 + i] = Convert.ToByte(Address.Substring(10 - 2 * i, 2), 16);
            f[7] = 0x68;
            f[8] = control;
            f[9] = (byte)data.Length;
            for (int i = 0; i < data.Length; i++)
                f[10 + i] = (byte)(data[i] + 0x33);
            f[f.Length - 2] = Sum(f, f.Length - 2);
            f[f.Length - 1] = 0x16;
            return f;
        }

        #region 编码

        public static byte Sum(byte[] b, int count)
        {
            byte s = 0;
            for (int i = 0; i < count; i++)
                s += b[i];
            return s;
        }

        /// <summary>
        /// The 4 DI bytes at data[at], low byte first, as 8 hex digits high byte first.
        /// </summary>
        public static string Id(byte[] data, int at)
        {
            return Digits(data, at, 4);
        }

        public static string Digits(byte[] data, int at, int count)
        {
            string s = "";
            for (int i = at + count - 1; i >= at; i--)
                s += data[i].ToString("X2");
            return s;
        }

        /// <summary>
        /// "260101" -> 01 01 26: hex digit pairs in wire order.
        /// </summary>
        public static byte[] Reverse(string digits)
        {
            byte[] b = new byte[digits.Length / 2];
            for (int i = 0; i < b.Length; i++)
                b[i] = Convert.ToByte(digits.Substring(digits.Length - 2 - 2 * i, 2), 16);
            return b;
        }

        public static int Bcd(byte b)
        {
            return (b >> 4) * 10 + (b & 0x0F);
        }

        public static byte[] Concat(byte[] a, byte[] b)
        {
            return a.Concat(b).ToArray();
        }

        #endregion
    }

    /// <summary>
    /// What one connection still owes: the rest of a reply too long for one frame.
    /// </summary>
    public class Session
    {
        public string PendingId;
        public byte[] Pending;
    }
}
