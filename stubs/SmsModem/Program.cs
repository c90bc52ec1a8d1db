// Stand-in for the GSM modem that the messenger reaches over TCP (sms-device.example:767), written from
// its caller, OblenexSMSSender. Not a device driver: it answers the AT commands the caller sends
// (AT+CMGF to pick text mode, AT+CMGS="<number>" followed by the text and Ctrl-Z) and keeps every
// SMS it was given, one line "<number><TAB><text>" (line breaks of the text written as \n), in the
// given file and on standard output.
//
// usage: SmsModem.exe [port] [file]      (port 767 by default; listens on 127.0.0.1)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmsModem
{
    static class Program
    {
        private const char CtrlZ = (char)26;
        private const char Escape = (char)27;

        private static readonly object deviceLock = new object();
        private static bool textMode;
        private static int messageReference;
        private static string receivedFile;

        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 767;
            receivedFile = args.Length > 1 ? Path.GetFullPath(args[1]) : null;

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SMS modem stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// One connection: command lines end with CR or LF; after AT+CMGS the bytes up to Ctrl-Z are
        /// the text (Escape cancels it).
        /// </summary>
        private static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StringBuilder input = new StringBuilder();
                string destination = null;
                byte[] buffer = new byte[1024];
                int count;
                try
                {
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            char c = (char)buffer[i];
                            if (destination != null)
                            {
                                if (c == CtrlZ)
                                {
                                    Reply(stream, "\r\n+CMGS: " + Store(destination, input.ToString()) + "\r\n\r\nOK\r\n");
                                    destination = null;
                                    input.Length = 0;
                                }
                                else if (c == Escape)
                                {
                                    Reply(stream, "\r\nOK\r\n");
                                    destination = null;
                                    input.Length = 0;
                                }
                                else
                                {
                                    input.Append(c);
                                }
                            }
                            else if (c == '\r' || c == '\n')
                            {
                                string line = input.ToString().Trim();
                                input.Length = 0;
                                if (line.Length > 0)
                                {
                                    Console.WriteLine("received: " + line);
                                    destination = Command(stream, line);
                                }
                            }
                            else
                            {
                                input.Append(c);
                            }
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Answers one command line; returns the number when the text of an SMS follows.
        /// </summary>
        private static string Command(NetworkStream stream, string line)
        {
            string command = line.ToUpperInvariant();
            if (command == "AT")
            {
                Reply(stream, "\r\nOK\r\n");
            }
            else if (command == "AT+CMGF=1" || command == "AT+CMGF=0")
            {
                lock (deviceLock)
                {
                    textMode = command.EndsWith("1");
                }
                Reply(stream, "\r\nOK\r\n");
            }
            else if (command == "AT+CMGF?")
            {
                Reply(stream, "\r\n+CMGF: " + (textMode ? 1 : 0) + "\r\n\r\nOK\r\n");
            }
            else if (command.StartsWith("AT+CMGS=") && textMode)
            {
                string number = line.Substring("AT+CMGS=".Length).Trim().Trim('"');
                if (number.Length > 0)
                {
                    Reply(stream, "\r\n> ");
                    return number;
                }
                Reply(stream, "\r\nERROR\r\n");
            }
            else
            {
                Reply(stream, "\r\nERROR\r\n");
            }
            return null;
        }

        private static int Store(string destination, string text)
        {
            string line = destination + "\t" + text.TrimEnd('\r', '\n').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
            lock (deviceLock)
            {
                messageReference++;
                Console.WriteLine("SMS " + messageReference + ": " + line);
                if (receivedFile != null)
                {
                    File.AppendAllText(receivedFile, line + Environment.NewLine);
                }
                return messageReference;
            }
        }

        private static void Reply(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
