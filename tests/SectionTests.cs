/*
 * Each test builds one design job from explicit inputs and runs it, mostly through Run, then
 * checks computed properties against hand-worked code values and checks that those numbers also
 * appear in the report text. MathHelpers.SafetyFactor is static and shared by every job. The tests
 * that change it therefore restore 1.0 in a finally block, so that later tests run with γ0 = 1.
 */
using Algorithm;
using Xunit;

// BondedSection, SectionDesign and TorsionDesign through the jobs that use them, then the branches they rest on.
public class SectionTests
{
    /// <summary>
    /// calculation runs first because both output methods read the fields it sets. The brief lines
    /// come first, then a line holding only '#', then the full lines, so a test can split on '#' to
    /// inspect one part alone.
    /// </summary>
    static string Run(BasicClass job)
    {
        job.calculation();
        return string.Join("\n", job.simpleResultOutput()) + "\n#\n" + string.Join("\n", job.resultOutput());
    }

    [Fact]
    public void CircularColumnDesign_SpiralCapacity()
    {
        // §6.2.15: d=500, l0=2 m (l0/d=4, φ=1): Nu = 0.9·(14.3·196350 + 360·1256) = 2933.96 kN
        // §6.2.16: dcor=450, s=50, Ass1=78.5: Ass0 = π·450·78.5/50 = 2219.5 ≥ 0.25As', Acor = 159043
        // Nu = 0.9·(14.3·159043 + 360·1256 + 2·1.0·270·2219.5) = 3532.52 kN in (2933.96, 1.5×2933.96]
        var job = new CircularColumnDesign { Concrete = new ConcreteMaterial(3), Rebar = new SteelMaterial(2), Stirrup = new SteelMaterial(0), CoreDiameter = 450, StirrupLegArea = 78.5 };
        string text = Run(job);
        // BaseCapacity is the §6.2.15 value without the spiral, and DesignResistance is the
        // §6.2.16 value. The hand calc keeps the spiral value above the base and within 1.5 times
        // it, and the report is checked for the spiral figure.
        Assert.Equal(2933.96, job.BaseCapacity, 0.01);
        Assert.Equal(3532.52, job.DesignResistance, 0.01);
        Assert.Contains("3532.52", text);
        // 4.00 matches l0/d = 2000/500 from the hand calc above.
        Assert.Contains("4.00", text);
    }

    [Fact]
    public void EccentricColumnDesign3_OutOfPlaneAxialCheck()
    {
        // N=2000, ei=ea=20: small eccentricity, As = 70 < 0.2%A → As = As' = 300; out of plane l0/b = 6000/300 = 20 → φ=0.75
        // Nu = 0.9·0.75·(14.3·150000 + 360·600) = 1593.68 kN < 2000 → axial compression governs
        var job = new EccentricColumnDesign3 { Concrete = new ConcreteMaterial(3), Steel = new SteelMaterial(2), AxialLoad = 2000, EffectiveLength = 6, ConsiderSlenderness = false, MomentEccentricity = 0 };
        string text = Run(job);
        Assert.Equal(EccentricColumnDesign3.EccentricityCase.AxialCompression, job.Outcome);
        Assert.Equal(300, job.SteelArea, 1e-6);
        Assert.Contains("1593.68", text);
    }

    /// <summary>
    /// Only V and T vary, so every beam test's worked numbers share the same fc=14.3, ft=1.43,
    /// fyv=270, fy=360 and b=300, h=500, h0=470.
    /// </summary>
    static ReinforcedBeamDesign Beam(double shear, double torsion)
    {
        return new ReinforcedBeamDesign { Concrete = new ConcreteMaterial(3), LongitudinalSteel = new SteelMaterial(2), StirrupSteel = new SteelMaterial(0), DesignShear = shear, DesignTorsion = torsion };
    }

