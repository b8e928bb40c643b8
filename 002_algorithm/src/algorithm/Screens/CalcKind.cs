/*
 * Gives the section-shape members the second names _1 to _3, which share the SectionShape values
 * 0, 1 and 2.
 */
namespace Algorithm
{
    /// <summary>
    /// 轴压构件截面形状（界面33、34共用）：矩形、圆形、自定义截面，值即 SectionShape
    /// </summary>
    public enum CalcKind
    {
        TierConversionSketchPlate = SectionShape.Rectangle,
        RollPlate = SectionShape.Circle,
        Round = SectionShape.UserDefine,
        _1 = TierConversionSketchPlate,
        _2 = RollPlate,
        _3 = Round
    }
}
