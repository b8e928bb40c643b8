/*
 * Holds the application's global settings as static state, backed by Unity PlayerPrefs and, for a
 * few values, by CodeStage.AntiCheat ObscuredPrefs. Every storage key and most constant text is
 * produced at run time through StringDecryptor rather than written in the source. LoadSettings
 * copies stored values into private backing fields and into static fields of MathHelpers and
 * KeyboardInputField. It then records a first-run timestamp if one is missing and calls
 * CheckRegistrationState, which may build a registration code. Property setters update the
 * in-memory value and write it back at once, and the Get/Set methods at the end only forward to
 * those properties.
 */
using System;
using UnityEngine;

public static class AppSettings
{
    /// <summary>
    /// Resolved once, when the class is first touched, so the StringDecryptor call runs during
    /// static initialization and not on each read.
    /// </summary>
    public static string DefaultConfig = StringDecryptor.ResolveText42("754c7adfb05b4eb60040356240573b1f3e49be11f562a628dec248e551d9c21281292d00da48e2ab3b2938160b246c62D669DBC8789B5EA9932094AE3C292DD0E8");
    public static float SafetyOffset = 0f;
    public static float DefaultSafetyFactor = 0.5f;
    public static float BaseRate = 20f;
    public static string StatusText = "";
    public static float MaxCapacity = 200f;
    public static int StartPage = 1;
    public static int PageLimit = 5;
    public static float LineSpacing = 8f;
    /// <summary>
    /// Backing flags keep these initial defaults until LoadSettings finds a stored key for them;
    /// isShowUnit_ is the only one that starts true.
    /// </summary>
    private static bool isSeniorAccount_ = false;
    private static bool ISAUTO = false;
    private static bool isShowUnit_ = true;
    private static bool isShowPage = false;
    /// <summary>
    /// Assigned by the registrationCode setter; the getter of that property reads ObscuredPrefs
    /// instead of this field.
    /// </summary>
    private static string CodeString;
    /// <value>The date time.</value>
    public static DateTime dateTime
    {
        // ReadDateFromPrefs turns a missing or unparseable entry into 1 January 1900, so callers
        // never receive an exception or a default(DateTime).
        get
        {
            return ReadDateFromPrefs(StringDecryptor.ResolveText822("6WF0ZVRpbWU="));
        }
        set
        {
            // Stored with DateTime.ToString(), which uses the current culture's format, and read
            // back with DateTime.TryParse, so the round trip depends on the culture staying the
            // same.
            PlayerPrefs.SetString(StringDecryptor.ResolveText207("96170b1889163fc7b191164ae1e52718771a1d728b1a5026"), value.ToString());
        }
    }
    public static int fullPrice
    {
        get
        {
            // The value is read only when the key exists, so a price that was never saved falls
            // back to the literal below rather than to GetInt's zero.
            if (PlayerPrefs.HasKey(StringDecryptor.ResolveText92("9fcf45735be666462e848860da39a4afcad8345f4c6d0540d50d072352f97914")))
            {
                return PlayerPrefs.GetInt(StringDecryptor.ResolveText92("3f8c131cec5b1866818549718dde06ff2de55dc6c81d1b3483670f151c33ede9"));
            }
            else
            {
                return 45;
            }
        }
        set
        {
            PlayerPrefs.SetInt(StringDecryptor.ResolveText465("09cbb1b0d9ab9f49b8df1b8ad5c254a3e7be7c15db4efcae27241e1ed68b9e49"), value);
        }
    }
    /// <summary>
    /// Same pattern as fullPrice: an absent key yields 30, and the setter overwrites whatever was
    /// stored.
    /// </summary>
    public static int singlePrice
    {
        get
        {
            if (PlayerPrefs.HasKey(StringDecryptor.ResolveText199("87cc7b174b3cb783f97a42342eaf0070d89dc8b69247cb7356c89fac2043794f")))
            {
                return PlayerPrefs.GetInt(StringDecryptor.ResolveText199("85da952787c3adda8f5f3fd78f05cda37a295cca60831d08ced9a5c57716acb9"));
            }
            else
            {
                return 30;
            }
        }
        set
        {
            PlayerPrefs.SetInt(StringDecryptor.ResolveText485("2434a20d73605a4b16ccb8f5364c5ec94c0ba7fd9abe7b82a13d465f7d4f3e8d"), value);
        }
    }

