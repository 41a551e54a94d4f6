/*
 * Holds display rows for a list: AddData builds an EOutListBindData from raw values and appends
 * it, so listeners of the collection's change notifications see each addition and each ClearData.
 * Each row turns its numeric fields into display strings and leaves out-of-range values blank.
 */
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    public class EOutListBindSource : ObservableCollection<EOutListBindData>
    {
        public void AddData(short ch, int accessNo, string line, short net, short ctrlDigits)
        {
            EOutListBindData outData = new EOutListBindData(ch, accessNo, line, net, ctrlDigits);
            Add(outData);
        }

        public void ClearData()
        {
            Clear();
        }
    }

    public class EOutListBindData
    {
        public EOutListBindData(short ch, int accessNo, string line, short net, short ctrlDigits)
        {
            CH = ch;
            m_accessNo = accessNo;
            Line = line;
            m_net = net;
            CtrlDigits = ctrlDigits;
        }

        public short CH       { get; private set; }
        private int m_accessNo;
        private short m_net;
        private int CtrlDigits { get; set; }

        /// <summary>
        /// Zero-pads to CtrlDigits only when that is 2, 3 or 4 and the number is positive, e.g. 7
        /// with 3 digits gives "007". Padding never truncates, so 12345 with 2 digits stays
        /// "12345". Zero, a negative number or any other digit count gives "".
        /// </summary>
        public string AccessNo
        {
            get
            {
                if (0 < m_accessNo)
                {
                    switch (CtrlDigits)
                    {
                        case 2: return m_accessNo.ToString("00");
                        case 3: return m_accessNo.ToString("000");
                        case 4: return m_accessNo.ToString("0000");
                    }
                }
                return "";
            }
        }

        public string Line       { get; private set; }

        /// <summary>
        /// Negative values show as blank, while zero still shows as "0".
        /// </summary>
        public string Net
        {
            get
            {
                if (m_net < 0)
                    return "";

                return m_net.ToString();
            }
        }
    }
}
