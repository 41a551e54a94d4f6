/*
 * Shows the current local time in a dialog and refreshes it once a second until the window closes,
 * with OK and Cancel buttons that report the user's choice through DialogResult. The constructor
 * draws the time once and then starts a DispatcherTimer whose Tick calls the same redraw, and
 * Window_Closed stops that timer. InitLanguage can be called to replace the title, button captions
 * and label texts with entries from a keyed language table.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
using Dictionary;
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

#endregion



namespace ConfigurationSoft
{
    /// <summary>
    /// A : F/WVNOW@mZ
    /// </summary>
	public partial class Dialog_ClockSettings : Window
	{
        #region jex&sK

        /// <summary>
        /// Created lazily by StartTimer and stopped in Window_Closed; it stays null until the first
        /// StartTimer call.
        /// </summary>
        System.Windows.Threading.DispatcherTimer	m_timerUpdate ;                        //!< g番 


        #endregion

        #region RxgN^&fXgN^

        #region public Dialog_ClockSettings()

        /// <summary>
        /// RxgN^
        /// </summary>
        public Dialog_ClockSettings()
        {
            this.InitializeComponent();
            // The timer's first tick comes only after one second, so the time is drawn here to
            // keep the field from being blank meanwhile.
            TimeUpdate();   //  X
            StartTimer();
        }

        #endregion public Dialog_ClockSettings()

        #endregion

        #region Method

        #region private void Button_Click_OK(object sender, RoutedEventArgs e)

        /// <summary>
        /// OKɉȂƂɌĂяo@
        /// </summary>
        /// <param name="sender">C</param>
        /// <param name="e">RaC[œn``p[^w肵܂B</param>
        private void Button_Click_OK(object sender, RoutedEventArgs e)
        {
            // When the window was opened with ShowDialog, setting DialogResult also closes it and
            // makes ShowDialog return true.
            this.DialogResult = true;
        }

        #endregion private void Button_Click_OK(object sender, RoutedEventArgs e)

        #region private void Button_Click_Cancel(object sender, RoutedEventArgs e)

        /// <summary>
        /// {^N悵ƂɌĂяo@
        /// </summary>
        /// <param name="sender">C</param>
        /// <param name="e">RaC[œn``p[^w肵܂B</param>
        private void Button_Click_Cancel(object sender, RoutedEventArgs e)
        {
            // Closes a modal dialog with a false result, so the caller can tell Cancel apart from
            // OK.
            this.DialogResult = false;
        }

        #endregion private void Button_Click_Cancel(object sender, RoutedEventArgs e)

        #region private void Window_Closed(object sender, EventArgs e)

        /// <summary>
        /// wCEChEcĂƂɌĂяo@
        /// </summary>
        /// <param name="sender">C</param>
        /// <param name="e">RaC[œn``p[^w肵܂B</param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // The null check covers a close before StartTimer has created the timer; stopping it
            // keeps ticks from updating a closed window.
            if (m_timerUpdate != null)
            {
                m_timerUpdate.Stop();
            }
        }

        #endregion private void Window_Closed(object sender, EventArgs e)

        #region void OnUpdate(object sender, EventArgs e)

        /// <summary>
        /// X`FbN
        /// </summary>
        /// <param name="sender">C</param>
        /// <param name="e">RaC[œn``p[^w肵܂B</param>
        private void OnUpdate(object sender, EventArgs e)
        {
            TimeUpdate();
        }

        #endregion void OnUpdate(object sender, EventArgs e)

        #region void InitLanguage(LanguageData lngData)

        /// <summary>
        /// WɌ鎞NgCT[oƂɕ\\f[^NX
        /// </summary>
        /// <param name="lngData"></param>
        public void InitLanguage(LanguageData lngData)
        {
            // A null table leaves all the default texts from the XAML in place.
            if (lngData != null)
            {
                // Each key in the table is checked, and keys other than the six handled below are
                // ignored.
                foreach (int fkey in lngData.LngList.GetKeyList())
                {
                    switch (fkey)
                    {
                        case 51:
                            // The value is found by turning the key into an index and reading the
                            // entry at that index; Content takes any object, so no cast is needed
                            // here, unlike the string casts below, which throw if the entry is not
                            // a string.
                            this.btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(fkey));
                            break;
                        case 52:
                            this.btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(fkey));
                            break;
                        case 12000:
                            this.Title = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(fkey));
                            break;
                        case 12001:
                            this.tbLine1.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(fkey));
                            break;
                        case 12002:
                            this.tbLine2.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(fkey));
                            break;
                        case 12003:
                            this.tbNow.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(fkey));
                            break;
                    }
                }
            }
        }

        #endregion void InitLanguage(LanguageData lngData)

        #region void StartTimer()

        /// <summary>
        /// ^C}𐶐ĊJnB
        /// </summary>
        void StartTimer()
        {
            // Creating the timer only once keeps repeated calls from attaching a second Tick
            // handler and updating the time twice per tick.
            if (m_timerUpdate == null)
            {
                m_timerUpdate = new System.Windows.Threading.DispatcherTimer();
                m_timerUpdate.Tick += new EventHandler(this.OnUpdate);
                // A one-second interval matches the seconds shown by TimeUpdate.
                m_timerUpdate.Interval = new TimeSpan(0, 0, 1);
            }
            // Runs on every call, so a stopped timer is restarted with the same handler.
            m_timerUpdate.Start();
        }

        #endregion void StartTimer()

        #region void TimeUpdate()

        /// <summary>
        /// Xw̍XV
        /// </summary>
        void TimeUpdate()
        {
            DateTime dt = DateTime.Now;
            // Uses a 24-hour clock with zero-padded fields; "/" and ":" in a custom format are
            // replaced by the current culture's separators.
            this.tbTimeNow.Text = dt.ToString("yyyy/MM/dd HH:mm:ss");
        }
        #endregion void TimeUpdate()

        #endregion Method
    }
}
