/*
 * Holds the rows of an input list view as records of channel, mode and parameter. AddData builds
 * each record and appends it, raising change notifications, and ClearData empties the list.
 */
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    public class EInListBindSource : ObservableCollection<EInListBindData>
    {
        public void AddData(short ch, string mode, string parameter) {
            EInListBindData data = new EInListBindData(ch, mode, parameter);
            this.Add (data);
        }

        public void ClearData() {
            this.Clear();
        }
    }

    /// <summary>
    /// Values are fixed at construction, so a row is changed by clearing and re-adding.
    /// </summary>
    public class EInListBindData
    {
        public EInListBindData(short ch, string mode, string parameter)
        {
            this.CH = ch;
            this.Mode = mode;
            this.Parameter = parameter;
        }

        public short CH { get; private set; }

        public string Mode { get; private set; }

        public string Parameter { get; private set; }
    }
}
