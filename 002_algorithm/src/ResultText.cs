// Stand-in for the app's string decoder: it decodes nothing; every member returns one fixed placeholder, whatever its argument.
public static class ResultText
{
    /// <summary>
    /// Never reads s and always returns StringDecryptor.Placeholder, so two calls give equal
    /// strings whatever their arguments. Every method in this class follows the same pattern.
    /// </summary>
    public static string Decode(string s) { return StringDecryptor.Placeholder; }
    /// <summary>
    /// Because s is never used, a null or empty argument does not throw here.
    /// </summary>
    public static string DecodeCompact(string s) { return StringDecryptor.Placeholder; }
    /// <summary>
    /// DecodeLabel, DecodeSuffix, DecodeText and DecodeUnit return the same value as Decode. Text
    /// assembled from a label plus a unit is therefore that value repeated.
    /// </summary>
    public static string DecodeLabel(string s) { return StringDecryptor.Placeholder; }
    public static string DecodeSuffix(string s) { return StringDecryptor.Placeholder; }
    public static string DecodeText(string s) { return StringDecryptor.Placeholder; }
    public static string DecodeUnit(string s) { return StringDecryptor.Placeholder; }
    /// <summary>
    /// doj through dqt repeat the one-line pattern, so output built from them cannot vary with the
    /// string passed in.
    /// </summary>
    public static string doj(string s) { return StringDecryptor.Placeholder; }
    public static string dok(string s) { return StringDecryptor.Placeholder; }
    public static string dop(string s) { return StringDecryptor.Placeholder; }
    public static string doq(string s) { return StringDecryptor.Placeholder; }
    public static string dor(string s) { return StringDecryptor.Placeholder; }
    public static string dos(string s) { return StringDecryptor.Placeholder; }
    public static string dot(string s) { return StringDecryptor.Placeholder; }
    public static string dou(string s) { return StringDecryptor.Placeholder; }
    public static string dov(string s) { return StringDecryptor.Placeholder; }
    public static string dow(string s) { return StringDecryptor.Placeholder; }
    public static string dox(string s) { return StringDecryptor.Placeholder; }
    public static string doy(string s) { return StringDecryptor.Placeholder; }
    public static string doz(string s) { return StringDecryptor.Placeholder; }
    public static string dpa(string s) { return StringDecryptor.Placeholder; }
    public static string dpr(string s) { return StringDecryptor.Placeholder; }
    public static string dps(string s) { return StringDecryptor.Placeholder; }
    /// <summary>
    /// The dq-named methods are equivalent to one another, so choosing between them has no effect
    /// on the result.
    /// </summary>
    public static string dqf(string s) { return StringDecryptor.Placeholder; }
    public static string dqg(string s) { return StringDecryptor.Placeholder; }
    public static string dqh(string s) { return StringDecryptor.Placeholder; }
    public static string dqi(string s) { return StringDecryptor.Placeholder; }
    public static string dqj(string s) { return StringDecryptor.Placeholder; }
    public static string dqk(string s) { return StringDecryptor.Placeholder; }
    public static string dql(string s) { return StringDecryptor.Placeholder; }
    public static string dqq(string s) { return StringDecryptor.Placeholder; }
    public static string dqr(string s) { return StringDecryptor.Placeholder; }
    public static string dqs(string s) { return StringDecryptor.Placeholder; }
    public static string dqt(string s) { return StringDecryptor.Placeholder; }
    /// <summary>
    /// GetDetailText and GetSummaryText also return the shared value, so detail and summary texts
    /// always compare equal.
    /// </summary>
    public static string GetDetailText(string s) { return StringDecryptor.Placeholder; }
    public static string GetSummaryText(string s) { return StringDecryptor.Placeholder; }
}
