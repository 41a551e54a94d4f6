/*
 * Finds devices on the network through every local adapter, sorts them into a list of reachable
 * devices and a list of unreachable ones, lets the user change one address or number several at
 * once, then writes the changes to the devices and waits for them to come back. Search results
 * arrive through callbacks. DoResultSearch and DoResultSearch_NX buffer each device, and a null
 * result moves the buffer into m_tscTarget and calls SearchResultAnalysis, which splits the
 * devices into the two lists, removes duplicates and refreshes the controls. Edits queue entries
 * in m_lstCommit, with one entry for each MAC address. Commit writes the queued entries, and each
 * write acknowledgement triggers a reset command. Two timers then search again until every queued
 * MAC has been seen, or until the restart limit runs out. RefreshListControl keeps the Commit
 * button and the sheet's Next button in step with the two lists and the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using MELDARIA.WPFHelper;
using MELDARIA.IPConfigHelper;

namespace MELDARIA.NetworkConfig
{
    public partial class TCPIPSetting : UserControl, IPropertyPage
    {
        /// <summary>
        /// Search state for one protocol. It stays SEARCH until that protocol's null end-of-search
        /// result has arrived, and SearchResultAnalysis waits while either flag is SEARCH.
        /// </summary>
        private enum SEARCHNOW
        {
            SEARCH = 0,
            IDLE = 1
        }

        /// <summary>
        /// Keys for the two timers that the constructor registers. Start and Stop calls elsewhere
        /// must use these same keys.
        /// </summary>
        private enum TIMEOUT
        {
            RESTART = 1,
            CHECKING = 2
        }

        /// <summary>
        /// Devices reported by the current search run for the main protocol. They are held here
        /// until the null end marker, then turned into TCPIPSettingInfo entries in m_tscTarget and
        /// the buffer is cleared.
        /// </summary>
        private List<TOAIPCFG> m_meldariaIPCFG;
        /// <summary>
        /// Same buffer as m_meldariaIPCFG, filled by DoResultSearch_NX. It is used only when Mode
        /// is "NX".
        /// </summary>
        private List<NXIPCFG> m_nxIPCFG;
        /// <summary>
        /// Reachable list, bound to m_lvValid. It is the collection handed to the constructor, so
        /// the caller keeps a reference to the same list that this page fills and clears.
        /// </summary>
        private TCPIPSettingCollection m_tscValid;
        /// <summary>
        /// Unreachable list, bound to m_lvInvalid. It is created here and is private to the page.
        /// </summary>
        private TCPIPSettingCollection m_tscInvalid;
        /// <summary>
        /// All entries known from the last search, plus entries restored by BeginSearch. The edit
        /// dialogs receive it, and the collective numbering checks new addresses against it.
        /// </summary>
        private TCPIPSettingCollection m_tscTarget = new TCPIPSettingCollection();
        /// <summary>
        /// Last entry selected in either list. Modify, Remove and double-click act on it, and
        /// nothing clears it after a removal.
        /// </summary>
        private TCPIPSettingInfo m_tsiActive;
        /// <summary>
        /// Wait dialog currently shown, or null when none is open. Each place that closes it also
        /// sets it back to null, which lets BeginSearch open a new one next time.
        /// </summary>
        private WaitForFinish m_dlgWaitForFinish;
        /// <summary>
        /// Timer helper keyed by TIMEOUT values. The timers run only between a commit and the point
        /// where the restart is seen or times out.
        /// </summary>
        private TimerHelper m_thTimeout = new TimerHelper();
        /// <summary>
        /// Edits waiting to be written or to be seen again after a restart. RemoveFromCommitList
        /// keeps it to one entry for each MAC address, and search results remove entries as devices
        /// reappear.
        /// </summary>
        private List<TCPIPSettingInfo> m_lstCommit = new List<TCPIPSettingInfo>();
        private SEARCHNOW m_meldariaSearch;
        private SEARCHNOW m_nxSearch;
        /// <summary>
        /// Language data kept by InitLanguage and passed on to the edit dialogs. It stays null
        /// until InitLanguage is called with non-null data.
        /// </summary>
        private Dictionary.LanguageData m_lngData;

        /// <summary>
        /// English defaults for the user-facing texts. InitLanguage replaces them, and they are
        /// read each time they are shown, so a replacement affects later messages and dialogs.
        /// </summary>
        private string m_getInfoNow = "Getting information...";
        private string m_scanNow = "Scanning...";
        private string m_restartNow = "Restarting...";
        private string m_restartFailed = "Restart uncompletely";
        private string m_addConnectTo = "Add connections";
        private string m_titleIPConfig = "IP configuration";
        private string m_resultNoEquipment = "Can't find equipments on network.";
        private string m_resultIPSettingsOK = "IP Setting is OK.";
        private string m_resultNoNIC = "Can't find network adapters.";
        private string m_resultSomeIsOtherNetwork = "Some equipments are on other network.";
        private string m_resultIPOverlap = "Some equipments have same IP Address.";

        /// <summary>
        /// Binds both lists to the page's collections and registers the timer callbacks. The first
        /// search does not start here; it starts in OnSetActive.
        /// </summary>
        public TCPIPSetting(TCPIPSettingCollection tscTarget)
        {
            #region
            try
            {
                // Must run before any named control is used, because the controls are created
                // here.
                this.InitializeComponent();

                // Modify stays disabled until a selection handler enables it for an entry that is
                // not wide-area.
                this.m_btnModify.IsEnabled = false;

                // Whatever the caller has already put in this collection shows as reachable until
                // the first search clears it.
                this.m_tscValid = tscTarget;
                this.m_tscInvalid = new TCPIPSettingCollection();
                this.m_lvValid.ItemsSource = this.m_tscValid;
                this.m_lvInvalid.ItemsSource = this.m_tscInvalid;

                this.m_meldariaIPCFG = new List<TOAIPCFG>();
                this.m_nxIPCFG = new List<NXIPCFG>();
                // An empty LimitKey means search results are not filtered by model name. Assigning
                // null instead would make the Count check in the search callbacks throw.
                this.LimitKey = new List<String>();
                this.m_tsiActive = null;

                // False here is what makes OnSetActive start the first search.
                this.IsBrowsed = false;
                // Both timers are only registered here. Nothing runs until m_btnCommit_Click
                // starts them.
                this.m_thTimeout.RegisterTimer(TIMEOUT.RESTART, this.OnRestartComplete);
                this.m_thTimeout.RegisterTimer(TIMEOUT.CHECKING, this.OnChecking);
                // Gives the list views this page as their binding source, so bindings inside them
                // can reach page properties such as the column widths.
                this.m_lvValid.DataContext = this;
                this.m_lvInvalid.DataContext = this;
            }
            catch (Exception e)
            {
                // The error is logged before it is rethrown, so a failed construction still
                // reaches whoever creates the page.
                LoggingHelper.ErrorLog(e);
                // Written as throw e, which resets the exception's stack trace to this point.
                throw e;
            }
            #endregion
        }

        /// <summary>
        /// The wizard sheet hosting this page. Many methods call it without a null check, so it
        /// must be set before the page is shown or searched.
        /// </summary>
        public PropertySheet ParentSheet { get; set; }

        #region public string SheetTitle

        /// <summary>
        /// Default sheet title, replaced when the language data has key 11000. SheetTitle reads
        /// this field on each get.
        /// </summary>
        private string m_title = "IP configuration";

        public string SheetTitle
        {
            get { return this.m_title; }
        }

        #endregion

        /// <summary>
        /// Set to true by SearchResultAnalysis after the first complete search. Only OnSetActive
        /// reads it, to decide whether to start searching.
        /// </summary>
        public bool IsBrowsed { get; private set; }

        #region Mode : string

        /// <summary>モード（N-8000：NXそれ以外：TOAIPC）</summary>
        public string Mode { private get; set; }

        #endregion

        #region LimitKey : List<string>

        /// <summary>
        /// Model-name prefixes. When the list is non-empty, a device is kept only if its model name
        /// begins with one of these prefixes.
        /// </summary>
        public List<string> LimitKey { get; set; }

        #endregion

        #region WebPortCellWidth : double

        /// <summary>
        /// The NX-only columns are given zero width in other modes, which hides them.
        /// </summary>
        public double WebPortCellWidth
        {
            // Mode is compared as an exact, case-sensitive string, so only "NX" shows the column.
            get
            {
                switch (Mode)
                {
                    case "NX":
                        return 60;

                    default:
                        return 0;
                }
            }
        }

        #endregion

        #region NameCellWidth : double

        /// <summary>
        /// Width of the name column: 90 in "NX" mode, and 0 otherwise, which hides it as with
        /// WebPortCellWidth.
        /// </summary>
        public double NameCellWidth
        {
            get
            {
                switch (Mode)
                {
                    case "NX":
                        return 90;

                    default:
                        return 0;
                }
            }
        }

        #endregion

        /// <summary>Add-Button clicked</summary>
        private void m_btnAdd_Click(object sender, RoutedEventArgs e)
        {
            #region
            // The add dialog works against m_tscTarget. On OK, the wait dialog opens with the
            // information text and blocks this handler until it is closed.
            try
            {
                // The dialog receives the full target collection.
                IPSettingDlg dlgIPSetting = new IPSettingDlg(this.m_tscTarget);
                dlgIPSetting.Title = this.m_addConnectTo;
                dlgIPSetting.Owner = this.ParentSheet;

                if ((bool)dlgIPSetting.ShowDialog())
                {
                    // Nothing in this handler closes the wait dialog; it closes only from
                    // SearchResultAnalysis or OnRestartComplete.
                    this.m_dlgWaitForFinish = new WaitForFinish(this.m_getInfoNow);
                    this.m_dlgWaitForFinish.Owner = this.ParentSheet;
                    this.m_dlgWaitForFinish.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        /// <summary>Remove-Button clicked</summary>
        private void m_btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // Removes the entry from one list and from m_tscTarget. It returns whether the entry
            // was in that list. The selection and the edit buttons are reset after a removal.
            Func<TCPIPSettingInfo, TCPIPSettingCollection, ListView, Boolean> rmSetting = (tisi, collection, lv) =>
            {
                // The result tells the caller whether this list held the entry, because the same
                // active entry is tried against both lists in turn.
                Boolean isRemoved = false;
                if (tisi != null)
                {
                    // IndexOf returns -1 when the entry belongs to the other list, and then this
                    // list is left alone.
                    int itemPos = collection.IndexOf(tisi);
                    if (itemPos >= 0)
                    {
                        isRemoved = true;
                        collection.Remove(tisi);
                        // The entry also leaves m_tscTarget, so a later rebuild from m_tscTarget
                        // will not bring it back.
                        m_tscTarget.Remove(tisi);
                        if (itemPos >= collection.Count)
                        {
                            itemPos = collection.Count - 1;
                        }

                        // Clearing the selection raises SelectionChanged with no selected item,
                        // which that handler ignores.
                        lv.SelectedIndex = -1;
                        this.m_btnRemove.IsEnabled = false;
                        this.m_btnModify.IsEnabled = false;
                    }
                }
                return isRemoved;
            };

            try
            {
                // Stays false when the entry came from the valid list and that list still has
                // items, so the lists are left as they are.
                Boolean isSelectValid = false;

                // A removal from the valid list triggers a rebuild only when that list ends up
                // empty.
                if (rmSetting(this.m_tsiActive, this.m_tscValid, this.m_lvValid))
                {
                    if (this.m_tscValid.Count < 1)
                    {
                        isSelectValid = true;
                    }
                }

                // A removal from the invalid list always triggers a rebuild.
                if (rmSetting(this.m_tsiActive, this.m_tscInvalid, this.m_lvInvalid))
                {
                    isSelectValid = true;
                }

                // After a removal from the invalid list, or after the valid list becomes empty,
                // both lists are rebuilt from m_tscTarget.
                if (isSelectValid)
                {
                    // Both lists are emptied first so the rebuild does not add entries that are
                    // already there.
                    this.m_tscValid.Clear();
                    this.m_tscInvalid.Clear();

                    if (!this.m_tscTarget.CheckNetworkArea(this.m_tscValid, this.m_tscInvalid))
                    {
                        this.m_lblMessage.Text = this.m_resultSomeIsOtherNetwork;
                        // A failed check turns Next off. RefreshListControl below can turn it back
                        // on only when the invalid list ends up empty.
                        ParentSheet.EnableNextButton(false);
                    }

                    if (!TCPIPSettingCollection.CheckConflict(this.m_tscValid, this.m_tscInvalid))
                    {
                        // If both checks fail, this overlap message replaces the other-network
                        // message, because it is written second.
                        this.m_lblMessage.Text = this.m_resultIPOverlap;
                        ParentSheet.EnableNextButton(false);
                    }

                    // Refreshes the Commit button, the message and the bound views after the
                    // rebuild.
                    this.RefreshListControl();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Moves the entry to the valid list when its address and the NIC's address share the same
        /// network, each under its own mask.
        /// </summary>
        private void ApplyInfo(TCPIPSettingInfo tsi)
        {
            // Addresses are turned into numbers so the network part can be taken with a bitwise
            // AND.
            var tsiHostAddress = IPSettingDlg.GetValueOfIPAddress(tsi.HostAddress);
            var tsiSubnet = IPSettingDlg.GetValueOfIPAddress(tsi.SubnetMask);

            var nicAddress = IPSettingDlg.GetValueOfIPAddress(tsi.NICAddress);
            var nicSubnet = IPSettingDlg.GetValueOfIPAddress(tsi.NICIPv4Mask);

            long tsiNETAddress = tsiHostAddress & tsiSubnet;
            long nicNETAddress = nicAddress & nicSubnet;

            if (tsiNETAddress == nicNETAddress)
            {
                // Removing an entry that is not in the invalid list does nothing, so the entry is
                // added to the valid list either way.
                this.m_tscInvalid.Remove(tsi);
                this.m_tscValid.Add(tsi);
            }
        }

        /// <summary>Modify-Button clicked</summary>
        private void m_btnModify_Click(object sender, RoutedEventArgs e)
        {
            #region
            try
            {
                // With no active entry the button does nothing, even if rows are selected.
                if (this.m_tsiActive != null)
                {
                    // Selections from both lists are counted together. One item opens the
                    // single-item editor, and more than one opens collective numbering.
                    int nModifyCount = this.m_lvValid.SelectedItems.Count + this.m_lvInvalid.SelectedItems.Count;

                    // A single selection uses the same editor as a double-click.
                    if (nModifyCount == 1)
                    {
                        this.ModifySetting(this.m_tsiActive);
                    }
                    else if (nModifyCount > 1)
                    {
                        // IPを取得できる並び順に調整して格納
                        List<TCPIPSettingInfo> lsSelectItems = new List<TCPIPSettingInfo>();

                        // These stay zero when every selected item is wide-area, but in that case
                        // the dialog loop below never runs.
                        long networkAddress = 0;
                        long subnetMask = 0;
                        long networkAddressKey = 0;
                        long ipAddressCount = 0;

                        // Wide-area items are left out of collective numbering. Items from the
                        // valid list come first, then items from the invalid list, and that order
                        // sets the order in which addresses are handed out.
                        foreach (TCPIPSettingInfo item in this.m_lvValid.SelectedItems)
                        {
                            if (!item.IsWideArea)
                            {
                                if (lsSelectItems.Count == 0)
                                {
                                    // The network comes from the NIC's address and the mask comes
                                    // from the item itself. Only the first non-wide-area item sets
                                    // these values.
                                    networkAddress = IPSettingDlg.GetValueOfIPAddress(item.NICAddress);
                                    subnetMask = IPSettingDlg.GetValueOfIPAddress(item.SubnetMask);
                                    networkAddressKey = networkAddress & subnetMask;
                                    ipAddressCount = (networkAddress & networkAddressKey) + 0x1000000;
                                }
                                // Items are kept in selection order within each list, and that
                                // order decides which item gets which address.
                                lsSelectItems.Add(item);
                            }
                        }

                        foreach (TCPIPSettingInfo item in this.m_lvInvalid.SelectedItems)
                        {
                            if (!item.IsWideArea)
                            {
                                if (lsSelectItems.Count == 0)
                                {
                                    // The invalid list sets the start values only when the valid
                                    // list gave no usable item.
                                    networkAddress = IPSettingDlg.GetValueOfIPAddress(item.NICAddress);
                                    subnetMask = IPSettingDlg.GetValueOfIPAddress(item.SubnetMask);
                                    networkAddressKey = networkAddress & subnetMask;
                                    ipAddressCount = (networkAddress & networkAddressKey) + 0x1000000;
                                }
                                // After this, lsSelectItems holds every non-wide-area selected
                                // item: the valid ones first, then the invalid ones.
                                lsSelectItems.Add(item);
                            }
                        }

                        // This loop only ever runs its body once, because of the break at the end.
                        // The collective dialog is shown one time for the whole selection, not
                        // once for each item.
                        foreach (TCPIPSettingInfo tsi in lsSelectItems)
                        {
                            // If lsSelectItems is empty, this body never runs, so no dialog opens
                            // and the lists are not refreshed.
                            IPCollectiveSettingDlg dlgIPSetting = new IPCollectiveSettingDlg(lsSelectItems, this.m_tscTarget);
                            dlgIPSetting.Owner = this.ParentSheet;
                            // The network bits come from the mask and the host bits come from the
                            // counter. This keeps the suggested start inside the first item's
                            // network.
                            dlgIPSetting.HostAddress = new IPAddress((networkAddress & subnetMask) | (ipAddressCount & ~subnetMask));
                            // The suggested mask is the first item's own mask.
                            dlgIPSetting.SubnetMask = new IPAddress(subnetMask);
                            // Passes on the language data kept by InitLanguage, which may still be
                            // null.
                            dlgIPSetting.InitLanguage(this.m_lngData);

                            // Cancel skips all changes but still falls through to the refresh
                            // below.
                            if ((bool)dlgIPSetting.ShowDialog())
                            {
                                int nIndex = 0;
                                // The parts are ushort, so that GetNextIPAddress can hold a carry
                                // above 255 for a moment before pushing it into the next part.
                                ushort[] host = new ushort[4]
                                {
                                    dlgIPSetting.Host1,
                                    dlgIPSetting.Host2,
                                    dlgIPSetting.Host3,
                                    dlgIPSetting.Host4
                                };
                                // Dotted form of the start address chosen in the dialog. It is
                                // compared against each entry's HostAddressString.
                                string ipAddress = string.Format("{0}.{1}.{2}.{3}", host[0].ToString(), host[1].ToString(), host[2].ToString(), host[3].ToString());

                                // Only the first CollectiveSize selected items get new addresses.
                                // The rest of the selection is left as it is.
                                List<TCPIPSettingInfo> tsiList = new List<TCPIPSettingInfo>();
                                foreach (TCPIPSettingInfo setting in lsSelectItems)
                                {
                                    // CollectiveSize caps how many items are changed. A size of 0
                                    // changes none of them.
                                    if (nIndex >= dlgIPSetting.CollectiveSize)
                                    {
                                        break;
                                    }
                                    tsiList.Add(setting);
                                    nIndex++;
                                }

                                foreach (TCPIPSettingInfo setting in tsiList)
                                {
                                    // The mask is set before the address check, so an item that
                                    // keeps its address still gets the new mask.
                                    setting.SubnetMask = dlgIPSetting.SubnetMask;

                                    // An item is queued for commit at most once for each MAC
                                    // address, so a repeated edit replaces the earlier queued
                                    // entry.
                                    this.RemoveFromCommitList(setting.MACAddress);
                                    // Queued items enable Commit through RefreshListControl,
                                    // because their MAC addresses are still listed.
                                    this.m_lstCommit.Add(setting);

                                    // A renumbered item moves to the valid list with no network
                                    // check.
                                    if (this.m_tscInvalid.Contains(setting))
                                    {
                                        this.m_tscInvalid.Remove(setting);
                                        this.m_tscValid.Add(setting);
                                    }

                                    // An item that already holds the next address keeps it, and
                                    // the counter moves past that address.
                                    if (setting.HostAddressString == ipAddress)
                                    {
                                        setting.SubnetMask = dlgIPSetting.SubnetMask;
                                        host = GetNextIPAddress(host);
                                        ipAddress = string.Format("{0}.{1}.{2}.{3}", host[0].ToString(), host[1].ToString(), host[2].ToString(), host[3].ToString());
                                        continue;
                                    }

                                    // The counter keeps advancing while some other target outside
                                    // this batch already uses the candidate address. This stops
                                    // two devices from being given the same address. The loop ends
                                    // only after a full pass over m_tscTarget finds no clash. If
                                    // m_tscTarget is empty, no pass ever sets isExists, so the
                                    // loop would never end.
                                    Boolean isExists = false;
                                    while (!isExists)
                                    {
                                        int nCount = 0;
                                        // Items in tsiList are skipped, so an address held by
                                        // another item of this batch does not count as a clash.
                                        foreach (TCPIPSettingInfo si in this.m_tscTarget)
                                        {
                                            nCount++;
                                            if (si.HostAddressString == ipAddress && !tsiList.Contains(si))
                                            {
                                                // The candidate moves up by one and the scan
                                                // restarts from the start of m_tscTarget, so an
                                                // address freed earlier in the list is checked
                                                // again.
                                                host = GetNextIPAddress(host);
                                                ipAddress = string.Format("{0}.{1}.{2}.{3}", host[0].ToString(), host[1].ToString(), host[2].ToString(), host[3].ToString());
                                                break;
                                            }

                                            // The loop only ends when the scan reaches the last
                                            // entry without a clash.
                                            if (nCount == this.m_tscTarget.Count)
                                            {
                                                isExists = true;
                                            }
                                        }
                                    }

                                    setting.HostAddress = IPAddress.Parse(ipAddress);
                                    setting.SubnetMask = dlgIPSetting.SubnetMask;
                                    // The counter moves on by one after each assignment, so the
                                    // next item starts one above the address just given.
                                    host = GetNextIPAddress(host);
                                    ipAddress = string.Format("{0}.{1}.{2}.{3}", host[0].ToString(), host[1].ToString(), host[2].ToString(), host[3].ToString());
                                }
                            }

                            // The lists are refreshed once, after the dialog closes with either OK
                            // or Cancel.
                            this.RefreshListControl();
                            // This ends the loop after its first pass.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        /// <summary>Refresh-Button clicked</summary>
        private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            #region
            try
            {// もう一度実行
                // Commit stays off until an edit or a refresh enables it again. The queued edits
                // in m_lstCommit are kept.
                this.m_btnCommit.IsEnabled = false;   // 変更後ボタンを非活性化する

                // The search clears and rebuilds both lists from scratch.
                this.BeginSearch();// 再探索
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        /// <summary>Commit-Button clicked</summary>
        private void m_btnCommit_Click(object sender, RoutedEventArgs e)
        {
            #region
            // Only queued changes whose device is still listed are written. A device found in both
            // lists would be written twice.
            try
            {// 変更リストをもとに変更する
                // A queued entry is written only if its MAC address matches an entry in either
                // list by string.
                foreach (var item in this.m_lstCommit)
                {
                    foreach (var validItem in this.m_tscValid)
                    {
                        if (validItem.MACAddressString == item.MACAddressString)
                        {
                            // The write only sends the request. Its acknowledgement arrives later
                            // through DoResultIPWriteAck or DoResultIPWriteAck_NX, which send the
                            // reset.
                            this.BeginWrite(item);
                            break;
                        }
                    }
                    foreach (var invalidItem in this.m_tscInvalid)
                    {
                        if (invalidItem.MACAddressString == item.MACAddressString)
                        {
                            this.BeginWrite(item);
                            break;
                        }
                    }
                }

                // Disabled right away so the same queue cannot be sent twice while the restart is
                // under way.
                this.m_btnCommit.IsEnabled = false;   // 変更後ボタンを非活性化する

                // Monitoring begins 30 seconds after the write, and OnChecking then searches again
                // every 5 seconds. If devices have not all come back within 60 seconds,
                // OnRestartComplete reports a failure.
                this.m_thTimeout.Start(TIMEOUT.CHECKING, 30 * 1000);           // 30秒後から監視
                // Both timers start together, so the checking timer fires about 30 seconds before
                // the restart limit.
                this.m_thTimeout.Start(TIMEOUT.RESTART, 60 * 1000);            // 1分経っても止まらなかったら止める

                this.m_dlgWaitForFinish = new WaitForFinish(this.m_restartNow);
                this.m_dlgWaitForFinish.Owner = this.ParentSheet;
                // Blocks until SearchResultAnalysis finds the commit list empty, or until
                // OnRestartComplete closes the dialog.
                this.m_dlgWaitForFinish.ShowDialog();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        #region private void OnRestartComplete(object sender, EventArgs e)

        /// <summary>終了監視イベント</summary>
        private void OnRestartComplete(object sender, EventArgs e)
        {
            #region
            // Timeout path: the restart did not finish within the limit. The pending changes are
            // dropped so that monitoring does not go on.
            try
            {
                // Both timers stop first, so a checking tick cannot start another search after the
                // failure has been reported.
                this.m_thTimeout.Stop(TIMEOUT.CHECKING);      // 再検出間隔タイマー
                this.m_thTimeout.Stop(TIMEOUT.RESTART);       // 最大実行時間タイマー

                if (this.m_dlgWaitForFinish != null)         // しばらくお待ちくださいダイアログ
                {
                    // Setting the field to null lets the next BeginSearch open a new wait dialog.
                    this.m_dlgWaitForFinish.Close();
                    this.m_dlgWaitForFinish = null;
                }

                // Shown only after the wait dialog has closed, so the message is not hidden behind
                // it.
                MessageBox.Show(this.m_restartFailed, "N-8000 Series", MessageBoxButton.OK, MessageBoxImage.Error);    // Initシーケンス失敗表示
                // The failed entries leave the queue, so later searches no longer wait for them
                // and Commit will not offer them again.
                this.m_lstCommit.Clear();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        /// <summary>監視イベント</summary>
        private void OnChecking(object sender, EventArgs e)
        {
            #region
            try
            {
                // Restarts the checking timer as a 5 second repeat, replacing the first 30 second
                // delay.
                this.m_thTimeout.Stop(TIMEOUT.CHECKING);       // 再検出間隔タイマー
                // Restarting with a 5 second interval turns the first 30 second wait into a
                // regular polling period.
                this.m_thTimeout.Start(TIMEOUT.CHECKING, 5 * 1000);            // 5秒毎に監視

                // The wait dialog is still set here, so BeginSearch does not open a second one.
                this.BeginSearch();               // 再探索
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        #endregion

        private void m_lvValid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            #region
            try
            {
                // If the event comes from some other element, listView is null, and the exception
                // that follows is caught and logged below.
                ListView listView = e.OriginalSource as ListView;

                if (listView.SelectedItem != null)
                {
                    // The selected row becomes the active entry for Remove and Modify.
                    this.m_tsiActive = listView.SelectedItem as TCPIPSettingInfo;
                    // Wide-area entries can be removed but not sent to the editor from here.
                    if (!this.m_tsiActive.IsWideArea)
                    {
                        this.m_btnModify.IsEnabled = true;
                    }
                    this.m_btnRemove.IsEnabled = true;

                    // Clearing the other list's selection keeps a single active entry across both
                    // lists. The handler that this triggers sees no selected item and does
                    // nothing.
                    this.m_lvInvalid.SelectedIndex = -1;
                }

            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        private void m_lvValid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            #region
            try
            {
                // Uses the last selected entry, which may belong to either list.
                if (this.m_tsiActive != null)
                {
                    this.ModifySetting(this.m_tsiActive);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        private void m_lvInvalid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            #region
            try
            {
                // Mirror of m_lvValid_SelectionChanged for the invalid list.
                ListView listView = e.OriginalSource as ListView;

                if (listView.SelectedItem != null)
                {
                    this.m_tsiActive = listView.SelectedItem as TCPIPSettingInfo;
                    if (!this.m_tsiActive.IsWideArea)
                    {
                        this.m_btnModify.IsEnabled = true;
                    }
                    this.m_btnRemove.IsEnabled = true;

                    // Clears the valid list's selection so only one list shows a selected row.
                    this.m_lvValid.SelectedIndex = -1;
                }

            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        /// <summary>
        /// Removes at most one queued entry with the given MAC address. Callers re-add an entry
        /// right after this, so the list holds one entry for each MAC address.
        /// </summary>
        private void RemoveFromCommitList(UInt64 nMACAddress)
        {
            // Matches on the numeric MAC address, not on object identity, so an entry from a new
            // search matches the queued entry from before.
            Predicate<TCPIPSettingInfo> predTsi = delegate(TCPIPSettingInfo tsi)
            {
                if (tsi.MACAddress != nMACAddress)
                {
                    return false;
                }
                return true;
            };
            // Find returns the first match or null, so only one entry is removed per call.
            TCPIPSettingInfo tsiFound = this.m_lstCommit.Find(predTsi);
            if (tsiFound != null)
            {
                this.m_lstCommit.Remove(tsiFound);
            }
        }

        #region private void DoResultSearch(TOAIPCFG meldariaIPCFG)

        /// <summary>MELDARIAConfigの探索に対する結果を受信して処理する</summary>
        private void DoResultSearch(TOAIPCFG meldariaIPCFG)
        {
            #region
            try
            {
                // A non-null result is one device. Null marks the end of the search for this
                // protocol, and the buffered devices are then moved into m_tscTarget.
                if (meldariaIPCFG != null)
                {
                    // When LimitKey is not empty, only models whose name starts with one of the
                    // keys are kept. A model name shorter than a key makes Substring throw.
                    if (this.LimitKey.Count > 0)
                    {
                        // For example, with the key "AB", the model "ABC100" gives Substring(0, 2)
                        // = "AB", so the device is kept.
                        foreach (String lk in this.LimitKey)
                        {
                            if (lk.CompareTo(meldariaIPCFG.ModelName.Substring(0, lk.Length)) == 0)
                            {
                                // The break stops a device that matches several keys from being
                                // added more than once.
                                this.m_meldariaIPCFG.Add(meldariaIPCFG);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no keys, every reported device is kept.
                        this.m_meldariaIPCFG.Add(meldariaIPCFG);
                    }

                    // Seeing a device again after a commit takes it off the pending list. This is
                    // how a restart is detected as finished.
                    this.RemoveFromCommitList(meldariaIPCFG.MACAddress);
                }
                else
                {
                    // Each null result moves whatever has been buffered so far, so several
                    // adapters' results are gathered into the one m_tscTarget.
                    foreach (TOAIPCFG ti in this.m_meldariaIPCFG)
                    {
                        // Wraps each raw record as a TCPIPSettingInfo entry for the lists.
                        this.m_tscTarget.Add(new TCPIPSettingInfo(ti));
                    }

                    this.m_meldariaIPCFG.Clear();

                    // Marks this protocol as done before analysis, which returns early if the
                    // other protocol is still searching.
                    this.m_meldariaSearch = SEARCHNOW.IDLE;

                    // Called once for each null result, so it may run more than once in a single
                    // search.
                    this.SearchResultAnalysis();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        #endregion

        #region private void DoResultSearch_NX(NXIPCFG nxIPCFG)

        /// <summary>NXConfigの探索に対する結果を受信して処理する</summary>
        private void DoResultSearch_NX(NXIPCFG nxIPCFG)
        {
            #region
            try
            {
                // Same flow as DoResultSearch, but for NX devices.
                if (nxIPCFG != null)
                {
                    if (this.LimitKey.Count > 0)
                    {
                        foreach (String lk in this.LimitKey)
                        {
                            if (lk.CompareTo(nxIPCFG.ModelName.Substring(0, lk.Length)) == 0)
                            {
                                this.m_nxIPCFG.Add(nxIPCFG);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no keys, every NX device is kept.
                        this.m_nxIPCFG.Add(nxIPCFG);
                    }

                    // Each NX result also clears its MAC address from the commit queue.
                    this.RemoveFromCommitList(nxIPCFG.MACAddress);
                }
                else
                {
                    foreach (NXIPCFG ni in this.m_nxIPCFG)
                    {
                        // NX entries go into the same m_tscTarget as the main protocol's entries.
                        this.m_tscTarget.Add(new TCPIPSettingInfo(ni));
                    }

                    this.m_nxIPCFG.Clear();

                    // Marks the NX search as done before analysis.
                    this.m_nxSearch = SEARCHNOW.IDLE;

                    // Analysis runs only once both flags are IDLE.
                    this.SearchResultAnalysis();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        #endregion

        #region private void SearchResultAnalysis()

        /// <summary>
        /// Runs only after every search that was started has finished. A null result callback is
        /// what marks a protocol as done.
        /// </summary>
        private void SearchResultAnalysis()
        {
            // In non-NX mode the NX flag is already IDLE, so only the main search is waited for.
            if (this.m_meldariaSearch == SEARCHNOW.SEARCH || this.m_nxSearch == SEARCHNOW.SEARCH)
            {
                return;
            }

            // From here on, OnSetActive will not start another search by itself.
            IsBrowsed = true;

            // Conflicting entries are removed, then the target is split into reachable and
            // unreachable lists. After that, the messages for other-network and duplicate IP are
            // set. If both apply, the overlap message wins because it is written last.
            this.m_tscTarget.RemoveConflict(this.m_tscValid, this.m_tscInvalid);

            // The split into the two lists is done by CheckNetworkArea, which fills m_tscValid and
            // m_tscInvalid.
            if (!this.m_tscTarget.CheckNetworkArea(this.m_tscValid, this.m_tscInvalid))
            {
                this.m_lblMessage.Text = this.m_resultSomeIsOtherNetwork;
                // Next is disabled here; RefreshListControl may enable it again only if the
                // invalid list ends up empty.
                ParentSheet.EnableNextButton(false);
            }

            if (!TCPIPSettingCollection.CheckConflict(this.m_tscValid, this.m_tscInvalid))
            {
                this.m_lblMessage.Text = this.m_resultIPOverlap;
                ParentSheet.EnableNextButton(false);
            }

            // invalidListの、本来validListに存在するべきIPアドレスを削除する
            for (int valid = 0; valid < this.m_tscValid.Count; valid++)
            {
                // The index moves on only when nothing was removed, because RemoveAt shifts the
                // next item into the current slot.
                for (int invalid = 0; invalid < this.m_tscInvalid.Count; )
                {
                    if (this.m_tscValid[valid].MACAddressString == this.m_tscInvalid[invalid].MACAddressString)
                    {
                        if (this.m_tscTarget.Contains(this.m_tscInvalid[invalid]))
                        {
                            // The duplicate also leaves m_tscTarget, so it is not counted in later
                            // clash checks.
                            this.m_tscTarget.Remove(this.m_tscInvalid[invalid]);
                        }
                        this.m_tscInvalid.RemoveAt(invalid);
                        continue;
                    }
                    invalid++;
                }
            }

            // 一覧内の重複したリスト（MACAddressが同一）をinvalidListから削除する
            for (int searchA = 0; searchA < this.m_tscInvalid.Count; searchA++)
            {
                // Every index is scanned, but only positions after searchA are removed, so the
                // first copy of each MAC address stays.
                for (int searchB = 0; searchB < this.m_tscInvalid.Count; )
                {
                    if (searchB > searchA && this.m_tscInvalid[searchA].MACAddressString == this.m_tscInvalid[searchB].MACAddressString)
                    {
                        if (this.m_tscTarget.Contains(this.m_tscInvalid[searchB]))
                        {
                            this.m_tscTarget.Remove(this.m_tscInvalid[searchB]);
                        }
                        // For example, invalid MACs [A, B, A, A] become [A, B]: when searchA is 0,
                        // index 2 is removed twice in a row.
                        this.m_tscInvalid.RemoveAt(searchB);
                        continue;
                    }
                    searchB++;
                }
            }

            // Runs before the commit check, so the Commit button reflects the queue as it stands
            // now.
            this.RefreshListControl();

            // An empty commit list means every device that was written to has been seen again,
            // because each search result clears its MAC address from the list. At that point
            // monitoring stops and the wait dialog closes.
            if (this.m_lstCommit.Count < 1)
            {
                // Stopping timers that were never started, as in a plain search, is done the same
                // way.
                this.m_thTimeout.Stop(TIMEOUT.CHECKING);      // 再検出間隔タイマー
                this.m_thTimeout.Stop(TIMEOUT.RESTART);       // 最大実行時間タイマー

                if (this.m_dlgWaitForFinish != null)         // しばらくお待ちくださいダイアログ
                {
                    // Closing the dialog ends the ShowDialog call that is blocking in BeginSearch,
                    // m_btnCommit_Click or m_btnAdd_Click.
                    this.m_dlgWaitForFinish.Close();
                    this.m_dlgWaitForFinish = null;
                }
            }
        }

        #endregion

        #region private void DoResultIPWriteAck(TOAIPWRIACK meldariaIPWRIACK)

        /// <summary>ターゲットに書き込むと成功したら返事が返ってくる</summary>
        private void DoResultIPWriteAck(TOAIPWRIACK meldariaIPWRIACK)
        {
            #region
            try
            {
                // A write acknowledgement makes the device matching that MAC address restart.
                if (meldariaIPWRIACK != null)
                {
                    // Each queued entry with the acknowledged MAC address gets a reset command.
                    // The entry stays queued until a search sees the device again.
                    foreach (TCPIPSettingInfo tsi in this.m_lstCommit)
                    {
                        if (tsi.MACAddress == meldariaIPWRIACK.nMACAddress)
                        {
                            // The reset goes through the NIC and protocol recorded on the entry.
                            this.Reset(tsi);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        #endregion

        #region private void DoResultIPWriteAck_NX(NXIPWRIACK nxIPWRIACK)

        /// <summary>
        /// Same as DoResultIPWriteAck, for NX acknowledgements.
        /// </summary>
        private void DoResultIPWriteAck_NX(NXIPWRIACK nxIPWRIACK)
        {
            #region
            try
            {
                if (nxIPWRIACK != null)
                {
                    // Matches the acknowledged MAC address against the queue.
                    foreach (TCPIPSettingInfo tsi in this.m_lstCommit)
                    {
                        if (tsi.MACAddress == nxIPWRIACK.nMACAddress)
                        {
                            // Sends the NX reset for the matched entry.
                            this.Reset(tsi);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            #endregion
        }

        #endregion

        #region private void DoResultResetAck(TOAIPCTRLACK meldariaIPCTRLACK)

        private void DoResultResetAck(TOAIPCTRLACK meldariaIPCTRLACK)
        {
        }

        #endregion

        #region private void DoResultResetAck_NX(NXIPCTRLACK nxIPCTRLACK)

        private void DoResultResetAck_NX(NXIPCTRLACK nxIPCTRLACK)
        {
        }

        #endregion

        #region public void InitLanguage(Dictionary.LanguageData lngData)

        /// <summary>
        /// Keys missing from lngData keep their English defaults. Keys with no case here are
        /// ignored. The data is kept for the dialogs opened later.
        /// </summary>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            #region
            // Null data leaves every text at its current value and does not replace the stored
            // m_lngData.
            if (lngData != null)
            {
                // Each key is looked up through IndexOfKey and then read with GetByIndex. String
                // fields use a cast, which throws if the value is not a string.
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case 55:
                            // Button contents and column headers take the value as an object
                            // without a cast.
                            this.m_btnRemove.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;

                        #region -= 11000 =-
                        case 11000:
                            // The new title shows the next time SheetTitle is read.
                            this.m_title = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11001 =-
                        case 11001:
                            this.m_tbSearchedOnNet.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11002 =-
                        case 11002:
                            this.m_tbConnectable.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11003 =-
                        case 11003:
                            this.m_tbUnconnectable.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11011 =-
                        case 11011:
                            // The wait-dialog text is read each time a dialog is created, so it
                            // takes effect from the next dialog.
                            this.m_getInfoNow = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11012 =-
                        case 11012:
                            this.m_scanNow = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11013 =-
                        case 11013:
                            this.m_restartNow = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11014 =-
                        case 11014:
                            this.m_restartFailed = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11015 =-
                        case 11015:
                            this.m_addConnectTo = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11016 =-
                        case 11016:
                            this.m_titleIPConfig = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11017 =-
                        case 11017:
                            this.m_resultNoEquipment = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11018 =-
                        case 11018:
                            this.m_resultIPSettingsOK = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11019 =-
                        case 11019:
                            this.m_resultNoNIC = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11020 =-
                        case 11020:
                            this.m_resultSomeIsOtherNetwork = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -= 11021 =-
                        case 11021:
                            this.m_resultIPOverlap = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion

                        #region -- 11050～11059 :ボタンのコンテンツ --
                        // Sets the captions of the Refresh, Modify and Commit buttons.
                        case 11051: this.m_btnRefresh.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 11052: this.m_btnModify.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 11053: this.m_btnCommit.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        #endregion

                        #region -- 40001～40006 :<1>ListViewヘッダ --
                        case 40001:
                            // Each header key sets the matching column in both list views.
                            this.m_lst1hdrEquipmentName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            this.m_lst2hdrEquipmentName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40002:
                            this.m_lst1hdrName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            this.m_lst2hdrName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40003:
                            this.m_lst1hdrMACAddress.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            this.m_lst2hdrMACAddress.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40004:
                            this.m_lst1hdrIPAddress.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            this.m_lst2hdrIPAddress.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40005:
                            this.m_lst1hdrSubnetMask.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            this.m_lst2hdrSubnetMask.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40006:
                            this.m_lst1hdrDefaultGateway.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            this.m_lst2hdrDefaultGateway.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        #endregion
                        #region -- 40009～40010 :<4>ListViewヘッダ --
                        case 40009:
                            // The web port column is set in both lists, even though it is hidden
                            // outside "NX" mode.
                            this.m_lst1hdrWebPort.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            this.m_lst2hdrWebPort.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;

                        #endregion
                        default:
                            break;
                    }
                }
                // Stored for the edit dialogs, which receive it through their own InitLanguage.
                this.m_lngData = lngData;
            }
            #endregion
        }

        #endregion

        /// <summary>個別に設定を変更する</summary>
        private void ModifySetting(TCPIPSettingInfo tsiActive)
        {
            #region IPアドレス取得用変数宣言
            // These values are read before the dialog opens and are used only to build its
            // starting values.
            long tsiHostAddress = IPSettingDlg.GetValueOfIPAddress(tsiActive.HostAddress);
            long tsiDefaultGw = IPSettingDlg.GetValueOfIPAddress(tsiActive.DefaultGW);
            long nicAddress = IPSettingDlg.GetValueOfIPAddress(tsiActive.NICAddress);
            long tsiSubnet = IPSettingDlg.GetValueOfIPAddress(tsiActive.SubnetMask);
            #endregion

            // The dialog gets the entry and the full target list.
            IPSettingDlg dlgIPSetting = new IPSettingDlg(tsiActive, this.m_tscTarget);

            dlgIPSetting.Title = this.m_titleIPConfig;
            dlgIPSetting.Owner = this.ParentSheet;
            // Passes Mode on so the dialog uses the same mode as this page.
            dlgIPSetting.Mode = this.Mode;
            dlgIPSetting.InitLanguage(this.m_lngData);

            #region 現在の値をIPSettingDlgへ授受
            dlgIPSetting.HostAddress = new IPAddress(nicAddress & tsiSubnet | (tsiHostAddress & ~tsiSubnet));
            dlgIPSetting.SubnetMask = new IPAddress(tsiSubnet);
            dlgIPSetting.DefaultGW = new IPAddress(nicAddress & tsiSubnet | (tsiDefaultGw & ~tsiSubnet));
            dlgIPSetting.WebPort = tsiActive.WebPort;
            dlgIPSetting.UnitName = tsiActive.UnitName;
            #endregion

            #region [IPSettingDlg]の「OK」確認ダイアログ
            // Cancel leaves the entry, the queue and the lists unchanged.
            if ((bool)dlgIPSetting.ShowDialog())
            {
                // The entry is changed in place, so the same object stays in whichever list holds
                // it.
                tsiActive.HostAddress = dlgIPSetting.HostAddress;
                tsiActive.SubnetMask = dlgIPSetting.SubnetMask;
                tsiActive.DefaultGW = dlgIPSetting.DefaultGW;
                tsiActive.WebPort = dlgIPSetting.WebPort;
                tsiActive.UnitName = dlgIPSetting.UnitName;
                // Replaces any earlier queued edit for this MAC address with this entry.
                RemoveFromCommitList(tsiActive.MACAddress);
                this.m_lstCommit.Add(tsiActive);
                // Commit is turned on here, although RefreshListControl below works it out again
                // from the queue.
                this.m_btnCommit.IsEnabled = true;
                Boolean newItemExists = false;
                Boolean readyToArrange = false;

                // Checks by MAC address whether the entry is currently in the valid list.
                foreach (TCPIPSettingInfo tcpipsetting in this.m_tscValid)
                {
                    if (tcpipsetting.MACAddressString == tsiActive.MACAddressString)
                    {
                        newItemExists = true;
                        break;
                    }
                }

                // If another valid entry on the same NIC already has the new address, the edited
                // entry moves to the invalid list. This keeps duplicate addresses out of the
                // reachable list.
                if (newItemExists)
                {
                    // Looks for another valid entry on the same NIC with the same new address.
                    foreach (TCPIPSettingInfo tcpipsetting in this.m_tscValid)
                    {
                        if (tcpipsetting != tsiActive &&
                            tcpipsetting.HostAddress.Equals(tsiActive.HostAddress) &&
                            tcpipsetting.NICAddress.Equals(tsiActive.NICAddress) &&
                            this.m_tscValid.Contains(tsiActive))
                        {
                            // The edited entry moves to the invalid list, and the other entry
                            // stays valid.
                            this.m_tscValid.Remove(tsiActive);
                            if (!this.m_tscInvalid.Contains(tsiActive))
                            {
                                this.m_tscInvalid.Add(tsiActive);
                            }
                            readyToArrange = true;
                            break;
                        }
                    }

                }
                else
                {
                    // If the entry was not in the valid list, another invalid entry with the same
                    // address and NIC keeps it in the invalid list.
                    foreach (TCPIPSettingInfo tcpipsetting in this.m_tscInvalid)
                    {
                        if (tcpipsetting != tsiActive &&
                            tcpipsetting.HostAddress.Equals(tsiActive.HostAddress) &&
                            tcpipsetting.NICAddress.Equals(tsiActive.NICAddress))
                        {
                            if (!this.m_tscInvalid.Contains(tsiActive))
                            {
                                this.m_tscInvalid.Add(tsiActive);
                            }
                            readyToArrange = true;
                            break;
                        }
                    }

                }

                // Reachability is worked out again only when no duplicate was found. Both checks
                // must pass for the entry to land in the valid list.
                if (!readyToArrange)
                {
                    #region IPアドレス取得用変数宣言
                    // The values are read again because the dialog has just changed them.
                    tsiHostAddress = MELDARIA.WPFHelper.IPSettingDlg.GetValueOfIPAddress(tsiActive.HostAddress);
                    tsiDefaultGw = MELDARIA.WPFHelper.IPSettingDlg.GetValueOfIPAddress(tsiActive.DefaultGW);
                    nicAddress = MELDARIA.WPFHelper.IPSettingDlg.GetValueOfIPAddress(tsiActive.NICAddress);
                    tsiSubnet = MELDARIA.WPFHelper.IPSettingDlg.GetValueOfIPAddress(tsiActive.SubnetMask);
                    // The adapter's own mask, which may differ from the mask set on the device.
                    long nicIPv4Mask = MELDARIA.WPFHelper.IPSettingDlg.GetValueOfIPAddress(tsiActive.NICIPv4Mask);
                    #endregion

                    #region ネットワークエリア判定
                    Boolean isNetworkAreaValid = false;
                    // First check: the device's address must be on the NIC's own network, using
                    // the adapter's mask.
                    if ((tsiHostAddress & nicIPv4Mask) == (nicAddress & nicIPv4Mask))
                    {
                        isNetworkAreaValid = true;
                    }
                    #endregion

                    #region サブネット判定
                    Boolean isSubnetValid = false;
                    // Second check: the device's own mask must put it on the NIC's network, unless
                    // the device has no gateway (0). A device with no gateway passes this check
                    // whatever its mask is.
                    if ((tsiHostAddress & tsiSubnet) == (nicAddress & tsiSubnet))
                    {
                        isSubnetValid = true;
                    }
                    else
                    {
                        if (tsiDefaultGw == 0)
                        {
                            isSubnetValid = true;
                        }
                    }
                    #endregion

                    // The entry ends up in exactly one of the two lists.
                    if (isNetworkAreaValid && isSubnetValid != false)
                    {
                        if (!this.m_tscValid.Contains(tsiActive))
                        {
                            this.m_tscValid.Add(tsiActive);
                        }
                        if (this.m_tscInvalid.Contains(tsiActive))
                        {
                            this.m_tscInvalid.Remove(tsiActive);
                        }
                    }
                    else
                    {
                        if (!this.m_tscInvalid.Contains(tsiActive))
                        {
                            this.m_tscInvalid.Add(tsiActive);
                        }
                        if (this.m_tscValid.Contains(tsiActive))
                        {
                            this.m_tscValid.Remove(tsiActive);
                        }
                    }
                }

                // Updates the Commit button, the message, Next and the bound views.
                this.RefreshListControl();
            }
            #endregion
        }

        #region private void BeginSearch()

        /// <summary>IPアドレス探索開始、画面コントロール変更</summary>
        private void BeginSearch()
        {
            // ターゲット一覧にアクセスのみできたものを取り片付ける
            TCPIPSettingCollection tscVolatile = new TCPIPSettingCollection();
            // Valid entries with a MAC address of 0 are kept through the reset and put back below,
            // because a search cannot report them.
            foreach (TCPIPSettingInfo tis in this.m_tscValid)
            {
                if (tis.MACAddress == 0)
                {
                    tscVolatile.Add(tis);
                }
            }
            // The buffers and all three lists are cleared, but m_lstCommit is not, so a restart
            // that is under way is still tracked.
            this.m_meldariaIPCFG.Clear();
            this.m_nxIPCFG.Clear();
            this.m_tscValid.Clear();
            this.m_tscInvalid.Clear();
            this.m_tscTarget.Clear();
            // Nothing is selected after the clear, so Remove and Modify start disabled.
            this.m_btnRemove.IsEnabled = false;
            this.m_btnModify.IsEnabled = false;

            // In NX mode both protocols are searched, so both flags start at SEARCH. Otherwise the
            // NX flag is IDLE from the start, so analysis does not wait on it.
            switch (this.Mode)
            {
                case "NX":
                    this.m_meldariaSearch = SEARCHNOW.SEARCH;
                    this.m_nxSearch = SEARCHNOW.SEARCH;
                    break;

                default:
                    this.m_meldariaSearch = SEARCHNOW.SEARCH;
                    this.m_nxSearch = SEARCHNOW.IDLE;
                    break;
            }

            // リストから移した存在を復元する
            foreach (TCPIPSettingInfo tis in tscVolatile)
            {
                // Restored entries go into both m_tscTarget and the valid list, so conflict and
                // clash checks count them.
                this.m_tscTarget.Add(tis);
                this.m_tscValid.Add(tis);
            }

            // One search is started for each local address returned.
            IPAddress[] ipLocalAddress = IPConfig.EnumLocalAddress();

            // With no local adapters there is nothing to search, so the whole sheet is closed.
            if (ipLocalAddress.Length > 0)
            {
                foreach (IPAddress ip in ipLocalAddress)
                {
                    switch (this.Mode)
                    {
                        case "NX":
                            // In "NX" mode each adapter gets two searches, one for each callback,
                            // and each search ends with its own null result.
                            IPConfig.Search(ip, this.DoResultSearch);
                            IPConfig.Search(ip, this.DoResultSearch_NX);
                            break;

                        default:
                            // Outside "NX" mode only the main protocol is searched.
                            IPConfig.Search(ip, this.DoResultSearch);
                            break;
                    }
                }

                // Shows the scanning text until analysis sets another message.
                m_lblMessage.Text = this.m_scanNow;

                // しばらくお待ちくださいダイアログを表示（表示済みは表示しない）
                if (this.m_dlgWaitForFinish == null)
                {
                    this.m_dlgWaitForFinish = new WaitForFinish(this.m_getInfoNow);
                    this.m_dlgWaitForFinish.Owner = this.ParentSheet;
                    // ShowDialog blocks here until the dialog is closed. It is closed by
                    // SearchResultAnalysis once the commit list is empty, or by the restart
                    // timeout.
                    this.m_dlgWaitForFinish.ShowDialog();
                }
            }
            else
            {
                // The sheet closes before the message is shown.
                ParentSheet.Close();
                MessageBox.Show(this.m_resultNoNIC, "N-8000 Series", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        #endregion

        #region private void BeginWrite(TCPIPSettingInfo tsi)

        /// <summary>IPアドレス書き込み開始</summary>
        private void BeginWrite(TCPIPSettingInfo tsi)
        {
            // The entry's SearchType chooses the protocol, the raw record to send and the
            // acknowledgement callback.
            switch (tsi.SearchType)
            {
                case TCPIPSettingInfo.SEARCHTYPE.NX:
                    // The write goes out through the NIC on which the device was found.
                    IPConfig.Write(tsi.NICAddress, tsi.nxIPCFG, DoResultIPWriteAck_NX);
                    break;

                default:
                    // Every type other than NX uses the main protocol.
                    IPConfig.Write(tsi.NICAddress, tsi.meldariaIPCFG, DoResultIPWriteAck);
                    break;
            }
        }
        #endregion

        #region private void Reset(TCPIPSettingInfo tsi)

        /// <summary>リセット</summary>
        private void Reset(TCPIPSettingInfo tsi)
        {
            // Sends a reset command for the entry's MAC address through the protocol matching its
            // SearchType.
            switch (tsi.SearchType)
            {
                case TCPIPSettingInfo.SEARCHTYPE.NX:
                    // Builds the reset command for the NX protocol.
                    IPConfig.Ctrl(tsi.NICAddress, new NXIPCTRLACK(CTRLCMD.CC_RESET, tsi.MACAddress), DoResultResetAck_NX);
                    break;

                default:
                    // Builds the reset command for the main protocol.
                    IPConfig.Ctrl(tsi.NICAddress, new TOAIPCTRLACK(CTRLCMD.CC_RESET, tsi.MACAddress), DoResultResetAck);
                    break;
            }
        }
        #endregion

        #region private void RefreshListControl()

        /// <summary>
        /// The OK or no-equipment message and the Next button are updated only when the invalid
        /// list is empty. The Next button stays off while changes are still waiting to be
        /// committed, so the Commit button is worked out first.
        /// </summary>
        private void RefreshListControl()
        {
            // Commit is enabled only while some queued change belongs to a device that is still
            // listed.
            this.m_btnCommit.IsEnabled = false;
            // A queued change whose device no longer appears in either list does not enable
            // Commit.
            foreach (TCPIPSettingInfo commit in this.m_lstCommit)
            {
                foreach (TCPIPSettingInfo tsi in this.m_tscValid)
                {
                    if (tsi.MACAddressString == commit.MACAddressString)
                    {
                        this.m_btnCommit.IsEnabled = true;
                        break;
                    }
                }
                foreach (TCPIPSettingInfo tsi in this.m_tscInvalid)
                {
                    if (tsi.MACAddressString == commit.MACAddressString)
                    {
                        this.m_btnCommit.IsEnabled = true;
                        break;
                    }
                }
            }

            // While the invalid list has entries, the message and Next keep whatever state was set
            // last, such as the other-network message.
            if (this.m_tscInvalid.Count == 0)
            {
                if (this.m_tscValid.Count > 0)
                {
                    this.m_lblMessage.Text = this.m_resultIPSettingsOK;
                    if (!this.m_btnCommit.IsEnabled)
                    {
                        // Next is offered only when every device is reachable and no change is
                        // waiting to be committed.
                        this.ParentSheet.EnableNextButton(true);
                    }
                    else
                    {
                        this.ParentSheet.EnableNextButton(false);
                    }
                }
                else
                {
                    // Both lists empty shows the no-equipment message and keeps Next off.
                    this.m_lblMessage.Text = this.m_resultNoEquipment;
                    ParentSheet.EnableNextButton(false);
                }
            }

            // Tells the bound list views that the collections changed, so they redraw.
            this.m_tscValid.NotifyChange();
            this.m_tscInvalid.NotifyChange();
        }

        #endregion

        #region private ushort[] GetNextIPAddress(ushort[] host)

        private ushort[] GetNextIPAddress(ushort[] host)
        {
            // Works on a copy, so the caller's array is not changed.
            ushort[] resultValue = new ushort[4] { 0, 0, 0, 0 };

            for (int i = 0; i < 4; i++)
            {
                resultValue[i] = host[i];
            }

            // Each pass looks at part 3 - i, so the parts are visited from last to first. A part
            // only carries into the next one once it has gone past 255.
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        // For example, [192, 168, 1, 254] becomes [192, 168, 1, 255] and returns
                        // here.
                        if (resultValue[3 - i] < 255)
                        {
                            resultValue[3 - i]++;
                            return resultValue;
                        }

                        resultValue[3 - i] = 0;
                        // For example, [192, 168, 1, 255] becomes [192, 168, 2, 0]. The next pass
                        // sees that 2 is not above 255 and returns.
                        resultValue[2 - i]++;
                        break;

                    // The first part has nothing left to carry into, so it is held at 255 rather
                    // than left above the range of an address part.
                    case 3:
                        // For example, [255, 255, 255, 255] carries all the way up and ends as
                        // [255, 0, 0, 0].
                        if (resultValue[3 - i] > 255)
                        {
                            resultValue[0] = 255;
                        }
                        break;

                    default:
                        if (resultValue[3 - i] > 255)
                        {
                            // For example, [192, 168, 255, 255] becomes [192, 169, 0, 0].
                            resultValue[3 - i] = 0;
                            resultValue[2 - i]++;
                        }
                        else
                        {
                            return resultValue;
                        }
                        break;
                }
            }

            // Reached only after the carry has gone through every part.
            return resultValue;
        }

        #endregion

        #region IPropertyPage メンバ

        public bool OnSetActive()
        {
            #region
            // The first search runs only once, the first time the page is shown. It is queued on
            // the dispatcher so that it starts after activation has returned. Refresh is the way
            // to search again after that.
            if (!this.IsBrowsed)
            {
                // Next stays off until analysis and RefreshListControl allow it.
                ParentSheet.EnableNextButton(false);

                // Queued on the dispatcher of the calling thread, so the search and its blocking
                // wait dialog start after OnSetActive has returned.
                Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(this.BeginSearch));
            }

            // Returning true lets the page become active.
            return true;
            #endregion
        }

        public bool OnWizardBack()
        {
            #region
            // Going back is allowed at any time.
            return true;
            #endregion
        }

        public bool OnWizardNext()
        {
            #region
            // Next is controlled through EnableNextButton, so this check has nothing to block.
            return true;
            #endregion
        }

        public bool OnWizardFinish()
        {
            #region
            // Finishing is allowed at any time.
            return true;
            #endregion
        }

        public bool IsPageEnabled()
        {
            #region
            // The page is enabled in every state.
            return true;
            #endregion
        }

        #endregion
    }
}
