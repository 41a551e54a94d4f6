using System.Collections.Generic;
using System.Text;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft
{
    /// <summary>
    /// Converts a CtrlPatternManager to and from the text kept in RMPattern.value and in the
    /// ext_contact_in/ext_contact_out entries of the cfg file. No layout of that text is written
    /// down; it follows the contact numbering of SXContactValueConverter: one character per
    /// contact, '1' on and '0' off, the n-th character for contact n (SM 1-8, AI 9-136, AO 137-392,
    /// CI/CO 393-1416).
    /// </summary>
    public class SXCtrlPatternConverter
    {
        public string ConvertCtrlPatternManagerToBinaryString(CtrlPatternManager ctrlPatternManager)
        {
            StringBuilder value = new StringBuilder();
            foreach (CtrlPattern unit in GetUnits(ctrlPatternManager))
            {
                for (int ch = 1; ch <= unit.ChSize; ch++)
                {
                    value.Append(unit.Get(ch) ? '1' : '0');
                }
            }
            return value.ToString();
        }

        public CtrlPatternManager GetCtrlPatternManager(string value)
        {
            CtrlPatternManager ctrlPatternManager = new CtrlPatternManager();
            int index = 0;
            foreach (CtrlPattern unit in GetUnits(ctrlPatternManager))
            {
                for (int ch = 1; ch <= unit.ChSize; ch++, index++)
                {
                    unit.Set(ch, index < value.Length && value[index] == '1');
                }
            }
            return ctrlPatternManager;
        }

        /// <summary>
        /// The units in contact order: SM, then AI, AO and CI/CO by unit number.
        /// </summary>
        private IEnumerable<CtrlPattern> GetUnits(CtrlPatternManager ctrlPatternManager)
        {
            yield return ctrlPatternManager.SM;
            foreach (SortedList<int, CtrlPattern> units in new SortedList<int, CtrlPattern>[] { ctrlPatternManager.AI, ctrlPatternManager.AO, ctrlPatternManager.CICO })
            {
                foreach (CtrlPattern unit in units.Values)
                {
                    yield return unit;
                }
            }
        }
    }
}
