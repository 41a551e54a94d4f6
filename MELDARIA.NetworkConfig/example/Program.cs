using System;
using System.Collections.Generic;
using MELDARIA.NetworkConfig;

/// <summary>
/// Example of MELDARIA.NetworkConfig: opens the IP-setting wizard for the units whose model name
/// starts with "NX", searching both formats. WPF, so it runs on Windows only.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        new IPSettingCtrl { LimitKey = new List<string> { "NX" } }.ShowDialog(null, "NX");
    }
}
