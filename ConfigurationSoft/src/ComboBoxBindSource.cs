/*
 * Backs a combo box with a bindable list of stretched ComboBoxItem entries, so each addition or
 * clear raises the collection-change notifications the bound control listens to. Entries are
 * either numbered in bulk by SetSize or appended one at a time by AddData.
 */
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;

namespace ConfigurationSoft
{
    public class ComboBoxBindSource : ObservableCollection<ComboBoxItem>
    {
        /// <summary>
        /// Replaces all entries with labels numbered from one, so size 3 yields "1", "2", "3". Zero
        /// or a negative size leaves the list empty, because the clear runs before the check.
        /// </summary>
        public void SetSize (int size) {
            this.Clear();
            if (size < 0) {
                return;
            }

            for (int i = 0; i < size; i++) {
                ComboBoxItem addBox = new ComboBoxItem ();
                addBox.VerticalContentAlignment = VerticalAlignment.Stretch;
                addBox.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                addBox.Content = (i + 1).ToString ();
                this.Add (addBox);
            }
        }

        public void AddData (int index) {
            ComboBoxItem addBox = new ComboBoxItem();
            addBox.VerticalContentAlignment = VerticalAlignment.Stretch;
            addBox.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            // The number is shown as given, not shifted by one as in SetSize, so AddData(3) shows
            // "3".
            addBox.Content = index.ToString();
            this.Add (addBox);
        }

        public void AddData(string index) {
            ComboBoxItem addBox = new ComboBoxItem();
            addBox.VerticalContentAlignment = VerticalAlignment.Stretch;
            addBox.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            addBox.Content = index;
            this.Add(addBox);
        }

        public void ClearData() {
            this.Clear ();
        }

        public int GetSize() {
            return this.Count;
        }
    }
}
