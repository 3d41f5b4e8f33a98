// Stand-in for the flashing tool FRM.EXE: it sends nothing to any device and uses no network.
// It reads the script named by its "@file" argument and carries out each line on its own input,
// printing one line for each, and HEXFILE one more for each data record it programs. A failing
// line prints a line holding "FAIL" and the exit code is 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Frm
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1 || !args[0].StartsWith("@"))
            {
                Console.WriteLine("FRM failed: usage FRM.EXE @script");
                return 1;
            }

            try
            {
                foreach (string text in File.ReadAllLines(args[0].Substring(1)))
                {
                    string line = text.Trim();
                    if (line.Length != 0)
                        Console.WriteLine(Run(line));
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                return 1;
            }
            return 0;
        }

        //CARRY OUT ONE SCRIPT LINE
        static string Run(string line)
        {
            int open = line.IndexOf('(');
            if (open < 0 || !line.EndsWith(")"))
                throw new FormatException("Script line failed: " + line);

            string command = line.Substring(0, open);
            string[] parameters = line.Substring(open + 1, line.Length - open - 2).Split(',');
            for (int i = 0; i < parameters.Length; i++)
                parameters[i] = parameters[i].Trim();

            switch (command)
            {
                case "ETHERNET":
                    return "ETHERNET: target " + parameters[0] + ", MAC " + parameters[1] + ", UDP delay " + parameters[2] + " ms";
                case "DEVICE":
                    return "DEVICE: " + parameters[0];
                case "ERASEUSED":
                    return "ERASEUSED: erased " + Hex_Summary(command, parameters[0]);
                case "HEXFILE":
                    return "HEXFILE: programmed " + Hex_Summary(command, parameters[0]);
                case "EXECUTE":
                    return "EXECUTE: started at " + parameters[0] + " (" + parameters[1] + ")";
                default:
                    throw new FormatException("Unknown command failed: " + command);
            }
        }

        //READ AN INTEL HEX FILE: DATA BYTES AND ADDRESS RANGE
        static string Hex_Summary(string command, string filename)
        {
            long count = 0, lowest = long.MaxValue, highest = -1, base_address = 0;
            int number = 0;

            try
            {
                foreach (string text in File.ReadAllLines(filename))
                {
                    number++;
                    string record = text.Trim();
                    if (record.Length == 0)
                        continue;
                    if (record[0] != ':' || record.Length < 11 || record.Length % 2 == 0)
                        throw new FormatException("line " + number + ": malformed record");

                    List<byte> bytes = new List<byte>();
                    for (int i = 1; i < record.Length; i += 2)
                    {
                        byte value;
                        if (!byte.TryParse(record.Substring(i, 2), NumberStyles.AllowHexSpecifier, null, out value))
                            throw new FormatException("line " + number + ": not a hex digit");
                        bytes.Add(value);
                    }

                    int length = bytes[0];
                    if (bytes.Count != length + 5)
                        throw new FormatException("line " + number + ": wrong record length");
                    long address = (bytes[1] << 8) | bytes[2];

                    switch (bytes[3])
                    {
                        case 0x00:
                            if (length > 0)
                            {
                                count += length;
                                if (command == "HEXFILE")
                                    Console.WriteLine("HEXFILE: 0x" + (base_address + address).ToString("X8") + ", " + length + " bytes");
                                lowest = Math.Min(lowest, base_address + address);
                                highest = Math.Max(highest, base_address + address + length - 1);
                            }
                            break;
                        case 0x02:
                            base_address = ((bytes[4] << 8) | bytes[5]) << 4;
                            break;
                        case 0x04:
                            base_address = (long)((bytes[4] << 8) | bytes[5]) << 16;
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                throw new FormatException(command + " failed: " + filename + ": " + err.Message);
            }

            if (count == 0)
                return "0 bytes";
            return count + " bytes, 0x" + lowest.ToString("X8") + "-0x" + highest.ToString("X8");
        }
    }
}
