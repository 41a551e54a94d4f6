/*
 * Keeps at most one CtrlFunction per SX2000 system ID in a sorted list. AddParameter ignores null
 * values and IDs already present, so an entry must be removed before it can be replaced, and
 * RemoveParameter ignores unknown IDs.
 */
using System.Collections.Generic;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>アラーム接点取込のメソッド、プロパティを定義する抽象クラスです</summary>
    public abstract class AbstractKeyEventCIn
    {
        /// <summary>Gets the parameters.</summary>
        /// <value>The parameters.</value>
        public SortedList<int, CtrlFunction> CInParameters { get; private set; }

        public AbstractKeyEventCIn()
        {
            CInParameters = new SortedList<int, CtrlFunction>();
        }

        /// <summary>Adds the parameter.</summary>
        /// <param name="systemID">システムID(SX2000)</param>
        /// <param name="param">CtrlInput</param>
        public void AddParameter(int systemID, CtrlFunction param)
        {
            // For example, adding a value for ID 2 twice keeps the first value.
            if (!CInParameters.Keys.Contains(systemID) && param != null)
            {
                CInParameters.Add(systemID, param);
            }
        }

        /// <summary>Removes the parameter.</summary>
        /// <param name="systemId">システムID(SX2000)</param>
        public void RemoveParameter(int systemId)
        {
            if (CInParameters.Keys.Contains(systemId))
            {
                CInParameters.Remove(systemId);
            }
        }
    }
}
