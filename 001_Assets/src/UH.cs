// Stand-in for the app's string decoder: it decodes nothing; every member returns one fixed placeholder, whatever its argument.
public static class UH
{
    /// <summary>
    /// All four constants share one value, so code must not rely on them differing.
    /// </summary>
    public const string ZHC = StringDecryptor.Placeholder;
    public const string ZHE = StringDecryptor.Placeholder;
    public const string ZHF = StringDecryptor.Placeholder;
    public const string ZHG = StringDecryptor.Placeholder;
}
