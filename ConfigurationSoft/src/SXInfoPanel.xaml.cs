/*
 * A panel that shows eight SX system items and gives each one the same owner window, language data
 * and shared data references. When it loads, it renumbers equipment if the manager is an
 * SX200IPManager, then initializes each item with SXInfo, the manager, the N8600MS list, its
 * system number and this panel as the notify target. Items report changes through Update, passing
 * either null for a reset or an SXInterface. Update brings the manager's registrations for that
 * system in line with the change and then reinitializes all eight items. The manager must be set
 * before load, or initialization does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft {
    /// <summary>
    /// SX200IP情報表示用UserControl
    /// </summary>
    public partial class SXInfoPanel : UserControl, INotifyUpdate {
        /// <summary>
        /// While this is null, loading skips all item initialization.
        /// </summary>
        private ISX200IPManager _iSx200IpManager;
        private SortedList<int, N8600MS> _n8600MSInfo;

        /// <summary>
        /// アイテムの基準とするWindowインスタンスをセットする。
        /// </summary>
        public System.Windows.Window Owner {
            // Every one of the eight items gets the same owner window.
            set {
                this.sxSystem1.Owner = value;
                this.sxSystem2.Owner = value;
                this.sxSystem3.Owner = value;
                this.sxSystem4.Owner = value;
                this.sxSystem5.Owner = value;
                this.sxSystem6.Owner = value;
                this.sxSystem7.Owner = value;
                this.sxSystem8.Owner = value;
            }
        }

        /// <summary>
        /// 装置情報管理へのアクセス用プロパティ設定
        /// </summary>
        public ISX200IPManager SX200IPInfo {
            set { this._iSx200IpManager = value; }
        }

        /// <summary>
        /// N-8600MS機器情報管理アクセス用プロパティ設定
        /// </summary>
        public SortedList<int, N8600MS> N8600MSInfo {
            set { this._n8600MSInfo = value; }
        }

        /// <summary>
        /// SX保持用
        /// </summary>
        public SortedList<int, SXInterface> SXInfo { private get; set; }

        public SXInfoPanel() {
            InitializeComponent();

            // These IDs match the system numbers that UpdateItems passes, and Update uses them to
            // pick the system to change.
            this.sxSystem1.SystemID = 1;
            this.sxSystem2.SystemID = 2;
            this.sxSystem3.SystemID = 3;
            this.sxSystem4.SystemID = 4;
            this.sxSystem5.SystemID = 5;
            this.sxSystem6.SystemID = 6;
            this.sxSystem7.SystemID = 7;
            this.sxSystem8.SystemID = 8;
        }

        #region UserControlイベント

        //ロード完了。親Window上でのレイアウト構築完了イベントを受け取る。
        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            this.Initialization();
        }

        #endregion

        #region 言語設定処理

        public void InitLanguage(Dictionary.LanguageData lngData) {
            if (lngData != null) {
                this.sxSystem1.InitLanguage(lngData);
                this.sxSystem2.InitLanguage(lngData);
                this.sxSystem3.InitLanguage(lngData);
                this.sxSystem4.InitLanguage(lngData);
                this.sxSystem5.InitLanguage(lngData);
                this.sxSystem6.InitLanguage(lngData);
                this.sxSystem7.InitLanguage(lngData);
                this.sxSystem8.InitLanguage(lngData);
            }
        }

        #endregion

        #region データ更新メソッド

        private void Initialization() {
            if (this._iSx200IpManager != null) {
                if(this._iSx200IpManager is SX200IPManager){
                    (this._iSx200IpManager as SX200IPManager).UpdateEquipmentNumber();
                }
                this.UpdateItems();
            }
        }

        private void UpdateItems() {
            this.sxSystem1.Initialization(this.SXInfo, this._iSx200IpManager, this._n8600MSInfo, 1, this);
            this.sxSystem2.Initialization(this.SXInfo, this._iSx200IpManager, this._n8600MSInfo, 2, this);
            this.sxSystem3.Initialization(this.SXInfo, this._iSx200IpManager, this._n8600MSInfo, 3, this);
            this.sxSystem4.Initialization(this.SXInfo, this._iSx200IpManager, this._n8600MSInfo, 4, this);
            this.sxSystem5.Initialization(this.SXInfo, this._iSx200IpManager, this._n8600MSInfo, 5, this);
            this.sxSystem6.Initialization(this.SXInfo, this._iSx200IpManager, this._n8600MSInfo, 6, this);
            this.sxSystem7.Initialization(this.SXInfo, this._iSx200IpManager, this._n8600MSInfo, 7, this);
            this.sxSystem8.Initialization(this.SXInfo, this._iSx200IpManager, this._n8600MSInfo, 8, this);
        }

        #endregion

        #region INotifyUpdate メンバー

        /// <summary>
        /// Senders that are not SXInfoItem are ignored, so nothing is refreshed for them.
        /// </summary>
        public void Update(object sender, object param) {
            if (sender is SXInfoItem) {
                SXInfoItem systemItem = sender as SXInfoItem;
                int systemID = systemItem.SystemID;
                SortedList<int, SX200IP> regist = this._iSx200IpManager.GetRegistered(systemID);
                // Registered entries are copied out first and unregistered in a second loop, so
                // Unregister is never called while the registered values are being enumerated.
                if (param == null) { //リセットされたとき
                    List<SX200IP> releaseList = new List<SX200IP>();
                    foreach (SX200IP sx200IP in regist.Values) {
                        releaseList.Add(sx200IP);
                    }
                    foreach (SX200IP releaseSX200IP in releaseList) {
                        releaseSX200IP.SlotInfo = null;
                        this._iSx200IpManager.Unregister(releaseSX200IP);
                    }
                    // After a reset the system's entry becomes a new, empty SXInterface.
                    this.SXInfo[systemID] = new SXInterface();
                }
                else if (param is SXInterface) {
                    SXInterface sxInterface = param as SXInterface;
                    if (regist != null) {
                        List<SX200IP> registerList = new List<SX200IP>();
                        List<SX200IP> releaseList = new List<SX200IP>();

                        // Example: with A and B registered, members B and C, and C unregistered
                        // with a slot, A is released here and C is registered below.
                        foreach (SX200IP unregisterIPInfo in regist.Values) {
                            if (!sxInterface.GetMember().Contains(unregisterIPInfo) ||
                                unregisterIPInfo.SlotInfo == null) {
                                releaseList.Add(unregisterIPInfo);
                            }
                        }
                        foreach (SX200IP releaseSX200IP in releaseList) {
                            releaseSX200IP.SlotInfo = null;
                            this._iSx200IpManager.Unregister(releaseSX200IP);
                        }

                        foreach (SX200IP unregisteredIPInfo in this._iSx200IpManager.GetUnregistered().Values) {
                            if (sxInterface.GetMember().Contains(unregisteredIPInfo) &&
                                unregisteredIPInfo.SlotInfo != null) {
                                registerList.Add(unregisteredIPInfo);
                            }
                        }
                        foreach (SX200IP registerSX200IP in registerList) {
                            this._iSx200IpManager.Register(systemID, registerSX200IP);
                        }
                        // The registrations are read again after the changes, and the manager
                        // becomes the registered entry equal to GetManager(); if none is equal,
                        // the manager is not set.
                        regist = this._iSx200IpManager.GetRegistered(systemID);
                        foreach (int slotNo in regist.Keys) {
                            if (regist[slotNo] == sxInterface.GetManager()) {
                                this._iSx200IpManager.SetManager(systemID, regist[slotNo]);
                                break;
                            }
                        }
                    }
                }
                // All eight items are reinitialized, not only the sender, so every one shows the
                // new registrations.
                this.UpdateItems();
            }
        }

        #endregion
    }
}
