/*
 * Drives the draw-method plug-in only through the routine its IDrawMethod hands out and checks the
 * drawing left in CCreateObject.Objects. Each test builds its parameters from Numbers(), then
 * changes a few of them. Draw is the only path into the plug-in, and it empties the shared drawing
 * first, so results from one test never reach the next.
 */
using System;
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
            // The list passed here starts empty, and only the drawing is checked afterwards.
            Drawer.DrawMethod().Item2(s, d, new List<ulong>());
            // This fails unless exactly one object is left, for example if unioned members were
            // not taken out; it returns that object.
            return Assert.Single(CCreateObject.Objects).Value;
        }

        private static void AssertAt(Point expected, Point actual)
        {
            // Comparing to 6 decimal places absorbs rounding from the sine and cosine terms of the
            // turn.
            Assert.Equal(expected.X, actual.X, 6);
            Assert.Equal(expected.Y, actual.Y, 6);
            Assert.Equal(expected.Z, actual.Z, 6);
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
            // The hex text "#FF8000" splits into FF = 255, 80 = 128 and 00 = 0.
            Assert.Equal(((byte)255, (byte)128, (byte)0), part.Color);
            // Every text and numeric parameter must land as its own XData key, 2 + 21 = 23 here.
            Assert.Equal(s.Count + d.Count, part.XData.Count);
            foreach (var item in s)
            {
                Assert.Equal(item.Value, part.XData[item.Key]);
            }
            foreach (var item in d)
            {
                // Numbers are compared against double.ToString() under the current culture, so
                // 60.5 must be stored in that same form.
                Assert.Equal(item.Value.ToString(), part.XData[item.Key]);
            }
        }

        // Placement, the wall's rear outline and the error path of the drawing.
        [Fact]
        public void TurnsByTheHeadingInDegreesThenMovesToXYZ()
        {
            var s = new Dictionary<string, string> { ["color"] = "Teal" };
            var d = Numbers();
            d["a"] = 90;
            d["北偏角"] = 0;
            d["x"] = d["y"] = d["z"] = 0;
            var plain = Draw(s, d).Corners;
            d["北偏角"] = 90;
            d["x"] = 1000;
            d["y"] = 2000;
            d["z"] = 50;
            var placed = Draw(s, d).Corners;
            for (int i = 0; i < plain.Count; i++)
            {
                // A 90° heading takes (X, Y) to (−Y, X) before the move, so a plain corner (10, 5,
                // 0) must end at (995, 2010, 50).
                AssertAt(new Point(1000 - plain[i].Y, 2000 + plain[i].X, 50 + plain[i].Z), placed[i]);
            }
        }

        [Fact]
        public void RearOutlineIsTheFrontOneMovedBackAlongTheSkew()
        {
            var d = Numbers();
            // With a = 75 the heading is 15°, and the part is placed at the origin, so the rear
            // outline is expected at Y = −BQL.
            d["北偏角"] = 90 - d["a"];
            d["x"] = d["y"] = d["z"] = 0;
            var corners = Draw(new Dictionary<string, string> { ["color"] = "Teal" }, d).Corners;
            // shift = −1200 · tan(15°) ≈ −321.54.
            var shift = -d["BQL"] * Math.Tan(Math.PI / 2 - d["a"] * Math.PI / 180);
            // The wall's loft holds the front outline's 8 corners, then the rear one's.
            for (int i = 0; i < 8; i++)
            {
                AssertAt(new Point(corners[i].X + shift, -d["BQL"], corners[i].Z), corners[i + 8]);
            }
        }

        [Fact]
        public void APartWithoutColorThrows()
        {
            // Without a "color" text parameter the drawing throws KeyNotFoundException, so Draw
            // never reaches Assert.Single.
            Assert.Throws<KeyNotFoundException>(() => Draw(new Dictionary<string, string>(), Numbers()));
        }
    }
}