    [Fact]
    public void ReinforcedBeamDesign_ShearStirrups()
    {
        // b=300, h=500, h0=470, V=200, T=4 ≤ 0.175ft·Wt = 0.175·1.43·18e6 = 4.50 kN·m → shear only (§6.4.12)
        // §6.3.4: Asv/s = (200e3 − 0.7·1.43·300·470)/(270·470) = 0.46 ≥ 0.24ft/fyv·b = 0.38
        var job = Beam(200, 4);
        string text = Run(job);
        // With T below 0.175ft·Wt, ShearDesign holds the §6.3.4 result, and its mode is the
        // calculated one because 0.46 exceeds the 0.38 minimum.
        Assert.Equal(SectionDesign.ReinforcementMode.CalculatedReinforcement, job.ShearDesign.ResultMode);
        Assert.Equal(0.4638, job.ShearStirrupArea, 1e-4);
        Assert.Contains("0.46", text);
        Assert.Equal(0.2224, job.TorsionStirrupArea, 1e-4);   // T ≤ 0.175ft·Wt: the §9.2.10 minimum 0.148%·300/2
    }

    [Fact]
    public void ReinforcedBeamDesign_TorsionSteel()
    {
        // V=50 ≤ 0.35ft·b·h0 = 70.57 kN → pure torsion (§6.4.12); Wt = 300²(1500−300)/6 = 18e6, T=30 > 0.7ft·Wt = 18.02
        // Ast1/s = (30e6 − 0.35·1.43·18e6)/(1.2·√1.0·270·250·450) = 0.58; Astl = 270·0.5759·1400/360 = 604.68 mm²
        var job = Beam(50, 30);
        string text = Run(job);
        Assert.Equal(0.5759, job.TorsionStirrupArea, 1e-4);
        // FinalSteelArea follows from Ast1/s through ζ: Astl = fyv·(Ast1/s)·ucor/(ζ·fy), with ucor
        // = 2·(250+450) = 1400, giving 270·0.5759·1400/360 ≈ 604.68.
        Assert.Equal(604.68, job.FinalSteelArea, 0.01);
        Assert.Contains("604.68", text);
    }

    [Fact]
    public void ReinforcedBeamDesign_MinimumTorsionStirrups()
    {
        // V=150, T=6: βt = 1.5/(1+0.5·150e3·18e6/(6e6·300·470)) = 0.578, Ast1/s = 0.02 → 2Ast1/(bs) = 0.015% < 0.28ft/fyv = 0.148%
        // §9.2.10: Ast1/s = 0.148%·300/2 = 0.22
        var job = Beam(150, 6);
        Run(job);
        Assert.Equal(0.2224, job.TorsionStirrupArea, 1e-4);
        // A second job calls ExecuteDesign directly instead of calculation, so the §9.2.10 minimum
        // is checked whichever entry point runs the design.
        var design = Beam(150, 6);
        design.ExecuteDesign();
        Assert.Equal(0.2224, design.TorsionStirrupArea, 1e-4);
        // V=10, T=10: V/(bh0) + T/Wt = 0.63 ≤ 0.7ft → detailing (§6.4.2); T/(Vb) = 3.33 > 2 → 2 (§9.2.5):
        // ρtl,min = 0.6·√2·1.43/360 = 0.33705%, Astl = 0.33705%·300·500 = 505.58
        var detailing = Beam(10, 10);
        // The detailing branch gives the same stirrup minimum as the low-torque case, while the
        // longitudinal steel drops to ρtl,min·b·h.
        Run(detailing);
        Assert.Equal(0.2224, detailing.TorsionStirrupArea, 1e-4);
        Assert.Equal(505.58, detailing.FinalSteelArea, 0.01);
    }

