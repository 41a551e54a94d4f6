/*
 * Reads named sections of a line-based configuration file and copies their settings into rows of
 * the in-memory tables held by DB, for the current SystemName and a given device id. Each of the
 * four methods does the same thing in two passes. First it finds its section header in the lines
 * and collects each "KEY=VALUE" line into two parallel lists, stopping at the first line that is
 * neither a setting nor a "--" comment. Then it walks the keys and writes the matching columns of
 * the target row. A value that fails to parse leaves the existing column value as it was. Station
 * references in "number:rest" form are passed through EquipmentNotoIDConverter before they are
 * stored.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System;
using System.Windows.Controls;
using System.Data;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace ConfigurationSoft
{
    internal partial class DBDataConverter
    {
        /// <summary>
        /// Applies the [AF_ATTRIBUTE] section to the AF row for id, and EXT_TIMERn_* keys to the
        /// matching AFExternalCtrl row. Nothing is written unless both an Equipment row and an AF
        /// row exist for SystemName and id.
        /// </summary>
        private void SetAFAttribute_cfg(ObservableCollection<string> data, Int16 id)
        {
            // Becomes true once the section header has been seen, so only lines after the header
            // are collected.
            bool pass = false;
            // key and value are filled in step, so value[i] always belongs to key[i]; the apply
            // loop depends on this pairing.
            ObservableCollection<string> key = new ObservableCollection<string>();
            ObservableCollection<string> value = new ObservableCollection<string>();
            // SystemName goes through EscapeFilterValue before it is placed inside the quoted
            // literal of the DataTable.Select filter; id is numeric and is inserted as is.
            var et = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + id);
            var af = DB.AF.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + id);

            // Only the first matching row of each table is used if the filter returns more than
            // one.
            if (et.Count() > 0 && af.Count() > 0)
            {
                var row_et = et.ElementAt<DataRow>(0);
                var row = af.ElementAt<DataRow>(0);

                foreach (string line in data)
                {
                    // The header match is case-sensitive and only checks the start of the line, so
                    // text after "[AF_ATTRIBUTE]" on that line is ignored.
                    if (line.StartsWith("[AF_ATTRIBUTE]"))
                    {
                        pass = true;
                    }
                    else if (pass)
                    {
                        int index;
                        // The split is at the first "=", so for "CLOCK_ADJUST_START=08:00" the key
                        // is "CLOCK_ADJUST_START" and the value is "08:00"; any later "=" stays in
                        // the value, and "KEY=" gives an empty value.
                        if ((index = line.IndexOf("=")) != -1)
                        {
                            key.Add(line.Substring(0, index));
                            if (index < line.Length)
                                value.Add(line.Substring(index + 1));
                            else
                                value.Add("");
                        }
                        else if (!line.StartsWith("--"))
                        {
                            // Any other line ends the section, including a blank line or the next
                            // "[...]" header, so every setting has to come before the first such
                            // line.
                            pass = false;
                            break;
                        }
                    }
                }

                // The cast unboxes, so the Equipment ex_id column must hold an Int16. PhyId is
                // only used when AF_MODE is TIME_SIGNAL.
                Int16 PhyId = (Int16)row_et["ex_id"];
                {
                    short ext_pag_id;
                    byte level;
                    string id2 = "";
                    string pagid = "", pagid1 = "";
                    int start = 0;
                    N8000.CommonFunctions funcs = new N8000.CommonFunctions();

                    // start indexes value in step with k, so it has to be incremented once for
                    // every key, whether or not the key is recognised.
                    foreach (string k in key)
                    {
                        if (k.StartsWith("EXT_TIMER"))
                        {
                            // Keys are expected as EXT_TIMERn_FIELD with a single-character n. For
                            // "EXT_TIMER3_SIG_NO", position 9 is "3", which becomes the channel.
                            id2 = k.ToString().Substring(9, 1);  //EXT_TIMERx

                            if (Int16.TryParse(id2, out ext_pag_id))
                            {
                                // The AFExternalCtrl row is found by device id and channel. If
                                // there is none, the whole EXT_TIMER key is ignored.
                                var ExtCtrl = DB.AFExternalCtrl.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + row_et["id"] + " and ch = " + id2);

                                if (ExtCtrl.Count() != 0)
                                {
                                    var row1 = ExtCtrl.ElementAt<DataRow>(0);
                                    // Skips the digit and the underscore. For "EXT_TIMER3_PAG_ID"
                                    // this gives "PAG_ID", which selects the field to set.
                                    pagid = k.ToString().Substring(11);

                                    switch (pagid)
                                    {
                                        // Only the exact, case-sensitive text "ENABLE" gives true;
                                        // any other value, including "enable", stores false.
                                        case "IS_ENABLE":  //  true false
                                            if (value[start].ToString() == "ENABLE")
                                                row1["ext_timer_is_enable"] = true;
                                            else
                                                row1["ext_timer_is_enable"] = false;
                                            break;
                                        case "SIG_NO":
                                            // A value that is not a valid Int16 leaves
                                            // ext_timer_sig_no unchanged.
                                            if (!Int16.TryParse(value[start], out ext_pag_id))
                                                break;
                                            row1["ext_timer_sig_no"] = ext_pag_id;
                                            break;
                                        case "IS_ENABLE_CTRL":   //true false
                                            if (value[start].ToString() == "ENABLE")
                                                row1["ext_timer_is_enable_ctrl"] = true;
                                            else
                                                row1["ext_timer_is_enable_ctrl"] = false;
                                            break;
                                        case "PAG_ID":
                                            // pagid is reused here and now holds the "+"-separated
                                            // list of values instead of the field name.
                                            pagid = value[start].ToString();
                                            // Fills ext_timer_pag_id1 to ext_timer_pag_id10 from
                                            // the list. For "5+7+12": pass 0 stores 5 in id1 and
                                            // leaves "7+12", pass 1 stores 7 in id2 and leaves
                                            // "12", and pass 2 finds no "+", stores 12 in id3 and
                                            // stops. Columns after the last value keep their old
                                            // values.
                                            for (int i = 0; i < 10; i++)
                                            {
                                                var index = pagid.IndexOf("+");
                                                
                                                // A "+" at position 0 is not treated as a separator,
                                                // so that case falls through to the last-value
                                                // branch.
                                                if (index > 0)
                                                {
                                                    if (Int16.TryParse(pagid.Substring(0, index), out ext_pag_id))
                                                    {
                                                        pagid1 = "ext_timer_pag_id" + (i + 1);
                                                        row1[pagid1] = ext_pag_id;
                                                        pagid = pagid.Substring(pagid.IndexOf("+") + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // The last piece, with no "+" after it, goes into
                                                    // the next column. The loop then stops, even if that
                                                    // piece does not parse.
                                                    pagid1 = "ext_timer_pag_id" + (i + 1);
                                                    if (Int16.TryParse(pagid, out ext_pag_id))
                                                        row1[pagid1] = ext_pag_id;
                                                    break;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Every key, including the EXT_TIMER keys handled above, also passes
                        // through this switch. EXT_TIMER keys match no case here.
                        switch (k)
                        {
                            case "AF_MODE":   //string
                                // af_mode is stored before the TIME_SIGNAL check, so it is set
                                // even when the conversion below fails.
                                row["af_mode"] = value[start];
                                if (value[start].ToString() == "TIME_SIGNAL")
                                {
                                    // A result of -1 is treated as no conversion, which leaves the
                                    // system's time_signal_id unchanged.
                                    Int16 timeid = funcs.EquipmentNotoIDConverter(PhyId, DB.Equipment, SystemName);
                                    if (timeid == -1)
                                        break;

                                    var system = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
                                    // Expects a SystemInfo row for SystemName; ElementAt throws if
                                    // the filter returns none.
                                    var row2 = system.ElementAt<DataRow>(0);
                                    row2["time_signal_id"] = timeid;
                                }
                                break;
                            case "INPUT_LEVEL":      //byte
                                // A byte column accepts only 0 to 255, so a value such as "300" or
                                // "-1" fails to parse and input_level keeps its old value.
                                if (!byte.TryParse(value[start], out level))
                                    break;
                                row["input_level"] = level;
                                break;
                            case "OUTPUT_LEVEL":     //byte
                                if (!byte.TryParse(value[start], out level))
                                    break;
                                row["output_level"] = level;
                                break;
                            // IN1_PAG_ID to IN8_PAG_ID are each parsed as Int16 and go into the
                            // column with the same number.
                            case "IN1_PAG_ID":   //sint16
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["in1_pag_id"] = ext_pag_id;
                                break;
                            case "IN2_PAG_ID":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["in2_pag_id"] = ext_pag_id;
                                break;
                            case "IN3_PAG_ID":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["in3_pag_id"] = ext_pag_id;
                                break;
                            case "IN4_PAG_ID":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["in4_pag_id"] = ext_pag_id;
                                break;
                            case "IN5_PAG_ID":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["in5_pag_id"] = ext_pag_id;
                                break;
                            case "IN6_PAG_ID":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["in6_pag_id"] = ext_pag_id;
                                break;
                            case "IN7_PAG_ID":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["in7_pag_id"] = ext_pag_id;
                                break;
                            case "IN8_PAG_ID":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["in8_pag_id"] = ext_pag_id;
                                break;
                            // schedule_id is parsed as a byte, so it has the same 0 to 255 limit
                            // as the level fields.
                            case "SCHEDULE_ID":     //Byte
                                if (!byte.TryParse(value[start], out level))
                                    break;
                                row["schedule_id"] = level;
                                break;
                            // SIG1_TIME to SIG9_TIME follow the same Int16 pattern into sig1_time
                            // to sig9_time.
                            case "SIG1_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig1_time"] = ext_pag_id;
                                break;
                            case "SIG2_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig2_time"] = ext_pag_id;
                                break;
                            case "SIG3_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig3_time"] = ext_pag_id;
                                break;
                            case "SIG4_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig4_time"] = ext_pag_id;
                                break;
                            case "SIG5_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig5_time"] = ext_pag_id;
                                break;
                            case "SIG6_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig6_time"] = ext_pag_id;
                                break;
                            case "SIG7_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig7_time"] = ext_pag_id;
                                break;
                            case "SIG8_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig8_time"] = ext_pag_id;
                                break;
                            case "SIG9_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["sig9_time"] = ext_pag_id;
                                break;
                            case "EXT_CTRL_ID":             //10:0
                                // The value has the form "number:rest". Only the part before the
                                // first colon is converted; a value with no colon is ignored.
                                var r = value[start].IndexOf(":");
                                {
                                    if (r == -1 || !Int16.TryParse(value[start].Substring(0, r), out ext_pag_id))
                                        break;
                                    Int16 PhyNo = funcs.EquipmentNotoIDConverter(ext_pag_id, DB.Equipment, SystemName);
                                    if (PhyNo == -1)
                                        break;

                                    // Adding an Int16 to a string concatenates them. For "10:0",
                                    // with the converter returning 4, the stored text is "4:0".
                                    row["ext_ctrl_id"] = PhyNo + value[start].Substring(r);
                                }
                                break;
                            case "EXT_CTRL_TIME":
                                if (!Int16.TryParse(value[start], out ext_pag_id))
                                    break;
                                row["ext_ctrl_time"] = ext_pag_id;
                                break;
                            case "MIC_LINE":            // MIC ,LINE 
                                // The comparison is exact: "MIC" gives true and every other value,
                                // such as "LINE", gives false.
                                if (value[start] == "MIC")
                                    row["mic_line"] = true;
                                else
                                    row["mic_line"] = false;
                                break;
                            case "IS_ENABLE_CLOCK_ADJUST":          //  true false
                                if (value[start] == "ENABLE")
                                    row["is_enable_clock_adjust"] = true;
                                else
                                    row["is_enable_clock_adjust"] = false;

                                break;
                            case "CLOCK_ADJUST_START":
                                // The clock-adjust start and stop values are stored as raw strings
                                // with no parsing or case change.
                                row["clock_adjust_start"] = value[start];
                                break;
                            case "CLOCK_ADJUST_STOP":
                                row["clock_adjust_stop"] = value[start];
                                break;
                        }
                        // This increment is what keeps value[start] aligned with the next key.
                        start++;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the [TIME_EVENT] section to TimeEvent rows for device id. It creates a row for
        /// each event number that does not exist yet. An AF row for id must exist, but it is only
        /// checked and never written.
        /// </summary>
        private void SetTimeEvent_cfg(ObservableCollection<string> data, Int16 id)
        {
            bool pass = false;
            ObservableCollection<string> key = new ObservableCollection<string>();
            ObservableCollection<string> value = new ObservableCollection<string>();
            var af = DB.AF.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + id);

            if (af.Count() > 0)
            {
                foreach (string line in data)
                {
                    // Unlike the other sections, the header, the "=" search and the keys are all
                    // matched case-insensitively through ToUpper.
                    if (line.ToUpper().StartsWith("[TIME_EVENT]"))
                    {
                        pass = true;
                    }
                    else if (pass)
                    {
                        int index;
                        if ((index = line.ToUpper().IndexOf("=")) != -1)
                        {
                            // Keys are upper-cased here, so the switch cases below match whatever
                            // case the file uses; values keep their original case.
                            key.Add(line.Substring(0, index).ToUpper());
                            if (index < line.Length)
                                value.Add(line.Substring(index + 1));
                            else
                                value.Add("");
                        }
                        else if (!line.StartsWith("--"))
                        {
                            pass = false;
                            break;
                        }
                    }
                }

                int start = 0;
                // rul is the event row that later keys are written to. It stays set until a later
                // valid EVENT_NO replaces it.
                DataRow rul = null;

                foreach (string k in key)
                {
                    byte level;
                    Int16 eventid;

                    // Only an EVENT_NO that parses to a positive Int16 picks a new target row. A
                    // value of 0, a negative value or an unparsable value keeps the previous
                    // target, so the keys after it update the earlier event.
                    if (k == "EVENT_NO" && Int16.TryParse(value[start], out eventid) && eventid > 0)
                    {
                        // Fetches every TimeEvent row for the system and matches id and event_no
                        // in the loop; both casts need those columns to hold Int16 values.
                        var te = DB.TimeEvent.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
                        bool find = false;

                        // exist
                        foreach (DataRow r in te)
                        {
                            if ((Int16)r["id"] == id && (Int16)r["event_no"] == eventid)
                            {
                                rul = r;
                                find = true;
                                break;
                            }
                        }

                        if (!find)
                        {
                            DataRow row = DB.TimeEvent.NewRow();
                            row["id"] = id;
                            // The key joins the system name, the id padded to three digits and the
                            // event number padded to four. For system "SYS", id 3 and event 12, it
                            // is "SYS_003_0012".
                            row["pk"] = SystemName + '_' + id.ToString("000")+"_"+eventid.ToString("0000");
                            row["system_name"] = SystemName;
                            row["event_no"] = eventid;
                            row["schedule_id"] = 0;
                            row["event_time"] = "";
                            row["day_of_week"] = "";
                            row["day"] = "";
                            // -1 marks all ten page-id slots as unset until EVENT_PAG_ID fills
                            // them.
                            row["event_pag_id1"] = -1;
                            row["event_pag_id2"] = -1;
                            row["event_pag_id3"] = -1;
                            row["event_pag_id4"] = -1;
                            row["event_pag_id5"] = -1;
                            row["event_pag_id6"] = -1;
                            row["event_pag_id7"] = -1;
                            row["event_pag_id8"] = -1;
                            row["event_pag_id9"] = -1;
                            row["event_pag_id10"] = -1;
                            row["event_sig_no"] = 0;
                            row["is_enable_ctrl"] = false;
                            row["schedule_name"] = "";

                            // The new row is added to the table at once, so a later EVENT_NO with
                            // the same number in this section finds it instead of creating
                            // another.
                            DB.TimeEvent.Rows.Add(row);
                            rul = row;
                        }
                    }

                    // Keys that come before the first valid EVENT_NO have no target row and are
                    // dropped.
                    if (rul != null)
                    {
                        Int16 event_pag;
                        string tmp;

                        switch (k)
                        {
                            case "SCHEDULE_ID":
                                if (!byte.TryParse(value[start], out level))
                                    break;
                                rul["schedule_id"] = level;
                                break;
                            case "SCHEDULE_NAME":
                                rul["schedule_name"] = value[start];
                                break;
                            case "EVENT_TIME":
                                // Event time and day-of-week are stored upper-cased.
                                rul["event_time"] = value[start].ToUpper();
                                break;
                            case "DAY_OF_WEEK":
                                rul["day_of_week"] = value[start].ToUpper();
                                break;
                            case "EVENT_PAG_ID":   //+
                                {
                                    var prority = new ObservableCollection<Int16>();
                                    int index;
                                    string parse;

                                    // Splits on "+" and keeps every piece that parses, in order,
                                    // skipping the others. For "3+x+7" the list is 3, 7; the
                                    // unparsable "x" is dropped and does not use up a slot.
                                    parse = value[start].ToUpper();

                                    while ((index = parse.IndexOf("+")) != -1)
                                    {
                                        if (Int16.TryParse(parse.Substring(0, index), out event_pag))
                                        {
                                            prority.Add(event_pag);
                                        }

                                        if (index < parse.Length)
                                            parse = parse.Substring(index + 1);
                                    }

                                    if (Int16.TryParse(parse, out event_pag))
                                    {
                                        prority.Add(event_pag);
                                    }

                                    // Fills event_pag_id1, event_pag_id2 and so on from the list.
                                    // Slots past its length keep their previous values, which for
                                    // a newly created row is -1.
                                    int i = 1;
                                    foreach (Int16 a in prority)
                                    {
                                        tmp = "event_pag_id" + i.ToString();
                                        rul[tmp] = a;
                                        i++;
                                    }
                                }
                                break;
                            case "EVENT_SIG_NO":
                                // event_sig_no is parsed as a byte, so only 0 to 255 is accepted.
                                if (!byte.TryParse(value[start], out level))
                                    break;
                                rul["event_sig_no"] = level;
                                break;
                            case "IS_ENABLE_CTRL":      // true false
                                // The value is upper-cased first, so "enable" and "Enable" also
                                // give true.
                                if (value[start].ToUpper() == "ENABLE")
                                    rul["is_enable_ctrl"] = true;
                                else
                                    rul["is_enable_ctrl"] = false;
                                break;
                        }
                    }
                    // Runs for every key, including those dropped while rul is null, so that
                    // values stay aligned with keys.
                    start++;
                }
            }
        }

        /// <summary>
        /// Applies the [NTP_attribute] section to the system's SystemInfo row. The AF row for id
        /// supplies the id stored as the NTP client.
        /// </summary>
        private void SetNTPAttribute_cfg(ObservableCollection<string> data, Int16 id)
        {
            bool pass = false;
            ObservableCollection<string> key = new ObservableCollection<string>();
            ObservableCollection<string> value = new ObservableCollection<string>();
            var si = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
            var af = DB.AF.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + id);

            // Nothing is written unless both a SystemInfo row and an AF row for id exist. Only the
            // first of each is used.
            if (si.Count() > 0 && af.Count() > 0)
            {
                var row = si.ElementAt<DataRow>(0);
                var row1 = af.ElementAt<DataRow>(0);

                foreach (string line in data)
                {
                    // The header and keys are matched case-sensitively and in the mixed case shown
                    // in the switch, so "SVR_ADDR" would not match "svr_addr".
                    if (line.StartsWith("[NTP_attribute]"))
                    {
                        pass = true;
                    }
                    else if (pass)
                    {
                        int index;
                        if ((index = line.IndexOf("=")) != -1)
                        {
                            key.Add(line.Substring(0, index));
                            if (index < line.Length)
                                value.Add(line.Substring(index + 1));
                            else
                                value.Add("");
                        }
                        else if (!line.StartsWith("--"))
                        {
                            pass = false;
                            break;
                        }
                    }
                }

                int start = 0;
                N8000.CommonFunctions funcs = new N8000.CommonFunctions();

                foreach (string k in key)
                {
                    switch (k)
                    {
                        case "NTP_ON":
                            // Only the exact value "ENABLE" records this AF device as the NTP
                            // client. Any other value leaves an existing NTP_client_id as it is
                            // and does not clear it.
                            if (value[start] != "ENABLE")
                                break;

                            row["NTP_client_id"] = row1["id"];
                            break;
                        case "svr_addr":
                            row["svr_addr"] = value[start];
                            break;
                        case "NTP_port":
                            // The port is stored as the raw text, with no numeric check.
                            row["NTP_port"] = value[start];
                            break;
                        case "NTP_start_time":
                            // The start time is upper-cased before it is stored; the server
                            // address above is not.
                            row["NTP_start_time"] = value[start].ToUpper();
                            break;
                    }
                    start++;
                }
            }
        }

        /// <summary>
        /// Applies the [C/O] section to the CO row for id. It writes names, byte timers, ENABLE
        /// flags and station references. Nothing happens if no CO row exists for SystemName and id.
        /// </summary>
        private void SetCO_cfg(ObservableCollection<string> data, Int16 id)
        {
            bool pass = false;
            ObservableCollection<string> key = new ObservableCollection<string>();
            ObservableCollection<string> value = new ObservableCollection<string>();
            var et = DB.CO.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + id);
            if (et.Count() > 0)
            {
                var row_et = et.ElementAt<DataRow>(0);

                foreach (string line in data)
                {
                    // The header is matched case-sensitively as "[C/O]" at the start of a line.
                    if (line.StartsWith("[C/O]"))
                    {
                        pass = true;
                    }
                    else if (pass)
                    {
                        int index;
                        if ((index = line.IndexOf("=")) != -1)
                        {
                            key.Add(line.Substring(0, index));
                            if (index < line.Length)
                                value.Add(line.Substring(index + 1));
                            else
                                value.Add("");
                        }
                        else if (!line.StartsWith("--"))
                        {
                            pass = false;
                            break;
                        }
                    }
                }

                // start indexes value in step with each key and is incremented after every key.
                int start = 0;
                {
                    N8000.CommonFunctions funcs = new N8000.CommonFunctions();
                    Int16 PhyId;
                    // level and PhyNo are shared by all the cases, and each case sets them before
                    // use.
                    byte level;
                    Int16 PhyNo = 0;

                    foreach (string k in key)
                    {
                        if (row_et != null)
                        {
                            switch (k)
                            {
                                // The name is stored exactly as it appears after the "=".
                                case "CO_NAME":
                                    {
                                        row_et["co_name"] = value[start];
                                        break;
                                    }
                                case "CO_LINE_TIME":
                                    {
                                        // The line times are parsed as bytes, so a value outside 0
                                        // to 255 leaves the column unchanged.
                                        if (!byte.TryParse(value[start], out level))
                                            break;
                                        row_et["co_line_time"] = level;
                                        break;
                                    }
                                case "CO_LINE_MON_TIME":
                                    {
                                        if (!byte.TryParse(value[start], out level))
                                            break;
                                        row_et["co_line_mon_time"] = level;
                                        break;
                                    }
                                case "IS_ENABLE_CO_CALL":
                                    {
                                        // The ENABLE flags in this section compare
                                        // case-sensitively. Any value other than "ENABLE" stores
                                        // false.
                                        if (value[start] == "ENABLE")
                                            row_et["is_enable_co_call"] = true;
                                        else
                                            row_et["is_enable_co_call"] = false;
                                        break;
                                    }
                                case "XFER_TELEPHONE":
                                    {
                                        // The transfer telephone value is stored as raw text.
                                        row_et["xfer_telephone"] = value[start];
                                        break;
                                    }
                                case "IS_ENABLE_DID":
                                    {
                                        if (value[start] == "ENABLE")
                                            row_et["is_enable_did"] = true;
                                        else
                                            row_et["is_enable_did"] = false;
                                        break;
                                    }
                                case "IS_ENABLE_DIL":
                                    {
                                        if (value[start] == "ENABLE")
                                            row_et["is_enable_dil"] = true;
                                        else
                                            row_et["is_enable_dil"] = false;
                                        break;
                                    }
                                case "DIL_REPRESENTATIVE_STA":     //id : no
                                    {
                                        // The DIL station references use "number:rest". The number
                                        // before the first colon is converted and the rest is
                                        // kept. A value with no colon, or a number that does not
                                        // fit in an Int16, is ignored.
                                        var r = value[start].IndexOf(":");
                                        if (r == -1 || !Int16.TryParse(value[start].Substring(0, r), out PhyId))
                                            break;

                                        PhyNo = funcs.EquipmentNotoIDConverter(PhyId, DB.Equipment, SystemName);
                                        // -1 means the converter produced no result, and the
                                        // column is left unchanged.
                                        if (PhyNo == -1)    //do not convert
                                            break;

                                        // The converted number is joined to the original suffix,
                                        // colon included. For "12:1", with the converter returning
                                        // 7, the stored text is "7:1".
                                        row_et["dil_representative_sta"] = PhyNo + value[start].Substring(r);
                                        break;
                                    }
                                // DIL_MEMBER_STA1 to DIL_MEMBER_STA3 follow the same
                                // convert-and-rejoin pattern as the representative station.
                                case "DIL_MEMBER_STA1":
                                    {
                                        var r = value[start].IndexOf(":");
                                        if (r == -1 || !Int16.TryParse(value[start].Substring(0, r), out PhyId))
                                            break;

                                        PhyNo = funcs.EquipmentNotoIDConverter(PhyId, DB.Equipment, SystemName);
                                        if (PhyNo == -1)
                                            break;   //not convert

                                        row_et["dil_member_sta1"] = PhyNo + value[start].Substring(r);
                                        break;
                                    }
                                case "DIL_MEMBER_STA2":
                                    {
                                        var r = value[start].IndexOf(":");
                                        if (r == -1 || !Int16.TryParse(value[start].Substring(0, r), out PhyId))
                                            break;

                                        PhyNo = funcs.EquipmentNotoIDConverter(PhyId, DB.Equipment, SystemName);
                                        if (PhyNo == -1)
                                            break;   //not convert

                                        row_et["dil_member_sta2"] = PhyNo + value[start].Substring(r);
                                        break;
                                    }
                                case "DIL_MEMBER_STA3":
                                    {
                                        var r = value[start].IndexOf(":");
                                        if (r == -1 || !Int16.TryParse(value[start].Substring(0, r), out PhyId))
                                            break;

                                        PhyNo = funcs.EquipmentNotoIDConverter(PhyId, DB.Equipment, SystemName);
                                        if (PhyNo == -1)
                                            break;

                                        row_et["dil_member_sta3"] = PhyNo + value[start].Substring(r);
                                        break;
                                    }
                                case "IS_ENABLE_CO_PASSWD":
                                    {
                                        if (value[start] == "ENABLE")
                                            row_et["is_enable_co_passwd"] = true;
                                        else
                                            row_et["is_enable_co_passwd"] = false;
                                        break;
                                    }
                                // Only the first field is converted. For "3000:211:210:201",
                                // "3000" goes through the converter and ":211:210:201" is appended
                                // unchanged to its result.
                                case "CALLING_NO":  //=3000:211:210:201
                                    {
                                        var r = value[start].IndexOf(":");
                                        if (r == -1 || !Int16.TryParse(value[start].Substring(0, r), out PhyId))
                                            break;

                                        PhyNo = funcs.EquipmentNotoIDConverter(PhyId, DB.Equipment, SystemName);
                                        if (PhyNo == -1)
                                            break;

                                        row_et["calling_no"] = PhyNo + value[start].Substring(r);
                                        break;
                                    }
                            }
                        }
                        // The increment sits outside the row check and the switch, so unrecognised
                        // keys still advance the value index.
                        start++;
                    }
                }
            }
        }
    }

}
