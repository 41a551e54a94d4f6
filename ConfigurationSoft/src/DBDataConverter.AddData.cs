/*
 * Adds the default configuration rows for one newly placed device to the tables held by DB,
 * tagging every row with the shared SystemName. AddData first folds some model names onto combined
 * names and rejects any name outside its accepted list. When both id and eqNo are non-zero, it
 * writes one equipment row, then builds every dependent row from that row's pk: page settings,
 * sampling adjustment, function settings, per-line station data with scan-monitor groups,
 * transfers and audio triggers, and model-specific audio, trunk, console, contact, external-system
 * and key tables. It returns true only after all these rows are added; both earlier exits return
 * false and write nothing.
 */
using System.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// DB更新処理クラス
    /// </summary>
    partial class DBDataConverter
    {
        /// <summary>
        /// 再度データ格納
        /// </summary>
        /// <param name="equipmentName">機器名</param>
        /// <param name="id">Id</param>
        /// <param name="eqNo">機器No</param>
        public bool AddData(string equipmentName, short id, short eqNo)
        {
            // 【現行切替対応】 2005/06/23 CAS11
            if (equipmentName == "N-8510MS" ||
                equipmentName == "N-8515MS")
            {
                // Folds two model names onto one combined name before any other check. Every later
                // switch and comparison in the method sees only the combined name. The equipment
                // and station rows store it as ex_type and sta_type.
                equipmentName = "N-8510/5MS";
            }
            else if (equipmentName == "N-8650DS" ||
                     equipmentName == "N-8640/50DS")
            {
                // Folds two more names in the same way. From here on, the value carried through
                // the method is the mapped name, not the name the caller passed.
                equipmentName = "N-8640DS";
            }

            #region "対象機器に応じた処理"
            // Works as an accepted-name list: the labels below only break out of the switch, and
            // any other name returns false before DB is read or written. That includes null,
            // because a null string in a C# switch goes to default. The match is exact and
            // case-sensitive, so a name with different case or trailing spaces is rejected.
            switch (equipmentName)
            {
                case "N-8000EX":         // N-8000EX：間接接続台（AL）
                case "N-8010EX":         // N-8010EX：間接接続台（MI）
                case "N-8500MS":         // N-8500MS:親機
                case "N-8510/5MS":       // N-8510/5MS(N-85凾`プシステム)CAS12
                case "N-8510MS":         // N-8510MS:親機（MJ）
                case "N-8515MS":         // N-8515MS:親機（MJ）
                case "N-8540DS":         // N-8540DS:デスク型親機
                case "N-8600MS":         // N-8600MS:親機
                case "N-8610MS":         // N-8610:親機
                case "N-8616MS":         // N-8616:親機
                case "N-8610RM":         // N-8610RM:リモコン付親機
                case "N-8640DS":         // N-8640DS,N-8650DS:デスク型親機
                case "N-8650DS":         // N-8640DS,N-8650DS:デスク型親機
                case "N-8640/50DS":      // N-8640/50DS（N-864凾`プシステム）CAS12
                case "N-8000RS":         // N-8000RS:無線送信機
                case "N-8010RS":         // N-8010RS:無線送信機
                case "N-8400RS":         // N-8400RS:無線送信機
                case "N-8000CO":         // N-8000CO:CO局線トランク
                case "N-8000AL":         // N-8000AL:アラーム
                case "N-8000AF":         // N-8000AF:音響操作台
                case "N-8000MI":         // N-8000MI:非常放送主装置
                case "N-8000DI":         // N-8000DI:非常放送受信端末
                case "SX-200IP":         // SX-200iP
                    // Every accepted name reaches this single break; the labels carry no behavior
                    // of their own here.
                    break;
                default:
                    // Rejection path: no table has been touched yet, so returning false here
                    // leaves the data set unchanged.
                    return false;
            }
            #endregion

            #region "初期化"
            // Built before the id check so it is ready for the two equipment columns below. It
            // lists every device number from 1 up to MaxEquipmentSize, separated by commas; for
            // example, a bound of 4 gives 1,2,3,4.
            string equipmentListNo = "";
            // If MaxEquipmentSize is zero or negative, the loop never runs and both columns later
            // receive an empty string.
            for (int equipmentListNoID = 1; equipmentListNoID <= MaxEquipmentSize; equipmentListNoID++)
            {
                // Appends the number in plain decimal form with no padding, so 10 follows 9 as two
                // characters.
                equipmentListNo = equipmentListNo
                                  + equipmentListNoID.ToString();

                // Adds a separator only between entries, so the list never ends with a comma.
                if (equipmentListNoID < MaxEquipmentSize) equipmentListNo = equipmentListNo + ",";
            }
            #endregion

            #region "R択肢の構成情報群格"
            // Both id and eqNo must be non-zero. If either is 0, every insert is skipped and the
            // method falls through to return false, even though the name passed the accepted-name
            // check. Negative values are not rejected here.
            if ((id != 0) && (eqNo != 0))
            {
                #region "機器情報テ`ブルのstn_noの行を追加"
                // NewRow only creates a detached row with the table's columns; nothing is stored
                // in the table until Rows.Add further down.
                System.Data.DataTable eqTable = DB.Equipment;
                System.Data.DataRow eqRow = eqTable.NewRow();

                // SystemName ties the row to the current system; every row written in this method
                // gets the same value in its system_name column.
                eqRow["system_name"] = SystemName;   // システム名,
                eqRow["id"] = id;      // Id,
                // ex_id stores eqNo, while id is the value copied into every other table. eqNo is
                // used once more, for the multicast port below.
                eqRow["ex_id"] = eqNo;      // 機器番号,
                // The equipment key that every dependent row builds on: SystemName, an underscore,
                // and id formatted with at least three digits. For SystemName Sys and id 7 this
                // gives Sys_007. The 000 format pads but does not truncate, so id 1234 gives
                // Sys_1234 and id -5 gives Sys_-005.
                eqRow["pk"] = SystemName + "_"
                                              + id.ToString("000"); // [2009/8/4 時点での主キー
                // For the combined name, the displayed name and the stored type differ: ex_name
                // gets a fixed model string, while ex_type below keeps the combined name. This is
                // the only case where the two columns differ.
                if (equipmentName == "N-8510/5MS") // 【現行切替対応】 2005/05/19 CAS11
                {
                    // N-85凾`プは符d签幛蛞姢趣镖匹啤N-8500MS”を入れる
                    eqRow["ex_name"]        // 名称の定x
                           = "N-8500MS";   // 【暫定】「N-8500MS」
                }
                else
                {
                    // Every other accepted name uses the name, after folding, as both ex_name and
                    // ex_type.
                    eqRow["ex_name"]        // 名称の定x
                           = equipmentName;
                }
                eqRow["ex_type"]        // 型名
                       = equipmentName;
                // Address, subnet and gateway are fixed literals that ignore id. So every device
                // added by this method starts with the same values until they are edited.
                eqRow["ip_address"] = "192.168.1.1";   // IP アドレス,
                eqRow["subnet"] = "255.255.255.0";       // サブネット,
                eqRow["gateway"] = "0.0.0.0";      // ゲートウェイ,
                // The web, TCP and UDP ports are also fixed and identical for every device.
                eqRow["webs_port"] = 80;    // WEBS ポート,
                eqRow["tcp_port"] = 5000;     // TCP ポート,
                eqRow["udp_port"] = 5006;     // UDP ポート,
                // Only the multicast port varies by device: 6000 plus 4 for each step of eqNo
                // above 1. So eqNo 1 gives 6000, eqNo 3 gives 6008 and eqNo 10 gives 6036, which
                // spaces devices four ports apart. The arithmetic is done in int, and a negative
                // eqNo gives a value below 6000, for example 5992 for -1.
                eqRow["multicast_port"] = 6000 // マルチキャスト ポート,

                    // [2006/10/31]
                    + 4 * (eqNo - 1);

                // The WAN values repeat the LAN defaults above and are likewise the same for every
                // device.
                eqRow["wan_ip_addr"] = "192.168.1.1";   // WAN IP アドレス,
                eqRow["wan_webs_port"] = 80;    // WAN WEBS ポート,
                eqRow["wan_tcp_port"] = 5000;     // WAN TCP ポート,
                eqRow["wan_udp_port"] = 5006;     // WAN UDP ポート,
                // network_id, fs, len and range are fixed starting values; range is written as a
                // string, not a number.
                eqRow["network_id"] = 1;    // ネットワークID
                eqRow["fs"] = 16;               // FS
                eqRow["len"] = 64;              // LEN
                eqRow["range"] = "2990";            // RANGE

                // V規追ACAS8
                eqRow["bgm_input_no1"] = "";
                // The remaining BGM input slots, like the first one just above, start as empty
                // strings, so a new device has no BGM input assigned.
                eqRow["bgm_input_no2"] = "";
                eqRow["bgm_input_no3"] = "";
                eqRow["bgm_input_no4"] = "";
                eqRow["bgm_input_no5"] = "";
                eqRow["bgm_input_no6"] = "";
                eqRow["bgm_input_no7"] = "";
                eqRow["bgm_input_no8"] = "";
                // [2008/09/02]
                eqRow["is_receive_multicast"] = equipmentListNo;
                // is_receive_multicast, just above, and is_connectable both receive the full 1 to
                // MaxEquipmentSize list built at the start. When eqNo falls inside that range, the
                // list includes this device's own number.
                eqRow["is_connectable"] = equipmentListNo;

                // Added before any dependent row, and each of those rows reads eqRow["pk"] back
                // instead of recomputing it. If a later Add throws, this row and any others
                // already added stay in their tables, because nothing in this method removes them.
                // Nothing here checks for an existing row, so calling again with the same id
                // produces the same key strings.
                eqTable.Rows.Add(eqRow);
                #endregion

                #region "デバイスページ設定"
                // One page-setting row per device page, numbered 1 to MaxEquipmentSize, matching
                // the device-number list built at the start.
                System.Data.DataTable eqPageTable = DB.EquipmentPagSetting;
                System.Data.DataRow eqPagRow;

                // pagNum is a short counter compared against MaxEquipmentSize. The stored page
                // numbers are 1-based, so the first page of equipment key Sys_007 gets the key
                // Sys_007_001.
                for (short pagNum = 0; pagNum < MaxEquipmentSize; pagNum++)
                {
                    // A fresh row is created on each pass. A DataRow can belong to a table only
                    // once, so adding the same row object twice would throw.
                    eqPagRow = eqPageTable.NewRow();
                    eqPagRow["system_name"] = SystemName; // システム名,
                    eqPagRow["id"] = id;      // Id,
                    // The page key is the equipment key, an underscore, and the 1-based page
                    // number padded to three digits, for example Sys_007_012 for page 12. The char
                    // '_' is joined as text because the left operand is already a string.
                    eqPagRow["pk"] = eqRow["pk"].ToString()
                                                            + '_'
                                                            + (pagNum + 1).ToString("000");   // [2009/8/4 時点での主キー
                    // Cast back to short because pagNum + 1 is an int in C#. The stored number is
                    // the same 1-based value used in the key.
                    eqPagRow["pag_no"] = (short)(pagNum + 1);  // デバイスページ,
                    // All sixteen line flags start false on every page.
                    eqPagRow["line1"] = false;  // 回線1,
                    eqPagRow["line2"] = false;  // 回線2,
                    eqPagRow["line3"] = false;  // 回線3,
                    eqPagRow["line4"] = false;  // 回線4,
                    eqPagRow["line5"] = false;  // 回線5,
                    eqPagRow["line6"] = false;  // 回線6,
                    eqPagRow["line7"] = false;  // 回線7,
                    eqPagRow["line8"] = false;  // 回線8,
                    eqPagRow["line9"] = false;  // 回線9,
                    eqPagRow["line10"] = false;  // 回線10,
                    eqPagRow["line11"] = false;  // 回線11,
                    eqPagRow["line12"] = false;  // 回線12,
                    eqPagRow["line13"] = false;  // 回線13,
                    eqPagRow["line14"] = false;  // 回線14,
                    eqPagRow["line15"] = false;  // 回線15,
                    eqPagRow["line16"] = false;  // 回線16,
                    // Both PA flags start false as well.
                    eqPagRow["pa1"] = false;  // PA1,
                    eqPagRow["pa2"] = false;  // PA2,
                    // 2006/07/12 CAS7対策
                    eqPagRow["contact1"] = false;  // C1,
                    // The contact flags, from contact1 just above through contact16, all start
                    // false.
                    eqPagRow["contact2"] = false;  // C2,
                    eqPagRow["contact3"] = false;  // C3,
                    eqPagRow["contact4"] = false;  // C4,
                    eqPagRow["contact5"] = false;  // C5,
                    eqPagRow["contact6"] = false;  // C6,
                    eqPagRow["contact7"] = false;  // C7,
                    eqPagRow["contact8"] = false;  // C8,
                    eqPagRow["contact9"] = false;  // C9,
                    eqPagRow["contact10"] = false;  // C10,
                    eqPagRow["contact11"] = false;  // C11,
                    eqPagRow["contact12"] = false;  // C12,
                    eqPagRow["contact13"] = false;  // C13,
                    eqPagRow["contact14"] = false;  // C14,
                    eqPagRow["contact15"] = false;  // C15,
                    eqPagRow["contact16"] = false;  // C16,

                    // Each page row is added inside the loop, so a failure on page n leaves pages
                    // 1 to n-1 in the table.
                    eqPageTable.Rows.Add(eqPagRow);
                }
                #endregion
                #region "同期調整情報群格"
                // Exactly one sampling-adjust row per device. It uses the equipment key unchanged
                // instead of extending it.
                System.Data.DataTable Synchro_Table = DB.SamplingAdjust;
                System.Data.DataRow sampling_Row = Synchro_Table.NewRow();

                sampling_Row["system_name"] = SystemName;              // システム名
                sampling_Row["id"] = id;                                 // Id
                sampling_Row["pk"] = eqRow["pk"].ToString();  // [2009/8/4 時点での主キー

                // The sync mode starts as AUTO, and all sixteen destination ports share the same
                // default, 5007.
                sampling_Row["syn_mode"] = "AUTO";                       // {期モ`ド
                sampling_Row["syn1_dest_port"] = 5007;                         // B先ポ`ト1
                sampling_Row["syn2_dest_port"] = 5007;                         // B先ポ`ト2
                sampling_Row["syn3_dest_port"] = 5007;                         // B先ポ`ト3
                sampling_Row["syn4_dest_port"] = 5007;                         // B先ポ`ト4
                sampling_Row["syn5_dest_port"] = 5007;                         // B先ポ`ト5
                sampling_Row["syn6_dest_port"] = 5007;                         // B先ポ`ト6
                sampling_Row["syn7_dest_port"] = 5007;                         // B先ポ`ト7
                sampling_Row["syn8_dest_port"] = 5007;                         // B先ポ`ト8
                sampling_Row["syn9_dest_port"] = 5007;                         // B先ポ`ト9
                sampling_Row["syn10_dest_port"] = 5007;                         // B先ポ`ト10
                sampling_Row["syn11_dest_port"] = 5007;                         // B先ポ`ト11
                sampling_Row["syn12_dest_port"] = 5007;                         // B先ポ`ト12
                sampling_Row["syn13_dest_port"] = 5007;                         // B先ポ`ト13
                sampling_Row["syn14_dest_port"] = 5007;                         // B先ポ`ト14
                sampling_Row["syn15_dest_port"] = 5007;                         // B先ポ`ト15
                sampling_Row["syn16_dest_port"] = 5007;                         // B先ポ`ト16

                Synchro_Table.Rows.Add(sampling_Row);
                #endregion

                #region "機能情報テ`ブルのstn_funcの行を追加"
                // One function-settings row per device, also keyed by the bare equipment key.
                System.Data.DataTable funcTable = DB.Func;
                System.Data.DataRow funcRow = funcTable.NewRow();

                funcRow["system_name"] = SystemName;          // システム名
                funcRow["id"] = id;                             // Id

                funcRow["pk"] = eqRow["pk"].ToString();  // [2009/8/4 時点での主キー
                // All transfer options start disabled, and the abs_xfer window runs from 00:00 to
                // 00:00.
                funcRow["is_abs_xfer"] = false;              // 無く先[送
                funcRow["is_time_xfer"] = false;             // 一 先[送
                funcRow["abs_xfer_start_time"] = "00:00";               // ここから
                funcRow["abs_xfer_end_time"] = "00:00";                // ここまで
                funcRow["is_busy_xfer"] = false;              // `ク[送
                funcRow["is_no_ans_xfer"] = false;            // 你答[送
                // no_ans_time 10 and the zero alert and cnv times are fixed starting numbers. The
                // clock values in this row are written as hour:minute strings.
                funcRow["no_ans_time"] = 10;        // 你答r gA
                funcRow["alert_time"] = 0;      // A_rg

                funcRow["cnv_time"] = 0;   // Q信rg 【N8000C0用】

                // Modes are stored as fixed uppercase keyword strings, here MANUAL and PAGING; the
                // indication mode further down uses CALL_ACTIVATED.
                funcRow["pag_answer_mode"] = "MANUAL";     // un答`モ`ド
                funcRow["pag_priority_mode"] = "PAGING";   // un_xモ`ド

                // is_pag_signal is the only flag in this row that starts true; every other is_
                // flag written here is false.
                funcRow["is_pag_signal"] = true;    // un信骏辉O定
                funcRow["pag_time"] = 0;          // un信rg
                funcRow["oneshot_time"] = 1;      // ワンショットrg

                funcRow["calling_party_indication_mode"]
                       = "CALL_ACTIVATED"; // 停表示モ`ド

                // The main DS output mode and the extension modes 2 to 5 all start as DS_REMOTE.
                // The time trigger stays disabled, with a 00:00 window and a monitor time of 10.
                funcRow["ds_out_mode"] = "DS_REMOTE";          // Dsモ`ド
                funcRow["is_enable_time_trigger"] = false; // rg起倨使用
                funcRow["trigger_start_time"] = "00:00";         // トリガ`rg_始
                funcRow["trigger_end_time"] = "00:00";          // トリガ`rg受理I理
                funcRow["trigger_mon_time"] = 10;   // トリガ`rg
                funcRow["pag_delay"] = 0;       // 放送延rg
                funcRow["is_enable_input_pag_priority"] = false; // 外部入力放送w先の使用
                funcRow["ds_ext_out_mode2"] = "DS_REMOTE"; // Ds端子2モ`ド
                funcRow["ds_ext_out_mode3"] = "DS_REMOTE"; // Ds端子3モ`ド
                funcRow["ds_ext_out_mode4"] = "DS_REMOTE"; // Ds端子4モ`ド
                funcRow["ds_ext_out_mode5"] = "DS_REMOTE"; // Ds端子5モ`ド

                funcTable.Rows.Add(funcRow);
                #endregion

                #region "端末器情報テ`ブルのstn_stnをO定する"
                // These four tables receive the per-line rows. Which of them get rows, and how
                // many, depends on the branch the name takes in the switch below.
                System.Data.DataTable stationTable = DB.Station;
                System.Data.DataTable scanMonitorGroupTable = DB.ScanMonitorGroup;
                System.Data.DataTable xferTable = DB.Transfer;
                System.Data.DataTable audioTriggerTable = DB.AudioTrigger;

                // Set to false only for the three names in the first case of this switch and true
                // for every other name. Only the multi-line branch reads it; the single-line
                // branches set is_enable_pag themselves.
                bool isEnablePag;
                switch (equipmentName)
                {
                    case "N-8000RS":         // N-8000RS:無線送信機
                    case "N-8010RS":         // N-8010RS:無線送信機
                    case "N-8400RS":         // N-8400RS:無線送信機
                        isEnablePag = false;
                        break;
                    default:
                        isEnablePag = true;
                        break;
                }

                // Assigned in each station branch. The scan-monitor, transfer and audio-trigger
                // rows of that branch then read its pk after it is added.
                System.Data.DataRow stnRow;

                switch (equipmentName)
                {
                    case "N-8000EX":         // N-8000EX：間接接続台（AL）
                    case "N-8010EX":         // N-8010EX：間接接続台（MI）
                    case "N-8000RS":         // N-8000RS:無線送信機
                    case "N-8010RS":         // N-8010RS:無線送信機
                    case "N-8400RS":         // N-8400RS:無線送信機
                        #region "N-8000EX:間接接続台（AL）、N-8010EX:間接接続台（MI）、N-8000RS:無線送信機、N-8010RS:無線送信機、N-8400RS:無線送信機"
                        // Lines are numbered 1 to 16. Each line gets one station row, four
                        // scan-monitor rows and one transfer row, so a full pass adds 16, 64 and
                        // 16 rows. For the first label of this case group only, each line also
                        // gets one audio-trigger row.
                        for (int lineNo = 0; lineNo < 16; lineNo++)
                        {
                            stnRow = stationTable.NewRow();
                            stnRow["system_name"] = SystemName; // システム名
                            stnRow["id"] = id;                        // Id
                            // Stored as a 1-based byte, matching the suffix of the key built next.
                            stnRow["line_no"] = (byte)(lineNo + 1);         // 回線番号
                            stnRow["pk"]
                                   = eqRow["pk"].ToString() + '_'
                                    + (lineNo + 1).ToString("000");  // [2009/8/4 時点での主キー

                            // Every line starts with sta_no -1, an empty name and block group 0.
                            stnRow["sta_no"] = -1;      // 端末番号
                            stnRow["sta_name"] = "";                     // 端末名
                            stnRow["block_gr_no"] = 0;  // コントロール`ストラックグル`プ番号

                            // The only column in this branch that depends on the name: false for
                            // the three names caught by the isEnablePag switch, true for the other
                            // two names of this group.
                            stnRow["is_enable_pag"] = isEnablePag;                     // 放送
                            stnRow["is_enable_emerg_pag"] = false;                 // 緊急放送
                            stnRow["is_enable_ctrl"] = false;    // コントロ`ル
                            stnRow["is_enable_monitor"] = false; // モニタ`
                            stnRow["door_sta_timer"] = false;  // 鸣丐if符
                            stnRow["is_enable_emerg_call"] = false;  // 【N8000MI用】非常通信を使用

                            stnRow["is_trigger_setting"] = false;  // トリガ`O定使用 【N8000用】
                            stnRow["receipt_mode"] = false;        // V等通セ使用
                            // Both call-signal flags start true, while the feature flags above all
                            // start false.
                            stnRow["auto_callsig"] = true;         // 自婴护铣け品ｋ菠欷
                            stnRow["manual_callsig"] = true;       // 手佑梓}氒护铣け品ｋ菠欷
                            stnRow["priority_call_level"] = 1;  // 押氆苛_子音量 【N8000MS用】
                            // The recorder, door, calling, called-number and group-member columns
                            // all start as empty strings.
                            stnRow["rec_id"] = "";           // 外部コ`ダ`のおいレコ`ダRecord回りの端末 【N8000MS用】
                            stnRow["door_remote"] = "";      // ron出イロス駅入口
                            stnRow["calling_no"] = "";       // n出番号 【N8000PABX用】
                            stnRow["called_no1"] = "";       // 呼び出し番号1 【N8000PABX用】
                            stnRow["called_no2"] = "";       // 呼び出し番号2 【N8000PABX用】
                            stnRow["called_no3"] = "";       // 呼び出し番号3 【N8000PABX用】
                            stnRow["called_no4"] = "";       // 呼び出し番号4 【N8000PABX用】
                            stnRow["called_no5"] = "";       // 呼び出し番号5 【N8000PABX用】
                            stnRow["called_no6"] = "";       // 呼び出し番号6 【N8000PABX用】
                            stnRow["called_no7"] = "";       // 呼び出し番号7 【N8000PABX用】
                            stnRow["called_no8"] = "";       // 呼び出し番号8 【N8000PABX用】
                            stnRow["gr_member1"] = "";       // 呼び出しグル`プメンバ`1 【N8000PABX用】
                            stnRow["gr_member2"] = "";       // 呼び出しグル`プメンバ`2 【N8000PABX用】
                            stnRow["gr_member3"] = "";       // 呼び出しグル`プメンバ`3 【N8000PABX用】
                            stnRow["gr_member4"] = "";       // 呼び出しグル`プメンバ`4 【N8000PABX用】
                            stnRow["gr_member5"] = "";       // 呼び出しグル`プメンバ`5 【N8000PABX用】
                            stnRow["gr_member6"] = "";       // 呼び出しグル`プメンバ`6 【N8000PABX用】
                            stnRow["gr_member7"] = "";       // 呼び出しグル`プメンバ`7 【N8000PABX用】
                            stnRow["gr_member8"] = "";       // 呼び出しグル`プメンバ`8 【N8000PABX用】
                            stnRow["gr_member9"] = "";       // 呼び出しグル`プメンバ`9 【N8000PABX用】
                            stnRow["gr_member10"] = "";      // 呼び出しグル`プメンバ`10 【N8000PABX用】
                            stnRow["gr_member11"] = "";      // 呼び出しグル`プメンバ`11 【N8000PABX用】
                            stnRow["gr_member12"] = "";      // 呼び出しグル`プメンバ`12 【N8000PABX用】
                            stnRow["gr_member13"] = "";      // 呼び出しグル`プメンバ`13 【N8000PABX用】
                            stnRow["gr_member14"] = "";      // 呼び出しグル`プメンバ`14 【N8000PABX用】
                            stnRow["gr_member15"] = "";      // 呼び出しグル`プメンバ`15 【N8000PABX用】
                            // Mic 2, speaker 3, signal 3 and monitor time 3 are the same levels
                            // used in every station branch of this method.
                            stnRow["mic_level"] = 2;    // Mic音量
                            stnRow["sp_level"] = 3;     // Sp音量
                            stnRow["sig_level"] = 3;        // u号音量
                            stnRow["priority_sta"] = false;      // 先端末
                            stnRow["priority_lim"] = false;      // bI先
                            stnRow["mon_time"] = 3;          // モニタ`rg
                            stnRow["mon_alert"] = "NONE";         // モニタ`Z知音
                            // One-touch slots 7, 8, 9 and 0 and onetouch_oh all start empty.
                            stnRow["onetouch7"] = "";         // ワンタッチサ`ビス7
                            stnRow["onetouch8"] = "";         // ワンタッチサ`ビス8
                            stnRow["onetouch9"] = "";         // ワンタッチサ`ビス9
                            stnRow["onetouch0"] = "";         // ワンタッチサ`ビス0
                            stnRow["onetouch_oh"] = "";       // ワンタッチサ`ビス`Ho氓诘スロ`ガン
                            stnRow["bgm_mode"] = 0;          // BGMモ`ド
                            stnRow["remote"] = 0;             // リモコン
                            stnRow["is_enable_msg_pag"] = false;  // メッセ`ジ放送を使用

                            // [2008/09/02] 追加：下からNで11列
                            stnRow["start_mode"] = "DIAL_OPERATION";
                            // start_mode, set just above, and the columns that follow are keyword
                            // strings and zeros repeated verbatim in the other station branches.
                            stnRow["repeat_param"] = 0;
                            stnRow["msg_pag_id"] = 0;
                            stnRow["interlock_mode"] = "BUSY";
                            stnRow["interlock_contact"] = "";
                            stnRow["rec_mode"] = 0;

                            // The mpag priority is FIRST_ORDER, the direction is SEND, and the
                            // internal eout stays disabled with mode BUSY.
                            stnRow["mpag_priority_order"] = "FIRST_ORDER";
                            stnRow["is_enable_internal_eout"] = false;
                            stnRow["mpag_direction"] = "SEND";
                            stnRow["internal_eout_mode"] = "BUSY";

                            stnRow["is_enable_invalid_mpag"] = false;
                            // The invalid-mpag feature is disabled, and both ends of its window
                            // are 00:00.
                            stnRow["invalid_mpag_start_time"] = "00:00";
                            stnRow["invalid_mpag_stop_time"] = "00:00";
                            // Both speaker flags start true.
                            stnRow["sp_talking"] = true;
                            stnRow["sp_paging"] = true;
                            stnRow["ein_dial"] = "";

                            // [2008/9/25]
                            stnRow["second_call_level"]    // 二q子2音量
                                   = 1;
                            // The third call level starts at 1, like the second just above and
                            // priority_call_level in this branch.
                            stnRow["third_call_level"]    // 三q子3音量
                                   = 1;

                            // [2009/3/12] N85服き办膜蜕赏猡
                            stnRow["talkkey_mode"] = false;
                            // talkkey_mode, just above, is off with a zero timeout, and both
                            // chimes are 0 with chime volume -6. delay_time is written as the
                            // string "0", not a number.
                            stnRow["talkkey_timeout"] = 0;
                            stnRow["start_chime"] = 0;
                            stnRow["end_chime"] = 0;
                            stnRow["chime_vol"] = -6;
                            stnRow["delay_time"] = "0";
                            stnRow["setting_priority"] = 1;

                            // [2009/7/23]
                            stnRow["num_of_rm"] = 0;

                            // [2009/10/15] N8650S初期O定
                            stnRow["is_restriction"] = false;
                            // Restriction is off, the activation code is empty, and long press is
                            // off.
                            stnRow["activation_code"] = "";
                            stnRow["is_long_press"] = false;

                            // msg_mute is 255 for every line of this group, unlike the single-line
                            // branches, where it depends on the name.
                            stnRow["msg_mute"] = 255;

                            // Added before its dependent rows are built; those rows copy its pk by
                            // reading stnRow back.
                            stationTable.Rows.Add(stnRow);

                            #region "スキャンモニタグル`プ"
                            // Four scan-monitor groups per line, numbered 1 to 4.
                            for (int lineScanMonitorGroupNo = 0; lineScanMonitorGroupNo < 4; lineScanMonitorGroupNo++)
                            {
                                System.Data.DataRow scanMonitorGroupRow = scanMonitorGroupTable.NewRow();
                                scanMonitorGroupRow["system_name"] = SystemName; // システム名
                                scanMonitorGroupRow["id"] = id;                        // Id
                                // Repeats the outer line number, so a group row can be matched to
                                // its line without parsing the key.
                                scanMonitorGroupRow["line_no"] = (byte)(lineNo + 1);         // 回線番号
                                scanMonitorGroupRow["pk"]
                                       = stnRow["pk"].ToString()
                                         + '_'
                                         + (lineScanMonitorGroupNo + 1).ToString("000"); // [2009/8/4 時点での主キー

                                scanMonitorGroupRow["group_no"] = (byte)(lineScanMonitorGroupNo + 1); // スキャンモニグル`プ番号
                                // All sixteen member slots of each group start as empty strings.
                                scanMonitorGroupRow["mon_grp_sta1"] = "";          // スキャンモニグル`プN 1端末
                                scanMonitorGroupRow["mon_grp_sta2"] = "";          // スキャンモニグル`プN 2端末
                                scanMonitorGroupRow["mon_grp_sta3"] = "";          // スキャンモニグル`プN 3端末
                                scanMonitorGroupRow["mon_grp_sta4"] = "";          // スキャンモニグル`プN 4端末
                                scanMonitorGroupRow["mon_grp_sta5"] = "";          // スキャンモニグル`プN 5端末
                                scanMonitorGroupRow["mon_grp_sta6"] = "";          // スキャンモニグル`プN 6端末
                                scanMonitorGroupRow["mon_grp_sta7"] = "";          // スキャンモニグル`プN 7端末
                                scanMonitorGroupRow["mon_grp_sta8"] = "";          // スキャンモニグル`プN 8端末
                                scanMonitorGroupRow["mon_grp_sta9"] = "";          // スキャンモニグル`プN 9端末
                                scanMonitorGroupRow["mon_grp_sta10"] = "";          // スキャンモニグル`プN 10端末
                                scanMonitorGroupRow["mon_grp_sta11"] = "";          // スキャンモニグル`プN 11端末
                                scanMonitorGroupRow["mon_grp_sta12"] = "";          // スキャンモニグル`プN 12端末
                                scanMonitorGroupRow["mon_grp_sta13"] = "";          // スキャンモニグル`プN 13端末
                                scanMonitorGroupRow["mon_grp_sta14"] = "";          // スキャンモニグル`プN 14端末
                                scanMonitorGroupRow["mon_grp_sta15"] = "";          // スキャンモニグル`プN 15端末
                                scanMonitorGroupRow["mon_grp_sta16"] = "";          // スキャンモニグル`プN 16端末
                                scanMonitorGroupTable.Rows.Add(scanMonitorGroupRow);
                            }
                            #endregion
                            #region "無移姓_O定"
                            // One transfer row per line. It is keyed by the station key itself
                            // instead of an extension of it, so the station row and transfer row
                            // of a line share a pk.
                            DataRow xferRow = xferTable.NewRow();
                            xferRow["system_name"] = SystemName; // システム名
                            xferRow["id"] = id;                        // Id
                            xferRow["line_no"] = (byte)(lineNo + 1);         // 回線番号
                            xferRow["pk"] = stnRow["pk"].ToString();  // [2009/8/4 時点での主キー
                            // All four transfer targets start empty.
                            xferRow["xfer_abs"] = "";        // 无く先[送
                            xferRow["xfer_busy"] = "";        // `ク[送
                            xferRow["xfer_noans"] = "";        // 你答[送
                            xferRow["xfer_time"] = "";        // 一 先[送
                            xferTable.Rows.Add(xferRow);
                            #endregion

                            #region "オ`ディオトリガ`"
// N-8000EX(AL)の緑Fの端末情報に自恧sTRIGGERの祟}を入れる工程を追加
                            if (equipmentName == "N-8000EX")
                            {
                                // Only the name tested just above gets audio-trigger rows, one per
                                // line, so it ends with sixteen of them. The other four names of
                                // this group get none.
                                DataRow audioTriggerRow = audioTriggerTable.NewRow();
                                audioTriggerRow["system_name"] = SystemName; // システム名
                                audioTriggerRow["id"] = id;                        // Id
                                audioTriggerRow["line_no"] = (byte)(lineNo + 1);         // 回線番号
                                audioTriggerRow["pk"] = stnRow["pk"].ToString(); // [2009/8/4 時点での主キー
                                // The trigger starts disabled in CALL mode, with detect 0 and
                                // duration, level, audio duration and sensitivity all at 5.
                                audioTriggerRow["is_enable_trigger"] = false;
                                audioTriggerRow["trigger_mode"] = "CALL";
                                audioTriggerRow["trigger_eout_id"] = "";
                                audioTriggerRow["trigger_detect"] = 0;
                                audioTriggerRow["trigger_duration"] = 5;
                                audioTriggerRow["trigger_level"] = 5;
                                audioTriggerRow["trigger_audio_duration"] = 5;
                                audioTriggerRow["trigger_sensitivity"] = 5;
                                audioTriggerTable.Rows.Add(audioTriggerRow);
                            }
                            #endregion

                        }
                        // Leaves the switch after all sixteen lines have been written.
                        break;
                        #endregion
                    case "N-8500MS":         // N-8500MS:親機
                    case "N-8540DS":         // N-8540DS:デスク型親機
                    case "N-8600MS":         // N-8600MS:親機
                    case "N-8610MS":         // N-8610:親機
                    case "N-8616MS":         // N-8616:親機
                    case "N-8610RM":         // N-8610RM:リモコン付親機
                    case "N-8640DS":         // N-8640DS,N-8650DS:デスク型親機
                    case "N-8650DS":         // N-8640DS,N-8650DS:デスク型親機
                    case "N-8640/50DS":      // N-8640/50DS（N-864凾`プシステム）CAS12
                    case "N-8000CO":         // N-8000CO:CO局線トランク
                        {
                            stnRow = stationTable.NewRow();
                            stnRow["system_name"] = SystemName;        // システム名
                            stnRow["id"] = id;                   // Id
                            // line_no is the literal 1 and the key suffix is the fixed _001. So
                            // the key has the same form as the first line of the multi-line
                            // branch, for example Sys_007_001.
                            stnRow["line_no"] = 1;                  // 回線番号
                            stnRow["pk"]
                                   = eqRow["pk"].ToString() + "_001";  // [2009/8/4 時点での主キー

                            stnRow["sta_no"] = -1;      // 端末番号
                            // Unlike the multi-line branch, this branch fills sta_type and names
                            // the station after the model.
                            stnRow["sta_type"] = equipmentName;             // 端末型名（N8000Masterのみ使用）
                            stnRow["sta_name"] = equipmentName;             // 端末名
                            stnRow["block_gr_no"] = 0;  // コントロール`ストラックグル`プ番号
                            // The last label of this case group gets is_enable_pag false; every
                            // other name in the group gets true.
                            if (equipmentName == "N-8000CO")
                            {
                                stnRow["is_enable_pag"] = false;
                            }
                            else
                            {
                                stnRow["is_enable_pag"] = true;             // 放送
                            }
                            stnRow["is_enable_emerg_pag"] = false;                 // 緊急放送
                            stnRow["is_enable_ctrl"] = false;                 // コントロ`ル
                            stnRow["is_enable_monitor"] = false;                 // モニタ`
                            stnRow["door_sta_timer"] = false;                 // 鸣丐if符
                            stnRow["is_enable_emerg_call"] = false;                 // 【N8000MI用】非常通信を使用

                            stnRow["is_trigger_setting"] = false;                 // トリガ`O定使用 【N8000用】
                            stnRow["receipt_mode"] = false;                 // V等通セ使用
                            stnRow["auto_callsig"] = true;         // 自婴护铣け品ｋ菠欷
                            stnRow["manual_callsig"] = true;       // 手佑梓}氒护铣け品ｋ菠欷
                            // The same name also gets priority_call_level 2 instead of 1.
                            if (equipmentName == "N-8000CO")
                            {
                                stnRow["priority_call_level"] = 2;            // 押氆苛_子音量 【N8000MS用】
                            }
                            else
                            {
                                stnRow["priority_call_level"] = 1;  // 押氆苛_子音量 【N8000MS用】
                            }
                                    // [2008/9/24] N8500MSはM去し
                            stnRow["second_call_level"]    // 二q子2音量
                                   = 1;
                            // The second and third call levels start at 1 for every name in this
                            // branch.
                            stnRow["third_call_level"]    // 三q子3音量
                                   = 1;

                            stnRow["talkkey_mode"] = false;
                            stnRow["talkkey_timeout"] = 0;
                            stnRow["start_chime"] = 0;
                            stnRow["end_chime"] = 0;
                            stnRow["chime_vol"] = -6;
                            stnRow["delay_time"] = "0";
                            stnRow["setting_priority"] = 1;
                            stnRow["num_of_rm"] = 0;

                            stnRow["rec_id"] = "";           // 外部コ`ダ`のおいレコ`ダRecord回りの端末 【N8000MS用】
                            stnRow["door_remote"] = "";      // ron出イロス駅入口
                            stnRow["calling_no"] = "";       // n出番号 【N8000PABX用】
                            stnRow["called_no1"] = "";       // 呼び出し番号1 【N8000PABX用】
                            stnRow["called_no2"] = "";       // 呼び出し番号2 【N8000PABX用】
                            stnRow["called_no3"] = "";       // 呼び出し番号3 【N8000PABX用】
                            stnRow["called_no4"] = "";       // 呼び出し番号4 【N8000PABX用】
                            stnRow["called_no5"] = "";       // 呼び出し番号5 【N8000PABX用】
                            stnRow["called_no6"] = "";       // 呼び出し番号6 【N8000PABX用】
                            stnRow["called_no7"] = "";       // 呼び出し番号7 【N8000PABX用】
                            stnRow["called_no8"] = "";       // 呼び出し番号8 【N8000PABX用】
                            stnRow["gr_member1"] = "";       // 呼び出しグル`プメンバ`1 【N8000PABX用】
                            stnRow["gr_member2"] = "";       // 呼び出しグル`プメンバ`2 【N8000PABX用】
                            stnRow["gr_member3"] = "";       // 呼び出しグル`プメンバ`3 【N8000PABX用】
                            stnRow["gr_member4"] = "";       // 呼び出しグル`プメンバ`4 【N8000PABX用】
                            stnRow["gr_member5"] = "";       // 呼び出しグル`プメンバ`5 【N8000PABX用】
                            stnRow["gr_member6"] = "";       // 呼び出しグル`プメンバ`6 【N8000PABX用】
                            stnRow["gr_member7"] = "";       // 呼び出しグル`プメンバ`7 【N8000PABX用】
                            stnRow["gr_member8"] = "";       // 呼び出しグル`プメンバ`8 【N8000PABX用】
                            stnRow["gr_member9"] = "";       // 呼び出しグル`プメンバ`9 【N8000PABX用】
                            stnRow["gr_member10"] = "";      // 呼び出しグル`プメンバ`10 【N8000PABX用】
                            stnRow["gr_member11"] = "";      // 呼び出しグル`プメンバ`11 【N8000PABX用】
                            stnRow["gr_member12"] = "";      // 呼び出しグル`プメンバ`12 【N8000PABX用】
                            stnRow["gr_member13"] = "";      // 呼び出しグル`プメンバ`13 【N8000PABX用】
                            stnRow["gr_member14"] = "";      // 呼び出しグル`プメンバ`14 【N8000PABX用】
                            stnRow["gr_member15"] = "";      // 呼び出しグル`プメンバ`15 【N8000PABX用】
                            stnRow["mic_level"] = 2;  // Mic音量
                            stnRow["sp_level"] = 3;   // Sp音量
                            stnRow["sig_level"] = 3;        // u号音量
                            stnRow["priority_sta"] = false;      // 先端末
                            stnRow["priority_lim"] = false;      // bI先
                            stnRow["mon_time"] = 3;          // モニタ`rg
                            stnRow["mon_alert"] = "NONE";         // モニタ`Z知音
                            stnRow["onetouch7"] = "";         // ワンタッチサ`ビス7
                            stnRow["onetouch8"] = "";         // ワンタッチサ`ビス8
                            stnRow["onetouch9"] = "";         // ワンタッチサ`ビス9
                            stnRow["onetouch0"] = "";         // ワンタッチサ`ビス0
                            stnRow["onetouch_oh"] = "";       // ワンタッチサ`ビス`Ho氓诘スロ`ガン
                            stnRow["bgm_mode"] = 0;          // BGMモ`ド
                            stnRow["remote"] = 0;             // リモコン
                            stnRow["is_enable_msg_pag"] = false;                 // メッセ`ジ放送を使用

                            // [2008/09/02] 追加：下からNで11列
                            stnRow["start_mode"] = "DIAL_OPERATION";
                            stnRow["repeat_param"] = 0;
                            stnRow["msg_pag_id"] = 0;
                            stnRow["interlock_mode"] = "BUSY";
                            stnRow["interlock_contact"] = "";
                            stnRow["rec_mode"] = 0;

                            stnRow["mpag_priority_order"] = "FIRST_ORDER";
                            stnRow["is_enable_internal_eout"] = false;
                            stnRow["mpag_direction"] = "SEND";
                            stnRow["internal_eout_mode"] = "BUSY";

                            stnRow["is_enable_invalid_mpag"] = false;
                            stnRow["invalid_mpag_start_time"] = "00:00";
                            stnRow["invalid_mpag_stop_time"] = "00:00";
                            stnRow["sp_talking"] = true;
                            stnRow["sp_paging"] = true;
                            stnRow["ein_dial"] = "";

                            // [2009/10/15] N8650S初期O定
                            stnRow["is_restriction"] = false;                  // 使用制限
                            stnRow["activation_code"] = "";                 // 制限解除コ`ド
                            stnRow["is_long_press"] = false;               // ロングプレスを使用

                            // msg_mute starts at 0 when the name equals one of the three values in
                            // this test, and at 255 otherwise.
                            if (equipmentName == "N-8510/5MS"       // 【現行切替対応】 2005/06/23 CAS11
                                || equipmentName == "N-8610MS"
                                || equipmentName == "N-8616MS")
                            {
                                stnRow["msg_mute"] = 0;   // メッセ`ジミュ`トは、0に
                            }
                            else
                            {
                                stnRow["msg_mute"] = 255; // メッセ`ジミュ`ト
                            }

                            // The same order as before: the station row goes in first, then the
                            // rows keyed from it.
                            stationTable.Rows.Add(stnRow);

                            #region "スキャンモニタグル`プ"
                            for (int targetScanMonitorGroupNo = 0; targetScanMonitorGroupNo < 4; targetScanMonitorGroupNo++)
                            {
                                System.Data.DataRow scanMonitorGroupRow = scanMonitorGroupTable.NewRow();
                                scanMonitorGroupRow["system_name"] = SystemName; // システム名
                                scanMonitorGroupRow["id"] = id;                        // Id
                                scanMonitorGroupRow["line_no"] = 1;                       //回線番号
                                scanMonitorGroupRow["pk"]
                                       = stnRow["pk"].ToString()
                                         + "_" + (targetScanMonitorGroupNo + 1).ToString("000");  // [2009/8/4 時点での主キー
                                scanMonitorGroupRow["group_no"] = (byte)(targetScanMonitorGroupNo + 1); // スキャンモニグル`プ番号
                                scanMonitorGroupRow["mon_grp_sta1"] = "";          // スキャンモニグル`プN 1端末
                                scanMonitorGroupRow["mon_grp_sta2"] = "";          // スキャンモニグル`プN 2端末
                                scanMonitorGroupRow["mon_grp_sta3"] = "";          // スキャンモニグル`プN 3端末
                                scanMonitorGroupRow["mon_grp_sta4"] = "";          // スキャンモニグル`プN 4端末
                                scanMonitorGroupRow["mon_grp_sta5"] = "";          // スキャンモニグル`プN 5端末
                                scanMonitorGroupRow["mon_grp_sta6"] = "";          // スキャンモニグル`プN 6端末
                                scanMonitorGroupRow["mon_grp_sta7"] = "";          // スキャンモニグル`プN 7端末
                                scanMonitorGroupRow["mon_grp_sta8"] = "";          // スキャンモニグル`プN 8端末
                                scanMonitorGroupRow["mon_grp_sta9"] = "";          // スキャンモニグル`プN 9端末
                                scanMonitorGroupRow["mon_grp_sta10"] = "";          // スキャンモニグル`プN 10端末
                                scanMonitorGroupRow["mon_grp_sta11"] = "";          // スキャンモニグル`プN 11端末
                                scanMonitorGroupRow["mon_grp_sta12"] = "";          // スキャンモニグル`プN 12端末
                                scanMonitorGroupRow["mon_grp_sta13"] = "";          // スキャンモニグル`プN 13端末
                                scanMonitorGroupRow["mon_grp_sta14"] = "";          // スキャンモニグル`プN 14端末
                                scanMonitorGroupRow["mon_grp_sta15"] = "";          // スキャンモニグル`プN 15端末
                                scanMonitorGroupRow["mon_grp_sta16"] = "";          // スキャンモニグル`プN 16端末
                                scanMonitorGroupTable.Rows.Add(scanMonitorGroupRow);
                            }
                            #endregion
                            #region "無移姓_O定"
                            // The transfer row shares the station key, as in the multi-line
                            // branch.
                            System.Data.DataRow transferRow = xferTable.NewRow();
                            transferRow["system_name"] = SystemName; // システム名
                            transferRow["id"] = id;                        // Id
                            transferRow["line_no"] = 1;                       //回線番号
                            transferRow["pk"] = stnRow["pk"].ToString();  // [2009/8/4 時点での主キー
                            transferRow["xfer_abs"] = "";        // 无く先[送
                            transferRow["xfer_busy"] = "";        // `ク[送
                            transferRow["xfer_noans"] = "";        // 你答[送
                            transferRow["xfer_time"] = "";        // 一 先[送
                            xferTable.Rows.Add(transferRow);
                            #endregion

                            #region "オ`ディオトリガ`"
                            // [2008/09/02] スキャンモニタグル`プ：初期レコ`ドをチェックし、N8540DSのみに自セ`トで追加
                            if (equipmentName == "N-8640DS")// [2009/1/9] 【现行切替対応】
                            {
                                DataRow audioTriggerRow = audioTriggerTable.NewRow();
                                audioTriggerRow["system_name"] = SystemName; // システム名
                                audioTriggerRow["id"] = id;                        // Id
                                audioTriggerRow["line_no"] = 1;                       // 回線番号
                                audioTriggerRow["pk"] = stnRow["pk"].ToString(); // [2009/8/4 時点での主キー
                                audioTriggerRow["is_enable_trigger"] = false;
                                audioTriggerRow["trigger_mode"] = "CALL";
                                audioTriggerRow["trigger_eout_id"] = "";
                                audioTriggerRow["trigger_detect"] = 0;
                                audioTriggerRow["trigger_duration"] = 5;
                                audioTriggerRow["trigger_level"] = 5;
                                audioTriggerRow["trigger_audio_duration"] = 5;
                                audioTriggerRow["trigger_sensitivity"] = 5;
                                audioTriggerTable.Rows.Add(audioTriggerRow);
                            }
                            #endregion
                        }
                        // Ends the single-line group.
                        break;
                    // Branch for the combined name produced at the top. It builds the same
                    // single-line set as the branch above, without an audio-trigger row, but names
                    // the station with a fixed model string while sta_type keeps the combined
                    // name.
                    case "N-8510/5MS":      // 【現行切替対応】 2005/06/23 CAS11
                    case "N-8510MS":
                    case "N-8515MS":
                        {
                            stnRow = stationTable.NewRow();
                            stnRow["system_name"] = SystemName;              // システム名
                            stnRow["id"] = id;                         // Id
                            stnRow["line_no"] = 1;                        // 回線番号
                            stnRow["pk"]
                                   = eqRow["pk"].ToString() + "_001";    // [2009/8/4 時点での主キー

                            stnRow["sta_no"] = -1;          // 端末番号
                            stnRow["sta_type"] = equipmentName;                 // 端末型名（N8000Masterのみ使用）
                            // A fixed string, matching the ex_name written for the combined name
                            // in the equipment row.
                            stnRow["sta_name"] = "N-8500MS";                // 端末名
                            stnRow["block_gr_no"] = 0;      // コントロール`ストラックグル`プ番号
                            // is_enable_pag is true for every name in this branch.
                            stnRow["is_enable_pag"] = true;                     // 放送
                            stnRow["is_enable_emerg_pag"] = false;                     // 緊急放送
                            stnRow["is_enable_ctrl"] = false;                     // コントロ`ル
                            stnRow["is_enable_monitor"] = false;                     // モニタ`
                            stnRow["door_sta_timer"] = false;                     // 鸣丐if符
                            stnRow["is_enable_emerg_call"] = false;                     // 【N8000MI用】非常通信を使用

                            stnRow["is_trigger_setting"] = false;                     // トリガ`O定使用 【N8000用】
                            stnRow["receipt_mode"] = false;                     // V等通セ使用
                            stnRow["auto_callsig"] = true;             // 自婴护铣け品ｋ菠欷
                            stnRow["manual_callsig"] = true;           // 手佑梓}氒护铣け品ｋ菠欷
                            stnRow["priority_call_level"] = 1;      // 押氆苛_子音量 【N8000MS用】

                                    // [2008/9/24] N8500MSはM去し
                            stnRow["second_call_level"]    // 二q子2音量
                                   = 1;
                            stnRow["third_call_level"]    // 三q子3音量
                                   = 1;

                            stnRow["talkkey_mode"] = false;
                            stnRow["talkkey_timeout"] = 0;
                            stnRow["start_chime"] = 0;
                            stnRow["end_chime"] = 0;
                            stnRow["chime_vol"] = -6;
                            stnRow["delay_time"] = "0";
                            stnRow["setting_priority"] = 1;
                            stnRow["num_of_rm"] = 0;

                            stnRow["rec_id"] = "";               // 外部コ`ダ`のおいレコ`ダRecord回りの端末 【N8000MS用】
                            stnRow["door_remote"] = "";            // ron出イロス駅入口
                            stnRow["calling_no"] = "";             // n出番号 【N8000PABX用】
                            stnRow["called_no1"] = "";             // 呼び出し番号1 【N8000PABX用】
                            stnRow["called_no2"] = "";             // 呼び出し番号2 【N8000PABX用】
                            stnRow["called_no3"] = "";             // 呼び出し番号3 【N8000PABX用】
                            stnRow["called_no4"] = "";             // 呼び出し番号4 【N8000PABX用】
                            stnRow["called_no5"] = "";           // 呼び出し番号5 【N8000PABX用】
                            stnRow["called_no6"] = "";           // 呼び出し番号6 【N8000PABX用】
                            stnRow["called_no7"] = "";           // 呼び出し番号7 【N8000PABX用】
                            stnRow["called_no8"] = "";           // 呼び出し番号8 【N8000PABX用】
                            stnRow["gr_member1"] = "";         // 呼び出しグル`プメンバ`1 【N8000PABX用】
                            stnRow["gr_member2"] = "";         // 呼び出しグル`プメンバ`2 【N8000PABX用】
                            stnRow["gr_member3"] = "";         // 呼び出しグル`プメンバ`3 【N8000PABX用】
                            stnRow["gr_member4"] = "";         // 呼び出しグル`プメンバ`4 【N8000PABX用】
                            stnRow["gr_member5"] = "";         // 呼び出しグル`プメンバ`5 【N8000PABX用】
                            stnRow["gr_member6"] = "";         // 呼び出しグル`プメンバ`6 【N8000PABX用】
                            stnRow["gr_member7"] = "";         // 呼び出しグル`プメンバ`7 【N8000PABX用】
                            stnRow["gr_member8"] = "";         // 呼び出しグル`プメンバ`8 【N8000PABX用】
                            stnRow["gr_member9"] = "";         // 呼び出しグル`プメンバ`9 【N8000PABX用】
                            stnRow["gr_member10"] = "";         // 呼び出しグル`プメンバ`10 【N8000PABX用】
                            stnRow["gr_member11"] = "";         // 呼び出しグル`プメンバ`11 【N8000PABX用】
                            stnRow["gr_member12"] = "";         // 呼び出しグル`プメンバ`12 【N8000PABX用】
                            stnRow["gr_member13"] = "";         // 呼び出しグル`プメンバ`13 【N8000PABX用】
                            stnRow["gr_member14"] = "";         // 呼び出しグル`プメンバ`14 【N8000PABX用】
                            stnRow["gr_member15"] = "";         // 呼び出しグル`プメンバ`15 【N8000PABX用】
                            stnRow["mic_level"] = 2;     // Mic音量
                            stnRow["sp_level"] = 3;      // Sp音量
                            stnRow["sig_level"] = 3;           // u号音量
                            stnRow["priority_sta"] = false;         // 先端末
                            stnRow["priority_lim"] = false;         // bI先
                            stnRow["mon_time"] = 3;             // モニタ`rg
                            stnRow["mon_alert"] = "NONE";            // モニタ`Z知音
                            stnRow["onetouch7"] = "";            // ワンタッチサ`ビス7
                            stnRow["onetouch8"] = "";            // ワンタッチサ`ビス8
                            stnRow["onetouch9"] = "";            // ワンタッチサ`ビス9
                            stnRow["onetouch0"] = "";            // ワンタッチサ`ビス0
                            stnRow["onetouch_oh"] = "";          // ワンタッチサ`ビス`Ho氓诘スロ`ガン
                            stnRow["bgm_mode"] = 0;             // BGMモ`ド
                            stnRow["remote"] = 0;                // リモコン
                            stnRow["is_enable_msg_pag"] = false;                     // メッセ`ジ放送を使用

                            // [2008/09/02] 追加：下からNで11列
                            stnRow["start_mode"] = "DIAL_OPERATION";
                            stnRow["repeat_param"] = 0;
                            stnRow["msg_pag_id"] = 0;
                            stnRow["interlock_mode"] = "BUSY";
                            stnRow["interlock_contact"] = "";
                            stnRow["rec_mode"] = 0;
                            stnRow["mpag_priority_order"] = "FIRST_ORDER";
                            stnRow["is_enable_internal_eout"] = false;
                            stnRow["mpag_direction"] = "SEND";
                            stnRow["internal_eout_mode"] = "BUSY";
                            stnRow["is_enable_invalid_mpag"] = false;
                            stnRow["invalid_mpag_start_time"] = "00:00";
                            stnRow["invalid_mpag_stop_time"] = "00:00";
                            stnRow["sp_talking"] = true;
                            stnRow["sp_paging"] = true;
                            stnRow["ein_dial"] = "";

                            // [2009/10/15] N8650S初期O定
                            stnRow["is_restriction"] = false;                  // 使用制限
                            stnRow["activation_code"] = "";                 // 制限解除コ`ド
                            stnRow["is_long_press"] = false;               // ロングプレスを使用

                            // 【現行切替対応】 2005/06/23 CAS11
                            if (equipmentName == "N-8510/5MS"
                                || equipmentName == "N-8610MS"
                                || equipmentName == "N-8616MS")
                            {
                                // The name reaching this branch is the combined one produced at
                                // the top, so this test holds and msg_mute starts at 0.
                                stnRow["msg_mute"] = 0;   // メッセ`ジミュ`トは、0に
                            }
                            else
                            {
                                stnRow["msg_mute"] = 255; // メッセ`ジミュ`ト
                            }

                            // The station row goes in before the rows derived from its key.
                            stationTable.Rows.Add(stnRow);

                            #region "スキャンモニタグル`プ"
                            // Despite its name, this counter counts scan-monitor groups 1 to 4;
                            // line_no stays 1 for every row it writes.
                            for (int lineNo = 0; lineNo < 4; lineNo++)
                            {
                                System.Data.DataRow scanMonitorGroupRow = scanMonitorGroupTable.NewRow();
                                scanMonitorGroupRow["system_name"] = SystemName; // システム名
                                scanMonitorGroupRow["id"] = id;                        // Id
                                scanMonitorGroupRow["line_no"] = 1;                       //回線番号
                                scanMonitorGroupRow["pk"]
                                       = stnRow["pk"].ToString()
                                          + '_'
                                          + (lineNo + 1).ToString("000");  // [2009/8/4 時点での主キー
                                scanMonitorGroupRow["group_no"]
                                       = (byte)(lineNo + 1); //スキャンモニグル`プ番号
                                scanMonitorGroupRow["mon_grp_sta1"] = "";          // スキャンモニグル`プN 1端末
                                scanMonitorGroupRow["mon_grp_sta2"] = "";          // スキャンモニグル`プN 2端末
                                scanMonitorGroupRow["mon_grp_sta3"] = "";          // スキャンモニグル`プN 3端末
                                scanMonitorGroupRow["mon_grp_sta4"] = "";          // スキャンモニグル`プN 4端末
                                scanMonitorGroupRow["mon_grp_sta5"] = "";          // スキャンモニグル`プN 5端末
                                scanMonitorGroupRow["mon_grp_sta6"] = "";          // スキャンモニグル`プN 6端末
                                scanMonitorGroupRow["mon_grp_sta7"] = "";          // スキャンモニグル`プN 7端末
                                scanMonitorGroupRow["mon_grp_sta8"] = "";          // スキャンモニグル`プN 8端末
                                scanMonitorGroupRow["mon_grp_sta9"] = "";          // スキャンモニグル`プN 9端末
                                scanMonitorGroupRow["mon_grp_sta10"] = "";          // スキャンモニグル`プN 10端末
                                scanMonitorGroupRow["mon_grp_sta11"] = "";          // スキャンモニグル`プN 11端末
                                scanMonitorGroupRow["mon_grp_sta12"] = "";          // スキャンモニグル`プN 12端末
                                scanMonitorGroupRow["mon_grp_sta13"] = "";          // スキャンモニグル`プN 13端末
                                scanMonitorGroupRow["mon_grp_sta14"] = "";          // スキャンモニグル`プN 14端末
                                scanMonitorGroupRow["mon_grp_sta15"] = "";          // スキャンモニグル`プN 15端末
                                scanMonitorGroupRow["mon_grp_sta16"] = "";          // スキャンモニグル`プN 16端末
                                scanMonitorGroupTable.Rows.Add(scanMonitorGroupRow);
                            }
                            #endregion
                            #region "無移姓_O定"
                            // One transfer row, sharing the station key.
                            System.Data.DataRow transferRow = xferTable.NewRow();
                            transferRow["system_name"] = SystemName; // システム名
                            transferRow["id"] = id;                        // Id
                            transferRow["line_no"] = 1;                       //回線番号
                            transferRow["pk"] = stnRow["pk"].ToString();  // [2009/8/4 時点での主キー
                            transferRow["xfer_abs"] = "";        // 无く先[送
                            transferRow["xfer_busy"] = "";        // `ク[送
                            transferRow["xfer_noans"] = "";        // 你答[送
                            transferRow["xfer_time"] = "";        // 一 先[送
                            xferTable.Rows.Add(transferRow);
                            #endregion
                        }

                        // No audio-trigger row is written in this branch.
                        break;
                    // Single-name branch with the same single-line set. It differs from the groups
                    // above in receipt_mode, which starts true, and in msg_mute, which is fixed at
                    // 255, and it writes no audio-trigger row.
                    case "N-8000AL":         // N-8000AL:アラーム
                        {
                            stnRow = stationTable.NewRow();
                            stnRow["system_name"] = SystemName;        // システム名
                            stnRow["id"] = id;                   // Id
                            stnRow["line_no"] = 1;                  // 回線番号
                            stnRow["pk"]
                                   = eqRow["pk"].ToString() + "_001";  // [2009/8/4 時点での主キー

                            stnRow["sta_no"] = -1;      // 端末番号
                            stnRow["sta_type"] = equipmentName;             // 端末型名（N8000Masterのみ使用）
                            stnRow["sta_name"] = equipmentName;             // 端末名
                            stnRow["block_gr_no"] = 0;  // コントロール`ストラックグル`プ番号
                            stnRow["is_enable_pag"] = true;             // 放送
                            stnRow["is_enable_emerg_pag"] = false;                 // 緊急放送
                            stnRow["is_enable_ctrl"] = false;                 // コントロ`ル
                            stnRow["is_enable_monitor"] = false;                 // モニタ`
                            stnRow["door_sta_timer"] = false;                 // 鸣丐if符
                            stnRow["is_enable_emerg_call"] = false;                 // 【N8000MI用】非常通信を使用

                            stnRow["is_trigger_setting"] = false;                 // トリガ`O定使用 【N8000用】
                            // receipt_mode is true only in this branch; every other station row
                            // written by this method sets it false.
                            stnRow["receipt_mode"] = true;                 // V等通セ使用
                            stnRow["auto_callsig"] = true;         // 自婴护铣け品ｋ菠欷
                            stnRow["manual_callsig"] = true;       // 手佑梓}氒护铣け品ｋ菠欷
                            stnRow["priority_call_level"] = 1;  // 押氆苛_子音量 【N8000MS用】
                            // The call levels are set on one line each here, but they take the
                            // same values, 1 and 1, as in the other branches.
                            stnRow["second_call_level"] = 1;    // 二q子2音量
                            stnRow["third_call_level"] = 1;    // 三q子3音量

                            stnRow["talkkey_mode"] = false;
                            stnRow["talkkey_timeout"] = 0;
                            stnRow["start_chime"] = 0;
                            stnRow["end_chime"] = 0;
                            stnRow["chime_vol"] = -6;
                            stnRow["delay_time"] = "0";
                            stnRow["setting_priority"] = 1;
                            stnRow["num_of_rm"] = 0;

                            stnRow["rec_id"] = "";           // 外部コ`ダ`のおいレコ`ダRecord回りの端末 【N8000MS用】
                            stnRow["door_remote"] = "";      // ron出イロス駅入口
                            stnRow["calling_no"] = "";       // n出番号 【N8000PABX用】
                            stnRow["called_no1"] = "";       // 呼び出し番号1 【N8000PABX用】
                            stnRow["called_no2"] = "";       // 呼び出し番号2 【N8000PABX用】
                            stnRow["called_no3"] = "";       // 呼び出し番号3 【N8000PABX用】
                            stnRow["called_no4"] = "";       // 呼び出し番号4 【N8000PABX用】
                            stnRow["called_no5"] = "";       // 呼び出し番号5 【N8000PABX用】
                            stnRow["called_no6"] = "";       // 呼び出し番号6 【N8000PABX用】
                            stnRow["called_no7"] = "";       // 呼び出し番号7 【N8000PABX用】
                            stnRow["called_no8"] = "";       // 呼び出し番号8 【N8000PABX用】
                            stnRow["gr_member1"] = "";       // 呼び出しグル`プメンバ`1 【N8000PABX用】
                            stnRow["gr_member2"] = "";       // 呼び出しグル`プメンバ`2 【N8000PABX用】
                            stnRow["gr_member3"] = "";       // 呼び出しグル`プメンバ`3 【N8000PABX用】
                            stnRow["gr_member4"] = "";       // 呼び出しグル`プメンバ`4 【N8000PABX用】
                            stnRow["gr_member5"] = "";       // 呼び出しグル`プメンバ`5 【N8000PABX用】
                            stnRow["gr_member6"] = "";       // 呼び出しグル`プメンバ`6 【N8000PABX用】
                            stnRow["gr_member7"] = "";       // 呼び出しグル`プメンバ`7 【N8000PABX用】
                            stnRow["gr_member8"] = "";       // 呼び出しグル`プメンバ`8 【N8000PABX用】
                            stnRow["gr_member9"] = "";       // 呼び出しグル`プメンバ`9 【N8000PABX用】
                            stnRow["gr_member10"] = "";      // 呼び出しグル`プメンバ`10 【N8000PABX用】
                            stnRow["gr_member11"] = "";      // 呼び出しグル`プメンバ`11 【N8000PABX用】
                            stnRow["gr_member12"] = "";      // 呼び出しグル`プメンバ`12 【N8000PABX用】
                            stnRow["gr_member13"] = "";      // 呼び出しグル`プメンバ`13 【N8000PABX用】
                            stnRow["gr_member14"] = "";      // 呼び出しグル`プメンバ`14 【N8000PABX用】
                            stnRow["gr_member15"] = "";      // 呼び出しグル`プメンバ`15 【N8000PABX用】
                            stnRow["mic_level"] = 2;  // Mic音量
                            stnRow["sp_level"] = 3;   // Sp音量
                            stnRow["sig_level"] = 3;        // u号音量
                            stnRow["priority_sta"] = false;      // 先端末
                            stnRow["priority_lim"] = false;      // bI先
                            stnRow["mon_time"] = 3;          // モニタ`rg
                            stnRow["mon_alert"] = "NONE";         // モニタ`Z知音
                            stnRow["onetouch7"] = "";         // ワンタッチサ`ビス7
                            stnRow["onetouch8"] = "";         // ワンタッチサ`ビス8
                            stnRow["onetouch9"] = "";         // ワンタッチサ`ビス9
                            stnRow["onetouch0"] = "";         // ワンタッチサ`ビス0
                            stnRow["onetouch_oh"] = "";       // ワンタッチサ`ビス`Ho氓诘スロ`ガン
                            stnRow["bgm_mode"] = 0;          // BGMモ`ド
                            stnRow["remote"] = 0;             // リモコン
                            stnRow["is_enable_msg_pag"] = false;                 // メッセ`ジ放送を使用

                            stnRow["start_mode"] = "DIAL_OPERATION";
                            stnRow["repeat_param"] = 0;
                            stnRow["msg_pag_id"] = 0;
                            stnRow["interlock_mode"] = "BUSY";
                            stnRow["interlock_contact"] = "";
                            stnRow["rec_mode"] = 0;

                            stnRow["mpag_priority_order"] = "FIRST_ORDER";
                            stnRow["is_enable_internal_eout"] = false;
                            stnRow["mpag_direction"] = "SEND";
                            stnRow["internal_eout_mode"] = "BUSY";

                            stnRow["is_enable_invalid_mpag"] = false;
                            stnRow["invalid_mpag_start_time"] = "00:00";
                            stnRow["invalid_mpag_stop_time"] = "00:00";
                            stnRow["sp_talking"] = true;
                            stnRow["sp_paging"] = true;
                            stnRow["ein_dial"] = "";

                            stnRow["is_restriction"] = false;                  // 使用制限
                            stnRow["activation_code"] = "";                 // 制限解除コ`ド
                            stnRow["is_long_press"] = false;               // ロングプレスを使用

                            // Fixed at 255 for this name, with no name test.
                            stnRow["msg_mute"] = 255; // メッセ`ジミュ`ト

                            stationTable.Rows.Add(stnRow);

                            #region "スキャンモニタグル`プ"
                            for (int groupNo = 0; groupNo < 4; groupNo++)
                            {
                                System.Data.DataRow scanMonitorGroupRow = scanMonitorGroupTable.NewRow();
                                scanMonitorGroupRow["system_name"] = SystemName; // システム名
                                scanMonitorGroupRow["id"] = id;                        // Id
                                scanMonitorGroupRow["line_no"] = 1;                       //回線番号
                                scanMonitorGroupRow["pk"]
                                       = stnRow["pk"].ToString()
                                         + '_'
                                         + (groupNo + 1).ToString("000");  // [2009/8/4 時点での主キー
                                scanMonitorGroupRow["group_no"] = (byte)(groupNo + 1); // スキャンモニグル`プ番号
                                scanMonitorGroupRow["mon_grp_sta1"] = "";          // スキャンモニグル`プN 1端末
                                scanMonitorGroupRow["mon_grp_sta2"] = "";          // スキャンモニグル`プN 2端末
                                scanMonitorGroupRow["mon_grp_sta3"] = "";          // スキャンモニグル`プN 3端末
                                scanMonitorGroupRow["mon_grp_sta4"] = "";          // スキャンモニグル`プN 4端末
                                scanMonitorGroupRow["mon_grp_sta5"] = "";          // スキャンモニグル`プN 5端末
                                scanMonitorGroupRow["mon_grp_sta6"] = "";          // スキャンモニグル`プN 6端末
                                scanMonitorGroupRow["mon_grp_sta7"] = "";          // スキャンモニグル`プN 7端末
                                scanMonitorGroupRow["mon_grp_sta8"] = "";          // スキャンモニグル`プN 8端末
                                scanMonitorGroupRow["mon_grp_sta9"] = "";          // スキャンモニグル`プN 9端末
                                scanMonitorGroupRow["mon_grp_sta10"] = "";          // スキャンモニグル`プN 10端末
                                scanMonitorGroupRow["mon_grp_sta11"] = "";          // スキャンモニグル`プN 11端末
                                scanMonitorGroupRow["mon_grp_sta12"] = "";          // スキャンモニグル`プN 12端末
                                scanMonitorGroupRow["mon_grp_sta13"] = "";          // スキャンモニグル`プN 13端末
                                scanMonitorGroupRow["mon_grp_sta14"] = "";          // スキャンモニグル`プN 14端末
                                scanMonitorGroupRow["mon_grp_sta15"] = "";          // スキャンモニグル`プN 15端末
                                scanMonitorGroupRow["mon_grp_sta16"] = "";          // スキャンモニグル`プN 16端末
                                scanMonitorGroupTable.Rows.Add(scanMonitorGroupRow);
                            }
                            #endregion
                            #region "無移姓_O定"
                            // The transfer row again shares the station key.
                            System.Data.DataRow transferRow = xferTable.NewRow();
                            transferRow["system_name"] = SystemName; // システム名
                            transferRow["id"] = id;                        // Id
                            transferRow["line_no"] = 1;                       //回線番号
                            transferRow["pk"] = stnRow["pk"].ToString();  // [2009/8/4 時点での主キー
                            transferRow["xfer_abs"] = "";        // 无く先[送
                            transferRow["xfer_busy"] = "";        // `ク[送
                            transferRow["xfer_noans"] = "";        // 你答[送
                            transferRow["xfer_time"] = "";        // 一 先[送
                            xferTable.Rows.Add(transferRow);
                            #endregion
                        }
                        // As in the previous branch, no audio-trigger row follows.
                        break;
                    // Accepted names without a label in this switch leave all four per-line tables
                    // untouched.
                    default:
                        // because SX-200iP, N-8000MI, N-8000DI, N-8000AF can't call stationTable.
                        break;
                }
                #endregion

                #region "オ`ディオMI関するデ`タ群格"
                // Audio-MI rows are written for one name only; every other name skips this table.
                switch (equipmentName)
                {
                    case "N-8000MI":         // N-8000MI:非常放送主装置
                        #region "N-8000MI:非常放送主装置"
                        System.Data.DataTable mi_Table = DB.AudioMI;
                        System.Data.DataRow mi_Row;
                        // Two channels, 1 and 2, each keyed from the equipment key, for example
                        // Sys_007_001 and Sys_007_002. These keys have the same form as station
                        // keys but are stored in a different table.
                        for (int mi_num = 0; mi_num < 2; mi_num++)
                        {
                            mi_Row = mi_Table.NewRow();
                            mi_Row["system_name"] = SystemName; // システム名
                            mi_Row["id"] = id;                        // Id
                            mi_Row["ch"] = (byte)(mi_num + 1);      // Ch
                            mi_Row["pk"]
                                   = eqRow["pk"].ToString() + '_'
                                     + (mi_num + 1).ToString("000");  // [2009/8/4 時点での主キー
                            // Both audio modes start as NONE, both levels at 3, and pag_id and
                            // access at -1, with block group 0.
                            mi_Row["audio_in_mode"] = "NONE"; // オ`ディオ＿胜`モ`ド
                            mi_Row["audio_out_mode"] = "NONE";// オ`ディオ出力モ`ド
                            mi_Row["pag_id"] = -1;        // 放送w
                            mi_Row["input_level"] = 3;   // 入音量
                            mi_Row["output_level"] = 3;  // 出音量
                            mi_Row["access"] = -1;        // アクセス
                            mi_Row["block_gr_no"] = 0; // 制御ブロックグル`プ番号
                            // The line attribute and start condition are stored as the keywords PB
                            // and WINK_START.
                            mi_Row["line_attr"] = "PB";    // テレフォン属性
                            mi_Row["line_start"] = "WINK_START";   // 接続条件
                            mi_Table.Rows.Add(mi_Row);
                        }
                        break;
                        #endregion
                    default:
                        // because N-8000AL, N-8000MS, N-8000AF can't call audioMiTable.
                        break;
                }
                #endregion

                #region "局 線 关するデ`タ群格"
                // One trunk row, for a single name, keyed by the bare equipment key.
                switch (equipmentName)
                {
                    case "N-8000CO":     // N-8000CO:CO局線トランク
                        {
                            System.Data.DataTable coTable = DB.CO;
                            System.Data.DataRow coRow;
                            coRow = coTable.NewRow();
                            coRow["system_name"] = SystemName; // システム名
                            coRow["id"] = id;                        // Id
                            coRow["pk"] = eqRow["pk"].ToString();  // [2009/8/4 時点での主キー
                            // Only the output mode is set to CO_LINE; the input mode starts as
                            // NONE.
                            coRow["audio_in_mode"] = "NONE";    // オ`ディオ信号_域アクセス方法
                            coRow["audio_out_mode"] = "CO_LINE";        // オ`ディオ信号周辺磨Kアクセス方法
                            coRow["co_name"] = "";           // CO拿
                            // The line time and line monitor time both start at 10, and co_access
                            // starts at -1.
                            coRow["co_line_time"] = 10;      // 占用rg_定
                            coRow["co_line_mon_time"] = 10;  // モニタ`rg
                            coRow["is_enable_co_call"] = false; // 局线呼び出し接使用
                            coRow["co_access"] = -1;        // CO アクセス
                            coRow["xfer_telephone"] = "";     // 拶インめTEL
                            // DID and DIL both start off, with an empty representative and three
                            // empty members. is_enable_co_passwd is the only flag in this row set
                            // true.
                            coRow["is_enable_did"] = false;    // DID使用
                            coRow["is_enable_dil"] = false;    // DIL使用
                            coRow["dil_representative_sta"] = "";    // DILグル`プ代表端末
                            coRow["dil_member_sta1"] = "";  // DILグル`プメンバ`1
                            coRow["dil_member_sta2"] = "";  // DILグル`プメンバ`2
                            coRow["dil_member_sta3"] = "";  // DILグル`プメンバ`3
                            coRow["is_enable_co_passwd"] = true; // 外部通パスワ`ド使用
                            coRow["calling_no"] = "";     // n出番号
                            coTable.Rows.Add(coRow);
                        }
                        break;
                    default:
                        // because  SX-200iP, N-8000AL, N-8000MI, N-8000AF ,N-8000DI can't call COTable.
                        break;
                }
                #endregion

                #region "音^操作台関するデ`タ群格"
                switch (equipmentName)
                {
                    case "N-8000AF":         // N-8000AF:音響操作台
                        // One console row, for a single name, keyed by the equipment key. Here pk
                        // copies the column value directly instead of calling ToString on it.
                        System.Data.DataTable afTable = DB.AF;
                        System.Data.DataRow afRow;
                        afRow = afTable.NewRow();
                        afRow["system_name"] = SystemName; // システム名
                        afRow["id"] = id;                        // Id
                        afRow["pk"] = eqRow["pk"];  // [2009/8/4 時点での主キー
                        // Mode NONE, input level 3 and output level 5; the output level differs
                        // from the 3 used in the audio-MI rows.
                        afRow["af_mode"] = "NONE";            // 音^モ`ド
                        afRow["input_level"] = 3;      // 入音量
                        afRow["output_level"] = 5;     // 出音量
                        // All eight input page ids start at -1, and schedule_id starts at 0.
                        afRow["in1_pag_id"] = -1;        // T力1放送w
                        afRow["in2_pag_id"] = -1;        // T力2放送w
                        afRow["in3_pag_id"] = -1;        // T力3放送w
                        afRow["in4_pag_id"] = -1;        // T力4放送w
                        afRow["in5_pag_id"] = -1;        // T力5放送w
                        afRow["in6_pag_id"] = -1;        // T力6放送w
                        afRow["in7_pag_id"] = -1;        // T力7放送w
                        afRow["in8_pag_id"] = -1;        // T力8放送w
                        afRow["schedule_id"] = 0;      // スケジュ`ルid
                                                                                              // [2009/10/17] N87
                        afRow["is_enable_clock_adjust"] = false;
                        afRow["clock_adjust_start"] = "00:00:00";
                        afRow["clock_adjust_stop"] = "00:10:00";
                        // Signal times 1 to 9 all start at 10, as does the external control time,
                        // and the mic flag starts false.
                        afRow["sig1_time"] = 10;         // 信号1rg
                        afRow["sig2_time"] = 10;         // 信号2rg
                        afRow["sig3_time"] = 10;         // 信号3rg
                        afRow["sig4_time"] = 10;         // 信号4rg
                        afRow["sig5_time"] = 10;         // 信号5rg
                        afRow["sig6_time"] = 10;         // 信号6rg
                        afRow["sig7_time"] = 10;         // 信号7rg
                        afRow["sig8_time"] = 10;         // 信号8rg
                        afRow["sig9_time"] = 10;         // 信号9rg
                        afRow["ext_ctrl_id"] = "";      // 外部制御出力id
                        afRow["ext_ctrl_time"] = 10;   // 外部制御出力rg
                        afRow["mic_line"] = false;        // マイク

                        afTable.Rows.Add(afRow);

                        // Eight external-control rows, channels 1 to 8, each keyed by extending
                        // the equipment key.
                        System.Data.DataTable afExtTable = DB.AFExternalCtrl;
                        System.Data.DataRow afExtRow;

                        for (int chNum = 0; chNum < 8; chNum++)
                        {
                            afExtRow = afExtTable.NewRow();
                            afExtRow["system_name"] = SystemName; // システム名
                            afExtRow["id"] = id;                        // Id
                            afExtRow["pk"]
                                   = eqRow["pk"].ToString()
                                     + '_'
                                     + (chNum + 1).ToString("000");  // [2009/8/4 時点での主キー
                            // The 1-based channel as a byte, the same number used in the key
                            // suffix.
                            afExtRow["ch"] = (byte)(chNum + 1);     // Ch
                            afExtRow["ext_timer_is_enable"]  // 拡张タイマ`判Q
                                   = false;

                            // The first timer page id starts at 0, and ids 2 to 10 start at -1.
                            afExtRow["ext_timer_pag_id1"]  // 拡张タイマ`w1
                                   = 0;
                            afExtRow["ext_timer_pag_id2"]  // 拡张タイマ`w2
                                   = -1;
                            afExtRow["ext_timer_pag_id3"]  // 拡张タイマ`w3
                                   = -1;
                            afExtRow["ext_timer_pag_id4"]  // 拡张タイマ`w4
                                   = -1;
                            afExtRow["ext_timer_pag_id5"]  // 拡张タイマ`w5
                                   = -1;
                            afExtRow["ext_timer_pag_id6"]  // 拡张タイマ`w6
                                   = -1;
                            afExtRow["ext_timer_pag_id7"]  // 拡张タイマ`w7
                                   = -1;
                            afExtRow["ext_timer_pag_id8"]  // 拡张タイマ`w8
                                   = -1;
                            afExtRow["ext_timer_pag_id9"]  // 拡张タイマ`w9
                                   = -1;
                            afExtRow["ext_timer_pag_id10"]  // 拡张タイマ`w10
                                   = -1;

                            // The timer signal number starts at 1, and timer control is off.
                            afExtRow["ext_timer_sig_no"]   // 拡张タイマ`自婴
                                   = 1;
                            afExtRow["ext_timer_is_enable_ctrl"] // タイマ`制御_止接
                                   = false;

                            afExtTable.Rows.Add(afExtRow);
                        }
                        break;
                    default:
                        // because  SX-200iP, N-8000AL, N-8000MS, N-8000CO, N-8000MI, N-8000DI can't call AFTable.
                        break;
                }
                #endregion

                #region "非常放送呼び出JにP するデ`タ群格"
                // size_out is how many contact rows to write, and size_ouput is the output_device
                // value copied into each one. Both stay 0 for names not listed, so the loop below
                // adds nothing for them.
                int size_out = 0;
                byte size_ouput = 0;
                switch (equipmentName)
                {
                    case "N-8000MI":         // N-8000MI:非常放送主装置
                        // 16 contact channels, with output_device 1.
                        size_out = 16;
                        size_ouput = 1;
                        break;
                    case "N-8000DI":         // N-8000DI:非常放送受信端末
                        // 32 channels; size_ouput keeps its initial 0.
                        size_out = 32;
                        break;
                    case "N-8000AF":         // N-8000AF:音響操作台
                        // 8 channels, with output_device 0.
                        size_out = 8;     // 【N8000AFについては登廖釜握コンフ`ネタを格膝氦欷】
                        break;
                    default:
                        break;
                }

                // Fetched for every accepted name; when size_out is 0, nothing else happens with
                // it.
                System.Data.DataTable conTable = DB.Contact;
                System.Data.DataRow con;

                // Contact keys extend the equipment key with the padded channel number, so the
                // 32-channel case runs from Sys_007_001 to Sys_007_032.
                for (int ch = 0; ch < size_out; ch++)
                {
                    con = conTable.NewRow();
                    con["system_name"] = SystemName; // システム名
                    con["id"] = id;                        // Id
                    con["pk"]
                           = eqRow["pk"].ToString() + '_'
                             + (ch + 1).ToString("000");  // [2009/8/4 時点での主キー
                    // A 1-based byte; with at most 32 channels, it stays far below the byte limit.
                    con["ch"] = (byte)(ch + 1);   // Ch
                    // Every contact starts with mode NONE, empty routing strings, pag_id and
                    // network_surveillance at -1, and the other numbers at 0.
                    con["ein_mode"] = "NONE";  // E外部入力モ`ド
                    con["input_signal_no"] = "";   // T力自婴
                    con["pag_id"] = -1;        // 放送w
                    con["bridge_eout"] = "";  // ブリッジ/出力
                    con["remote_stn"] = "";   // リモ`ト端末
                    con["remote_dial"] = "";  // リモ`トグル`プ番号
                    con["direct_master"] = "";// 直Yí柱
                    con["direct_stn"] = "";   // 直Y先端末
                    // Widened from byte. Only the 16-channel name writes 1 here; every other name
                    // writes 0.
                    con["output_device"] = size_ouput;           // 出力デバイス
                    con["network_surveillance"] = -1;// ネットワ`ク系rOM
                    con["line_surveillance"] = ""; // 回路rOM
                    con["operation_number"] = 0;   // ]鏊蛏悉沃
                    con["block_gr_no"] = 0;

                    conTable.Rows.Add(con);
                }
                #endregion

                #region "SX-200iP?潜碜"
                // One external-system row, for a single name, keyed by the bare equipment key.
                switch (equipmentName)
                {
                    case "SX-200IP":         // SX-200iP
                        System.Data.DataTable extTable = DB.ExtSysInfo;
                        System.Data.DataRow extRow;

                        extRow = extTable.NewRow();
                        extRow["system_name"] = SystemName; // システム名
                        extRow["id"] = id;                        // Id
                        extRow["pk"] = eqRow["pk"].ToString();  // [2009/8/4 時点での主キー
                        // mode starts as an empty string, and the id and slot columns below start
                        // at -1, written as short values.
                        extRow["mode"] = string.Empty;                             // モ`ド
                        extRow["ext_sys_id"] = (short)(-1);                        // 外部シスモジュ`ルid
                        extRow["slot_eq_id"] = (short)(-1);                         // スロットに装Oされる機器id
                        extRow["slot_no"] = (short)(-1);                         // スロット番号

                        extTable.Rows.Add(extRow);

                        break;
                    default:
                        break;
                }

                #endregion

                #region "1dic先瑭堙それぞれO定ファイル作成"
                // Key rows are written for two names only. Their count comes from KeySize, so
                // changing that constant changes how many rows each such device gets.
                switch (equipmentName)
                {
                    case "N-8600MS":
                    case "N-8610RM":
                        {
                            System.Data.DataTable rmKeyTable = DB.RMFuncKey;
                            System.Data.DataRow rmKeyRow;

                            // One row per key, numbered from 1 to KeySize; when KeySize is 0 or
                            // less, none are written.
                            for (int i = 0; i < Systems.N8000.N8600MS.KeySize; i++)
                            {
                                rmKeyRow = rmKeyTable.NewRow();
                                rmKeyRow["system_name"] = SystemName;  // システム名
                                rmKeyRow["id"] = id;                         // Id
                                // Cast to short from the int loop index.
                                rmKeyRow["key_no"] = (short)(i + 1);       // キ`ナンバ`
                                // This suffix is not zero-padded: key 5 gives Sys_007_5 and key 12
                                // gives Sys_007_12, unlike the three-digit suffixes used for the
                                // other tables.
                                rmKeyRow["pk"]
                                       = eqRow["pk"].ToString() + '_'
                                         + (i + 1).ToString();            // [2009/8/4 時点での主キー
                                // Both mode and value pairs start as 0 and an empty string.
                                rmKeyRow["mode1"] = 0;       // モ`ド1
                                rmKeyRow["value1"] = string.Empty;      // 自婴1
                                rmKeyRow["mode2"] = 0;       // モ`ド2
                                rmKeyRow["value2"] = string.Empty;      // 自婴2

                                rmKeyTable.Rows.Add(rmKeyRow);
                            }
                        }
                        break;
                    default: break;
                }
                #endregion

                // Reached only after every applicable table has received its rows. The rows exist
                // only in DB's tables; this method saves nothing elsewhere.
                return true;
            }
            #endregion

            // Reached when id or eqNo is 0: the name was accepted, but no row has been added.
            return false;
        }
    }
}
