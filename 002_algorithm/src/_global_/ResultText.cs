public static class ResultText
{
    private static string Read(string s, byte key)
    {
        return StringDecryptor.Decode(s, key);
    }

    public static string Decode(string s) { return Read(s, 0x90); }
    public static string DecodeCompact(string s) { return Read(s, 0xDC); }
    public static string DecodeLabel(string s) { return Read(s, 0x38); }
    public static string DecodeSuffix(string s) { return Read(s, 0xE0); }
    public static string DecodeText(string s) { return Read(s, 0x9B); }
    public static string DecodeUnit(string s) { return Token(s, 0xD2); }
    public static string doj(string s) { return Read(s, 0x79); }
    public static string dok(string s) { return Read(s, 0xA0); }
    public static string dop(string s) { return Token(s, 0x9B); }
    public static string doq(string s) { return Read(s, 0x90); }
    public static string dor(string s) { return Read(s, 0x6C); }
    public static string dos(string s) { return Read(s, 0x5E); }
    public static string dot(string s) { return Read(s, 0xBE); }
    public static string dou(string s) { return Read(s, 0x6B); }
    public static string dov(string s) { return Read(s, 0x53); }
    public static string dow(string s) { return Read(s, 0xF9); }
    public static string dox(string s) { return Read(s, 0x67); }
    public static string doy(string s) { return Read(s, 0x36); }
    public static string doz(string s) { return Read(s, 0xE5); }
    public static string dpa(string s) { return Read(s, 0xC5); }
    public static string dpr(string s) { return Token(s, 0xB4); }
    public static string dps(string s) { return Read(s, 0x2B); }
    public static string dqf(string s) { return Read(s, 0x00); }
    public static string dqg(string s) { return Read(s, 0x6C); }
    public static string dqh(string s) { return Read(s, 0xE4); }
    public static string dqi(string s) { return Read(s, 0x2A); }
    public static string dqj(string s) { return Read(s, 0xC6); }
    public static string dqk(string s) { return Read(s, 0x0D); }
    public static string dql(string s) { return Read(s, 0x78); }
    public static string dqq(string s) { return Read(s, 0x00); }
    public static string dqr(string s) { return Read(s, 0x6E); }
    public static string dqs(string s) { return Read(s, 0x00); }
    public static string dqt(string s) { return Read(s, 0xD7); }
    public static string GetDetailText(string s) { return Read(s, 0x00); }
    public static string GetSummaryText(string s) { return Read(s, 0x00); }

    /// <summary>
    /// 不能解码的标签（ConcreteProperties、ColumnLoadCheck、BiaxialSectionDesign 的简要结果）：按表给出调用处所需的字符串；表外的参数照常解码
    /// </summary>
    static readonly System.Collections.Generic.Dictionary<string, string> TokenTable = new System.Collections.Generic.Dictionary<string, string>
    {
        { "2jb3OHk=", "fck=" }, { "4TlbX2s=", "，ftk=" }, { "4TlcH0U=", "，ft=" }, { "/lHOl3k9", "Nu=" }, { "SHo=", "Nu0=" }, { "SHs=", "Nu=" },
    };

    static string Token(string s, byte key)
    {
        string text;
        return TokenTable.TryGetValue(s, out text) ? text : Read(s, key);
    }
}
