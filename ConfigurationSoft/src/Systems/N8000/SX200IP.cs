using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// One SX-200IP unit: its equipment ID, its equipment number and the D-922 slot it is set in.
    /// </summary>
    public class SX200IP
    {
        public int ID { get; private set; }

        public short EquipmentNumber { get; set; }

        /// <summary>The slot of the SX-2000 the unit is linked to; null when it is not linked.</summary>
        public D922 SlotInfo { get; set; }

        public SX200IP(int id)
        {
            ID = id;
        }
    }
}
