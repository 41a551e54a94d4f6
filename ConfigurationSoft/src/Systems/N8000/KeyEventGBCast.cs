/*
 * Reads and writes the GBCAST key-event setting. SetValue decodes a string of six-character hex
 * groups into control functions stored in the inherited CInParameters under SX numbers 1 to 16.
 * Content turns the stored entries back into comma-separated "SXn:..." text for output. Within
 * each group, the SX index comes from one digit, and the code's range picks the SM, AI, AO or CICO
 * model and is split into a model or board number and a 1-based point. Groups with another
 * category or an out-of-range code are skipped.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

using ConfigurationSoft.Systems.SX2000;
using Dictionary;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// キーイベント GBCAST指定クラス
    /// </summary>
    public class KeyEventGBCast : AbstractKeyEventCIn, IKeyEvent
    {
        /// <summary>
        /// GBCAST機能ID を返します
        /// </summary>
        public KeyFunctionDefinition Function
        {
            get
            {
                return KeyFunctionDefinition.GBCAST;
            }
        }

        /// <summary>
        /// キーイベント定義文を返します(出力時用）
        /// </summary>
        public string Content
        {
            get
            {
                string sResult = string.Empty;
                // Entries come out in whatever order CInParameters yields its keys.
                foreach (int nKey in CInParameters.Keys)
                {
                    string sBuf = string.Empty;
                    SX2000.CtrlFunction info = CInParameters[nKey];
                    // A function name takes precedence; the combined code is used only when the
                    // name is empty.
                    if (info.Name.Length > 0)
                    {
                        // 機能名
                        sBuf += info.Name;
                    }
                    else
                    {
                        // 統合コードを使用
                        sBuf += info.Content;
                    }

                    // Entries with neither a name nor a code are left out, and separators are
                    // added only between written entries.
                    if (sBuf.Length > 0)
                    {
                        // 指定あり
                        if (sResult.Length > 0) sResult += ", ";
                        sResult += "SX" + nKey.ToString() + ":" + sBuf;
                    }
                }
                return sResult;
            }
        }

        /// <summary>
        /// ファイルから渡された値をパラメータにセットします。
        /// </summary>
        /// <param name="value">値</param>
        public void SetValue(string value)
        {
            // 6文字1セットにして分割する
            string work = value;
            List<string> setValue = new List<string>();
            // Characters left over after the last full group of six are ignored.
            while(6 <= work.Length)
            {
                setValue.Add(work.Substring(0, 6));
                work = work.Substring(6);
            }

            foreach (string set in setValue)
            {
                int type;
                int systemIndex;
                int content;
                int model;
                int board;

                // カテゴリIDを確認
                // 01:SX/No, 02:機能ID, 03:統合コード
                if (int.TryParse(set.Substring(0, 2), NumberStyles.HexNumber, null, out type) &&
                    int.TryParse(set.Substring(2, 1), NumberStyles.HexNumber, null, out systemIndex) &&
                    int.TryParse(set.Substring(3), NumberStyles.HexNumber, null, out content) &&
                    (type == 1) && (0 <= systemIndex) && (systemIndex <= 15) && (0 <= content) && (content <= 0x58f)                    // 機能を指定したもの
                    )                                                      
                {
                    // 各機種
                    if (content < 8)
                    {
                        // SM
                        CInParameters.Add(systemIndex + 1, new SX2000.CtrlFunction(MODEL.SM, 1, content + 1, string.Empty));
                    }
                    else if (content < 0x88)
                    {
                        // AI
                        content -= 0x08;
                        // After removing the 0x08 base the loop divides by 16: code 0x2A becomes
                        // 34, giving model 3 and point 3.
                        model = 1;
                        while (15 < content)
                        {
                            content -= 0x10;
                            model++;
                        }
                        CInParameters.Add(systemIndex + 1, new SX2000.CtrlFunction(MODEL.AI, model, content + 1, string.Empty));
                    }
                    else if (content < 0x188)
                    {
                        // AO
                        content -= 0x88;
                        // Eight points per board: code 0x95 becomes 13 after the 0x88 base, giving
                        // board 2 and point 6.
                        board = 1;
                        while (7 < content)
                        {
                            content -= 0x08;
                            board++;
                        }
                        CInParameters.Add(systemIndex + 1, new SX2000.CtrlFunction(MODEL.AO, board, content + 1, string.Empty));
                    }
                    else
                    {
                        // CICO
                        content -= 0x188;
                        // Thirty-two points per model up to code 0x58F: 0x1AB becomes 35, giving
                        // model 2 and point 4, and 0x58F gives model 33, point 8.
                        model = 1;
                        while (31 < content)
                        {
                            content -= 0x20;
                            model++;
                        }
                        // The SX index is stored 1-based, so digit 0 becomes key 1.
                        CInParameters.Add(systemIndex + 1, new SX2000.CtrlFunction(MODEL.CICO, model, content + 1, string.Empty));
                    }
                }
            }
        }

        /// <summary>
        /// Leaves lngData unused; nothing in this class depends on language data.
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
        }
    }
}
