using System;
using System.Collections.Generic;

namespace ConfigurationSoft
{
    /// <summary>
    /// The SX-2000 systems 1 to 8 of a system; SX2000Serializer keeps them in SXInfo.bin.
    /// </summary>
    [Serializable]
    public class SXSystems
    {
        public SortedList<int, SXInterface> Systems { get; set; }
    }
}
