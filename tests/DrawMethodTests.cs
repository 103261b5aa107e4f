/*
 * Runs the draw method against the in-memory drawing. One test uses a full parameter set and
 * checks the single solid it leaves. The other drops one parameter and expects an exception and an
 * empty drawing.
 */
using System.Collections.Generic;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this empties the shared static table before
    /// every test; otherwise objects from one test would still be there in the next.
    /// </summary>
    public DrawMethodTests()
    {
        CCreateObject.Objects.Clear();
    }

    static Dictionary<string, double> Parameters()
    {
        return new Dictionary<string, double>
        {
            { "CQL", 5000 }, { "H", 3000 }, { "JCJBW", 500 }, { "TMH1", 800 }, { "WCQJH1", 600 }, { "WCQW1", 4000 },
            { "WCQW2", 3500 }, { "BP", 1.5 }, { "W", 2000 }, { "a", 60 }, { "P", 30 }, { "WCQMH2", 1200 },
            { "x", 100 }, { "y", 200 }, { "z", 10 }, { "北偏角", 90 },
        };
    }

    [Fact]
    public void DrawsOneTurnedMovedColouredSolid()
    {
        var (names, draw) = new DrawMethod_UT_Y_WCQJ_D_N.DrawMethod_UT_Y_WCQJ_D_N().DrawMethod();
        draw(new Dictionary<string, string> { { "color", "#FF8000" } }, Parameters(), new List<ulong>());

        Assert.Equal(new[] { "UT_Y_WCQJ_D_N" }, names);
        var solid = Assert.Single(CCreateObject.Objects.Values);
        Assert.Equal(16, solid.Vertices.Count);
        // The third argument is a tolerance, so each coordinate only has to match within 0.001.
        Assert.Equal(5007.477, solid.Vertices[0].X, 0.001);
        Assert.Equal(8700, solid.Vertices[0].Y, 0.001);
        Assert.Equal(-4390, solid.Vertices[0].Z, 0.001);
        // The colour text "#FF8000" must come out as (255, 128, 0): FF is 255, 80 is 128 and 00 is
        // 0.
        Assert.Equal((255, 128, 0), solid.Color);
        Assert.Equal(17, solid.XData.Count);
    }

    [Fact]
    public void MissingParameterThrowsAndDrawsNothing()
    {
        var d = Parameters();
        d.Remove("H");
        var draw = new DrawMethod_UT_Y_WCQJ_D_N.DrawMethod_UT_Y_WCQJ_D_N().DrawMethod().Item2;

        Assert.Throws<KeyNotFoundException>(() => draw(new Dictionary<string, string>(), d, new List<ulong>()));
        // The exception alone is not enough: no object may be left in the drawing afterwards.
        Assert.Empty(CCreateObject.Objects);
    }
}
