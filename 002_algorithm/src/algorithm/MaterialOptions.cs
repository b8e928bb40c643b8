namespace Algorithm
{
    /// <summary>
    /// 界面的混凝土强度等级选项：即 ConcreteMaterial（下拉序号 0~13 为 C15~C80，14 为自定义）
    /// 各计算界面另用的字段名写在各自的 partial 部分
    /// </summary>
    public partial class SecondaryOptions : ConcreteMaterial
    {
        public SecondaryOptions(int a) : base(a)
        {
        }

        /// <summary>
        /// 自定义 fc 后重算 α1、β1、εcu
        /// </summary>
        public void bpe()
        {
            this.UpdateFromConcreteStrength();
        }
    }

    /// <summary>
    /// 界面的钢筋牌号选项：即 SteelMaterial（下拉序号 0~3 为 HPB300、HRB335、HRB400、HRB500，4 为自定义）
    /// </summary>
    public partial class ExtraOptions : SteelMaterial
    {
        public ExtraOptions(int a) : base(a)
        {
        }
    }
}
