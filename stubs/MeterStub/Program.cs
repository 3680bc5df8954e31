// Meter stand-in: listens on 127.0.0.1 and answers DL/T 645-2007 frames as a meter does, each
// reply on the connection its request came on. Start: mono MeterStub.exe [--port 9000]
// [--address 112233445566] [--max 200] [--registers registers.txt]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MeterStub
{
    public class Server
    {
        public readonly Meter Meter;
        private readonly TcpListener listener;

        public Server(Meter meter, int port)
        {
            Meter = meter;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Accept);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Thread thread = new Thread(Serve);
                    thread.IsBackground = true;
                    thread.Start(client);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Gathers bytes into frames (leading FE and other bytes before 68H skipped) and answers
        /// each one.
        /// </summary>
        private void Serve(object state)
        {
            Session session = new Session();
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    byte[] buffer = new byte[4096];
                    MemoryStream pending = new MemoryStream();
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        pending.Write(buffer, 0, count);
                        byte[] data = pending.ToArray();
                        int start = 0;
                        while (true)
                        {
                            while (start < data.Length && data[start] != 0x68)
                                start++;
                            if (data.Length - start < 10 || data.Length - start < data[start + 9] + 12)
                                break;
                            byte[] frame = new byte[data[start + 9] + 12];
                            Array.Copy(data, start, frame, 0, frame.Length);
                            byte[] reply = Meter.Handle(frame, session);
                            start += reply == null && frame[frame.Length - 1] != 0x16 ? 1 : frame.Length;
                            if (reply != null)
                            {
                                Log("<- " + BitConverter.ToString(frame) + "\n-> " + BitConverter.ToString(reply));
                                stream.Write(reply, 0, reply.Length);
                            }
                            else
                                Log("<- " + BitConverter.ToString(frame) + " (no reply)");
                        }
                        pending = new MemoryStream();
                        pending.Write(data, start, data.Length - start);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        public bool Quiet;

        private void Log(string text)
        {
            if (!Quiet)
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
        }

        public static void Main(string[] args)
        {
            int port = 9000;
            Meter meter = new Meter("112233445566");
            string registers = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registers.txt");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--address": meter.Address = args[i + 1]; break;
                    case "--max": meter.MaxData = int.Parse(args[i + 1]); break;
                    case "--registers": registers = args[i + 1]; break;
                }
            }
            meter.Load(registers);
            Server server = new Server(meter, port);
            server.Start();
            Console.WriteLine("Meter stand-in " + meter.Address + " on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
