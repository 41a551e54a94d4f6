using System;
using System.Net;

using MELDARIA.IPConfigHelper;

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// One unit found by a search, in either search format. The setters write through to the
    /// wrapped search result, because BeginWrite sends that object.
    /// </summary>
    public class TCPIPSettingInfo
    {
        /// <summary>
        /// The search format that found the unit
        /// </summary>
        public enum SEARCHTYPE
        {
            MELDARIA = 0,
            NX = 1
        }

        /// <summary>
        /// Search result of the MELDARIA format (null for NX)
        /// </summary>
        public readonly TOAIPCFG meldariaIPCFG;

        /// <summary>
        /// Search result of the NX format (null for MELDARIA)
        /// </summary>
        public readonly NXIPCFG nxIPCFG;

        public TCPIPSettingInfo(TOAIPCFG cfg)
        {
            meldariaIPCFG = cfg;
            SearchType = SEARCHTYPE.MELDARIA;
        }

        public TCPIPSettingInfo(NXIPCFG cfg)
        {
            nxIPCFG = cfg;
            SearchType = SEARCHTYPE.NX;
        }

        #region プロパティ

        public SEARCHTYPE SearchType { get; private set; }

        public IPAddress HostAddress
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.HostAddress : meldariaIPCFG.HostAddress; }
            set { if (SearchType == SEARCHTYPE.NX) nxIPCFG.HostAddress = value; else meldariaIPCFG.HostAddress = value; }
        }

        public IPAddress SubnetMask
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.SubnetMask : meldariaIPCFG.SubnetMask; }
            set { if (SearchType == SEARCHTYPE.NX) nxIPCFG.SubnetMask = value; else meldariaIPCFG.SubnetMask = value; }
        }

        public IPAddress DefaultGW
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.DefaultGW : meldariaIPCFG.DefaultGW; }
            set { if (SearchType == SEARCHTYPE.NX) nxIPCFG.DefaultGW = value; else meldariaIPCFG.DefaultGW = value; }
        }

        public UInt16 WebPort
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.WEBPort : meldariaIPCFG.WEBPort; }
            set { if (SearchType == SEARCHTYPE.NX) nxIPCFG.WEBPort = value; else meldariaIPCFG.WEBPort = value; }
        }

        public string UnitName
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.UnitName : meldariaIPCFG.UnitName; }
            set { if (SearchType == SEARCHTYPE.NX) nxIPCFG.UnitName = value; else meldariaIPCFG.UnitName = value; }
        }

        public UInt64 MACAddress
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.MACAddress : meldariaIPCFG.MACAddress; }
        }

        /// <summary>
        /// The unit's identity when the lists are compared, shown as 00-11-22-33-44-55
        /// </summary>
        public string MACAddressString
        {
            get
            {
                byte[] mac = BitConverter.GetBytes(MACAddress);
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(mac);
                }
                return BitConverter.ToString(mac, 2, 6);
            }
        }

        /// <summary>
        /// Dotted decimal, as the collective numbering compares it with "a.b.c.d"
        /// </summary>
        public string HostAddressString
        {
            get { return HostAddress.ToString(); }
        }

        /// <summary>
        /// The local address whose search found the unit
        /// </summary>
        public IPAddress NICAddress
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.LocalAddress : meldariaIPCFG.LocalAddress; }
        }

        public IPAddress NICIPv4Mask
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.IPv4Mask : meldariaIPCFG.IPv4Mask; }
        }

        public string ModelName
        {
            get { return (SearchType == SEARCHTYPE.NX) ? nxIPCFG.ModelName : meldariaIPCFG.ModelName; }
        }

        /// <summary>
        /// Units beyond a router cannot be renumbered. A unit is only ever made from a broadcast
        /// search, which reaches the local link, so none is wide-area (inferred).
        /// </summary>
        public bool IsWideArea
        {
            get { return false; }
        }

        #endregion
    }
}
