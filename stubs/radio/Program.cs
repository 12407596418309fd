// Stand-in for the radio, a device: answers the programming wire on standard input and output
// (socat joins them to a pseudo-terminal) with a 1 KiB memory, erased (0xFF) at first and kept
// in the file named on the command line.
//   PROGRAM -> 0x06;  R AH AL N -> W AH AL N + N bytes;  W AH AL N + N bytes -> 0x06, or 0x15
//   outside the memory;  E ends the session.
using System;
using System.IO;

namespace Radio
{
    static class Program
    {
        const int SIZE = 1024;

        static int Main(string[] args)
        {
            byte[] memory = new byte[SIZE];
            for (int i = 0; i < SIZE; i++)
                memory[i] = 0xFF;
            if (File.Exists(args[0]))
                File.ReadAllBytes(args[0]).CopyTo(memory, 0);
            Stream input = Console.OpenStandardInput(), output = Console.OpenStandardOutput();
            int command;
            while ((command = input.ReadByte()) >= 0)
            {
                if (command == 'P')
                {
                    if (Read(input, 6) == "ROGRAM")
                        output.WriteByte(0x06);
                }
                else if (command == 'R' || command == 'W')
                {
                    byte[] head = ReadBytes(input, 3);
                    int addr = head[0] << 8 | head[1], count = head[2];
                    byte[] data = command == 'W' ? ReadBytes(input, count) : null;
                    if (addr + count > SIZE)
                        output.WriteByte(0x15);
                    else if (command == 'R')
                    {
                        output.Write(new byte[] { (byte)'W', head[0], head[1], head[2] }, 0, 4);
                        output.Write(memory, addr, count);
                    }
                    else
                    {
                        data.CopyTo(memory, addr);
                        File.WriteAllBytes(args[0], memory);
                        output.WriteByte(0x06);
                    }
                }
                output.Flush();
            }
            return 0;
        }

        static byte[] ReadBytes(Stream input, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0; done < count; )
            {
                int n = input.Read(buffer, done, count - done);
                if (n <= 0)
                    throw new EndOfStreamException();
                done += n;
            }
            return buffer;
        }

        static string Read(Stream input, int count)
        {
            return System.Text.Encoding.ASCII.GetString(ReadBytes(input, count));
        }
    }
}
