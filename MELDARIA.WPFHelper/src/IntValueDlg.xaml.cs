/*
 * A modal dialog that asks the user for one integer within an inclusive range. The constructor
 * fills the caption, the label and the text box with the initial value. The TextChanged handler
 * keeps the OK button enabled only while the text parses as an int between Min and Max. OK stores
 * the parsed number in Value, sets DialogResult to true and closes the window, so a caller reads
 * Value only after ShowDialog returns true.
 */
using System;
#pragma warning disable 1591
namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// IntValueDlg.xaml の相互作用ロジック
    /// </summary>
    public partial class IntValueDlg : System.Windows.Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sCaption">ダイアログのキャプション</param>
        /// <param name="sTitle">入力値のタイトル</param>
        /// <param name="nInitialValue">初期値</param>
        /// <param name="nMinValue">最小値</param>
        /// <param name="nMaxValue">最大値</param>
        public IntValueDlg(string sCaption, string sTitle, int nInitialValue
            , int nMinValue, int nMaxValue)
        {
            try
            {
                InitializeComponent();

                Title = sCaption;
                this.m_lblTitle.Content = sTitle;
                // Min and Max are assigned before Text, so any TextChanged check raised by that
                // assignment compares against the caller's range rather than the default 0..0.
                this.Min = nMinValue;
                this.Max = nMaxValue;
                this.m_txtValue.Text = nInitialValue.ToString();
                // Selecting the whole initial text lets the first keystroke replace it instead of
                // appending to it.
                this.m_txtValue.SelectAll();
                this.m_txtValue.Focus();
            }
            catch (Exception e)
            {
                LoggingHelper.ErrorLog(e);
                // The failure is logged and then rethrown, so the caller still sees that the
                // dialog could not be built.
                throw e;
            }
        }

        /// <summary>
        /// 値を取得する
        /// </summary>
        public int Value { get; private set; }

        /// <summary>
        /// 最小値
        /// </summary>
        public int Min { get; private set; }

        /// <summary>
        /// 最大値
        /// </summary>
        public int Max { get; private set; }


        /// <summary>
        /// 文字列変更イベント
        /// </summary>
        /// <param name="sender">OnTextChanged を実行したオブジェクト</param>
        /// <param name="e">イベントに関する情報</param>
        private void m_txtValue_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                bool bEnable = false;
                int nValue = 0;
                // TryParse rejects empty text, non-digits and numbers outside the int range, and
                // all of these leave OK disabled. For example, with Min 1 and Max 10, "11" parses
                // but fails the range check, while "5" enables OK.
                if (int.TryParse(m_txtValue.Text, out nValue))
                {
                    if (nValue >= Min && nValue <= Max)
                    {
                        bEnable = true;
                    }
                }
                m_btnOK.IsEnabled = bEnable;
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// OKボタンが押された時のイベント
        /// </summary>
        /// <param name="sender">Click を実行したオブジェクト</param>
        /// <param name="e">イベントに関する情報</param>
        private void m_btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // OK is enabled only for text that passed the range check, so this conversion
                // normally succeeds. If it throws, DialogResult stays unset and the finally block
                // still closes the dialog, so ShowDialog returns false.
                Value = Convert.ToInt32(m_txtValue.Text);
                DialogResult = true;
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            finally
            {
                // The dialog closes on both success and failure, so a failed conversion never
                // leaves it open.
                Close();
            }
        }
    }
}
#pragma warning restore 1591
