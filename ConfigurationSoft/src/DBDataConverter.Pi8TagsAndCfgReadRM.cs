/*
 * Turns the sections of a line-based configuration listing into column values of the converter's
 * database tables, and declares the column and table numbering enums for those tables. Each
 * Set*_cfg method takes the listing lines and an equipment id. It gathers the name=value lines
 * that follow one section header, then writes them into rows found by system name and id. They
 * update rows that must already exist; only SetPattern_cfg deletes and adds rows. Header and key
 * names are matched case-sensitively, and ObservableCollectionToUpper returns an upper-cased copy
 * of the lines.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;


namespace ConfigurationSoft
{
    /// <summary>
    /// XMLから抽出した配列をデータベースのデータに変換するクラス
    /// </summary>
    partial class DBDataConverter
    {
        #region Enum
        /// <summary>
        /// Members number the system info columns from 1 in declared order, so system_name is 1, pk
        /// is not present here and dst_start_time is 10; every DBObj_ enum below follows the same
        /// pattern of numbering from system_name = 1.
        /// </summary>
        enum DBObj_SystemInfo
        {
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
            siren_no,
            NTP_client_id,
            svr_addr,
            NTP_port,
            NTP_start_time
        }
        /// <summary>
        /// Paging columns: system_name 1, pk 2, pag_no 3, pag_name 4.
        /// </summary>
        enum DBObj_Paging
        {
            system_name = 1,
            pk,
            pag_no,
            pag_name
        }
        /// <summary>
        /// After system_name, pk and no, the grp columns follow in order, so grpN has the value N +
        /// 3 and grp31 is 34.
        /// </summary>
        enum DBObj_BlockingGroup
        {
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
        /// Same layout as the blocking group enum with pag_no in the third place, so grp1 is 4 and
        /// grp31 is 34.
        /// </summary>
        enum DBObj_BlockingPaging
        {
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
        /// The eight bgm_input_no columns run from 22 to 29, and the last member, is_connectable,
        /// is 31.
        /// </summary>
        enum DBObj_Equipment
        {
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
            is_receive_multicast,
            is_connectable
        }
        /// <summary>
        /// Function settings per equipment id, keyed by system_name, pk and id like the other
        /// per-equipment enums.
        /// </summary>
        enum DBObj_Func
        {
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
            is_enable_input_pag_priority,
            ds_ext_out_mode2,
            ds_ext_out_mode3,
            ds_ext_out_mode4,
            ds_ext_out_mode5
        }
        /// <summary>
        /// Sixteen destination IP columns come first (6 to 21), then sixteen destination port
        /// columns (22 to 37), so synN_dest_port is synN_dest_ip plus 16.
        /// </summary>
        enum DBObj_SamplingAdjust
        {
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
        /// line1 to line16 take values 5 to 20, pa1 and pa2 take 21 and 22, and contact1 to
        /// contact16 take 23 to 38.
        /// </summary>
        enum DBObj_EquipmentPagSetting
        {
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
        /// Station columns; talkkey_mode, talkkey_timeout, start_chime, end_chime, chime_vol,
        /// delay_time, setting_priority and num_of_rm are the columns that SetRMAttribute_cfg
        /// writes by name.
        /// </summary>
        enum DBObj_Station
        {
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
            rec_mode,
            is_enable_internal_eout,
            mpag_direction,
            internal_eout_mode,
            mpag_priority_order,
            is_enable_invalid_mpag,
            invalid_mpag_start_time,
            invalid_mpag_stop_time,
            sp_talking,
            sp_paging,
            ein_dial,
            second_call_level,
            third_call_level,
            talkkey_mode,
            talkkey_timeout,
            start_chime,
            end_chime,
            chime_vol,
            delay_time,
            setting_priority,
            num_of_rm,
            is_restriction,
            activation_code,
            is_long_press,
            msg_mute
        }
        /// <summary>
        /// The input paging ids in1 to in8 take 7 to 14 and the signal times sig1 to sig9 take 19
        /// to 27.
        /// </summary>
        enum DBObj_AF
        {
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
            ext_ctrl_time,
            mic_line
        }
        /// <summary>
        /// Per-channel external control: ten paging id columns, ext_timer_pag_id1 at 8 through
        /// ext_timer_pag_id10 at 17.
        /// </summary>
        enum DBObj_AFExternalCtrl
        {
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
        /// Timed events per schedule; event_pag_id1 to event_pag_id10 take 11 to 20 and
        /// schedule_name comes last at 21.
        /// </summary>
        enum DBObj_TimeEvent
        {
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
        /// Audio channel columns per equipment id and channel number.
        /// </summary>
        enum DBObj_AudioMI
        {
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
        /// Per-id columns for the CO lines, including three DIL member station columns.
        /// </summary>
        enum DBObj_CO
        {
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
            is_enable_co_passwd,
            calling_no
        }
        /// <summary>
        /// Contact channel columns; the names are used exactly as declared.
        /// </summary>
        enum DBObj_Contact
        {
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
        /// Transfer settings per equipment id and line number.
        /// </summary>
        enum DBObj_Transfer
        {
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
        /// Sixteen monitor group station columns, mon_grp_sta1 at 6 through mon_grp_sta16 at 21.
        /// </summary>
        enum DBObj_ScanMonitorGroup
        {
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
        /// Audio trigger settings per equipment id and line number.
        /// </summary>
        enum DBObj_AudioTrigger
        {
            system_name = 1,
            pk,
            id,
            line_no,
            is_enable_trigger,
            trigger_mode,
            trigger_eout_id,
            trigger_detect,
            trigger_duration,
            trigger_level,
            trigger_audio_duration,
            trigger_sensitivity
        }
        /// <summary>
        /// ExtSysInfo columns; SetExtSysInfo_cfg writes mode, slot_eq_id and slot_no, and
        /// SetEXTGateway_cfg writes ext_sys_id.
        /// </summary>
        enum DBObj_ExtSysInfo
        {
            system_name = 1,
            pk,
            id,
            mode,
            ext_sys_id,
            slot_eq_id,
            slot_no
        }
        /// <summary>
        /// RMFuncKey columns that SetRMAttribute_cfg fills: one row per key_no holding two
        /// mode/value pairs.
        /// </summary>
        enum DBObj_RMFuncKey
        {
            system_name = 1,
            pk,
            id,
            key_no,
            mode1,
            value1,
            mode2,
            value2
        }
        /// <summary>
        /// RMPattern columns that SetPattern_cfg creates and updates, one row per type and
        /// pattern_no for an id.
        /// </summary>
        enum DBObj_RMPattern
        {
            system_name = 1,
            pk,
            id,
            type,
            pattern_no,
            ext_sys_id,
            ext_pattern_id,
            value
        }
        #endregion

        #region RM Attribute
        /// <summary>
        /// Reads the [RM_ATTRIBUTE] section into the station row with line_no 1 and into the
        /// RMFuncKey rows of this id. Talk key, chime, delay and paging priority keys go to station
        /// columns, and KEYn_MODEx / KEYn_VALUEx keys go to the func key rows. Afterwards num_of_rm
        /// is set from the highest key number seen.
        /// </summary>
        private void SetRMAttribute_cfg(ObservableCollection<string> data, Int16 id)
        {
            // True only while lines of the [RM_ATTRIBUTE] section are being read.
            bool is_array = false;

            ObservableCollection<string> col_name = new ObservableCollection<string>();
            ObservableCollection<string> col_value = new ObservableCollection<string>();
            // The filter is built by concatenating SystemName inside single quotes, so the name
            // must not contain a quote character, or the Select expression breaks.
            DataRow[] r_a = DB.Station.Select("system_name = '" + SystemName + "' and id = " + id.ToString() + " and line_no = 1");
            // Sorted by key_no; the rows must already exist, because this method only updates them
            // and never adds one.
            DataRow[] funcrows = DB.RMFuncKey.Select("system_name = '" + SystemName + "' and id = " + id.ToString(), "key_no");

            // If either the station row or all func key rows are missing, the whole section is
            // ignored and no column changes.
            if (r_a.Count() > 0 && funcrows.Count() > 0)
            {
                DataRow r = r_a.ElementAt(0);

                foreach (var s in data)
                {
                    // A header line starts collection, and a repeated header inside the section
                    // just keeps collecting.
                    if (s.StartsWith("[RM_ATTRIBUTE]"))
                    {
                        is_array = true;
                    }
                    else if (is_array)
                    {
                        // The split is at the first "=", so "VALUE1=a=b" keeps "a=b" as the value.
                        int i = s.IndexOf("=");
                        if (i != -1)
                        {
                            String sn = s.Substring(0, i);
                            String sv = String.Empty;
                            // IndexOf returned a valid index, so Substring(i + 1) is always
                            // reached; a line ending in "=" yields an empty value.
                            if (i < s.Length)
                            {
                                sv = s.Substring(i + 1);
                            }

                            //内容が「+」を含む場合は前の項目と結合。
                            if (sn != "+")
                            {
                                col_name.Add(sn);
                                col_value.Add(sv);
                            }
                            else
                            {
                                // A "+" line appends to the last value: "KEY1_VALUE1=ab" followed
                                // by "+=cd" stores "abcd". A "+" line before any named line calls
                                // Last() on an empty list, which throws InvalidOperationException.
                                sv = col_value.Last() + sv;
                                col_value.RemoveAt(col_value.Count - 1);
                                col_value.Add(sv);
                            }
                        }
                        else if (!s.StartsWith("--"))
                        {
                            // Lines without "=" that start with "--" are skipped; any other such
                            // line, including an empty one, ends the section and the scan.
                            is_array = false;
                            break;
                        }
                    }
                }

                // col_name and col_value are parallel lists, so cnt1 pairs each name with the
                // value at the same index.
                int cnt1 = 0;
                Int16 max_rm_key = 0;
                foreach (var c in col_name)
                {
                    String csv = col_value.ElementAt(cnt1++);
                    switch (c)
                    {
                        // Only the exact text "1" turns the talk key mode on; "0", "true" or an
                        // empty value all store false.
                        case "TALKKEY_MODE":
                            if (csv == "1")
                            {
                                r["talkkey_mode"] = true;
                            }
                            else
                            {
                                r["talkkey_mode"] = false;
                            }
                            break;
                        case "TALKKEY_TIMEOUT":
                            Int16 timeout;
                            // A missing or non-numeric timeout, or one outside the Int16 range, is
                            // stored as 0.
                            if (Int16.TryParse(csv, out timeout))
                            {
                                r["talkkey_timeout"] = timeout;
                            }
                            else
                            {
                                r["talkkey_timeout"] = 0;
                            }
                            break;
                        case "START_CHIME":
                            byte start_chime;
                            if (byte.TryParse(csv, out start_chime))
                            {
                                r["start_chime"] = start_chime;
                            }
                            else
                            {
                                r["start_chime"] = 0;
                            }
                            break;
                        case "END_CHIME":
                            byte end_chime;
                            if (byte.TryParse(csv, out end_chime))
                            {
                                r["end_chime"] = end_chime;
                            }
                            else
                            {
                                r["end_chime"] = 0;
                            }
                            break;
                        case "CHIME_VOL":
                            Int16 chime_vol;
                            if (Int16.TryParse(csv, out chime_vol))
                            {
                                r["chime_vol"] = chime_vol;
                            }
                            else
                            {
                                // An unparsable chime volume falls back to -6 rather than 0,
                                // unlike the other numeric keys.
                                r["chime_vol"] = -6;
                            }
                            break;
                        case "DELAY_TIME":
                            float delay_time;
                            // float.TryParse uses the current culture, so the decimal separator
                            // accepted depends on the machine's regional settings.
                            if (float.TryParse(csv, out delay_time))
                            {
                                r["delay_time"] = delay_time;
                            }
                            else
                            {
                                r["delay_time"] = 0;
                            }
                            break;
                        case "PAG_SETTINGS":
                            // Only the exact value "N8K" gives setting_priority 0; any other text,
                            // including empty, gives 1.
                            if (csv == "N8K")
                            {
                                r["setting_priority"] = 0;
                            }
                            else
                            {
                                r["setting_priority"] = 1;
                            }
                            break;
                        // Recognised but deliberately stored nowhere.
                        case "CIO_DIRECTINPUT":
                            break;
                        default:
                            // A key such as "KEY12_MODE1" has its "_" at index 5, and the digits
                            // between index 3 and j parse to key number 12. j >= 4 requires at
                            // least one digit, so "KEY_MODE1" is skipped.
                            if (c.StartsWith("KEY"))
                            {
                                Byte film_mode = 0;
                                int j = c.IndexOf("_");
                                Int16 key_no;
                                if (j >= 4 && Int16.TryParse(c.Substring(3, j - 3), out key_no))
                                {
                                    // The maximum is updated before any row lookup, so a key
                                    // number counts toward num_of_rm even when no func key row has
                                    // it.
                                    if (max_rm_key < key_no) max_rm_key = key_no;
                                    if (c.Substring(j + 1).StartsWith("MODE"))
                                    {
                                        // Mode text maps to codes 1 to 8; unknown text, or a
                                        // suffix other than MODE, leaves film_mode at 0.
                                        switch (csv)
                                        {
                                            case "ZONE":
                                                film_mode = 1;
                                                break;
                                            case "DIAL":
                                                film_mode = 2;
                                                break;
                                            case "FUNC":
                                                film_mode = 3;
                                                break;
                                            case "GBCAST":
                                                film_mode = 4;
                                                break;
                                            case "BGM":
                                                film_mode = 5;
                                                break;
                                            case "COUT":
                                                film_mode = 6;
                                                break;
                                            case "SPEEDDIAL":
                                                film_mode = 7;
                                                break;
                                            case "STATION":
                                                film_mode = 8;
                                                break;
                                        }
                                    }
                                    // The (Int16) cast unboxes the cell, so key_no must hold Int16
                                    // values; a DBNull or another type throws
                                    // InvalidCastException.
                                    foreach (DataRow rf in funcrows)
                                    {
                                        if ((Int16)rf["key_no"] == key_no)
                                        {
                                            // Only the exact suffixes MODE1, VALUE1, MODE2 and
                                            // VALUE2 are written; values are stored as raw text,
                                            // while modes are stored as the mapped codes.
                                            switch (c.Substring(j + 1))
                                            {
                                                case "MODE1":
                                                    rf["mode1"] = film_mode;
                                                    break;
                                                case "VALUE1":
                                                    rf["value1"] = csv;
                                                    break;
                                                case "MODE2":
                                                    rf["mode2"] = film_mode;
                                                    break;
                                                case "VALUE2":
                                                    rf["value2"] = csv;
                                                    break;
                                            }
                                            // Stops at the first row with a matching key number;
                                            // any further row with the same key_no is left alone.
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                // Keys above 14 add extension units in blocks of ten: a highest key of 15 or 24
                // gives 1, 25 gives (25-15)/10+1 = 2, and 35 gives 3. A highest key of 14 or less
                // gives 0.
                if (max_rm_key > 14)
                {
                    r["num_of_rm"] = (byte)((max_rm_key - 15) / 10 + 1);
                }
                else
                {
                    r["num_of_rm"] = 0;
                }
            }
        }
        #endregion

        #region Pattern
        /// <summary>
        /// Rebuilds the RMPattern rows of this id from the [PATTERN] section. The header deletes
        /// every existing pattern row of the id, and then each ZONE, EXT_CONTACT_OUT or DIAL entry
        /// creates or updates one row per type and number. Nothing happens unless an Equipment row
        /// with this id exists.
        /// </summary>
        private void SetPattern_cfg(ObservableCollection<string> data, Int16 id)
        {
            bool is_array = false;

            ObservableCollection<string> col_name = new ObservableCollection<string>();
            ObservableCollection<string> col_value = new ObservableCollection<string>();
            DataRow[] r_a = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            if (r_a.Count() > 0)
            {
                DataRow r = r_a.ElementAt(0);
                DataRow[] del_rows;

                foreach (var s in data)
                {
                    // Reaching the header is what triggers the delete, so a listing without a
                    // [PATTERN] section keeps the existing rows untouched.
                    if (s.StartsWith("[PATTERN]"))
                    {
                        is_array = true;

                        //PATTERNの前にRM_PATTERNが使われていた時に対応しなければならないので削除しておく。
                        del_rows = DB.RMPattern.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
                        if (del_rows.Count() > 0)
                        {
                            foreach (DataRow rr in del_rows)
                            {
                                // Delete only marks rows that were loaded from storage, while rows
                                // added since the last AcceptChanges are removed at once. Either
                                // way, Select no longer returns them.
                                rr.Delete();
                            }
                        }
                    }
                    else if (is_array)
                    {
                        int i = s.IndexOf("=");
                        if (i != -1)
                        {
                            String sn = s.Substring(0, i);
                            String sv = String.Empty;
                            if (i < s.Length)
                            {
                                sv = s.Substring(i + 1);
                            }

                            //内容が「+」を含む場合は前の項目と結合。
                            if (sn != "+")
                            {
                                col_name.Add(sn);
                                col_value.Add(sv);
                            }
                            else
                            {
                                // The same "+" continuation as in SetRMAttribute_cfg, with the
                                // same exception if "+" is the first entry.
                                sv = col_value.Last() + sv;
                                col_value.RemoveAt(col_value.Count - 1);
                                col_value.Add(sv);
                            }
                        }
                        else if (!s.StartsWith("--"))
                        {
                            is_array = false;
                            break;
                        }
                    }
                }

                #region Pattern:ZONE
                // Each collected name is checked against three prefixes, and offset is the prefix
                // length, where the pattern number starts.
                int cnt1 = 0;
                foreach (var c in col_name)
                {
                    String csv = col_value.ElementAt(cnt1++);
                    string type;
                    int offset;
                    // "ZONE12" gives type ZONE and number 12, "DIAL7" gives DIAL and 7, and any
                    // other name is skipped.
                    if (c.StartsWith("ZONE"))
                    {
                        type = "ZONE";
                        offset = 4;
                    }
                    else if (c.StartsWith("EXT_CONTACT_OUT"))
                    {
                        type = "CTRL";
                        // 15 is the length of "EXT_CONTACT_OUT", so "EXT_CONTACT_OUT3" becomes
                        // type CTRL, number 3.
                        offset = 15;
                    }
                    else if (c.StartsWith("DIAL"))
                    {
                        type = "DIAL";
                        offset = 4;
                    }
                    else
                    {
                        continue;
                    }
                    int no;
                    // A name with no digits after the prefix, or with a suffix such as "_1", fails
                    // to parse and is skipped.
                    if (int.TryParse(c.Substring(offset), out no))
                    {
                        // Deleted rows are excluded, so only rows added earlier in this same call
                        // can match. For example, "ZONE5" and "ZONE05" both yield number 5, and
                        // the second updates the row the first created.
                        DataRow[] pattern_rows = DB.RMPattern.Select("system_name = '" + SystemName + "' and id = " + id.ToString() + " and pattern_no = " + no.ToString(),"pk");
                        DataRow rf = null;
                        if (pattern_rows.Count() > 0)
                        {
                            foreach (DataRow rr in pattern_rows)
                            {
                                if (rr["type"].ToString() == type)
                                {
                                    rf = rr;
                                    break;
                                }
                            }
                        }
                        // ZONE 3 and DIAL 3 share a pattern number but differ in type, so each
                        // gets its own row.
                        if (rf == null)
                        {
                            DataRow rn = DB.RMPattern.NewRow();
                            rn["system_name"] = SystemName;
                            rn["id"] = id;
                            // For system "SYS", id 7, type ZONE and number 12, the key is
                            // "SYS_007_ZONE_012"; numbers above 999 are printed in full.
                            rn["pk"] = SystemName + '_' + id.ToString("000") + '_' + type + '_' + no.ToString("000");//UI表示用

                            rn["type"] = type;
                            rn["pattern_no"] = no;
                            // Both new and updated rows get -1 in ext_sys_id and ext_pattern_id.
                            rn["ext_sys_id"] = (Int16)(-1);
                            rn["ext_pattern_id"] = (-1);

                            rn["value"] = csv;

                            DB.RMPattern.Rows.Add(rn);
                        }
                        else
                        {
                            // Overwrites the values of the matched row, so the last duplicate
                            // entry in the section wins.
                            rf["pattern_no"] = no;
                            rf["ext_sys_id"] = (Int16)(-1);
                            rf["ext_pattern_id"] = (-1);

                            rf["value"] = csv;
                        }
                    }
                }
                #endregion
            }
        }
        #endregion

        #region EXT Gateway
        /// <summary>
        /// Sets ext_sys_id of this id's ExtSysInfo row from the [EXT_GATEWAY] section. Among the
        /// name=value pairs it finds one named "SX" plus a number whose value equals the
        /// equipment's ex_id. Unlike the other sections, "+" lines are not joined here.
        /// </summary>
        private void SetEXTGateway_cfg(ObservableCollection<string> data, Int16 id)
        {
            bool is_array = false;

            ObservableCollection<string> col_name = new ObservableCollection<string>();
            ObservableCollection<string> col_value = new ObservableCollection<string>();
            DataRow[] r_a = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            if (r_a.Count() > 0)
            {
                DataRow r = r_a.ElementAt(0);

                foreach (var s in data)
                {
                    if (s.StartsWith("[EXT_GATEWAY]"))
                    {
                        is_array = true;
                    }
                    else if (is_array)
                    {
                        // As in the other readers, lines without "=" end the section unless they
                        // start with "--".
                        int i = s.IndexOf("=");
                        if (i != -1)
                        {
                            col_name.Add(s.Substring(0, i));
                            if (i < s.Length)
                            {
                                col_value.Add(s.Substring(i + 1));
                            }
                            else
                            {
                                col_value.Add("");
                            }
                        }
                        else if (!s.StartsWith("--"))
                        {
                            is_array = false;
                            break;
                        }
                    }
                }

                int cnt = 0;
                // The unboxing cast needs ex_id to hold an Int16; a DBNull value throws
                // InvalidCastException.
                Int16 ft_ex_id = (Int16)r["ex_id"];
                Int16 sx1_id;
                // Only the first ExtSysInfo row returned is updated; if there is none, the
                // collected pairs are ignored.
                DataRow[] r_ex = DB.ExtSysInfo.Select("system_name = '" + SystemName + "' and id =" + id.ToString());
                if (r_ex.Count() > 0)
                {
                    DataRow rr = r_ex.ElementAt(0);
                    foreach (var c in col_name)
                    {
                        String cs = col_value.ElementAt(cnt++);
                        // The comparison is on text: with ex_id 3, "SX2=3" sets ext_sys_id to 2,
                        // but "SX2=03" does not match.
                        if (cs == ft_ex_id.ToString() && c.StartsWith("SX") &&
                            Int16.TryParse(c.Substring(2), out sx1_id))
                        {
                            rr["ext_sys_id"] = sx1_id;
                            // The first matching entry wins; if none matches, ext_sys_id keeps its
                            // previous value.
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region EXTSYS Info
        /// <summary>
        /// Copies the MODE and EXT_SLOT values of the [EXT_SYS_INFO] section into the first
        /// ExtSysInfo row of this id. Other names in the section are ignored.
        /// </summary>
        private void SetExtSysInfo_cfg(ObservableCollection<string> data, Int16 id)
        {
            bool is_array = false;

            ObservableCollection<String> col_name = new ObservableCollection<String>();
            ObservableCollection<String> col_value = new ObservableCollection<String>();
            DataRow[] r_a = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            DataRow[] r_ex = DB.ExtSysInfo.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            // Both the Equipment row and the ExtSysInfo row must exist, or nothing is read.
            if (r_a.Count() > 0 && r_ex.Count() > 0)
            {
                DataRow r = r_a.ElementAt(0);
                DataRow rr = r_ex.ElementAt(0);

                foreach (var s in data)
                {
                    if (s.StartsWith("[EXT_SYS_INFO]"))
                    {
                        is_array = true;
                    }
                    else if (is_array)
                    {
                        int i = s.IndexOf("=");
                        if (i != -1)
                        {
                            col_name.Add(s.Substring(0, i));
                            if (i < s.Length)
                            {
                                col_value.Add(s.Substring(i + 1));
                            }
                            else
                            {
                                col_value.Add("");
                            }
                        }
                        else if (!s.StartsWith("--"))
                        {
                            is_array = false;
                            break;
                        }
                    }
                }

                int cnt = 0;
                foreach (var c in col_name)
                {
                    String cs = col_value.ElementAt(cnt++);
                    switch (c)
                    {
                        // The mode is stored as the raw text; a later MODE line overwrites an
                        // earlier one.
                        case "MODE":
                            rr["mode"] = cs;
                            break;
                        // The expected form is "equipment:slot", so "12:3" stores slot_eq_id 12
                        // and slot_no 3.
                        case "EXT_SLOT":
                            Int16 slot_eq_id;
                            Int16 slot;
                            int j = cs.IndexOf(":");
                            // j > 0 needs a number before the colon, and j + 1 < Length needs one
                            // after it. "12:3:4" fails because "3:4" does not parse.
                            if (j > 0 && cs.Length >= 3 && j + 1 < cs.Length &&
                                Int16.TryParse(cs.Substring(0, j), out slot_eq_id) &&
                                Int16.TryParse(cs.Substring(j + 1), out slot))
                            {
                                // Both columns change together, or neither does when the value is
                                // malformed.
                                rr["slot_eq_id"] = slot_eq_id;
                                rr["slot_no"] = slot;
                            }
                            break;
                    }
                }
            }
        }
        #endregion

        #region ObservableCollectionToUpper
        /// <summary>
        /// Returns a new collection holding each line upper-cased, values included, and leaves the
        /// input unchanged. A null element throws NullReferenceException.
        /// </summary>
        private ObservableCollection<string> ObservableCollectionToUpper(ObservableCollection<string> data)
        {
            ObservableCollection<string> ret = new ObservableCollection<string>();

            foreach (var s in data)
            {
                // ToUpper uses the current culture's casing rules.
                ret.Add(s.ToUpper());
            }

            return ret;
        }
        #endregion

        #region DB table identification

        /// <summary>
        /// Table identifiers numbered 1 to 21, in the same order as the 21 DBObj_ column enums
        /// above.
        /// </summary>
        enum DBTable
        {
            SystemInfo = 1,
            Paging,
            BlockingGroup,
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
            AudioTrigger,
            ExtSysInfo,
            RMFuncKey,
            RMPattern
        }

        /// <summary>
        /// Plain holder for the version, date and reserved bytes of a header.
        /// </summary>
        class PI8Header
        {
            /// <summary>
            /// Defaults are version 0.0, a zero date string and zero-filled reserved arrays of 6
            /// and 5 bytes.
            /// </summary>
            public PI8Header()
            {
                MajorVersion = 0;
                MinorVersion = 0;
                // A string in "yyyy/MM/dd HH:mm:ss" shape made of zeros, not a parsed date.
                Date = "0000/00/00 00:00:00";
                Reserve1 = new byte[6];
                Reserve2 = new byte[5];
            }

            public byte MajorVersion { get; set; }  //!< メイジャーバージョン
            public byte MinorVersion { get; set; }  //!< マイナーバージョン
            public string Date { get; set; }        //!< 日時
            public byte[] Reserve1 { get; set; }    //!< 予約領域
            public byte[] Reserve2 { get; set; }    //!< 予約領域
        }

        #endregion
    }

}
