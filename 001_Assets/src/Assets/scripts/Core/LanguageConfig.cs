using System;
using UnityEngine;

public static class AppSettings
{
    public static string DefaultConfig = StringDecryptor.ResolveText42("754c7adfb05b4eb60040356240573b1f3e49be11f562a628dec248e551d9c21281292d00da48e2ab3b2938160b246c62D669DBC8789B5EA9932094AE3C292DD0E8");
    public static float SafetyOffset = 0f;
    public static float DefaultSafetyFactor = 0.5f;
    public static float BaseRate = 20f;
    public static string StatusText = "";
    public static float MaxCapacity = 200f;
    public static int StartPage = 1;
    public static int PageLimit = 5;
    public static float LineSpacing = 8f;
    private static bool isSeniorAccount_ = false;
    private static bool ISAUTO = false;
    private static bool isShowUnit_ = true;
    private static bool isShowPage = false;
    private static string CodeString;
    /// <value>The date time.</value>
    public static DateTime dateTime
    {
        get
        {
            return ReadDateFromPrefs(StringDecryptor.ResolveText822("6WF0ZVRpbWU="));
        }
        set
        {
            PlayerPrefs.SetString(StringDecryptor.ResolveText207("RGF0ZVRpbWU="), value.ToString());
        }
    }
    public static int fullPrice
    {
        get
        {
            if (PlayerPrefs.HasKey(StringDecryptor.ResolveText92("ZnVsbFByaWNl")))
            {
                return PlayerPrefs.GetInt(StringDecryptor.ResolveText92("ZnVsbFByaWNl"));
            }
            else
            {
                return 45;
            }
        }
        set
        {
            PlayerPrefs.SetInt(StringDecryptor.ResolveText465("ZnVsbFByaWNl"), value);
        }
    }
    public static int singlePrice
    {
        get
        {
            if (PlayerPrefs.HasKey(StringDecryptor.ResolveText199("c2luZ2xlUHJpY2U=")))
            {
                return PlayerPrefs.GetInt(StringDecryptor.ResolveText199("c2luZ2xlUHJpY2U="));
            }
            else
            {
                return 30;
            }
        }
        set
        {
            PlayerPrefs.SetInt(StringDecryptor.ResolveText485("c2luZ2xlUHJpY2U="), value);
        }
    }

