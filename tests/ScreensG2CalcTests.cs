using Algorithm;
using Xunit;

// Screens 42 and 45: the calculations written from GB 50010 (InputValues6, CalcInput3), their branches; and the
// DoublyReinforcedBeam mend that screen 44 shows. C30 (fc=14.3, ft=1.43, Ec=3e4), HRB400 (fy=360): ξb = 0.5176.
public class ScreensG2CalcTests
{
    static string Run(BasicClass job)
    {
        job.calculation();
        return string.Join("\n", job.simpleResultOutput()) + "\n#\n" + string.Join("\n", job.resultOutput());
    }

    [Theory]   // §6.2.10, b=250, h=500, as=40, h0=460: αs = M/(14.3·250·460²), ξ = 1−√(1−2αs), As = 14.3·250·ξ·460/360
    [InlineData(150, SinglyReinforcedBeam.ReinforcementState.ProperlyReinforcedBeam, 1019.58, "As=1019.58mm²")]   // αs=0.198, ξ=0.223
    [InlineData(20, SinglyReinforcedBeam.ReinforcementState.UnderReinforcedBeam, 250, "As=250.00mm²")]   // As=122.41 < 0.2%·250·500
    [InlineData(300, SinglyReinforcedBeam.ReinforcementState.OverReinforcedBeam, 2490.51, "超筋")]   // ξ=0.545 > ξb
    public void InputValues6_SteelForMoment(double moment, SinglyReinforcedBeam.ReinforcementState state, double area, string shown)
    {
        var job = new InputValues6 { M = moment, b = 250, h = 500, a_s = 40, ConcreteOptions = new SecondaryOptions(3), SteelOptions = new ExtraOptions(2) };
        string text = Run(job);
        Assert.Equal(state, job.ReinforcementKind);
        Assert.Equal(area, job.SteelArea, 0.01);
        Assert.StartsWith(shown, text);
    }

    [Theory]   // §6.2.11, b=250, h=600, as=40, as'=35, b'f=600, h'f=100, h0=560; flange test 360As ≤ 14.3·600·100 + 360As'
    [InlineData(1520, 0, true, ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamYielding, 288.98)]   // x=547200/8580=63.78, Mu=547200·(560−31.89)
    [InlineData(1520, 226, true, ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamUnyielding, 287.28)]   // x=54.29 < 2as' (§6.2.14): 360·1520·525
    [InlineData(3041, 226, false, ReinforcedBeamSection.FailureMode2.ProperlyReinforcedBeamYielding, 548.40)]   // x=(1094760−81360−500500)/3575=143.47; 250.43+255.26+42.71
    [InlineData(6000, 0, false, ReinforcedBeamSection.FailureMode2.OverReinforcedBeam, 685.39)]   // x=464.2 > ξb·h0=289.88 → x=ξb·h0
    [InlineData(250, 0, true, ReinforcedBeamSection.FailureMode2.UnderReinforcedBeam, 39.67)]   // As < 0.2%·250·600: 0.292·(1+2.5·0.0222)·1.43·250·600²
    public void CalcInput3_TSectionCapacity(double area, double compressionArea, bool firstKind, ReinforcedBeamSection.FailureMode2 mode, double mu)
    {
        var job = new CalcInput3 { b = 250, h = 600, FlangeWidth = 600, FlangeThickness = 100, a_s = 40, a_sPrime = 35, As = area, AsPrime = compressionArea, ConcreteOptions = new SecondaryOptions(3), TensionSteelOptions = new ExtraOptions(2), CompressionSteelOptions = new ExtraOptions(2) };
        string text = Run(job);
        Assert.Equal(firstKind, job.FirstKind);
        Assert.Equal(mode, job.FailureMode);
        Assert.Equal(mu, job.MomentCapacity, 0.01);
        Assert.Contains("Mu=" + mu.ToString("0.00") + "kN·m", text);
    }

    [Fact]
    public void DoublyReinforcedBeam_NoCompressionSteelNeeded()
    {
        // M=100 < M1 = 14.3·250·238.12·(460−119.06) = 290.2 kN·m: singly, x = 460−√(460²−2·100e6/3575) = 65.47,
        // As = 14.3·250·65.47/360 = 650.13 (was As1 at x=ξb·h0 = 2364.64); As' = 0.2%·250·500 = 250
        var job = new DoublyReinforcedBeam { Concrete = new ConcreteMaterial(3), Steel1 = new SteelMaterial(2), Steel2 = new SteelMaterial(2), b = 250, OverallDepth = 500, TensionCover = 40, DesignMoment = 100 };
        Run(job);
        Assert.Equal(650.13, job.TensionSteelArea, 0.01);
        Assert.Equal(250, job.CompressionSteelArea, 0.01);
        var section = new DoublyReinforcedBeam { Concrete = new ConcreteMaterial(3), Steel1 = new SteelMaterial(2), Steel2 = new SteelMaterial(2), b = 250, OverallDepth = 500, TensionCover = 40, DesignMoment = 100 };
        section.ComputeSection();
        Assert.Equal(650.13, section.TensionSteelArea, 0.01);
    }
}
