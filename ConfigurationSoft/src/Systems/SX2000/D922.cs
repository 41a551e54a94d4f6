using System;

namespace ConfigurationSoft.Systems.SX2000
{
    /// <summary>
    /// A D-922 slot of an SX-2000 AI unit (SX2000SettingAnalyzer.IsD922): AI unit 1 to 8, slot 1 to 4.
    /// </summary>
    [Serializable]
    public class D922
    {
        public int NumOfAI { get; private set; }

        public int NumOfSlot { get; private set; }

        public D922(int numOfAI, int numOfSlot)
        {
            NumOfAI = numOfAI;
            NumOfSlot = numOfSlot;
        }
    }
}
