using Algorithm;
using Xunit;

// Screens 62, 63, 66, 74: the seismic biaxial column shear written for 74 (GB 50010 §11.4.6, §11.4.7) and the
// ColumnSection slips its jobs showed.
public class ScreensG3aCalcTests
{
    static string Run(BasicClass job)
    {
        job.calculation();
        return string.Join("\n", job.simpleResultOutput()) + "\n#\n" + string.Join("\n", job.resultOutput());
    }

    [Theory]
    // Vx=Vy=300 (θ=45°), b=300, h=500, as=30: Vx,max = k·14.3·300·470·cos45°/0.85, Vy,max = k·14.3·500·270·sin45°/0.85
    // λ=2: k=0.15 → 251.60 kN < 300 → section too small; λ=2.5: k=0.20 → 335.47 kN and 321.19 kN ≥ 300
    [InlineData(2.0, 251.60, true)]
    [InlineData(2.5, 335.47, false)]
    public void CalculationInput21_SeismicSectionLimit(double ratio, double limitX, bool overMax)
    {
        var job = new CalculationInput21 { SeismicGrade = CalcMode.Second, ShearSpanCase = ea.OptionGroup.UserDefine, lambdaX = ratio, lambdaY = ratio, Vx = 300, Vy = 300 };
        string text = Run(job);
        Assert.Equal(limitX, job.CapacityX, 0.01);
        Assert.Equal(overMax, job.ResultState == ColumnSection.DesignResult.OverMax);
        Assert.Equal(overMax, text.Contains("截面尺寸不满足要求"));
    }

    [Fact]
    public void CalculationInput21_SeismicStirrups()
    {
        // λ=2.5: 1.05/(λ+1) = 0.3; N = 1000 > 0.3fcA = 0.3·14.3·150000 = 643.5 kN → 0.056N = 36036 N; γRE·V·√2 = 0.85·300e3·√2 = 360624.46
        // Asvx/s = (360624.46 − 0.3·1.43·300·470 − 36036)/(270·470) = 2.0812; Asvy/s = (360624.46 − 0.3·1.43·500·270 − 36036)/(270·270) = 3.6581
        // both computed, so Vux = Vuy = γRE⁻¹·…= V√2 and Vx = Vux/√(1+(Vux·tanθ/Vuy)²) holds with equality
        var job = new CalculationInput21 { SeismicGrade = CalcMode.First, ShearSpanCase = ea.OptionGroup.UserDefine, lambdaX = 2.5, lambdaY = 2.5, Vx = 300, Vy = 300, N = 1000 };
        string text = Run(job);
        Assert.Equal(2.0812, job.ProvidedAreaX, 1e-4);
        Assert.Equal(3.6581, job.ProvidedAreaY, 1e-4);
        Assert.Equal(ColumnSection.DesignResult.HaveSolution, job.ResultState);
        Assert.Contains("Asvx/s=2.08mm", text);
        Assert.Contains("一级抗震，γRE=0.85", text);
    }

    [Fact]
    public void ColumnSection_OverMaxInKilonewtonsAndDegrees()
    {
        // Vx=600, Vy=50: θ = atan(50/600) = 4.76°; Vx,max = 0.25·14.3·300·470·cos θ = 502.33 kN < 600 → section too small
        var job = new ColumnSection { DesignLoadX = 600 };
        Run(job);
        Assert.Equal(ColumnSection.DesignResult.OverMax, job.ResultState);
        Assert.Equal(502.33, job.CapacityX, 0.01);
        Assert.Equal(4.76, job.Angle, 0.01);
        var check = new ColumnSection { DesignLoadX = 600 };
        check.PerformDesignCheck();
        Assert.Equal(502.33, check.CapacityX, 0.01);
        Assert.Equal(4.76, check.Angle, 0.01);
    }

    [Fact]
    public void ColumnSection_DesignedStirrupsPassTheBiaxialCheck()
    {
        // b=400, h=600, Vx=110, Vy=340, M=50 → λx=λy=1 (αcv=0.875), N=100: √(Vx²+Vy²) = 357.35 kN
        // Asvx/s = (357351 − 0.875·1.43·400·570 − 7000)/(270·570) = 0.4228 > 0.1%·400; Asvy/s = (357351 − 0.875·1.43·600·370 − 7000)/(270·370) = 0.7265 > 0.1%·600
        // so Vux = Vuy = 357.35 kN and Vx = Vux/√(1+(Vux·tanθ/Vuy)²) exactly: not OverMin by rounding
        var job = new ColumnSection { SectionWidth = 400, SectionHeight = 600, LimitRatio = 0.1, DesignLoadX = 110, DesignLoadY = 340 };
        Run(job);
        Assert.Equal(0.4228, job.ProvidedAreaX, 1e-4);
        Assert.Equal(0.7265, job.ProvidedAreaY, 1e-4);
        Assert.Equal(ColumnSection.DesignResult.HaveSolution, job.ResultState);
    }

    [Fact]
    public void ColumnSection_ShearSpanRatioIndependentOfGamma0()
    {
        // frame column, γ0=1.1: λx = M/(Vh0) = 100e6/(100e3·470) = 2.128 (was M/(γ0Vh0) = 1.934)
        MathHelpers.SafetyFactor = 1.1;
        try
        {
            var job = new ColumnSection { LoadType = ColumnSection.LoadType2.FrameColumn, MomentX = 100, DesignLoadX = 100 };
            Run(job);
            Assert.Equal(2.128, job.ShapeFactorX, 0.001);
        }
        finally
        {
            MathHelpers.SafetyFactor = 1.0;
        }
    }

    [Fact]
    public void ColumnSection_ReportShowsTheMinimumStirrups()
    {
        // Vx=150, Vy=210: Asvx/s = 0.59 < ρsv,min·b = 0.4%·300 = 1.20, Asvy/s = 1.13 < 0.4%·500 = 2.00 → the report gives the minimum
        var job = new ColumnSection { DesignLoadX = 150, DesignLoadY = 210 };
        string text = Run(job);
        Assert.Contains("1.20", text.Split("#")[1]);
        Assert.Contains("2.00", text.Split("#")[1]);
        string detailed = string.Join("\n", job.BuildDetailedReport());
        Assert.Contains("1.20", detailed);
        Assert.Contains("2.00", detailed);
    }
}