    [Theory]   // §6.2.15 φ by l0/b, l0/d, l0/i; Nu = 0.9φ(fc·A + fy'·As')
    [InlineData(SectionShape.Rectangle, 2.4, 1.0)]     // l0/b = 8
    [InlineData(SectionShape.Rectangle, 6.0, 0.75)]    // l0/b = 20
    [InlineData(SectionShape.Circle, 2.8, 1.0)]        // l0/d = 7
    [InlineData(SectionShape.Circle, 6.8, 0.75)]       // l0/d = 17
    [InlineData(SectionShape.UserDefine, 6.9, 0.75)]   // l0/i = 69
    public void BondedSection_StabilityFactor(SectionShape shape, double l0, double phi)
    {
        var s = new BondedSection { Shape = shape, Width = 300, Depth = 500, Diameter = 400, RadiusOfGyration = 100, Area = 150000, EffectiveLength = l0, SteelArea = 1256 };
        s.calculation();
        // The expected Nu is rebuilt with the same φ, so a wrong area fails the test as well as a
        // wrong φ. The circle uses π·400²/4 ≈ 125664 mm², while the rectangle and the user-defined
        // shape both use the given 150000.
        double area = shape == SectionShape.Circle ? System.Math.PI * 400 * 400 / 4 : 150000;
        Assert.Equal(phi, s.StabilityFactor, 1e-9);
        Assert.Equal(0.9 * phi * (14.3 * area + 360 * 1256) / 1000, s.DesignCapacity, 0.01);
    }

    [Theory]   // §4.2.3 fy' ≤ 400 for HRB500, §6.2.15 A−As' when ρ' > 3%, γ0
    [InlineData(3, 1256, 1.0, true, 2382.66)]    // 0.9·(14.3·150000 + 400·1256)
    [InlineData(2, 5000, 1.0, false, 3486.15)]   // 0.9·(14.3·(150000−5000) + 360·5000)
    [InlineData(2, 1256, 1.1, false, 2124.95)]   // 0.9·(14.3·150000 + 360·1256)/1.1
    public void BondedSection_YieldCapAndRatio(int steel, double area, double gamma0, bool capped, double nu)
    {
        // The static value reaches BondedSection during calculation. In the γ0=1.1 row,
        // 0.9·(14.3·150000 + 360·1256) = 2337.44 kN becomes 2337.44/1.1 = 2124.95.
        MathHelpers.SafetyFactor = gamma0;
        try
        {
            var s = new BondedSection { Steel = new SteelMaterial(steel), EffectiveLength = 2.4, SteelArea = area };
            string text = Run(s);
            Assert.Equal(capped, s.IsYieldCapped);
            Assert.Equal(nu, s.DesignCapacity, 0.01);
            // The expected text is built with FormatDecimalPlaces, so the string is formatted the
            // same way as the asserted number rather than hard-coded.
            Assert.Contains("Nu=" + MathHelpers.FormatDecimalPlaces(nu) + "kN", text);
        }
        finally
        {
            MathHelpers.SafetyFactor = 1.0;
        }
    }

    [Theory]   // §6.3.4, §9.2.9 and §11.3.9 (ρsv,min = 24/30/28/26·ft/fyv %); b=300, h0=470, C30, HPB300
    [InlineData(RebarLayer.Null, SectionDesign.ShearLoadType.GeneralFlexuralMember, 120, 0.3813)]   // 0.24·1.43/270·300
    [InlineData(RebarLayer.First, SectionDesign.ShearLoadType.GeneralFlexuralMember, 120, 0.4767)]  // 0.30·1.43/270·300
    [InlineData(RebarLayer.Third, SectionDesign.ShearLoadType.GeneralFlexuralMember, 120, 0.4131)]  // 0.26·1.43/270·300
    [InlineData(RebarLayer.Null, SectionDesign.ShearLoadType.ConcentratedLoadAction, 200, 0.8809)]  // λ=1500/470→3: (200e3−1.75/4·1.43·300·470)/(270·470)
    public void SectionDesign_Stirrups(RebarLayer grade, SectionDesign.ShearLoadType load, double shear, double asv)
    {
        // In the three general-member rows, V=120 lies below the concrete share 0.7·1.43·300·470 =
        // 141.14 kN, so the minimum ratio for each seismic level governs. In the concentrated-load
        // row, αcv = 1.75/(3+1) = 0.4375.
        var s = new SectionDesign { Concrete = new ConcreteMaterial(3), StirrupSteel = new SteelMaterial(0), LoadType = load, ShearSpan = 1500, Width = 300, OverallDepth = 500, InputEffectiveDepth = 470, CoverDistance = 30, DesignShear = shear, SeismicLevel = grade };
        string text = Run(s);
        Assert.Equal(asv, s.ProvidedStirrupArea, 1e-4);
        Assert.Contains("Asv/s=" + MathHelpers.FormatDecimalPlaces(asv) + "mm", text);
    }

