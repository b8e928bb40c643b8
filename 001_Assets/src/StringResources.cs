// Stand-in for the app's string decoder: it decodes nothing; every member returns one fixed placeholder, whatever its argument.
public static class StringResources
{
    /// <summary>
    /// Both constants hold the same value and always compare equal.
    /// </summary>
    public const string GameManager = StringDecryptor.Placeholder;
    public const string LoadingPage = StringDecryptor.Placeholder;
}
