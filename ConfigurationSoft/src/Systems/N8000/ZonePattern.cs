using System;
using System.Collections.Generic;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// A set of zones (1 to 256) chosen together.
    /// </summary>
    [Serializable]
    public class ZonePattern : IZonePattern
    {
        public List<int> SelectedZone { get; private set; }

        public ZonePattern()
        {
            SelectedZone = new List<int>();
        }

        /// <summary>
        /// ゾーンを追加する (重複は追加しない)
        /// </summary>
        public void AddZone(int zone)
        {
            if (!SelectedZone.Contains(zone))
            {
                SelectedZone.Add(zone);
            }
        }
    }

    /// <summary>
    /// The pattern that clears every zone; it is stored as an empty zone bitmap.
    /// </summary>
    [Serializable]
    public class ZoneClearPattern : IZonePattern
    {
        public List<int> SelectedZone { get; private set; }

        public ZoneClearPattern()
        {
            SelectedZone = new List<int>();
        }
    }
}
