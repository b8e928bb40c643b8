/*
 * Designs stirrups for a rectangular frame column under shear in two directions with a seismic
 * combination. When SeismicGrade is CalcMode.Null, it hands everything to ColumnSection.
 * calculation() writes the screen fields back to the base, using the larger end moment about each
 * axis, and applies any custom material strengths. On the seismic path it then works out the
 * shear-span ratios and checks the section limits. If the limits hold, it sizes Asv/s in each
 * direction, raises it to the minimum ratio, and checks the elliptical interaction. At the end it
 * divides forces by 1000 and converts the angle to degrees, and resultOutput prints those
 * converted values.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// 界面 74：考虑地震组合的矩形截面框架柱双向受剪箍筋设计 (GB 50010 11.4.6, 11.4.7)；不抗震时即 ColumnSection
    /// </summary>
    public class CalculationInput21 : ColumnSection
    {
        /// <summary>
        /// γRE multiplies the design shear in the required-area formulas and divides every
        /// capacity, including Vmax.
        /// </summary>
        public const double SeismicFactor = 0.85;    ////γRE

        public double N;    ////N(kN)
        public double Closing;    ////(不参与计算)
        /// <summary>
        /// CalcMode.Null selects the non-seismic base path. resultOutput indexes a four-character
        /// string with (int)SeismicGrade, so the other values must fall in 0 to 3.
        /// </summary>
        public CalcMode SeismicGrade = CalcMode.Null;    ////抗震等级
        public double b;    ////b
        public double h;    ////h
        public double MinStirrupRatio;    ////ρsv,min(%)
        public double Asset;    ////(不参与计算)
        public double Liability;    ////(不参与计算)
        /// <summary>
        /// Cast by underlying value to LoadType2 in calculation(), so the two enums must keep the
        /// same member order.
        /// </summary>
        public ea.OptionGroup ShearSpanCase = ea.OptionGroup.FrameColumn;
        public double Hn;    ////Hn(m)
        public double a;    ////集中荷载作用点至支座的距离a
        public double Vx;    ////Vx(kN)
        public double MxTop;    ////柱上端Mx(kN·m)
        public double MxBottom;    ////柱下端Mx(kN·m)
        public double lambdaX;    ////λx
        public double CoverDistanceX;    ////asx
        public double Vy;    ////Vy(kN)
        public double MyTop;    ////柱上端My(kN·m)
        public double MyBottom;    ////柱下端My(kN·m)
        public double lambdaY;    ////λy
        public double CoverDistanceY;    ////asy
        public SecondaryOptions ConcreteOptions = new SecondaryOptions(3);    ////混凝土
        public ExtraOptions StirrupOptions = new ExtraOptions(0);    ////箍筋
        public ExtraOptions RebarOptions = new ExtraOptions(2);    ////纵筋(不参与受剪计算)

        /// <summary>
        /// Seeds the screen fields from the base defaults. Top and bottom moments both start from
        /// the single base moment.
        /// </summary>
        public CalculationInput21()
        {
            N = AxialForce;
            b = SectionWidth;
            h = SectionHeight;
            MinStirrupRatio = LimitRatio;
            Hn = LayerSpacing;
            a = ShearSpan;
            Vx = DesignLoadX;
            MxTop = MomentX;
            MxBottom = MomentX;
            lambdaX = ShapeFactorX;
            CoverDistanceX = CoverX;
            Vy = DesignLoadY;
            MyTop = MomentY;
            MyBottom = MomentY;
            lambdaY = ShapeFactorY;
            CoverDistanceY = CoverY;
        }

        public double fc => Material.fc;

        public double ft => Material.ft;

        public double Ec => Material.Ec;

        public double fyv => Steel.fy;

        public double fy => RebarOptions.fy;

        public bool IsSeismic => SeismicGrade != CalcMode.Null;

        public override void calculation()
        {
            // Every run re-copies the screen fields. A second run therefore starts from kN inputs
            // again rather than from the values the previous run divided by 1000.
            AxialForce = N;
            SectionWidth = b;
            SectionHeight = h;
            LimitRatio = MinStirrupRatio;
            LoadType = (LoadType2)ShearSpanCase;
            LayerSpacing = Hn;
            ShearSpan = a;
            DesignLoadX = Vx;
            // Uses the larger absolute end moment. For example, a top of 80 and a bottom of −120
            // give 120.
            MomentX = Math.Max(Math.Abs(MxTop), Math.Abs(MxBottom));
            ShapeFactorX = lambdaX;
            CoverX = CoverDistanceX;
            DesignLoadY = Vy;
            MomentY = Math.Max(Math.Abs(MyTop), Math.Abs(MyBottom));
            ShapeFactorY = lambdaY;
            CoverY = CoverDistanceY;
            // The screen-74 custom fc, ft and Ec are used only for a user-defined grade. Other
            // grades keep their own values.
            if (ConcreteOptions.type == ConcreteGrade.UserDefine)
            {
                ConcreteOptions.fc = ConcreteOptions.CustomFc74;
                ConcreteOptions.ft = ConcreteOptions.CustomFt74;
                ConcreteOptions.Ec = ConcreteOptions.CustomEc74;
                ConcreteOptions.bpe();
            }
            // Only a positive custom fy overrides the grade value, and it overwrites fy on the
            // option object itself.
            if (StirrupOptions.CustomFy > 0)
                StirrupOptions.fy = StirrupOptions.CustomFy;
            if (RebarOptions.CustomFy > 0)
                RebarOptions.fy = RebarOptions.CustomFy;
            // Only the concrete and stirrup options reach the base. The longitudinal RebarOptions
            // only backs the fy property and is not used in the shear design.
            Material = ConcreteOptions;
            Steel = StirrupOptions;
            // The non-seismic path returns at once, so none of the kN and degree conversions below
            // are applied to it.
            if (!IsSeismic)
            {
                base.calculation();
                return;
            }
            // parameterCalculate() runs before EffectiveDepthX, EffectiveDepthY, Angle,
            // CubeStrength and GrossArea are read below.
            parameterCalculate();
            // M/V is the larger end moment over the design shear and feeds only the frame-column
            // case of SpanRatio.
            ShapeFactorX = SpanRatio(EffectiveDepthX, MomentX / DesignLoadX, ShapeFactorX);
            ShapeFactorY = SpanRatio(EffectiveDepthY, MomentY / DesignLoadY, ShapeFactorY);
            ConcreteStrengthFactor = ConcreteDesignFormulas.GetConcreteStrengthFactor(CubeStrength);
            // Vmax uses b with cosθ in x and h with sinθ in y. For example, with λ > 2 the
            // coefficient is 0.20, so Vmax = 0.20βcfcbh0cosθ/γRE.
            CapacityX = LimitFactor(ShapeFactorX) * ConcreteStrengthFactor * ConcreteStrength * SectionWidth * EffectiveDepthX * Math.Cos(Angle) / SeismicFactor;
            CapacityY = LimitFactor(ShapeFactorY) * ConcreteStrengthFactor * ConcreteStrength * SectionHeight * EffectiveDepthY * Math.Sin(Angle) / SeismicFactor;
            // If either shear exceeds its limit, the result is OverMax and the stirrup design
            // below is skipped entirely.
            if (DesignLoadX > CapacityX || DesignLoadY > CapacityY)
            {
                ResultState = DesignResult.OverMax;
            }
            else
            {
                // Caps N at 0.3fcA before it enters the 0.056N term. This also changes the N that
                // resultOutput later reports.
                AxialForce = Math.Min(AxialForce, 0.3 * ConcreteStrength * GrossArea);
                // tanθ = Vy/Vx. It turns each component into the resultant through √(1+tan²θ) for
                // x and √(1+cot²θ) for y.
                double tan = DesignLoadY / DesignLoadX;
                // For example, λ = 3 gives 1.05/4 = 0.2625, and λ = 1 gives 0.525.
                ConfinementFactorX = 1.05 / (ShapeFactorX + 1.0);
                ConfinementFactorY = 1.05 / (ShapeFactorY + 1.0);
                // The required Asv/s is negative when the concrete term and 0.056N already exceed
                // the demand. In that case the minimum-ratio line below sets the value used.
                RequiredAreaX = (SeismicFactor * DesignLoadX * Math.Sqrt(1.0 + tan * tan) - ConfinementFactorX * TensileStrength * SectionWidth * EffectiveDepthX - 0.056 * AxialForce) / SteelYieldStrength / EffectiveDepthX;
                RequiredAreaY = (SeismicFactor * DesignLoadY * Math.Sqrt(1.0 + 1.0 / (tan * tan)) - ConfinementFactorY * TensileStrength * SectionHeight * EffectiveDepthY - 0.056 * AxialForce) / SteelYieldStrength / EffectiveDepthY;
                // LimitRatio is a percentage times the section width. For example, 0.4% with b =
                // 400 gives Asv/s = 1.6 mm²/mm.
                ProvidedAreaX = Math.Max(RequiredAreaX, LimitRatio / 100.0 * SectionWidth);
                ProvidedAreaY = Math.Max(RequiredAreaY, LimitRatio / 100.0 * SectionHeight);
                // The capacities use the provided areas, not the required ones.
                ShearCapacityX = (ConfinementFactorX * TensileStrength * SectionWidth * EffectiveDepthX + SteelYieldStrength * ProvidedAreaX * EffectiveDepthX + 0.056 * AxialForce) / SeismicFactor;
                ShearCapacityY = (ConfinementFactorY * TensileStrength * SectionHeight * EffectiveDepthY + SteelYieldStrength * ProvidedAreaY * EffectiveDepthY + 0.056 * AxialForce) / SeismicFactor;
                // Elliptical interaction. Each direction's allowed share is cut by the other
                // direction's load share through tanθ.
                LimitX = ShearCapacityX / Math.Sqrt(1.0 + Math.Pow(ShearCapacityX * tan / ShearCapacityY, 2));
                LimitY = ShearCapacityY / Math.Sqrt(1.0 + Math.Pow(ShearCapacityY / tan / ShearCapacityX, 2));
                // A load above its limit by no more than MathHelpers.Tolerance still counts as
                // satisfied.
                ResultState = DesignLoadX - LimitX > MathHelpers.Tolerance || DesignLoadY - LimitY > MathHelpers.Tolerance ? DesignResult.OverMin : DesignResult.HaveSolution;
            }
            // Converts to kN for output. AxialForce is not converted here, so resultOutput divides
            // it itself.
            CapacityX /= 1000.0;
            CapacityY /= 1000.0;
            ShearCapacityX /= 1000.0;
            ShearCapacityY /= 1000.0;
            LimitX /= 1000.0;
            LimitY /= 1000.0;
            DesignLoadX /= 1000.0;
            DesignLoadY /= 1000.0;
            Angle = MathHelpers.RadiansToDegrees(Angle);
        }

        /// <summary>
        /// 剪跨比λ：与 ColumnSection 相同的取法
        /// </summary>
        double SpanRatio(double depth, double momentByShear, double given)
        {
            // For example, in the frame-column case M/V = 1500 with h0 = 460 gives 3.26, which is
            // clamped to 3. A ratio below 1 is raised to 1.
            switch (LoadType)
            {
                case LoadType2.FrameColumn:
                    return MathHelpers.Clamp(momentByShear / depth, 1.0, 3.0);
                case LoadType2.FrameColumnInLayer:
                    return MathHelpers.Clamp(LayerSpacing / (2.0 * depth), 1.0, 3.0);
                // Uniform load always uses 1.5, whatever the depth or the entered λ.
                case LoadType2.UniformLoad:
                    return 1.5;
                case LoadType2.ConcentratedLoad:
                    return MathHelpers.Clamp(ShearSpan / depth, 1.5, 3.0);
            }
            // Any LoadType not listed, such as a user-defined one, keeps the λ the user entered.
            return given;
        }

        /// <summary>
        /// 剪跨比大于 2 时取 0.20，否则取 0.15 (11.4.6)
        /// </summary>
        static double LimitFactor(double ratio)
        {
            return ratio > 2.0 ? 0.2 : 0.15;
        }

        public override List<string> resultOutput()
        {
            // The non-seismic results are formatted entirely by the base.
            if (!IsSeismic)
                return base.resultOutput();
            List<string> list = new List<string>();
            if (YieldCapped)
                list.Add("取fyv=360N/mm²");
            list.Add("一二三四"[(int)SeismicGrade] + "级抗震，γRE=" + SeismicFactor);
            list.Add("h0=h-asx=" + MathHelpers.RoundTo(EffectiveDepthX, 1) + "mm，b0=b-asy=" + MathHelpers.RoundTo(EffectiveDepthY, 1) + "mm");
            list.Add("θ=arctan(Vy/Vx)=" + MathHelpers.FormatDecimalPlaces(Angle, false) + "°，βc=" + MathHelpers.RoundTo(ConcreteStrengthFactor, 3));
            list.Add("λx=" + MathHelpers.RoundTo(ShapeFactorX, 3) + "，λy=" + MathHelpers.RoundTo(ShapeFactorY, 3));
            list.Add("Vx,max=" + LimitFactor(ShapeFactorX).ToString("0.00") + "βcfcbh0cosθ/γRE=" + MathHelpers.FormatDecimalPlaces(CapacityX, false) + "kN");
            list.Add("Vy,max=" + LimitFactor(ShapeFactorY).ToString("0.00") + "βcfchb0sinθ/γRE=" + MathHelpers.FormatDecimalPlaces(CapacityY, false) + "kN");
            // Returns after the section check because the stirrup quantities were not computed in
            // this case.
            if (ResultState == DesignResult.OverMax)
            {
                list.Add("∵Vx＞Vx,max或Vy＞Vy,max，截面尺寸不满足要求，请加大截面");
                return list;
            }
            // AxialForce is still unconverted here, so it is divided by 1000 for display. It
            // already reflects the 0.3fcA cap.
            list.Add("N=" + MathHelpers.FormatDecimalPlaces(AxialForce / 1000.0, false) + "kN（不大于0.3fcA）");
            list.Add("Asvx/s=(γREVx√(1+tan²θ)-1.05/(λx+1)ftbh0-0.056N)/(fyvh0)=" + MathHelpers.FormatDecimalPlaces(RequiredAreaX, false) + "mm");
            list.Add("Asvy/s=(γREVy√(1+cot²θ)-1.05/(λy+1)fthb0-0.056N)/(fyvb0)=" + MathHelpers.FormatDecimalPlaces(RequiredAreaY, false) + "mm");
            list.Add("ρsv,min=" + MathHelpers.FormatDecimalPlaces(LimitRatio, false) + "%，取Asvx/s=" + MathHelpers.FormatDecimalPlaces(ProvidedAreaX, false) + "mm，Asvy/s=" + MathHelpers.FormatDecimalPlaces(ProvidedAreaY, false) + "mm");
            list.Add("Vux=(1.05/(λx+1)ftbh0+fyvAsvx/sh0+0.056N)/γRE=" + MathHelpers.FormatDecimalPlaces(ShearCapacityX, false) + "kN");
            list.Add("Vuy=(1.05/(λy+1)fthb0+fyvAsvy/sb0+0.056N)/γRE=" + MathHelpers.FormatDecimalPlaces(ShearCapacityY, false) + "kN");
            // Uses the same tolerance test as ResultState, so the printed ≥/＜ matches the result
            // state.
            list.Add("Vux/√(1+(Vux·tanθ/Vuy)²)=" + MathHelpers.FormatDecimalPlaces(LimitX, false) + (DesignLoadX - LimitX > MathHelpers.Tolerance ? "kN＜Vx" : "kN≥Vx"));
            list.Add("Vuy/√(1+(Vuy/(Vux·tanθ))²)=" + MathHelpers.FormatDecimalPlaces(LimitY, false) + (DesignLoadY - LimitY > MathHelpers.Tolerance ? "kN＜Vy" : "kN≥Vy"));
            return list;
        }
    }

    /// <summary>
    /// 界面 74 的自定义混凝土 fc、ft、Ec
    /// </summary>
    public partial class SecondaryOptions
    {
        /// <summary>
        /// Read only when the concrete grade is UserDefine.
        /// </summary>
        public double CustomFc74;
        public double CustomFt74;
        public double CustomEc74;
    }
}
