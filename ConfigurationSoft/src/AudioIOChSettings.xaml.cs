using System;
using System.Data;
using System.Windows.Controls;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// One channel of AudioIOSettings: the channel's AudioMI row is the DataContext, so every box
    /// reads and writes its own column.
    /// </summary>
    public partial class AudioIOChSettings : UserControl
    {
        public AudioIOChSettings()
        {
            InitializeComponent();
        }

        public ConfigDataSet DB { get; set; }
        public string SystemName { get; set; }

        /// <summary>
        /// No language key names these labels, so the XAML texts stay.
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
        }

        public void Initialization(DataRow audioMI)
        {
            DataView view = new DataView(audioMI.Table, "pk = '" + audioMI["pk"].ToString().Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
            DataContext = view.Count != 0 ? view[0] : null;
        }
    }
}
