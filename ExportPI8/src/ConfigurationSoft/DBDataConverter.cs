/*
 * Converts one configuration system's rows between a ConfigDataSet and the PI8 byte format. Export
 * (MakePI8File, GetPI8File) writes a 32-byte header, then calls one Get*_pi8 helper per table.
 * Each helper selects the system's rows sorted by pk and turns each column into a record through
 * the GetByteData overload for its type. Import (ReadPI8File, SetPI8File) reads the header, scans
 * once for the file's system name and refuses a name DB already holds. It then rereads the
 * records, gathering each table's consecutive records into parallel lists for the matching
 * Set*_pi8 method, which splits rows at index-0 markers and appends them to DB. Writer and reader
 * must agree on the DBTable and DBObj_ numbers.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace ConfigurationSoft
{
    /// <summary>
    /// Converts one system's rows in the ConfigDataSet to and from the PI8 byte format. Every value
    /// is written as a record: table id (1 byte), object index (1 byte), payload size (2 bytes,
    /// high byte first), then the payload. Export filters every table by SystemName. Import adds
    /// rows only when the file's system name is not already present.
    /// </summary>
    class DBDataConverter
    {
        private const int MaxEquipmentSize = 192;
        private const short MaxPagingSize = 192;
        /// <summary>
        /// Name of the system being exported, and each Get*_pi8 helper builds its Select filter
        /// from it. Only the constructor assigns it, and the import path never reads it.
        /// </summary>
        private string SystemName { get; set; }
        private const byte MaxScanMonitorGroupSize = 4;
        private const byte MaxLineSize = 16;
        private const byte MaxAudioInput = 2;
        private const byte MaxGroupSize = 31;

        /// <summary>
        /// Table ids written as the first byte of every record. The numbers are part of the file
        /// format, so existing members must keep their values and new tables go at the end.
        /// </summary>
        private enum DBTable
        {
            /// <summary>
            /// Starts at 1 so that no table id is 0.
            /// </summary>
            SystemInfo = 1,
            Paging = 2,
            BlockingGroup = 3,
            /// <summary>
            /// BlockingPaging has no explicit value, so it takes 4 from BlockingGroup = 3. The rest
            /// count on from there: Equipment is 5, Station 9 and AudioTrigger 18. Inserting a
            /// member here would shift every later id, and files written with the old numbers would
            /// then be read into the wrong tables.
            /// </summary>
            BlockingPaging,
            Equipment,
            Func,
            SamplingAdjust,
            EquipmentPagSetting,
            Station,
            AF,
            AFExternalCtrl,
            TimeEvent,
            AudioMI,
            CO,
            Contact,
            Transfer,
            ScanMonitorGroup,
            /// <summary>
            /// With 18 as the largest id, each table id fits the 1-byte field. SetPI8File has a
            /// case for each of these 18 members and drops any block whose id matches none of them.
            /// </summary>
            AudioTrigger
        }
        /// <summary>
        /// Object indexes for SystemInfo records. Index 0 is reserved as the row-start marker,
        /// which is why every DBObj_ enum starts at 1. Renumbering a member breaks reading of files
        /// already written.
        /// </summary>
        private enum DBObj_SystemInfo
        {
            /// <summary>
            /// The members count on from 1, so co_passwd is 5, passwd is 12 and siren_no is 17.
            /// These numbers are the byte that follows the table id in each SystemInfo record.
            /// </summary>
            system_name = 1,
            sta_no_digits,
            pag_no_digits,
            ctrl_no_digits,
            co_passwd,
            response_mode,
            master_clock_id,
            time_signal_id,
            DST_enable,
            dst_start_time,
            dst_end_time,
            passwd,
            sta_passwd,
            language,
            clock_sync,
            multicast_addr,
            siren_no
        }
        /// <summary>
        /// Object indexes for Paging records. The values are fixed by the file format.
        /// </summary>
        private enum DBObj_Paging
        {
            /// <summary>
            /// Paging uses indexes 1 to 4, with pag_no at 3 and pag_name at 4.
            /// </summary>
            system_name = 1,
            pk,
            pag_no,
            pag_name
        }
        /// <summary>
        /// Object indexes for BlockingGroup records. grp1 to grp31 must stay consecutive, because
        /// the reader builds the column name from the offset to grp1.
        /// </summary>
        private enum DBObj_BlockingGroup
        {
            /// <summary>
            /// system_name, pk and no take 1 to 3, which puts grp1 at 4 and grp31 at 34.
            /// </summary>
            system_name = 1,
            pk,
            no,
            grp1,
            grp2,
            grp3,
            grp4,
            grp5,
            grp6,
            grp7,
            grp8,
            grp9,
            grp10,
            grp11,
            grp12,
            grp13,
            grp14,
            grp15,
            grp16,
            grp17,
            grp18,
            grp19,
            grp20,
            grp21,
            grp22,
            grp23,
            grp24,
            grp25,
            grp26,
            grp27,
            grp28,
            grp29,
            grp30,
            grp31
        }
        /// <summary>
        /// Object indexes for BlockingPaging records. grp1 to grp31 must stay consecutive for the
        /// reader's offset-based column naming.
        /// </summary>
        private enum DBObj_BlockingPaging
        {
            /// <summary>
            /// As in DBObj_BlockingGroup, the first three members take 1 to 3, so grp1 is 4 and
            /// grp31 is 34. Only the third member differs, pag_no in place of no.
            /// </summary>
            system_name = 1,
            pk,
            pag_no,
            grp1,
            grp2,
            grp3,
            grp4,
            grp5,
            grp6,
            grp7,
            grp8,
            grp9,
            grp10,
            grp11,
            grp12,
            grp13,
            grp14,
            grp15,
            grp16,
            grp17,
            grp18,
            grp19,
            grp20,
            grp21,
            grp22,
            grp23,
            grp24,
            grp25,
            grp26,
            grp27,
            grp28,
            grp29,
            grp30,
            grp31
        }
        /// <summary>
        /// Object indexes for Equipment records. bgm_input_no1 to bgm_input_no8 must stay
        /// consecutive for the reader's offset-based column naming.
        /// </summary>
        private enum DBObj_Equipment
        {
            /// <summary>
            /// Counting from 1 gives ip_address 7, webs_port 10, network_id 18, bgm_input_no1 22,
            /// bgm_input_no8 29 and is_connectable 31.
            /// </summary>
            system_name = 1,
            pk,
            id,
            ex_id,
            ex_name,
            ex_type,
            ip_address,
            subnet,
            gateway,
            webs_port,
            tcp_port,
            udp_port,
            multicast_port,
            wan_ip_addr,
            wan_webs_port,
            wan_tcp_port,
            wan_udp_port,
            network_id,
            fs,
            len,
            range,
            bgm_input_no1,
            bgm_input_no2,
            bgm_input_no3,
            bgm_input_no4,
            bgm_input_no5,
            bgm_input_no6,
            bgm_input_no7,
            bgm_input_no8,
            /// <summary>
            /// is_receive_multicast (30) and is_connectable (31) come right after the bgm run, so
            /// lengthening that run would renumber both of them as well.
            /// </summary>
            is_receive_multicast,
            is_connectable
        }
        /// <summary>
        /// Object indexes for Func records. The values are fixed by the file format.
        /// </summary>
        private enum DBObj_Func
        {
            /// <summary>
            /// Func runs from 1 to 25: id is 3, pag_time 16, pag_delay 24, and
            /// is_enable_input_pag_priority is last at 25.
            /// </summary>
            system_name = 1,
            pk,
            id,
            is_abs_xfer,
            is_time_xfer,
            abs_xfer_start_time,
            abs_xfer_end_time,
            is_busy_xfer,
            is_no_ans_xfer,
            no_ans_time,
            alert_time,
            cnv_time,
            pag_answer_mode,
            pag_priority_mode,
            is_pag_signal,
            pag_time,
            oneshot_time,
            calling_party_indication_mode,
            ds_out_mode,
            is_enable_time_trigger,
            trigger_start_time,
            trigger_end_time,
            trigger_mon_time,
            pag_delay,
            is_enable_input_pag_priority
        }
        /// <summary>
        /// Object indexes for SamplingAdjust records. The 16 ip members and the 16 port members
        /// must each stay consecutive, because the reader derives "synN_dest_ip" and
        /// "synN_dest_port" from the offset.
        /// </summary>
        private enum DBObj_SamplingAdjust
        {
            /// <summary>
            /// syn_mode, syn_source and syn_multi take 4 to 6, so the IP run spans 7 to 22 and the
            /// port run spans 23 to 38. Lengthening the IP run would move every port index.
            /// </summary>
            system_name = 1,
            pk,
            id,
            syn_mode,
            syn_source,
            syn_multi,
            syn1_dest_ip,
            syn2_dest_ip,
            syn3_dest_ip,
            syn4_dest_ip,
            syn5_dest_ip,
            syn6_dest_ip,
            syn7_dest_ip,
            syn8_dest_ip,
            syn9_dest_ip,
            syn10_dest_ip,
            syn11_dest_ip,
            syn12_dest_ip,
            syn13_dest_ip,
            syn14_dest_ip,
            syn15_dest_ip,
            syn16_dest_ip,
            syn1_dest_port,
            syn2_dest_port,
            syn3_dest_port,
            syn4_dest_port,
            syn5_dest_port,
            syn6_dest_port,
            syn7_dest_port,
            syn8_dest_port,
            syn9_dest_port,
            syn10_dest_port,
            syn11_dest_port,
            syn12_dest_port,
            syn13_dest_port,
            syn14_dest_port,
            syn15_dest_port,
            syn16_dest_port
        }
        /// <summary>
        /// Object indexes for EquipmentPagSetting records. The line, pa and contact runs must each
        /// stay consecutive for offset-based column naming.
        /// </summary>
        private enum DBObj_EquipmentPagSetting
        {
            /// <summary>
            /// pag_no is 4 and line1 to line16 span 5 to 20. pa1 and pa2 are 21 and 22, and
            /// contact1 to contact16 span 23 to 38.
            /// </summary>
            system_name = 1,
            pk,
            id,
            pag_no,
            line1,
            line2,
            line3,
            line4,
            line5,
            line6,
            line7,
            line8,
            line9,
            line10,
            line11,
            line12,
            line13,
            line14,
            line15,
            line16,
            pa1,
            pa2,
            contact1,
            contact2,
            contact3,
            contact4,
            contact5,
            contact6,
            contact7,
            contact8,
            contact9,
            contact10,
            contact11,
            contact12,
            contact13,
            contact14,
            contact15,
            contact16
        }
        /// <summary>
        /// Object indexes for Station records. The called_no and gr_member runs must stay
        /// consecutive for offset-based column naming.
        /// </summary>
        private enum DBObj_Station
        {
            /// <summary>
            /// Station has 66 members. called_no1 to called_no8 span 23 to 30, gr_member1 to
            /// gr_member15 span 31 to 45, and rec_mode ends the list at 66.
            /// </summary>
            system_name = 1,
            pk,
            id,
            line_no,
            sta_type,
            sta_no,
            sta_name,
            block_gr_no,
            is_enable_pag,
            is_enable_emerg_pag,
            is_enable_ctrl,
            is_enable_monitor,
            door_sta_timer,
            is_enable_emerg_call,
            is_trigger_setting,
            receipt_mode,
            auto_callsig,
            manual_callsig,
            priority_call_level,
            rec_id,
            door_remote,
            calling_no,
            called_no1,
            called_no2,
            called_no3,
            called_no4,
            called_no5,
            called_no6,
            called_no7,
            called_no8,
            gr_member1,
            gr_member2,
            gr_member3,
            gr_member4,
            gr_member5,
            gr_member6,
            gr_member7,
            gr_member8,
            gr_member9,
            gr_member10,
            gr_member11,
            gr_member12,
            gr_member13,
            gr_member14,
            gr_member15,
            mic_level,
            sp_level,
            sig_level,
            priority_sta,
            priority_lim,
            mon_time,
            mon_alert,
            /// <summary>
            /// The onetouch members (7, 8, 9, 0, oh) at 53 to 57 are not a counted run, so the
            /// reader gives each one its own case instead of deriving the column from an offset.
            /// </summary>
            onetouch7,
            onetouch8,
            onetouch9,
            onetouch0,
            onetouch_oh,
            bgm_mode,
            remote,
            is_enable_msg_pag,
            start_mode,
            repeat_param,
            msg_pag_id,
            interlock_mode,
            interlock_contact,
            rec_mode
        }
        /// <summary>
        /// Object indexes for AF records. The inN_pag_id and sigN_time runs must stay consecutive
        /// for offset-based column naming.
        /// </summary>
        private enum DBObj_AF
        {
            /// <summary>
            /// in1_pag_id to in8_pag_id span 7 to 14 and sig1_time to sig9_time span 19 to 27.
            /// schedule_id and the three clock-adjust members sit between the two runs at 15 to 18.
            /// </summary>
            system_name = 1,
            pk,
            id,
            af_mode,
            input_level,
            output_level,
            in1_pag_id,
            in2_pag_id,
            in3_pag_id,
            in4_pag_id,
            in5_pag_id,
            in6_pag_id,
            in7_pag_id,
            in8_pag_id,
            schedule_id,
            is_enable_clock_adjust,
            clock_adjust_start,
            clock_adjust_stop,
            sig1_time,
            sig2_time,
            sig3_time,
            sig4_time,
            sig5_time,
            sig6_time,
            sig7_time,
            sig8_time,
            sig9_time,
            ext_ctrl_id,
            ext_ctrl_time
        }
        /// <summary>
        /// Object indexes for AFExternalCtrl records. ext_timer_pag_id1 to ext_timer_pag_id10 must
        /// stay consecutive.
        /// </summary>
        private enum DBObj_AFExternalCtrl
        {
            /// <summary>
            /// ch and the three ext_timer members before the run take 4 to 7, so ext_timer_pag_id1
            /// is 8 and ext_timer_pag_id10 is 17.
            /// </summary>
            system_name = 1,
            pk,
            id,
            ch,
            ext_timer_is_enable,
            ext_timer_sig_no,
            ext_timer_is_enable_ctrl,
            ext_timer_pag_id1,
            ext_timer_pag_id2,
            ext_timer_pag_id3,
            ext_timer_pag_id4,
            ext_timer_pag_id5,
            ext_timer_pag_id6,
            ext_timer_pag_id7,
            ext_timer_pag_id8,
            ext_timer_pag_id9,
            ext_timer_pag_id10
        }
        /// <summary>
        /// Object indexes for TimeEvent records. event_pag_id1 to event_pag_id10 must stay
        /// consecutive.
        /// </summary>
        private enum DBObj_TimeEvent
        {
            /// <summary>
            /// event_pag_id1 to event_pag_id10 span 11 to 20. schedule_name sits after the run at
            /// 21, so a longer run would renumber it.
            /// </summary>
            system_name = 1,
            pk,
            id,
            event_no,
            schedule_id,
            event_time,
            day_of_week,
            day,
            event_sig_no,
            is_enable_ctrl,
            event_pag_id1,
            event_pag_id2,
            event_pag_id3,
            event_pag_id4,
            event_pag_id5,
            event_pag_id6,
            event_pag_id7,
            event_pag_id8,
            event_pag_id9,
            event_pag_id10,
            schedule_name
        }
        /// <summary>
        /// Object indexes for AudioMI records. The values are fixed by the file format.
        /// </summary>
        private enum DBObj_AudioMI
        {
            /// <summary>
            /// AudioMI runs from 1 to 13 with no counted run, so the reader gives each member its
            /// own case.
            /// </summary>
            system_name = 1,
            pk,
            id,
            ch,
            audio_in_mode,
            audio_out_mode,
            pag_id,
            line_attr,
            line_start,
            input_level,
            output_level,
            access,
            block_gr_no
        }
        /// <summary>
        /// Object indexes for CO records. dil_member_sta1 to dil_member_sta3 must stay consecutive.
        /// </summary>
        private enum DBObj_CO
        {
            /// <summary>
            /// co_name is 6, and dil_member_sta1 to dil_member_sta3 span 15 to 17.
            /// is_enable_co_passwd closes the list at 18.
            /// </summary>
            system_name = 1,
            pk,
            id,
            audio_in_mode,
            audio_out_mode,
            co_name,
            co_line_time,
            co_line_mon_time,
            is_enable_co_call,
            co_access,
            xfer_telephone,
            is_enable_did,
            is_enable_dil,
            dil_representative_sta,
            dil_member_sta1,
            dil_member_sta2,
            dil_member_sta3,
            is_enable_co_passwd
        }
        /// <summary>
        /// Object indexes for Contact records. The member name blick_gr_no is paired with the
        /// "block_gr_no" column both when writing and when reading.
        /// </summary>
        private enum DBObj_Contact
        {
            /// <summary>
            /// blick_gr_no sits at 7, between operation_number at 6 and input_signal_no at 8.
            /// </summary>
            system_name = 1,
            pk,
            id,
            ch,
            ein_mode,
            operation_number,
            blick_gr_no,
            input_signal_no,
            pag_id,
            bridge_eout,
            remote_stn,
            remote_dial,
            direct_master,
            direct_stn,
            network_surveillance,
            line_surveillance,
            output_device
        }
        /// <summary>
        /// Object indexes for Transfer records. The values are fixed by the file format.
        /// </summary>
        private enum DBObj_Transfer
        {
            /// <summary>
            /// Transfer uses 1 to 8. The four xfer members at 5 to 8 are text fields in both
            /// directions.
            /// </summary>
            system_name = 1,
            pk,
            id,
            line_no,
            xfer_abs,
            xfer_time,
            xfer_noans,
            xfer_busy
        }
        /// <summary>
        /// Object indexes for ScanMonitorGroup records. mon_grp_sta1 to mon_grp_sta16 must stay
        /// consecutive.
        /// </summary>
        private enum DBObj_ScanMonitorGroup{
            /// <summary>
            /// line_no and group_no are 4 and 5, so mon_grp_sta1 to mon_grp_sta16 span 6 to 21.
            /// </summary>
            system_name = 1,
            pk,
            id,
            line_no,
            group_no,
            mon_grp_sta1,
            mon_grp_sta2,
            mon_grp_sta3,
            mon_grp_sta4,
            mon_grp_sta5,
            mon_grp_sta6,
            mon_grp_sta7,
            mon_grp_sta8,
            mon_grp_sta9,
            mon_grp_sta10,
            mon_grp_sta11,
            mon_grp_sta12,
            mon_grp_sta13,
            mon_grp_sta14,
            mon_grp_sta15,
            mon_grp_sta16
        }
        /// <summary>
        /// Object indexes for AudioTrigger records. The values are fixed by the file format.
        /// </summary>
        private enum DBObj_AudioTrigger{
            /// <summary>
            /// AudioTrigger uses 1 to 10 and ends with trigger_level at 10.
            /// </summary>
            system_name = 1,
            pk,
            id,
            line_no,
            is_enable_trigger,
            trigger_mode,
            trigger_eout_id,
            trigger_detect,
            trigger_duration,
            trigger_level
        }
        /// <summary>
        /// Dataset that export reads from and import appends rows to. It must be set before any
        /// export or import call.
        /// </summary>
        public ConfigDataSet DB { private get; set; }

        /// <summary>
        /// systemName selects the rows that are exported. Import does not use it; the name stored
        /// in the file decides there.
        /// </summary>
        public DBDataConverter(ConfigDataSet db, string systemName)
        {
            // Both values are kept for the life of the converter. DB keeps a public setter, so a
            // caller can swap the dataset later, but SystemName is fixed here.
            this.DB = db;
            this.SystemName = systemName;
        }

        /// <summary>
        /// フィルタ式に埋め込む値のシングルクォートをエスケープする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ後の値</returns>
        private static string EscapeFilterValue(string value)
        {
            // A null value passes through unchanged, so the filter ends up comparing against an
            // empty literal.
            if (value == null)
                return null;
            // DataTable.Select expressions delimit strings with single quotes, and a literal quote
            // is written by doubling it. For example, A'B becomes A''B, so the name cannot end the
            // literal early.
            return value.Replace("'", "''");
        }

        #region PI8ファイル出力
        /// <summary>
        /// PI8ファイルの取得
        /// </summary>
        /// <returns>PI8ファイル</returns>
        public byte[] GetPI8File()
        {
            // This lookup only decides whether anything is exported at all. Each table helper runs
            // its own query.
            DataRow[] dr = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");

            // When the system name is missing from SystemInfo, no header is built and the caller
            // gets null.
            if (dr.Count() != 0)
            {
                // Holds each helper's output in turn, and is then reused for the final copy of the
                // whole file.
                byte[] tmp = null;
                // Collects the header and each table block in file order before they are copied to
                // the returned array.
                MemoryStream data = new MemoryStream();

                //ヘッダ情報
                byte[] byteHeader = new byte[32];
                // Loop counter shared by the zero fill and the date copy below.
                int i;
                // A new byte[] already holds only zeros. After this loop, each offset not set
                // below, such as 2 to 7 and the bytes after the date, is 0 in the file.
                for (i = 0; i < 32; i++)
                    byteHeader[i] = 0;
                // The reader rejects a file whose major version is 0, so this must stay non-zero.
                byteHeader[0] = 1;//メジャーバージョン
                // The minor version is read back into PI8Header and passed to each Set*_pi8 call
                // along with the major version, but no setter in this class reads either number.
                byteHeader[1] = 0;//マイナーバージョン

                // The date uses the current culture's format, so its length and layout depend on
                // the machine that exports.
                tmp = System.Text.Encoding.UTF8.GetBytes(DateTime.Now.ToString());
                // Copies the UTF-8 bytes of the current local time into the header, one byte at a
                // time.
                for (i = 0; i < tmp.Length; i++)
                {
                    // Caps the date at 24 bytes so it fits between offset 8 and the end of the
                    // header. For example, a 19-byte date fills offsets 8 to 26.
                    if (i >= 24)
                        break;
                    // Date byte i lands at offset i + 8. Byte 23, the last one allowed, lands at
                    // offset 31, the final header byte.
                    byteHeader[i + 8] = tmp[i];
                }

                // The header must come before the table blocks, because the reader consumes
                // exactly 32 bytes before parsing records.
                data.Write(byteHeader, 0, byteHeader.Length);

                //各テーブルの出力
                if ((tmp = GetSystemInfo_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                // Each helper returns null when the system has no rows in its table. That table is
                // then absent from the file, and the reader creates no rows for it.
                if ((tmp = GetPaging_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                // The calls follow the DBTable numbering from 1 to 18, so table ids rise block by
                // block. The reader does not depend on that order, because it switches on each
                // block's own id.
                if ((tmp = GetBlockingGroup_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetBlockingPaging_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetEquipment_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetFunc_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetSamplingAdjust_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetEquipmentPagSetting_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetStation_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetAF_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetAFExternalCtrl_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetTimeEvent_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetAudioMI_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetCO_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetContact_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetTransfer_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                if ((tmp = GetScanMonitorGroup_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                // AudioTrigger is the last block. Nothing marks the end of the data, and the
                // reader stops when the stream position reaches its length.
                if ((tmp = GetAudioTrigger_pi8()) != null)
                    data.Write(tmp, 0, tmp.Length);
                tmp = null;

                // Copies the stream into an exact-length array. The single Read call is enough
                // here because a MemoryStream returns all requested bytes.
                tmp = new byte[data.Length];
                // After the writes the position sits at the end of the stream. It must be rewound
                // first, or Read would copy nothing.
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                // Close only ends the stream. tmp is a separate array that has already been
                // filled, so it stays valid for the caller.
                data.Close();
                return tmp;

            }

            // Returns null rather than an empty array. MakePI8File tests for both and writes no
            // file in this case.
            return null;
        }
        /// <summary>
        /// システム情報設定データのバイトデータを取得する
        /// </summary>
        /// <returns>システム情報データのバイトデータ</returns>
        private byte[] GetSystemInfo_pi8()
        {
            // Same filter as in GetPI8File, queried again. No sort order is passed because only
            // one row is used.
            DataRow[] dr = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");

            // When called from GetPI8File this is true, because the same query has just found the
            // row there.
            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                // Collects only this table's records. One stream per helper keeps the blocks apart
                // until GetPI8File joins them.
                MemoryStream data = new MemoryStream();

                // Only the first match is written. If several SystemInfo rows shared the name, the
                // file would carry just one of them.
                DataRow c = dr.ElementAt(0);
                // Row-start marker: table id, object index 0 and size 0. The reader treats every
                // index-0 record after the first as the start of a new row.
                data.WriteByte((byte)DBTable.SystemInfo);//テーブル
                data.WriteByte((byte)0);                 //オブジェクトインデックス
                // Both size bytes are 0, so the marker has no payload, and the reader's skip step
                // lands directly on the next record header.
                data.WriteByte((byte)0);                 //データサイズ
                data.WriteByte((byte)0);                 //データサイズ

                // String fields go through the Shift_JIS overload, so the payload length is the
                // Shift_JIS byte count, not the character count.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.system_name, c["system_name"].ToString());
                data.Write(tmp, 0, tmp.Length);
                // Unboxing with (byte) needs the column value to be exactly a Byte. An Int32 or a
                // DBNull value throws InvalidCastException, which ends the whole export.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.sta_no_digits, (byte)c["sta_no_digits"]);
                data.Write(tmp, 0, tmp.Length);
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.pag_no_digits, (byte)c["pag_no_digits"]);
                data.Write(tmp, 0, tmp.Length);
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.ctrl_no_digits, (byte)c["ctrl_no_digits"]);
                data.Write(tmp, 0, tmp.Length);
                // co_passwd is unboxed as Int16, so its column must hold a Short. The record is 4
                // + 2 = 6 bytes.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.co_passwd, (short)c["co_passwd"]);
                data.Write(tmp, 0, tmp.Length);
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.response_mode, (byte)c["response_mode"]);
                data.Write(tmp, 0, tmp.Length);
                // master_clock_id and the next field, time_signal_id, use the same 6-byte short
                // record.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.master_clock_id, (short)c["master_clock_id"]);
                data.Write(tmp, 0, tmp.Length);
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.time_signal_id, (short)c["time_signal_id"]);
                data.Write(tmp, 0, tmp.Length);
                // DST_enable becomes a 1-byte payload, 1 for true and 0 for false, and is read
                // back with BitConverter.ToBoolean.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.DST_enable, (bool)c["DST_enable"]);
                data.Write(tmp, 0, tmp.Length);
                // ToString() writes whatever text the column value prints as. A DBNull value
                // prints as an empty string, which gives a record of size 0.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.dst_start_time, c["dst_start_time"].ToString());
                data.Write(tmp, 0, tmp.Length);
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.dst_end_time, c["dst_end_time"].ToString());
                data.Write(tmp, 0, tmp.Length);
                // passwd is text like the time fields, so it goes through the Shift_JIS string
                // overload and its length depends on its content.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.passwd, c["passwd"].ToString());
                data.Write(tmp, 0, tmp.Length);
                // sta_passwd is a short, unlike passwd, so it always takes a fixed 2-byte payload.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.sta_passwd, (short)c["sta_passwd"]);
                data.Write(tmp, 0, tmp.Length);
                // language is stored as text. A value of two ASCII characters, for example, takes
                // a 2-byte payload and a 6-byte record.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.language, c["language"].ToString());
                data.Write(tmp, 0, tmp.Length);
                // The enum member is clock_sync, but the dataset column is "clock_sync_time". The
                // reader uses the same pairing.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.clock_sync, c["clock_sync_time"].ToString());
                data.Write(tmp, 0, tmp.Length);
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.multicast_addr, c["multicast_addr"].ToString());
                data.Write(tmp, 0, tmp.Length);
                // siren_no is the last SystemInfo field, unboxed as Byte like the digit counts.
                tmp = this.GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.siren_no, (byte)c["siren_no"]);
                data.Write(tmp, 0, tmp.Length);
                tmp = null;

                // Copies the records into an array of exactly data.Length bytes, so the caller can
                // append it without trailing zeros.
                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null tells GetPI8File to leave the SystemInfo block out of the file.
            return null;
        }
        /// <summary>
        /// PAG設定データのバイトデータを取得する
        /// </summary>
        /// <returns>PAG設定データのバイトデータ</returns>
        private byte[] GetPaging_pi8()
        {
            // The second argument sorts the matches by pk. Rows go into the file in pk order and
            // are appended to DB in that same order on import.
            DataRow[] dr = DB.Paging.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // An empty result skips the whole block. The file then gets no Paging records at all,
            // not even a marker.
            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                // Each row starts with its own marker so that the reader can split consecutive
                // rows of the same table.
                foreach (DataRow c in dr)
                {
                    // The marker's table id matches that of each record in the row, because on
                    // import only a change of id ends a block.
                    data.WriteByte((byte)DBTable.Paging);
                    // Object index 0 is the marker that SetPaging_pi8 uses to close the previous
                    // row and open a new one.
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    // Each row carries its own system_name record, so imported rows are tied to
                    // their system without using SystemName.
                    tmp = this.GetByteData((byte)DBTable.Paging, (byte)DBObj_Paging.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // pk is written as text, whatever its column type is, and read back as text.
                    tmp = this.GetByteData((byte)DBTable.Paging, (byte)DBObj_Paging.pk, c["pk"].ToString());
                    // Each text record costs 4 header bytes plus its Shift_JIS length. A row with
                    // a one-character system name, pk "1" and an empty pag_name takes 4 + 5 + 5 +
                    // 6 + 4 = 24 bytes.
                    data.Write(tmp, 0, tmp.Length);
                    // pag_no is written as a 2-byte short here.
                    tmp = this.GetByteData((byte)DBTable.Paging, (byte)DBObj_Paging.pag_no, (short)c["pag_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // pag_name may be empty or DBNull. Either way the record is just its 4 header
                    // bytes.
                    tmp = this.GetByteData((byte)DBTable.Paging, (byte)DBObj_Paging.pag_name, c["pag_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the Paging block.
            return null;
        }
        /// <summary>
        /// ブロック設定データのバイトデータを取得する
        /// </summary>
        /// <returns>ブロック設定のバイトデータ</returns>
        private byte[] GetBlockingGroup_pi8()
        {
            // Only this system's rows are selected, sorted by pk. Other systems' rows in the same
            // table are left out.
            DataRow[] dr = DB.BlockingGroup.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();
                // Each row yields one marker plus 34 records: system_name, pk, no and the 31 group
                // flags.
                foreach (DataRow c in dr)
                {
                    // The marker uses table id 3. The 31 flag records after it carry the same id.
                    data.WriteByte((byte)DBTable.BlockingGroup);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    // system_name and pk come first in each row, as in every other table block.
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // no is written through the byte overload, giving a 1-byte payload.
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.no, (byte)c["no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The 31 flags each take the bool overload's 5 bytes (4 header bytes and 1
                    // payload byte), so they add 31 × 5 = 155 bytes to every row.
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp1, (bool)c["grp1"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp2, (bool)c["grp2"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp3, (bool)c["grp3"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp4, (bool)c["grp4"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp5, (bool)c["grp5"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp6, (bool)c["grp6"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp7, (bool)c["grp7"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp8, (bool)c["grp8"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp9, (bool)c["grp9"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp10, (bool)c["grp10"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp11, (bool)c["grp11"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp12, (bool)c["grp12"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp13, (bool)c["grp13"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp14, (bool)c["grp14"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp15, (bool)c["grp15"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp16, (bool)c["grp16"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp17, (bool)c["grp17"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp18, (bool)c["grp18"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp19, (bool)c["grp19"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp20, (bool)c["grp20"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp21, (bool)c["grp21"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp22, (bool)c["grp22"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp23, (bool)c["grp23"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp24, (bool)c["grp24"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp25, (bool)c["grp25"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp26, (bool)c["grp26"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp27, (bool)c["grp27"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp28, (bool)c["grp28"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp29, (bool)c["grp29"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp30, (bool)c["grp30"]);
                    data.Write(tmp, 0, tmp.Length);
                    // grp31 closes the row. The next row's marker, or the end of the block,
                    // follows directly.
                    tmp = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp31, (bool)c["grp31"]);
                    data.Write(tmp, 0, tmp.Length);
                }
                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the BlockingGroup block.
            return null;
        }
        /// <summary>
        /// PAGページ設定ブロックデータのバイトデータを取得する
        /// </summary>
        /// <returns>PAGページ設定ブロックのバイトデータ</returns>
        private byte[] GetBlockingPaging_pi8()
        {
            // Same layout as the BlockingGroup block, with pag_no in place of no and table id 4.
            DataRow[] dr = DB.BlockingPaging.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();
                foreach (DataRow c in dr)
                {
                    // Marker record for table id 4, one per row.
                    data.WriteByte((byte)DBTable.BlockingPaging);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // pag_no uses the short overload with 2 payload bytes. A value of 5, for
                    // example, is written as 05 00 on a little-endian machine.
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.pag_no, (short)c["pag_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The 31 flags again add 155 bytes per row, with one record for each grpN
                    // column.
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp1, (bool)c["grp1"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp2, (bool)c["grp2"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp3, (bool)c["grp3"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp4, (bool)c["grp4"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp5, (bool)c["grp5"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp6, (bool)c["grp6"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp7, (bool)c["grp7"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp8, (bool)c["grp8"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp9, (bool)c["grp9"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp10, (bool)c["grp10"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp11, (bool)c["grp11"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp12, (bool)c["grp12"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp13, (bool)c["grp13"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp14, (bool)c["grp14"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp15, (bool)c["grp15"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp16, (bool)c["grp16"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp17, (bool)c["grp17"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp18, (bool)c["grp18"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp19, (bool)c["grp19"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp20, (bool)c["grp20"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp21, (bool)c["grp21"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp22, (bool)c["grp22"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp23, (bool)c["grp23"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp24, (bool)c["grp24"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp25, (bool)c["grp25"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp26, (bool)c["grp26"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp27, (bool)c["grp27"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp28, (bool)c["grp28"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp29, (bool)c["grp29"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp30, (bool)c["grp30"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp31, (bool)c["grp31"]);
                    data.Write(tmp, 0, tmp.Length);
                }
                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;
            }

            // Null makes GetPI8File skip the BlockingPaging block.
            return null;
        }
        /// <summary>
        /// 装置設定データのバイトデータを取得する
        /// </summary>
        /// <returns>装置設定のバイトデータ</returns>
        private byte[] GetEquipment_pi8()
        {
            // Equipment rows of this system, sorted by pk.
            DataRow[] dr = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 5. Each Equipment row adds 31 field records after it.
                    data.WriteByte((byte)DBTable.Equipment);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // id and ex_id are 2-byte shorts. Unboxing throws if the column holds any
                    // other type.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.ex_id, (short)c["ex_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // ex_type is written before ex_name. The file order does not have to match the
                    // enum order, because the reader dispatches on the object index.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.ex_type, c["ex_type"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // ex_name goes through the Shift_JIS overload, so each double-byte character
                    // takes 2 payload bytes and each ASCII character takes 1.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.ex_name, c["ex_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.ip_address, c["ip_address"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.subnet, c["subnet"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.gateway, c["gateway"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // Ports are written through the int overload as 4 little-endian bytes. For
                    // example, 8080 becomes 90 1F 00 00.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.webs_port, (int)c["webs_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    // tcp_port, udp_port and multicast_port each take an 8-byte record: 4 header
                    // bytes and 4 payload bytes.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.tcp_port, (int)c["tcp_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.udp_port, (int)c["udp_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.multicast_port, (int)c["multicast_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    // wan_ip_addr is text like ip_address. An empty or DBNull value writes size 0.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.wan_ip_addr, c["wan_ip_addr"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.wan_webs_port, (int)c["wan_webs_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.wan_tcp_port, (int)c["wan_tcp_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.wan_udp_port, (int)c["wan_udp_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    // network_id takes 2 payload bytes, unlike the 4-byte ports around it.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.network_id, (short)c["network_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // fs is the only 1-byte numeric field in the row, unboxed as Byte.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.fs, (byte)c["fs"]);
                    data.Write(tmp, 0, tmp.Length);
                    // len is a short. range, which follows, is written as text.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.len, (short)c["len"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.range, c["range"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // The eight bgm inputs are text records, written in order 1 to 8 to match
                    // their indexes 22 to 29.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no1, c["bgm_input_no1"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no2, c["bgm_input_no2"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no3, c["bgm_input_no3"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no4, c["bgm_input_no4"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no5, c["bgm_input_no5"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no6, c["bgm_input_no6"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no7, c["bgm_input_no7"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no8, c["bgm_input_no8"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // These two flags are written as text from ToString(), not as 1-byte bools,
                    // and the reader reads them back as text.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.is_receive_multicast, c["is_receive_multicast"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // is_connectable is the last record of each Equipment row.
                    tmp = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.is_connectable, c["is_connectable"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the Equipment block.
            return null;
        }
        /// <summary>
        /// ファンクション設定データのバイトデータを取得する
        /// </summary>
        /// <returns>ファンクション設定のバイトデータ</returns>
        private byte[] GetFunc_pi8()
        {
            // Func rows of this system, sorted by pk.
            DataRow[] dr = DB.Func.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 6.
                    data.WriteByte((byte)DBTable.Func);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The transfer switches are 1-byte bool payloads. The start and end times
                    // between them are text.
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_abs_xfer, (bool)c["is_abs_xfer"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_time_xfer, (bool)c["is_time_xfer"]);
                    data.Write(tmp, 0, tmp.Length);
                    // Times are written from ToString(), so the file keeps the exact text the
                    // column value prints as.
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.abs_xfer_start_time, c["abs_xfer_start_time"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.abs_xfer_end_time, c["abs_xfer_end_time"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_busy_xfer, (bool)c["is_busy_xfer"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_no_ans_xfer, (bool)c["is_no_ans_xfer"]);
                    data.Write(tmp, 0, tmp.Length);
                    // no_ans_time, alert_time and cnv_time are 2-byte shorts.
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.no_ans_time, (short)c["no_ans_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.alert_time, (short)c["alert_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.cnv_time, (short)c["cnv_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    // Both mode values are stored as text, not as numbers.
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pag_answer_mode, c["pag_answer_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pag_priority_mode, c["pag_priority_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_pag_signal, (bool)c["is_pag_signal"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pag_time, (short)c["pag_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    // oneshot_time is a single byte, unlike the short pag_time written just before
                    // it.
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.oneshot_time, (byte)c["oneshot_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.calling_party_indication_mode, c["calling_party_indication_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.ds_out_mode, c["ds_out_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_enable_time_trigger, (bool)c["is_enable_time_trigger"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The trigger window times are text, like the absence-transfer times.
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.trigger_start_time, c["trigger_start_time"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.trigger_end_time, c["trigger_end_time"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.trigger_mon_time, (short)c["trigger_mon_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    // pag_delay is a single byte.
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pag_delay, (byte)c["pag_delay"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The input priority flag is the last record of each Func row.
                    tmp = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_enable_input_pag_priority, (bool)c["is_enable_input_pag_priority"]);
                    data.Write(tmp, 0, tmp.Length);
                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the Func block.
            return null;
        }
        /// <summary>
        /// サンプリング調整データのバイトデータを取得する
        /// </summary>
        /// <returns>サンプリング調整のバイトデータ</returns>
        private byte[] GetSamplingAdjust_pi8()
        {
            // SamplingAdjust rows of this system, sorted by pk.
            DataRow[] dr = DB.SamplingAdjust.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 7.
                    data.WriteByte((byte)DBTable.SamplingAdjust);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // syn_mode is text. syn_source and syn_multi, the next two indexes, are
                    // written at the end of the row instead.
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn_mode, c["syn_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // The IP run is written before syn_source and syn_multi, although their
                    // indexes are 5 and 6. The reader sets columns by index, so the order of
                    // records within a row makes no difference.
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn1_dest_ip, c["syn1_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn2_dest_ip, c["syn2_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn3_dest_ip, c["syn3_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn4_dest_ip, c["syn4_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn5_dest_ip, c["syn5_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn6_dest_ip, c["syn6_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn7_dest_ip, c["syn7_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn8_dest_ip, c["syn8_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn9_dest_ip, c["syn9_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn10_dest_ip, c["syn10_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn11_dest_ip, c["syn11_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn12_dest_ip, c["syn12_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn13_dest_ip, c["syn13_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn14_dest_ip, c["syn14_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn15_dest_ip, c["syn15_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn16_dest_ip, c["syn16_dest_ip"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // Ports use the int overload, 8 bytes per record, so the 16 ports add 128
                    // bytes to every row.
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn1_dest_port, (int)c["syn1_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn2_dest_port, (int)c["syn2_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn3_dest_port, (int)c["syn3_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn4_dest_port, (int)c["syn4_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn5_dest_port, (int)c["syn5_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn6_dest_port, (int)c["syn6_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn7_dest_port, (int)c["syn7_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn8_dest_port, (int)c["syn8_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn9_dest_port, (int)c["syn9_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn10_dest_port, (int)c["syn10_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn11_dest_port, (int)c["syn11_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn12_dest_port, (int)c["syn12_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn13_dest_port, (int)c["syn13_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn14_dest_port, (int)c["syn14_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn15_dest_port, (int)c["syn15_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn16_dest_port, (int)c["syn16_dest_port"]);
                    data.Write(tmp, 0, tmp.Length);
                    // syn_source and syn_multi close the row as text records.
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn_source, c["syn_source"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn_multi, c["syn_multi"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the SamplingAdjust block.
            return null;
        }
        /// <summary>
        /// 装置PAG設定データのバイトデータを取得する
        /// </summary>
        /// <returns>装置PAG設定のバイトデータ</returns>
        private byte[] GetEquipmentPagSetting_pi8()
        {
            // EquipmentPagSetting rows of this system, sorted by pk.
            DataRow[] dr = DB.EquipmentPagSetting.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 8.
                    data.WriteByte((byte)DBTable.EquipmentPagSetting);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // id and pag_no are both 2-byte shorts here, and SetEquipmentPagSetting_pi8
                    // reads both back with ToInt16.
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.pag_no, (short)c["pag_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // 34 flags follow (16 line, 2 pa, 16 contact). At 5 bytes each they add 170
                    // bytes per row.
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line1, (bool)c["line1"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line2, (bool)c["line2"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line3, (bool)c["line3"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line4, (bool)c["line4"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line5, (bool)c["line5"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line6, (bool)c["line6"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line7, (bool)c["line7"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line8, (bool)c["line8"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line9, (bool)c["line9"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line10, (bool)c["line10"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line11, (bool)c["line11"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line12, (bool)c["line12"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line13, (bool)c["line13"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line14, (bool)c["line14"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line15, (bool)c["line15"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line16, (bool)c["line16"]);
                    data.Write(tmp, 0, tmp.Length);
                    // pa1 and pa2 sit between the line and contact runs, at indexes 21 and 22.
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.pa1, (bool)c["pa1"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.pa2, (bool)c["pa2"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The contact flags run from index 23 to 38.
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact1, (bool)c["contact1"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact2, (bool)c["contact2"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact3, (bool)c["contact3"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact4, (bool)c["contact4"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact5, (bool)c["contact5"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact6, (bool)c["contact6"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact7, (bool)c["contact7"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact8, (bool)c["contact8"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact9, (bool)c["contact9"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact10, (bool)c["contact10"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact11, (bool)c["contact11"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact12, (bool)c["contact12"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact13, (bool)c["contact13"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact14, (bool)c["contact14"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact15, (bool)c["contact15"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact16, (bool)c["contact16"]);
                    data.Write(tmp, 0, tmp.Length);

                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the EquipmentPagSetting block.
            return null;
        }
        /// <summary>
        /// 局設定データのバイトデータを取得する
        /// </summary>
        /// <returns>局設定のバイトデータ</returns>
        private byte[] GetStation_pi8()
        {
            // Station rows of this system, sorted by pk. This block has the most records per row,
            // 66 plus the marker.
            DataRow[] dr = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 9.
                    data.WriteByte((byte)DBTable.Station);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // line_no is a single byte, unboxed as Byte.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.line_no, (byte)c["line_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // sta_type is text, while sta_no after it is numeric.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sta_type, c["sta_type"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // sta_no is written as a 4-byte int, and the reader uses ToInt32 for it.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sta_no, (int)c["sta_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // sta_name goes through the Shift_JIS overload, so its payload length is the
                    // Shift_JIS byte count.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sta_name, c["sta_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // block_gr_no is a single byte.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.block_gr_no, (byte)c["block_gr_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // Ten 1-byte flags follow, from is_enable_pag to manual_callsig, adding 50
                    // bytes per row.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_pag, (bool)c["is_enable_pag"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_emerg_pag, (bool)c["is_enable_emerg_pag"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_ctrl, (bool)c["is_enable_ctrl"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_monitor, (bool)c["is_enable_monitor"]);
                    data.Write(tmp, 0, tmp.Length);
                    // door_sta_timer goes through the bool overload, so it is stored as a 1-byte
                    // flag.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.door_sta_timer, (bool)c["door_sta_timer"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_emerg_call, (bool)c["is_enable_emerg_call"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_trigger_setting, (bool)c["is_trigger_setting"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.receipt_mode, (bool)c["receipt_mode"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.auto_callsig, (bool)c["auto_callsig"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.manual_callsig, (bool)c["manual_callsig"]);
                    data.Write(tmp, 0, tmp.Length);
                    // priority_call_level is a single byte.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.priority_call_level, (byte)c["priority_call_level"]);
                    data.Write(tmp, 0, tmp.Length);
                    // rec_id, door_remote and calling_no are written as text from ToString().
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.rec_id, c["rec_id"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.door_remote, c["door_remote"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.calling_no, c["calling_no"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // The called numbers are written from ToString(), so the digits the column
                    // holds go into the file as text.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no1, c["called_no1"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no2, c["called_no2"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no3, c["called_no3"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no4, c["called_no4"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no5, c["called_no5"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no6, c["called_no6"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no7, c["called_no7"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no8, c["called_no8"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // The 15 group members are text records, indexes 31 to 45.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member1, c["gr_member1"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member2, c["gr_member2"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member3, c["gr_member3"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member4, c["gr_member4"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member5, c["gr_member5"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member6, c["gr_member6"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member7, c["gr_member7"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member8, c["gr_member8"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member9, c["gr_member9"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member10, c["gr_member10"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member11, c["gr_member11"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member12, c["gr_member12"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member13, c["gr_member13"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member14, c["gr_member14"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member15, c["gr_member15"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // mic_level, sp_level and sig_level are single bytes.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.mic_level, (byte)c["mic_level"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sp_level, (byte)c["sp_level"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sig_level, (byte)c["sig_level"]);
                    data.Write(tmp, 0, tmp.Length);
                    // priority_sta and priority_lim are 1-byte flags.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.priority_sta, (bool)c["priority_sta"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.priority_lim, (bool)c["priority_lim"]);
                    data.Write(tmp, 0, tmp.Length);
                    // mon_time is a single byte. mon_alert, which follows, is text.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.mon_time, (byte)c["mon_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.mon_alert, c["mon_alert"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // The five onetouch values are text records.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch7, c["onetouch7"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch8, c["onetouch8"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch9, c["onetouch9"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch0, c["onetouch0"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch_oh, c["onetouch_oh"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // bgm_mode and remote are single bytes.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.bgm_mode, (byte)c["bgm_mode"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.remote, (byte)c["remote"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_msg_pag, (bool)c["is_enable_msg_pag"]);
                    data.Write(tmp, 0, tmp.Length);
                    // start_mode is text. repeat_param after it is a single byte.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.start_mode, c["start_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.repeat_param, (byte)c["repeat_param"]);
                    data.Write(tmp, 0, tmp.Length);
                    // msg_pag_id is a 2-byte short.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.msg_pag_id, (short)c["msg_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // interlock_mode and interlock_contact are text.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.interlock_mode, c["interlock_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.interlock_contact, c["interlock_contact"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // rec_mode is the last record of each Station row.
                    tmp = this.GetByteData((byte)DBTable.Station, (byte)DBObj_Station.rec_mode, (byte)c["rec_mode"]);
                    data.Write(tmp, 0, tmp.Length);
                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the Station block.
            return null;
        }
        /// <summary>
        /// AF設定データのバイトデータを取得する
        /// </summary>
        /// <returns>AF設定のバイトデータ</returns>
        private byte[] GetAF_pi8()
        {
            // AF rows of this system, sorted by pk.
            DataRow[] dr = DB.AF.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 10.
                    data.WriteByte((byte)DBTable.AF);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // af_mode is text, and the two levels after it are single bytes.
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.af_mode, c["af_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.input_level, (byte)c["input_level"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.output_level, (byte)c["output_level"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The eight input paging ids are shorts, 6 bytes per record, so they add 48
                    // bytes per row.
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in1_pag_id, (short)c["in1_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in2_pag_id, (short)c["in2_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in3_pag_id, (short)c["in3_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in4_pag_id, (short)c["in4_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in5_pag_id, (short)c["in5_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in6_pag_id, (short)c["in6_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in7_pag_id, (short)c["in7_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in8_pag_id, (short)c["in8_pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // schedule_id is a single byte here, as it is in the TimeEvent block.
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.schedule_id, (byte)c["schedule_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.is_enable_clock_adjust, (bool)c["is_enable_clock_adjust"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The clock-adjust start and stop times are text.
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.clock_adjust_start, c["clock_adjust_start"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.clock_adjust_stop, c["clock_adjust_stop"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // The nine signal times are shorts and add 54 bytes per row.
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig1_time, (short)c["sig1_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig2_time, (short)c["sig2_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig3_time, (short)c["sig3_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig4_time, (short)c["sig4_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig5_time, (short)c["sig5_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig6_time, (short)c["sig6_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig7_time, (short)c["sig7_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig8_time, (short)c["sig8_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig9_time, (short)c["sig9_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    // ext_ctrl_id is text, while ext_ctrl_time after it is a short.
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.ext_ctrl_id, c["ext_ctrl_id"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AF, (byte)DBObj_AF.ext_ctrl_time, (short)c["ext_ctrl_time"]);
                    data.Write(tmp, 0, tmp.Length);
                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the AF block.
            return null;
        }
        /// <summary>
        /// AF外部制御設定データのバイトデータを取得する
        /// </summary>
        /// <returns>AF外部制御設定のバイトデータ</returns>
        private byte[] GetAFExternalCtrl_pi8()
        {
            // AFExternalCtrl rows of this system, sorted by pk.
            DataRow[] dr = DB.AFExternalCtrl.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 11.
                    data.WriteByte((byte)DBTable.AFExternalCtrl);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // ch is a single byte.
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ch, (byte)c["ch"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_is_enable, (bool)c["ext_timer_is_enable"]);
                    data.Write(tmp, 0, tmp.Length);
                    // ext_timer_sig_no is a single byte, set between the two enable flags.
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_sig_no, (byte)c["ext_timer_sig_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_is_enable_ctrl, (bool)c["ext_timer_is_enable_ctrl"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The ten paging ids are shorts and add 60 bytes per row.
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id1, (short)c["ext_timer_pag_id1"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id2, (short)c["ext_timer_pag_id2"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id3, (short)c["ext_timer_pag_id3"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id4, (short)c["ext_timer_pag_id4"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id5, (short)c["ext_timer_pag_id5"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id6, (short)c["ext_timer_pag_id6"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id7, (short)c["ext_timer_pag_id7"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id8, (short)c["ext_timer_pag_id8"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id9, (short)c["ext_timer_pag_id9"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id10, (short)c["ext_timer_pag_id10"]);
                    data.Write(tmp, 0, tmp.Length);
                }
                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the AFExternalCtrl block.
            return null;
        }
        /// <summary>
        /// スケジュール設定データのバイトデータを取得する
        /// </summary>
        /// <returns>スケジュール設定のバイトデータ</returns>
        private byte[] GetTimeEvent_pi8()
        {
            // TimeEvent rows of this system, sorted by pk.
            DataRow[] dr = DB.TimeEvent.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 12.
                    data.WriteByte((byte)DBTable.TimeEvent);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // event_no is a short, and schedule_id after it is a single byte.
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_no, (short)c["event_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.schedule_id, (byte)c["schedule_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // event_time, day_of_week and day are all text records.
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_time, c["event_time"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.day_of_week, c["day_of_week"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.day, c["day"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // The ten paging ids are shorts, 60 bytes per row.
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id1, (short)c["event_pag_id1"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id2, (short)c["event_pag_id2"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id3, (short)c["event_pag_id3"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id4, (short)c["event_pag_id4"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id5, (short)c["event_pag_id5"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id6, (short)c["event_pag_id6"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id7, (short)c["event_pag_id7"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id8, (short)c["event_pag_id8"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id9, (short)c["event_pag_id9"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id10, (short)c["event_pag_id10"]);
                    data.Write(tmp, 0, tmp.Length);
                    // event_sig_no is written after the paging ids although its index is 9. The
                    // reader sets it by index either way.
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_sig_no, (byte)c["event_sig_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.is_enable_ctrl, (bool)c["is_enable_ctrl"]);
                    data.Write(tmp, 0, tmp.Length);
                    // schedule_name goes through the Shift_JIS overload and closes the row.
                    tmp = this.GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.schedule_name, c["schedule_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the TimeEvent block.
            return null;
        }
        /// <summary>
        /// MI設定データのバイトデータを取得する
        /// </summary>
        /// <returns>MI設定のバイトデータ</returns>
        private byte[] GetAudioMI_pi8()
        {
            // AudioMI rows of this system, sorted by pk.
            DataRow[] dr = DB.AudioMI.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 13.
                    data.WriteByte((byte)DBTable.AudioMI);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // ch is a single byte.
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.ch, (byte)c["ch"]);
                    data.Write(tmp, 0, tmp.Length);
                    // Both audio modes are text.
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.audio_in_mode, c["audio_in_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.audio_out_mode, c["audio_out_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // pag_id is a short.
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.pag_id, (short)c["pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // line_attr and line_start are text.
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.line_attr, c["line_attr"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.line_start, c["line_start"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // input_level and output_level are single bytes.
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.input_level, (byte)c["input_level"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.output_level, (byte)c["output_level"]);
                    data.Write(tmp, 0, tmp.Length);
                    // access is a short, and block_gr_no after it is a single byte.
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.access, (short)c["access"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.block_gr_no, (byte)c["block_gr_no"]);
                    data.Write(tmp, 0, tmp.Length);
                }
                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the AudioMI block.
            return null;
        }
        /// <summary>
        /// CO設定データのバイトデータを取得する
        /// </summary>
        /// <returns>CO設定のバイトデータ</returns>
        private byte[] GetCO_pi8()
        {
            // CO rows of this system, sorted by pk.
            DataRow[] dr = DB.CO.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 14.
                    data.WriteByte((byte)DBTable.CO);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.audio_in_mode, c["audio_in_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.audio_out_mode, c["audio_out_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // co_name goes through the Shift_JIS overload, and SetCO_pi8 reads it back
                    // with Shift_JIS.
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.co_name, c["co_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // co_line_time and co_line_mon_time are single bytes.
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.co_line_time, (byte)c["co_line_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.co_line_mon_time, (byte)c["co_line_mon_time"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.is_enable_co_call, (bool)c["is_enable_co_call"]);
                    data.Write(tmp, 0, tmp.Length);
                    // co_access is a short.
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.co_access, (short)c["co_access"]);
                    data.Write(tmp, 0, tmp.Length);
                    // xfer_telephone is text.
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.xfer_telephone, c["xfer_telephone"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.is_enable_did, (bool)c["is_enable_did"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.is_enable_dil, (bool)c["is_enable_dil"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The representative and the three member stations are text records.
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.dil_representative_sta, c["dil_representative_sta"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.dil_member_sta1, c["dil_member_sta1"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.dil_member_sta2, c["dil_member_sta2"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.dil_member_sta3, c["dil_member_sta3"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // is_enable_co_passwd is the last record of each CO row.
                    tmp = this.GetByteData((byte)DBTable.CO, (byte)DBObj_CO.is_enable_co_passwd, (bool)c["is_enable_co_passwd"]);
                    data.Write(tmp, 0, tmp.Length);
                }
                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the CO block.
            return null;
        }
        /// <summary>
        /// アラーム設定データのバイトデータを取得する
        /// </summary>
        /// <returns>アラーム設定のバイトデータ</returns>
        private byte[] GetContact_pi8()
        {
            // Contact rows of this system, sorted by pk.
            DataRow[] dr = DB.Contact.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 15.
                    data.WriteByte((byte)DBTable.Contact);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // ch is a single byte.
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.ch, (byte)c["ch"]);
                    data.Write(tmp, 0, tmp.Length);
                    // ein_mode is text.
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.ein_mode, c["ein_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // operation_number is unboxed as Int32 and written as 4 bytes.
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.operation_number, (int)c["operation_number"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The enum member blick_gr_no carries the "block_gr_no" column.
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.blick_gr_no, (byte)c["block_gr_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.input_signal_no, c["input_signal_no"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // pag_id is a short.
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.pag_id, (short)c["pag_id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // bridge_eout and the remote and direct values that follow are text records.
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.bridge_eout, c["bridge_eout"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.remote_stn, c["remote_stn"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.remote_dial, c["remote_dial"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.direct_master, c["direct_master"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.direct_stn, c["direct_stn"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // network_surveillance is a short, while line_surveillance after it is text.
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.network_surveillance, (short)c["network_surveillance"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.line_surveillance, c["line_surveillance"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // output_device is a single byte and closes the row.
                    tmp = this.GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.output_device, (byte)c["output_device"]);
                    data.Write(tmp, 0, tmp.Length);
                }
                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the Contact block.
            return null;
        }
        /// <summary>
        /// 転送設定データのバイトデータを取得する
        /// </summary>
        /// <returns>転送設定のバイトデータ</returns>
        private byte[] GetTransfer_pi8()
        {
            // Transfer rows of this system, sorted by pk.
            DataRow[] dr = DB.Transfer.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 16.
                    data.WriteByte((byte)DBTable.Transfer);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // line_no is a single byte.
                    tmp = this.GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.line_no, (byte)c["line_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The four transfer values are text records.
                    tmp = this.GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.xfer_abs, c["xfer_abs"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.xfer_time, c["xfer_time"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.xfer_noans, c["xfer_noans"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.xfer_busy, c["xfer_busy"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                }
                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;

            }

            // Null makes GetPI8File skip the Transfer block.
            return null;
        }
        /// <summary>
        /// 監視グループ設定データのバイトデータを取得する
        /// </summary>
        /// <returns>監視グループ設定データのバイトデータ</returns>
        private byte[] GetScanMonitorGroup_pi8()
        {
            // ScanMonitorGroup rows of this system, sorted by pk.
            DataRow[] dr = DB.ScanMonitorGroup.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 17.
                    data.WriteByte((byte)DBTable.ScanMonitorGroup);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);

                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // line_no and group_no are single bytes.
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.line_no, (byte)c["line_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.group_no, (byte)c["group_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // The 16 member stations are text records, indexes 6 to 21.
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta1, c["mon_grp_sta1"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta2, c["mon_grp_sta2"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta3, c["mon_grp_sta3"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta4, c["mon_grp_sta4"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta5, c["mon_grp_sta5"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta6, c["mon_grp_sta6"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta7, c["mon_grp_sta7"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta8, c["mon_grp_sta8"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta9, c["mon_grp_sta9"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta10, c["mon_grp_sta10"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta11, c["mon_grp_sta11"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta12, c["mon_grp_sta12"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta13, c["mon_grp_sta13"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta14, c["mon_grp_sta14"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta15, c["mon_grp_sta15"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta16, c["mon_grp_sta16"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    
                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;
            }

            // Null makes GetPI8File skip the ScanMonitorGroup block.
            return null;
        }
        /// <summary>
        /// オーディオトリガ設定データのバイトデータを取得する
        /// </summary>
        /// <returns>オーディオトリガ設定データのバイトデータ</returns>
        private byte[] GetAudioTrigger_pi8()
        {
            // AudioTrigger rows of this system, sorted by pk.
            DataRow[] dr = DB.AudioTrigger.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dr.Count() != 0)
            {
                byte[] tmp = null;
                MemoryStream data = new MemoryStream();

                foreach (DataRow c in dr)
                {
                    // Marker for table id 18, the last block in the file.
                    data.WriteByte((byte)DBTable.AudioTrigger);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    data.WriteByte((byte)0);
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.system_name, c["system_name"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.pk, c["pk"].ToString());
                    data.Write(tmp, 0, tmp.Length);

                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.id, (short)c["id"]);
                    data.Write(tmp, 0, tmp.Length);
                    // line_no is a single byte.
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.line_no, (byte)c["line_no"]);
                    data.Write(tmp, 0, tmp.Length);
                    // is_enable_trigger is a 1-byte flag.
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.is_enable_trigger, (bool)c["is_enable_trigger"]);
                    data.Write(tmp, 0, tmp.Length);
                    // trigger_mode and trigger_eout_id are text.
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_mode, c["trigger_mode"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_eout_id, c["trigger_eout_id"].ToString());
                    data.Write(tmp, 0, tmp.Length);
                    // trigger_detect is a single byte.
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_detect, (byte)c["trigger_detect"]);
                    data.Write(tmp, 0, tmp.Length);
                    // trigger_duration and trigger_level are shorts and close the row.
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_duration, (short)c["trigger_duration"]);
                    data.Write(tmp, 0, tmp.Length);
                    tmp = this.GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_level, (short)c["trigger_level"]);
                    data.Write(tmp, 0, tmp.Length);

                }

                tmp = null;

                tmp = new byte[data.Length];
                data.Seek(0, SeekOrigin.Begin);
                data.Read(tmp, 0, (int)data.Length);
                data.Close();
                return tmp;
            }

            // Null makes GetPI8File skip the AudioTrigger block.
            return null;
        }

        /// <summary>
        /// PI8ライトデータ作成（文字）
        /// </summary>
        /// <param name="value1">テーブルID</param>
        /// <param name="value2">オブジェクトインデックス</param>
        /// <param name="value3">文字列</param>
        private byte[] GetByteData(byte value1, byte value2, string value3)
        {
            // tmp first holds the encoded text and is then reused for the finished record.
            byte[] tmp = null;      //ストリーム用配列
            // Holds the two size bytes, high byte first.
            byte[] stByte = new byte[2];

            MemoryStream data = new MemoryStream();

            // Each record opens with the table id, then the object index.
            data.WriteByte((byte)value1);//テーブル
            data.WriteByte(value2);//オブジェクトインデックス
            if (value3 != null)
            {
                // Shift_JIS has to be available as an encoding. On .NET Core and later, that needs
                // the code-pages provider registered, or GetEncoding throws.
                tmp = Encoding.GetEncoding("Shift_JIS").GetBytes(value3);
                // Splits the byte count into a high byte and a low byte, high byte first. For
                // example, 300 bytes give 0x01 0x2C. The quotient is cast to byte, so any length
                // of 65536 or more is truncated in the header.
                stByte[0] = (byte)(tmp.Length / 256);
                // The remainder gives the low byte. A 255-byte payload gives 0x00 0xFF, and 256
                // bytes give 0x01 0x00.
                stByte[1] = (byte)(tmp.Length % 256);

                data.WriteByte((byte)stByte[0]);                 //データサイズ
                data.WriteByte((byte)stByte[1]);             //データサイズ

                // The payload follows the size directly, with no terminator, so the reader relies
                // on the size alone.
                data.Write(tmp, 0, tmp.Length);

            }
            else
            {
                // A null string gets size 0 and no payload, the same bytes an empty string
                // produces.
                data.WriteByte((byte)0);                 //データサイズ
                data.WriteByte((byte)0);                 //データサイズ
            }
            
            tmp = null;

            tmp = new byte[data.Length];
            data.Seek(0, SeekOrigin.Begin);
            data.Read(tmp, 0, (int)data.Length);
            data.Close();
            // The result is the complete record: 4 header bytes plus the Shift_JIS payload.
            return tmp;
        }

        /// <summary>
        /// PI8ライトデータ作成（int）
        /// </summary>
        /// <param name="value1">テーブルID</param>
        /// <param name="value2">オブジェクトインデックス</param>
        /// <param name="value3">整数</param>
        private byte[] GetByteData(byte value1, byte value2, int value3)
        {
            byte[] tmp = null;      //ストリーム用配列
            byte[] stByte = new byte[2];

            MemoryStream data = new MemoryStream();
            data.WriteByte((byte)value1);//テーブル
            data.WriteByte(value2);                 //オブジェクトインデックス
            stByte[0] = 0;
            // The size is fixed at 0x00 0x04, that is 4, the length of BitConverter.GetBytes(int).
            stByte[1] = 4;
            data.WriteByte((byte)stByte[0]);         //データサイズ
            data.WriteByte((byte)stByte[1]);         //データサイズ
            // Machine byte order. On a little-endian machine, -1 becomes FF FF FF FF and 1 becomes
            // 01 00 00 00.
            tmp = BitConverter.GetBytes(value3);
            data.Write(tmp, 0, tmp.Length);

            tmp = null;

            tmp = new byte[data.Length];
            data.Seek(0, SeekOrigin.Begin);
            data.Read(tmp, 0, (int)data.Length);
            data.Close();

            // Always 8 bytes: 4 header bytes and 4 payload bytes.
            return tmp;
        }

        /// <summary>
        /// PI8ライトデータ作成（byte）
        /// </summary>
        /// <param name="value1">テーブルID</param>
        /// <param name="value2">オブジェクトインデックス</param>
        /// <param name="value3">バイト</param>
        private byte[] GetByteData(byte value1, byte value2, byte value3)
        {
            byte[] tmp = null;      //ストリーム用配列
            byte[] stByte = new byte[2];
            MemoryStream data = new MemoryStream();

            data.WriteByte((byte)value1);//テーブル
            data.WriteByte(value2);                 //オブジェクトインデックス
            
            stByte[0] = 0;
            // The size is fixed at 1, so the payload is exactly one byte.
            stByte[1] = 1;
            data.WriteByte((byte)stByte[0]);         //データサイズ
            data.WriteByte((byte)stByte[1]);         //データサイズ
            // Widens to short and keeps only the first byte. On a little-endian platform that
            // first byte is the original value, for example 200 gives C8 00, of which only C8 is
            // written.
            tmp = BitConverter.GetBytes((short)value3);
            // Only the first of the two bytes is written, as the declared size of 1 requires.
            data.Write(tmp, 0, 1);

            tmp = null;

            tmp = new byte[data.Length];
            data.Seek(0, SeekOrigin.Begin);
            data.Read(tmp, 0, (int)data.Length);
            data.Close();
            // Always 5 bytes: 4 header bytes and 1 payload byte.
            return tmp;
        }

        /// <summary>
        /// PI8ライトデータ作成（short）
        /// </summary>
        /// <param name="value1">テーブルID</param>
        /// <param name="value2">オブジェクトインデックス</param>
        /// <param name="value3">短整数</param>
        private byte[] GetByteData(byte value1, byte value2, short value3)
        {
            byte[] tmp = null;      //ストリーム用配列
            byte[] stByte = new byte[2];

            MemoryStream data = new MemoryStream();
            data.WriteByte((byte)value1);//テーブル
            data.WriteByte(value2);                 //オブジェクトインデックス

            stByte[0] = 0;
            // The size is fixed at 2, the length of BitConverter.GetBytes(short).
            stByte[1] = 2;
            data.WriteByte((byte)stByte[0]);         //データサイズ
            data.WriteByte((byte)stByte[1]);         //データサイズ  
            // On a little-endian machine, 300 becomes 2C 01 and -1 becomes FF FF.
            tmp = BitConverter.GetBytes(value3);
            data.Write(tmp, 0, tmp.Length);

            tmp = null;
            tmp = new byte[data.Length];
            data.Seek(0, SeekOrigin.Begin);
            data.Read(tmp, 0, (int)data.Length);
            data.Close();
            // Always 6 bytes: 4 header bytes and 2 payload bytes.
            return tmp;
        }

        /// <summary>
        /// PI8ライトデータ作成（bool）
        /// </summary>
        /// <param name="value1">テーブルID</param>
        /// <param name="value2">オブジェクトインデックス</param>
        /// <param name="value3">論理属性型</param>
        private byte[] GetByteData(byte value1, byte value2, bool value3)
        {
            byte[] tmp = null;      //ストリーム用配列
            byte[] stByte = new byte[2];
            MemoryStream data = new MemoryStream();

            data.WriteByte((byte)value1);//テーブル
            data.WriteByte(value2);                 //オブジェクトインデックス

            stByte[0] = 0;
            // The size is fixed at 1.
            stByte[1] = 1;
            data.WriteByte((byte)stByte[0]);         //データサイズ
            data.WriteByte((byte)stByte[1]);         //データサイズ           
            // GetBytes(bool) returns a one-element array, 01 for true and 00 for false, which
            // matches the declared size.
            tmp = BitConverter.GetBytes(value3);
            data.Write(tmp, 0, tmp.Length);

            tmp = null;

            tmp = new byte[data.Length];
            data.Seek(0, SeekOrigin.Begin);
            data.Read(tmp, 0, (int)data.Length);
            data.Close();
            // Always 5 bytes, the same length as a byte record.
            return tmp;
        }

        /// <summary>
        /// テーブル出力
        /// </summary>
        /// <param name="fileName">出力ファイル名</param>
        public bool MakePI8File(string fileName)
        {

            // Builds the whole file in memory first, so nothing is written to disk when the system
            // is not found.
            byte[] byteData = GetPI8File();
            
            // The length check also prevents creating an empty file. A successful export always
            // has at least the 32-byte header.
            if (byteData != null && byteData.Length > 0)
            {
                // FileMode.Create replaces an existing file of that name. A missing folder or a
                // denied write throws, and the exception reaches the caller.
                FileStream write = new FileStream(fileName, FileMode.Create, FileAccess.Write);  //ファイル書き込み
                write.Write(byteData, 0, byteData.Length);         //設定ファイル書き込み
                // Closing the stream flushes the bytes to disk before true is returned.
                write.Close();            //書き込み情報の解放

                // True means the file was written with at least the header.
                return true;
            }

            // False means no file was created or changed.
            return false;
        }
        #endregion

        #region PI8ファイル読み込み

        /// <summary>
        /// PI8ファイルの読み込み
        /// </summary>
        /// <param name="fileName">読み込みファイル名</param>
        public bool ReadPI8File(string fileName)
        {
            // A null name returns false without touching the file system.
            if (fileName != null)
            {
                // FileMode.Open throws FileNotFoundException when the file is missing. There is no
                // catch here, so it reaches the caller.
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                // The FileStream constructor never returns null, so this branch is always taken
                // once the file is open.
                if (fs != null)
                {
                    // Read buffer. Its size only sets the chunk length, not a limit on the file
                    // size.
                    byte[] data = new byte[4096];
                    int count = 0;
                    // Collects the whole file so that SetPI8File can seek back and forth during
                    // its two passes.
                    MemoryStream readData = new MemoryStream();

                    // Reads in 4096-byte chunks until Read returns 0, so files of any size are
                    // collected in full.
                    while (true)
                    {
                        // count is the number of bytes actually read, which can be less than 4096
                        // on the last chunk.
                        count = fs.Read(data, 0, data.Length);
                        if (count == 0)
                            break;
                        // Writes only the bytes just read, so a short final chunk adds no stale
                        // bytes from earlier reads.
                        readData.Write(data, 0, count);
                    }

                    // The file is closed before parsing, so it is not held open while the tables
                    // are filled.
                    fs.Close();
                    // The stream must be rewound, because SetPI8File starts by reading the header
                    // from the current position.
                    readData.Position = 0;
                    // The result of SetPI8File is returned unchanged, true for an imported file
                    // and false for a refused one.
                    bool result = SetPI8File(readData);
                    readData.Close();
                    return result;
                }
            }

            // Reached only when the file name is null.
            return false;
        }

        /// <summary>
        /// PI8ファイルのデータを設定する
        /// </summary>
        /// <param name="readData">読み込みストリーム</param>
        public bool SetPI8File(MemoryStream readData)
        {
            // Consumes the 32-byte header, leaving the stream at the first record.
            PI8Header header = ReadHeader_pi8(readData);

            // A major version of 0 means the header is empty or invalid. The file is rejected
            // without touching DB.
            if (header.MajorVersion != 0)
            {
                // Stays false unless the first pass finds a SystemInfo system_name record. A file
                // without one is therefore never imported.
                bool result = false;
                //入力情報チェック

                long firstPosition = readData.Position;

                // Table id of the record being read, shared by both passes.
                byte tableID;
                byte objectIndex;
                // Holds the two size bytes of each record, high byte first.
                byte[] dataSize = new byte[2];
                // Declared size of the current payload, recalculated for each record.
                short writeDataSize;

                // First pass: only looks for the system name, and reads no other records into DB.
                while (readData.Position < readData.Length)
                {
                    // ReadByte returns -1 past the end, which the cast turns into 255, an id that
                    // matches no table.
                    tableID = (byte)readData.ReadByte();
                    objectIndex = (byte)readData.ReadByte();
                    dataSize[0] = (byte)readData.ReadByte();
                    dataSize[1] = (byte)readData.ReadByte();
                    // Rebuilds the size from the high byte and the low byte. For example, 0x01
                    // 0x2C gives 300.
                    writeDataSize = (short)(dataSize[0] * 256 + dataSize[1]);

                    // Only SystemInfo system_name is decoded in this pass. Every other record is
                    // skipped by its size.
                    if ((DBTable)tableID == DBTable.SystemInfo && (DBObj_SystemInfo)objectIndex == DBObj_SystemInfo.system_name)
                    {
                        //存在しているか確認
                        byte[] tmp = new byte[writeDataSize];
                        // Copies the name's payload. The position then sits on the next record.
                        readData.Read(tmp, 0, writeDataSize);
                        // The name is decoded as Shift_JIS here, matching how it was written, and
                        // that decoded text is what gets compared with existing names.
                        string systemName = Encoding.GetEncoding("Shift_JIS").GetString(tmp);
                        // Set as soon as a name is found. The check below can still reset it to
                        // false.
                        result = true;
                        // Select() with no filter returns the rows of every system, so the name is
                        // checked against all systems in DB.
                        DataRow[] row = DB.SystemInfo.Select();
                        // An empty SystemInfo table cannot hold a duplicate, so the import
                        // proceeds.
                        if (row.Count() == 0)
                            break;
                        //存在チェック
                        foreach(DataRow d in row){
                            // The comparison is ordinal and case-sensitive. A name differing only
                            // in case counts as new.
                            if (d["system_name"].ToString() == systemName)
                            {
                                // A matching name refuses the whole file, and no table in it is
                                // imported.
                                result = false;
                                break;
                            }
                        }
                        // Ends the first pass at the first system_name record. Any later
                        // SystemInfo records are not checked.
                        break;
                    }
                    // Jumps over the payload to the next record header. A marker record has size
                    // 0, so this step does nothing for it.
                    readData.Position = readData.Position + writeDataSize;
                    
                }

                //同じシステム名が対象の場合はデータベースを登録しない
                if (result)
                {
                    // Rewinds to the first record for the second pass.
                    readData.Position = firstPosition;

                    // Peeks at the first table id and steps back, so that the loop's first read
                    // sees the same id and does not flush empty lists.
                    int startDBTable = (int)readData.ReadByte();
                    // Steps back one byte so that the loop below reads the first table id again.
                    readData.Position = readData.Position - 1;
                    // obj and data are parallel lists: item i of each holds the object index and
                    // payload of one record in the current table block.
                    List<byte> obj = new List<byte>();
                    // Payload bytes of each record in the current block, at the same positions as
                    // their indexes in obj.
                    List<byte[]> data = new List<byte[]>();

                    // Second pass: reads every record to the end of the stream and hands each
                    // finished block to its setter.
                    while (readData.Position < readData.Length)
                    {
                        // The table id is read before the flush check, so the record that opens a
                        // new block is added after the lists are cleared.
                        tableID = (byte)readData.ReadByte();
                        // A change of table id marks the end of the previous block. The collected
                        // records go to that table's setter, and then the lists are reset for the
                        // new table.
                        if ((int)tableID != startDBTable)
                        {
                            // Table ids not listed here, including unknown ones, are read but
                            // their records are discarded.
                            switch ((DBTable)startDBTable)
                            {
                                // The cases follow the DBTable members, and each hands the block
                                // to the setter for the same table.
                                case DBTable.SystemInfo:
                                    SetSystemInfo_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.Paging:
                                    SetPaging_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.BlockingGroup:
                                    SetBlockingGroup_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.BlockingPaging:
                                    SetBlockingPaging_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.AF:
                                    SetAF_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.AFExternalCtrl:
                                    SetAFExternalCtrl_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.AudioMI:
                                    SetAudioMI_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.AudioTrigger:
                                    SetAudioTrigger_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.CO:
                                    SetCO_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.Contact:
                                    SetContact_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.Equipment:
                                    SetEquipment_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.EquipmentPagSetting:
                                    SetEquipmentPagSetting_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.Func:
                                    SetFunc_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.SamplingAdjust:
                                    SetSamplingAdjust_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.ScanMonitorGroup:
                                    SetScanMonitorGroup_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.Station:
                                    SetStation_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.TimeEvent:
                                    SetTimeEvent_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                case DBTable.Transfer:
                                    SetTransfer_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                    break;
                                default:
                                    break;
                            }
                            // The new id becomes the current block, so the records that follow are
                            // collected for it.
                            startDBTable = (int)tableID;
                            //パラメータをクリアする
                            obj.Clear();
                            // Cleared together with obj, so the two lists stay the same length.
                            data.Clear();
                        }


                        // Index-0 marker records are stored too, because the setters use them to
                        // split rows.
                        objectIndex = (byte)readData.ReadByte();
                        // Size bytes of the record, high byte first, as the writer stores them.
                        dataSize[0] = (byte)readData.ReadByte();
                        dataSize[1] = (byte)readData.ReadByte();
                        writeDataSize = (short)(dataSize[0] * 256 + dataSize[1]);
                        // A marker gives a zero-length array. If the stream ends early, Read
                        // copies what is left and the rest of tmp stays 0.
                        byte[] tmp = new byte[writeDataSize];
                        // The payload is copied by its declared size. A marker yields an empty
                        // array.
                        readData.Read(tmp, 0, writeDataSize);
                        //パラメータをリストに追加
                        obj.Add(objectIndex);
                        // Added right after its index, which keeps positions in obj and data
                        // aligned.
                        data.Add(tmp);
                    }
                    //最後に取得した情報を追加
                    if (obj.Count > 0)
                    {
                        // The last block has no following id to trigger a flush, so it is handed
                        // to its setter here.
                        switch ((DBTable)startDBTable)
                        {
                            case DBTable.SystemInfo:
                                SetSystemInfo_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.Paging:
                                SetPaging_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.BlockingGroup:
                                SetBlockingGroup_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.BlockingPaging:
                                SetBlockingPaging_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.AF:
                                SetAF_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.AFExternalCtrl:
                                SetAFExternalCtrl_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.AudioMI:
                                SetAudioMI_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.AudioTrigger:
                                SetAudioTrigger_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.CO:
                                SetCO_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.Contact:
                                SetContact_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.Equipment:
                                SetEquipment_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.EquipmentPagSetting:
                                SetEquipmentPagSetting_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.Func:
                                SetFunc_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.SamplingAdjust:
                                SetSamplingAdjust_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.ScanMonitorGroup:
                                SetScanMonitorGroup_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.Station:
                                SetStation_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.TimeEvent:
                                SetTimeEvent_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            case DBTable.Transfer:
                                SetTransfer_pi8(header.MajorVersion, header.MinorVersion, obj, data);
                                break;
                            default:
                                break;
                        }
                        obj.Clear();
                        // Clears the lists after the final flush, the same reset the loop makes at
                        // each table change.
                        data.Clear();
                    }

                    // Reports success once the whole stream has been processed, whatever the
                    // tables contained.
                    return true;
                }
            }

            // Returned when the file's system name is already in DB, or when the header's major
            // version is 0.
            return false;
        }
        /// <summary>
        /// 入力されたファイルがPI8ファイルのフォーマットか入力ファイルから判断する
        /// </summary>
        /// <param name="readData">読み込みストリーム</param>
        /// <returns>PI8Header情報</returns>
        private PI8Header ReadHeader_pi8(MemoryStream readData)
        {
            // Starts with the constructor defaults, which the reads below replace field by field.
            PI8Header result = new PI8Header();
            // The date field is read as 19 bytes from offset 8. Export may put up to 24 bytes
            // there. Bytes 27–31 fall into Reserve2 and do not affect record parsing.
            byte[] tmp = new byte[19];
            // On an empty stream ReadByte returns -1, which the cast turns into 255. An empty file
            // therefore passes the version test, and is then refused because the scan finds no
            // system name.
            result.MajorVersion = (byte)readData.ReadByte();
            // Header offset 1.
            result.MinorVersion = (byte)readData.ReadByte();
            // Offsets 2 to 7, which export leaves as zeros.
            readData.Read(result.Reserve1, 0, 6);
            // Offsets 8 to 26, which hold the first 19 bytes of the export date.
            readData.Read(tmp, 0, 19);
            // Offsets 27 to 31. Together with the reads above this consumes exactly 1 + 1 + 6 + 19
            // + 5 = 32 bytes.
            readData.Read(result.Reserve2, 0, 5);
            // UTF-8, as on export. A date shorter than 19 bytes keeps its zero padding in the
            // resulting text.
            result.Date = Encoding.UTF8.GetString(tmp);
            // The stream is left at offset 32, where the first record starts.
            return result;
        }
        /// <summary>
        /// システム情報ページデータの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetSystemInfo_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // NewRow builds a detached row with the table's schema, and it joins the table only at
            // Rows.Add. If a decode throws, this row stays out of DB, but rows added before it
            // remain.
            DataRow row = DB.SystemInfo.NewRow();
            // obj[count] and data[count] describe the same record. SetPI8File adds to both lists
            // in pairs, so they have the same length.
            for (int count = 0; count < obj.Count; count++)
            {
                // The marker at position 0 opens the first row, so it must not add an empty row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    // A marker after position 0 means the current row has been read in full, so it
                    // is committed before the next one starts.
                    DB.SystemInfo.Rows.Add(row);
                    // The new row starts with the column defaults. Any field missing from the file
                    // keeps its default.
                    row = DB.SystemInfo.NewRow();
                }

                // The byte is cast to the enum. A value with no named member, such as 0 for the
                // marker, matches no case.
                switch ((DBObj_SystemInfo)obj[count])
                {
                    case DBObj_SystemInfo.system_name:
                        // Text is decoded as Shift_JIS, as the writer encodes strings.
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_SystemInfo.sta_no_digits:
                        // Byte fields take the first payload byte, which matches the 1-byte
                        // payload of the byte overload.
                        row["sta_no_digits"] = data[count].ElementAt(0);
                        break;
                    case DBObj_SystemInfo.pag_no_digits:
                        // Same first-byte rule as sta_no_digits. An empty payload would make
                        // ElementAt throw ArgumentOutOfRangeException.
                        row["pag_no_digits"] = data[count].ElementAt(0);
                        break;
                    case DBObj_SystemInfo.ctrl_no_digits:
                        row["ctrl_no_digits"] = data[count].ElementAt(0);
                        break;
                    case DBObj_SystemInfo.co_passwd:
                        // Short fields read 2 little-endian bytes, matching
                        // BitConverter.GetBytes(short) on export.
                        row["co_passwd"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_SystemInfo.response_mode:
                        row["response_mode"] = data[count].ElementAt(0);
                        break;
                    case DBObj_SystemInfo.master_clock_id:
                        // ToInt16 needs at least 2 payload bytes, and a shorter array throws
                        // ArgumentException.
                        row["master_clock_id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_SystemInfo.time_signal_id:
                        row["time_signal_id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_SystemInfo.DST_enable:
                        // A payload byte that is non-zero reads back as true.
                        row["DST_enable"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_SystemInfo.dst_start_time:
                        // Decoded as UTF-8. ASCII text such as digits, colons and Latin letters
                        // reads back exactly as the Shift_JIS writer encoded it.
                        row["dst_start_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_SystemInfo.dst_end_time:
                        row["dst_end_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_SystemInfo.clock_sync:
                        // The clock_sync index fills the clock_sync_time column, the same pairing
                        // the export uses.
                        row["clock_sync_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_SystemInfo.passwd:
                        // An empty payload decodes to an empty string. A DBNull on export
                        // therefore comes back as "", not as DBNull.
                        row["passwd"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_SystemInfo.sta_passwd:
                        // sta_passwd is read as a 2-byte short, matching the export.
                        row["sta_passwd"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_SystemInfo.language:
                        row["language"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_SystemInfo.multicast_addr:
                        row["multicast_addr"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_SystemInfo.siren_no:
                        // siren_no takes the first payload byte.
                        row["siren_no"] = data[count].ElementAt(0);
                        break;                    
                    // Unknown indexes and the 0 marker fall through here, so fields from newer
                    // files are ignored.
                    default:
                        break;
                }
            }
            // The last row has no marker after it, so it is committed here. A block holding only a
            // marker still adds one row with nothing but defaults.
            DB.SystemInfo.Rows.Add(row);
        }
        /// <summary>
        /// PAG設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetPaging_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached Paging row that collects fields until the next marker.
            DataRow row = DB.Paging.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // Each marker after the first ends a row, the same splitting rule as in
                // SetSystemInfo_pi8.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    // Commits the finished row before a new one is started.
                    DB.Paging.Rows.Add(row);
                    row = DB.Paging.NewRow();
                }

                switch ((DBObj_Paging)obj[count])
                {
                    case DBObj_Paging.system_name:
                        // system_name comes from the file, not from SystemName, so rows keep the
                        // name that was exported.
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    case DBObj_Paging.pk:
                        // pk comes back as the text that ToString() produced on export, and is
                        // handed to the column as a string.
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    case DBObj_Paging.pag_no:
                        // pag_no was exported as a 2-byte short and is read back with ToInt16.
                        row["pag_no"] = BitConverter.ToInt16(data[count], 0);
                        break;

                    case DBObj_Paging.pag_name:
                        // pag_name is decoded with Shift_JIS, the encoding used when it was
                        // written, so non-ASCII names survive the round trip.
                        row["pag_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    default:
                        break;
                }

            }

            // Commits the last Paging row of the block.
            DB.Paging.Rows.Add(row);
        }
        /// <summary>
        /// 同報グループ設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetBlockingGroup_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached BlockingGroup row.
            DataRow row = DB.BlockingGroup.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.BlockingGroup.Rows.Add(row);
                    row = DB.BlockingGroup.NewRow();
                }

                switch ((DBObj_BlockingGroup)obj[count])
                {
                    case DBObj_BlockingGroup.system_name:
                        // Name text decoded with Shift_JIS, as it was written.
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    case DBObj_BlockingGroup.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    case DBObj_BlockingGroup.no:
                        // no takes the first payload byte, matching the 1-byte export.
                        row["no"] = data[count].ElementAt(0);
                        break;

                    case DBObj_BlockingGroup.grp1:
                    case DBObj_BlockingGroup.grp2:
                    case DBObj_BlockingGroup.grp3:
                    case DBObj_BlockingGroup.grp4:
                    case DBObj_BlockingGroup.grp5:
                    case DBObj_BlockingGroup.grp6:
                    case DBObj_BlockingGroup.grp7:
                    case DBObj_BlockingGroup.grp8:
                    case DBObj_BlockingGroup.grp9:
                    case DBObj_BlockingGroup.grp10:
                    case DBObj_BlockingGroup.grp11:
                    case DBObj_BlockingGroup.grp12:
                    case DBObj_BlockingGroup.grp13:
                    case DBObj_BlockingGroup.grp14:
                    case DBObj_BlockingGroup.grp15:
                    case DBObj_BlockingGroup.grp16:
                    case DBObj_BlockingGroup.grp17:
                    case DBObj_BlockingGroup.grp18:
                    case DBObj_BlockingGroup.grp19:
                    case DBObj_BlockingGroup.grp20:
                    case DBObj_BlockingGroup.grp21:
                    case DBObj_BlockingGroup.grp22:
                    case DBObj_BlockingGroup.grp23:
                    case DBObj_BlockingGroup.grp24:
                    case DBObj_BlockingGroup.grp25:
                    case DBObj_BlockingGroup.grp26:
                    case DBObj_BlockingGroup.grp27:
                    case DBObj_BlockingGroup.grp28:
                    case DBObj_BlockingGroup.grp29:
                    case DBObj_BlockingGroup.grp30:
                    case DBObj_BlockingGroup.grp31:
                        // Derives the column from the offset to grp1. For example, index grp5
                        // gives 5 - 1 + 1 = 5, so "grp5".
                        string column = "grp" + ((int)obj[count] - (int)DBObj_BlockingGroup.grp1 + 1).ToString();
                        // ToBoolean reads the first payload byte: 1 gives true, 0 gives false.
                        row[column] = BitConverter.ToBoolean(data[count], 0);
                        break;

                    default:
                        break;
                }

            }

            // Commits the last BlockingGroup row of the block.
            DB.BlockingGroup.Rows.Add(row);
        }
        /// <summary>
        /// PAGページ設定ブロックデータの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetBlockingPaging_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached BlockingPaging row.
            DataRow row = DB.BlockingPaging.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.BlockingPaging.Rows.Add(row);
                    row = DB.BlockingPaging.NewRow();
                }

                switch ((DBObj_BlockingPaging)obj[count])
                {
                    case DBObj_BlockingPaging.system_name:
                        // Name text decoded with Shift_JIS.
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    case DBObj_BlockingPaging.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    case DBObj_BlockingPaging.pag_no:
                        // Stores only the first payload byte of pag_no, which the writer sends as
                        // a 2-byte short.
                        row["pag_no"] = data[count].ElementAt(0);
                        break;

                    case DBObj_BlockingPaging.grp1:
                    case DBObj_BlockingPaging.grp2:
                    case DBObj_BlockingPaging.grp3:
                    case DBObj_BlockingPaging.grp4:
                    case DBObj_BlockingPaging.grp5:
                    case DBObj_BlockingPaging.grp6:
                    case DBObj_BlockingPaging.grp7:
                    case DBObj_BlockingPaging.grp8:
                    case DBObj_BlockingPaging.grp9:
                    case DBObj_BlockingPaging.grp10:
                    case DBObj_BlockingPaging.grp11:
                    case DBObj_BlockingPaging.grp12:
                    case DBObj_BlockingPaging.grp13:
                    case DBObj_BlockingPaging.grp14:
                    case DBObj_BlockingPaging.grp15:
                    case DBObj_BlockingPaging.grp16:
                    case DBObj_BlockingPaging.grp17:
                    case DBObj_BlockingPaging.grp18:
                    case DBObj_BlockingPaging.grp19:
                    case DBObj_BlockingPaging.grp20:
                    case DBObj_BlockingPaging.grp21:
                    case DBObj_BlockingPaging.grp22:
                    case DBObj_BlockingPaging.grp23:
                    case DBObj_BlockingPaging.grp24:
                    case DBObj_BlockingPaging.grp25:
                    case DBObj_BlockingPaging.grp26:
                    case DBObj_BlockingPaging.grp27:
                    case DBObj_BlockingPaging.grp28:
                    case DBObj_BlockingPaging.grp29:
                    case DBObj_BlockingPaging.grp30:
                    case DBObj_BlockingPaging.grp31:
                        // Derives "grpN" from the offset to grp1, as in SetBlockingGroup_pi8.
                        string column = "grp" + ((int)obj[count] - (int)DBObj_BlockingPaging.grp1 + 1).ToString();
                        // Each flag is the first payload byte read as a bool.
                        row[column] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    default:
                        break;
                }

            }
            // Commits the last BlockingPaging row of the block.
            DB.BlockingPaging.Rows.Add(row);
        }
        /// <summary>
        /// AF設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetAF_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached AF row.
            DataRow row = DB.AF.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.AF.Rows.Add(row);
                    row = DB.AF.NewRow();
                }

                // The cases need not follow the enum order. id is handled before pk here, and each
                // record is matched by its index alone.
                switch ((DBObj_AF)obj[count])
                {
                    case DBObj_AF.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AF.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_AF.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_AF.af_mode:
                        // af_mode is text decoded as UTF-8.
                        row["af_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AF.input_level:
                        // Both levels take the first payload byte.
                        row["input_level"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AF.output_level:
                        row["output_level"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AF.in1_pag_id:
                    case DBObj_AF.in2_pag_id:
                    case DBObj_AF.in3_pag_id:
                    case DBObj_AF.in4_pag_id:
                    case DBObj_AF.in5_pag_id:
                    case DBObj_AF.in6_pag_id:
                    case DBObj_AF.in7_pag_id:
                    case DBObj_AF.in8_pag_id:
                        // For example, in3_pag_id gives "in" + 3 + "_pag_id", so "in3_pag_id".
                        string col1 = "in" + ((int)obj[count] - (int)DBObj_AF.in1_pag_id + 1).ToString() + "_pag_id";
                        row[col1] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AF.schedule_id:
                        // schedule_id takes the first payload byte.
                        row["schedule_id"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AF.is_enable_clock_adjust:
                        // The clock-adjust flag is a 1-byte bool.
                        row["is_enable_clock_adjust"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_AF.clock_adjust_start:
                        // The clock-adjust times are text.
                        row["clock_adjust_start"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AF.clock_adjust_stop:
                        row["clock_adjust_stop"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AF.sig1_time:
                    case DBObj_AF.sig2_time:
                    case DBObj_AF.sig3_time:
                    case DBObj_AF.sig4_time:
                    case DBObj_AF.sig5_time:
                    case DBObj_AF.sig6_time:
                    case DBObj_AF.sig7_time:
                    case DBObj_AF.sig8_time:
                    case DBObj_AF.sig9_time:
                        // For example, sig9_time gives "sig9_time".
                        string col2 = "sig" + ((int)obj[count] - (int)DBObj_AF.sig1_time + 1).ToString() + "_time";
                        row[col2] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AF.ext_ctrl_id:
                        // ext_ctrl_id is text, and ext_ctrl_time is a short.
                        row["ext_ctrl_id"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AF.ext_ctrl_time:
                        row["ext_ctrl_time"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    default:
                        break;
                }


            }
            // Commits the last AF row of the block.
            DB.AF.Rows.Add(row);
        }
        /// <summary>
        /// AF外部制御設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetAFExternalCtrl_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached AFExternalCtrl row.
            DataRow row = DB.AFExternalCtrl.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.AFExternalCtrl.Rows.Add(row);
                    row = DB.AFExternalCtrl.NewRow();
                }

                switch ((DBObj_AFExternalCtrl)obj[count])
                {
                    case DBObj_AFExternalCtrl.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AFExternalCtrl.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_AFExternalCtrl.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_AFExternalCtrl.ch:
                        // ch takes the first payload byte.
                        row["ch"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AFExternalCtrl.ext_timer_is_enable:
                        // Both enable flags are 1-byte bools.
                        row["ext_timer_is_enable"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_AFExternalCtrl.ext_timer_sig_no:
                        // ext_timer_sig_no takes the first payload byte.
                        row["ext_timer_sig_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AFExternalCtrl.ext_timer_is_enable_ctrl:
                        row["ext_timer_is_enable_ctrl"] = BitConverter.ToBoolean(data[count], 0);
                        break;

                    case DBObj_AFExternalCtrl.ext_timer_pag_id1:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id2:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id3:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id4:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id5:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id6:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id7:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id8:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id9:
                    case DBObj_AFExternalCtrl.ext_timer_pag_id10:
                        // For example, ext_timer_pag_id10 gives offset 9 + 1, so
                        // "ext_timer_pag_id10".
                        string col = "ext_timer_pag_id" + ((int)obj[count] - (int)DBObj_AFExternalCtrl.ext_timer_pag_id1 + 1).ToString();
                        row[col] = BitConverter.ToInt16(data[count], 0);
                        break;

                    default:
                        break;
                }


            }
            // Commits the last AFExternalCtrl row of the block.
            DB.AFExternalCtrl.Rows.Add(row);
        }
        /// <summary>
        /// MI設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetAudioMI_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached AudioMI row.
            DataRow row = DB.AudioMI.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.AudioMI.Rows.Add(row);
                    row = DB.AudioMI.NewRow();
                }

                switch ((DBObj_AudioMI)obj[count])
                {
                    case DBObj_AudioMI.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AudioMI.ch:
                        // ch takes the first payload byte.
                        row["ch"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AudioMI.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_AudioMI.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_AudioMI.audio_in_mode:
                        // Both audio modes are text decoded as UTF-8.
                        row["audio_in_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AudioMI.audio_out_mode:
                        row["audio_out_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AudioMI.pag_id:
                        // pag_id is a 2-byte short.
                        row["pag_id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AudioMI.line_attr:
                        // line_attr and line_start are text.
                        row["line_attr"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AudioMI.line_start:
                        row["line_start"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AudioMI.input_level:
                        // Both levels take the first payload byte.
                        row["input_level"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AudioMI.output_level:
                        row["output_level"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AudioMI.access:
                        // access is a 2-byte short.
                        row["access"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AudioMI.block_gr_no:
                        // block_gr_no takes the first payload byte.
                        row["block_gr_no"] = data[count].ElementAt(0);
                        break;
                    default:
                        break;
                }


            }
            // Commits the last AudioMI row of the block.
            DB.AudioMI.Rows.Add(row);
        }
        /// <summary>
        /// オーディオトリガ設定の設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetAudioTrigger_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached AudioTrigger row.
            DataRow row = DB.AudioTrigger.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.AudioTrigger.Rows.Add(row);
                    row = DB.AudioTrigger.NewRow();
                }

                switch ((DBObj_AudioTrigger)obj[count])
                {
                    case DBObj_AudioTrigger.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AudioTrigger.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_AudioTrigger.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_AudioTrigger.line_no:
                        // line_no takes the first payload byte.
                        row["line_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AudioTrigger.is_enable_trigger:
                        // The trigger flag is a 1-byte bool.
                        row["is_enable_trigger"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_AudioTrigger.trigger_mode:
                        // trigger_mode and trigger_eout_id are text.
                        row["trigger_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AudioTrigger.trigger_eout_id:
                        row["trigger_eout_id"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_AudioTrigger.trigger_detect:
                        // trigger_detect takes the first payload byte.
                        row["trigger_detect"] = data[count].ElementAt(0);
                        break;
                    case DBObj_AudioTrigger.trigger_duration:
                        // trigger_duration and trigger_level are 2-byte shorts.
                        row["trigger_duration"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_AudioTrigger.trigger_level:
                        row["trigger_level"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    default:
                        break;
                }


            }
            // Commits the last AudioTrigger row of the block.
            DB.AudioTrigger.Rows.Add(row);
        }
        /// <summary>
        /// CO設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetCO_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached CO row.
            DataRow row = DB.CO.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.CO.Rows.Add(row);
                    row = DB.CO.NewRow();
                }

                switch ((DBObj_CO)obj[count])
                {
                    case DBObj_CO.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_CO.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_CO.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_CO.audio_in_mode:
                        // The audio modes are text decoded as UTF-8.
                        row["audio_in_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_CO.audio_out_mode:
                        row["audio_out_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_CO.co_name:
                        // co_name is decoded with Shift_JIS, the encoding used when it was
                        // written.
                        row["co_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_CO.co_line_time:
                        // The two line times take the first payload byte.
                        row["co_line_time"] = data[count].ElementAt(0);
                        break;
                    case DBObj_CO.co_line_mon_time:
                        row["co_line_mon_time"] = data[count].ElementAt(0);
                        break;
                    case DBObj_CO.is_enable_co_call:
                        // The CO call flag is a 1-byte bool.
                        row["is_enable_co_call"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_CO.co_access:
                        // co_access is a 2-byte short.
                        row["co_access"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_CO.xfer_telephone:
                        // xfer_telephone is text.
                        row["xfer_telephone"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_CO.is_enable_did:
                        row["is_enable_did"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_CO.is_enable_dil:
                        row["is_enable_dil"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_CO.dil_representative_sta:
                        // The representative station is text, like the member stations below.
                        row["dil_representative_sta"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_CO.dil_member_sta1:
                    case DBObj_CO.dil_member_sta2:
                    case DBObj_CO.dil_member_sta3:
                        // For example, dil_member_sta2 gives "dil_member_sta2".
                        string col1 = "dil_member_sta" + ((int)obj[count] - (int)DBObj_CO.dil_member_sta1 + 1).ToString();
                        // For example, dil_member_sta3 (index 17) gives 17 - 15 + 1 = 3, so
                        // "dil_member_sta3".
                        row[col1] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_CO.is_enable_co_passwd:
                        // The password flag is a 1-byte bool.
                        row["is_enable_co_passwd"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    default:
                        break;
                }


            }
            // Commits the last CO row of the block.
            DB.CO.Rows.Add(row);
        }
        /// <summary>
        /// アラーム設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetContact_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached Contact row.
            DataRow row = DB.Contact.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.Contact.Rows.Add(row);
                    row = DB.Contact.NewRow();
                }

                switch ((DBObj_Contact)obj[count])
                {
                    case DBObj_Contact.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Contact.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Contact.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Contact.ch:
                        // ch takes the first payload byte.
                        row["ch"] = data[count].ElementAt(0); break;
                    case DBObj_Contact.ein_mode:
                        // ein_mode is text decoded as UTF-8.
                        row["ein_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Contact.operation_number:
                        // operation_number is read as 4 bytes, matching the int overload used on
                        // export.
                        row["operation_number"] = BitConverter.ToInt32(data[count], 0);
                        break;
                    case DBObj_Contact.blick_gr_no:
                        // blick_gr_no maps back to the "block_gr_no" column.
                        row["block_gr_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Contact.input_signal_no:
                        row["input_signal_no"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Contact.pag_id:
                        // pag_id is a 2-byte short.
                        row["pag_id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Contact.bridge_eout:
                        // bridge_eout and the remote and direct values below are text.
                        row["bridge_eout"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Contact.remote_stn:
                        row["remote_stn"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Contact.remote_dial:
                        row["remote_dial"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Contact.direct_master:
                        row["direct_master"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Contact.direct_stn:
                        row["direct_stn"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Contact.network_surveillance:
                        // network_surveillance is a 2-byte short.
                        row["network_surveillance"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Contact.line_surveillance:
                        // line_surveillance is text.
                        row["line_surveillance"] = Encoding.UTF8.GetString(data[count]); ;
                        break;
                    case DBObj_Contact.output_device:
                        // output_device takes the first payload byte.
                        row["output_device"] = data[count].ElementAt(0);
                        break;

                    default:
                        break;
                }


            }
            // Commits the last Contact row of the block.
            DB.Contact.Rows.Add(row);
        }
        /// <summary>
        /// 装置設定ページデータの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetEquipment_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached Equipment row.
            DataRow row = DB.Equipment.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.Equipment.Rows.Add(row);
                    row = DB.Equipment.NewRow();
                }

                switch ((DBObj_Equipment)obj[count])
                {
                    case DBObj_Equipment.system_name:
                        // Name text decoded with Shift_JIS.
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Equipment.ex_id:
                        // ex_id is read as a 2-byte short.
                        row["ex_id"] = BitConverter.ToInt16(data[count], 0); 
                        break;
                    case DBObj_Equipment.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Equipment.ex_name:
                        // ex_name is decoded with Shift_JIS, matching how it was encoded.
                        row["ex_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]); 
                        break;
                    case DBObj_Equipment.ex_type:
                        // ex_type is text decoded as UTF-8.
                        row["ex_type"] = Encoding.UTF8.GetString(data[count]); 
                        break;
                    case DBObj_Equipment.ip_address:
                        // The IP address, subnet and gateway are text.
                        row["ip_address"] = Encoding.UTF8.GetString(data[count]); 
                        break;
                    case DBObj_Equipment.subnet:
                        row["subnet"] = Encoding.UTF8.GetString(data[count]); 
                        break;
                    case DBObj_Equipment.gateway:
                        row["gateway"] = Encoding.UTF8.GetString(data[count]); 
                        break;
                    case DBObj_Equipment.webs_port:
                        // Port fields read 4 little-endian bytes, matching the int overload.
                        row["webs_port"] = BitConverter.ToInt32(data[count], 0); 
                        break;
                    case DBObj_Equipment.tcp_port:
                        // The TCP, UDP and multicast ports are 4-byte ints, like webs_port.
                        row["tcp_port"] = BitConverter.ToInt32(data[count], 0);
                        break;
                    case DBObj_Equipment.udp_port:
                        row["udp_port"] = BitConverter.ToInt32(data[count], 0);
                        break;
                    case DBObj_Equipment.multicast_port:
                        row["multicast_port"] = BitConverter.ToInt32(data[count], 0); 
                        break;
                    case DBObj_Equipment.wan_ip_addr:
                        // wan_ip_addr is text. The WAN ports below are 4-byte ints.
                        row["wan_ip_addr"] = Encoding.UTF8.GetString(data[count]); ;
                        break;
                    case DBObj_Equipment.wan_webs_port:
                        row["wan_webs_port"] = BitConverter.ToInt32(data[count], 0); 
                        break;
                    case DBObj_Equipment.wan_tcp_port:
                        row["wan_tcp_port"] = BitConverter.ToInt32(data[count], 0);
                        break;
                    case DBObj_Equipment.wan_udp_port:
                        row["wan_udp_port"] = BitConverter.ToInt32(data[count], 0);
                        break;
                    case DBObj_Equipment.network_id:
                        // network_id is a 2-byte short.
                        row["network_id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Equipment.id:
                        // id is read as a 2-byte short, even though its case comes late in the
                        // switch.
                        row["id"] = BitConverter.ToInt16(data[count], 0); 
                        break;
                    case DBObj_Equipment.fs:
                        // fs takes the first payload byte.
                        row["fs"] = data[count].ElementAt(0); 
                        break;
                    case DBObj_Equipment.len:
                        // len is a 2-byte short.
                        row["len"] = BitConverter.ToInt16(data[count], 0); 
                        break;
                    case DBObj_Equipment.range:
                        // range is text.
                        row["range"] = Encoding.UTF8.GetString(data[count]); 
                        break;
                    case DBObj_Equipment.bgm_input_no1:
                    case DBObj_Equipment.bgm_input_no2:
                    case DBObj_Equipment.bgm_input_no3:
                    case DBObj_Equipment.bgm_input_no4:
                    case DBObj_Equipment.bgm_input_no5:
                    case DBObj_Equipment.bgm_input_no6:
                    case DBObj_Equipment.bgm_input_no7:
                    case DBObj_Equipment.bgm_input_no8:
                        // For example, bgm_input_no8 gives "bgm_input_no8".
                        string col1 = "bgm_input_no" + ((int)obj[count] - (int)DBObj_Equipment.bgm_input_no1 + 1).ToString();
                        // For example, bgm_input_no3 (index 24) gives 24 - 22 + 1 = 3, so
                        // "bgm_input_no3".
                        row[col1] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Equipment.is_receive_multicast:
                        // Read as text, because the writer sent ToString() output for this flag.
                        row["is_receive_multicast"] = Encoding.UTF8.GetString(data[count]); 
                        break;
                    case DBObj_Equipment.is_connectable:
                        // is_connectable is text, like is_receive_multicast.
                        row["is_connectable"] = Encoding.UTF8.GetString(data[count]); 
                        break;
                    default:
                        break;
                }


            }
            // Commits the last Equipment row of the block.
            DB.Equipment.Rows.Add(row);
        }
        /// <summary>
        /// 装置PAG設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetEquipmentPagSetting_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached EquipmentPagSetting row.
            DataRow row = DB.EquipmentPagSetting.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.EquipmentPagSetting.Rows.Add(row);
                    row = DB.EquipmentPagSetting.NewRow();
                }

                switch ((DBObj_EquipmentPagSetting)obj[count])
                {
                    case DBObj_EquipmentPagSetting.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_EquipmentPagSetting.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_EquipmentPagSetting.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_EquipmentPagSetting.pag_no:
                        // pag_no is read as a 2-byte short, matching the export.
                        row["pag_no"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_EquipmentPagSetting.line1:
                    case DBObj_EquipmentPagSetting.line2:
                    case DBObj_EquipmentPagSetting.line3:
                    case DBObj_EquipmentPagSetting.line4:
                    case DBObj_EquipmentPagSetting.line5:
                    case DBObj_EquipmentPagSetting.line6:
                    case DBObj_EquipmentPagSetting.line7:
                    case DBObj_EquipmentPagSetting.line8:
                    case DBObj_EquipmentPagSetting.line9:
                    case DBObj_EquipmentPagSetting.line10:
                    case DBObj_EquipmentPagSetting.line11:
                    case DBObj_EquipmentPagSetting.line12:
                    case DBObj_EquipmentPagSetting.line13:
                    case DBObj_EquipmentPagSetting.line14:
                    case DBObj_EquipmentPagSetting.line15:
                    case DBObj_EquipmentPagSetting.line16:
                        // For example, line16 gives "line16". The pa and contact runs below use
                        // the same offset rule.
                        string col1 = "line" + ((int)obj[count] - (int)DBObj_EquipmentPagSetting.line1 + 1).ToString();
                        row[col1] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_EquipmentPagSetting.pa1:
                    case DBObj_EquipmentPagSetting.pa2:
                        // For example, pa2 (index 22) gives 22 - 21 + 1 = 2, so "pa2".
                        string col2 = "pa" + ((int)obj[count] - (int)DBObj_EquipmentPagSetting.pa1 + 1).ToString();
                        row[col2] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_EquipmentPagSetting.contact1:
                    case DBObj_EquipmentPagSetting.contact2:
                    case DBObj_EquipmentPagSetting.contact3:
                    case DBObj_EquipmentPagSetting.contact4:
                    case DBObj_EquipmentPagSetting.contact5:
                    case DBObj_EquipmentPagSetting.contact6:
                    case DBObj_EquipmentPagSetting.contact7:
                    case DBObj_EquipmentPagSetting.contact8:
                    case DBObj_EquipmentPagSetting.contact9:
                    case DBObj_EquipmentPagSetting.contact10:
                    case DBObj_EquipmentPagSetting.contact11:
                    case DBObj_EquipmentPagSetting.contact12:
                    case DBObj_EquipmentPagSetting.contact13:
                    case DBObj_EquipmentPagSetting.contact14:
                    case DBObj_EquipmentPagSetting.contact15:
                    case DBObj_EquipmentPagSetting.contact16:
                        // For example, contact16 (index 38) gives 38 - 23 + 1 = 16, so
                        // "contact16".
                        string col3 = "contact" + ((int)obj[count] - (int)DBObj_EquipmentPagSetting.contact1 + 1).ToString();
                        row[col3] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    default:
                        break;
                }


            }
            // Commits the last EquipmentPagSetting row of the block.
            DB.EquipmentPagSetting.Rows.Add(row);
        }
        /// <summary>
        /// ファンクションページデータの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetFunc_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached Func row.
            DataRow row = DB.Func.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.Func.Rows.Add(row);
                    row = DB.Func.NewRow();
                }

                switch ((DBObj_Func)obj[count])
                {
                    case DBObj_Func.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Func.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Func.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Func.is_abs_xfer:
                        // The transfer switches are 1-byte bools.
                        row["is_abs_xfer"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Func.is_time_xfer:
                        row["is_time_xfer"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Func.abs_xfer_start_time:
                        // The absence-transfer times are text.
                        row["abs_xfer_start_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Func.abs_xfer_end_time:
                        row["abs_xfer_end_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Func.is_busy_xfer:
                        row["is_busy_xfer"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Func.is_no_ans_xfer:
                        row["is_no_ans_xfer"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Func.no_ans_time:
                        // no_ans_time, alert_time and cnv_time are 2-byte shorts.
                        row["no_ans_time"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Func.alert_time:
                        row["alert_time"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Func.cnv_time:
                        row["cnv_time"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Func.pag_answer_mode:
                        // The two paging modes are text.
                        row["pag_answer_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Func.pag_priority_mode:
                        row["pag_priority_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Func.is_pag_signal:
                        row["is_pag_signal"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Func.pag_time:
                        row["pag_time"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Func.oneshot_time:
                        // oneshot_time takes the first payload byte.
                        row["oneshot_time"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Func.calling_party_indication_mode:
                        row["calling_party_indication_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Func.ds_out_mode:
                        row["ds_out_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Func.is_enable_time_trigger:
                        // The time-trigger flag is a 1-byte bool.
                        row["is_enable_time_trigger"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Func.trigger_start_time:
                        // The trigger start and end times are text.
                        row["trigger_start_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Func.trigger_end_time:
                        row["trigger_end_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Func.trigger_mon_time:
                        // trigger_mon_time is a 2-byte short.
                        row["trigger_mon_time"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Func.pag_delay:
                        // pag_delay takes the first payload byte.
                        row["pag_delay"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Func.is_enable_input_pag_priority:
                        // The input priority flag is a 1-byte bool.
                        row["is_enable_input_pag_priority"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    default:
                        break;
                }


            }
            // Commits the last Func row of the block.
            DB.Func.Rows.Add(row);
        }
        /// <summary>
        /// サンプリング調整ページデータの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetSamplingAdjust_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached SamplingAdjust row.
            DataRow row = DB.SamplingAdjust.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.SamplingAdjust.Rows.Add(row);
                    row = DB.SamplingAdjust.NewRow();
                }

                switch ((DBObj_SamplingAdjust)obj[count])
                {
                    case DBObj_SamplingAdjust.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    case DBObj_SamplingAdjust.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;

                    case DBObj_SamplingAdjust.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_SamplingAdjust.syn_mode:
                        // syn_mode is text decoded as UTF-8.
                        row["syn_mode"] = Encoding.UTF8.GetString(data[count]); 
                        break;
                    case DBObj_SamplingAdjust.syn1_dest_ip:
                    case DBObj_SamplingAdjust.syn2_dest_ip:
                    case DBObj_SamplingAdjust.syn3_dest_ip:
                    case DBObj_SamplingAdjust.syn4_dest_ip:
                    case DBObj_SamplingAdjust.syn5_dest_ip:
                    case DBObj_SamplingAdjust.syn6_dest_ip:
                    case DBObj_SamplingAdjust.syn7_dest_ip:
                    case DBObj_SamplingAdjust.syn8_dest_ip:
                    case DBObj_SamplingAdjust.syn9_dest_ip:
                    case DBObj_SamplingAdjust.syn10_dest_ip:
                    case DBObj_SamplingAdjust.syn11_dest_ip:
                    case DBObj_SamplingAdjust.syn12_dest_ip:
                    case DBObj_SamplingAdjust.syn13_dest_ip:
                    case DBObj_SamplingAdjust.syn14_dest_ip:
                    case DBObj_SamplingAdjust.syn15_dest_ip:
                    case DBObj_SamplingAdjust.syn16_dest_ip:
                        // For example, syn12_dest_ip gives "syn12_dest_ip".
                        string col1 = "syn" + ((int)obj[count] - (int)DBObj_SamplingAdjust.syn1_dest_ip + 1).ToString() + "_dest_ip";
                        row[col1] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_SamplingAdjust.syn1_dest_port:
                    case DBObj_SamplingAdjust.syn2_dest_port:
                    case DBObj_SamplingAdjust.syn3_dest_port:
                    case DBObj_SamplingAdjust.syn4_dest_port:
                    case DBObj_SamplingAdjust.syn5_dest_port:
                    case DBObj_SamplingAdjust.syn6_dest_port:
                    case DBObj_SamplingAdjust.syn7_dest_port:
                    case DBObj_SamplingAdjust.syn8_dest_port:
                    case DBObj_SamplingAdjust.syn9_dest_port:
                    case DBObj_SamplingAdjust.syn10_dest_port:
                    case DBObj_SamplingAdjust.syn11_dest_port:
                    case DBObj_SamplingAdjust.syn12_dest_port:
                    case DBObj_SamplingAdjust.syn13_dest_port:
                    case DBObj_SamplingAdjust.syn14_dest_port:
                    case DBObj_SamplingAdjust.syn15_dest_port:
                    case DBObj_SamplingAdjust.syn16_dest_port:
                        // For example, syn16_dest_port (index 38) gives 38 - 23 + 1 = 16, so
                        // "syn16_dest_port".
                        string col2 = "syn" + ((int)obj[count] - (int)DBObj_SamplingAdjust.syn1_dest_port + 1).ToString() + "_dest_port";
                        // Ports read 4 bytes, matching the int overload.
                        row[col2] = BitConverter.ToInt32(data[count], 0);
                        break;
                    case DBObj_SamplingAdjust.syn_source:
                        // syn_source and syn_multi are text. They are matched by index, although
                        // the writer puts them at the end of the row.
                        row["syn_source"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_SamplingAdjust.syn_multi:
                        row["syn_multi"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    default:
                        break;
                }
            }
            // Commits the last SamplingAdjust row of the block.
            DB.SamplingAdjust.Rows.Add(row);
        }
        /// <summary>
        /// 監視グループ設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetScanMonitorGroup_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached ScanMonitorGroup row.
            DataRow row = DB.ScanMonitorGroup.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0  )//ここに来る＝データテーブルの追加
                {
                    DB.ScanMonitorGroup.Rows.Add(row);
                    row = DB.ScanMonitorGroup.NewRow();
                }

                // There is no default branch. Indexes without a case, including 0, simply leave
                // the row unchanged.
                switch ((DBObj_ScanMonitorGroup)obj[count])
                {
                    case DBObj_ScanMonitorGroup.system_name:
                        // Name text decoded with Shift_JIS.
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_ScanMonitorGroup.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_ScanMonitorGroup.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_ScanMonitorGroup.line_no:
                        // line_no takes the first payload byte.
                        row["line_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_ScanMonitorGroup.group_no:
                        // group_no takes the first payload byte.
                        row["group_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_ScanMonitorGroup.mon_grp_sta1:
                    case DBObj_ScanMonitorGroup.mon_grp_sta2:
                    case DBObj_ScanMonitorGroup.mon_grp_sta3:
                    case DBObj_ScanMonitorGroup.mon_grp_sta4:
                    case DBObj_ScanMonitorGroup.mon_grp_sta5:
                    case DBObj_ScanMonitorGroup.mon_grp_sta6:
                    case DBObj_ScanMonitorGroup.mon_grp_sta7:
                    case DBObj_ScanMonitorGroup.mon_grp_sta8:
                    case DBObj_ScanMonitorGroup.mon_grp_sta9:
                    case DBObj_ScanMonitorGroup.mon_grp_sta10:
                    case DBObj_ScanMonitorGroup.mon_grp_sta11:
                    case DBObj_ScanMonitorGroup.mon_grp_sta12:
                    case DBObj_ScanMonitorGroup.mon_grp_sta13:
                    case DBObj_ScanMonitorGroup.mon_grp_sta14:
                    case DBObj_ScanMonitorGroup.mon_grp_sta15:
                    case DBObj_ScanMonitorGroup.mon_grp_sta16:
                        // For example, mon_grp_sta16 gives "mon_grp_sta16".
                        string col1 = "mon_grp_sta" + ((int)obj[count] - (int)DBObj_ScanMonitorGroup.mon_grp_sta1 + 1).ToString();
                        row[col1] = Encoding.UTF8.GetString(data[count]);
                        break;
                }
                    
            }
            // Commits the last ScanMonitorGroup row of the block.
            DB.ScanMonitorGroup.Rows.Add(row);
        }
        /// <summary>
        /// 局設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetStation_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached Station row.
            DataRow row = DB.Station.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.Station.Rows.Add(row);
                    row = DB.Station.NewRow();
                }

                switch ((DBObj_Station)obj[count])
                {
                    case DBObj_Station.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Station.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Station.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Station.line_no:
                        // line_no takes the first payload byte.
                        row["line_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.sta_type:
                        // sta_type is text decoded as UTF-8.
                        row["sta_type"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.sta_no:
                        // sta_no reads 4 bytes, so its payload must be at least 4 bytes long, as
                        // the int export writes it.
                        row["sta_no"] = BitConverter.ToInt32(data[count], 0);
                        break;
                    case DBObj_Station.sta_name:
                        // sta_name is decoded with Shift_JIS, matching how it was encoded.
                        row["sta_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Station.block_gr_no:
                        // block_gr_no takes the first payload byte.
                        row["block_gr_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.is_enable_pag:
                        // Each of the ten station flags from here to manual_callsig is a 1-byte
                        // bool.
                        row["is_enable_pag"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.is_enable_emerg_pag:
                        row["is_enable_emerg_pag"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.is_enable_ctrl:
                        row["is_enable_ctrl"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.is_enable_monitor:
                        row["is_enable_monitor"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.door_sta_timer:
                        // door_sta_timer is read as a bool, matching its 1-byte flag export.
                        row["door_sta_timer"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.is_enable_emerg_call:
                        row["is_enable_emerg_call"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.is_trigger_setting:
                        row["is_trigger_setting"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.receipt_mode:
                        row["receipt_mode"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.auto_callsig:
                        row["auto_callsig"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.manual_callsig:
                        row["manual_callsig"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.priority_call_level:
                        // priority_call_level takes the first payload byte.
                        row["priority_call_level"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.rec_id:
                        // rec_id, door_remote and calling_no are text.
                        row["rec_id"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.door_remote:
                        row["door_remote"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.calling_no:
                        row["calling_no"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.called_no1:
                    case DBObj_Station.called_no2:
                    case DBObj_Station.called_no3:
                    case DBObj_Station.called_no4:
                    case DBObj_Station.called_no5:
                    case DBObj_Station.called_no6:
                    case DBObj_Station.called_no7:
                    case DBObj_Station.called_no8:
                        // For example, called_no4 gives "called_no4". gr_member below follows the
                        // same rule.
                        string col1 = "called_no" + ((int)obj[count] - (int)DBObj_Station.called_no1 + 1).ToString();
                        row[col1] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.gr_member1:
                    case DBObj_Station.gr_member2:
                    case DBObj_Station.gr_member3:
                    case DBObj_Station.gr_member4:
                    case DBObj_Station.gr_member5:
                    case DBObj_Station.gr_member6:
                    case DBObj_Station.gr_member7:
                    case DBObj_Station.gr_member8:
                    case DBObj_Station.gr_member9:
                    case DBObj_Station.gr_member10:
                    case DBObj_Station.gr_member11:
                    case DBObj_Station.gr_member12:
                    case DBObj_Station.gr_member13:
                    case DBObj_Station.gr_member14:
                    case DBObj_Station.gr_member15:
                        // For example, gr_member15 (index 45) gives 45 - 31 + 1 = 15, so
                        // "gr_member15".
                        string col2 = "gr_member" + ((int)obj[count] - (int)DBObj_Station.gr_member1 + 1).ToString();
                        row[col2] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.mic_level:
                        // The three levels take the first payload byte.
                        row["mic_level"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.sp_level:
                        row["sp_level"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.sig_level:
                        row["sig_level"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.priority_sta:
                        // priority_sta and priority_lim are 1-byte bools.
                        row["priority_sta"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.priority_lim:
                        row["priority_lim"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.mon_time:
                        // mon_time takes the first payload byte, and mon_alert is text.
                        row["mon_time"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.mon_alert:
                        row["mon_alert"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.onetouch7:
                        // The onetouch values are text, each with its own case.
                        row["onetouch7"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.onetouch8:
                        row["onetouch8"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.onetouch9:
                        row["onetouch9"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.onetouch0:
                        row["onetouch0"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.onetouch_oh:
                        row["onetouch_oh"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.bgm_mode:
                        // bgm_mode and remote take the first payload byte.
                        row["bgm_mode"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.remote:
                        row["remote"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.is_enable_msg_pag:
                        row["is_enable_msg_pag"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_Station.start_mode:
                        // start_mode is text.
                        row["start_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.repeat_param:
                        // repeat_param takes the first payload byte.
                        row["repeat_param"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Station.msg_pag_id:
                        // msg_pag_id is a 2-byte short.
                        row["msg_pag_id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Station.interlock_mode:
                        // The two interlock values are text.
                        row["interlock_mode"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.interlock_contact:
                        row["interlock_contact"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Station.rec_mode:
                        // rec_mode takes the first payload byte.
                        row["rec_mode"] = data[count].ElementAt(0);
                        break;

                    default:
                        break;
                }


            }
            // Commits the last Station row of the block.
            DB.Station.Rows.Add(row);
        }
        /// <summary>
        /// 時間イベント設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetTimeEvent_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached TimeEvent row.
            DataRow row = DB.TimeEvent.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.TimeEvent.Rows.Add(row);
                    row = DB.TimeEvent.NewRow();
                }

                switch ((DBObj_TimeEvent)obj[count])
                {
                    case DBObj_TimeEvent.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_TimeEvent.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_TimeEvent.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_TimeEvent.event_no:
                        // event_no is a 2-byte short.
                        row["event_no"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_TimeEvent.schedule_id:
                        // schedule_id takes the first payload byte.
                        row["schedule_id"] = data[count].ElementAt(0);
                        break;
                    case DBObj_TimeEvent.event_time:
                        // event_time, day_of_week and day are text decoded as UTF-8.
                        row["event_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_TimeEvent.day_of_week:
                        row["day_of_week"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_TimeEvent.day:
                        row["day"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_TimeEvent.event_pag_id1:
                    case DBObj_TimeEvent.event_pag_id2:
                    case DBObj_TimeEvent.event_pag_id3:
                    case DBObj_TimeEvent.event_pag_id4:
                    case DBObj_TimeEvent.event_pag_id5:
                    case DBObj_TimeEvent.event_pag_id6:
                    case DBObj_TimeEvent.event_pag_id7:
                    case DBObj_TimeEvent.event_pag_id8:
                    case DBObj_TimeEvent.event_pag_id9:
                    case DBObj_TimeEvent.event_pag_id10:
                        // For example, event_pag_id10 (index 20) gives 20 - 11 + 1 = 10, so
                        // "event_pag_id10".
                        string col1 = "event_pag_id" + ((int)obj[count] - (int)DBObj_TimeEvent.event_pag_id1 + 1).ToString();
                        row[col1] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_TimeEvent.event_sig_no:
                        // event_sig_no takes the first payload byte.
                        row["event_sig_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_TimeEvent.is_enable_ctrl:
                        // The control flag is a 1-byte bool.
                        row["is_enable_ctrl"] = BitConverter.ToBoolean(data[count], 0);
                        break;
                    case DBObj_TimeEvent.schedule_name:
                        // schedule_name is decoded with Shift_JIS, matching how it was encoded.
                        row["schedule_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    default:
                        break;
                }


            }
            // Commits the last TimeEvent row of the block.
            DB.TimeEvent.Rows.Add(row);
        }
        /// <summary>
        /// 転送設定データの設定
        /// </summary>
        /// <param name="majorVersion">メジャーバージョン番号</param>
        /// <param name="minorVersion">マイナーバージョン番号</param>
        /// <param name="obj">オブジェクトインデックス</param>
        /// <param name="data">対象データ</param>
        private void SetTransfer_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // Detached Transfer row.
            DataRow row = DB.Transfer.NewRow();
            for (int count = 0; count < obj.Count; count++)
            {
                // A marker after the first starts a new row.
                if (obj[count] == 0 && count > 0)//ここに来る＝データテーブルの追加
                {
                    DB.Transfer.Rows.Add(row);
                    row = DB.Transfer.NewRow();
                }

                switch ((DBObj_Transfer)obj[count])
                {
                    case DBObj_Transfer.system_name:
                        row["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Transfer.pk:
                        row["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[count]);
                        break;
                    case DBObj_Transfer.id:
                        // id is read as a 2-byte short.
                        row["id"] = BitConverter.ToInt16(data[count], 0);
                        break;
                    case DBObj_Transfer.line_no:
                        // line_no takes the first payload byte.
                        row["line_no"] = data[count].ElementAt(0);
                        break;
                    case DBObj_Transfer.xfer_abs:
                        // The four transfer values are text decoded as UTF-8.
                        row["xfer_abs"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Transfer.xfer_time:
                        row["xfer_time"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Transfer.xfer_noans:
                        row["xfer_noans"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    case DBObj_Transfer.xfer_busy:
                        row["xfer_busy"] = Encoding.UTF8.GetString(data[count]);
                        break;
                    default:
                        break;
                }


            }
            // Commits the last Transfer row of the block.
            DB.Transfer.Rows.Add(row);
        }
        #endregion
        #region 内部クラス
        /// <summary>
        /// Parsed form of the 32-byte file header. A default instance has major version 0, which
        /// SetPI8File treats as an invalid file.
        /// </summary>
        private class PI8Header
        {
            /// <summary>
            /// Sets defaults so that an instance is complete before ReadHeader_pi8 fills it in.
            /// </summary>
            public PI8Header()
            {
                // 0 is the value that SetPI8File treats as an invalid file.
                this.MajorVersion = 0;
                this.MinorVersion = 0;
                // Placeholder text. ReadHeader_pi8 replaces it with the 19 bytes it reads from
                // offset 8.
                this.Date = "0000/00/00 00:00:00";
                // Reserve1 and Reserve2 are sized to match the bytes ReadHeader_pi8 reads into
                // them (6 and 5).
                this.Reserve1 = new byte[6];
                // Five bytes for offsets 27 to 31.
                this.Reserve2 = new byte[5];
            }

            /// <summary>
            /// Header offset 0. SetPI8File refuses the file when this is 0.
            /// </summary>
            public byte MajorVersion { get; set; }
            public byte MinorVersion { get; set; }
            /// <summary>
            /// Decoded date text. The import does not use it beyond storing it here.
            /// </summary>
            public string Date { get; set; }

            /// <summary>
            /// Offsets 2 to 7, six bytes, kept as read.
            /// </summary>
            public byte[] Reserve1 { get; set; }
            public byte[] Reserve2 { get; set; }
        }
        #endregion
    }
}
