/*
 * Keeps two sorted lists that start empty when constructed; callers fill them and can empty both
 * with one call.
 */
using System.Collections;

namespace Dictionary
{
    public class LanguageData
    {
        public LanguageData()
        {
            LngInfo = new SortedList();
            LngList = new SortedList();
        }

        public SortedList LngInfo { get; set; }
        public SortedList LngList { get; set; }

        /// <summary>
        /// Both setters are public, so if either list was set to null, this call throws.
        /// </summary>
        public void Clear()
        {
            LngInfo.Clear();
            LngList.Clear();
        }
    }
}
