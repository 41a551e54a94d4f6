/*
 * Holds a system number, pattern type and contact number used in parameter codes, defaulting to
 * system 1 with pattern and contact 0. SetValue only accepts values in range and ties the contact
 * to pattern type 0.
 */
using System;


namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// パラメータ用のコードで番号を表現するクラス
    /// </summary>
    public class ContactIdentifier
    {
        // パターンタイプ
        public int SystemID { get; private set; }        // システム番号
        public int PatternType { get; private set; }     // パターン種別
        public int Contact{ get; private set; } 		 //コンタクト情報

        // デバッグ用
        SX2000.CtrlFunction _ctrlFunction;

        /// <summary>
        /// デバッグ用　名前
        /// </summary>
        public string Name { 
            // Falls back to an empty string when no control function is held.
            get {
                if (_ctrlFunction != null) {
                    return _ctrlFunction.Name;
                }

                return String.Empty; 
            } 
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// SystemID:1, PatternType:0, Contact:0
        /// </summary>
        public ContactIdentifier()
        {
            // システムナンバー
            this.SystemID = 1;
            this.PatternType = 0;
            this.Contact = 0;
        }

        /// <summary>
        /// メンバ変数を更新します。
        /// 有効範囲外の値を入力された場合は、メンバ変数を更新しません。
        /// </summary>
        /// <param name="systemId">1-16</param>
        /// <param name="patternType">0-162</param>
        /// <param name="contactNumber">コンタクト番号</param>
        public void SetValue(int systemId, int patternType, int contactNumber)
        {
            // Out-of-range input changes nothing, so SetValue(17, 0, 3) leaves all three
            // properties as they were; system IDs run 1–16 and pattern types 0–162.
            if (0<systemId && systemId <= 16
                && 0<=patternType && patternType <= 162) {
                this.SystemID = systemId;
                // A contact number is only kept for pattern type 0 and is not range-checked; any
                // other type resets Contact to 0, so SetValue(2, 5, 7) gives system 2, type 5,
                // contact 0.
                if (patternType == 0) {
                    this.Contact = contactNumber;
                    this.PatternType = patternType;
                }
                else {
                    this.Contact = 0;
                    this.PatternType = patternType;
                }
            }
        }

        public void SetValue(int systemId, SX2000.CtrlFunction ctrlFunction) {
            if (0 < systemId) {
            }
        }
    }
}
