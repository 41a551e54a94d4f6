/*
 * Builds an editable grid of paging settings for one system: each row is a paging number, each
 * column is one output of one piece of equipment (a line, a PA output or a contact), and each cell
 * is a bool kept in m_data and mirrored to a field of an EquipmentPagSetting row in the DataSet.
 * Initialization must run after DB and SystemName are set. It lays out the columns in m_dataRef,
 * loads m_data from the DataSet and calls InitItems, which adds one name TextBox and one collapsed
 * Expander per row. Buttons for a row are created only when its Expander first opens, and each
 * click flips the cell and writes it back through SetPagingSettingValue. Row and column indexes
 * travel in the controls' Name strings and are parsed back in the handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ConfigurationSoft
{
    /// <summary>
    /// PagingPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class PagingPanel : UserControl
    {
        #region enumerated

        /// <summary>
        /// PA側の定義を行います
        /// </summary>
        private class IDAndType
        {
            /// <summary>
            /// PA出力側を示す
            /// </summary>
            public enum PASelection
            {
                /// <summary>
                /// The number of PA columns an equipment adds is 0 for NONE, 1 for PA1 or PA2 and 2
                /// for BOTH, as summed at the end of Initialization.
                /// </summary>
                NONE = 0,
                PA1,
                PA2,
                BOTH
            }
            /// <summary>
            /// Layout with no lines, no PA and no contacts, so its block is zero columns wide.
            /// </summary>
            public IDAndType(short id, string type)
            {
                ID = id;
                Type = type;
                LineSize = 0;
                PASelect = PASelection.NONE;
                ContactSize = 0;
            }
            /// <summary>
            /// Describes the consecutive block of columns one equipment takes: LineSize line
            /// columns, then its PA columns, then ContactSize contact columns; Initialization
            /// relies on this order matching the order its EquipmentInfo entries were added to
            /// m_dataRef.
            /// </summary>
            public IDAndType(short id, string type, short sizeOfLine, PASelection selectPA, short sizeOfContact)
            {
                ID = id;
                Type = type;
                LineSize = sizeOfLine;
                PASelect = selectPA;
                ContactSize = sizeOfContact;
            }

            /// <summary>
            /// Equipment id, used to find this equipment's EquipmentPagSetting rows.
            /// </summary>
            public short ID { get; set; }
            /// <summary>
            /// Equipment type string taken from the ex_type column.
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// Number of columns read from fields line1 to lineN.
            /// </summary>
            public short LineSize { get; set; }
            /// <summary>
            /// Which of the fields pa1 and pa2 follow the line columns.
            /// </summary>
            public PASelection PASelect { get; set; }
            /// <summary>
            /// Number of columns read from fields contact1 to contactN after the PA columns.
            /// </summary>
            public short ContactSize { get; set; }
        }

        /// <summary>
        /// 機器管理番号を流用して、装置からの距離の値を格納する。
        /// 回線情報、PAの有無をまとめて返す
        /// </summary>
        private class EquipmentInfo
        {
            /// <summary>
            /// One column of the grid; LineNo encodes the EquipmentPagSetting field it maps to: 1
            /// to 100 is lineN, 101 to 110 is pa(LineNo-100), above 110 is contact(LineNo-110), so
            /// 102 means pa2 and 113 means contact3.
            /// </summary>
            public EquipmentInfo(short id, short eqNo, string name, short lineNo)
            {
                ID = id;
                EquipmentNo = eqNo;
                Name = name;
                LineNo = lineNo;
            }

            /// <summary>
            /// 機器ID
            /// </summary>
            public short ID { get; set; }
            /// <summary>
            /// 回線No相当の情報を格納
            /// </summary>
            public short LineNo { get; set; }
            /// <summary>
            /// 機器管理番号
            /// </summary>
            public short EquipmentNo { get; set; }
            /// <summary>
            /// 機器名
            /// </summary>
            public string Name { get; set; }
        }
        #endregion

        #region internal values

        /// <summary>
        /// グループを格納するための変数
        /// </summary>
        private ObservableCollection<StackPanel> m_stackpanel;

        /// <summary>
        /// ボタンを格納するための変数
        /// </summary>
        private Button[,] m_button;

        /// <summary>
        /// 配置されたボタンのデータを格納する場所
        /// </summary>
        bool[,] m_data;

        /// <summary>
        /// 追加・削除により、変化の可能性がある行・列のヘッダーを示すテキストをサーチするための情報格納
        /// </summary>
        private SortedList<int, EquipmentInfo> m_dataRef;

        /// <summary>
        /// Expanderリスト用の名前ヘッダー
        /// </summary>
        private readonly string m_expanderNameHeader = "Expander_";

        /// <summary>
        /// ボタン用の名前ヘッダー
        /// </summary>
        private readonly string m_buttonNameHeader = "Button_";

        /// <summary>
        /// テキスト用の名前ヘッダー
        /// </summary>
        private readonly string m_textNameHeader = "Text_";
        #endregion

        #region publicmethods
        /// <summary>
        /// PagingPanelを扱うコントロールを用意する
        /// </summary>
        public PagingPanel()
        {
            InitializeComponent();
            // One StackPanel per paging row, rebuilt by InitItems and copied into panel by
            // Initialization.
            m_stackpanel = new ObservableCollection<StackPanel>();
            // Maps column index to its EquipmentInfo; keys are added as 0, 1, 2 and so on, so
            // ElementAt(x) is the entry for column x.
            m_dataRef = new SortedList<int, EquipmentInfo>();
        }
        /// <summary>
        /// DBへの参照
        /// </summary>
        public ConfigDataSet DB { get; set; }
        /// <summary>
        /// システムの名前
        /// </summary>
        public string SystemName { get; set; }
        #endregion

        #region inner variables
        /// <summary>
        /// 内線の管理番号の桁数
        /// </summary>
        byte StaNoDigits { get; set; }

        #endregion

        #region eventFunctions
        /// <summary>
        /// 機器名ギャラリーを展開した際の動作。ボタンを生成する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // Only Expanders made by InitItems are wired to this handler, so the sender's Content
            // is the StackPanel given to it there.
            var pag = (Expander)sender;
            var content = (StackPanel)pag.Content;
            // Buttons are built on the first expand only; later expands find the children present
            // and keep them, so colors stay as the clicks left them.
            if (content.Children.Count > 0) return;
            int y;
            // The row index is the three-digit suffix of the Expander name, e.g. Expander_004
            // gives row 4, which is paging number 5.
            if (int.TryParse(pag.Name.Substring(m_expanderNameHeader.Length), out y))
            {

                //背景色を定義する
                var brush_a = new SolidColorBrush(System.Windows.Media.Colors.Orange);
                // Brush with the default Color, which is fully transparent, used for cells that
                // are off.
                var brush_b = new SolidColorBrush();
                // Builds a format string of StaNoDigits zeros, e.g. "000" for 3 digits, so station
                // number 7 is shown as 007.
                string strstano = "";
                for (int i = 0; i < StaNoDigits; i++)
                {
                    strstano += "0";
                }
                // One button per column, so every row gets as many buttons as m_dataRef has
                // entries.
                for (int x = 0; x < m_data.GetLength(1); x++)
                {
                    // The header starts with the paging number, so all buttons of a row share the
                    // same "[n] " prefix.
                    string strHeader = "[" + (y + 1) + "] ";
                    // ElementAt walks the sorted list by position; because keys equal column
                    // indexes this is column x's entry.
                    var d = m_dataRef.ElementAt(x);
                    var ext = d.Value;
                    strHeader += ext.EquipmentNo + ":" + ext.Name + "\n";
                    // Same LineNo decoding as GetPagingSettingValue: up to 100 is a line, 101 to
                    // 110 a PA output, above that a contact.
                    if (ext.LineNo <= 100)
                    {
                        strHeader += " LINE" + ext.LineNo + ":";
                        // Station name and zero-padded number are added only when a Station row
                        // exists for this id and line and its sta_no is positive; otherwise the
                        // header ends at "LINEn:".
                        var stadata = DB.Station.Select("system_name = '" + SystemName + "' and id = " + ext.ID + " and line_no =" + ext.LineNo);

                        if (stadata.Count() != 0)
                        {
                            var staNumber = (int)stadata.ElementAt(0)["sta_no"];
                            if (staNumber > 0)
                            {
                                strHeader += " " + stadata.ElementAt(0)["sta_name"] + " (" + staNumber.ToString(strstano) + ")";
                            }
                        }
                    }
                    else if (ext.LineNo <= 110)
                    {
                        // LineNo 101 and 102 show as PA1 and PA2.
                        strHeader += " PA" + (ext.LineNo - 100) + ":";
                    }
                    else
                    {
                        // Contacts are numbered from 1, e.g. LineNo 113 shows as CH3.
                        strHeader += " CH" + (ext.LineNo - 110) + ":";
                    }

                    //ボタン群を引き出して、画面に配置させる
                    m_button[y, x] = new Button();
                    m_button[y, x].HorizontalContentAlignment = HorizontalAlignment.Left;
                    m_button[y, x].Click += new System.Windows.RoutedEventHandler(Button_Click);
                    // The name holds row and column as three digits each, e.g. Button_004_017;
                    // Button_Click parses them back in this order, so both places must agree and
                    // neither index can exceed 999.
                    m_button[y, x].Name = m_buttonNameHeader + y.ToString("000") + "_" + x.ToString("000");
                    m_button[y, x].Content = strHeader;
                    // The initial color reflects the cell loaded from the DataSet.
                    if (m_data[y, x])
                    {
                        //内部データが1だったら、色を付ける
                        m_button[y, x].Background = brush_a;
                    }
                    else
                    {
                        //そうでない場合は、通常表示
                        m_button[y, x].Background = brush_b;
                    }
                    content.Children.Add(m_button[y, x]);
                }
            }
        }
        /// <summary>
        /// ボタンを押したら、内部データを切り替えて、色を変えて表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var pag = (Button)sender;
            string strName = pag.Name;
            short x, y;
            // The three digits after the header are the row and the digits after the underscore
            // are the column; though named x and y here, they index m_data[row, column], matching
            // how Expander_Expanded built the name.
            if (short.TryParse(pag.Name.Substring(m_buttonNameHeader.Length, 3), out x))
                if (short.TryParse(pag.Name.Substring(m_buttonNameHeader.Length + 4), out y))
                {
                    // The cell is flipped in m_data first because SetPagingSettingValue copies the
                    // value from m_data into the DataSet.
                    bool val = m_data[x, y];
                    //値を切り替える
                    m_data[x, y] = !val;

                    // If no EquipmentPagSetting row exists for this equipment and paging number,
                    // the DataSet is unchanged while m_data and the button color still change.
                    SetPagingSettingValue(x, y);

                    //バックグラウンド処理
                    SolidColorBrush brush;
                    // Orange marks an on cell, the transparent brush an off cell, as in
                    // Expander_Expanded.
                    if (m_data[x, y])
                    {
                        brush = new SolidColorBrush(System.Windows.Media.Colors.Orange);
                    }
                    else
                    {
                        brush = new SolidColorBrush();
                    }
                    pag.Background = brush;
                }
        }

        /// <summary>
        /// テキストボックス上で、文字列制約の確認。
        /// </summary>
        /// <remarks>
        /// 8文字で制約する上限文字列を切り出し、ポストを制約下に誘導して、規定の文字列長になるまで
        /// 文字列確認を行う。
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newtextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Handles the name box of one row; the row index is the three-digit suffix of its
            // Text_ name.
            var txt = (TextBox)sender;
            string name = txt.Name;
            short idx;
            if (short.TryParse(txt.Name.Substring(m_textNameHeader.Length, 3), out idx))
            {
                N8000.CommonFunctions cm = new N8000.CommonFunctions();
                // Paging rows start at pag_no 1, so row index 0 matches pag_no 1.
                var pagdata = DB.Paging.Select("system_name = '" + SystemName + "' and pag_no = " + (idx + 1));
                // Nothing happens when there is no Paging row or the text already equals the
                // stored name.
                if (pagdata.Count() > 0 && pagdata.ElementAt(0)["pag_name"].ToString() != txt.Text)
                {
                    // Each correction below rewrites the box and returns without saving; the
                    // corrected text is saved on the next LostFocus or Enter, once it passes all
                    // three checks unchanged.
                    var arr = cm.CheckWideString(txt.Text);
                    // A checked string longer than 8 characters is cut to its first 8, the same
                    // limit as the TextBox MaxLength.
                    if (arr.Length > 8)
                    {
                        txt.Text = arr.Substring(0, 8);
                        return;
                    }
                    else if (arr.Length == 0)
                    {
                        // An empty result restores the stored name, so a name can't be cleared.
                        txt.Text = pagdata.ElementAt(0)["pag_name"].ToString();
                        return;
                    }
                    else if (arr != txt.Text)
                    {
                        // When CheckWideString returns a different string, that version is shown
                        // so the user sees what will be saved.
                        txt.Text = arr;
                        return;
                    }
                    // Only text that CheckWideString returns unchanged, non-empty and at most 8
                    // long is written to the Paging row.
                    pagdata.ElementAt(0)["pag_name"] = txt.Text;
                }
            }
        }
        /// <summary>
        /// テキストボックス上でEnter押下された場合、上記、フォーカスが外された場合と同じ処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newtextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same checks and save as newtextBox_LostFocus so a name can be
            // committed without leaving the box; a change to one handler must be made in both.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                var txt = (TextBox)sender;
                string name = txt.Name;
                short idx;
                if (short.TryParse(txt.Name.Substring(m_textNameHeader.Length, 3), out idx))
                {
                    N8000.CommonFunctions cm = new N8000.CommonFunctions();
                    var pagdata = DB.Paging.Select("system_name = '" + SystemName + "' and pag_no = " + (idx + 1));
                    if (pagdata.Count() > 0 && pagdata.ElementAt(0)["pag_name"].ToString() != txt.Text)
                    {
                        var arr = cm.CheckWideString(txt.Text);
                        if (arr.Length > 8)
                        {
                            txt.Text = arr.Substring(0, 8);
                            return;
                        }
                        else if (arr.Length == 0)
                        {
                            txt.Text = pagdata.ElementAt(0)["pag_name"].ToString();
                            return;
                        }
                        else if (arr != txt.Text)
                        {
                            txt.Text = arr;
                            return;
                        }
                        pagdata.ElementAt(0)["pag_name"] = txt.Text;
                    }

                }

            }
        }
        #endregion

        #region privatemethods

        /// <summary>
        /// DataSetへの参照を渡した後に、コントロールの内容を指定して、操作が行えるように定義する
        /// </summary>
        public void Initialization()
        {
            //SystemNameは上書きしない。
            panel.Children.Clear();
            // Everything below depends on the SystemInfo row; with none, panel stays empty and
            // m_data, m_button and m_dataRef keep their earlier contents.
            var SysData = DB.SystemInfo.Select("system_name = '" + SystemName + "'");
            if (SysData.Count() != 0)
            {
                // Becomes the row count of m_data, one row per paging number from 1 to StaNo.
                int StaNo;         //配置できる機器の数（装置の列数となる）
                int counter;
                // counter2 counts columns added to m_dataRef and later becomes the column count of
                // m_data.
                int counter2 = 0;
                // Holds one IDAndType per equipment that adds columns, in the same order as its
                // columns, for the loading pass below.
                Queue line = new Queue();
                m_dataRef.Clear();
                // Kept for the zero-padded station numbers in button headers.
                StaNoDigits = (byte)SysData.ElementAt(0)["sta_no_digits"];
                byte DigitsOfPaging = (byte)SysData.ElementAt(0)["pag_no_digits"];
                // Paging digits set the row count: 1 digit gives 9 rows, 2 digits give 99, any
                // other value gives 192.
                if (DigitsOfPaging == 1)
                {
                    StaNo = 9;
                }
                else if (DigitsOfPaging == 2)
                {
                    StaNo = 99;
                }
                else
                {
                    StaNo = 192;
                }

                //EquipmentInfoクラスで各機器IDの配置順を把握する。
                var EquData = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");

                // Rows come sorted by ex_id, so column blocks follow equipment management number
                // order.
                if (EquData.Count() != 0)
                {
                    counter = 0;
                    foreach (var row in EquData)
                    {
                        //いくつか確認・除外作業行う。
                        string type = row["ex_type"].ToString();
                        // A case that adds columns to m_dataRef also queues a matching IDAndType;
                        // the first four types add neither and take no columns.
                        switch (type)
                        {
                            //制御系、入力系、一部出力系は表示する必要がない。
                            case "N-8000CO":
                                break;
                            case "N-8000AL":
                                break;
                            case "N-8000DI":
                                break;
                            case "SX-200IP":
                                break;
                            //内蔵回線を利用して表示物を作る
                            case "N-8000EX":
                                {
                                    // 16 line columns then PA1 and PA2, 18 columns in all,
                                    // matching LineSize 16 with BOTH.
                                    var n8k = new IDAndType((short)row["id"], row["ex_type"].ToString(), 16, IDAndType.PASelection.BOTH, 0);
                                    line.Enqueue(n8k);
                                    //ここについては、回線を手動設定に変える。
                                    counter = 0;
                                    while (counter < 18)
                                    {
                                        EquipmentInfo ext;
                                        if (counter < 16)
                                        {
                                            ext = new EquipmentInfo((short)row["id"], (short)row["ex_id"], row["ex_name"].ToString(), (short)(counter + 1));
                                        }
                                        else
                                        {
                                            //残りはPA1・PA2として扱う
                                            ext = new EquipmentInfo((short)row["id"], (short)row["ex_id"], row["ex_name"].ToString(), (short)(counter + 85));
                                        }
                                        // SortedList.Add throws on a duplicate key, so counter2
                                        // must only grow.
                                        m_dataRef.Add(counter2, ext);
                                        counter2++;
                                        counter++;
                                    }
                                    counter = 0;
                                    break;
                                }

                            case "N-8010EX":
                            case "N-8000RS":
                            case "N-8010RS":
                            case "N-8400RS":
                                {
                                    // These types take 16 line columns with no PA and no contacts.
                                    var n8k = new IDAndType((short)row["id"], row["ex_type"].ToString(), 16, IDAndType.PASelection.NONE, 0);
                                    line.Enqueue(n8k);
                                    //ここについては、回線を手動設定に変える。
                                    counter = 0;
                                    while (counter < 16)
                                    {
                                        var ext = new EquipmentInfo((short)row["id"], (short)row["ex_id"], row["ex_name"].ToString(), (short)(counter + 1));
                                        m_dataRef.Add(counter2, ext);
                                        counter2++;
                                        counter++;
                                    }
                                    counter = 0;
                                    break;
                                }
                            //補助機能の追加
                            case "N-8000AF":
                                {
                                    // An AF adds columns only if it has an AF row in AUX_INPUT_PAG
                                    // mode; with no AF row, continue moves straight to the next
                                    // equipment row.
                                    var afdata = DB.AF.Select("system_name = '" + SystemName + "' and id = " + row["id"].ToString());
                                    if (afdata.Count() == 0)
                                    {
                                        continue;
                                    }
                                    var af = afdata.ElementAt(0);
                                    if (af["af_mode"].ToString() == "AUX_INPUT_PAG")
                                    {
                                        // One PA1 column (LineNo 101) then 8 contacts (LineNo 111
                                        // to 118), 9 columns in all, matching the queued layout of
                                        // 0 lines, PA1 and 8 contacts.
                                        var ext = new EquipmentInfo((short)row["id"], (short)row["ex_id"], row["ex_name"].ToString(), (short)(101));
                                        m_dataRef.Add(counter2, ext);
                                        counter2++;
                                        var n8k = new IDAndType((short)row["id"], row["ex_type"].ToString(), 0, IDAndType.PASelection.PA1, 8);
                                        line.Enqueue(n8k);
                                        //ここについては、回線を手動設定に変える。
                                        counter = 0;
                                        while (counter < 8)
                                        {
                                            var extinfo = new EquipmentInfo((short)row["id"], (short)row["ex_id"], row["ex_name"].ToString(), (short)(counter + 111));
                                            m_dataRef.Add(counter2, extinfo);
                                            counter2++;
                                            counter++;
                                        }
                                        counter = 0;
                                    }
                                    break;
                                }
                            //MIのうち、回線に対してPA出力可能な物を識別する
                            case "N-8000MI":
                                {
                                    // Each AudioMI channel in PA_PAG mode adds a PA column with
                                    // LineNo 100 + ch; channels are read in ch order.
                                    var PA_Selection = IDAndType.PASelection.NONE;
                                    var itms = DB.AudioMI.Select("system_name = '" + SystemName + "' and id = " + row["id"].ToString(), "ch");
                                    if (itms.Count() != 0)
                                    {
                                        for (int i = 0; i < itms.Count(); i++)
                                        {
                                            var itm = itms[i];
                                            if (itm["audio_out_mode"].ToString() == "PA_PAG")
                                            {
                                                byte ch = (byte)itm["ch"];
                                                var extinfo = new EquipmentInfo((short)row["id"], (short)row["ex_id"], row["ex_name"].ToString(), (short)(ch + 100));
                                                m_dataRef.Add(counter2, extinfo);
                                                // Channel 1 gives PA1; any other channel gives PA2
                                                // if none was seen yet, else BOTH. With channels 1
                                                // and 2 both in PA_PAG mode this yields PA1 then
                                                // BOTH, two columns read from pa1 and pa2.
                                                if (ch == 1)
                                                {
                                                    PA_Selection = IDAndType.PASelection.PA1;
                                                }
                                                else if (PA_Selection == IDAndType.PASelection.NONE)
                                                {
                                                    PA_Selection = IDAndType.PASelection.PA2;
                                                }
                                                else
                                                {
                                                    PA_Selection = IDAndType.PASelection.BOTH;
                                                }
                                                counter2++;
                                            }
                                        }

                                    }
                                    // Only an MI with at least one PA column gets 16 contact
                                    // columns (LineNo 111 to 126) and a queued layout; otherwise
                                    // it adds nothing.
                                    if (PA_Selection != IDAndType.PASelection.NONE)
                                    {
                                        var n8k = new IDAndType((short)row["id"], row["ex_type"].ToString(), 0, PA_Selection, 16);
                                        line.Enqueue(n8k);

                                        //ここについては、回線を手動設定に変える。
                                        counter = 0;
                                        while (counter < 16)
                                        {
                                            var ext = new EquipmentInfo((short)row["id"], (short)row["ex_id"], row["ex_name"].ToString(), (short)(counter + 111));
                                            m_dataRef.Add(counter2, ext);
                                            counter2++;
                                            counter++;
                                        }
                                    }
                                    break;
                                }
                            default:
                                {
                                    // ここでは、標準に回線を制限する

                                    var n8k = new IDAndType((short)row["id"], row["ex_type"].ToString(), 1, IDAndType.PASelection.NONE, 0);
                                    // Any other type gets a single line column read from line1.
                                    line.Enqueue(n8k);

                                    //コントロール全体に、まとめて値を投入する
                                    counter = 0;
                                    while (counter < 1)
                                    {
                                        var ext = new EquipmentInfo((short)row["id"], (short)row["ex_id"], row["ex_name"].ToString(), (short)(counter + 1));
                                        m_dataRef.Add(counter2, ext);
                                        counter2++;
                                        counter++;
                                    }
                                    counter = 0;
                                    break;
                                }
                        }
                    }

                }
                // Rows are paging numbers and columns are the counter2 entries of m_dataRef; cells
                // start false, so a cell without a setting row stays off.
                m_data = new bool[StaNo, counter2];
                counter2 = 0;
                counter = 0;
                // Second pass: counter is the first column of the current block, and each
                // IDAndType fills its block in lines, PA, contacts order.
                while (line.Count > 0)
                {
                    IDAndType n8k = (IDAndType)line.Dequeue();
                    if (n8k.Type == "N-8000DI" || n8k.Type == "N-8000CO" || n8k.Type == "N-8000AL")
                    {
                        //扱わない機器については省く
                        continue;
                    }
                    else
                    {
                        // counter2 keeps the block start so that each setting row refills the same
                        // columns from the start.
                        counter2 = counter;
                        // One EquipmentPagSetting row per paging number, read in pag_no order.
                        var PagDatas = DB.EquipmentPagSetting.Select("system_name = '" + SystemName + "' and id = " + n8k.ID.ToString(), "pag_no");
                        //通話先PC毎に読み込みを開始
                        foreach (var pd in PagDatas)
                        {
                            // Since rows are sorted, the first pag_no above the row count ends the
                            // loop, e.g. with 9 rows a pag_no of 10 stops it.
                            if (StaNo < (short)pd["pag_no"])
                            {
                                //規定数超えた場合、ループを抜ける
                                break;
                            }
                            counter = counter2;
                            //回線数を基準に、到達させる。
                            for (short i = 0; i < n8k.LineSize; i++)
                            {
                                string name = "line" + (i + 1);
                                // The row index is pag_no - 1, and the value comes from field
                                // line(i+1).
                                m_data[((short)pd["pag_no"]) - 1, counter] = (bool)pd[name];
                                counter++;
                            }
                            // PA values come from fields pa1 and pa2, in the same order the PA
                            // columns were added.
                            switch (n8k.PASelect)
                            {
                                //PA出力したい機器が指定された場合は、当該値を基に移管を行う
                                case IDAndType.PASelection.PA1:
                                    {
                                        m_data[((short)pd["pag_no"]) - 1, counter] = (bool)pd["pa1"];
                                        counter++;
                                        break;
                                    }
                                case IDAndType.PASelection.PA2:
                                    {
                                        m_data[((short)pd["pag_no"]) - 1, counter] = (bool)pd["pa2"];
                                        counter++;
                                        break;
                                    }
                                case IDAndType.PASelection.BOTH:
                                    {
                                        m_data[((short)pd["pag_no"]) - 1, counter] = (bool)pd["pa1"];
                                        counter++;
                                        m_data[((short)pd["pag_no"]) - 1, counter] = (bool)pd["pa2"];
                                        counter++;
                                        break;
                                    }
                            }
                            //回線数を基準に、到達させる。
                            for (short i = 0; i < n8k.ContactSize; i++)
                            {
                                // Contact values come from fields contact1 onward, after the PA
                                // columns.
                                string name = "contact" + (i + 1);
                                m_data[((short)pd["pag_no"]) - 1, counter] = (bool)pd[name];
                                counter++;
                            }

                        }
                        // Moves to the next block by the full width even when no setting rows
                        // exist, so later blocks stay aligned with m_dataRef; e.g. an N-8000EX
                        // block at column 0 is 16 + 2 + 0 = 18 wide, so the next starts at 18, and
                        // an AF block is 0 + 1 + 8 = 9 wide.
                        counter = counter2 + n8k.LineSize + (n8k.PASelect == IDAndType.PASelection.BOTH ? 2 : (n8k.PASelect == IDAndType.PASelection.NONE ? 0 : 1)) + n8k.ContactSize;
                    }

                }
                // Builds the row panels only; buttons are created later when each row is expanded.
                InitItems(m_data);
                foreach (StackPanel stack in m_stackpanel)
                {
                    // Adds the rows to the panel in row order.
                    panel.Children.Add(stack);
                }
            }
        }


        /// <summary>
        /// 実際にコントロールの追加・削除を行う
        /// </summary>
        /// <param name="data"></param>
        private void InitItems(bool[,] data)
        {
            // Drops the previous rows so a repeated Initialization doesn't duplicate them;
            // m_button is then resized to match data, with every slot null until its row is
            // expanded.
            m_stackpanel.Clear();

            //ボタンの一括生成を行っていたが、一つずつ生成する。
            m_button = new Button[data.GetLength(0), data.GetLength(1)];

            //背景色を定義する
            var brush_a = new SolidColorBrush(System.Windows.Media.Colors.Orange);
            var brush_b = new SolidColorBrush();

            //ストップウォッチを生成して、処理時間を調べる
            Stopwatch sw = new Stopwatch();

            // One row per paging number, each a StackPanel holding a name TextBox followed by an
            // Expander.
            for (int i = 0; i < data.GetLength(0); i++)
            {
                sw.Reset();
                sw.Start();

                //コントロールの生成
                Expander pag = new Expander();
                StackPanel stackpanel = new StackPanel();
                StackPanel content = new StackPanel();
                TextBox textBox = new TextBox();

                //とりあえず、テキストをコントロールに登録しておく。
                var pagdata = DB.Paging.Select("system_name = '" + SystemName + "' and pag_no = " + (i + 1));
                // A missing Paging row leaves the box empty, and the name handlers do nothing for
                // it since they need that row.
                if (pagdata.Count() != 0)
                {
                    textBox.Text = pagdata.ElementAt(0)["pag_name"].ToString();
                }
                else
                {
                    textBox.Text = "";
                }

                textBox.VerticalAlignment = VerticalAlignment.Center;
                textBox.MinWidth = 100;
                textBox.MaxLength = 8;
                // Text_ plus three digits, e.g. Text_004 for row 4 (paging number 5); the name
                // handlers parse this back.
                textBox.Name = m_textNameHeader + i.ToString("000");
                textBox.KeyDown += new KeyEventHandler(newtextBox_KeyDown);
                textBox.LostFocus += new RoutedEventHandler(newtextBox_LostFocus);
                stackpanel.Children.Add(textBox);

                //コントロールに名前を与える
                pag.ExpandDirection = System.Windows.Controls.ExpandDirection.Down;
                pag.Header = "No. " + (i + 1);
                // Expander_ plus three digits; Expander_Expanded parses the row from it.
                pag.Name = m_expanderNameHeader + i.ToString("000");
                pag.Expanded += new System.Windows.RoutedEventHandler(Expander_Expanded);

                //gridにいろいろ生成させる
                pag.Content = content;
                // The Expander's content is an empty StackPanel that Expander_Expanded fills on
                // first expand.
                stackpanel.Children.Add(pag);
                m_stackpanel.Add(stackpanel);

                //処理終了
                sw.Stop();
            }
        }
        /// <summary>
        /// 使用しているデータベースからそのデータを取得します
        /// </summary>
        /// <param name="dim1">ページＮｏ</param>
        /// <param name="dim2">回線等情報</param>
        /// <returns></returns>
        private bool GetPagingSettingValue(short dim1, short dim2)
        {
            // Reads one cell straight from the DataSet rather than from m_data; out-of-range
            // indexes or a missing setting row return false.
            if (dim1 < m_data.GetLength(0) && dim2 < m_data.GetLength(1))
            {
                // The column picks the EquipmentInfo, which gives both the equipment id for the
                // row lookup and the field name.
                var itm = m_dataRef.ElementAt(dim2);
                var eqInfo = itm.Value;
                var PagDatas = DB.EquipmentPagSetting.Select("system_name = '" + SystemName + "' and id = " + eqInfo.ID + " and pag_no = " + (dim1 + 1));
                if (PagDatas.Count() != 0)
                {
                    string name;
                    //回線等情報より、EquipmentPagSettingのどの情報を取得するかを検討する
                    if (eqInfo.LineNo <= 100)
                    {
                        // LineNo 5 reads line5, 101 reads pa1, 112 reads contact2.
                        name = "line" + eqInfo.LineNo;
                    }
                    else if (eqInfo.LineNo <= 110)
                    {
                        name = "pa" + (eqInfo.LineNo - 100);
                    }
                    else
                    {
                        name = "contact" + (eqInfo.LineNo - 110);
                    }
                    // The field is cast straight to bool.
                    return (bool)PagDatas.ElementAt(0)[name];
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// 使用しているデータベースにそのデータを更新します
        /// </summary>
        /// <param name="dim1">ページＮｏ</param>
        /// <param name="dim2">回線等情報</param>
        private void SetPagingSettingValue(short dim1, short dim2)
        {
            // Copies m_data[dim1, dim2] into the matching EquipmentPagSetting field; out-of-range
            // indexes or a missing row change nothing.
            if (dim1 < m_data.GetLength(0) && dim2 < m_data.GetLength(1))
            {
                var itm = m_dataRef.ElementAt(dim2);
                var eqInfo = itm.Value;
                // pag_no is dim1 + 1 because rows start at pag_no 1; all columns of one equipment
                // share this row and differ only in field name.
                var PagDatas = DB.EquipmentPagSetting.Select("system_name = '" + SystemName + "' and id = " + eqInfo.ID + " and pag_no = " + (dim1 + 1));
                if (PagDatas.Count() != 0)
                {
                    string name;
                    //回線等情報より、EquipmentPagSettingのどの情報を取得するかを検討する
                    if (eqInfo.LineNo <= 100)
                    {
                        // Same decoding as GetPagingSettingValue, e.g. LineNo 102 writes pa2.
                        name = "line" + eqInfo.LineNo;
                    }
                    else if (eqInfo.LineNo <= 110)
                    {
                        name = "pa" + (eqInfo.LineNo - 100);
                    }
                    else
                    {
                        name = "contact" + (eqInfo.LineNo - 110);
                    }
                    // Assigning the DataRow field changes the in-memory DataSet row.
                    PagDatas.ElementAt(0)[name] = m_data[dim1, dim2];
                }
            }
        }
        #endregion
    }
}
