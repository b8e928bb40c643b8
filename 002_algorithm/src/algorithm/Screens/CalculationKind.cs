namespace Algorithm
{
    /// <summary>
    /// 界面 62 的构件类型：即 InclinedBarShearCalc.MemberKind2（一般受弯构件 / 集中荷载作用为主的独立梁）
    /// </summary>
    public enum CalculationKind
    {
        Standard,
        Custom
    }
}
