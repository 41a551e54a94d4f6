namespace Dictionary
{
    /// <summary>
    /// Language text ids of the dial key labels (KeyEventDial.InitLanguage). The ids are not given
    /// anywhere; these are the ids DialFunctionKeyPanel reads for the same 19 labels, in the same
    /// order, as KeyEventFunction shares its ids with FuncFunctionKeyPanel.
    /// </summary>
    public enum DialNumber
    {
        Content1 = 55201,
        Content2,
        Content3,
        Content4,
        Content5,
        Content6,
        Content7,
        Content8,
        Content9,
        Content0,
        ContentAster,
        ContentSharp,
        ContentC,
        ContentPCall,
        ContentPRespo,
        ContentHold,
        ContentSpecial,
        ContentTransfer,
        ContentRedial
    }
}
