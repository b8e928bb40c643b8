// 常量：对象名与下拉框的自定义选项
public static class StringResources
{
    public const string GameManager = "Manager";
    public const string LoadingPage = "自定义";
}