    public static string softwareName
    {
        get
        {
            return StringDecryptor.ResolveText192("");
        }
    }
    /// <summary>
    /// Fixed at 1, so productDetailStr always takes its case 1 branch and GetDefaultVersion always
    /// returns 1.
    /// </summary>
    public static int plafromCode
    {
        get
        {
            return 1;
        }
    }
    /// <summary>
    /// Shared date reader: both the missing-key case and a stored string that DateTime.TryParse
    /// rejects return the same 1900-01-01 sentinel, so callers cannot tell the two apart.
    /// </summary>
    public static DateTime ReadDateFromPrefs(string a)
    {
        if (!PlayerPrefs.HasKey(a))
            return new DateTime(1900, 1, 1);
        DateTime end;
        if (DateTime.TryParse(PlayerPrefs.GetString(a), out end))
        {
            return end;
        }
        return new DateTime(1900, 1, 1);
    }
    public static DateTime ReadDateFromKey(string key)
    {
        return ReadDateFromPrefs(key);
    }
    public static string platformName
    {
        get
        {
            return StringDecryptor.ResolveText1902("eGluZG93c+errw==");
        }
    }
    public static string softwareVersionName
    {
        get
        {
            // Plain concatenation of the two resolved names with no separator between them.
            return AppSettings.softwareName + AppSettings.platformName;
        }
    }
    public static string productCode3
    {
        get
        {
            return StringDecryptor.ResolveText4542("GjU4OA==");
        }
    }
    public static string productCode1
    {
        get
        {
            return StringDecryptor.ResolveText215("PzUwMQ==");
        }
    }
    public static string productCode2
    {
        get
        {
            return StringDecryptor.ResolveText178("WTUwMg==");
        }
    }
    public static string productAbbr
    {
        get
        {
            return StringDecryptor.ResolveText435("oE0=");
        }
    }
    public static string productDetailStr
    {
        get
        {
            // Builds the abbreviation plus one resolved suffix, then appends a second suffix
            // chosen by platform code; codes 2 and 4 share a suffix, as do 3 and 5, and any code
            // outside 1–6 returns the abbreviation with only the first suffix.
            string abbr = AppSettings.productAbbr + StringDecryptor.ResolveText191("AA==");
            switch (AppSettings.plafromCode)
            {
                case 1:
                    return abbr + StringDecryptor.ResolveText191("CA==");
                case 2:
                case 4:
                    return abbr + StringDecryptor.ResolveText191("Hg==");
                case 3:
                case 5:
                    return abbr + StringDecryptor.ResolveText191("Fg==");
                case 6:
                    return abbr + StringDecryptor.ResolveText191("Eg==");
                default:
                    return abbr;
            }
        }
    }
    public static string serverHttp
    {
        get
        {
            return StringDecryptor.ResolveText432("");
        }
    }
    public static string serverResHttp
    {
        get
        {
            // Unlike serverHttp, this value can be overridden at run time through a PlayerPrefs
            // entry with a plain key; the resolved text is used only when that key is absent.
            return PlayerPrefs.GetString("serverResHttp", StringDecryptor.ResolveText3342(""));
        }
    }
    public static string WxAppID
    {
        get
        {
            return StringDecryptor.ResolveText365("");
        }
    }
    /// <value>The token string.</value>
    public static string TokenStr
    {
        get
        {
            // Returns null rather than an empty string when no token has been saved, so callers
            // must check for null.
            if (PlayerPrefs.HasKey(StringDecryptor.ResolveText409("Km9rZW4=")))
            {
                return PlayerPrefs.GetString(StringDecryptor.ResolveText409("Km9rZW4="));
            }
            return null;
        }
        set
        {
            PlayerPrefs.SetString(StringDecryptor.ResolveText4832("8f2469eb4bfee9a789346df61b5bcba95b3ac63b525e846e17641c2fmd43205e"), value);
        }
    }
    public static void ClearState()
    {
    }
    public static void DoNothing()
    {
    }
    public static void LoadSettings()
    {
        // Each block below follows one rule: a missing key leaves the flag at its current value, a
        // stored string equal to the resolved constant sets it true, and any other string sets it
        // false.
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("4dbbb13a20605856529e15a6a40268ec7157911350d5c194nabdd58815aff4a6")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("4dbbb13a20605856529e15a6a40268ec1536af0e655e3ad8nabdd58815aff4a6")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                isSeniorAccount_ = true;
            }
            else
            {
                isSeniorAccount_ = false;
            }
        }
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("26c31cd5e944e4ed127c2a9524fc03515c34c29418287e8bnabdd58815aff4a6")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("26c31cd5e944e4ed127c2a9524fc03513b246050cf754e3enabdd58815aff4a6")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                ISAUTO = true;
            }
            else
            {
                ISAUTO = false;
            }
        }

        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("7b3afa0055d9b255c6b1483046550273bea11c301ff80193e2118dec8965b8dbnabdd58815aff4a6")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("7b3afa0055d9b255c6b1483046550273bea11c301ff80193e2118dec8965b8dbnabdd58815aff4a6")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                isShowPage = true;
            }
            else
            {
                isShowPage = false;
            }
        }
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("0579640b147dff114ed0e2b88dab23fc09d49cf9ea5d77334ec7738a1b04c0e7nabdd58815aff4a6")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("0579640b147dff114ed0e2b88dab23fc0b1b74975b088bf1nabdd58815aff4a6")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                isShowUnit_ = true;
            }
            else
            {
                isShowUnit_ = false;
            }
        }
        // Numeric settings are pushed straight into MathHelpers, so the calculation code sees them
        // without going through this class.
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("i2VjaW1hbA==")))
        {
            Algorithm.MathHelpers.Decimal = PlayerPrefs.GetInt(StringDecryptor.ResolveText430("i2VjaW1hbA=="));
        }
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("79da897fc3be8b14ce98ccd638b3d08e2549f339f7544b5dfedeb3a33843f9d8")))
        {
            Algorithm.MathHelpers.SafetyFactor = PlayerPrefs.GetFloat(StringDecryptor.ResolveText430("79da897fc3be8b14ce98ccd638b3d08ea30c69624628d1b2")); ;
        }

        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("8d3af8cf082e989dc6aa14a80151b8476a0ab4815f662a74323fd4d17a5d636a")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("8d3af8cf082e989dc6aa14a80151b8471fa0d2ad90d9240a6a0318d0c370b8b7")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                // The keyboard flag has no backing field here; KeyboardInputField.isEnabled is the
                // only place it is held.
                KeyboardInputField.isEnabled = true;
            }
            else
            {
                KeyboardInputField.isEnabled = false;
            }
        }

        // The first-run timestamp is written only when one of these three ObscuredPrefs keys is
        // absent, so later launches keep the values from the first run.
        if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText430("926c832a8a780d0d1a2745d4d3dd85b90a155c0ae9c1db4c57fe2a4654f16cf4")) ||
            !CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText430("fa0fbba4f4bb0f7fc466c5f16be4c9f7")) ||
            !CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText430("5e047a67b617539464441f41f0c08461"))
)
        {
            // DateTime.Now is read once, so every value written below comes from the same instant:
            // the year as a string, then the month, second and day as integers.
            var date = DateTime.Now;
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecryptor.ResolveText430("926c832a8a780d0d1a2745d4d3dd85b90a155c0ae9c1db4c57fe2a4654f16cf4"), date.Year.ToString());
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecryptor.ResolveText430("fa0fbba4f4bb0f7fc466c5f16be4c9f7"), date.Month);
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecryptor.ResolveText430("5e047a67b617539464441f41f0c08461"), date.Second);
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecryptor.ResolveText430("i2F5"), date.Day);
        }
        // Registration is checked on every load, after the timestamp has been seeded, so
        // GenerateRegistrationCode can read the month value written above.
        CheckRegistrationState();
    }
    /// <summary>
    /// Runs the full LoadSettings sequence again, including the timestamp seeding and the
    /// registration check.
    /// </summary>
    public static void ReloadSettings()
    {
        LoadSettings();
    }
    public static void CheckRegistrationState()
    {
        // When the first ObscuredPrefs key is missing, the device's unique identifier and a second
        // resolved value are saved so that later steps have stored input.
        if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText489("")))
        {
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecryptor.ResolveText489(""), SystemInfo.deviceUniqueIdentifier);
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecryptor.ResolveText489(""), StringDecryptor.ResolveText489(""));
        }
        if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText489("")))
        {
            // Returns straight after generating, so the senior-account step below is skipped on
            // this call.
            GenerateRegistrationCode();
            return;
        }
        // Applies only to non-senior accounts: a code is generated and then an integer marker of 1
        // is written to PlayerPrefs.
        if (!isSeniorAccount && !PlayerPrefs.HasKey(StringDecryptor.ResolveText489("")))
        {
            GenerateRegistrationCode();
            PlayerPrefs.SetInt(StringDecryptor.ResolveText489(""), 1);
        }
    }
    public static void InitializeRegistration()
    {
        CheckRegistrationState();
    }
    public static void GenerateRegistrationCode()
    {
        // Reads the stored month with a default of 0, so a missing value contributes the digit 0.
        string monthStr = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecryptor.ResolveText238("6G9udGg="), 0).ToString();
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        string storedStr = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecryptor.ResolveText238(""), "");
        string storedNum = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecryptor.ResolveText238(""), 0).ToString();
        // System.Random.Next treats its upper bound as exclusive, so the prefix is a two-digit
        // number from 10 to 98.
        int prefix = new System.Random().Next(10, 99);
        // The code is the prefix followed by six single characters: device id character 8 in lower
        // case, stored string character 3, device id character 3 in upper case, the first digit of
        // the stored number, the last digit of the month and device id character 0 in lower case.
        // For example, prefix 57, device id "abcdef0123", stored string "wxyz", number 7 and month
        // 11 give "572zD71a". The indexing needs a device id of at least nine characters and a
        // stored string of at least four. The result goes through the registrationCode setter, so
        // it is saved to both stores.
        registrationCode = string.Concat(new object[]
        {
            prefix,
            deviceId.ToLower().Substring(8, 1),
            storedStr[3].ToString(),
            deviceId.ToUpper().Substring(3, 1),
            storedNum.Substring(0, 1),
            monthStr.Substring(monthStr.Length - 1, 1),
            deviceId.ToLower().Substring(0, 1)
        });
    }
    public static void RegenerateRegistrationCode()
    {
        GenerateRegistrationCode();
    }
    /// <value><c>true</c> if is agree privacy policy; otherwise, <c>false</c>.</value>
    public static bool isAgreePrivacyPolicy
    {
        get
        {
            // An absent key counts as not agreed, so a fresh install starts with the policy
            // unaccepted.
            if (!PlayerPrefs.HasKey(StringDecryptor.ResolveText17("5da1d7baf9e99172662c4a19de976fb9a1f99fd8bbdf3bf0fe26f32f28110098")))
            {
                return false;
            }

            // The stored string must exactly match the resolved constant; the comparison is
            // case-sensitive.
            return PlayerPrefs.GetString(StringDecryptor.ResolveText17("5da1d7baf9e99172662c4a19de976fb9c44190c108b2eefe1cdec90c036e4b8f")) == StringDecryptor.ResolveText17("TnJ1ZQ==");

        }
        set
        {
            // The setter writes bool.ToString(), which gives "True" or "False".
            PlayerPrefs.SetString(StringDecryptor.ResolveText54("5da1d7baf9e99172662c4a19de976fb9le4ff7734202d5800e27e9d2dc43eef8ce"), value.ToString());
        }
    }

    public static bool isAutoSave
    {
        get
        {
            // Reads as false for any non-senior account whatever is stored, but the setter below
            // still saves the requested value, so it takes effect once the account becomes senior.
            if (!AppSettings.isSeniorAccount)
            {
                return false;
            }
            else
            {
                return AppSettings.ISAUTO;
            }
        }
        set
        {
            ISAUTO = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText51Alt("b85b2fbf4967f473d646067d46979725c08875c3cc86eda05ceef598907c54dc"), value.ToString());
        }
    }

    public static bool isShowPageNumber
    {
        get
        {
            // Uses the same senior-account gate as isAutoSave: non-senior accounts always see
            // false.
            if (!AppSettings.isSeniorAccount)
            {
                return false;
            }
            else
            {
                return AppSettings.isShowPage;
            }

        }
        set
        {
            isShowPage = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText275("2fd612a7bad1be1586e9b59f81e857d1260ff0ae52bf0d839aa25bfbc2f2e125"), value.ToString());
        }
    }
    public static bool isShowUnit
    {
        // Not gated by account type; it is the switch read by propertyUnitStr and sizeUnitStr.
        get
        {
            return AppSettings.isShowUnit_;
        }
        set
        {
            isShowUnit_ = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText932("23112f70c0b95ddf56484d617eb51229"), value.ToString());
        }
    }

    /// <summary>
    /// Save設置
    /// </summary>
    /// <value><c>true</c> if is built in keyboard enabled; otherwise, <c>false</c>.</value>
    public static bool isBuiltInKeyboardEnabled
    {
        get { return KeyboardInputField.isEnabled; }
        set
        {
            KeyboardInputField.isEnabled = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText160("7dcc8dae06e5b6f23ba8ec7837bc3d5aa579077520fe26b9b4912d6d0a6a534a"), value.ToString());
        }
    }
    /// <summary>
    /// Uses ReadDateFromPrefs, so an unset time reads as 1 January 1900.
    /// </summary>
    public static DateTime code1Time
    {
        get
        {
            return ReadDateFromPrefs(StringDecryptor.ResolveText2342("R29kZTFUaW1l"));
        }
        set
        {
            PlayerPrefs.SetString(StringDecryptor.ResolveText309("em9kZTFUaW1l"), value.ToString());
        }
    }
    public static DateTime code2Time
    {
        get
        {
            return ReadDateFromPrefs(StringDecryptor.ResolveText28("C29kZTJUaW1l"));
        }
        set
        {
            PlayerPrefs.SetString(StringDecryptor.ResolveText387("J29kZTJUaW1l"), value.ToString());
        }
    }

    /// <summary>
    /// 小数点位数
    /// </summary>
    public static int Decimal
    {
        get
        {
            // The decimal count is held by MathHelpers; this property only mirrors it and saves
            // changes to PlayerPrefs.
            return Algorithm.MathHelpers.Decimal;
        }
        set
        {
            Algorithm.MathHelpers.Decimal = value;
            PlayerPrefs.SetInt(StringDecryptor.ResolveText217("1mVjaW1hbA=="), value);
        }
    }
    public static string propertyUnitStr
    {
        get
        {
            // When units are hidden, both unit strings collapse to an empty string, so text that
            // appends them shows the bare number.
            if (AppSettings.isShowUnit)
            {
                return Algorithm.SectionUnitConverter.SectionPropertyUnit.ToString();
            }
            else
            {
                return "";
            }
        }
    }
    public static string sizeUnitStr
    {
        get
        {
            if (AppSettings.isShowUnit)
            {
                return Algorithm.SectionUnitConverter.SectionSizeUnit.ToString();
            }
            else
            {
                return "";
            }
        }
    }
    /// <summary>
    /// 安全系數
    /// </summary>
    /// <value>The safety factor.</value>
    public static float SafetyFactor
    {
        get
        {
            // The shared value in MathHelpers is cast to float here, and the setter writes it to
            // PlayerPrefs as a float.
            return (float)Algorithm.MathHelpers.SafetyFactor;
        }
        set
        {
            Algorithm.MathHelpers.SafetyFactor = value;
            PlayerPrefs.SetFloat(StringDecryptor.ResolveText4562("66e7d8a81c2d2e5ef982b68313625731"), value);
        }
    }
    public static string registrationCode
    {
        get
        {
            // An absent entry yields an empty string rather than null.
            return CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecryptor.ResolveText498("e3b694c2271f88baec38773a9205b91b"), "");
        }
        set
        {
            // Each assignment writes the code to the field and to both PlayerPrefs and
            // ObscuredPrefs.
            CodeString = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText234("d450de13cba51fdb5f84cd4b16ac12192e97b31540b80618d9ca3b40d31fb48a"), value.ToString());
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecryptor.ResolveText234("d450de13cba51fdb5f84cd4b16ac12192e97b31540b80618d9ca3b40d31fb48a"), value.ToString());
        }
    }
    public static double remainingDaysOfUpdate
    {
        // Subtracts the stored date from now and returns fractional days; if nothing is stored,
        // the 1900 sentinel makes the result very large.
        get { return (DateTime.Now - ReadDateFromPrefs(StringDecryptor.ResolveText294("2mF0ZVRpbWU="))).TotalDays; }
    }

    public static bool isSeniorAccount
    {
        get
        {
            return isSeniorAccount_;
        }
        set
        {
            // Persisted immediately; LoadSettings restores it on the next launch, and isAutoSave
            // and isShowPageNumber read it at every access.
            isSeniorAccount_ = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText239("8126c076be43b411bc05c89cc0c7275c09c2d86421a6e821f4f1e72334d64664"), value.ToString());
        }
    }
    public static string biliUrl
    {
        get
        {
            return StringDecryptor.ResolveText134("ca45994e1967527cd5c5cd1cc08cb19d7916a617a33dd42606ff0177ec4b724e");
        }
    }

    /// <summary>
    /// This method and the ones after it forward to the properties above, so every setter here also
    /// persists its value and every getter keeps the same gates and defaults.
    /// </summary>
    public static bool GetSeniorAccountFlag()
    {
        return isSeniorAccount;
    }
    public static void SetSeniorAccount(bool value)
    {
        isSeniorAccount = value;
    }
    public static bool GetAutoSave()
    {
        return isAutoSave;
    }
    /// <summary>
    /// Goes through the isAutoSave setter, so the value is saved even for non-senior accounts whose
    /// getter reads false.
    /// </summary>
    public static void SetAutoSave(bool value)
    {
        isAutoSave = value;
    }
    public static bool GetShowUnit()
    {
        return isShowUnit;
    }
    public static void SetShowUnit(bool value)
    {
        isShowUnit = value;
    }
    public static int GetDecimal()
    {
        return Decimal;
    }
    public static void SetDecimal(int value)
    {
        Decimal = value;
    }
    public static float GetSafetyFactor()
    {
        return SafetyFactor;
    }
    public static void SetSafetyFactor(float value)
    {
        SafetyFactor = value;
    }
    public static bool GetShowPageNumber()
    {
        return isShowPageNumber;
    }
    public static void SetShowPageNumber(bool value)
    {
        // Saves the page-number choice regardless of account type, as the property setter does.
        isShowPageNumber = value;
    }
    public static string GetObscuredRegistrationCode()
    {
        return registrationCode;
    }
    public static void SetRegistrationCode(string value)
    {
        // Writing here saves the code to both stores, as GenerateRegistrationCode does.
        registrationCode = value;
    }
    public static bool GetPrivacyAgreed()
    {
        return isAgreePrivacyPolicy;
    }
    public static void SetPrivacyPolicyAgreed(bool value)
    {
        isAgreePrivacyPolicy = value;
    }
    public static bool IsKeyboardEnabled()
    {
        return isBuiltInKeyboardEnabled;
    }
    public static void SetKeyboardEnabled(bool value)
    {
        isBuiltInKeyboardEnabled = value;
    }
    public static string GetSizeUnitText()
    {
        return sizeUnitStr;
    }
    public static string GetPropertyUnitText()
    {
        return propertyUnitStr;
    }
    public static string GetServerHttp()
    {
        return serverHttp;
    }
    public static string GetServerResHttp()
    {
        return serverResHttp;
    }
    public static string GetProductCode1()
    {
        return productCode1;
    }
    public static string GetProductCode2()
    {
        return productCode2;
    }
    public static string GetProductCode3()
    {
        return productCode3;
    }
    public static int GetDefaultVersion()
    {
        return plafromCode;
    }
    public static string GetProductAbbr()
    {
        return productAbbr;
    }
    public static string GetProductDetail()
    {
        return productDetailStr;
    }
    public static string GetSoftwareVersionName()
    {
        return softwareVersionName;
    }
    public static string GetSoftwareName()
    {
        return softwareName;
    }
    public static string GetPlatformName()
    {
        return platformName;
    }
    /// <summary>
    /// Returns days elapsed since the stored date, not days left; an unset date gives the large
    /// value from the 1900 sentinel.
    /// </summary>
    public static double GetRemainingDays()
    {
        return remainingDaysOfUpdate;
    }
    public static string GetBiliUrl()
    {
        return biliUrl;
    }
    public static string GetWxAppId()
    {
        return WxAppID;
    }
    public static string GetToken()
    {
        // May return null when no token has been saved.
        return TokenStr;
    }
    public static void SetToken(string value)
    {
        TokenStr = value;
    }
    public static DateTime GetDateTime()
    {
        return dateTime;
    }
    public static void SetDateTime(DateTime value)
    {
        dateTime = value;
    }
    public static DateTime GetCode1Time()
    {
        return code1Time;
    }
    public static void SetCode1Time(DateTime value)
    {
        // Stores the time as culture-formatted text through the code1Time setter.
        code1Time = value;
    }
    public static DateTime GetCode2Time()
    {
        return code2Time;
    }
    public static void SetCode2Time(DateTime value)
    {
        code2Time = value;
    }
    public static int GetSinglePrice()
    {
        // Returns 30 when no single price has been stored.
        return singlePrice;
    }
    public static void SetSinglePrice(int value)
    {
        singlePrice = value;
    }
    public static int GetFullPrice()
    {
        // Returns 45 when no full price has been stored.
        return fullPrice;
    }
    public static void SetFullPrice(int value)
    {
        fullPrice = value;
    }
}
