/*
 * Defines shared N8000 key definitions: dial keys, function-key events and key function kinds,
 * each numbered from 0 in declaration order. It also declares interfaces for a key event that
 * carries its function kind and content text, and for a zone pattern that lists its selected
 * zones.
 */
using System.Collections.Generic;


namespace ConfigurationSoft.Systems.N8000
{
    // ダイヤルの定義
    public enum DialDefinition
    {
        NUM1,
        NUM2,
        NUM3,
        NUM4,
        NUM5,
        NUM6,
        NUM7,
        NUM8,
        NUM9,
        /// <summary>
        /// NUM0 follows NUM9, so its value is 9 rather than 0; the enum value is not the digit it
        /// names.
        /// </summary>
        NUM0,
        ASTERISK,
        SHARP,
        C,
        P_TRANSMIT,
        P_RESPONSE,
        HOLD,
        TRANSFER,
        FUNCTION,
        REDIAL
    };

    public interface IKeyEvent
    {
        KeyFunctionDefinition Function
        {
            get;
        }

        string Content
        {
            get;
        }

        /// <summary>
        /// 機能ごとの値をセットする
        /// </summary>
        /// <param name="value">
        /// 機能ごとに設定が行われる
        /// DIAL:ダイヤルの配列
        /// FUNCTION:機能の定義
        /// GBCAST:全館中継のNo
        /// BGM:バックグラウンド中継のNo
        /// </param>
        void SetValue(string value);

        /// <summary>
        /// 表示する文字を言語に対応させる
        /// </summary>
        /// <param name="lngData">言語テーブル</param>
        void InitLanguage(Dictionary.LanguageData lngData);
    }

    // 機能ボタンイベントの定義
    public enum FunctionKeyEventDefinition
    {
        NONE,
        VOL_INC,
        VOL_DEC,
        PTT,
        SHIFT,
        LEVEL_MONITOR,
        PRIVACY,
        ZONECLEAR_N8K,
        ZONECLEAR_SX
    };

    // キーイベントの定義
    public enum KeyFunctionDefinition
    {
        NONE,
        ZONE,
        DIAL,
        FUNCTION,
        GBCAST,
        BGM,
        COUT,
        SPEEDDIAL,
        STATION,
    };

    public interface IZonePattern
    {
        /// <summary>
        /// The selected zones as ints; the interface gives only a getter.
        /// </summary>
        List<int> SelectedZone
        {
            get;
        }
    }
}
