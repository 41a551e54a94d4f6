/*
 * Gives converters a shared helper that wraps long parameter strings into continuation lines.
 */
using System;

namespace ConfigurationSoft.Systems.N8000
{
    public abstract class AbstractSettingConverter
    {

        #region メンバメソッド

        /// <summary>
        /// パラメータ文字列を設定に反映できる形へ整形します。
        /// </summary>
        /// <param name="param">50文字以上のパラメータ文字列</param>
        /// <returns>48文字ごとに改行し、続く行の先頭に"+="が入り込んだ文字列</returns>
        protected string FormatParameterString(string param)
        {
            // データ出力用の文字列
            string parameter = String.Empty;
            string remain = param;

            // Strings of 50 or fewer characters pass unchanged; longer ones are cut into
            // 48-character lines ending in CRLF, each rest prefixed with "+=", so 100 characters
            // become lines of 48, 48 and 8.
            while (remain.Length > 50)
            {
                parameter += remain.Substring(0, 48) + "\r\n";
                remain = "+=" + remain.Substring(48);
            }
            parameter += remain;

            return parameter;
        }

        #endregion
    }
}
