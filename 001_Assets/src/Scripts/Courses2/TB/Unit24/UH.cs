// 常量：提示文字
public static class UH
{
    public const string ZHC = "读取成功";
    public const string ZHE = "保存成功";
    public const string ZHF = "请输入正确的数值";
    public const string ZHG = "设置成功";
}
