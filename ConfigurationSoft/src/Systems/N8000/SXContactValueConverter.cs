/*
 * Maps daisy-chain contacts to one flat integer and back. GetIntValue gives each model its own
 * block: SM channels 1 to 8, AI units of 16 channels from 9, AO units of 8 from 137, and CICO
 * units of 32 from 393. It returns 0 for an unknown model or an out-of-range channel.
 * GetStringValue reverses the mapping into text such as "AO2-6". CI and CO share one block, so the
 * caller picks the prefix.
 */
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// デイジーチェーン設定用値を扱うクラスです。
    /// </summary>
    public class SXContactValueConverter
    {
        /// <summary>
        /// 文字列をデイジーチェーンマネージャで使用している整数値に変換します。
        /// </summary>
        /// <param name="model">機種</param>
        /// <param name="modelId">機番</param>
        /// <param name="ch">Ch番号</param>
        /// <returns></returns>
        public int GetIntValue(MODEL model, int modelId, int ch)
        {
            int value = 0;
            switch (model)
            {
                // SM ignores modelId and keeps a base of 0, so its result is the channel itself.
                case MODEL.SM:
                    if (ch <= 0 || 8 < ch)
                    {
                        return 0;
                    }

                    break;

                case MODEL.AI:
                    if (ch <= 0 || 16 < ch)
                    {
                        return 0;
                    }

                    value = 8 + (modelId - 1) * 16;

                    break;

                case MODEL.AO:
                    if (ch <= 0 || 8 < ch)
                    {
                        return 0;
                    }

                    value = 8 + 128 + (modelId - 1) * 8;

                    break;

                case MODEL.CICO:
                    if (ch <= 0 || 32 < ch)
                    {
                        return 0;
                    }

                    // For example, CICO unit 2 with channel 5 gives 392 + 32 + 5 = 429.
                    value = 8 + 128 + 256 + (modelId - 1) * 32;

                    break;

                default:
                    return 0;
            }

            return value + ch;
        }

        /// <summary>
        /// デイジチェーン用文字列に変換します。
        /// </summary>
        /// <param name="intValue">整数値</param>
        /// <returns></returns>
        public string GetStringValue(int intValue)
        {
            // Passes true for cicoCheck, so CICO values come back with the CO prefix.
            return this.GetStringValue(intValue, true);
        }

        /// <summary>
        /// デイジチェーン用文字列に変換します。
        /// </summary>
        /// <param name="intValue">整数値</param>
        /// <param name="cicoCheck">CICOの判定に使用するフラグ。trueの場合CO、falseの場合CIとして扱います。</param>
        /// <returns></returns>
        public string GetStringValue(int intValue, bool cicoCheck)
        {
            if (0 < intValue && intValue <= 8)
            {
                return "SM-" + intValue.ToString();
            }
            else if (8 < intValue && intValue <= 8 + 128)
            {
                int modelId = intValue - 8;
                // For example, 27 gives 27 - 8 = 19, so id 2 and ch 3, which reads "AI2-3".
                int id = (modelId - 1) / 16 + 1;
                int ch = (modelId - 1) % 16 + 1;
                return "AI" + id.ToString() + "-" + ch.ToString();
            }
            else if (8 + 128 < intValue && intValue <= 8 + 128 + 256)
            {
                // AO covers 137 to 392; for example, 150 gives 14, which is id 2 and ch 6 and
                // reads "AO2-6".
                int modelId = intValue - 8 - 128;
                int id = (modelId - 1) / 8 + 1;
                int ch = (modelId - 1) % 8 + 1;
                return "AO" + id.ToString() + "-" + ch.ToString();
            }
            else if (8 + 128 + 256 < intValue && intValue <= 8 + 128 + 256 + 1024)
            {
                int modelId = intValue - 8 - 128 - 256;
                int id = (modelId - 1) / 32 + 1;
                int ch = (modelId - 1) % 32 + 1;

                // The integer alone cannot tell CI from CO, so the flag decides the prefix: 429
                // reads "CO2-5" when true and "CI2-5" when false.
                if (cicoCheck)
                {
                    return "CO" + id.ToString() + "-" + ch.ToString();
                }

                return "CI" + id.ToString() + "-" + ch.ToString();
            }

            // Zero, negatives and values above 1416 match no block and return an empty string.
            return string.Empty;
        }
    }
}