    [Theory]   // §6.3.1: V ≤ 0.25βc·fc·b·h0; C30: 504.08 kN; C80: βc=0.8 → 0.25·0.8·35.9·300·470 = 1012.38 kN
    [InlineData(3, 500, SectionDesign.ReinforcementMode.CalculatedReinforcement)]
    [InlineData(3, 510, SectionDesign.ReinforcementMode.SectionOverLimit)]
    [InlineData(13, 1010, SectionDesign.ReinforcementMode.CalculatedReinforcement)]
    [InlineData(13, 1015, SectionDesign.ReinforcementMode.SectionOverLimit)]
    public void SectionDesign_SectionLimit(int concrete, double shear, SectionDesign.ReinforcementMode mode)
    {
        var s = new SectionDesign { Concrete = new ConcreteMaterial(concrete), Width = 300, OverallDepth = 500, InputEffectiveDepth = 470, DesignShear = shear };
        string text = Run(s);
        Assert.Equal(mode, s.ResultMode);
        // The over-limit message must appear exactly when the mode is SectionOverLimit, so this
        // check fails both when the message is missing and when it is extra.
        Assert.Equal(mode == SectionDesign.ReinforcementMode.SectionOverLimit, text.Contains("截面尺寸不满足要求"));
    }

    [Theory]   // §6.4: b=300, h=500, bcor×hcor = 250×450, C30, HPB300/HRB400, ζ=1.0
    [InlineData(30, 0, 0, 0.5759, 604.68)]     // see ReinforcedBeamDesign_TorsionSteel
    [InlineData(15, 0, 0, 0.2224, 505.58)]     // T ≤ 0.7ft·Wt = 18.02: Ast1/s = 0.28ft/fyv·b/2, Astl = 0.6√2·ft/fy·bh
    [InlineData(30, 600, 100, 0.5126, 538.20)] // Wtf' = 100²·300/2 = 1.5e6, Tw = 30·18/19.5 = 27.69: (27.69e6 − 9.009e6)/36.45e6
    public void TorsionDesign_Steel(double torsion, double flangeWidth, double flangeDepth, double ast1, double astl)
    {
        var t = new TorsionDesign { ConcreteData = new ConcreteMaterial(3), Steel = new SteelMaterial(2), Stirrup = new SteelMaterial(0), AppliedTorsion = torsion, FlangeWidth = flangeWidth, FlangeDepth = flangeDepth };
        string text = Run(t);
        Assert.Equal(ast1, t.TorsionStirrupArea, 1e-4);
        Assert.Equal(astl, t.LongitudinalSteelArea, 0.01);
        // Astl is checked in the report with its mm² unit, in the same format as the asserted
        // property.
        Assert.Contains("Astl=" + MathHelpers.FormatDecimalPlaces(astl) + "mm²", text);
    }

    [Fact]
    public void TorsionDesign_SectionLimit()
    {
        // §6.4.1: T/(0.8Wt) ≤ 0.25βc·fc → Tmax = 0.25·14.3·0.8·18e6 = 51.48 kN·m
        var t = new TorsionDesign { ConcreteData = new ConcreteMaterial(3), AppliedTorsion = 52 };
        string text = Run(t);
        // TorsionLimit is in kN·m: 0.25·14.3·0.8·18e6 N·mm = 51.48e6 N·mm. T=52 exceeds this by
        // 0.52 kN·m, which is enough to trip the section check.
        Assert.Equal(51.48, t.TorsionLimit, 0.01);
        Assert.Contains("截面尺寸不满足要求", text);
    }
}
