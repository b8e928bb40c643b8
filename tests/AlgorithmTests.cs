using System.Collections.Generic;
using Algorithm;
using Xunit;

// The calculation jobs of 002_algorithm, built as a screen builds them (materials from the dropdown index:
// concrete 3 = C30, steel 2 = HRB400, 0 = HPB300), and the GB 50010 rules they rest on.
public class AlgorithmTests
{
    static ConcreteMaterial C30 { get { return new ConcreteMaterial(3); } }
    static SteelMaterial HRB400 { get { return new SteelMaterial(2); } }
    static SteelMaterial HPB300 { get { return new SteelMaterial(0); } }

    static string Run(BasicClass job)
    {
        job.calculation();
        return string.Join("\n", job.simpleResultOutput()) + "\n#\n" + string.Join("\n", job.resultOutput());
    }

    [Fact]
    public void ConcreteProperties_ElasticModulusOfC30()
    {
        // §4.1.5: Ec = 10^5/(2.2+34.7/fcu,k) = 10^5/(2.2+34.7/30) = 29791.46 N/mm² (was ×10)
        var job = new ConcreteProperties { ConcreteGrade = 30 };
        string text = Run(job);
        Assert.Equal(29791.46, job.ElasticModulus, 0.01);
        Assert.Contains("29791.46", text);
    }

    [Fact]
    public void SinglyReinforcedBeam_MomentCapacity()
    {
        // b=250, h=500, as=35, As=1256, C30, HRB400: h0=465, ρ=1.08% in [0.2%, ρb=2.06%]
        // x = 360·1256/(14.3·250) = 126.48; Mu = 360·1256·(465−126.48/2) = 181.66 kN·m
        var job = new SinglyReinforcedBeam { Concrete = C30, Steel = HRB400, b = 250, OverallDepth = 500, SteelArea = 1256 };
        string text = Run(job);
        Assert.Equal(181.66, job.DesignMoment, 0.01);
        Assert.Contains("181.66", text);
        // over-reinforced C80 (§6.2.8, β1=0.74, α1=0.94, εcu=0.003, ξb=0.4625), As=6000: x = 0.74·465/(1+0.94·35.9·250·465·(0.74−0.4625)/(360·6000))
        // = 228.79 mm, σs = 360·(228.79/465−0.74)/(0.4625−0.74) = 321.70, Mu = σs·As·(h0−x/2) = 676.74 kN·m
        var over = new SinglyReinforcedBeam { Concrete = new ConcreteMaterial(13), Steel = HRB400, b = 250, OverallDepth = 500, SteelArea = 6000 };
        Run(over);
        Assert.Equal(SinglyReinforcedBeam.ReinforcementState.OverReinforcedBeam, over.ReinforcementKind);
        Assert.Equal(676.74, over.DesignMoment, 0.01);
    }

    [Fact]
    public void DoublyReinforcedBeam_RequiredSteel()
    {
        // M=350, b=250, h=500, as=as'=35: x = ξb·h0 = 0.5176·465 = 240.71, As1 = 14.3·250·240.71/360 = 2390.34,
        // M1 = 14.3·250·240.71·(465−120.35) = 296.58 kN·m; As' = (350−296.58)e6/(360·430) = 345.11; As = 2735.45
        var job = new DoublyReinforcedBeam { Concrete = C30, Steel1 = HRB400, Steel2 = HRB400, b = 250, OverallDepth = 500, DesignMoment = 350 };
        string text = Run(job);
        Assert.Equal(2735.45, job.TensionSteelArea, 0.01);
        Assert.Equal(345.11, job.CompressionSteelArea, 0.01);
        Assert.Contains("2735.45", text);
    }

