/*
 * Represents a speed-dial key event whose pattern number is kept between 1 and 54. SetParameter
 * sets the number directly, and SetValue reads it from a hexadecimal string and adds one before
 * the same range check. Content joins a header with the number; the header is "P" unless
 * InitLanguage loads a replacement from the language data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dictionary;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// キーイベント情報(KEY_EVENT_SPEED_DIAL)クラスです
    /// </summary>
    public class KeyEventSpeedDial : IKeyEvent
    {
        /// <summary>
        /// DTMF送出定款(0~53)
        /// </summary>
        public int PatternNumber { get; private set; }
        /// <summary>
        /// Prefix for Content, replaced by InitLanguage when the language table holds the looked-up
        /// ID.
        /// </summary>
        private string _contentHeader = "P";
        #region プロパティ

        /// <summary>
        /// DTMF送出定款クラスのコンストラクタ
        /// </summary>
        public KeyEventSpeedDial()
        {
            this.PatternNumber = 1;
        }

        public void SetParameter(int patternNumber)
        {
            // Accepts 1 through 54 inclusive; 0, negatives and anything above 54 fall back to 1
            // instead of throwing.
            if (0 < patternNumber && patternNumber <= 54)
            {
                this.PatternNumber = patternNumber;
            }
            else
            {
                this.PatternNumber = 1; //デフォルトの設定に戻す

            }
        }
        /// <summary>
        /// 機能定義：ファンクションキーイベント
        /// </summary>
        public KeyFunctionDefinition Function
        {
            get { return KeyFunctionDefinition.SPEEDDIAL; }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get { return _contentHeader + this.PatternNumber.ToString(); }
        }
        #endregion

        public void SetValue(string value)
        {
            int number;
            // HexNumber takes bare digits only, so null, empty or "0x"-prefixed input fails and
            // yields 1; for example "1A" parses to 26, is stored as 27 and gives Content "P27".
            if (!(int.TryParse(value, NumberStyles.HexNumber, null, out number)))
            {
                this.SetParameter(1); //デフォルトの設定に戻す
            }
            else
            {
                this.SetParameter(number + 1);
            }
        }

        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // With null language data the current header is kept.
            if (lngData != null)
            {
                // リストで取得したIDを1行ずつ処理

                foreach (Int32 hintId in (from Int32 hint in lngData.LngList.GetKeyList() where 55790 == hint select hint))
                {
                    // IDに対応するリソースを取得

                    this._contentHeader = (string)(lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(hintId)));

                    break; // 2つ目以降は不要なのでループを抜ける

                }
            }
        }
    }
}
