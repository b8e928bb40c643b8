/*
 * Option lists for the calculation screens. No member sets an explicit value, so each list counts
 * from zero in the order written and a dropdown index maps straight to a member; reordering
 * members changes every index that is stored or passed.
 */
namespace Algorithm
{
    public enum ConcreteGrade
    {
        /// <summary>
        /// C15 to C80 are 0 to 13, and UserDefine is 14.
        /// </summary>
        C15, C20, C25, C30, C35, C40, C45, C50, C55, C60, C65, C70, C75, C80, UserDefine
    }

    public enum SteelType
    {
        HPB300, HRB335, HRB400, HRB500, PrestressedReinforcedBar, StressSteelWire, SteelStrand, UserDefine
    }

    /// <summary>
    /// 受力类型(最小配筋率)
    /// </summary>
    public enum ActionType
    {
        FullCompression, HalfCompression, SlabBending, DeepBeamLongitudinalBar, Bending
    }

    public enum MemberType
    {
        Slab, Wall, Shell, Foundation
    }

    /// <summary>
    /// 环境类别 一、二a、二b、三a、三b
    /// </summary>
    public enum LayerPosition
    {
        First, Seconda, Secondb, Thirda, Thirdb
    }

    public enum SectionShape
    {
        Rectangle, Circle, UserDefine
    }

    /// <summary>
    /// 抗震等级(最小配箍率)
    /// </summary>
    public enum RebarLayer
    {
        First, Second, Third, Forth, Null
    }

    public enum LengthUnit
    {
        mm, cm, dm, m, inch, ft
    }

    public enum MassUnitType
    {
        kg, t, lb, lt, st
    }
}