    [Fact]
    public void ReinforcedBeamSection_MomentCapacity()
    {
        // b=300, h=600, as=as'=35, As=2945, As'=628: x = 360·(2945−628)/(14.3·300) = 194.43 in [2as', ξb·h0=292.5]
        // Mu = 360·2317·(565−97.22) + 360·628·530 = 510.01 kN·m
        var job = new ReinforcedBeamSection { Concrete = C30, MainSteel = HRB400, SecondarySteel = HRB400, TotalSteelArea = 2945, CompressionSteelArea = 628 };
        string text = Run(job);
        Assert.Equal(510.01, job.MomentCapacity, 0.01);
        Assert.Contains("510.01", text);
        // over-reinforced C80, As=8000, As'=0 (§6.2.8 with β1=0.74, ξb=0.4625): x = 0.74·565/(1+0.94·35.9·300·565·0.2775/(360·8000))
        // = 269.54 mm, σs = 360·(269.54/565−0.74)/(0.4625−0.74) = 341.10, Mu = σs·8000·(565−x/2) = 1174.01 kN·m
        var over = new ReinforcedBeamSection { Concrete = new ConcreteMaterial(13), MainSteel = HRB400, SecondarySteel = HRB400, TotalSteelArea = 8000, CompressionSteelArea = 0 };
        Run(over);
        Assert.Equal(ReinforcedBeamSection.FailureMode2.OverReinforcedBeam, over.FailureMode);
        Assert.Equal(1174.01, over.MomentCapacity, 0.01);
    }

    [Fact]
    public void ConcreteBeam_DeepBeamMoment()
    {
        // G.0.2: b=200, h=4000, l0=6 m, As=6700: l0/h=1.5 ≤ 2 → as=0.1h=400, h0=3600; αd = 0.8+0.04·1.5 = 0.86
        // x = 360·6700/(14.3·200) = 843.36; z = 0.86·(3600−421.68) = 2733.36; M = 360·6700·z = 6592.86 kN·m
        var job = new ConcreteBeam { material = C30, steel = HRB400 };
        string text = Run(job);
        Assert.Equal(6592.86, job.resistingMoment, 0.01);
        Assert.Contains("跨中正截面受弯承载力为 6592.86", text);
    }

    [Fact]
    public void ConcreteShearCalc_ShearCapacityUnderTension()
    {
        // §6.3.14: b=300, h0=470, λ=M/(Vh0)=5.3→3, N=100 kN tension, Asv=314, s=200, HPB300
        // Vu = 1.75/4·1.43·300·470 + 270·314·470/200 − 0.2·100e3 = 88.21 + 199.23 − 20 = 267.45 kN
        var job = new ConcreteShearCalc { Material = C30, Steel = HPB300 };
        string text = Run(job);
        Assert.Equal(267.45, job.ShearCapacity, 0.01);
        Assert.Contains("267.45", text);
    }

    [Fact]
    public void InclinedBarShearCalc_StirrupsAndBentBars()
    {
        // §6.3.4/6.3.5: 0.7·1.43·300·470 + 270·314·470/200 + 0.8·360·308·sin45° = 141.14+199.23+62.72 = 403.10 kN
        // ≤ 0.25βc·fc·b·h0 = 504.08 kN
        var job = new InclinedBarShearCalc { Material = C30, Rebar = HRB400, Stirrup = HPB300 };
        string text = Run(job);
        Assert.Equal(403.10, job.ShearCapacity, 0.01);
        Assert.Contains("403.10", text);
        job.calculation();   // recomputed on the same object: αs stays 45°
        Assert.Equal(403.10, job.ShearCapacity, 0.01);
    }

    [Fact]
    public void CrackWidthCalculator_ShearCapacityUnderCompression()
    {
        // §6.3.12: Vu = 1.75/(3+1)·1.43·300·470 + 270·314·470/200 + 0.07·100e3 = 294.45 kN
        var job = new CrackWidthCalculator { Material = C30, Steel = HPB300 };
        string text = Run(job);
        Assert.Equal(294.45, job.ShearCapacity, 0.01);
        Assert.Contains("294.45", text);
    }

    [Fact]
    public void SteelStressCalculator_StirrupsUnderCompression()
    {
        // §6.3.12, uniform load λ=1.5: Asv/s = (300e3 − 0.7·1.43·300·470 − 0.07·100e3)/(270·470) = 1.20 mm
        var job = new SteelStressCalculator { Material = C30, Steel = HPB300, AppliedForce = 300, LoadKind = SteelStressCalculator.SteelLoadKind.UniformLoad };
        string text = Run(job);
        Assert.Equal(1.1967, job.StirrupAreaPerSpacing, 0.001);
        Assert.Contains("1.20", text);
    }

