/*
 * Builds one 3D solid from named dimensions and registers it under the draw-method name
 * UT_Y_WCQJ_D_N. The returned action derives coordinates from the numeric parameters and traces
 * four closed rectangles. It lofts them in pairs into two solids and unions those into one. It
 * then deletes the profiles, rotates and places the result, attaches every parameter as extended
 * data, and colors it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_UT_Y_WCQJ_D_N
{
    public class DrawMethod_UT_Y_WCQJ_D_N : MainFormWithIterface.IDrawMethod
    {
        /// <summary>
        /// Pairs the method names with the builder; s holds text parameters, d numeric ones, and
        /// tempIds is not read here.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "UT_Y_WCQJ_D_N" }, (s, d, tempIds) =>
            {
                // Each lookup throws KeyNotFoundException if d lacks that key, so every listed
                // parameter must be supplied.
                double CQL = d["CQL"];
                double H = d["H"];
                double JCJBW = d["JCJBW"];
                double TMH1 = d["TMH1"];
                double WCQJH1 = d["WCQJH1"];
                double WCQW1 = d["WCQW1"];
                double WCQW2 = d["WCQW2"];
                double BP = d["BP"];
                double M = 10;
                double W = d["W"];
                // a and P arrive in degrees; later steps use the complement |π/2 − a|.
                double a = d["a"] * Math.PI / 180;
                double P = d["P"] * Math.PI / 180;
                double WCQMH2 = d["WCQMH2"];

                double hzd = H + TMH1;
                double hzbw = WCQW1 + WCQW2;
                double C = WCQW1 - WCQMH2 / BP;
                double B = hzd - TMH1 - (C - W) / Math.Cos(Math.Abs(Math.PI / 2.0 - a)) * Math.Tan(P);
                double A = WCQW1 - (WCQMH2 + B) / BP - JCJBW + M;
                double D = A - JCJBW;
                double F = hzbw + JCJBW + M;
                double E = F + JCJBW;
                double G = hzd + WCQJH1;

                // Offsets scale by tan of the complement plus M; with a = 90° tan(0) = 0, so AB =
                // M = 10 and the profile starts at y = −AB + M = 0.
                double AB = (A - M) * Math.Tan(Math.Abs(Math.PI / 2.0 - a)) + M;
                double DE = (F - M) * Math.Tan(Math.Abs(Math.PI / 2.0 - a)) + M;
                double CD = (D - M) * Math.Tan(Math.Abs(Math.PI / 2.0 - a)) + M;
                double EF = (E - M) * Math.Tan(Math.Abs(Math.PI / 2.0 - a)) + M;

                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                double Angle = d["北偏角"];

                // Each profile is a rectangle in a plane of constant x, CQL long in y and WCQJH1
                // deep in z; pts1 and pts2 start at z = −G, pts3 and pts4 at z = −hzd.
                var pts1 = new[] {
                new Point(E-M,-EF+M,-G),
                new Point(E-M,-EF+M+CQL,-G),
                new Point(E-M,-EF+M+CQL,-G-WCQJH1),
                new Point(E-M,-EF+M,-G-WCQJH1),
                };

                var pts2 = new[] {
                new Point(D-M,-CD+M,-G),
                new Point(D-M,-CD+M+CQL,-G),
                new Point(D-M,-CD+M+CQL,-G-WCQJH1),
                new Point(D-M,-CD+M,-G-WCQJH1),
                };

                var pts3 = new[] {
                new Point(F-M,-DE+M,-hzd),
                new Point(F-M,-DE+M+CQL,-hzd),
                new Point(F-M,-DE+M+CQL,-hzd-WCQJH1),
                new Point(F-M,-DE+M,-hzd-WCQJH1),
                };

                var pts4 = new[] {
                new Point(A-M,-AB+M,-hzd),
                new Point(A-M,-AB+M+CQL,-hzd),
                new Point(A-M,-AB+M+CQL,-hzd-WCQJH1),
                new Point(A-M,-AB+M,-hzd-WCQJH1),
                };

                var id1 = CCreateObject.CreatePline(ref pts1[0], pts1.Length, true);
                var id2 = CCreateObject.CreatePline(ref pts2[0], pts2.Length, true);
                var id3 = CCreateObject.CreatePline(ref pts3[0], pts3.Length, true);
                var id4 = CCreateObject.CreatePline(ref pts4[0], pts4.Length, true);

                var ids1 = new ulong[] { id1, id2 };
                var ids2 = new ulong[] { id3, id4 };

                // Lofting joins each pair of profiles across their two x planes, and BoolUnion
                // merges the two solids.
                var id5 = CCreateObject.LoftSolid(ref ids1[0], ids1.Length);
                var id6 = CCreateObject.LoftSolid(ref ids2[0], ids2.Length);

                var ids3 = new ulong[] { id5, id6 };
                var id_result = CCreateObject.BoolUnion(ref ids3[0], ids3.Length);

                // The polylines are only loft inputs and are removed once the solid exists.
                CCreateObject.ObjectDelete(id1);
                CCreateObject.ObjectDelete(id2);
                CCreateObject.ObjectDelete(id3);
                CCreateObject.ObjectDelete(id4);

                // Rotation comes before the move, while the solid still sits about the local
                // origin.
                CCreateObject.ObjectTransform_Z(id_result, Angle);
                CCreateObject.ObjectMove(id_result, new Point(0, 0, 0), new Point(x, y, z));

                // Every text and numeric parameter is stored on the solid, numbers via ToString.
                foreach (var item in s)
                {
                    Tools.AddXData(id_result, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    Tools.AddXData(id_result, item.Key, item.Value.ToString());
                }

                // s["color"] is parsed by WebColorConverter, and its RGB parts color the result.
                Color color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(id_result, color.R, color.G, color.B);
            });
        }
    }
}
