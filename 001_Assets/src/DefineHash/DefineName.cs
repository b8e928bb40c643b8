// Stand-in for the app's string decoder: it decodes nothing; every member returns one fixed placeholder, whatever its argument.
namespace DefineHash
{
    /// <summary>
    /// Holds only compile-time constants, each bound to StringDecryptor.Placeholder, so all fifteen
    /// names share one value.
    /// </summary>
    public static class DefineName
    {
        /// <summary>
        /// Every constant here equals every other, so code that compares two of them cannot tell
        /// them apart. A switch using two of them as case labels would fail to compile with a
        /// duplicate case.
        /// </summary>
        public const string base_ = StringDecryptor.Placeholder;
        public const string next = StringDecryptor.Placeholder;
        public const string limit = StringDecryptor.Placeholder;
        public const string vLimit = StringDecryptor.Placeholder;
        public const string jud = StringDecryptor.Placeholder;
        public const string jud2 = StringDecryptor.Placeholder;
        public const string safetyFactor = StringDecryptor.Placeholder;
        public const string xml = StringDecryptor.Placeholder;
        public const string x11 = StringDecryptor.Placeholder;
        public const string lHB = StringDecryptor.Placeholder;
        public const string lHC = StringDecryptor.Placeholder;
        public const string lHD = StringDecryptor.Placeholder;
        public const string lHF = StringDecryptor.Placeholder;
        public const string lHG = StringDecryptor.Placeholder;
        public const string loading = StringDecryptor.Placeholder;
    }
}
