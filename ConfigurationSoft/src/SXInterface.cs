/*
 * Keeps one SX system's connection settings and its 200IP device selection: the available devices,
 * the members chosen from them, and the manager chosen from the members. SetSX200IP pulls all
 * three from an ISX200IPManager for a system ID and applies them in that order, because each step
 * filters against the one before. Port defaults to 2005 and only takes values in 0–65535 through
 * SetSXSystemInfo. The pattern tables and CIn lists start empty and are exposed by reference; no
 * method here fills them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft
{
    [Serializable]
    public class SXInterface
    {
        public bool IsEnabled { get; set; }
        public string FilePath { get; private set; }              // タブに記述する文字列
        public string SystemName { get; private set; }       // SXファイル中のSystem Nameに相当
        public string IPAddress { get; private set; }       // SXファイルのIP Settings⇒TCP/IP⇒IP Address(文字列)⇒System Interface⇒TCP/IP⇒Net Address
        public string SubnetMask { get; private set; }      // SXファイルのIP Settings⇒TCP/IP⇒Subnet Mask(文字列)
        public int Port { get; private set; }              // SXファイルのIP Settings⇒TCP/IP⇒SourcePort(数値)
        public string PortString {
            get {
                // Returns an empty string for a port outside 0–65535, otherwise the number as
                // text, e.g. 2005 gives "2005".
                if (this.Port < 0 || (this.Port > 65535)) {
                    return String.Empty;
                }
                else {
                    return this.Port.ToString ();
                }
            }
        }
        public List<D922> D922Info { get; private set; }

        /// <summary>
        /// The three 200IP fields are marked NonSerialized, so they are left out of runtime
        /// serialization of this object; SetSX200IP rebuilds them.
        /// </summary>
        [NonSerialized]
        private ConfigurationSoft.Systems.N8000.SX200IP _manager;
        [NonSerialized]
        private List<ConfigurationSoft.Systems.N8000.SX200IP> _member;
        [NonSerialized]
        private List<ConfigurationSoft.Systems.N8000.SX200IP> _available;

        private SortedList<int, CtrlPatternManager> _ctrlOutPatterns;      // SXファイルのParamter⇒Param⇒Pattern
        private SortedList<int, SXZonePattern> _zonePatterns;             // SXファイルのParamter⇒Param⇒Zone

        public SortedList<int, CtrlPatternManager> CtrlOutPatterns { get { return _ctrlOutPatterns; } }
        public SortedList<int, SXZonePattern> SXZonePattern { get { return _zonePatterns; } }

        // チェック項目によって分類されたＣＩｎ　個々の詳細はN8000ファイル(初期設定のときに開いたやつ)参照
        // *G/BCast関係
        public List<CtrlFunction> CInGBCast { get; private set; }
        // *BGM関係
        public List<CtrlFunction> CInBGM { get; private set; }

        public SXInterface() {
            this.FilePath = String.Empty;
            this.SystemName = String.Empty;
            this.IPAddress = String.Empty;
            this.SubnetMask = String.Empty;
            // 2005 stays in effect until SetSXSystemInfo receives a port in 0–65535.
            this.Port = 2005;
            _manager = null;
            _member = new List<SX200IP>();
            _available = new List<SX200IP>();
            this.D922Info = new List<D922>();
            this.CInBGM = new List<CtrlFunction>();
            this.CInGBCast = new List<CtrlFunction>();
            _ctrlOutPatterns = new SortedList<int, CtrlPatternManager>();
            _zonePatterns = new SortedList<int, SXZonePattern>();
        }

        /// <summary>
        /// DAXを制御するための機器を取得
        /// </summary>
        /// <returns>DAXを制御するための機器。未選択は null </returns>
        public SX200IP GetManager () {
            // Null means no manager: SetIF200IPManager clears it whenever the requested device is
            // not among the members.
            return _manager;
        }

        /// <summary>
        /// Returns the live list, not a copy; SetIF200IPMember clears and refills this same
        /// instance, so a held reference sees later changes.
        /// </summary>
        public List<SX200IP> GetMember() {
            return _member;
        }

        /// <summary>
        /// Returns the very list last passed to SetAvailable200IP, not a copy.
        /// </summary>
        public List<SX200IP> GetAvailable() {
            return _available;
        }

        /// <summary>
        /// SX各情報の追加を行います。
        /// 有効値でない場合は、追加を行わない。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="systemName"></param>
        /// <param name="ipAddress"></param>
        public void SetSXSystemInfo (string filePath, string systemName, string ipAddress, string subnet, int port) {
            // 全体の共通設定で使われているのは、ポートのみ。
            // なので、ポートだけが、範囲外なら、設定ファイルに記述されているポートを使うことになります。
            this.FilePath = filePath;
            // The text settings are stored without checks and before the port check, so they are
            // kept even when the port is rejected.
            this.SystemName = systemName;
            this.IPAddress = ipAddress;
            this.SubnetMask = subnet;

            // ポートチェック
            if (port >= 0) {
                // A port above 65535 returns early and a negative one skips the assignment, so
                // Port keeps its previous value; e.g. 70000 or -1 leaves the default 2005.
                if (65535 < port) {
                    return;
                }

                this.Port = port;
            }
        }

        /// <summary>
        /// SXファイルを参照して、200IPを再整理して保持する。
        /// SXファイルを読み込んだあとに実行することで反映される。
        /// </summary>
        public void SetSX200IP (ISX200IPManager iSx200IpManager, int systemId) {
            List<SX200IP> available200IP = new List<SX200IP> ();
            List<SX200IP> member200IP = new List<SX200IP> ();
            SX200IP managerIP = null;
            

            // With no manager source, all three lists stay empty and the manager null, which
            // clears any earlier selection.
            if (iSx200IpManager != null) {
                // 選択可能な情報
                SortedList<int, SX200IP> available = iSx200IpManager.GetAvailable (systemId);
                if (available != null) {
                    foreach (SX200IP ip in available.Values) {
                        available200IP.Add (ip);
                    }
                }

                // すでに選択されている情報
                SortedList<int, SX200IP> registered = iSx200IpManager.GetRegistered (systemId);
                if (registered != null) {
                    foreach (SX200IP ip in registered.Values) {
                        member200IP.Add (ip);
                    }
                }

                // マネージャ
                managerIP = iSx200IpManager.GetManager (systemId);
            }
            // 選択可能なアドレスをセットし、
            // すでに選択しているものから、上記の可能なIPにセットされるものだけ残す。
            SetAvailable200IP (available200IP);
            // Order matters: members are filtered against the available list just set, and the
            // manager against the members just set, so a registered device outside the available
            // set is dropped and cannot remain manager.
            SetIF200IPMember(member200IP);
            SetIF200IPManager(managerIP);
        }

        /// <summary>
        /// システムが持つ事ができる 200IPアドレスを登録する
        /// </summary>
        /// <param name="available200IP"></param>
        public void SetAvailable200IP (List<SX200IP> available200IP) {
            // Keeps the caller's list itself. Existing members are not re-filtered here, so
            // SetIF200IPMember must run afterwards to drop members no longer available.
            _available = available200IP;
        }

        /// <summary>
        /// システムが持つ Member 200IPアドレスを登録する
        /// 上記のAvailableに含まれているもののみが記録される。
        /// </summary>
        /// <param name="member"></param>
        public void SetIF200IPMember (List<SX200IP> member) {
            // Clearing instead of replacing keeps list references obtained from GetMember valid.
            if (_member != null) {
                _member.Clear ();
            }
            else {
                _member = new List<SX200IP> ();
            }

            // member must not be null. Membership uses List.Contains, i.e. the device type's
            // Equals; duplicates in member that are available are all kept.
            foreach (SX200IP ip in member) {
                if (_available.Contains (ip)) {
                    _member.Add (ip);
                }
            }
        }

        /// <summary>
        /// 選択した機器を マネージャとしてセットします
        /// Memberに含まれているもののみセットされます。
        /// </summary>
        /// <param name="manager">nullの場合は、マネージャとして動作させない</param>
        public void SetIF200IPManager (SX200IP manager) {
            // A device not found among the members leaves no manager set, which is how passing
            // null switches the manager off.
            if (_member.Contains (manager)) {
                this._manager = manager;
            }
            else {
                _manager = null;
            }
        }
    }
}
