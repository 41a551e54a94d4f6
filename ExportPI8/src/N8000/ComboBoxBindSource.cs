/*
 * Holds combo box items as an observable list. AddData wraps each system name in a new
 * ComboBoxItem and appends it, so a bound control sees the addition, and ClearData empties the
 * list.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace N8000
{
    /// <summary>
    /// ComboBoxのBinding用ソース
    /// </summary>
    class ComboBoxBindSource : ObservableCollection<ComboBoxItem>
    {
        /// <summary>
        /// BindDataの追加を行う
        /// </summary>
        /// <param name="systemName">CUレベル：システム名</param>
        public void AddData(string systemName)
        {
            ComboBoxItem data = new ComboBoxItem();
            data.Content = systemName;
            this.Add(data);
        }
        /// <summary>
        /// Listをクリアする
        /// </summary>
        public void ClearData()
        {
            this.Clear();
        }
    }
}
