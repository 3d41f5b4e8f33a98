// Stand-in for the programmer unit: not the device, only its command port as the updater's
// Verify_MAC and Enter_Update_Mode use it. Listens on 127.0.0.1:2101 and answers each command
// line in one write. Usage: mono programmer.exe AA-BB-CC-DD-EE-FF
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Programmer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: programmer.exe MAC (as AA-BB-CC-DD-EE-FF)");
                return 2;
            }
            string mac = args[0].ToUpper().Replace("-", " ");

            TcpListener listener = new TcpListener(IPAddress.Loopback, 2101);
            listener.Start();
            Console.WriteLine("Programmer stand-in on 127.0.0.1:2101, MAC " + args[0]);

            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string line;
                    try
                    {
                        while ((line = reader.ReadLine()) != null)
                        {
                            Console.WriteLine("received: " + line);
                            byte[] reply = Encoding.ASCII.GetBytes(Answer(line, mac));
                            stream.Write(reply, 0, reply.Length);
                        }
                    }
                    catch (IOException err)
                    {
                        Console.WriteLine("connection ended: " + err.Message);
                    }
                }
            }
        }

        static string Answer(string command, string mac)
        {
            switch (command)
            {
                case "MCGETMAC":
                    return mac + ">\r";
                case "MCSPING":
                    return "MCPONG>\r";
                case "MCUPDATE MC":
                    return ">\r";
                default:
                    return "ERR unknown command>\r";
            }
        }
    }
}
