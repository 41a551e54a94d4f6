using System;
using System.Collections.Generic;

namespace ConfigurationSoft.Systems.SX2000
{
    /// <summary>
    /// The contacts of one SX-2000 unit: channel 1 to ChSize, each on or off.
    /// </summary>
    [Serializable]
    public class CtrlPattern
    {
        private bool[] _ch;

        public int ChSize { get { return _ch.Length; } }

        public CtrlPattern(int chSize)
        {
            _ch = new bool[chSize];
        }

        public bool Get(int ch)
        {
            return 0 < ch && ch <= ChSize && _ch[ch - 1];
        }

        public void Set(int ch, bool value)
        {
            if (0 < ch && ch <= ChSize)
            {
                _ch[ch - 1] = value;
            }
        }

        public void Clear()
        {
            Array.Clear(_ch, 0, _ch.Length);
        }
    }

    /// <summary>
    /// A control pattern of an SX-2000: the contacts of its SM (8 ch), AI 1-8 (16 ch), AO 1-32 (8 ch)
    /// and CI/CO 1-32 (32 ch) units. Either an output pattern read from the SX-2000 settings
    /// (PatternID), or the contact of one control input (CtrlInputInfo).
    /// </summary>
    [Serializable]
    public class CtrlPatternManager
    {
        public int PatternID { get; set; }
        public int SystemID { get; set; }
        public string PatternName { get; set; }

        /// <summary>The control input this pattern stands for; null for an output pattern.</summary>
        public CtrlFunction CtrlInputInfo { get; private set; }

        public CtrlPattern SM { get; private set; }
        public SortedList<int, CtrlPattern> AI { get; private set; }
        public SortedList<int, CtrlPattern> AO { get; private set; }
        public SortedList<int, CtrlPattern> CICO { get; private set; }

        public CtrlPatternManager()
        {
            PatternName = string.Empty;
            SM = new CtrlPattern(8);
            AI = new SortedList<int, CtrlPattern>();
            AO = new SortedList<int, CtrlPattern>();
            CICO = new SortedList<int, CtrlPattern>();
            for (int i = 1; i <= 32; i++)
            {
                if (i <= 8)
                {
                    AI.Add(i, new CtrlPattern(16));
                }
                AO.Add(i, new CtrlPattern(8));
                CICO.Add(i, new CtrlPattern(32));
            }
        }

        /// <summary>
        /// The contacts of one unit; SM has a single unit, so its unit number is not read.
        /// Null for a unit that does not exist.
        /// </summary>
        public CtrlPattern GetObject(MODEL model, int unit)
        {
            SortedList<int, CtrlPattern> units = null;
            switch (model)
            {
                case MODEL.SM:
                    return SM;
                case MODEL.AI:
                    units = AI;
                    break;
                case MODEL.AO:
                    units = AO;
                    break;
                case MODEL.CICO:
                    units = CICO;
                    break;
            }
            return (units != null && units.ContainsKey(unit)) ? units[unit] : null;
        }

        public bool Get(MODEL model, int unit, int ch)
        {
            CtrlPattern pattern = GetObject(model, unit);
            return pattern != null && pattern.Get(ch);
        }

        public void Set(MODEL model, int unit, int ch, bool value)
        {
            CtrlPattern pattern = GetObject(model, unit);
            if (pattern != null)
            {
                pattern.Set(ch, value);
            }
        }

        /// <summary>
        /// Makes this the pattern of one control input: only its contact is set, and PatternID
        /// becomes -1, which marks an input pattern in RMPattern.ext_pattern_id. A null input
        /// clears every contact and the link.
        /// </summary>
        public void Set(int systemId, CtrlFunction ctrlInput)
        {
            SystemID = systemId;
            CtrlInputInfo = ctrlInput;
            SM.Clear();
            foreach (SortedList<int, CtrlPattern> units in new SortedList<int, CtrlPattern>[] { AI, AO, CICO })
            {
                foreach (CtrlPattern pattern in units.Values)
                {
                    pattern.Clear();
                }
            }
            if (ctrlInput != null)
            {
                PatternID = -1;
                Set(ctrlInput.Model, ctrlInput.ID, ctrlInput.Ch, true);
            }
        }
    }
}
