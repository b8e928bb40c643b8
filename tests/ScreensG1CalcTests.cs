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
        // X and Y share load, size and eccentricity, so both axes must give the same area.
        Assert.Equal(937.5 * 1.51, job.ReinforcementAreaX, 0.01);
        Assert.Equal(937.5 * 1.51, job.ReinforcementAreaY, 0.01);
    }
}
