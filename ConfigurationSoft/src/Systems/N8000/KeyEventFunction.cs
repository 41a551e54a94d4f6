/*
 * Holds one function-key assignment for an N8000 key and turns it into a display label. The
 * assignment is set directly through SetParameter, or from a text token through SetValue, which
 * routes through SetParameter. Content maps the stored FunctionType to one of the label fields.
 * Those fields start as built-in English text and can be replaced by InitLanguage, so calling
 * InitLanguage before reading Content yields localized text. A flag fixed at construction marks a
 * Shift-combined key, for which PTT and SHIFT assignments are refused.
 */
using System;
using Dictionary;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// Key definition of Function
    /// </summary>
    public class KeyEventFunction : IKeyEvent
    {
        /// <summary>
        /// Set only by the constructors and never changed afterwards; when true, SetParameter
        /// ignores PTT and SHIFT requests.
        /// </summary>
        private Boolean _isCalledWithShift;

        /// <summary>
        /// Get key function pattern
        /// </summary>
        public FunctionKeyEventDefinition FunctionType { get; private set; }

        /// <summary>
        /// Strings of Key function Volume +
        /// </summary>
        private String _contentVolInc = "Volume +";
        /// <summary>
        /// Strings of Key function Volume -
        /// </summary>
        private String _contentVolDec = "Volume -";
        /// <summary>
        /// Strings of Key function Shift
        /// </summary>
        private String _contentShift = "Shift";
        /// <summary>
        /// Strings of Key function PTT
        /// </summary>
        private String _contentPTT = "PTT";
        /// <summary>
        /// Strings of Key function Level monitor
        /// </summary>
        private String _contentLvMonitor = "Mic indicator";
        /// <summary>
        /// Strings of Key function Privacy
        /// </summary>
        private String _contentPrivacy = "Privacy";
        /// <summary>
        /// Strings of Key function zone clear
        /// </summary>
        private String _contentClearN8K = "Zone clear : N-8000";
        /// <summary>
        /// Strings of Key function zone clear
        /// </summary>
        private String _contentClearSX = "Zone clear : SX-2000";

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyEventFunction()
        {
            // A new key starts unassigned, so Content returns an empty string until a function is
            // set.
            FunctionType = FunctionKeyEventDefinition.NONE;
            _isCalledWithShift = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="IsCalledWithShift"></param>
        public KeyEventFunction(Boolean IsCalledWithShift)
        {
            FunctionType = FunctionKeyEventDefinition.NONE;
            // Passing true makes this instance reject PTT and SHIFT for its whole lifetime.
            _isCalledWithShift = IsCalledWithShift;
        }

        /// <summary>
        /// Setting parameter
        /// </summary>
        /// <param name="param">パラメータ</param>
        public void SetParameter(FunctionKeyEventDefinition param)
        {
            // PTTは設定機能キーに存在しない仕様だが、確認落ちになるので追加する　[Version 1.0.4.0]
            // Shiftはシフトキー自身に設定できない仕様
            switch (param)
            {
            case FunctionKeyEventDefinition.PTT:
            case FunctionKeyEventDefinition.SHIFT:
                // For example, if the key already holds VOL_INC and the flag is true,
                // SetParameter(PTT) returns here and the key stays VOL_INC instead of being
                // cleared or overwritten.
                if (_isCalledWithShift == true)
                    return;
                break;
            }
            // Every other value, including NONE, is stored without any check.
            FunctionType = param;
        }

        /// <summary>
        /// Key definition
        /// </summary>
        public KeyFunctionDefinition Function
        {
            // Constant for every instance, whatever FunctionType holds; it tells callers this is a
            // function-key event rather than another IKeyEvent kind.
            get { return KeyFunctionDefinition.FUNCTION; }
        }

        /// <summary>
        /// Strings of Key function
        /// </summary>
        public String Content
        {
            get
            {
                // Starting from String.Empty means NONE and any unlisted enum value produce ""
                // rather than null.
                String result = String.Empty;
                switch (FunctionType)
                {
                case FunctionKeyEventDefinition.VOL_INC:
                    result += _contentVolInc;
                    break;
                case FunctionKeyEventDefinition.VOL_DEC:
                    result += _contentVolDec;
                    break;
                case FunctionKeyEventDefinition.SHIFT:
                    result += _contentShift;
                    break;
                case FunctionKeyEventDefinition.PTT:
                    result += _contentPTT;
                    break;
                case FunctionKeyEventDefinition.LEVEL_MONITOR:
                    result += _contentLvMonitor;
                    break;
                case FunctionKeyEventDefinition.PRIVACY:
                    result += _contentPrivacy;
                    break;
                case FunctionKeyEventDefinition.ZONECLEAR_N8K:
                    result += _contentClearN8K;
                    break;
                case FunctionKeyEventDefinition.ZONECLEAR_SX:
                    result += _contentClearSX;
                    break;
                case FunctionKeyEventDefinition.NONE:
                    break;
                default:
                    break;
                }
                return result;
            }
        }

        /// <summary>
        /// 情報を更送する
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(String value)
        {
            // The ToUpper call makes matching case-insensitive, so "vol_inc" and "VOL_INC" both
            // select VOL_INC. A null value throws here before any assignment happens.
            switch (value.ToUpper())
            {
            case "VOL_INC":
                SetParameter(FunctionKeyEventDefinition.VOL_INC);
                break;
            case "VOL_DEC":
                SetParameter(FunctionKeyEventDefinition.VOL_DEC);
                break;
            // This request still passes the Shift check in SetParameter, so on a Shift-combined
            // key the token is silently ignored.
            case "PTT":
                SetParameter(FunctionKeyEventDefinition.PTT);
                break;
            case "SHIFT":
                SetParameter(FunctionKeyEventDefinition.SHIFT);
                break;
            case "LEVEL_MONITOR":
                SetParameter(FunctionKeyEventDefinition.LEVEL_MONITOR);
                break;
            case "PRIVACY":
                SetParameter(FunctionKeyEventDefinition.PRIVACY);
                break;
            case "ZONECLEAR_N8K":
                SetParameter(FunctionKeyEventDefinition.ZONECLEAR_N8K);
                break;
            case "ZONECLEAR_SX":
                SetParameter(FunctionKeyEventDefinition.ZONECLEAR_SX);
                break;
            default:
                // An unrecognised token requests NONE. SetParameter never blocks NONE, so any
                // unknown text clears the key, even on a Shift-combined instance.
                SetParameter(FunctionKeyEventDefinition.NONE);
                break;
            }
        }

        /// <summary>
        /// Copies matching entries of lngData.LngList into the label fields. Each key found in the
        /// list overwrites one label. List keys outside the cases are ignored, and labels with no
        /// matching key keep their current text. A null lngData changes nothing. Only later reads
        /// of Content are affected; FunctionType is left unchanged.
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
            if (null != lngData)
            {
                foreach (int lngKey in lngData.LngList.GetKeyList())
                {
                    switch (lngKey)
                    {
                    case 55301:
                        // Each case finds the position of the current key and reads the entry
                        // stored there.
                        _contentVolInc = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lngKey));
                        break;
                    case 55302:
                        _contentVolDec = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lngKey));
                        break;
                    case 55303:
                        // The 55303 entry feeds the PTT label and the 55304 entry feeds the Shift
                        // label, which is the reverse of the order the fields are declared in.
                        _contentPTT = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lngKey));
                        break;
                    case 55304:
                        _contentShift = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lngKey));
                        break;
                    case 55305:
                        _contentLvMonitor = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lngKey));
                        break;
                    case 55306:
                        _contentPrivacy = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lngKey));
                        break;
                    case 55307:
                        _contentClearN8K = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lngKey));
                        break;
                    case 55308:
                        _contentClearSX = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lngKey));
                        break;
                    }
                }
            }
        }
    }
}
