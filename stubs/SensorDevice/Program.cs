// Stand-in for the network sensor device: serves one Device on 127.0.0.1 and runs each line of
// standard input as a typed command. Usage: SensorDevice <port> <dtect|clarius|ipa>
using System;
using System.Threading;

namespace SensorDevice;

internal static class Program
{
    public static int Main(string[] args)
    {
        int port;
        if (args.Length != 2 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: SensorDevice <port> <dtect|clarius|ipa>");
            return 2;
        }
        Device device;
        try
        {
            device = new Device(args[1], port);
            device.Start();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
            return 1;
        }
        Console.WriteLine(args[1] + " sensor device stand-in listening on http://127.0.0.1:" + device.Port + "/");

        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine(device.RunCommand(line));
            }
        }
        // At the end of input (e.g. when started in the background) keep serving until stopped.
        if (line == null)
        {
            Thread.Sleep(Timeout.Infinite);
        }
        device.Stop();
        return 0;
    }
}
