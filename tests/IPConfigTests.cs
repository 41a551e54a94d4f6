/*
 * Drives IPConfig's search, write and control calls in both packet formats, TOAIPCFG and NXIPCFG,
 * against two Unit instances answering on the loopback address. Each test starts the units it
 * needs and makes asynchronous calls whose callbacks store their results. TestSupport.Pump then
 * waits until those results are set, and Dispose stops both units after every test. The fixed
 * ports collection keeps these tests from running in parallel with other tests that bind the same
 * ports.
 */
using System.Collections.Generic;
using System.Net;
using DeviceStandIn;
using MELDARIA.IPConfigHelper;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// 007's search, write and control in both formats, against stand-in units on 127.0.0.1. The
    /// stand-ins bind the fixed protocol ports 35286 and 15000.
    /// </summary>
    [Collection("fixed ports")]
    public class IPConfigTests : System.IDisposable
    {
        /// <summary>
        /// All calls go out on the loopback interface.
        /// </summary>
        static readonly IPAddress Nic = IPAddress.Loopback;
        /// <summary>
        /// Each unit gets its own free web port, so the WEBPort a search reports shows which unit
        /// answered.
        /// </summary>
        readonly Unit unit = new Unit { WebPort = TestSupport.FreePort() };
        readonly Unit unitNX = new Unit { NX = true, WebPort = TestSupport.FreePort(), UnitName = "受付", MACAddress = 0x0012345678BC };

        public IPConfigTests()
        {
            // TargetAddress is set through the type, so it is shared by every test and set again
            // in each constructor.
            IPConfig.TargetAddress = IPAddress.Loopback;
        }

        public void Dispose()
        {
            unit.Stop();
            unitNX.Stop();
        }

        /// <summary>Runs a search of each format at once, until both report their end.</summary>
        static void Search(List<TOAIPCFG> found, List<NXIPCFG> foundNX)
        {
            // Each search ends by passing null to its callback, so ends reaches 2 only when both
            // searches have finished; any other value is a found unit.
            int ends = 0;
            IPConfig.Search(Nic, (TOAIPCFG cfg) => { if (cfg == null) ends++; else found.Add(cfg); });
            IPConfig.Search(Nic, (NXIPCFG cfg) => { if (cfg == null) ends++; else foundNX.Add(cfg); });
            // The test fails if Pump reports that both ends did not arrive.
            Assert.True(TestSupport.Pump(() => ends == 2));
        }

        [Fact]
        public void Search_FindsTheUnitInEachFormat()
        {
            unit.Start();
            unitNX.Start();
            List<TOAIPCFG> found = new List<TOAIPCFG>();
            List<NXIPCFG> foundNX = new List<NXIPCFG>();

            Search(found, foundNX);

            // Assert.Single both returns the only result and fails if the search found none or
            // more than one.
            TOAIPCFG cfg = Assert.Single(found);
            Assert.Equal(Nic, cfg.LocalAddress);
            Assert.Equal(IPAddress.Parse("255.0.0.0"), cfg.IPv4Mask);
            Assert.Equal(unit.MACAddress, cfg.MACAddress);
            Assert.Equal(DHCPMODE.DHCP_OFF, cfg.DHCPMode);
            Assert.Equal(unit.HostAddress, cfg.HostAddress);
            Assert.Equal(unit.SubnetMask, cfg.SubnetMask);
            Assert.Equal(unit.DefaultGW, cfg.DefaultGW);
            Assert.Equal(unit.WebPort, cfg.WEBPort);
            Assert.Equal(unit.ModelName, cfg.ModelName);
            Assert.Equal(unit.UnitName, cfg.UnitName);
            Assert.Equal(unit.SystemName, cfg.SystemName);
            NXIPCFG cfgNX = Assert.Single(foundNX);
            Assert.Equal(unitNX.MACAddress, cfgNX.MACAddress);
            Assert.Equal(unitNX.HostAddress, cfgNX.HostAddress);
            Assert.Equal(unitNX.SubnetMask, cfgNX.SubnetMask);
            Assert.Equal(unitNX.DefaultGW, cfgNX.DefaultGW);
            Assert.Equal(unitNX.WebPort, cfgNX.WEBPort);
            Assert.Equal(unitNX.ModelName, cfgNX.ModelName);
            Assert.Equal("受付", cfgNX.UnitName);
        }

        [Fact]
        public void Write_IsShownByTheNextSearch()
        {
            unit.Start();
            unitNX.Start();
            List<TOAIPCFG> found = new List<TOAIPCFG>();
            List<NXIPCFG> foundNX = new List<NXIPCFG>();
            Search(found, foundNX);
            // Each config is copied from a search result, which gives the write the unit's MAC,
            // then the fields to change are set.
            TOAIPCFG cfg = new TOAIPCFG(found[0]) { HostAddress = IPAddress.Parse("198.51.100.20"), SubnetMask = IPAddress.Parse("255.255.0.0"), DefaultGW = IPAddress.Parse("198.51.0.254"), WEBPort = 8081, UnitName = "門" };
            NXIPCFG cfgNX = new NXIPCFG(foundNX[0]) { HostAddress = IPAddress.Parse("198.51.100.30"), SubnetMask = IPAddress.Parse("255.255.255.128"), DefaultGW = IPAddress.Parse("198.51.100.126"), WEBPort = 8082, UnitName = "Gate" };
            TOAIPWRIACK ack = null;
            NXIPWRIACK ackNX = null;

            // Both writes run at once; each callback stores its acknowledgement for the wait
            // below.
            IPConfig.Write(Nic, cfg, a => ack = a);
            IPConfig.Write(Nic, cfgNX, a => ackNX = a);

            Assert.True(TestSupport.Pump(() => ack != null && ackNX != null));
            Assert.Equal(WRITESTATUS.WSOK, ack.GetStatus());
            Assert.Equal(unit.MACAddress, ack.nMACAddress);
            Assert.Equal(WRITESTATUS.WSOK, ackNX.GetStatus());
            Assert.Equal(unitNX.MACAddress, ackNX.nMACAddress);
            // A second search must report the written values, so the write changed the unit and
            // not just the local copy.
            found.Clear();
            foundNX.Clear();
            Search(found, foundNX);
            TOAIPCFG after = Assert.Single(found);
            Assert.Equal(cfg.HostAddress, after.HostAddress);
            Assert.Equal(cfg.SubnetMask, after.SubnetMask);
            Assert.Equal(cfg.DefaultGW, after.DefaultGW);
            Assert.Equal(8081, after.WEBPort);
            Assert.Equal("門", after.UnitName);
            // The system name was not set, so the write must leave it as it was.
            Assert.Equal(cfg.SystemName, after.SystemName);
            NXIPCFG afterNX = Assert.Single(foundNX);
            Assert.Equal(cfgNX.HostAddress, afterNX.HostAddress);
            Assert.Equal(cfgNX.SubnetMask, afterNX.SubnetMask);
            Assert.Equal(cfgNX.DefaultGW, afterNX.DefaultGW);
            Assert.Equal(8082, afterNX.WEBPort);
            Assert.Equal("Gate", afterNX.UnitName);

            // A unit name over its 32 bytes is cut, and the system name after it stays whole.
            System.Text.Encoding sjis = System.Text.Encoding.GetEncoding("Shift_JIS");
            after.UnitName = new string('門', 40);
            byte[] packet = after.CreateWritePacket();
            // Forty double-byte characters take 80 bytes, so the 32-byte field at offset 29 holds
            // 16 of them. The system name field starts at 61 (29 + 32) and is padded with NULs.
            Assert.Equal(new string('門', 16), sjis.GetString(packet, 29, 32));
            Assert.Equal(after.SystemName, sjis.GetString(packet, 61, 32).TrimEnd('\0'));
        }

        [Fact]
        public void Ctrl_IsAcknowledged()
        {
            unit.Start();
            unitNX.Start();
            TOAIPCTRLACK ack = null;
            NXIPCTRLACK ackNX = null;

            // Control requests name their unit by MAC; one test start and one reset go out at
            // once.
            IPConfig.Ctrl(Nic, new TOAIPCTRLACK(CTRLCMD.CC_TEST_START, unit.MACAddress), a => ack = a);
            IPConfig.Ctrl(Nic, new NXIPCTRLACK(CTRLCMD.CC_RESET, unitNX.MACAddress), a => ackNX = a);

            Assert.True(TestSupport.Pump(() => ack != null && ackNX != null));
            Assert.Equal(CTRLCMD.CC_TEST_START, ack.nCommand);
            Assert.Equal(CTRLSTATUS.CSOK, ack.GetStatus());
            Assert.Equal(unit.MACAddress, ack.nMACAddress);
            // The unit's Testing flag shows the command took effect, not just that it was
            // acknowledged.
            Assert.True(unit.Testing);
            Assert.Equal(CTRLSTATUS.CSOK, ackNX.GetStatus());
            Assert.Equal(unitNX.MACAddress, ackNX.nMACAddress);
            // A count of exactly 1 shows the reset was carried out once.
            Assert.Equal(1, unitNX.ResetCount);
        }

        [Fact]
        public void Search_EndsWithNull_WhenNothingAnswers()
        {
            // No unit is started, so both searches must still report their end and return nothing.
            List<TOAIPCFG> found = new List<TOAIPCFG>();
            List<NXIPCFG> foundNX = new List<NXIPCFG>();

            Search(found, foundNX);

            Assert.Empty(found);
            Assert.Empty(foundNX);
        }
    }
}
