/*
 * Exposes one Station row, its Transfer row and an optional AudioTrigger row as bindable
 * properties. Property setters go through SetValue, which writes the column and raises
 * PropertyChanged with the property name. SetValue does nothing when the target row is null, so
 * trigger setters are inert for a station without an AudioTrigger row. Station-number properties
 * convert between the shown sta_no and the stored "id:line_no" through CommonFunctions, against
 * the Station table of the same system. The Set...Settings methods instead map an ex_id to an
 * equipment id and write without raising PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

using N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// The station functions FunctionSettings2 edits: one Station row, its Transfer row and, when
    /// the station has one, its AudioTrigger row (same pk). Every property reads its row and every
    /// set writes it straight back. Station numbers are shown as sta_no and stored as "id:line_no";
    /// equipment contacts come in as "ex_id:ch" and are stored as "id:ch", as the cfg importers
    /// store them.
    /// </summary>
    public class StationSettingsBindSource : INotifyPropertyChanged
    {
        /// <summary>
        /// Searched by the station-number and equipment conversions.
        /// </summary>
        private ConfigDataSet m_db;
        private DataRow m_station;
        private DataRow m_transfer;
        /// <summary>
        /// Null when no AudioTrigger row shares the station's pk. Trigger getters then return their
        /// defaults, and trigger setters do nothing.
        /// </summary>
        private DataRow m_audioTrigger;
        /// <summary>
        /// Limits every conversion to the stations and equipment of the station's own system.
        /// </summary>
        private string m_systemName;

        public event PropertyChangedEventHandler PropertyChanged;

        public StationSettingsBindSource(ConfigDataSet db, DataRow station, DataRow transfer)
        {
            m_db = db;
            m_station = station;
            m_transfer = transfer;
            m_systemName = station["system_name"].ToString();
            // Quotes in the pk are doubled to keep the filter valid; only the first match is kept.
            var triggers = db.AudioTrigger.Select("pk = '" + station["pk"].ToString().Replace("'", "''") + "'");
            m_audioTrigger = triggers.Count() != 0 ? triggers.ElementAt(0) : null;
        }

        #region Call mode
        /// <summary>receipt_mode false is AUTO (auto connect), true is MANUAL (continuous call).</summary>
        public bool AutoMode
        {
            // AutoMode and ManualMode read one column in opposite senses, so exactly one of them
            // is true.
            get { return !(bool)m_station["receipt_mode"]; }
            // Stores the inverse: AutoMode = true writes receipt_mode false.
            set { SetValue(m_station, "receipt_mode", !value, "AutoMode"); }
        }

        public bool ManualMode
        {
            get { return (bool)m_station["receipt_mode"]; }
            set { SetValue(m_station, "receipt_mode", value, "ManualMode"); }
        }
        #endregion

        #region Audio trigger
        public bool ModeCall
        {
            // With no AudioTrigger row, GetTriggerMode gives "", so all three mode getters read
            // false.
            get { return GetTriggerMode() == "CALL"; }
            // A false assignment, as when a radio button is unchecked, is ignored. This stops it
            // from overwriting the mode just chosen by another button.
            set { if (value) SetValue(m_audioTrigger, "trigger_mode", "CALL", "ModeCall"); }
        }

        public bool ModeMonitor
        {
            get { return GetTriggerMode() == "MONITOR"; }
            set { if (value) SetValue(m_audioTrigger, "trigger_mode", "MONITOR", "ModeMonitor"); }
        }

        public bool ModeRemoteContact
        {
            get { return GetTriggerMode() == "REMOTE"; }
            set { if (value) SetValue(m_audioTrigger, "trigger_mode", "REMOTE", "ModeRemoteContact"); }
        }

        /// <summary>trigger_detect 0 is LEVEL, 1 is AUDIO.</summary>
        public bool DetectLevel
        {
            // With no AudioTrigger row, LEVEL reads as chosen and AUDIO does not. The unboxing
            // cast needs a byte column.
            get { return m_audioTrigger == null || (byte)m_audioTrigger["trigger_detect"] == 0; }
            // Stored as a byte so the column value matches the type the getters unbox.
            set { if (value) SetValue(m_audioTrigger, "trigger_detect", (byte)0, "DetectLevel"); }
        }

        public bool DetectAudio
        {
            get { return m_audioTrigger != null && (byte)m_audioTrigger["trigger_detect"] == 1; }
            set { if (value) SetValue(m_audioTrigger, "trigger_detect", (byte)1, "DetectAudio"); }
        }
        #endregion

        #region Speaker
        public bool SpTalkingInternal
        {
            // The speaker settings map one to one onto bool Station columns, with no inversion as
            // with receipt_mode.
            get { return (bool)m_station["sp_talking"]; }
            set { SetValue(m_station, "sp_talking", value, "SpTalkingInternal"); }
        }

        public bool SpPagingInternal
        {
            get { return (bool)m_station["sp_paging"]; }
            set { SetValue(m_station, "sp_paging", value, "SpPagingInternal"); }
        }
        #endregion

        #region Check boxes
        /// <summary>
        /// One per check box of FunctionSettings2, named after its column; the caption keys 51227,
        /// 51228, 51247 and 51248 edit the same columns as on SubStationCommonSettings.
        /// </summary>
        public bool AutoCallSig { get { return (bool)m_station["auto_callsig"]; } set { SetValue(m_station, "auto_callsig", value, "AutoCallSig"); } }
        public bool ManualCallSig { get { return (bool)m_station["manual_callsig"]; } set { SetValue(m_station, "manual_callsig", value, "ManualCallSig"); } }
        public bool Restriction { get { return (bool)m_station["is_restriction"]; } set { SetValue(m_station, "is_restriction", value, "Restriction"); } }
        public bool DoorStaTimer { get { return (bool)m_station["door_sta_timer"]; } set { SetValue(m_station, "door_sta_timer", value, "DoorStaTimer"); } }
        public bool LongPress { get { return (bool)m_station["is_long_press"]; } set { SetValue(m_station, "is_long_press", value, "LongPress"); } }
        public bool PrioritySta { get { return (bool)m_station["priority_sta"]; } set { SetValue(m_station, "priority_sta", value, "PrioritySta"); } }
        public bool PriorityLim { get { return (bool)m_station["priority_lim"]; } set { SetValue(m_station, "priority_lim", value, "PriorityLim"); } }
        public bool EnableEmergCall { get { return (bool)m_station["is_enable_emerg_call"]; } set { SetValue(m_station, "is_enable_emerg_call", value, "EnableEmergCall"); } }
        public bool EnablePag { get { return (bool)m_station["is_enable_pag"]; } set { SetValue(m_station, "is_enable_pag", value, "EnablePag"); } }
        public bool EnableEmergPag { get { return (bool)m_station["is_enable_emerg_pag"]; } set { SetValue(m_station, "is_enable_emerg_pag", value, "EnableEmergPag"); } }
        public bool EnableMonitor { get { return (bool)m_station["is_enable_monitor"]; } set { SetValue(m_station, "is_enable_monitor", value, "EnableMonitor"); } }
        public bool TriggerSetting { get { return (bool)m_station["is_trigger_setting"]; } set { SetValue(m_station, "is_trigger_setting", value, "TriggerSetting"); } }
        public bool EnableCtrl { get { return (bool)m_station["is_enable_ctrl"]; } set { SetValue(m_station, "is_enable_ctrl", value, "EnableCtrl"); } }
        /// <summary>
        /// Reads false without an AudioTrigger row, and its set then writes nothing because
        /// SetValue skips a null row. Unlike the mode setters, a false value is written too.
        /// </summary>
        public bool EnableTrigger { get { return m_audioTrigger != null && (bool)m_audioTrigger["is_enable_trigger"]; } set { SetValue(m_audioTrigger, "is_enable_trigger", value, "EnableTrigger"); } }
        #endregion

        #region Station numbers
        /// <summary>
        /// Each getter shows the station number of the stored "id:line_no", or "" when none maps.
        /// Each setter stores "" for text that is not a known station number.
        /// </summary>
        public string GroupMember1 { get { return GetStaNo(m_station, "gr_member1"); } set { SetStaNo(m_station, "gr_member1", value, "GroupMember1"); } }
        public string GroupMember2 { get { return GetStaNo(m_station, "gr_member2"); } set { SetStaNo(m_station, "gr_member2", value, "GroupMember2"); } }
        public string GroupMember3 { get { return GetStaNo(m_station, "gr_member3"); } set { SetStaNo(m_station, "gr_member3", value, "GroupMember3"); } }
        public string GroupMember4 { get { return GetStaNo(m_station, "gr_member4"); } set { SetStaNo(m_station, "gr_member4", value, "GroupMember4"); } }
        public string GroupMember5 { get { return GetStaNo(m_station, "gr_member5"); } set { SetStaNo(m_station, "gr_member5", value, "GroupMember5"); } }
        public string GroupMember6 { get { return GetStaNo(m_station, "gr_member6"); } set { SetStaNo(m_station, "gr_member6", value, "GroupMember6"); } }
        public string GroupMember7 { get { return GetStaNo(m_station, "gr_member7"); } set { SetStaNo(m_station, "gr_member7", value, "GroupMember7"); } }
        public string GroupMember8 { get { return GetStaNo(m_station, "gr_member8"); } set { SetStaNo(m_station, "gr_member8", value, "GroupMember8"); } }
        public string GroupMember9 { get { return GetStaNo(m_station, "gr_member9"); } set { SetStaNo(m_station, "gr_member9", value, "GroupMember9"); } }
        public string GroupMember10 { get { return GetStaNo(m_station, "gr_member10"); } set { SetStaNo(m_station, "gr_member10", value, "GroupMember10"); } }
        public string GroupMember11 { get { return GetStaNo(m_station, "gr_member11"); } set { SetStaNo(m_station, "gr_member11", value, "GroupMember11"); } }
        public string GroupMember12 { get { return GetStaNo(m_station, "gr_member12"); } set { SetStaNo(m_station, "gr_member12", value, "GroupMember12"); } }
        public string GroupMember13 { get { return GetStaNo(m_station, "gr_member13"); } set { SetStaNo(m_station, "gr_member13", value, "GroupMember13"); } }
        public string GroupMember14 { get { return GetStaNo(m_station, "gr_member14"); } set { SetStaNo(m_station, "gr_member14", value, "GroupMember14"); } }
        public string GroupMember15 { get { return GetStaNo(m_station, "gr_member15"); } set { SetStaNo(m_station, "gr_member15", value, "GroupMember15"); } }
        public string CalledNo1 { get { return GetStaNo(m_station, "called_no1"); } set { SetStaNo(m_station, "called_no1", value, "CalledNo1"); } }
        public string CalledNo2 { get { return GetStaNo(m_station, "called_no2"); } set { SetStaNo(m_station, "called_no2", value, "CalledNo2"); } }
        public string CalledNo3 { get { return GetStaNo(m_station, "called_no3"); } set { SetStaNo(m_station, "called_no3", value, "CalledNo3"); } }
        public string CalledNo4 { get { return GetStaNo(m_station, "called_no4"); } set { SetStaNo(m_station, "called_no4", value, "CalledNo4"); } }
        public string CalledNo5 { get { return GetStaNo(m_station, "called_no5"); } set { SetStaNo(m_station, "called_no5", value, "CalledNo5"); } }
        public string CalledNo6 { get { return GetStaNo(m_station, "called_no6"); } set { SetStaNo(m_station, "called_no6", value, "CalledNo6"); } }
        public string CalledNo7 { get { return GetStaNo(m_station, "called_no7"); } set { SetStaNo(m_station, "called_no7", value, "CalledNo7"); } }
        public string CalledNo8 { get { return GetStaNo(m_station, "called_no8"); } set { SetStaNo(m_station, "called_no8", value, "CalledNo8"); } }
        /// <summary>
        /// The four transfer targets live in the Transfer row given to the constructor, not in the
        /// Station row.
        /// </summary>
        public string XferAbs { get { return GetStaNo(m_transfer, "xfer_abs"); } set { SetStaNo(m_transfer, "xfer_abs", value, "XferAbs"); } }
        public string XferTime { get { return GetStaNo(m_transfer, "xfer_time"); } set { SetStaNo(m_transfer, "xfer_time", value, "XferTime"); } }
        public string XferBusy { get { return GetStaNo(m_transfer, "xfer_busy"); } set { SetStaNo(m_transfer, "xfer_busy", value, "XferBusy"); } }
        public string XferNoAns { get { return GetStaNo(m_transfer, "xfer_noans"); } set { SetStaNo(m_transfer, "xfer_noans", value, "XferNoAns"); } }
        #endregion

        public string EInDial
        {
            // ToString turns a DBNull value into "", so an unset column shows empty.
            get { return m_station["ein_dial"].ToString(); }
            set { SetValue(m_station, "ein_dial", value, "EInDial"); }
        }

        public string StaActivationCode
        {
            get { return m_station["activation_code"].ToString(); }
            // The string is stored as typed; unlike station numbers, no conversion or check is
            // made.
            set { SetValue(m_station, "activation_code", value, "StaActivationCode"); }
        }

        #region Equipment contacts
        /// <summary>
        /// Records the station's calls on the AF with this ex_id (its input 1); -1 records nothing.
        /// </summary>
        public void SetStaRecSettings(short afEqNo)
        {
            // Any negative value clears rec_id. Otherwise the number gets channel 1, so 5 becomes
            // "5:1" before the ex_id is mapped to its equipment id.
            if (afEqNo < 0)
            {
                // Written directly, so no PropertyChanged is raised here or in the other
                // Set...Settings methods.
                m_station["rec_id"] = "";
            }
            else
            {
                SetEquipmentAndNo(m_station, "rec_id", afEqNo.ToString() + ":1");
            }
        }

        /// <summary>"ex_id:ch" of the contact output the audio trigger drives, or "".</summary>
        public void SetTriggerEOutSettings(string exIdAndCh)
        {
            // Without an AudioTrigger row there is no column to hold the output, so the value is
            // dropped.
            if (m_audioTrigger != null)
            {
                SetEquipmentAndNo(m_audioTrigger, "trigger_eout_id", exIdAndCh);
            }
        }

        /// <summary>"ex_id:ch" of the door remote contact, or "".</summary>
        public void SetDoorRemoteSettings(string exIdAndCh)
        {
            SetEquipmentAndNo(m_station, "door_remote", exIdAndCh);
        }

        /// <summary>"ex_id:ch" of the calling station indication output, or "".</summary>
        public void SetContactOutSettings(string exIdAndCh)
        {
            SetEquipmentAndNo(m_station, "calling_no", exIdAndCh);
        }
        #endregion

        private string GetTriggerMode()
        {
            // The empty result matches none of CALL, MONITOR and REMOTE.
            return m_audioTrigger == null ? "" : m_audioTrigger["trigger_mode"].ToString();
        }

        /// <summary>
        /// The ex_id before the colon becomes the equipment id; the rest is kept. Text without a
        /// known ex_id clears the column.
        /// </summary>
        private void SetEquipmentAndNo(DataRow row, string column, string exIdAndNo)
        {
            string value = "";
            // Example: "12:3" finds the colon at index 2 and ex_id 12; if that unit's id is 4, the
            // column gets "4:3". Text without a colon, with a non-numeric prefix, or naming no
            // equipment leaves the value empty.
            int colon = exIdAndNo.IndexOf(':');
            short exId;
            if (colon != -1 && short.TryParse(exIdAndNo.Substring(0, colon), out exId))
            {
                short id = new CommonFunctions().EquipmentNotoIDConverter(exId, m_db.Equipment, m_systemName);
                // A result of -1 is treated as no matching unit and leaves the column cleared.
                if (id != -1)
                {
                    // Substring from the colon keeps the colon and the channel, so only the part
                    // before it is replaced.
                    value = id.ToString() + exIdAndNo.Substring(colon);
                }
            }
            // The column is written in every case, so invalid input clears a previous setting.
            row[column] = value;
        }

        private string GetStaNo(DataRow row, string column)
        {
            // A negative result from the converter shows as an empty string.
            int staNo = new CommonFunctions().IDLineNoToStaNoConverter(row[column].ToString(), m_db.Station, m_systemName);
            return staNo < 0 ? "" : staNo.ToString();
        }

        /// <summary>A station number that no station has clears the column.</summary>
        private void SetStaNo(DataRow row, string column, string staNo, string name)
        {
            int no;
            string value = "";
            // An empty or non-numeric entry stores "", clearing the column. A number becomes
            // "id:line_no" through the converter.
            if (int.TryParse(staNo, out no))
            {
                value = new CommonFunctions().StaNoToIDLineNoConverter(no, m_db.Station, m_systemName);
            }
            // Goes through SetValue, so the view is told of the change and a null row is skipped.
            SetValue(row, column, value, name);
        }

        private void SetValue(DataRow row, string column, object value, string name)
        {
            // A null row, such as a missing AudioTrigger row, skips both the write and the
            // notification.
            if (row == null)
            {
                return;
            }
            row[column] = value;
            // Raised after the write, so a binding that rereads the property gets the new value.
            // With no subscriber, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
