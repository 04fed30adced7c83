// The library's example: names a device's platform and family, then talks to its RedBoot console.
// Run: dotnet run --project example -- HOST PORT PLATFORM   (e.g. 127.0.0.1 9000 LVR3)
using System;
using System.Collections.Generic;
using GDMC;
using Seldarel;
using Telnet;

class Program
{
    /// <summary>
    /// args[2] is read first, so fewer than three arguments throw before any connection, and
    /// args[1] must parse as an int.
    /// </summary>
    static int Main(string[] args)
    {
        var device = new tDeviceData();
        device.hw_plat.txt = args[2];
        device.device_typ.Fam.DeviceFamilyFromHardwarePlatForm(device.hw_plat.sign);
        Console.WriteLine("Hardware platform: " + device.hw_plat.txt);
        Console.WriteLine("Device family: " + device.device_typ.Fam.txt);

        var prompt = new List<StringIdx> { StringIdx.RedbootStart };
        using (var telnet = new TelnetCommunicator { Port = int.Parse(args[1]) })
        {
            var terminal = new Terminal();
            // The handler is attached before Connect, so the greeting prompt reaches the terminal
            // even if it arrives at once.
            telnet.OnDataReceived += terminal.NewDataReceived;
            telnet.Connect(args[0]);
            try
            {
                // Only the prompt is wanted, so other lines are skipped, and no prompt within 5000
                // ms throws AbortException.
                terminal.WaitFor(prompt, 5000);
                Console.WriteLine(terminal.CurrentLine);
                telnet.WriteLine("version");
                // The wait after "version" ends at the next prompt, so the line printed next is
                // the matched one.
                terminal.WaitFor(prompt, 5000);
                Console.WriteLine(terminal.CurrentLine);
            }
            catch (Terminal.AbortException e)
            {
                Console.WriteLine(e.Message);
                // Returning here still disposes the connection through the using block.
                return 1;
            }
        }
        return 0;
    }
}
