/*
 * Configures and opens a modal property sheet that holds one TCP/IP settings page. Callers set
 * LimitKey and Mode, then call a ShowDialog overload. Every overload ends in ShowDialog(Window,
 * LanguageData). That overload sizes the sheet from the stored width and height, copies the key
 * list and mode onto a new page backed by a fresh settings collection, and applies the language
 * data. It then blocks until the sheet closes. Only the overload that takes a mode string changes
 * the stored width.
 */
using System;
using System.Collections.Generic;
using MELDARIA.WPFHelper;
using System.Windows;

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// IPConfigToolController
    /// </summary>
    public class IPSettingCtrl
    {
        #region 変数／定数

        private double m_width;
        private double m_height;
        /// <summary>
        /// These are the starting sheet sizes; m_width and m_height hold the size actually applied
        /// in ShowDialog, and the NX mode widens m_width.
        /// </summary>
        private double DefaultWidth = 574;
        private double DefaultHeight = 464;

        #endregion

        /// <summary>
        /// IPConfigToolController
        /// </summary>
        public IPSettingCtrl()
        {
            LimitKey = new List<string>();
            Mode = "MELDARIA";
            m_width = DefaultWidth;
            m_height = DefaultHeight;
        }

        #region プロパティ

        /// <summary>
        /// LimitKey
        /// </summary>
        public List<string> LimitKey
        {
            get;
            set;
        }

        /// <summary>
        /// Mode
        /// </summary>
        public string Mode
        {
            // Readable only inside this class, where ShowDialog copies it onto the page.
            private get;
            set;
        }

        #endregion

        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <param name="owner">owner</param>
        public void ShowDialog(Window owner)
        {
            // A null language data is passed on, so the sheet and page keep whatever texts they
            // have without a language list.
            Dictionary.LanguageData lngData = null;
            ShowDialog(owner, lngData);
        }

        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <param name="owner">owner</param>
        /// <param name="mode">mode</param>
        public void ShowDialog(Window owner, string mode)
        {
            Dictionary.LanguageData lngData = null;
            ShowDialog(owner, lngData, mode);
        }

        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <param name="owner">owner</param>
        public void ShowDialog(Window owner, Dictionary.LanguageData lngData)
        {
            try
            {
                PropertySheet ps = new PropertySheet();

                ps.Width = m_width;
                ps.Height = m_height;
                ps.InitLanguage(lngData);

                TCPIPSettingCollection tsc = new TCPIPSettingCollection();
                TCPIPSetting tip = new TCPIPSetting(tsc);
                // Clearing first means the page starts with exactly the keys in LimitKey, in the
                // same order.
                tip.LimitKey.Clear();
                foreach (string key in LimitKey)
                {
                    tip.LimitKey.Add(key);
                }
                tip.Mode = Mode;
                tip.InitLanguage(lngData);
                ps.Add(tip);
                // An owner is assigned only when the sheet has none yet, which ties the modal
                // sheet to the caller's window.
                if (ps.Owner == null)
                {
                    ps.Owner = owner;
                }
                ps.ShowDialog();
            }
            catch ( Exception ex )
            {
                // Failures are logged and then rethrown so the caller still sees them.
                LoggingHelper.ErrorLog( ex );
                throw ex;
            }
        }


        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <param name="owner">owner</param>
        /// <param name="lngData">lngData</param>
        public void ShowDialog(Window owner, Dictionary.LanguageData lngData, string mode)
        {
            // Matching ignores case, so "nx" also widens the sheet to 574 + 150 = 724; any other
            // string resets Mode to the default value and leaves the width unchanged.
            switch (mode.ToUpper())
            {
            case "NX":
                m_width = DefaultWidth + 150;
                Mode = "NX";
                break;
            default:
                Mode = "MELDARIA";
                break;
            }

            ShowDialog(owner, lngData);

        }
    }
}
