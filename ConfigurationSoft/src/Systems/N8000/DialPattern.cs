namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// A dial pattern: the digits a key sends ("dial&lt;n&gt;=" in the cfg file).
    /// </summary>
    public class DialPattern
    {
        public string Pattern { get; private set; }

        public DialPattern()
        {
            Pattern = string.Empty;
        }

        public void SetDialPattern(string pattern)
        {
            Pattern = pattern ?? string.Empty;
        }
    }
}
