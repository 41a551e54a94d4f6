/*
 * Turns one system's configuration in a ConfigDataSet into a printable WPF FlowDocument of
 * headings, lists and shaded tables. A caller sets DB and SystemName, and can call InitLanguage to
 * replace the English labels, before calling GetFlowDocumentData, which adds a system-settings
 * section and then a paging section. Both sections query DB tables filtered by SystemName and read
 * equipment sorted by ex_id, so that order sets the rows and columns of every table. The paging
 * section first expands each equipment into per-line slots held in a queue and a sorted list. It
 * then fills a matrix of paging numbers by slots and prints it five paging numbers per table.
 * Every cell and heading passes through GetTableRow and GetTextParagraph, so style and shading
 * stay uniform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace ConfigurationSoft
{
    /// <summary>
    /// 印刷イメージの生成
    /// </summary>
    internal class PrintImage
    {
        /// <summary>
        /// イス情報
        /// </summary>
        private class EquipmentInfo
        {
            /// <summary>
            /// イスの情報を格納する構造体
            /// </summary>
            /// <param name="id">装置に割り当てられたID</param>
            /// <param name="eqNo">イスの編集No</param>
            /// <param name="name">イスの名前</param>
            /// <param name="lineNo">行番号(LINE(1-24): 100, PA(1-2)，CH(1-8)</param>
            public EquipmentInfo(short id, short eqNo, string name, short lineNo)
            {
                // Only stores the values. LineNo also encodes the kind of slot: GetPagingSettings
                // treats values up to 100 as a station line, 101 to 110 as a PA output and
                // anything above 110 as a channel, and prints them as LINE, PA or CH.
                ID = id;
                EquipmentNo = eqNo;
                Name = name;
                LineNo = lineNo;
            }

            /// <summary>
            /// 装置に割り当てられたID
            /// </summary>
            public short ID { get; set; }
            /// <summary>
            /// 行番号(LINE(1-24): 100, PA(1-2)，CH(1-8)
            /// </summary>
            public short LineNo { get; set; }
            /// <summary>
            /// 編集No
            /// </summary>
            public short EquipmentNo { get; set; }
            /// <summary>
            /// 名前
            /// </summary>
            public string Name { get; set; }
        }
        /// <summary>
        /// IDとタイプを格納する
        /// </summary>
        private class IDAndType
        {
            /// <summary>
            /// IDとタイプを格納する
            /// </summary>
            /// <param name="id">装置に割り当てられたID</param>
            /// <param name="type">装置の型式名</param>
            public IDAndType(short id, string type)
            {
                // With no select lines, no PA and no contacts, an entry built by this constructor
                // owns no columns of the paging matrix, because the column count there is LineSize
                // plus ContactSize plus the PA count.
                ID = id;
                Type = type;
                LineSize = 0;
                PASelect = PrintImage.IDAndType.PASelection.NONE;
                ContactSize = 0;
            }
            /// <summary>
            /// IDとタイプを格納する
            /// </summary>
            /// <param name="id">装置に割り当てられたID</param>
            /// <param name="type">装置の型式名</param>
            /// <param name="sizeOfLine">SELECT LINE数</param>
            /// <param name="selectPA">選択するPA。PA1,PA2,PA1 Or PA2</param>
            /// <param name="sizeOfContact">SELECT CONTACT数</param>
            public IDAndType(short id, string type, short sizeOfLine, PASelection selectPA, short sizeOfContact)
            {
                // LineSize plus ContactSize plus one column for PA1 or PA2, or two for BOTH, gives
                // the number of paging matrix columns this equipment owns. GetPagingSettings
                // requires this total to equal the number of EquipmentInfo slots added for the
                // same equipment, or later columns shift onto the wrong equipment.
                ID = id;
                Type = type;
                LineSize = sizeOfLine;
                PASelect = selectPA;
                ContactSize = sizeOfContact;
            }

            /// <summary>
            /// 装置に割り当てられたID
            /// </summary>
            public short ID { get; set; }
            /// <summary>
            /// 装置の型式名
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// SELECT LINE数
            /// </summary>
            public short LineSize { get; set; }
            /// <summary>
            /// 選択するPA。PA1=1,PA2=2,PA1 Or PA2=3
            /// </summary>
            public PASelection PASelect { get; set; }
            /// <summary>
            /// SELECT CONTACT数
            /// </summary>
            public short ContactSize { get; set; }

            /// <summary>
            /// 選択するPAの種類
            /// </summary>
            public enum PASelection
            {
                /// <summary>
                /// NONE adds no PA column, PA1 reads only pa1, PA2 reads only pa2, and BOTH reads
                /// pa1 then pa2 into two adjacent columns, as the switch and the column-count
                /// expression in GetPagingSettings handle them.
                /// </summary>
                NONE = 0,
                PA1 = 1,
                PA2 = 2,
                BOTH = 3
            }
        }

        #region Private Field

        /// <summary>
        /// システムの総括設定
        /// </summary>
        string m_201 = "General";
        /// <summary>
        /// インポートしたシステム
        /// </summary>
        string m_202 = "Import from scan result";
        /// <summary>
        /// 交換器設定
        /// </summary>
        string m_211 = "Exchange";
        /// <summary>
        /// 共通情報：[インター]
        /// </summary>
        string m_221 = "Multi Interface";
        /// <summary>
        /// [S-SIP]
        /// </summary>
        string m_231 = "Sub-station Interface";
        /// <summary>
        /// [IPST]
        /// </summary>
        string m_241 = "IP Station";
        /// <summary>
        /// [電子ﾙｰﾑ、Multiﾏｲｸ]
        /// </summary>
        string m_251 = "Station";
        /// <summary>
        /// 共通情報：[CO]
        /// </summary>
        string m_261 = "C/O Interface";
        /// <summary>
        /// [OPX]
        /// </summary>
        string m_271 = "Telephone Interface";
        /// <summary>
        /// [呼出音源]
        /// </summary>
        string m_281 = "Audio Interface";
        /// <summary>
        /// [操作キー]
        /// </summary>
        string m_291 = "Direct Select";
        /// <summary>
        /// 放送設定
        /// </summary>
        string m_301 = "Paging";
        /// <summary>
        /// グループ設定
        /// </summary>
        string m_311 = "Group";

        /// <summary>
        /// システム情報
        /// </summary>
        string m_20101 = "Equipment Registration";
        /// <summary>
        /// [登録内台]
        /// </summary>
        string m_20102 = "Station Table";
        /// <summary>
        /// ネットワーク通信先
        /// </summary>
        string m_20103 = "Network Communication Registration";
        /// <summary>
        /// マルチキャスト登録
        /// </summary>
        string m_20104 = "Multicast Registration";
        /// <summary>
        /// 共通情報：[共通情報]
        /// </summary>
        string m_20105 = "System Settings";
        /// <summary>
        /// 内台数
        /// </summary>
        string m_20121 = "Station No. digits";
        /// <summary>
        /// ネットワーク通信先
        /// </summary>
        string m_20131 = "Network Communication Registration";
        /// <summary>
        /// マルチキャスト登録
        /// </summary>
        string m_20141 = "Multicast Address";
        /// <summary>
        /// 受信
        /// </summary>
        string m_20143 = "Rx";
        /// <summary>
        /// 送信
        /// </summary>
        string m_20144 = "Tx";

        /// <summary>
        /// 応答方式
        /// </summary>
        string m_20151 = "Response Mode";
        /// <summary>
        /// 順次呼出し
        /// </summary>
        string m_20152 = "Sequential";
        /// <summary>
        /// 選択呼出し
        /// </summary>
        string m_20153 = "Selective";
        /// <summary>
        /// システム機能
        /// </summary>
        string m_20154 = "System Function";
        /// <summary>
        /// DST
        /// </summary>
        string m_20155 = "DST";
        /// <summary>
        /// DST開始
        /// </summary>
        string m_20157 = "Start";
        /// <summary>
        /// DST終了
        /// </summary>
        string m_20158 = "End";
        /// <summary>
        /// 時計強制同時刻
        /// </summary>
        string m_20159 = "Clock sync time";

        /// <summary>
        /// CO制御パスワード
        /// </summary>
        string m_20160 = "C/O control password";
        /// <summary>
        /// 交換変更パスワード
        /// </summary>
        string m_20161 = "Change Password";
        /// <summary>
        /// システムパスワード
        /// </summary>
        string m_20162 = "System Password";
        /// <summary>
        /// メインテナンスパスワード
        /// </summary>
        string m_20163 = "Maintenance Password";

        /// <summary>
        /// タイム信号
        /// </summary>
        string m_20164 = "Clock Master";
        /// <summary>
        /// 時報信号
        /// </summary>
        string m_20165 = "Time Signal";

        /// <summary>
        /// 名称
        /// </summary>
        string m_40001 = "Name";
        /// <summary>
        /// 型式
        /// </summary>
        string m_40002 = "Type";
        /// <summary>
        /// MACアドレス
        /// </summary>
        string m_40003 = "MAC Address";
        /// <summary>
        /// IPアドレス
        /// </summary>
        string m_40004 = "IP Address";
        /// <summary>
        /// サブネットマスク
        /// </summary>
        string m_40005 = "Subnet Mask";
        /// <summary>
        /// デフォルトゲートウェイ
        /// </summary>
        string m_40006 = "Default Gateway";
        /// <summary>
        /// TCPポート
        /// </summary>
        string m_40007 = "TCP Port";
        /// <summary>
        /// UDPポート
        /// </summary>
        string m_40008 = "UDP Port";
        /// <summary>
        /// Webポート
        /// </summary>
        string m_40009 = "Web Port";
        /// <summary>
        /// 放送ポート
        /// </summary>
        string m_40010 = "Paging port(UDP)";
        /// <summary>
        /// WAN IPアドレス
        /// </summary>
        string m_40011 = "WAN IP Address";
        /// <summary>
        /// WAN Webポート
        /// </summary>
        string m_40012 = "WAN Web Port";
        /// <summary>
        /// ポート番号
        /// </summary>
        string m_40013 = "Port No.";
        /// <summary>
        /// マルチキャストアドレス
        /// </summary>
        string m_40014 = "Multicast Address";
        /// <summary>
        /// イスNo.
        /// </summary>
        string m_40015 = "Equipment No.";
        /// <summary>
        /// 内台No.
        /// </summary>
        string m_40016 = "Station No.";
        /// <summary>
        /// 回線No.
        /// </summary>
        string m_40017 = "Line No.";
        /// <summary>
        /// 内台名称
        /// </summary>
        string m_40018 = "Station name";
        /// <summary>
        /// 種別
        /// </summary>
        string m_40019 = "Type";

        #endregion

        #region Public Method

        /// <summary>
        /// 装置名称
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// 設定データ
        /// </summary>
        public ConfigDataSet DB { private get; set; }

        /// <summary>
        /// フローデータを取得する
        /// </summary>
        /// <returns></returns>
        public FlowDocument GetFlowDocumentData()
        {
            // System settings come first, then paging.
            var data = new FlowDocument()
            {
                Blocks = { GetSystemSettings(), GetPagingSettings() }
            };
            // The document is rebuilt on every call from the current DB contents and label fields.
            // Both sections query DB, so DB must be set first, and SystemName selects which
            // system's rows are printed.
            return data;
        }

        /// <summary>
        /// 多言語対応に変更
        /// </summary>
        /// <param name="lngData"></param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // A null argument leaves every label as it is. Labels replaced by an earlier call stay
            // replaced, because nothing resets them to the English defaults.
            if (lngData != null)
            {
                // Only known ids replace a label, and unknown ids are ignored. Any label not
                // present keeps its English default.
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    // Each case looks the key up again with IndexOfKey and reads the value with
                    // GetByIndex. The cast needs the stored value to be a string, and a null value
                    // turns that label into null, which prints as empty text.
                    switch (key)
                    {
                        // Ids in the 200 and 300 range are section headings, ids starting 201 are
                        // system-settings labels and ids starting 400 are table column headings,
                        // following the fields they fill.
                        case 201:
                            m_201 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 202:
                            m_202 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 211:
                            m_211 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 221:
                            m_221 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 231:
                            m_231 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 241:
                            m_241 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 251:
                            m_251 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 261:
                            m_261 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 271:
                            m_271 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 281:
                            m_281 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 291:
                            m_291 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 301:
                            m_301 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 311:
                            m_311 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20101:
                            m_20101 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20102:
                            m_20102 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20103:
                            m_20103 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20104:
                            m_20104 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20105:
                            m_20105 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20121:
                            m_20121 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20131:
                            m_20131 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20141:
                            m_20141 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20143:
                            m_20143 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20144:
                            m_20144 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20151:
                            m_20151 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20152:
                            m_20152 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20153:
                            m_20153 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20154:
                            m_20154 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20155:
                            m_20155 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20157:
                            m_20157 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20158:
                            m_20158 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20159:
                            m_20159 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20160:
                            m_20160 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20161:
                            m_20161 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20162:
                            m_20162 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20163:
                            m_20163 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20164:
                            m_20164 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 20165:
                            m_20165 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40001:
                            m_40001 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40002:
                            m_40002 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40003:
                            m_40003 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40004:
                            m_40004 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40005:
                            m_40005 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40006:
                            m_40006 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40007:
                            m_40007 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40008:
                            m_40008 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40009:
                            m_40009 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40010:
                            m_40010 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40011:
                            m_40011 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40012:
                            m_40012 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40013:
                            m_40013 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40014:
                            m_40014 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40015:
                            m_40015 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40016:
                            m_40016 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40017:
                            m_40017 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40018:
                            m_40018 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 40019:
                            m_40019 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        // Keys with no matching field are skipped without effect, so extra entries
                        // in the language data do no harm.
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// フィルタ式に埋め込む文字列をエスケープする
        /// </summary>
        /// <param name="value">埋め込む文字列</param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so a name containing ' stays inside the quoted DataTable
            // filter literal. A null value becomes an empty string.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// 第1階層の見出しGET用
        /// </summary>
        /// <param name="header">見出し</param>
        /// <returns></returns>
        private Section Get1stHeader(string header)
        {
            // The Section holds the heading paragraph, and callers append the list of second-tier
            // items to it. GetSystemSettings and GetPagingSettings each return one such Section as
            // a top-level block.
            var obj = new Section();
            var paragraph = GetTextParagraph(header);
            obj.Blocks.Add(paragraph);
            return obj;
        }
        /// <summary>
        /// 第2階層の見出し取得用
        /// </summary>
        /// <param name="header">見出し</param>
        /// <returns></returns>
        private ListItem Get2ndHeader(string header)
        {
            // Callers add this ListItem to a List and then append tables and paragraphs to its
            // Blocks, so each second-tier block sits under its heading as one list entry.
            var obj = new ListItem();
            var paragraph = GetTextParagraph(header);
            obj.Blocks.Add(paragraph);
            return obj;
        }
        /// <summary>
        /// 見た目
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private Paragraph GetTextParagraph(string text)
        {
            // Every heading, label and table cell is built here, so the font and the 9-point size
            // for the whole document are set in this one place.
            return new Paragraph(new Run(text)) { FontFamily = new FontFamily("Palatino Linotype"), FontSize = 9.0 };
        }
        /// <summary>
        /// テーブルの取得して返却
        /// </summary>
        /// <param name="columnSize">列の要素数</param>
        /// <returns></returns>
        private Table GetTableBase(int columnSize)
        {
            // Columns are created empty. GetTableRow adds one cell per string, so each caller
            // passes the same count it later puts into every row.
            var obj = new Table();
            // The black table background shows between the white or grey cells.
            obj.Background = new SolidColorBrush(Colors.Black);

            // Auto width lets each column size itself to its widest cell, so a table with many
            // short "OK" columns stays narrow.
            for (int i = 0; i < columnSize; i++)
            {
                TableColumn colObj = new TableColumn();
                colObj.Width = GridLength.Auto;
                obj.Columns.Add(colObj);
            }
            return obj;
        }
        /// <summary>
        /// TableRowの取得
        /// </summary>
        /// <returns></returns>
        private TableRow GetTableRow(ObservableCollection<string> data)
        {
            // Builds a matching all-white colour list and hands off to the two-argument overload,
            // which does the real cell building.
            ObservableCollection<Color> col = new ObservableCollection<Color>();
            for (int i = 0; i < data.Count; i++)
            {
                col.Add(Colors.White);
            }
            return GetTableRow(data, col);
        }
        /// <summary>
        /// TableRowの取得
        /// </summary>
        /// <param name="data">列の情報が入っている</param>
        /// <param name="color">列の入力に使う色</param>
        /// <returns></returns>
        private TableRow GetTableRow(ObservableCollection<string> data, ObservableCollection<Color> color)
        {
            // Each string in data becomes one TableCell holding a styled paragraph, with the
            // background taken from the colour at the same position.
            var obj = new TableRow();
            // If the colour list does not match the cell count, it is replaced with all white so
            // that each cell still gets one colour.
            if (data.Count != color.Count)
            {
                color = new ObservableCollection<Color>();
                for (int i = 0; i < data.Count; i++)
                {
                    color.Add(Colors.White);
                }
            }
            // columnCount walks the colour list in step with data, so cell n gets colour n, for
            // example data of 3 strings with colours GhostWhite, White, White shades only the
            // first cell.
            int columnCount = 0;

            foreach (var dataStr in data)
            {
                TableCell colObj = new TableCell();
                // Each cell gets its own brush. The white or grey cell backgrounds cover the black
                // table background except where cells are spaced apart.
                colObj.Background = new SolidColorBrush(color.ElementAt(columnCount));
                colObj.Blocks.Add(GetTextParagraph(dataStr));
                obj.Cells.Add(colObj);
                columnCount++;
            }
            return obj;
        }

        /// <summary>
        /// システム設定を取得して返却
        /// </summary>
        /// <returns></returns>
        private Section GetSystemSettings()
        {
            // Builds five second-tier items under one heading: equipment registration, station
            // table, network matrix, multicast matrix and general settings, in that order.
            Section root = Get1stHeader("[" + m_201 + "]");
            List systemList = new List();
            root.Blocks.Add(systemList);

            // The equipment registration table has seven columns: equipment number, two name and
            // type columns, LAN IP address, web port, WAN IP address and WAN web port.
            ListItem systemInfo = Get2ndHeader(m_20101);
            Table table = GetTableBase(7);
            TableRowGroup trGroup = new TableRowGroup();

            ObservableCollection<string> strList = new ObservableCollection<string>();
            strList.Add(m_40015);//番号
            strList.Add(m_40002);//タイプ
            strList.Add(m_40001);//名称
            strList.Add(m_40004);//IPアドレス
            strList.Add(m_40009);//webポート
            strList.Add(m_40011);//WAN側IPアドレス
            strList.Add(m_40012);//WAN側webポート

            // The header row is shaded GhostWhite in every column so it stands apart from the data
            // rows.
            ObservableCollection<Color> colorList = new ObservableCollection<Color>();
            for (int i = 0; i < strList.Count; i++) { colorList.Add(Colors.GhostWhite); }
            trGroup.Rows.Add(GetTableRow(strList, colorList));
            colorList = new ObservableCollection<Color>();
            for (int i = 0; i < strList.Count; i++)
            {
                // Only the first column (equipment number) keeps the header shading in data rows.
                if (i < 1)
                    colorList.Add(Colors.GhostWhite);
                else
                    colorList.Add(Colors.White);
            }
            // Equipment rows sorted by ex_id. This order sets the row and column order of every
            // table and matrix below.
            DataRow[] equipRow = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "ex_id");
            // Select returns an empty array when no equipment matches, and then only the header
            // row is printed. The same equipRow array is reused by every later block of this
            // section.
            if (equipRow != null && equipRow.Count() > 0)
            {
                foreach (var row in equipRow)
                {
                    strList = new ObservableCollection<string>();
                    // ToString on each field means a DBNull value prints as an empty cell instead
                    // of failing.
                    strList.Add(row["ex_id"].ToString());//番号
                    strList.Add(row["ex_name"].ToString());//タイプ
                    strList.Add(row["ex_type"].ToString());//名称
                    strList.Add(row["ip_address"].ToString());//IPアドレス
                    strList.Add(row["webs_port"].ToString());//webポート
                    strList.Add(row["wan_ip_addr"].ToString());//WAN側IPアドレス
                    strList.Add(row["wan_webs_port"].ToString());//WAN側webポート
                    trGroup.Rows.Add(GetTableRow(strList, colorList));
                }
            }

            table.RowGroups.Add(trGroup);
            systemInfo.Blocks.Add(table);
            systemList.ListItems.Add(systemInfo);

            #region 登録内台

            systemInfo = Get2ndHeader(m_20102);
            // At least one SystemInfo row for the system is needed, because the first row is read
            // directly below without a count check.
            DataRow[] sysInfoRow = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
            DataRow[] staRow;
            // Takes the first SystemInfo row for this system. The same row is reused for the
            // general settings below.
            var tmpInfTypeRow = sysInfoRow.ElementAt(0);
            string zeros = "00";
            // Prints the configured digit count as a paragraph above the station table.
            systemInfo.Blocks.Add(GetTextParagraph(m_20121 + " : " + tmpInfTypeRow["sta_no_digits"].ToString()));
            zeros = "";
            // Format mask for station numbers. With 3 digits, "000" prints 5 as "005".
            for (int i = 0; i < (byte)tmpInfTypeRow["sta_no_digits"]; i++)
                zeros += "0";

            // Six columns: equipment number, type, line number, station type, station number and
            // station name.
            table = GetTableBase(6);
            trGroup = new TableRowGroup();

            strList = new ObservableCollection<string>();
            strList.Add(m_40015);//イスNo.
            strList.Add(m_40002);//型式
            strList.Add(m_40017);//回線No.
            strList.Add(m_40019);//内台種別
            strList.Add(m_40016);//内台No.
            strList.Add(m_40018);//内台名称

            colorList = new ObservableCollection<Color>();
            for (int i = 0; i < strList.Count; i++) { colorList.Add(Colors.GhostWhite); }
            trGroup.Rows.Add(GetTableRow(strList, colorList));
            colorList = new ObservableCollection<Color>();
            for (int i = 0; i < strList.Count; i++)
            {
                // The first three columns (equipment, type, line) are shaded as row keys.
                if (i < 3)
                    colorList.Add(Colors.GhostWhite);
                else
                    colorList.Add(Colors.White);
            }
            // Each remaining equipment adds one row per matching Station row. An equipment with no
            // Station rows adds nothing and leaves no gap.
            if (equipRow != null && equipRow.Count() > 0)
            {
                foreach (var row in equipRow)
                {
                    // These types have no station rows in this table.
                    switch (row["ex_type"].ToString())
                    {
                        case "N-8000CO":
                        case "N-8000AF":
                        case "N-8000MI":
                        case "N-8000DI":
                            continue;
                    }
                    // Station rows for this equipment in line order. The id is put into the filter
                    // without quotes because it is numeric.
                    staRow = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + row["id"].ToString(), "line_no");
                    // Rows come out sorted by line_no within each equipment, and equipment stays
                    // in ex_id order, so the table reads equipment by equipment and line by line.
                    foreach (var staR in staRow)
                    {
                        strList = new ObservableCollection<string>();
                        strList.Add(row["ex_id"].ToString());//イスNo.
                        strList.Add(row["ex_name"].ToString());//型式
                        strList.Add(staR["line_no"].ToString());//回線No.
                        strList.Add(staR["sta_type"].ToString());//内台種別
                        // A negative station number is printed as a blank cell.
                        if ((int)staR["sta_no"] < 0)
                            strList.Add("");
                        else
                            strList.Add(((int)staR["sta_no"]).ToString(zeros));//内台No.
                        strList.Add(staR["sta_name"].ToString());//内台名称
                        trGroup.Rows.Add(GetTableRow(strList, colorList));
                    }
                }
            }

            table.RowGroups.Add(trGroup);
            systemInfo.Blocks.Add(table);
            systemList.ListItems.Add(systemInfo);

            #endregion

            #region ネットワーク通信先

            // Network Communication Registration is printed as an equipment-by-equipment matrix of
            // "OK" cells, split into tables of up to eight columns.
            systemInfo = Get2ndHeader(m_20103);

            // Fixed capacity of 192 equipment entries. Filling it with more equipment rows would
            // overflow the arrays.
            short[] equipNo = new short[192];
            //短縮名称
            string[] nameList = new string[192];
            // count is the position in equipRow, so equipNo and nameList hold the same order as
            // the matrix rows and columns.
            int count = 0;
            foreach (var row in equipRow)
            {
                equipNo[count] = 0;
                // The unboxing casts need ex_id stored as a short, and the same exact-type casts
                // are used for every numeric column read in this file.
                equipNo[count] = (short)row["ex_id"];
                // nameList holds ex_name, which is printed under the type label in both matrices.
                nameList[count] = row["ex_name"].ToString();
                count++;
            }

            // connectList[a, b] is true when equipment b's id appears in equipment a's
            // comma-separated is_connectable list. The diagonal keeps its default false.
            bool[,] connectList = new bool[equipRow.Count(), equipRow.Count()];
            count = 0;
            int count2 = 0;
            // count is the matrix row (the equipment whose list is read) and count2 the column
            // (the equipment being looked for), both in equipRow order.
            foreach (var row in equipRow)
            {
                count2 = 0;
                // The list is split on commas and each part is compared as text, for example "3,7"
                // marks the equipment whose id is 3 and the one whose id is 7. An empty value
                // gives one empty part.
                string[] idArray = row["is_connectable"].ToString().Split(',');

                foreach (var row2 in equipRow)
                {
                    // The self-pair is detected by ex_id, while the list entries are matched
                    // against the id column.
                    if (((short)row["ex_id"] != (short)row2["ex_id"]))
                    {
                        connectList[count, count2] = false;
                        string idString = row2["id"].ToString();
                        foreach (var idStrTemp in idArray)
                        {
                            if (idStrTemp == idString)
                            {
                                connectList[count, count2] = true;
                                // Stops at the first match, because one hit is enough to mark the
                                // pair.
                                break;
                            }
                        }
                    }
                    count2++;
                }
                count++;
            }
            int count3 = 0;
            int selStart = 0;
            count = 0;
            // Splits the matrix into tables of 8 columns. count3 is the first column of the
            // current table and selStart is one past its last, limited to the equipment count.
            foreach (var row in equipRow)
            {
                // A table is built only when the outer index reaches the start of a slice, so the
                // outer loop just paces the slices. With 19 equipment, tables cover columns 0 to
                // 7, 8 to 15 and 16 to 18, the last one clamped to 3 columns.
                if (count == count3)
                {
                    selStart = count3 + 8;
                    if (selStart > equipRow.Count())
                        selStart = equipRow.Count();
                    // Two more columns than the slice width hold the row labels, the equipment
                    // number and the type name.
                    table = GetTableBase(selStart - count3 + 2);
                    trGroup = new TableRowGroup();

                    // The first header row has a blank corner, the equipment-number label and then
                    // the equipment numbers of this slice.
                    strList = new ObservableCollection<string>();
                    strList.Add("");
                    strList.Add(m_40015);//イスNo.
                    for (int i = 0; i < (selStart - count3); i++)
                        strList.Add(equipNo[count3 + i].ToString());
                    colorList = new ObservableCollection<Color>();
                    for (int i = 0; i < strList.Count; i++) { colorList.Add(Colors.GhostWhite); }
                    trGroup.Rows.Add(GetTableRow(strList, colorList));

                    // The second header row repeats the labels and lists the type names of the
                    // slice's equipment above their columns.
                    strList = new ObservableCollection<string>();
                    strList.Add(m_40015);//イスNo.
                    strList.Add(m_40002);//型式
                    for (int i = 0; i < (selStart - count3); i++)
                        strList.Add(nameList[count3 + i]);
                    colorList = new ObservableCollection<Color>();
                    for (int i = 0; i < strList.Count; i++) { colorList.Add(Colors.GhostWhite); }
                    trGroup.Rows.Add(GetTableRow(strList, colorList));

                    count2 = 0;
                    // Every table repeats all equipment as rows, so each slice shows the full
                    // height of the matrix for at most eight columns.
                    foreach (var row2 in equipRow)
                    {
                        strList = new ObservableCollection<string>();
                        colorList = new ObservableCollection<Color>();
                        strList.Add(equipNo[count2].ToString());//イスNo.
                        strList.Add(nameList[count2]);//型式
                        colorList.Add(Colors.GhostWhite);
                        colorList.Add(Colors.GhostWhite);
                        // i is the absolute column index into connectList, running over this slice
                        // only.
                        for (int i = count3; i < selStart; i++)
                        {
                            // Only the lower triangle (row after column) is printed. The upper
                            // triangle and diagonal are grey, because a connection shows from one
                            // side only.
                            if (count2 > i)
                            {
                                // For example, row 5 and column 2 read connectList[5, 2], which is
                                // true when equipment 2's id appears in equipment 5's
                                // is_connectable list.
                                if (connectList[count2, i])
                                {
                                    strList.Add("OK");
                                    colorList.Add(Colors.White);
                                }
                                else
                                {
                                    strList.Add("");
                                    colorList.Add(Colors.White);
                                }
                            }
                            else
                            {
                                strList.Add("");
                                colorList.Add(Colors.LightGray);
                            }
                        }
                        trGroup.Rows.Add(GetTableRow(strList, colorList));
                        count2++;
                    }

                    table.RowGroups.Add(trGroup);
                    systemInfo.Blocks.Add(table);

                    // Moves the next slice start eight columns on, and the next table is made when
                    // count reaches it.
                    count3 += 8;
                }
                count++;
            }

            systemList.ListItems.Add(systemInfo);

            #endregion

            #region マルチキャスト登録

            // Multicast Registration is printed as a matrix in the same eight-column slices as the
            // network block.
            systemInfo = Get2ndHeader(m_20104);
            // The legend explains the direction: rows are receivers and columns are senders.
            systemInfo.Blocks.Add(GetTextParagraph("(Vert. : " + m_20143 + " , Hor. : " + m_20144 + ")"));

            // A fresh matrix replaces the network one, while equipNo and nameList from the network
            // block are reused unchanged.
            connectList = new bool[equipRow.Count(), equipRow.Count()];
            count = 0;
            count2 = 0;
            foreach (var row in equipRow)
            {
                count2 = 0;
                // Row equipment a gets true for each sender b whose id appears in a's
                // is_receive_multicast list. Rows are receivers (Vert.: Rx) and columns are
                // senders (Hor.: Tx).
                string[] idArray = row["is_receive_multicast"].ToString().Split(',');

                foreach (var row2 in equipRow)
                {
                    // As in the network matrix, the diagonal is skipped and stays false.
                    if (((short)row["ex_id"] != (short)row2["ex_id"]))
                    {
                        connectList[count, count2] = false;
                        string idString = row2["id"].ToString();
                        foreach (var idStrTemp in idArray)
                        {
                            if (idStrTemp == idString)
                            {
                                connectList[count, count2] = true;
                                break;
                            }
                        }
                    }
                    count2++;
                }
                count++;
            }

            // count3 and count are reset so slicing starts again at column 0.
            count3 = 0;
            count = 0;
            foreach (var row in equipRow)
            {
                if (count == count3)
                {
                    selStart = count3 + 8;
                    if (selStart > equipRow.Count())
                        selStart = equipRow.Count();
                    table = GetTableBase(selStart - count3 + 2);
                    trGroup = new TableRowGroup();

                    strList = new ObservableCollection<string>();
                    strList.Add("");
                    strList.Add(m_40015);//イスNo.
                    for (int i = 0; i < (selStart - count3); i++)
                        strList.Add(equipNo[count3 + i].ToString());
                    colorList = new ObservableCollection<Color>();
                    for (int i = 0; i < strList.Count; i++) { colorList.Add(Colors.GhostWhite); }
                    trGroup.Rows.Add(GetTableRow(strList, colorList));

                    strList = new ObservableCollection<string>();
                    strList.Add(m_40015);//イスNo.
                    strList.Add(m_40002);//型式
                    for (int i = 0; i < (selStart - count3); i++)
                        strList.Add(nameList[count3 + i]);
                    colorList = new ObservableCollection<Color>();
                    for (int i = 0; i < strList.Count; i++) { colorList.Add(Colors.GhostWhite); }
                    trGroup.Rows.Add(GetTableRow(strList, colorList));

                    count2 = 0;
                    foreach (var row2 in equipRow)
                    {
                        strList = new ObservableCollection<string>();
                        colorList = new ObservableCollection<Color>();
                        strList.Add(equipNo[count2].ToString());//イスNo.
                        strList.Add(nameList[count2]);//型式
                        colorList.Add(Colors.GhostWhite);
                        colorList.Add(Colors.GhostWhite);
                        for (int i = count3; i < selStart; i++)
                        {
                            // Unlike the network matrix, both triangles are printed because
                            // receiving is directional. Only the diagonal is greyed.
                            if (count2 != i)
                            {
                                // For example, connectList[1, 4] prints OK in row 1, column 4 when
                                // equipment 4's id is in equipment 1's is_receive_multicast list.
                                if (connectList[count2, i])
                                {
                                    strList.Add("OK");
                                    colorList.Add(Colors.White);
                                }
                                else
                                {
                                    strList.Add("");
                                    colorList.Add(Colors.White);
                                }
                            }
                            else
                            {
                                strList.Add("");
                                colorList.Add(Colors.LightGray);
                            }
                        }
                        trGroup.Rows.Add(GetTableRow(strList, colorList));
                        count2++;
                    }

                    table.RowGroups.Add(trGroup);
                    systemInfo.Blocks.Add(table);

                    // Advances to the next eight-column slice in the same way as the network
                    // matrix.
                    count3 += 8;
                }
                count++;
            }

            systemList.ListItems.Add(systemInfo);

            #endregion

            #region 共通情報：[共通情報]

            // General settings are printed as label and value paragraphs from the first SystemInfo
            // row read at the start of the station table.
            systemInfo = Get2ndHeader(m_20105);

            // response_mode 0 prints as sequential, and any other value as selective.
            if ((byte)tmpInfTypeRow["response_mode"] == 0)
                systemInfo.Blocks.Add(GetTextParagraph(m_20151 + " : " + m_20152));
            else
                systemInfo.Blocks.Add(GetTextParagraph(m_20151 + " : " + m_20153));

            // A master clock id of 0 or below means none is set. Otherwise the matching equipment
            // is printed as "ex_id-ex_name".
            if ((short)tmpInfTypeRow["master_clock_id"] > 0)
            {
                // The equipment is looked up by its id column, and the first match is printed, so
                // the id must belong to an Equipment row of this system.
                staRow = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + tmpInfTypeRow["master_clock_id"].ToString());
                systemInfo.Blocks.Add(GetTextParagraph(m_20164 + " : " + staRow.ElementAt(0)["ex_id"].ToString() + "-" + staRow.ElementAt(0)["ex_name"]));
            }

            if ((short)tmpInfTypeRow["time_signal_id"] > 0)
            {
                // Same lookup and output format as the clock master, for the time signal
                // equipment.
                staRow = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + tmpInfTypeRow["time_signal_id"].ToString());
                systemInfo.Blocks.Add(GetTextParagraph(m_20165 + " : " + staRow.ElementAt(0)["ex_id"].ToString() + "-" + staRow.ElementAt(0)["ex_name"]));
            }

            // When DST is enabled, the start and end values are printed as stored, using their
            // ToString form. When disabled, only the Disable line appears.
            if ((bool)tmpInfTypeRow["DST_enable"])
            {
                systemInfo.Blocks.Add(GetTextParagraph(m_20155 + " : Enable"));
                systemInfo.Blocks.Add(GetTextParagraph(m_20157 + " : " + tmpInfTypeRow["dst_start_time"].ToString()));
                systemInfo.Blocks.Add(GetTextParagraph(m_20158 + " : " + tmpInfTypeRow["dst_end_time"].ToString()));
            }
            else
            {
                systemInfo.Blocks.Add(GetTextParagraph(m_20155 + " : Disable"));
            }
            // The clock sync time is printed whatever the DST setting is.
            systemInfo.Blocks.Add(GetTextParagraph(m_20159 + " : " + tmpInfTypeRow["clock_sync_time"].ToString()));
            systemList.ListItems.Add(systemInfo);

            #endregion

            return root;
        }
        /// <summary>
        /// ページング設定を取得して返却
        /// </summary>
        /// <returns></returns>
        private Section GetPagingSettings()
        {
            //common
            Section rootPage = Get1stHeader("[" + m_301 + "]");

            //一覧
            List pageList = new List();
            // The second-tier heading repeats the paging label, and all matrix tables are appended
            // under it.
            ListItem pageInfo = Get2ndHeader(m_301);
            Table table;
            TableRowGroup trGroup;
            ObservableCollection<string> strList;
            ObservableCollection<Color> colorList;
            #region ページング一覧 基本情報

            // pagingNo counts the slots registered so far. It is both the next detailList key and,
            // at the end, the number of matrix columns.
            int pagingNo = 0;
            byte station_NO_Digit; //SYSTEM_INFO_TBL 内台数桁
            // lineList keeps one IDAndType per equipment that owns columns, in ex_id order. The
            // fill loop below dequeues them in that same order to place each equipment's columns.
            Queue lineList = new Queue();
            // detailList maps slot index to its equipment and LineNo. Its order is the row order
            // of the printed tables and the column order of existList.
            SortedList<int, EquipmentInfo> detailList = new SortedList<int, EquipmentInfo>();

            // The first SystemInfo row is read directly, so the system needs at least one.
            DataRow[] sysInfoRow = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
            // The station number digit count later builds the zero mask for station numbers in the
            // slot rows.
            station_NO_Digit = (byte)sysInfoRow.ElementAt(0)["sta_no_digits"];
            byte pag_no_digits = (byte)sysInfoRow.ElementAt(0)["pag_no_digits"];
            int page_No_MAX;
            // Highest paging number printed: 1 digit gives 9, 2 digits gives 99, and any other
            // digit count gives 192. Rows of the matrix and names above this are left out.
            if (pag_no_digits == 1)//とりあえず、現在は1桁の9までしか10桁目以降は作成しないので
            {
                page_No_MAX = 0x09;
            }
            else if (pag_no_digits == 2)
            {
                page_No_MAX = 0x63;
            }
            else
            {
                page_No_MAX = 192;
            }

            // Equipment is sorted by ex_id, so slots follow equipment number order as in the
            // system settings section.
            DataRow[] equipRow = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "ex_id");

            if (sysInfoRow.Count() != 0)
            {
                foreach (var row in equipRow)
                {
                    // The listed types get neither slots nor a line entry, so they take no columns
                    // and do not appear in the paging tables.
                    switch (row["ex_type"].ToString())
                    {
                        case "N-8000CO":
                        case "N-8000AL":
                        case "N-8000DI":
                        case "SX-200IP":
                            continue;
                        case "N-8000EX":
                            //MULTI RS
                            lineList.Enqueue(new IDAndType(
                                (short)row["id"],
                                row["ex_type"].ToString(),
                                (short)16,
                                IDAndType.PASelection.BOTH,
                                (short)0
                                ));

                            // N-8000EX holds 16 lines plus two PA outputs. i = 16 and 17 give
                            // LineNo 101 and 102, which print as "PA 1" and "PA 2", matching
                            // PASelection.BOTH.
                            for (int i = 0; i < 16 + 2; i++)
                            {
                                EquipmentInfo tmpInfo;
                                if (i < 16)
                                {
                                    tmpInfo = new EquipmentInfo(
                                        (short)row["id"],
                                        (short)row["ex_id"],
                                        row["ex_name"].ToString(),
                                        (short)(i + 1));
                                }
                                else
                                {
                                    tmpInfo = new EquipmentInfo(
                                        (short)row["id"],
                                        (short)row["ex_id"],
                                        row["ex_name"].ToString(),
                                        (short)(i + 85));
                                }
                                // Keys run 0,1,2,... in insertion order, so detailList order is
                                // the column order of existList.
                                detailList.Add(pagingNo, tmpInfo);
                                pagingNo++;
                            }
                            break;
                        // Sixteen select lines, no PA and no contacts give 16 columns, matched by
                        // LineNo 1 to 16.
                        case "N-8010EX":
                        case "N-8000RS":
                        case "N-8010RS":
                        case "N-8400RS":
                            //MULTI RS
                            lineList.Enqueue(new IDAndType(
                                (short)row["id"],
                                row["ex_type"].ToString(),
                                (short)16,
                                IDAndType.PASelection.NONE,
                                (short)0
                                ));

                            for (int i = 0; i < 16; i++)
                            {
                                EquipmentInfo tmpInfo = new EquipmentInfo(
                                    (short)row["id"],
                                    (short)row["ex_id"],
                                    row["ex_name"].ToString(),
                                    (short)(i + 1));
                                detailList.Add(pagingNo, tmpInfo);
                                pagingNo++;
                            }
                            break;
                        case "N-8000AF":
                            //AF
                            DataRow[] afRows = DB.AF.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + row["id"].ToString());
                            // An equipment with no AF row, or with another af_mode, is skipped
                            // before any slot or line entry is added, so slots and columns stay
                            // aligned.
                            if (afRows.Count() == 0)
                                continue;
                            var tmpAFRow = afRows.ElementAt(0);
                            if (tmpAFRow["af_mode"].ToString() != "AUX_INPUT_PAG")
                                continue;

                            //音声入力
                            var tmpInfo2 = new EquipmentInfo(
                                (short)row["id"],
                                (short)row["ex_id"],
                                row["ex_name"].ToString(),
                                101);
                            detailList.Add(pagingNo, tmpInfo2);
                            pagingNo++;

                            // No lines, one PA1 column and eight contacts give 9 columns, equal to
                            // the one input slot plus the eight channel slots.
                            lineList.Enqueue(new IDAndType(
                                            (short)row["id"],
                                            row["ex_type"].ToString(),
                                            (short)0, //SELECT LINEなし
                                            IDAndType.PASelection.PA1,
                                            (short)8
                                            ));

                            // LineNo 111..118 print as "CH 1".."CH 8" and line up with the 8
                            // contact columns (ContactSize 8).
                            for (int i = 0; i < 8; i++)
                            {
                                EquipmentInfo tmpInfo = new EquipmentInfo(
                                    (short)row["id"],
                                    (short)row["ex_id"],
                                    row["ex_name"].ToString(),
                                    (short)(i + 111));
                                detailList.Add(pagingNo, tmpInfo);
                                pagingNo++;
                            }
                            break;
                        case "N-8000MI":
                            //呼出音源
                            IDAndType.PASelection selectPa = IDAndType.PASelection.NONE;
                            // Rows are sorted by ch, so channel 1, if present, is handled before
                            // channel 2, which the PA selection logic below relies on.
                            DataRow[] midRows = DB.AudioMI.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + row["id"].ToString(), "ch");
                            if (midRows.Count() != 0)
                            {
                                foreach (var midTempRows in midRows)
                                {
                                    if (midTempRows["audio_out_mode"].ToString() == "PA_PAG")
                                    {
                                        // ch is the audio output channel. ch + 100 puts channel 1
                                        // at LineNo 101 ("PA 1") and channel 2 at 102 ("PA 2").
                                        var ch = (byte)midTempRows["ch"];
                                        var tmpInfo3 = new EquipmentInfo(
                                            (short)row["id"],
                                            (short)row["ex_id"],
                                            row["ex_name"].ToString(),
                                            (short)(ch + 100));
                                        detailList.Add(pagingNo, tmpInfo3);

                                        // Channel 1 sets PA1. Any other channel gives PA2 if none
                                        // was seen yet, otherwise BOTH. With rows sorted by ch,
                                        // channels 1 then 2 end as BOTH.
                                        if (ch == 0x01)
                                            selectPa = IDAndType.PASelection.PA1;
                                        else if (selectPa == IDAndType.PASelection.NONE)
                                            selectPa = IDAndType.PASelection.PA2;
                                        else
                                            selectPa = IDAndType.PASelection.BOTH;
                                        pagingNo++;
                                    }
                                }
                            }

                            // Without any PA_PAG channel this equipment gets no line entry. The PA
                            // entries are only added inside the loop, so none were counted for it.
                            if (selectPa == IDAndType.PASelection.NONE)
                                continue;

                            // The entry owns one or two PA columns plus 16 contact columns,
                            // matching the PA slots added in the loop above plus the 16 channel
                            // slots below.
                            lineList.Enqueue(new IDAndType(
                                            (short)row["id"],
                                            row["ex_type"].ToString(),
                                            (short)0, //SELECT LINEなし
                                            selectPa,
                                            (short)16
                                            ));

                            // LineNo 111..126 print as "CH 1".."CH 16". ContactSize 16 makes the
                            // same number of contact columns.
                            for (int i = 0; i < 16; i++) //CH:1-8,A-H
                            {
                                EquipmentInfo tmpInfo = new EquipmentInfo(
                                    (short)row["id"],
                                    (short)row["ex_id"],
                                    row["ex_name"].ToString(),
                                    (short)(i + 111));
                                detailList.Add(pagingNo, tmpInfo);
                                pagingNo++;
                            }
                            break;
                        // Any other type counts as a single-line station: one LINE 1 slot with no
                        // PA or contacts.
                        default:
                            lineList.Enqueue(new IDAndType(
                                            (short)row["id"],
                                            row["ex_type"].ToString(),
                                            (short)1,
                                            IDAndType.PASelection.NONE,
                                            (short)0
                                            ));

                            for (int i = 0; i < 1; i++)
                            {
                                EquipmentInfo tmpInfo = new EquipmentInfo(
                                    (short)row["id"],
                                    (short)row["ex_id"],
                                    row["ex_name"].ToString(),
                                    (short)(i + 1));
                                detailList.Add(pagingNo, tmpInfo);
                                pagingNo++;
                            }
                            break;
                    }
                }
            }
            else
            {
                // With no slots, existList has no columns and each slot table has only its header
                // row.
                pagingNo = 0;
            }
            #endregion
            #region ページング一覧 実処理
            // Rows are paging numbers 1..page_No_MAX (index pag_no - 1); columns are the per-line
            // slots in detailList order. The column count is the pagingNo total, so each
            // equipment's slots must be registered in the same order and number as they are
            // written below.
            bool[,] existList = new bool[page_No_MAX, pagingNo];
            // count holds the first column of the current equipment, and count2 is the write
            // cursor within its columns.
            int count = 0;
            int count2 = 0;
            //[ページング一覧]機器毎にラインを取得
            while (lineList.Count > 0)
            {
                // Equipment without an EquipmentPagSetting row leaves its columns false, and
                // count2 is still moved past its columns after the row loop.
                var idAndType = (IDAndType)lineList.Dequeue();

                //除外するID 宅内DI，コントロール子機，ALタイマー
                if (idAndType.Type == "N-8000DI" ||
                    idAndType.Type == "N-8000CO" ||
                    idAndType.Type == "N-8000AL")
                    continue;

                // count marks the first column of this equipment. Each pag_no row rewinds count2
                // to it, so every paging number writes the same column range; after the loop
                // count2 stays one past the range and becomes the next equipment's start.
                count = count2;
                // Each setting row is one paging number for this equipment, sorted by pag_no so
                // the limit check can stop early.
                DataRow[] pageRows = DB.EquipmentPagSetting.Select("system_name = '" + EscapeFilterValue(SystemName)
                                        + "' and id = " + idAndType.ID.ToString(),
                                        "pag_no");
                foreach (var row in pageRows)
                {
                    // Rows are sorted by pag_no, so the first number above page_No_MAX ends the
                    // loop; the rest would fall outside the row range of existList.
                    if (page_No_MAX < (short)row["pag_no"])
                        break;
                    count2 = count;
                    // Column order within one equipment is LINE 1..LineSize, then PA1/PA2, then
                    // CONTACT 1..ContactSize. This matches the order its EquipmentInfo entries
                    // were added to detailList.
                    for (short LineNo = 0; LineNo < idAndType.LineSize; LineNo++)
                    {
                        // Column names are built from the index, for example LineSize 16 reads
                        // line1 through line16. Each must exist in EquipmentPagSetting and hold a
                        // bool.
                        string str = "line" + (LineNo + 1).ToString();
                        // pag_no is one-based, so pag_no 1 writes matrix row 0.
                        existList[(short)row["pag_no"] - 1, count2] = (bool)row[str];
                        count2++;
                    }
                    // PA columns follow the line columns, with pa1 before pa2 when both are used.
                    switch (idAndType.PASelect)
                    {
                        case IDAndType.PASelection.PA1:
                            existList[(short)row["pag_no"] - 1, count2] = (bool)row["pa1"];
                            count2++;
                            break;
                        case IDAndType.PASelection.PA2:
                            existList[(short)row["pag_no"] - 1, count2] = (bool)row["pa2"];
                            count2++;
                            break;
                        case IDAndType.PASelection.BOTH:
                            existList[(short)row["pag_no"] - 1, count2] = (bool)row["pa1"];
                            count2++;
                            existList[(short)row["pag_no"] - 1, count2] = (bool)row["pa2"];
                            count2++;
                            break;
                        default:
                            break;
                    }
                    // Contact columns come last, for example ContactSize 8 reads contact1 to
                    // contact8.
                    for (short ContNo = 0; ContNo < idAndType.ContactSize; ContNo++)
                    {
                        string str = "contact" + (ContNo + 1).ToString();
                        existList[(short)row["pag_no"] - 1, count2] = (bool)row[str];
                        count2++;
                    }
                }
                // The end of the range comes from the sizes, not from count2, for example an AF
                // entry gives count + 0 + 8 + 1, that is nine columns on.
                count2 = count + idAndType.LineSize + idAndType.ContactSize
                    + (idAndType.PASelect == IDAndType.PASelection.BOTH ? 2 : (idAndType.PASelect == IDAndType.PASelection.NONE ? 0 : 1));
            }

            // Zero mask for station numbers. For example, 3 digits gives "000", so 42 prints as
            // "042".
            string zeros2 = "";
            for (int i = 0; i < station_NO_Digit; i++)
                zeros2 += "0";

            ObservableCollection<string> numberList = new ObservableCollection<string>();
            ObservableCollection<string> stationNamedList = new ObservableCollection<string>();
            // numberList and stationNamedList are indexed by column (count3 below), so an entry
            // must be added for every slot. A LINE slot with no Station row adds blank entries.
            for (int equipmentCount = 0; equipmentCount < existList.GetLength(1); equipmentCount++)
            {
                // ElementAt on the sorted list returns the slot whose key equals equipmentCount,
                // because keys were added as 0, 1, 2 and so on with no gaps.
                var equipInfo = detailList.ElementAt(equipmentCount).Value;
                // LineNo up to 100 is a station line, 101..110 a PA output, and above 110 a
                // channel. Only station lines have a station number and name.
                if (equipInfo.LineNo <= 100)
                {
                    // Finds the station wired to this equipment line by id and line_no. Only the
                    // first matching row is used below.
                    DataRow[] stationRows = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName)
                                                    + "' and id = " + equipInfo.ID.ToString()
                                                    + " and line_no =" + equipInfo.LineNo.ToString());
                    if (stationRows.Count() != 0)
                    {
                        int sta_no = (int)stationRows.ElementAt(0)["sta_no"];
                        // A station number of 0 or below is printed as blank.
                        if (sta_no > 0)
                        {
                            // The number is padded with the mask, for example a digit count of 2
                            // prints 7 as "07", and the station name goes into the matching
                            // position.
                            numberList.Add(sta_no.ToString(zeros2));
                            stationNamedList.Add(stationRows.ElementAt(0)["sta_name"].ToString());
                        }
                        else
                        {
                            numberList.Add("");
                            stationNamedList.Add("");
                        }
                    }
                    else
                    {
                        numberList.Add("");
                        stationNamedList.Add("");
                    }
                }
                else if (equipInfo.LineNo <= 110)
                {
                    numberList.Add("");
                    stationNamedList.Add("");
                }
                else
                {
                    numberList.Add("");
                    stationNamedList.Add("");
                }
            }
            // Names look like "3:" followed by the pag_name of paging number 3, in pag_no order
            // and limited to page_No_MAX like the matrix rows.
            ObservableCollection<string> pageNameList = new ObservableCollection<string>();
            var pageAllRow = DB.Paging.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pag_no");
            foreach (var row in pageAllRow)
            {
                if ((short)row["pag_no"] <= page_No_MAX)
                    pageNameList.Add(row["pag_no"].ToString() + ":" + row["pag_name"].ToString());
            }
            // pageCount is the first paging row of the current table, and count2 is reused as one
            // past its last row.
            int pageCount = 0;
            int count3;
            //5ページずつ表に分割して登録
            for (int i = 0; i < existList.GetLength(0); i++)
            {
                // Slices go five paging numbers at a time, for example page_No_MAX 9 gives tables
                // for rows 0 to 4 and 5 to 8, that is paging numbers 1 to 5 and 6 to 9.
                if (i == pageCount)
                {
                    count2 = pageCount + 5;
                    if (count2 > existList.GetLength(0))
                        count2 = existList.GetLength(0);

                    //5(機器No，名称，回線No，内台No，停留名)+ページ数
                    table = GetTableBase(count2 - pageCount + 5);
                    trGroup = new TableRowGroup();

                    strList = new ObservableCollection<string>();
                    strList.Add(m_40015);//機器No.
                    strList.Add(m_40001);//名称
                    strList.Add(m_40017);//回線No.

                    strList.Add(m_40016);//内台No.
                    strList.Add(m_40018);//停留名

                    // Names are taken by position, so the nth name heads matrix row n. There must
                    // be at least as many names as matrix rows in this slice.
                    for (int j = 0; j < count2 - pageCount; j++)
                        strList.Add(pageNameList.ElementAt(j + pageCount));
                    colorList = new ObservableCollection<Color>();
                    for (int j = 0; j < strList.Count; j++) { colorList.Add(Colors.GhostWhite); }
                    trGroup.Rows.Add(GetTableRow(strList, colorList));
                    count3 = 0;
                    // Every slot becomes a table row, so the matrix is printed transposed: slots
                    // run down the page and paging numbers run across.
                    foreach (var equipInfo in detailList)
                    {
                        strList = new ObservableCollection<string>();
                        colorList = new ObservableCollection<Color>();

                        strList.Add(equipInfo.Value.EquipmentNo.ToString());//機器No.
                        strList.Add(equipInfo.Value.Name.ToString());//名称

                        if (equipInfo.Value.LineNo <= 100)
                        {
                            strList.Add("LINE " + equipInfo.Value.LineNo.ToString());
                        }
                        else if (equipInfo.Value.LineNo <= 110)
                        {
                            strList.Add("PA " + (equipInfo.Value.LineNo - 100).ToString());
                        }
                        else
                        {
                            strList.Add("CH " + (equipInfo.Value.LineNo - 110).ToString());
                        }

                        // count3 follows detailList order, the same order in which numberList and
                        // stationNamedList were filled, so each row gets its own station number
                        // and name.
                        strList.Add(numberList[count3]);//内台No.
                        strList.Add(stationNamedList[count3]);//停留名

                        // The five key columns are shaded and the paging columns stay white.
                        colorList.Add(Colors.GhostWhite);
                        colorList.Add(Colors.GhostWhite);
                        colorList.Add(Colors.GhostWhite);
                        colorList.Add(Colors.GhostWhite);
                        colorList.Add(Colors.GhostWhite);

                        for (int j = pageCount; j < count2; j++)
                        {
                            // Matrix row j is paging number j + 1, and column count3 is this slot.
                            if (existList[j, count3])
                            {
                                strList.Add("OK");
                            }
                            else
                            {
                                strList.Add("");
                            }
                            colorList.Add(Colors.White);
                        }
                        trGroup.Rows.Add(GetTableRow(strList, colorList));
                        count3++;
                    }

                    table.RowGroups.Add(trGroup);
                    pageInfo.Blocks.Add(table);
                    // Moves to the next five-number slice, whose table is made when i reaches it.
                    pageCount += 5;
                }
            }

            pageList.ListItems.Add(pageInfo);

            // The list holding the single paging item goes under the paging heading section.
            rootPage.Blocks.Add(pageList);

            // Returned to GetFlowDocumentData, which places it after the system settings.
            return rootPage;
            #endregion
        }
    }
}
