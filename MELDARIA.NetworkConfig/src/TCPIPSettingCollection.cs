using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Net;

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// The units bound to the two ListViews of TCPIPSetting, with the rules that split them into
    /// reachable (valid) and unreachable (invalid) units.
    /// </summary>
    public class TCPIPSettingCollection : ObservableCollection<TCPIPSettingInfo>
    {
        /// <summary>
        /// Refreshes the bound views after the items were changed in place
        /// </summary>
        public void NotifyChange()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Removes a unit found again through the same NIC (both formats, or a repeated reply),
        /// keeping the first. The same unit found through another NIC stays, for
        /// SearchResultAnalysis keeps the reachable one of those (inferred).
        /// </summary>
        public void RemoveConflict(TCPIPSettingCollection valid, TCPIPSettingCollection invalid)
        {
            for (int i = Count - 1; i > 0; i--)
            {
                for (int j = 0; j < i; j++)
                {
                    if (this[j].MACAddressString == this[i].MACAddressString && this[j].NICAddress.Equals(this[i].NICAddress))
                    {
                        valid.Remove(this[i]);
                        invalid.Remove(this[i]);
                        RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Puts each unit into valid or invalid by the network check of ModifySetting: the unit is
        /// on the NIC's network under the NIC's mask, and under its own mask too unless it has no
        /// gateway. Returns false if any unit is on another network.
        /// </summary>
        public bool CheckNetworkArea(TCPIPSettingCollection valid, TCPIPSettingCollection invalid)
        {
            bool isAllValid = true;
            foreach (TCPIPSettingInfo tsi in this)
            {
                long host = GetValueOfIPAddress(tsi.HostAddress);
                long nic = GetValueOfIPAddress(tsi.NICAddress);
                long subnet = GetValueOfIPAddress(tsi.SubnetMask);
                long nicMask = GetValueOfIPAddress(tsi.NICIPv4Mask);

                bool isNetworkAreaValid = (host & nicMask) == (nic & nicMask);
                bool isSubnetValid = (host & subnet) == (nic & subnet) || GetValueOfIPAddress(tsi.DefaultGW) == 0;

                if (isNetworkAreaValid && isSubnetValid)
                {
                    if (!valid.Contains(tsi)) valid.Add(tsi);
                    invalid.Remove(tsi);
                }
                else
                {
                    if (!invalid.Contains(tsi)) invalid.Add(tsi);
                    valid.Remove(tsi);
                    isAllValid = false;
                }
            }
            return isAllValid;
        }

        /// <summary>
        /// Moves to invalid every valid unit whose address another listed unit on the same NIC
        /// also holds, as ModifySetting does for an edited unit. Returns false if any was moved.
        /// </summary>
        public static bool CheckConflict(TCPIPSettingCollection valid, TCPIPSettingCollection invalid)
        {
            List<TCPIPSettingInfo> conflicts = valid.Where(tsi => valid.Concat(invalid).Any(other =>
                other != tsi && other.HostAddress.Equals(tsi.HostAddress) && other.NICAddress.Equals(tsi.NICAddress))).ToList();
            foreach (TCPIPSettingInfo tsi in conflicts)
            {
                valid.Remove(tsi);
                invalid.Add(tsi);
            }
            return conflicts.Count == 0;
        }

        /// <summary>
        /// The address as IPSettingDlg.GetValueOfIPAddress gives it, here without a WPF type
        /// </summary>
        private static long GetValueOfIPAddress(IPAddress ipa)
        {
            return (Int64)BitConverter.ToInt32(ipa.GetAddressBytes(), 0) & 0xFFFFFFFF;
        }
    }
}
