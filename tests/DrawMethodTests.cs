using System.Collections.Generic;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;
namespace Tests
{
    public class DrawMethodTests
    {
        // The loading program sees the plug-in only through IDrawMethod.
        private static readonly IDrawMethod Drawer = new DrawMethod_Y_BQ_0.DrawMethod_Y_BQ_0();

        /// <summary>
        /// The numeric parameters of a realistic part, angles in degrees.
        /// </summary>
        private static Dictionary<string, double> Numbers()
        {
            return new Dictionary<string, double>
            {
                ["a"] = 75, ["P"] = 2, ["北偏角"] = 30, ["x"] = 1000, ["y"] = 2000, ["z"] = 50,
                ["BQW1"] = 40, ["BQW2"] = 80, ["BQW3"] = 40, ["BQH1"] = 200, ["BQH2"] = 40, ["BQH3"] = 30,
                ["BQH4"] = 20, ["BQH5"] = 30, ["BQL"] = 1200, ["NTL"] = 50, ["NTW1"] = 40, ["NTW2"] = 60,
                ["TXCH"] = 30, ["TXCW"] = 20, ["W"] = 60.5
            };
        }

        /// <summary>
        /// Draws a part on an empty drawing through the routine that DrawMethod() hands out and
        /// returns the one object that is left.
        /// </summary>
        private static DrawingObject Draw(Dictionary<string, string> s, Dictionary<string, double> d)
        {
            CCreateObject.Objects.Clear();
            Drawer.DrawMethod().Item2(s, d, new List<ulong>());
            return Assert.Single(CCreateObject.Objects).Value;
        }

        [Fact]
        public void OffersTheDrawerForY_BQ_0()
        {
            var (names, routine) = Drawer.DrawMethod();
            Assert.Equal(new[] { "Y_BQ_0" }, names);
            Assert.NotNull(routine);
        }

        [Fact]
        public void DrawsOneColouredSolidKeepingEveryParameter()
        {
            var s = new Dictionary<string, string> { ["color"] = "#FF8000", ["name"] = "A1" };
            var d = Numbers();
            var part = Draw(s, d);
            Assert.Equal(24, part.Corners.Count);
            Assert.Equal(((byte)255, (byte)128, (byte)0), part.Color);
            Assert.Equal(s.Count + d.Count, part.XData.Count);
            foreach (var item in s)
            {
                Assert.Equal(item.Value, part.XData[item.Key]);
            }
            foreach (var item in d)
            {
                Assert.Equal(item.Value.ToString(), part.XData[item.Key]);
            }
        }
    }
}
