/*
 * Tracks a running position against a fixed total and reports progress as a whole percentage
 * clamped to 0..100. Add accumulates deltas, and Percentage recomputes the ratio on every read.
 */
using System;
namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// 進捗率処理ヘルパークラス
    /// </summary>
    public class ProgressHelper
    {
        /// <summary>
        /// 現在の値
        /// </summary>
        private Int64 m_nCurrentPos;
        
        /// <summary>
        /// 合計値
        /// </summary>
        private Int64 m_nTotalSize;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nTotalSize">合計値</param>
        public ProgressHelper(Int64 nTotalSize)
        {
            // A total of 0 is allowed; Percentage then always reports 0.
            m_nTotalSize = nTotalSize;
            m_nCurrentPos = 0;
        }

        /// <summary>
        /// 進捗率
        /// </summary>
        public int Percentage
        {
            get
            {
                // This check avoids dividing by zero when the total is 0.
                if (m_nTotalSize == 0)
                {
                    return 0;
                }
                // Integer division truncates the result. For example, 1 of 3 gives 33 and 2 of 3
                // gives 66.
                int nPercentage = Convert.ToInt32(m_nCurrentPos * 100 / m_nTotalSize);
                // Negative deltas or overshooting the total are clamped. For example, 250 of 200
                // gives 125, which becomes 100.
                if (nPercentage < 0)
                {
                    nPercentage = 0;
                }
                else if (nPercentage > 100)
                {
                    nPercentage = 100;
                }
                return nPercentage;
            }
        }

        /// <summary>
        /// 値の追加
        /// </summary>
        /// <param name="nDelta">加算する値</param>
        public void Add(Int64 nDelta)
        {
            // The delta may be negative, which moves the position backwards.
            m_nCurrentPos += nDelta;
        }
    }
}
