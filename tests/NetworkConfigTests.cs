/*
 * Drives unit discovery and address editing: a UDP search through the static IPConfig against a
 * local Unit, a write of new settings, a reset, and a second search to confirm the change. It also
 * checks the TCPIPSettingCollection rules that sort found units by network. CheckNetworkArea
 * splits units into reachable and unreachable lists, CheckConflict moves units that share an
 * address on one NIC, and RemoveConflict drops a unit found twice. Those rule tests build each
 * TCPIPSettingInfo from a hand-made NX reply, so they need no network.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using DeviceStandIn;
using MELDARIA.IPConfigHelper;
using MELDARIA.NetworkConfig;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, so this class never runs
    /// alongside another class that binds the same fixed ports.
    /// </summary>
    [Collection("fixed ports")]
    public class NetworkConfigTests
    {
        // The stand-in listens on 127.0.0.2, where 007 sends; the search binds the loopback NIC.
        static readonly IPAddress StandIn = IPAddress.Parse("127.0.0.2");
        static readonly IPAddress Nic = IPAddress.Loopback;

        /// <summary>A search as TCPIPSetting runs it: each reply becomes a TCPIPSettingInfo at the end.</summary>
        static TCPIPSettingCollection Search()
        {
            // Replies are gathered first because the collection they go into is only created when
            // the end of the search is signalled.
            List<TOAIPCFG> replies = new List<TOAIPCFG>();
            TCPIPSettingCollection target = null;
            // TargetAddress is static, so it is set again before every search rather than once.
            IPConfig.TargetAddress = StandIn;
            // The callback gets each reply as a non-null cfg and then a null cfg once, which marks
            // the end of the search.
            IPConfig.Search(Nic, (TOAIPCFG cfg) =>
            {
                if (cfg != null) replies.Add(cfg);
                else target = new TCPIPSettingCollection();
            });
            // Pump keeps this thread's dispatcher running until the end marker has arrived; it
            // fails after its default of 15 seconds.
            Assert.True(TestSupport.Pump(() => target != null));
            replies.ForEach(cfg => target.Add(new TCPIPSettingInfo(cfg)));
            return target;
        }

        [Fact]
        public void Wizard_UnitFoundChangedWrittenAndReset_IsFoundChangedAndReachable()
        {
            Unit unit = new Unit { ListenAddress = StandIn, WebPort = TestSupport.FreePort() };
            unit.Start();
            try
            {
                TCPIPSettingCollection target = Search();
                TCPIPSettingCollection valid = new TCPIPSettingCollection(), invalid = new TCPIPSettingCollection();
                // Before the write, the found unit is expected in invalid, and the call returns
                // false because of it.
                Assert.False(target.CheckNetworkArea(valid, invalid));
                TCPIPSettingInfo tsi = Assert.Single(invalid);

                // ModifySetting's values, then BeginWrite and, on the ack, Reset.
                tsi.HostAddress = IPAddress.Parse("127.0.0.50");
                tsi.SubnetMask = IPAddress.Parse("255.0.0.0");
                tsi.DefaultGW = IPAddress.Parse("0.0.0.0");
                TOAIPWRIACK written = null;
                // Write sends the unit's settings through the NIC it was found on; the ack carries
                // the MAC of the unit it reached.
                IPConfig.Write(tsi.NICAddress, tsi.meldariaIPCFG, ack => written = ack);
                Assert.True(TestSupport.Pump(() => written != null));
                Assert.Equal(tsi.MACAddress, written.nMACAddress);
                TOAIPCTRLACK reset = null;
                // The reset is addressed by MAC; the Unit counts the resets it receives.
                IPConfig.Ctrl(tsi.NICAddress, new TOAIPCTRLACK(CTRLCMD.CC_RESET, tsi.MACAddress), ack => reset = ack);
                Assert.True(TestSupport.Pump(() => reset != null));
                Assert.Equal(1, unit.ResetCount);

                // A fresh search must now find the same MAC at the new address, in valid, and
                // CheckNetworkArea must return true.
                target = Search();
                valid.Clear();
                invalid.Clear();
                Assert.True(target.CheckNetworkArea(valid, invalid));
                TCPIPSettingInfo after = Assert.Single(valid);
                Assert.Equal(tsi.MACAddressString, after.MACAddressString);
                Assert.Equal("127.0.0.50", after.HostAddressString);
                Assert.Equal(IPAddress.Parse("255.0.0.0"), after.SubnetMask);
            }
            finally
            {
                unit.Stop();
            }
        }

        /// <summary>A unit as an NX search reply from the NIC 192.168.1.10/24 (or nic) gives it.</summary>
        static TCPIPSettingInfo Unit(byte mac, string host, string mask, string gw, string nic = "192.168.1.10")
        {
            // Only byte 7 comes from mac, so two calls with the same mac give the same MAC
            // address. Host, mask and gateway sit at offsets 8, 12 and 16, and the model text
            // starts at 54.
            byte[] reply = new byte[68];
            reply[0] = 0x91;
            reply[7] = mac;
            IPAddress.Parse(host).GetAddressBytes().CopyTo(reply, 8);
            IPAddress.Parse(mask).GetAddressBytes().CopyTo(reply, 12);
            IPAddress.Parse(gw).GetAddressBytes().CopyTo(reply, 16);
            Encoding.ASCII.GetBytes("NX-100").CopyTo(reply, 54);
            return new TCPIPSettingInfo(new NXIPCFG(IPAddress.Parse(nic), IPAddress.Parse("255.255.255.0"), reply));
        }

        [Fact]
        public void CheckNetworkArea_SplitsByTheNICNetworkAndTheUnitsOwnMask()
        {
            TCPIPSettingInfo sameNet = Unit(1, "192.168.1.20", "255.255.255.0", "192.168.1.1");
            TCPIPSettingInfo otherNet = Unit(2, "192.168.2.20", "255.255.255.0", "192.168.2.1");
            TCPIPSettingInfo ownMaskElsewhere = Unit(3, "192.168.1.200", "255.255.255.128", "192.168.1.129");
            TCPIPSettingInfo ownMaskElsewhereNoGW = Unit(4, "192.168.1.201", "255.255.255.128", "0.0.0.0");
            TCPIPSettingCollection target = new TCPIPSettingCollection { sameNet, otherNet, ownMaskElsewhere, ownMaskElsewhereNoGW };
            // The list may already hold a unit that is off the network now, as after an edit.
            TCPIPSettingCollection valid = new TCPIPSettingCollection { sameNet, otherNet };
            TCPIPSettingCollection invalid = new TCPIPSettingCollection();

            Assert.False(target.CheckNetworkArea(valid, invalid));
            Assert.Equal(new[] { sameNet, ownMaskElsewhereNoGW }, valid);
            Assert.Equal(new[] { otherNet, ownMaskElsewhere }, invalid);

            TCPIPSettingCollection allOnNet = new TCPIPSettingCollection { sameNet, ownMaskElsewhereNoGW };
            // The call returns true only when every unit lands in valid.
            Assert.True(allOnNet.CheckNetworkArea(new TCPIPSettingCollection(), new TCPIPSettingCollection()));
        }

        [Fact]
        public void CheckConflict_MovesUnitsSharingAnAddressOnOneNIC()
        {
            TCPIPSettingInfo a = Unit(1, "192.168.1.20", "255.255.255.0", "0.0.0.0");
            TCPIPSettingInfo b = Unit(2, "192.168.1.20", "255.255.255.0", "0.0.0.0");
            TCPIPSettingInfo otherNIC = Unit(3, "192.168.1.20", "255.255.255.0", "0.0.0.0", "192.168.1.11");
            TCPIPSettingInfo c = Unit(4, "192.168.1.30", "255.255.255.0", "0.0.0.0");
            // unreachableC already sits in invalid with c's address on the same NIC, so c clashes
            // with it too.
            TCPIPSettingInfo unreachableC = Unit(5, "192.168.1.30", "255.255.0.0", "192.168.2.1");
            TCPIPSettingInfo d = Unit(6, "192.168.1.40", "255.255.255.0", "0.0.0.0");
            TCPIPSettingCollection valid = new TCPIPSettingCollection { a, b, otherNIC, c, d };
            TCPIPSettingCollection invalid = new TCPIPSettingCollection { unreachableC };

            Assert.False(TCPIPSettingCollection.CheckConflict(valid, invalid));
            Assert.Equal(new[] { otherNIC, d }, valid);
            // Moved units are appended to invalid after the units already there, in their order in
            // valid.
            Assert.Equal(new[] { unreachableC, a, b, c }, invalid);

            // With no clashes left, nothing moves and the call returns true.
            Assert.True(TCPIPSettingCollection.CheckConflict(valid, new TCPIPSettingCollection()));
        }

        [Fact]
        public void RemoveConflict_DropsAUnitFoundTwiceThroughOneNIC()
        {
            TCPIPSettingInfo first = Unit(1, "192.168.1.20", "255.255.255.0", "0.0.0.0");
            TCPIPSettingInfo again = Unit(1, "192.168.1.20", "255.255.255.0", "0.0.0.0");
            TCPIPSettingInfo viaOtherNIC = Unit(1, "192.168.1.20", "255.255.255.0", "0.0.0.0", "10.0.0.1");
            TCPIPSettingInfo other = Unit(2, "192.168.1.21", "255.255.255.0", "0.0.0.0");
            TCPIPSettingCollection target = new TCPIPSettingCollection { first, again, viaOtherNIC, other };
            TCPIPSettingCollection valid = new TCPIPSettingCollection { again };
            TCPIPSettingCollection invalid = new TCPIPSettingCollection();

            target.RemoveConflict(valid, invalid);

            // One of the two matching entries is dropped from target; valid loses it too, which
            // leaves valid empty.
            Assert.Equal(new[] { first, viaOtherNIC, other }, target);
            Assert.Empty(valid);
        }
    }
}
