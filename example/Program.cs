// Example: does the part of the program that loads draw methods, and prints what gets drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Usage: example METHOD FILE, where FILE holds the part's parameters, one "name = value" a line.
        /// </summary>
        public static int Main(string[] args)
        {
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            IDrawMethod drawer = new DrawMethod_Y_BQ_0.DrawMethod_Y_BQ_0();
            var (names, routine) = drawer.DrawMethod();
            Console.WriteLine("Methods: " + string.Join(", ", names));
            var methods = names.ToDictionary(name => name, name => routine);
            // A value that reads as a number is a numeric parameter, any other a text one.
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var line in File.ReadAllLines(args[1]).Where(l => l.Contains("=")))
            {
                var pair = line.Split(new[] { '=' }, 2).Select(part => part.Trim()).ToArray();
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                {
                    d[pair[0]] = number;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }
            try
            {
                methods[args[0]](s, d, new List<ulong>());
            }
            catch (Exception e)
            {
                Console.WriteLine($"Cannot draw {args[0]}: {e.Message.Replace(Environment.NewLine, " ")}");
                return 1;
            }
            foreach (var item in CCreateObject.Objects)
            {
                var c = item.Value.Corners;
                Func<Func<Point, double>, string> extent = axis => $"{c.Min(axis):0.##}..{c.Max(axis):0.##}";
                Console.WriteLine($"Object {item.Key}: {c.Count} corners, X {extent(p => p.X)}, Y {extent(p => p.Y)}, Z {extent(p => p.Z)}, colour {item.Value.Color.R},{item.Value.Color.G},{item.Value.Color.B}");
                foreach (var x in item.Value.XData)
                {
                    Console.WriteLine($"  {x.Key} = {x.Value}");
                }
            }
            return 0;
        }
    }
}
