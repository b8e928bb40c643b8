// 常量：GameManager82 的项目标题、存档后缀与提示文字
namespace DefineHash
{
    public static class DefineName
    {
        public const string base_ = "a";
        public const string next = "b";
        public const string limit = "Fl";
        public const string vLimit = "αs";
        public const string jud = "as";
        public const string jud2 = "Asvu";
        public const string safetyFactor = "α";
        public const string xml = ".xml";
        public const string x11 = "小数位数已设置为";
        public const string lHB = "位";
        public const string lHC = "请输入0~10的整数";
        public const string lHD = "安全系数须大于0";
        public const string lHF = "已复制到剪贴板";
        public const string lHG = "请先切换到详细结果再复制";
        public const string loading = "设置成功";
    }
}