    [Fact]
    public void ColumnSection_BiaxialShearStirrups()
    {
        // §6.3.17-19: Vx=300, Vy=200, N=100 kN, λ=1.5, h0x=470, h0y=270: tanθ=2/3
        // Asvx/s = (300e3·√(1+4/9) − 0.7·1.43·300·470 − 7000)/(270·470) = 1.67
        // Asvy/s = (200e3·√(1+9/4) − 0.7·1.43·500·270 − 7000)/(270·270) = 3.00
        var job = new ColumnSection { Material = C30, Steel = HPB300, DesignLoadX = 300, DesignLoadY = 200, LoadType = ColumnSection.LoadType2.UniformLoad };
        string text = Run(job);
        Assert.Equal(ColumnSection.DesignResult.HaveSolution, job.ResultState);
        Assert.Contains("1.67", text);
        Assert.Contains("3.00", text);
    }

    [Fact]
    public void ColumnLoadCheck_SmallEccentricTension()
    {
        // §6.2.23: h=400, as=as'=35, e0=140: e = 200−140−35 = 25, e' = 200+140−35 = 305
        // Nu = min(360·3300, 360·2000·330/25, 360·1300·330/305) = 506.36 kN
        var job = new ColumnLoadCheck { Material = C30, SteelX = HRB400, SteelY = HRB400 };
        string text = Run(job);
        Assert.Equal(506.36, job.CapacityResult, 0.01);
        Assert.Contains("506.36", text);
    }

    [Fact]
    public void EccentricColumnDesign2_AsymmetricSteel()
    {
        // b=300, h=500, as=as'=40, N=400, M1=100, M2=280: Cm·ηns<1 → M=M2, e = 700+20+250−40 = 930
        // x=ξb·h0 gives As' = 157 < 0.2%A = 300 → As'=300: 2145x² − 1973400x + 326.64e6 = 0 → x = 216.44
        // As = (14.3·300·216.44 + 360·300 − 400e3)/360 = 1768.16
        var job = new EccentricColumnDesign2 { ConcreteMaterial = C30, PrimarySteel = HRB400, SecondarySteel = HRB400 };
        string text = Run(job);
        Assert.Equal(1768.16, job.Area1, 0.01);
        Assert.Equal(300, job.Area2, 0.01);
        Assert.Contains("1768.16", text);
    }

    [Fact]
    public void EccentricColumnDesign2_SmallCompressionZone()
    {
        // N=100, e0=800, no slenderness: As' = 0.2%A = 300 → 2145x² − 1973400x + 57.64e6 = 0 → x = 30.2 < 2as' = 80 →
        // §6.2.17/6.2.14: e' = ei − h/2 + as' = 820 − 250 + 40 = 610, As = 100e3·610/(360·420) = 403.44 mm²
        var job = new EccentricColumnDesign2 { ConcreteMaterial = C30, PrimarySteel = HRB400, SecondarySteel = HRB400, ConsiderSlenderness = false, MomentEccentricity = 800, AxialForce = 100 };
        Run(job);
        Assert.Equal(403.44, job.Area1, 0.01);
        Assert.Equal(610, job.ReducedArm, 1e-9);
    }

    [Fact]
    public void EccentricColumnDesign2_GivenCompressionSteelTooSmall()
    {
        // Mode2, As' = 300 given, N=1300, e0=130: ei = 150 > 0.3h0, but 2145x² − 1973400x + 422.64e6 = 0 gives
        // x = 339.3 > ξb·h0 = 238.1 → small eccentricity: x = 268.68, As' = (1300e3·360 − 14.3·300·x(460 − x/2))/(360·420) = 612.64
        var job = new EccentricColumnDesign2 { ConcreteMaterial = C30, PrimarySteel = HRB400, SecondarySteel = HRB400, DesignMode = EccentricColumnDesign2.CalculationMode.Mode2,
            RequiredCompressionSteelArea = 300, ConsiderSlenderness = false, MomentEccentricity = 130, AxialForce = 1300 };
        Run(job);
        Assert.Equal(EccentricColumnDesign2.EccentricityCase.SmallEccentricity, job.EccentricityState);
        Assert.Equal(612.64, job.Area2, 0.01);
    }

