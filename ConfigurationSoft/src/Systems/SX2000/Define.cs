/*
 * Defines two SX2000 enums, CIN_MODE starting at 0 for GBCAST and MODEL starting at 0 for SM.
 * Later members in each enum count up by one.
 */
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using ConfigurationSoft;

using Dictionary;
using System.Xml.Xsl;

namespace ConfigurationSoft.Systems.SX2000
{
    public enum CIN_MODE
    {
        GBCAST = 0,
        BGM,
        OTHER
    }

    public enum MODEL
    {
        SM = 0,
        AI,
        AO,
        CICO,
    }
}
