/*
 * A WPF user control for editing the function settings of one CO entry, chosen by system name and
 * id, against a shared ConfigDataSet. When the control loads, Initialization runs with ID: it
 * finds the matching CO and Func rows, wraps them in a COSettingsBindSource, makes that the
 * DataContext, and enables the layout only if a row is found. Text box handlers write station
 * numbers into that bind source on Enter or on lost focus, keep only dialing characters in the
 * transfer number, and strip spaces from the CO name as it is typed. InitLanguage replaces labels
 * and headers with entries from a language table keyed by message number. DB and SystemName must
 * be set before the control loads, because Initialization reads both.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Data;
using System.Data.Linq;
using Dictionary;
using N8000;

namespace ConfigurationSoft
{
    public partial class FunctionSettings3 : UserControl
    {
        /// <summary>
        /// Shared dataset whose CO and Func tables Initialization queries. It is dereferenced
        /// without a check, so it must be assigned before Loaded fires.
        /// </summary>
        private ConfigDataSet m_db;
        /// <summary>
        /// Value matched against the system_name column. Single quotes are doubled before it is
        /// placed in a filter string.
        /// </summary>
        private string m_systemName;
        private int m_id;
        /// <summary>
        /// Bind source behind the DataContext. It stays null until Initialization finds a CO row
        /// and is set back to null when no row matches.
        /// </summary>
        private COSettingsBindSource m_coBindSource;

        // コンストラクタ
        public FunctionSettings3()
        {
            InitializeComponent();
        }

        // プロパティ
        public ConfigDataSet DB
        {
            get { return m_db; }
            set { m_db = value; }
        }

        public String SystemName
        {
            get { return m_systemName; }
            set { m_systemName = value; }
        }

        public int ID
        {
            // The getter is private, so outside code can only assign the id; Loaded reads it to
            // pick the CO row.
            private get { return m_id; }
            set { m_id = value; }
        }

        // ロード時の処理
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF can raise Loaded more than once, for example when the control is re-added to the
            // visual tree. Each time, the bind source is rebuilt from the current DB contents.
            Initialization(ID);
        }

        /// <summary>
        /// One handler serves several text boxes and branches on the sender's upper-cased name.
        /// Only Enter does anything; the branches match those in TextBox_LostFocus.
        /// </summary>
        private void StaNo_KeyDown(object sender, KeyEventArgs e)
        {
            int ascii;
            string sText = "";
            TextBox tb = (TextBox)sender;

            if (e.Key == Key.Enter)
            {
                switch (tb.Name.ToUpper())
                {
                    case "CONAME":
                        N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                        // The box text is replaced with the value returned by
                        // CheckWideString_eisuu.
                        tb.Text = commonFunctions.CheckWideString_eisuu(tb.Text);
			break;
                    case "TBREPSTANO":
                        // Writes the typed representative station number straight into the bind
                        // source. This commits it on Enter, whatever the binding's own update
                        // timing.
                        m_coBindSource.RepSta = tb.Text;
                        break;
                    case "TBMEMBERSTA1":
                        m_coBindSource.MemberSta1 = tb.Text;
                        break;
                    case "TBMEMBERSTA2":
                        m_coBindSource.MemberSta2 = tb.Text;
                        break;
                    case "TBMEMBERSTA3":
                        m_coBindSource.MemberSta3 = tb.Text;
                        break;
                    case "XFERTELINPUT":
                        // Keeps only digits, '*' and '#', in order. For example "03-1234 #5"
                        // becomes "031234#5", because the hyphen and the space are dropped.
                        ascii = 0;
                        while (ascii < tb.Text.Length)
                        {
                            switch (tb.Text.Substring(ascii, 1))
                            {
                                case "0":
                                case "1":
                                case "2":
                                case "3":
                                case "4":
                                case "5":
                                case "6":
                                case "7":
                                case "8":
                                case "9":
                                case "*":
                                case "#":
                                    sText = sText + tb.Text.Substring(ascii, 1);
                                    break;
                                default:
                                    break;
                            }
                            ascii = ascii + 1;
                        }
                        // Writing the filtered text back replaces whatever was typed, including
                        // any characters entered before Enter.
                        tb.Text = sText;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the same per-name logic as StaNo_KeyDown whenever a box loses focus, so leaving a
        /// field commits or cleans its value even without Enter.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int ascii;
            string sText = "";
            TextBox tb = (TextBox)sender;
            switch (tb.Name.ToUpper())
            {
                case "CONAME":
                    N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                    tb.Text = commonFunctions.CheckWideString_eisuu(tb.Text);
                    break;
                case "TBREPSTANO":
                    m_coBindSource.RepSta = tb.Text;
                    break;
                case "TBMEMBERSTA1":
                    m_coBindSource.MemberSta1 = tb.Text;
                    break;
                case "TBMEMBERSTA2":
                    m_coBindSource.MemberSta2 = tb.Text;
                    break;
                case "TBMEMBERSTA3":
                    m_coBindSource.MemberSta3 = tb.Text;
                    break;
                case "XFERTELINPUT":
                    ascii = 0;
                    while (ascii < tb.Text.Length)
                    {
                        switch (tb.Text.Substring(ascii, 1))
                        {
                            case "0":
                            case "1":
                            case "2":
                            case "3":
                            case "4":
                            case "5":
                            case "6":
                            case "7":
                            case "8":
                            case "9":
                            case "*":
                            case "#":
                                sText = sText + tb.Text.Substring(ascii, 1);
                                break;
                            default:
                                break;
                        }
                        ascii = ascii + 1;
                    }
                    tb.Text = sText;
                    break;
            }
        }


        /// <summary>
        /// Removes only the first space it finds, then returns. Setting Text raises TextChanged
        /// again, so each further space is removed by a new call. For example "A B C" becomes "AB
        /// C", then "ABC".
        /// </summary>
        private void COName_TextChanged(object sender, TextChangedEventArgs e)
        {
            int ascii;
            TextBox tb = (TextBox)sender;
            ascii = 0;
            while (ascii < tb.Text.Length)
            {
                if (tb.Text.Substring(ascii, 1) == " ")
                {
                    // Handles a space in the last position by keeping only the text before it.
                    if (ascii == (tb.Text.Length - 1))
                    {
                        tb.Text = tb.Text.Substring(0, ascii);
                    }
                    else
                    {
                        tb.Text = tb.Text.Substring(0, ascii) + tb.Text.Substring(ascii + 1);
                    }
                    // Puts the caret where the removed space was, so typing continues at the same
                    // spot.
                    tb.Select(ascii, 0);
                    return;
                }
                ascii = ascii + 1;
            }
        }


        // InitLanguage関数
        public void InitLanguage(LanguageData lngData)
        {
            // With a null table, every label keeps its current text.
            if (lngData != null)
            {
                // Visits every key in the table; any key not listed below is ignored. Entries
                // assigned to Text are cast to string and must be strings, while Content and
                // Header accept any object.
                foreach (int i in lngData.LngList.GetKeyList())
                {
                    switch (i)
                    {
                        case 51131: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS_CHKWAITCALLTONE
                            chkCallTone.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51132: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS_DELAYTIME
                            tbDelayTime.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51302: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_GRPCOMMON
                            groupBox.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51303: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_LBLCO_NAME
                            tbCOName.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51304: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_GRPCONNECTTIME
                            grpConnectTime.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51305: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_LBLCOCONNECT_TIME
                            tbConnectTime.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51306: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_LBLCO_SCAN_CONNECT_TIME
                            tbCOScanConnectTime.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51307: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_GRPCALL
                            grpCall.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        // Keys 51308 and 51309 are recognised, but nothing is assigned for them.
                        case 51308: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_CHKDIRECTLINE_FUNCTION
                            break;
                        case 51309: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_CHKDIRECTIDCARD_FUNCTION
                            break;
                        case 51310: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_LBLCO_ACCESS_NO
                            tbCOAccessNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51311: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_LBLXFER_TEL_INPUT
                            tbTransferNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51312: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_GRPDIRECT
                            grpDirect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51313: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_CHKDIRECTID_ENABLE
                            DIDEnable.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51314: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_CHKDIRECTIL_ENABLE
                            DILEnable.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51315: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_LBLMAIN_SERVER_NO
                            tbRepSta.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51316: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_LBLSUB_SERVER_NO
                            tbMemSta.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51317: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_CHKCO_PASSWAD_ENABLE
                            COPasswdEnable.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51318: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_CHKPAGINGTIMEOUT
                            chkPagingTimeout.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                        case 51319: //APP_MSG_LANGUAGE_FUNCTIONSETTINGS3_LBLPAGINGTIMELIMIT
                            tbPagTimeLimit.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(i));
                            break;
                    }
                }
            }
        }

        // 初期化処理
        public void Initialization(int id)
        {
            //自分自身の有効・無効を設定
            this.LayoutRoot.IsEnabled = false;

            // A null SystemName is treated as empty. Doubling single quotes keeps the
            // DataTable.Select literal valid, so A'B becomes A''B.
            string systemName = (SystemName ?? "").Replace("'", "''");

            //対象となるCO
            DataRow[] drCO = DB.CO.Select("system_name = '" + systemName + "' and id = " + id);

            // When no CO row matches, the bind source is cleared and the layout stays disabled,
            // but the previous DataContext is left in place.
            if (drCO.Count() != 0)
            {
                // If there is no Func row for this system and id, drFunc stays null and is passed
                // to the bind source as null.
                DataRow drFunc = null;
                //CO機能データ
                DataRow[] drFuncs = DB.Func.Select("system_name = '" + systemName + "' and id = " + id);
                if (drFuncs.Count() != 0)
                {
                    // Only the first matching Func row is used; any others are ignored.
                    drFunc = drFuncs.ElementAt(0);
                }

                // Each matching CO row is looked up again by its pk and gets a new bind source. If
                // several rows match, the last one processed becomes the DataContext.
                foreach (DataRow dr in drCO)
                {
                    //CO機能データ取得
                    DataRow[] drCoUnitType = DB.CO.Select("pk = '" + dr["pk"].ToString().Replace("'", "''") + "'");
                    //データの取得先が有れば
                    if (drCoUnitType.Count() != 0)
                    {
                        //バインドソースにデータを格納する
                        m_coBindSource = new COSettingsBindSource(DB, drCoUnitType.ElementAt(0), drFunc);

                        //バインドソースを登録
                        this.DataContext = m_coBindSource;

                        //自分自身の有効・無効を設定
                        this.LayoutRoot.IsEnabled = true;
                    }
                }
            }
            else
            {
                //無効
                m_coBindSource = null;
            }
        }

    }
}
