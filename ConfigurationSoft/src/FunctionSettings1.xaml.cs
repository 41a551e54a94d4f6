/*
 * Binds this control to the Func row found by system name and id, and relabels three controls from
 * the language table. On load, Initialization(ID) disables the layout, looks up the row, and
 * enables the layout again only when a row is found.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// FunctionSettings1.xaml の相互作用ロジック
    /// The unit's Func row is the DataContext, so every box reads and writes its own column.
    /// </summary>
    public partial class FunctionSettings1 : UserControl
    {
        public FunctionSettings1()
        {
            InitializeComponent();
        }

        public ConfigDataSet DB { get; set; }
        public string SystemName { get; set; }
        /// <summary>
        /// DB, SystemName and ID must be set before Loaded fires, because UserControl_Loaded reads
        /// ID and Initialization reads DB.Func.
        /// </summary>
        public int ID { private get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization(ID);
        }

        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;
            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 51131: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS_CHKWAITCALLTONE
                        chkCallTone.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 51132: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS_DELAYTIME
                        tbDelayTime.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 51210:
                        grpCallTransfer.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        public void Initialization(int id)
        {
            LayoutRoot.IsEnabled = false;
            // Single quotes in the system name are doubled so the name stays one string literal in
            // the filter; a null name is matched as an empty name.
            DataView func = new DataView(DB.Func, "system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + id, "", DataViewRowState.CurrentRows);
            if (func.Count != 0)
            {
                // When several rows match, only the first is bound.
                DataContext = func[0];
                LayoutRoot.IsEnabled = true;
            }
            else
            {
                // Clearing the DataContext empties the bound boxes, so values from the previous
                // unit do not stay on the disabled layout.
                DataContext = null;
            }
        }
    }
}
