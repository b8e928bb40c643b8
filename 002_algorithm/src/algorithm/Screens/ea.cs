namespace Algorithm
{
    /// <summary>
    /// CalculateResult（即 ColumnSection）的另一名称：界面 74 以 ea.OptionGroup 选择剪跨比的情况
    /// </summary>
    public class ea : CalculateResult
    {
    }
}
