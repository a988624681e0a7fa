using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's commands through the entry the program uses and reads its lines.</summary>
static class Play
{
    /// <summary>The board is picked up once, so the camera knows it, then put home.</summary>
    public const string Board = "button Play\nclick Mainboard\nkey Space\nwait 1\n";
    public const string CpuIn = Board + "click SocketCPU\n" + "click Mainboard\nwait 1\nbutton Inventory\nbutton Use CPU\n"
        + "click SocketCPU\nkey E\nkey Q\nkey E\nkey F\nwait 1\n";
    public const string PasteOn = CpuIn + "click SocketCPU\n" + "click Mainboard\nwait 1\nbutton Inventory\nbutton Use SILICON\n"
        + "click Silicon\nwait 1\n";
    public const string BoardDone = PasteOn + "click Mainboard\nwait 1\nbutton Inventory\nbutton Use FAN\nclick FanCPU\nkey E\nkey F\nwait 2\n"
        + "click M2Knot\nclick Mainboard\nwait 1\nbutton Inventory\nbutton Use M2\nclick M2Zone\nkey F\nwait 1\nkey Space\nwait 2\n";
    public const string CaseReady = BoardDone + "click Case\nwait 2\nbutton Cover\nbutton Standoffs\nwait 0.1\n";
    public const string Assembled = CaseReady + "button InstallPSU\nwait 5\nbutton InstallMB\nwait 5\n";

    public static List<string> Run(string commands)
    {
        var lines = new List<string>();
        Host.Run(new StringReader(commands), lines.Add);
        Assert.DoesNotContain(lines, line => line.StartsWith("error"));
        return lines;
    }

    /// <summary>Each part is found in a later line than the one before it.</summary>
    public static void Ordered(List<string> lines, params string[] parts)
    {
        int at = 0;
        foreach (string part in parts)
        {
            int found = lines.FindIndex(at, line => line.Contains(part));
            Assert.True(found >= 0, "no \"" + part + "\" after line " + at + " in:\n" + string.Join("\n", lines));
            at = found + 1;
        }
    }

    public static int Count(List<string> lines, string line)
    {
        return lines.Count(l => l == line);
    }
}
