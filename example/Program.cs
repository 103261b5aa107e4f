/*
 * Feeds key=value command-line arguments to the draw method, numbers as numeric parameters and the
 * rest as text, then prints every object left in the drawing with its colour, extended-data count
 * and vertices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Mrx.Plugin;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var arg in args)
            {
                // At most two parts, so any later '=' stays in the value: "k=a=b" gives key k and
                // value "a=b".
                var parts = arg.Split(new[] { '=' }, 2);
                // Invariant culture parses "1.5" the same on any locale. Text such as "#FF8000"
                // fails here and goes to s. A repeated key keeps its last value.
                if (double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                {
                    d[parts[0]] = value;
                }
                else
                {
                    s[parts[0]] = parts[1];
                }
            }

            var (names, draw) = new DrawMethod_UT_Y_WCQJ_D_N.DrawMethod_UT_Y_WCQJ_D_N().DrawMethod();
            Console.WriteLine("Draws: " + string.Join(", ", names));
            draw(s, d, new List<ulong>());

            // The draw returns nothing, so its results are read back from the static object table.
            foreach (var item in CCreateObject.Objects)
            {
                Console.WriteLine($"Object {item.Key}: colour {item.Value.Color}, {item.Value.XData.Count} extended-data entries, {item.Value.Vertices.Count} vertices");
                foreach (var p in item.Value.Vertices)
                {
                    Console.WriteLine($"  ({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})");
                }
            }
        }
    }
}
