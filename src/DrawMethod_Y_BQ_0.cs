/*
 * Builds one tilted, skewed 3D solid for the drawing method "Y_BQ_0" from named numeric parameters
 * in d and string parameters in s. Two eight-point profiles, at y = 0 and y = -BQL, are lofted
 * into one body. Two four-point profiles, at y = -BQL and y = -BQL-NTL, are lofted into a second
 * body. The two bodies are unioned and the profiles deleted. The result is rotated about Z, moved
 * to (x, y, z), tagged with every parameter as XData and coloured from s["color"].
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Mrx.Plugin;
using MainFormWithIterface;
using Point = Mrx.Plugin.Point;
namespace DrawMethod_Y_BQ_0
{
    public class DrawMethod_Y_BQ_0 : MainFormWithIterface.IDrawMethod
    {
        /// <summary>
        /// Returns the method names this plugin answers to and the action that draws them; every d
        /// key read below must be present, or the dictionary indexer throws KeyNotFoundException
        /// before anything is created.
        /// </summary>
        public (string[],Action<Dictionary<string,string>,Dictionary<string,double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "Y_BQ_0" }, (s, d, tempIds) =>
            {
                double BQW1 = d["BQW1"];
                double BQW2 = d["BQW2"];
                double BQW3 = d["BQW3"];
                double BQH1 = d["BQH1"];
                double BQH2 = d["BQH2"];
                double BQH3 = d["BQH3"];
                double BQH4 = d["BQH4"];
                double BQH5 = d["BQH5"];
                double BQL = d["BQL"];
                double NTL = d["NTL"];
                double NTW1 = d["NTW1"];
                double NTW2 = d["NTW2"];
                double TXCH = d["TXCH"];
                double TXCW = d["TXCW"];
                // P and a arrive in degrees and are converted to radians; all four BQ_Y_AngleP
                // values below equal P.
                double P = d["P"] * Math.PI / 180;
                double W = d["W"];
                double d1 = 4;
                double a = d["a"] * Math.PI / 180;
                // Widths are divided by Sin(a) to give their length along a line skewed by a; at a
                // = 90° nothing changes, and a of 0° or 180° makes the divisor zero so these
                // become infinite.
                double X2 = BQW2 / Math.Sin(a);
                double X3 = BQW3 / Math.Sin(a);
                double X4 = NTW1 / Math.Sin(a);
                double X5 = NTW2 / Math.Sin(a);
                double X6 = (BQW1 + BQW2) / Math.Sin(a);
                // Tan(PI/2 - a) is cot(a), the x shift per unit of y, so a section BQL further
                // back slides left by BQL*cot(a); for example a = 45° and BQL = 10 gives X61 = X6
                // - 10.
                double X61 = X6 - BQL * Math.Tan(Math.PI / 2 - a);
                double X51 = X4 - BQL * Math.Tan(Math.PI / 2 - a);
                double X52 = X4 - (BQL + NTL) * Math.Tan(Math.PI / 2 - a);
                double BQH3BQH4 = BQH3 + BQH4;
                double TXCWT = TXCW / Math.Sin(a) + d1;
                // TEST - d1 equals W/Sin(a), the x at which the slope term in each z below is
                // zero.
                double TEST = d1 + W / Math.Sin(a);
                double X62 = TEST - BQL * Math.Tan(Math.PI / 2 - a);
                double X63 = TEST - (BQL + NTL) * Math.Tan(Math.PI / 2 - a);
                var BQ_Y_AngleP1 = P;
                var BQ_Y_AngleP2 = P;
                var BQ_Y_AngleP3 = P;
                var BQ_Y_AngleP4 = P;
                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                // Bearing in radians: the north angle plus a minus 90°; a north angle of 0 with a
                // = 90° gives no rotation.
                var beiPianJiao = (d["北偏角"] * Math.PI / 180 + a) - Math.PI / 2;
                ulong BQ41;
                {
                    // Front profile at y = 0. Each z is a height divided by Cos(P) minus (x -
                    // (TEST - d1))*Tan(P), which tilts the outline by P about the line x = TEST -
                    // d1. The points include a TXCWT-wide notch that sits TXCH below BQH1.
                    Point[] pts =
                    {
                        new Point(X6,0,(BQH5+BQH1)/Math.Cos(BQ_Y_AngleP1)-(X6-TEST+d1)*Math.Tan(BQ_Y_AngleP1)),
                        new Point(X6,0,-(X6-TEST+d1)*Math.Tan(BQ_Y_AngleP1)),
                        new Point(-X2+X6,0,(TEST-d1-X6+X2)*Math.Tan(BQ_Y_AngleP1)),
                        new Point(-X2+X6,0,(BQH1-TXCH)/Math.Cos(BQ_Y_AngleP1)+(TEST-d1-X6+X2)*Math.Tan(BQ_Y_AngleP1)),
                        new Point(-X2+X6-d1+TXCWT,0,(BQH1-TXCH)/Math.Cos(BQ_Y_AngleP1)+(TEST-X6+X2-TXCWT)*Math.Tan(BQ_Y_AngleP1)),
                        new Point(-X2+X6-d1+TXCWT,0,BQH1/Math.Cos(BQ_Y_AngleP1)+(TEST-X6+X2-TXCWT)*Math.Tan(BQ_Y_AngleP1)),
                        new Point(-X3+X6,0,BQH1/Math.Cos(BQ_Y_AngleP1)-(X6-TEST+d1-X3)*Math.Tan(BQ_Y_AngleP1)),
                        new Point(-X3+X6,0,(BQH5+BQH1)/Math.Cos(BQ_Y_AngleP1)-(X6-TEST+d1-X3)*Math.Tan(BQ_Y_AngleP1))
                    };
                    BQ41 = CCreateObject.CreatePline(ref pts[0], pts.Length, true);
                }
                ulong BQ42;
                {
                    // Same outline at y = -BQL, shifted by the skew; the slope pivot moves to X62
                    // - d1 to match.
                    Point[] pts =
                    {
                        new Point(X61,-BQL,(BQH5+BQH1)/Math.Cos(BQ_Y_AngleP1)-(X61-X62+d1)*Math.Tan(BQ_Y_AngleP2)),
                        new Point(X61,-BQL,-(X61-X62+d1)*Math.Tan(BQ_Y_AngleP2)),
                        new Point(-X2+X61,-BQL,(X62-d1-X61+X2)*Math.Tan(BQ_Y_AngleP2)),
                        new Point(-X2+X61,-BQL,(BQH1-TXCH)/Math.Cos(BQ_Y_AngleP1)+(X62-d1-X61+X2)*Math.Tan(BQ_Y_AngleP2)),
                        new Point(-X2+X61+TXCWT-d1,-BQL,(BQH1-TXCH)/Math.Cos(BQ_Y_AngleP1)+(X62-X61+X2-TXCWT)*Math.Tan(BQ_Y_AngleP2)),
                        new Point(-X2+X61+TXCWT-d1,-BQL,BQH1/Math.Cos(BQ_Y_AngleP1)+(X62-X61+X2-TXCWT)*Math.Tan(BQ_Y_AngleP2)),
                        new Point(X61-X3,-BQL,BQH1/Math.Cos(BQ_Y_AngleP1)-(X61-X62+d1-X3)*Math.Tan(BQ_Y_AngleP2)),
                        new Point(X61-X3,-BQL,(BQH5+BQH1)/Math.Cos(BQ_Y_AngleP1)-(X61-X62+d1-X3)*Math.Tan(BQ_Y_AngleP2))
                    };
                    BQ42 = CCreateObject.CreatePline(ref pts[0], pts.Length, true);
                }
                ulong BQ_Y_1;
                {
                    // Rectangle X5 wide at y = -BQL, spanning heights BQH1-BQH2 down to
                    // BQH1-BQH2-(BQH3+BQH4), tilted like the others.
                    Point[] pts =
                    {
                        new Point(X5+X51,-BQL,(BQH1-BQH2)/Math.Cos(BQ_Y_AngleP3)-(X5+X51-X62+d1)*Math.Tan(BQ_Y_AngleP3)),
                        new Point(X5+X51,-BQL,(BQH1-BQH2-BQH3BQH4)/Math.Cos(BQ_Y_AngleP3)-(X5+X51-X62+d1)*Math.Tan(BQ_Y_AngleP3)),
                        new Point(X51,-BQL,(BQH1-BQH2-BQH3BQH4)/Math.Cos(BQ_Y_AngleP3)-(X51-X62+d1)*Math.Tan(BQ_Y_AngleP3)),
                        new Point(X51,-BQL,(BQH1-BQH2)/Math.Cos(BQ_Y_AngleP3)-(X51-X62+d1)*Math.Tan(BQ_Y_AngleP3))
                    };
                    BQ_Y_1 = CCreateObject.CreatePline(ref pts[0], pts.Length, true);
                }
                ulong BQ_Y_2;
                {
                    // End rectangle at y = -BQL-NTL; its lower edge drops only by BQH3, so the
                    // loft between the rectangles tapers in height.
                    Point[] pts =
                    {
                        new Point(X5+X52,-BQL-NTL,(BQH1-BQH2)/Math.Cos(BQ_Y_AngleP4)-(X5+X52-X63+d1)*Math.Tan(BQ_Y_AngleP4)),
                        new Point(X5+X52,-BQL-NTL,(BQH1-BQH2-BQH3)/Math.Cos(BQ_Y_AngleP4)-(X5+X52-X63+d1)*Math.Tan(BQ_Y_AngleP4)),
                        new Point(X52,-BQL-NTL,(BQH1-BQH2-BQH3)/Math.Cos(BQ_Y_AngleP4)-(X52-X63+d1)*Math.Tan(BQ_Y_AngleP4)),
                        new Point(X52,-BQL-NTL,(BQH1-BQH2)/Math.Cos(BQ_Y_AngleP4)-(X52-X63+d1)*Math.Tan(BQ_Y_AngleP4))
                    };
                    BQ_Y_2 = CCreateObject.CreatePline(ref pts[0], pts.Length, true);
                }
                var BQ_Y_LL1 = new ulong[] { BQ41, BQ42 };
                var BQ_Y_LL2 = new ulong[] { BQ_Y_1, BQ_Y_2 };
                // Each loft joins a front and back profile in array order, so the profiles must
                // exist until both lofts are done.
                ulong BQ_Y_T1 = CCreateObject.LoftSolid(ref BQ_Y_LL1[0], BQ_Y_LL1.Length);
                ulong BQ_Y_T2 = CCreateObject.LoftSolid(ref BQ_Y_LL2[0], BQ_Y_LL2.Length);
                ulong[] BQ_Y_TT12 = { BQ_Y_T1, BQ_Y_T2 };
                // Only the unioned solid is kept; the four profiles are deleted next, after the
                // lofts that need them.
                ulong BQ_Y_T12 = CCreateObject.BoolUnion(ref BQ_Y_TT12[0], BQ_Y_TT12.Length);
                CCreateObject.ObjectDelete(BQ41);
                CCreateObject.ObjectDelete(BQ42);
                CCreateObject.ObjectDelete(BQ_Y_1);
                CCreateObject.ObjectDelete(BQ_Y_2);
                // The solid is turned by the bearing angle first, then moved by the displacement
                // from the origin to (x, y, z).
                CCreateObject.ObjectTransform_Z(BQ_Y_T12, beiPianJiao);
                CCreateObject.ObjectMove(BQ_Y_T12, new Point(), new Point(x, y, z));
                // String parameters are stored as XData as given, including the colour entry.
                foreach (var item in s)
                {
                    Tools.AddXData(BQ_Y_T12, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    // Numbers are stored through double.ToString, which formats using the current
                    // culture.
                    Tools.AddXData(BQ_Y_T12, item.Key, item.Value.ToString());
                }
                // s must hold "color" in a form WebColorConverter accepts; only its R, G and B
                // parts are applied.
                var color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(BQ_Y_T12, color.R, color.G, color.B);
            });
        }
    }
}
