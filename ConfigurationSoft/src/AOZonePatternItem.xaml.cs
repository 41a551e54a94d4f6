/*
 * Shows the eight zone check boxes of one AO and keeps them in step with the SelectedZone set of
 * an IZonePattern. Box k of AO n stands for zone (n - 1) * 8 + k, so each AO owns a block of eight
 * zone numbers. Ticking or unticking a box adds or removes that zone in the shared pattern.
 * SetZonePattern and Refresh work the other way and redraw the boxes from the pattern. During a
 * redraw _updateFlag is raised, so the handlers ignore the Checked and Unchecked events that the
 * redraw itself causes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// AOZonePatternItem.xaml の相互作用ロジック
    /// </summary>
    public partial class AOZonePatternItem : UserControl
    {
        /// <summary>
        /// Pattern whose SelectedZone the boxes edit; while it is null, the handlers and Refresh
        /// leave both the boxes and the pattern unchanged.
        /// </summary>
        private IZonePattern _zonePattern;
        /// <summary>
        /// True only inside Refresh, so that its own IsChecked changes are not written back into
        /// the pattern.
        /// </summary>
        private bool _updateFlag;

        /// <summary>
        /// One-based AO number; it sets the group header and the first zone of this control's
        /// block.
        /// </summary>
        public int AOID { get; private set; }

        public AOZonePatternItem(int aoId, IZonePattern pattern)
        {
            this.AOID = aoId;
            this._zonePattern = pattern;
            this._updateFlag = false;
            // The group box is created by InitializeComponent, so its header can only be set after
            // this call.
            this.InitializeComponent();
            this.grpZone.Header = "AO" + this.AOID.ToString();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this._updateFlag) return;
            // First zone number minus one: AO 3 gives 16, so zone1 to zone8 map to zones 17 to 24.
            int zoneIndex = (this.AOID - 1) * 8;
            // An AOID of 0 or less gives a negative base, and the event is ignored.
            if (zoneIndex < 0 || 256 < zoneIndex) return;
            if (this._zonePattern == null) return;
            // Ticking All ticks the eight boxes; each box that was not yet ticked raises this
            // handler again and adds its own zone.
            if (sender == this.chkAll)
            {
                this.zone1.IsChecked = true;
                this.zone2.IsChecked = true;
                this.zone3.IsChecked = true;
                this.zone4.IsChecked = true;
                this.zone5.IsChecked = true;
                this.zone6.IsChecked = true;
                this.zone7.IsChecked = true;
                this.zone8.IsChecked = true;
                return;
            }
            else if (sender == this.zone1) zoneIndex += 1;
            else if (sender == this.zone2) zoneIndex += 2;
            else if (sender == this.zone3) zoneIndex += 3;
            else if (sender == this.zone4) zoneIndex += 4;
            else if (sender == this.zone5) zoneIndex += 5;
            else if (sender == this.zone6) zoneIndex += 6;
            else if (sender == this.zone7) zoneIndex += 7;
            else if (sender == this.zone8) zoneIndex += 8;
            else return;
            // The Contains test keeps the set free of duplicates when a zone is already selected.
            if (zoneIndex > 0 && !this._zonePattern.SelectedZone.Contains(zoneIndex))
                this._zonePattern.SelectedZone.Add(zoneIndex);
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this._updateFlag) return;
            int zoneIndex = (this.AOID - 1) * 8;
            if (zoneIndex < 0 || 256 < zoneIndex) return;
            if (this._zonePattern == null) return;
            // Unticking All clears the eight boxes, and their Unchecked events remove the zones.
            if (sender == this.chkAll)
            {
                this.zone1.IsChecked = false;
                this.zone2.IsChecked = false;
                this.zone3.IsChecked = false;
                this.zone4.IsChecked = false;
                this.zone5.IsChecked = false;
                this.zone6.IsChecked = false;
                this.zone7.IsChecked = false;
                this.zone8.IsChecked = false;
                return;
            }
            else if (sender == this.zone1) zoneIndex += 1;
            else if (sender == this.zone2) zoneIndex += 2;
            else if (sender == this.zone3) zoneIndex += 3;
            else if (sender == this.zone4) zoneIndex += 4;
            else if (sender == this.zone5) zoneIndex += 5;
            else if (sender == this.zone6) zoneIndex += 6;
            else if (sender == this.zone7) zoneIndex += 7;
            else if (sender == this.zone8) zoneIndex += 8;
            else return;
            // Removing only when present makes unticking an unselected zone a no-op.
            if (this._zonePattern.SelectedZone.Contains(zoneIndex))
                this._zonePattern.SelectedZone.Remove(zoneIndex);
        }

        /// <summary>
        /// Points the control at another pattern and redraws the boxes from it at once.
        /// </summary>
        public void SetZonePattern(IZonePattern zonePattern)
        {
            this._zonePattern = zonePattern;
            this.Refresh();
        }

        public void Refresh()
        {
            // Raised first so that the IsChecked writes below do not feed back into the pattern.
            this._updateFlag = true;
            int zoneIndex = (this.AOID - 1) * 8;
            if (0 <= zoneIndex && zoneIndex <= 256 && this._zonePattern != null)
            {
                // Every box is cleared before the set is read, so boxes for zones that are no
                // longer selected end up unticked; All is never ticked here, even when all eight
                // zones are set.
                this.chkAll.IsChecked = false;
                this.zone1.IsChecked = false;
                this.zone2.IsChecked = false;
                this.zone3.IsChecked = false;
                this.zone4.IsChecked = false;
                this.zone5.IsChecked = false;
                this.zone6.IsChecked = false;
                this.zone7.IsChecked = false;
                this.zone8.IsChecked = false;
                if (this._zonePattern.SelectedZone.Contains(zoneIndex + 1))
                    this.zone1.IsChecked = true;
                if (this._zonePattern.SelectedZone.Contains(zoneIndex + 2))
                    this.zone2.IsChecked = true;
                if (this._zonePattern.SelectedZone.Contains(zoneIndex + 3))
                    this.zone3.IsChecked = true;
                if (this._zonePattern.SelectedZone.Contains(zoneIndex + 4))
                    this.zone4.IsChecked = true;
                if (this._zonePattern.SelectedZone.Contains(zoneIndex + 5))
                    this.zone5.IsChecked = true;
                if (this._zonePattern.SelectedZone.Contains(zoneIndex + 6))
                    this.zone6.IsChecked = true;
                if (this._zonePattern.SelectedZone.Contains(zoneIndex + 7))
                    this.zone7.IsChecked = true;
                if (this._zonePattern.SelectedZone.Contains(zoneIndex + 8))
                    this.zone8.IsChecked = true;
            }
            this._updateFlag = false;
        }
    }
}