    public static string softwareName
    {
        get
        {
            return StringDecryptor.ResolveText192("");
        }
    }
    public static int plafromCode
    {
        get
        {
            return 1;
        }
    }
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
            return PlayerPrefs.GetString("serverResHttp", StringDecryptor.ResolveText3342("aHR0cDovL2NvbnRlbnQuZXhhbXBsZQ=="));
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
            if (PlayerPrefs.HasKey(StringDecryptor.ResolveText409("Km9rZW4=")))
            {
                return PlayerPrefs.GetString(StringDecryptor.ResolveText409("Km9rZW4="));
            }
            return null;
        }
        set
        {
            PlayerPrefs.SetString(StringDecryptor.ResolveText4832("VG9rZW4="), value);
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
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("pnNTZW5pb3JBY2NvdW50")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("pnNTZW5pb3JBY2NvdW50")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                isSeniorAccount_ = true;
            }
            else
            {
                isSeniorAccount_ = false;
            }
        }
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("pnNBdXRvU2F2ZQ==")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("pnNBdXRvU2F2ZQ==")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                ISAUTO = true;
            }
            else
            {
                ISAUTO = false;
            }
        }

        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("pnNTaG93UGFnZU51bWJlcg==")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("pnNTaG93UGFnZU51bWJlcg==")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                isShowPage = true;
            }
            else
            {
                isShowPage = false;
            }
        }
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("pnNTaG93VW5pdA==")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("pnNTaG93VW5pdA==")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                isShowUnit_ = true;
            }
            else
            {
                isShowUnit_ = false;
            }
        }
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("i2VjaW1hbA==")))
        {
            Algorithm.MathHelpers.Decimal = PlayerPrefs.GetInt(StringDecryptor.ResolveText430("i2VjaW1hbA=="));
        }
        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("nGFmZXR5RmFjdG9y")))
        {
            Algorithm.MathHelpers.SafetyFactor = PlayerPrefs.GetFloat(StringDecryptor.ResolveText430("nGFmZXR5RmFjdG9y")); ;
        }

        if (PlayerPrefs.HasKey(StringDecryptor.ResolveText430("pnNCdWlsdEluS2V5Ym9hcmRFbmFibGVk")))
        {
            if (PlayerPrefs.GetString(StringDecryptor.ResolveText430("pnNCdWlsdEluS2V5Ym9hcmRFbmFibGVk")) == StringDecryptor.ResolveText430("m3J1ZQ=="))
            {
                KeyboardInputField.isEnabled = true;
            }
            else
            {
                KeyboardInputField.isEnabled = false;
            }
        }

        if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText430("lmVhcg==")) ||
            !CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText430("gm9udGg=")) ||
            !CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText430("nGVjb25k"))
)
        {
            var date = DateTime.Now;
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecryptor.ResolveText430("lmVhcg=="), date.Year.ToString());
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecryptor.ResolveText430("gm9udGg="), date.Month);
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecryptor.ResolveText430("nGVjb25k"), date.Second);
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetInt(StringDecryptor.ResolveText430("i2F5"), date.Day);
        }
        CheckRegistrationState();
    }
    public static void ReloadSettings()
    {
        LoadSettings();
    }
    public static void CheckRegistrationState()
    {
        if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText489("RGV2aWNlSWQ=")))
        {
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecryptor.ResolveText489("RGV2aWNlSWQ="), SystemInfo.deviceUniqueIdentifier);
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecryptor.ResolveText489("QWN0aXZhdGlvbkNvZGU="), StringDecryptor.ResolveText489(""));
        }
        if (!CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecryptor.ResolveText489("cmVnaXN0cmF0aW9uQ29kZQ==")))
        {
            GenerateRegistrationCode();
            return;
        }
        if (!isSeniorAccount && !PlayerPrefs.HasKey(StringDecryptor.ResolveText489("aXNDb2RlR2VuZXJhdGVk")))
        {
            GenerateRegistrationCode();
            PlayerPrefs.SetInt(StringDecryptor.ResolveText489("aXNDb2RlR2VuZXJhdGVk"), 1);
        }
    }
    public static void InitializeRegistration()
    {
        CheckRegistrationState();
    }
    public static void GenerateRegistrationCode()
    {
        string monthStr = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecryptor.ResolveText238("6G9udGg="), 0).ToString();
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        string storedStr = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecryptor.ResolveText238("/GVhcg=="), "");
        string storedNum = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecryptor.ResolveText238("9mVjb25k"), 0).ToString();
        int prefix = new System.Random().Next(10, 99);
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
            if (!PlayerPrefs.HasKey(StringDecryptor.ResolveText17("c3NBZ3JlZVByaXZhY3lQb2xpY3k=")))
            {
                return false;
            }

            return PlayerPrefs.GetString(StringDecryptor.ResolveText17("c3NBZ3JlZVByaXZhY3lQb2xpY3k=")) == StringDecryptor.ResolveText17("TnJ1ZQ==");

        }
        set
        {
            PlayerPrefs.SetString(StringDecryptor.ResolveText54("aXNBZ3JlZVByaXZhY3lQb2xpY3k="), value.ToString());
        }
    }

    public static bool isAutoSave
    {
        get
        {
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
            PlayerPrefs.SetString(StringDecryptor.ResolveText51Alt("aXNBdXRvU2F2ZQ=="), value.ToString());
        }
    }

    public static bool isShowPageNumber
    {
        get
        {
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
            PlayerPrefs.SetString(StringDecryptor.ResolveText275("aXNTaG93UGFnZU51bWJlcg=="), value.ToString());
        }
    }
    public static bool isShowUnit
    {
        get
        {
            return AppSettings.isShowUnit_;
        }
        set
        {
            isShowUnit_ = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText932("aXNTaG93VW5pdA=="), value.ToString());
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
            PlayerPrefs.SetString(StringDecryptor.ResolveText160("aXNCdWlsdEluS2V5Ym9hcmRFbmFibGVk"), value.ToString());
        }
    }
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
            return (float)Algorithm.MathHelpers.SafetyFactor;
        }
        set
        {
            Algorithm.MathHelpers.SafetyFactor = value;
            PlayerPrefs.SetFloat(StringDecryptor.ResolveText4562("U2FmZXR5RmFjdG9y"), value);
        }
    }
    public static string registrationCode
    {
        get
        {
            return CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecryptor.ResolveText498("cmVnaXN0cmF0aW9uQ29kZQ=="), "");
        }
        set
        {
            CodeString = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText234("cmVnaXN0cmF0aW9uQ29kZQ=="), value.ToString());
            CodeStage.AntiCheat.Storage.ObscuredPrefs.SetString(StringDecryptor.ResolveText234("cmVnaXN0cmF0aW9uQ29kZQ=="), value.ToString());
        }
    }
    public static double remainingDaysOfUpdate
    {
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
            isSeniorAccount_ = value;
            PlayerPrefs.SetString(StringDecryptor.ResolveText239("aXNTZW5pb3JBY2NvdW50"), value.ToString());
        }
    }
    public static string biliUrl
    {
        get
        {
            return StringDecryptor.ResolveText134("ca45994e1967527cd5c5cd1cc08cb19d7916a617a33dd42606ff0177ec4b724e");
        }
    }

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
        isShowPageNumber = value;
    }
    public static string GetObscuredRegistrationCode()
    {
        return registrationCode;
    }
    public static void SetRegistrationCode(string value)
    {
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
        return singlePrice;
    }
    public static void SetSinglePrice(int value)
    {
        singlePrice = value;
    }
    public static int GetFullPrice()
    {
        return fullPrice;
    }
    public static void SetFullPrice(int value)
    {
        fullPrice = value;
    }
}
