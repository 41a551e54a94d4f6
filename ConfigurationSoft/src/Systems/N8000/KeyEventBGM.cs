using System.Collections.Generic;
using System.Linq;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft.Systems.N8000
{
    /************************************************************/
    /*! \brief Key function "BGM"
     */
    /************************************************************/
    public class KeyEventBGM : AbstractKeyEventCIn, IKeyEvent
    {
        /// <summary>
        /// Property of Function
        /// </summary>
        public KeyFunctionDefinition Function { get { return KeyFunctionDefinition.BGM; } }
        /// <summary>
        /// Property of Content
        /// </summary>
        public string Content
        {
            get
            {
                string ret = string.Empty;
                // Entries with neither a name nor content are skipped, giving text such as "SX1:A,
                // SX3:B".
                foreach (int key in CInParameters.Keys)
                {
                    string stg = string.Empty;
                    if (CInParameters[key].Name.Length > 0)
                        stg += CInParameters[key].Name;
                    else
                        stg += CInParameters[key].Content;

                    if (stg.Length > 0)
                    {
                        if (ret.Length > 0)
                            ret += ", ";
                        ret += "SX" + key.ToString() + ":" + stg;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Function to set value from command
        /// </summary>
        /// <param name="value"> value for KeyEvent command</param>
        public void SetValue(string value)
        {
            string vl = value;
            List<string> ddlist = new List<string>();

            // Value is read as 6-character chunks; a trailing remainder shorter than 6 is ignored.
            for (; vl.Length >= 6; vl = vl.Substring(6))
            {
                ddlist.Add(vl.Substring(0, 6));
            }
            foreach (string dd in ddlist)
            {
                int parameter, systemIndex, function;
                // Chunk layout: 2 hex digits of parameter (must be 01), 1 hex digit of systemIndex,
                // 3 hex digits of function up to 1415; other chunks are skipped.
                if (int.TryParse(dd.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, null, out parameter)
                    && int.TryParse(dd.Substring(2, 1), System.Globalization.NumberStyles.HexNumber, null, out systemIndex)
                    && int.TryParse(dd.Substring(3), System.Globalization.NumberStyles.HexNumber, null, out function)
                    && parameter == 0x01 && 0 <= systemIndex && systemIndex <= 0x0F && 0 <= function && function <= 1415)
                {
                    // Function ranges: 0-7 SM, 8-135 AI with 16 per id, 136-391 AO with 8 per id,
                    // 392-1415 CICO with 32 per id; ids and numbers are 1-based.
                    if (function < 8)
                    {
                        // Keys are systemIndex + 1 (1 to 16), which Content shows after "SX";
                        // entries already present are not cleared here.
                        CInParameters.Add(systemIndex + 1, new CtrlFunction(MODEL.SM, 1, function + 1, string.Empty));
                    }
                    else if (function < 8 + 128)
                    {
                        function -= 8;
                        int id = 1;
                        while (function > 15)
                        {
                            function -= 16;
                            id++;
                        }
                        CInParameters.Add(systemIndex + 1, new CtrlFunction(MODEL.AI, id, function + 1, string.Empty));
                    }
                    else if (function < 8 + 128 + 256)
                    {
                        // Example: chunk "013090" gives system key 4 and function 144, so 144-136=8
                        // yields AO id 2, number 1.
                        function -= (8 + 128);
                        int id = 1;
                        while (function > 7)
                        {
                            function -= 8;
                            id++;
                        }
                        CInParameters.Add(systemIndex + 1, new CtrlFunction(MODEL.AO, id, function + 1, string.Empty));
                    }
                    else
                    {
                        function -= (8 + 128 + 256);
                        int id = 1;
                        while (function > 31)
                        {
                            function -= 32;
                            id++;
                        }
                        CInParameters.Add(systemIndex + 1, new CtrlFunction(MODEL.CICO, id, function + 1, string.Empty));
                    }
                }
            }
        }

        /// <summary>
        /// Initial set Language.
        /// </summary>
        /// <param name="lngData"></param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            return;
        }
    }
}