    [Fact]
    public void EccentricColumns_NoEndMoment()
    {
        // M1 = M2 = 0 (§6.2.4): Cm·ηns·M2 = 0, so only ea = 20 is left: minimum steel, and no NaN in the reports
        var asymmetric = new EccentricColumnDesign2 { ConcreteMaterial = C30, PrimarySteel = HRB400, SecondarySteel = HRB400, LargerEndMoment = 0, SmallerEndMoment = 0 };
        Assert.DoesNotContain("NaN", Run(asymmetric));
        Assert.Equal(300, asymmetric.Area1, 0.01);
        var symmetric = new EccentricColumnDesign3 { Concrete = C30, Steel = HRB400, LargerEndMoment = 0, SmallerEndMoment = 0 };
        Assert.DoesNotContain("NaN", Run(symmetric));
        Assert.Equal(300, symmetric.SteelArea, 0.01);
    }

    [Fact]
    public void EccentricColumnDesign3_SymmetricSteel()
    {
        // N=400, M2=400, M1=100, l0=1 m: M=M2, e = 1000+20+250−40 = 1230, x = 400e3/(14.3·300) = 93.24 ≥ 2as'
        // As = As' = (400e3·1230 − 400e3·(460−46.62))/(360·420) = 2160.37 mm²
        var job = new EccentricColumnDesign3 { Concrete = C30, Steel = HRB400 };
        string text = Run(job);
        Assert.Equal(EccentricColumnDesign3.EccentricityCase.LargeEccentricity, job.Outcome);
        Assert.Equal(2160.37, job.SteelArea, 0.01);
        Assert.Contains("2160.37", text);
    }

    [Fact]
    public void EccentricColumnDesign3_SmallCompressionZone()
    {
        // x = 150e3/(14.3·300) = 34.97 < 2as' = 80 → §6.2.17/6.2.14: As = N·e'/(fy(h0−as')),
        // e' = ei − h/2 + as' = 820 − 250 + 40 = 610 → As = 150e3·610/(360·420) = 605.16 mm²
        var job = new EccentricColumnDesign3 { Concrete = C30, Steel = HRB400, AxialLoad = 150, ConsiderSlenderness = false, MomentEccentricity = 800 };
        Run(job);
        Assert.Equal(605.16, job.SteelArea, 0.01);
        var design = new EccentricColumnDesign3 { Concrete = C30, Steel = HRB400, AxialLoad = 150, ConsiderSlenderness = false, MomentEccentricity = 800 };
        design.ComputeSectionDesign();
        Assert.Equal(605.16, design.SteelArea, 0.01);
    }

    [Fact]
    public void RectangularColumnDesign_EachAxis()
    {
        // X axis as EccentricColumnDesign3 (2160.37 mm²), times the code's own factor 1.51 = 3262.16 mm²
        var job = new RectangularColumnDesign { Concrete = C30, Steel = HRB400 };
        string text = Run(job);
        Assert.Equal(2160.37 * 1.51, job.ReinforcementAreaX, 0.01);
        Assert.Contains("3262.16", text);
    }

    [Fact]
    public void BiaxialSectionDesign_ReciprocalFormula()
    {
        // §6.2.21: Nu0 = 14.3·150000 + 360·2512 = 3049.32 kN; 1/Nu = 1/Nux + 1/Nuy − 1/Nu0
        var job = new BiaxialSectionDesign { Concrete = C30, Steel = HRB400 };
        string text = Run(job);
        Assert.Equal(3049.32, job.NominalCapacity, 0.01);
        Assert.Equal(1 / (1 / job.CapacityX + 1 / job.CapacityY - 1 / job.NominalCapacity), job.CombinedCapacity, 1e-6);
        Assert.Contains(MathHelpers.FormatDecimalPlaces(job.CapacityX), text);
    }

    [Fact]
    public void SectionCalculator_ReboundUpward()
    {
        // JGJ/T 23 Appendix C: Rm=20 struck upward at 90° → Rmα = −6.0, on a side face → 14.0
        var job = new SectionCalculator { Direction = SectionCalculator.DirectionKind.UpDirection };
        string text = Run(job);
        Assert.Equal(14.0, job.Total, 1e-9);
        Assert.Contains("14.00", text);
        // the same calculator struck horizontally next: no correction is left over from the upward run
        job.Direction = SectionCalculator.DirectionKind.HorizontalDirecrtion;
        Run(job);
        Assert.Equal(20.0, job.Total, 1e-9);
    }

