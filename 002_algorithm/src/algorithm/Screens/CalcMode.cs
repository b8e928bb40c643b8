namespace Algorithm
{
    /// <summary>
    /// 界面 63、74 的抗震等级：一级~四级、不抗震，即 RebarLayer
    /// </summary>
    public enum CalcMode
    {
        First, Second, Third, Forth, Null
    }
}
