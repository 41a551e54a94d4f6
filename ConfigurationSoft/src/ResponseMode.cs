namespace ConfigurationSoft
{
    /// <summary>
    /// SystemInfo.response_mode ("response_mode=SEQUENTIAL|SELECTIVE" in the cfg file).
    /// </summary>
    public enum ResponseMode : byte
    {
        Sequential = 0,
        Selective = 1
    }
}
