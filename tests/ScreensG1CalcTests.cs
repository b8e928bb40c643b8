using Algorithm;
using Xunit;

// Screens 33, 34, 35, 52, 54, 56, 58 map onto existing 002 classes; here only the slip mended on their path.
public class ScreensG1CalcTests
{
    [Fact]
    public void RectangularColumnDesign_SmallCompressionZone()
    {
        // 400×400, as=as'=40, N=300 kN, e0=500, no slenderness: x = 300e3/(14.3·400) = 52.45 < 2as' = 80 → §6.2.17/6.2.14:
        // e' = ei − h/2 + as' = 520 − 200 + 40 = 360, As = 300e3·360/(360·320) = 937.5 mm² per axis, times the code's 1.51
        var job = new RectangularColumnDesign { Concrete = new ConcreteMaterial(3), Steel = new SteelMaterial(2), UseSlenderness = false,
            Width = 400, Depth = 400, AxialLoad = 300, MomentEccentricityX = 500, MomentEccentricityY = 500 };
        job.calculation();
        Assert.Equal(937.5 * 1.51, job.ReinforcementAreaX, 0.01);
        Assert.Equal(937.5 * 1.51, job.ReinforcementAreaY, 0.01);
        var design = new RectangularColumnDesign { Concrete = new ConcreteMaterial(3), Steel = new SteelMaterial(2), UseSlenderness = false,
            Width = 400, Depth = 400, AxialLoad = 300, MomentEccentricityX = 500, MomentEccentricityY = 500 };
        design.RunDesignCalculation();
        Assert.Equal(937.5 * 1.51, design.ReinforcementAreaX, 0.01);
    }

    [Fact]
    public void CalculationData_NoMomentAboutOneAxis()
    {
        // screen 56, other columns (M1, M2), N=3000 kN, M1y = M2y = 0: My = 0, ei = ea = 20, e = 20 + 150 − 40 = 130;
        // ξ = 0.9429 > ξb (§6.2.17), x = 245.2, As = (3e6·130 − 14.3·500·x(260 − x/2))/(360·220) = 1882.80 mm², times the code's 1.51 = 2843.02
        var job = new CalculationData { ConsiderSecondOrder = true, M2y = 0, M1y = 0, N = 3000 };
        job.calculation();
        Assert.Equal(0, job.MomentY, 1e-9);
        Assert.Equal(RectangularColumnDesign.EccentricityState.SmallEccentricity, job.StateY);
        Assert.Equal(2843.02, job.ReinforcementAreaY, 0.01);
    }
}
