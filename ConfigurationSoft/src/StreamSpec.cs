/*
 * Names three stream allotment levels. As an enum without explicit values, High, Middle and Low
 * are numbered 0, 1 and 2 in declaration order.
 */
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Threading;

using ConfigurationSoft;

using Microsoft.Win32;
using System.Windows.Resources;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Windows.Markup;

using Dictionary;
using ConfigurationSoft.Systems.SX2000;
using System.Xml.Xsl;

namespace ConfigurationSoft
{
    // ストリーム割り振りの定義
    public enum StreamSpec
    {
        High,
        Middle,
        Low,
    };
}
