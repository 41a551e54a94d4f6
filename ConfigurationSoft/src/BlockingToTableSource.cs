/*
 * Holds blocking-table rows as an observable list and passes each row's parameter-change
 * notification on to this collection's own subscribers. Only rows added through AddData get wired,
 * and the relayed call carries the row's kind string and row unchanged.
 */
using System;
using System.Collections.ObjectModel;

namespace ConfigurationSoft {
    public class BlockingToTableSource : ObservableCollection<BlockingToTableData> {
        /// <summary>
        /// Backing delegate for the custom event, so the relay method can invoke it directly.
        /// </summary>
        private Action<String, BlockingToTableData> _changeParameter;

        public BlockingToTableSource() {}

        // 値変更通知
        public event Action<String, BlockingToTableData> ChangeParameterEvent {
            add {
                _changeParameter += value;
            }
            remove {
                _changeParameter -= value;
            }
        }

        /// <summary>
        /// Rows added with plain Add skip this subscription, so their changes are never relayed.
        /// </summary>
        public void AddData(string name, int no, bool[] blockInfo) {
            BlockingToTableData data = new BlockingToTableData(name, no, blockInfo);

            // イベントの設定
            data.ChangeParameterEvent += ReceiveChangeParameterEvent;

            this.Add(data);
        }

        public void AddData(string name, int no, bool flagBgColor, bool[] blockInfo) {
            BlockingToTableData data = new BlockingToTableData(name, no, flagBgColor, blockInfo);

            // イベントの設定
            data.ChangeParameterEvent += ReceiveChangeParameterEvent;

            this.Add(data);
        }
        public void ClearData() {
            this.Clear();
        }

        private void ReceiveChangeParameterEvent(String kind, BlockingToTableData obj) {
            // With no subscribers the notification is simply dropped.
            if (this._changeParameter != null)
                this._changeParameter(kind, obj);
        }
    }
}