    [Theory]   // Tables 4.1.4 and 4.1.5, §6.2.6 (α1, β1 from fcu,k), by dropdown index
    [InlineData(0, 15, 7.2, 0.91, 22000, 1.0, 0.8)]
    [InlineData(3, 30, 14.3, 1.43, 30000, 1.0, 0.8)]
    [InlineData(7, 50, 23.1, 1.89, 34500, 1.0, 0.8)]
    [InlineData(13, 80, 35.9, 2.22, 38000, 0.94, 0.74)]
    public void ConcreteMaterial_ByGrade(int index, double fcu, double fc, double ft, double ec, double alpha1, double beta1)
    {
        var c = new ConcreteMaterial(index);
        Assert.Equal(fcu, c.CubeStrength, 1e-9);
        Assert.Equal(fc, c.fc, 1e-5);
        Assert.Equal(ft, c.TensileStrength, 1e-5);
        Assert.Equal(ec, c.Ec, 1e-6);
        Assert.Equal(alpha1, c.Alpha1Factor, 1e-9);
        Assert.Equal(beta1, c.Beta1Factor, 1e-9);
        Assert.Equal(new ConcreteMaterial((ConcreteGrade)index).CubeStrength, c.CubeStrength);
    }

    [Theory]   // §6.2.7: ξb = β1/(1 + fy/(Es·εcu))
    [InlineData(3, 0, 0.5757)]    // HPB300: 0.8/(1+270/(210000·0.0033))
    [InlineData(3, 2, 0.5176)]    // HRB400: 0.8/(1+360/660)
    [InlineData(3, 3, 0.4822)]    // HRB500: 0.8/(1+435/660)
    [InlineData(13, 2, 0.4625)]   // C80: 0.74/(1+360/(200000·0.0030))
    public void BalancedDepthRatio(int concrete, int steel, double xib)
    {
        var job = new SinglyReinforcedBeam { Concrete = new ConcreteMaterial(concrete), Steel = new SteelMaterial(steel) };
        job.parameterCalculate();
        Assert.Equal(xib, job.NeutralAxisRatio, 1e-4);
    }

    [Theory]   // Table 8.5.1, in %
    [InlineData(ActionType.Bending, 360, 1.43, 0.2)]
    [InlineData(ActionType.Bending, 270, 1.43, 0.2383)]       // 45ft/fy
    [InlineData(ActionType.HalfCompression, 360, 1.43, 0.2)]
    [InlineData(ActionType.SlabBending, 360, 1.43, 0.1788)]   // 45ft/fy > 0.15
    [InlineData(ActionType.DeepBeamLongitudinalBar, 270, 1.43, 0.25)]
    public void MinimumReinforcementRatio(ActionType action, double fy, double ft, double rho)
    {
        Assert.Equal(rho, ConcreteDesignFormulas.GetMinimumReinforcementRatioAlt(action, fy, ft), 1e-4);
    }

    [Theory]
    [InlineData(1, LengthUnit.m, 1000)]
    [InlineData(2, LengthUnit.cm, 20)]
    [InlineData(1, LengthUnit.inch, 25.4)]
    [InlineData(1, LengthUnit.ft, 304.8)]
    public void UnitConverter_ToMillimetres(double value, LengthUnit unit, double mm)
    {
        Assert.Equal(mm, SectionUnitConverter.ConvertToSizeUnit(value, unit), 1e-4);
    }

    [Fact]
    public void UnitConverter_PowersAndMass()
    {
        Assert.Equal(10000, SectionUnitConverter.ConvertSquaredToAreaUnit(1, LengthUnit.m), 1e-6);      // 1 m² = 10000 cm²
        Assert.Equal(1e8, SectionUnitConverter.ConvertFourthPower(1, LengthUnit.m), 1e-3);             // 1 m⁴ = 1e8 cm⁴
        Assert.Equal(1000, SectionUnitConverter.ConvertMassUnit(1, MassUnitType.t), 1e-9);
        SectionUnitConverter.SectionSizeUnit = LengthUnit.inch;
        try
        {
            Assert.Equal(1, SectionUnitConverter.ConvertToSizeUnit(25.4), 1e-6);
            Assert.Equal("in", SectionUnitConverter.SectionSizeUnitStr);
        }
        finally
        {
            SectionUnitConverter.SectionSizeUnit = LengthUnit.mm;
        }
    }
}
