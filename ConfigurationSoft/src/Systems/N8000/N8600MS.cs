using System.Collections.Generic;
using System.Linq;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// Values of N8600MS.PagSettings (Station.setting_priority; "pag_settings=N8K|SX" in the cfg file).
    /// </summary>
    public static class MS_PAG_SETTINGS
    {
        public const byte N8K_Standard = 0;
        public const byte SX_Standard = 1;
    }

    /// <summary>
    /// Settings of one N-8600MS / N-8610RM unit: its Station row values, its 54 function keys and its
    /// zone, control and dial patterns.
    /// </summary>
    public class N8600MS
    {
        /// <summary>Number of function keys with four RM-210 (the RMFuncKey rows that AddData creates).</summary>
        public const int KeySize = 54;

        private List<KeySetting> _keySettings;

        public bool TalkKeyMode { get; set; }
        public short TalkKeyTimeout { get; set; }
        public byte StartChime { get; set; }
        public byte EndChime { get; set; }
        public short ChimeVolume { get; set; }
        public float DelayTime { get; set; }
        public byte PagSettings { get; set; }
        public byte RM210Size { get; set; }

        /// <summary>
        /// The keys the unit has: 14 of its own and 10 for each RM-210, as the [rm_attribute]
        /// reader counts them back into num_of_rm.
        /// </summary>
        public IEnumerable<KeySetting> KeySettings
        {
            get { return _keySettings.Take(14 + 10 * RM210Size); }
        }

        /// <summary>Zone patterns 1 to 216.</summary>
        public SortedList<int, IZonePattern> ZonePatterns { get; private set; }

        /// <summary>Control patterns 1 to 162.</summary>
        public SortedList<int, SX2000.CtrlPatternManager> CtrlPatterns { get; private set; }

        /// <summary>Dial patterns 1 to 54, all present and empty until a pattern is read.</summary>
        public SortedList<int, DialPattern> DialPatterns { get; private set; }

        public N8600MS()
        {
            _keySettings = new List<KeySetting>();
            ZonePatterns = new SortedList<int, IZonePattern>();
            CtrlPatterns = new SortedList<int, SX2000.CtrlPatternManager>();
            DialPatterns = new SortedList<int, DialPattern>();
            for (int i = 1; i <= KeySize; i++)
            {
                _keySettings.Add(new KeySetting(i));
                DialPatterns.Add(i, new DialPattern());
            }
        }
    }
}
