using System.ComponentModel;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// One function key of an N-8600MS: its event and the function it has with Shift.
    /// </summary>
    public class KeySetting : INotifyPropertyChanged
    {
        /// <summary>Key number, 1 to 54.</summary>
        public int KeyIndex { get; private set; }

        /// <summary>Event of the key; null when the key has none.</summary>
        public IKeyEvent KeyEventObject { get; private set; }

        /// <summary>Function of the key with Shift (PTT and SHIFT are refused there).</summary>
        public KeyEventFunction keyEventWithShift { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public KeySetting(int keyIndex)
        {
            KeyIndex = keyIndex;
            keyEventWithShift = new KeyEventFunction(true);
        }

        /// <summary>
        /// キーイベントをセットする
        /// </summary>
        /// <param name="keyEvent">キーイベント</param>
        public void SetEvent(IKeyEvent keyEvent)
        {
            KeyEventObject = keyEvent;
            Update();
        }

        /// <summary>
        /// Tells the views that the key's events were edited in place.
        /// </summary>
        public void Update()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(null));
            }
        }
    }
}
