/*
 * Models a dial key that holds one DialDefinition, initially C, and reports a display label for
 * it. The value is set either directly through SetParameter or from a one-character code through
 * SetValue. Content picks the matching label field on every read. The labels start as the defaults
 * below and can be replaced by InitLanguage from language data. Because Content reads the fields
 * each time, a language change shows on the next read without touching DialType.
 */
using System;
using System.Windows.Controls;
using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft.Systems.N8000
{
    public class KeyEventDial : IKeyEvent
    {
        /// <summary>
        /// Changed only through SetParameter, either directly or by way of SetValue.
        /// </summary>
        public DialDefinition DialType { get; private set; }

        /// <summary>
        /// Default labels returned by Content. They are mutable because InitLanguage may overwrite
        /// any of them with the matching dictionary text.
        /// </summary>
        private string _content0        = "0";
        private string _content1        = "1";
        private string _content2        = "2";
        private string _content3        = "3";
        private string _content4        = "4";
        private string _content5        = "5";
        private string _content6        = "6";
        private string _content7        = "7";
        private string _content8        = "8";
        private string _content9        = "9";
        private string _contentAsterisk = "*";
        private string _contentSharp    = "#";
        private string _contentC        = "C";
        private string _contentFunction = "Function";
        private string _contentHold     = "Hold";
        private string _contentPC       = "Paging call";
        private string _contentPR       = "Paging response";
        private string _contentTransfer = "Transfer";
        private string _contentRedial   = "Redial";

        public KeyEventDial()
            : base()
        {
            // C is also the value SetValue falls back to for any code it does not recognise.
            DialType = DialDefinition.C;
        }

        /// <summary>
        /// Accepts any DialDefinition without checking it; a value with no case in Content gets an
        /// empty label.
        /// </summary>
        public void SetParameter(DialDefinition param)
        {
            DialType = param;
        }

        #region IKeyEvent メンバ

        /// <summary>
        /// Always DIAL, whatever DialType holds.
        /// </summary>
        public KeyFunctionDefinition Function
        {
            get { return KeyFunctionDefinition.DIAL;}
        }

        /// <summary>
        /// P_TRANSMIT uses the "Paging call" label and P_RESPONSE uses "Paging response". Any
        /// DialDefinition value not listed here yields string.Empty rather than throwing.
        /// </summary>
        public string Content 
        {
            get
            {
                switch ( DialType )
                {
                    case DialDefinition.NUM0:       return _content0;
                    case DialDefinition.NUM1:       return _content1;
                    case DialDefinition.NUM2:       return _content2;
                    case DialDefinition.NUM3:       return _content3;
                    case DialDefinition.NUM4:       return _content4;
                    case DialDefinition.NUM5:       return _content5;
                    case DialDefinition.NUM6:       return _content6;
                    case DialDefinition.NUM7:       return _content7;
                    case DialDefinition.NUM8:       return _content8;
                    case DialDefinition.NUM9:       return _content9;
                    case DialDefinition.ASTERISK:   return _contentAsterisk;
                    case DialDefinition.SHARP:      return _contentSharp;
                    case DialDefinition.C:          return _contentC;
                    case DialDefinition.FUNCTION:   return _contentFunction;
                    case DialDefinition.HOLD:       return _contentHold;
                    case DialDefinition.P_TRANSMIT: return _contentPC;
                    case DialDefinition.P_RESPONSE: return _contentPR;
                    case DialDefinition.TRANSFER:   return _contentTransfer;
                    case DialDefinition.REDIAL:     return _contentRedial;
                    default:                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Input is upper-cased first, so "p" and "P" both select P_TRANSMIT. Only single digits,
        /// "*", "#" and the letters P, R, F, H, T and D are recognised. Everything else falls to C,
        /// including the literal "C", an empty string and longer input such as "12". A null value
        /// throws when ToUpper is called.
        /// </summary>
        public void SetValue(string value)
        {
            switch ( value.ToUpper() )
            {
                case "0": { SetParameter(DialDefinition.NUM0);       break; }
                case "1": { SetParameter(DialDefinition.NUM1);       break; }
                case "2": { SetParameter(DialDefinition.NUM2);       break; }
                case "3": { SetParameter(DialDefinition.NUM3);       break; }
                case "4": { SetParameter(DialDefinition.NUM4);       break; }
                case "5": { SetParameter(DialDefinition.NUM5);       break; }
                case "6": { SetParameter(DialDefinition.NUM6);       break; }
                case "7": { SetParameter(DialDefinition.NUM7);       break; }
                case "8": { SetParameter(DialDefinition.NUM8);       break; }
                case "9": { SetParameter(DialDefinition.NUM9);       break; }
                case "*": { SetParameter(DialDefinition.ASTERISK);   break; }
                case "#": { SetParameter(DialDefinition.SHARP);      break; }
                case "P": { SetParameter(DialDefinition.P_TRANSMIT); break; }
                case "R": { SetParameter(DialDefinition.P_RESPONSE); break; }
                case "F": { SetParameter(DialDefinition.FUNCTION);   break; }
                case "H": { SetParameter(DialDefinition.HOLD);       break; }
                case "T": { SetParameter(DialDefinition.TRANSFER);   break; }
                case "D": { SetParameter(DialDefinition.REDIAL);     break; }
                default : { SetParameter(DialDefinition.C);          break; }
            }
        }

        /// <summary>
        /// A null lngData leaves every label unchanged. Keys that match no case are ignored. Labels
        /// whose key is absent keep their current text, so repeated calls only replace what each
        /// language set provides.
        /// </summary>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData != null)
            {
                // Each key is turned back into its stored value through IndexOfKey and GetByIndex.
                // The value is cast to string, so a non-string entry throws InvalidCastException.
                foreach (int lngKey in lngData.LngList.GetKeyList() )
                {
                    switch ( lngKey )
                    {
                        case (int)Dictionary.DialNumber.Content1:       _content1       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content2:       _content2       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content3:       _content3       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content4:       _content4       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content5:       _content5       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content6:       _content6       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content7:       _content7       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content8:       _content8       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content9:       _content9       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.Content0:       _content0       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.ContentAster:   _contentAsterisk= (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.ContentSharp:   _contentSharp   = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.ContentC:       _contentC       = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.ContentPCall:   _contentPC      = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.ContentPRespo:  _contentPR      = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.ContentHold:    _contentHold    = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        // The ContentSpecial entry supplies the label for the FUNCTION value.
                        case (int)Dictionary.DialNumber.ContentSpecial: _contentFunction= (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.ContentTransfer:_contentTransfer= (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                        case (int)Dictionary.DialNumber.ContentRedial:  _contentRedial  = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey( lngKey )); break;
                    }
                }
            }
        }
        #endregion
    }
}
