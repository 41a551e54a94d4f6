/*
 * Shows one unit's audio settings as two channel panels, filled from the AudioMI table of a shared
 * ConfigDataSet. The DB and SystemName setters pass their values down to both panels, and ID picks
 * the unit. All three must be set before the control loads, because the Loaded handler runs
 * Initialization with them. InitLanguage relabels the two group headers and forwards the language
 * data to both panels.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// Interaction logic for AudioIOSettings.xaml
    /// </summary>
    public partial class AudioIOSettings : UserControl
    {
        public AudioIOSettings()
        {
            InitializeComponent();
        }

        #region Attribute
        public ConfigDataSet DB { get { return m_DB; } set { m_DB = value; AudioCh1.DB = value; AudioCh2.DB = value; } }
        private ConfigDataSet m_DB;

        public String SystemName
        {
            get
            {
                return m_systemName;
            }
            set
            {
                m_systemName = value;
                AudioCh1.SystemName = value;
                AudioCh2.SystemName = value;
            }
        }
        private String m_systemName;


        /// <summary>
        /// Write-only from outside; it is read only by the Loaded handler to choose which unit's
        /// rows to load.
        /// </summary>
        public int ID { private get; set; }


        #endregion

        #region Event
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization(ID);
        }
        #endregion

        #region Method
        public void InitLanguage(LanguageData lngData)
        {
            if (lngData != null)
            {
                foreach (int id in lngData.LngList.GetKeyList())
                {
                    switch (id)
                    {
                        case 52201:
                            grpCh1.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id));
                            break;
                        case 52202:
                            grpCh2.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id));
                            break;
                    }
                }
                AudioCh1.InitLanguage(lngData);
                AudioCh2.InitLanguage(lngData);
            }
        }

        public void Initialization(int id)
        {
            // Disabling first keeps the controls unusable when no AudioMI row matches this system
            // name and id; only a match re-enables them below.
            LayoutRoot.IsEnabled = false;
            DataRow[] dr = DB.AudioMI.Select(String.Format("system_name = '{0}' and id = {1}", EscapeFilterValue(SystemName), id));
            if (dr.Count() != 0)
            {
                foreach (DataRow row in dr)
                {
                    // The unboxing cast requires the ch column to hold byte values; rows whose
                    // channel is neither 1 nor 2 are passed over.
                    if ((byte)row["ch"] == 1)
                    {
                        // Only the first row for channel 1 is used, so duplicate rows for the same
                        // channel load that same first row again.
                        DataRow[] ch1 = DB.AudioMI.Select(String.Format("system_name = '{0}' and id = {1} and ch = 1", EscapeFilterValue(SystemName), id));
                        if (ch1.Count() != 0)
                        {
                            AudioCh1.Initialization(ch1.ElementAt(0));
                        }
                    }
                    else if ((byte)row["ch"] == 2)
                    {
                        DataRow[] ch2 = DB.AudioMI.Select(String.Format("system_name = '{0}' and id = {1} and ch = 2", EscapeFilterValue(SystemName), id));
                        if (ch2.Count() != 0)
                        {
                            AudioCh2.Initialization(ch2.ElementAt(0));
                        }
                    }
                }
                LayoutRoot.IsEnabled = true;
            }
        }

        /// <summary>
        /// Doubles single quotes so the name can sit inside the quoted filter literal, e.g. A'B
        /// becomes A''B; null passes through as null.
        /// </summary>
        private static String EscapeFilterValue(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

    }
}
