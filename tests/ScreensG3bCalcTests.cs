/*
 * Drives three shear jobs, InputValues2, InputValues3 and SteelStressCalculator, through a shared
 * Run helper that calls calculation and then joins the short and full reports. Each test sets only
 * the inputs it varies and leaves the rest at the job's defaults. It then checks a numeric result
 * against a hand-worked value, and checks that the same value, formatted, appears in the report
 * with its verdict text.
 */
using Algorithm;
using Xunit;

// Calculation types of screens 84 and 86 written from GB 50010, and the slip mended in SteelStressCalculator (screen 65).
public class ScreensG3bCalcTests
{
    static string Run(BasicClass job)
    {
        job.calculation();
        // Output is read only after calculation has run; the "#" line marks where the short report
        // ends and the full one begins.
        return string.Join("\n", job.simpleResultOutput()) + "\n#\n" + string.Join("\n", job.resultOutput());
    }

    [Theory]   // §6.3.1 (hw/b≤4: 0.25, else 0.2; βc) and §6.3.7; b=250, h0=465
    [InlineData(500, true, 3, 415.59, "截面尺寸不满足")]      // 0.25·14.3·250·465
    [InlineData(350, false, 3, 332.48, "截面尺寸不满足")]     // 0.2·14.3·250·465
    [InlineData(100, true, 3, 415.59, "可按构造配置箍筋")]    // 100 ≤ 0.7·1.43·250·465 = 116.37
    [InlineData(200, true, 13, 834.68, "应按计算配置箍筋")]   // C80: 0.25·0.8·35.9·250·465; 200 > 0.7·2.22·250·465 = 180.65
    public void InputValues2_SectionLimits(double v, bool hwb4, int concrete, double limit, string verdict)
    {
        // Width and effective depth are not set, so the b=250 and h0=465 in the expected limits
        // come from the job's own defaults.
        var job = new InputValues2 { V = v, WebRatioAtMost4 = hwb4, ConcreteOptions = new SecondaryOptions(concrete) };
        string text = Run(job);
        Assert.Equal(limit, job.SectionLimit, 0.01);
        Assert.Contains("Vmax=" + limit.ToString("F2") + "kN", text);
        Assert.Contains(verdict, text);
    }

    [Theory]   // §6.3.4 Vcs = 0.7ftbh0 + fyvAsvh0/s, §6.3.1 limit, §9.2.9 ρsv,min = 0.24ft/fyv when V > 0.7ftbh0; C30, HPB300
    [InlineData(200, 500, 35, 1000, 100, 300, 332.48, "V≤Vu")]                  // Vcs = 1348.59 > 0.25·14.3·200·465
    [InlineData(100, 535, 35, 314, 200, 170, 160.88, "V＞Vu")]                  // hw/b = 5: 0.225·14.3·100·500 < Vcs = 262.00
    [InlineData(300, 500, 30, 57, 300, 150, 165.25, "不满足最小配箍率")]        // 141.14 + 270·57·470/300; ρsv = 0.063% < 0.127%
    [InlineData(300, 500, 30, 57, 300, 100, 165.25, "箍筋按构造要求配置")]      // V ≤ 0.7ftbh0 = 141.14: ρsv,min not required
    public void InputValues3_StirrupShearCapacity(double b, double h, double a, double asv, double s, double v, double vu, string verdict)
    {
        // The stirrup spacing s is passed through Gravity_Acceleration, and ExtraOptions(0)
        // selects the HPB300 stirrups named above.
        var job = new InputValues3 { b = b, h = h, Cover = a, Asv = asv, Gravity_Acceleration = s, V = v,
            ConcreteOptions = new SecondaryOptions(3), StirrupOptions = new ExtraOptions(0) };
        string text = Run(job);
        Assert.Equal(vu, job.ShearCapacity, 0.01);
        Assert.Contains("Vu=" + vu.ToString("F2") + "kN", text);
        Assert.Contains(verdict, text);
        // RatioShort must be true only for the minimum-ratio verdict: the last row has the same
        // section, but V=100 ≤ 141.14, so the check is skipped and the flag stays false.
        Assert.Equal(verdict == "不满足最小配箍率", job.RatioShort);
    }

    [Fact]
    public void SteelStressCalculator_ShearSpanRatioIndependentOfGamma0()
    {
        // §6.3.12, γ0=1.1: λ = M/(Vh0) = 200e6/(200e3·470) = 2.128 (was M/(γ0Vh0) = 1.934 → 0.731)
        // Asv/s = (1.1·200e3 − 1.75/3.128·1.43·300·470 − 0.07·100e3)/(270·470) = 0.789; Asv = 200·0.789 = 157.89
        MathHelpers.SafetyFactor = 1.1;
        // SafetyFactor is static and outlives this test. Test parallelization is disabled for the
        // assembly, and finally puts back 1.0 even when an assertion fails, so later tests start
        // from the default.
        try
        {
            var job = new SteelStressCalculator { Material = new ConcreteMaterial(3), Steel = new SteelMaterial(0), BendingMoment = 200, AppliedForce = 200 };
            string text = Run(job);
            // γ0=1.1 scales the shear force but leaves λ at M/(Vh0); the 0.001 tolerance absorbs
            // the rounding in 0.7895.
            Assert.Equal(0.7895, job.StirrupAreaPerSpacing, 0.001);
            Assert.Contains("157.89", text);
        }
        finally
        {
            MathHelpers.SafetyFactor = 1.0;
        }
    }
}
