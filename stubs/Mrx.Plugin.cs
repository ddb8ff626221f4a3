// Stand-in for the CAD system's plug-in API (Mrx.Plugin). It is not the CAD system: the drawing is a
// table in memory, where each object keeps its corners in order, its XData and its colour, just
// enough for a plug-in's code to run and for its result to be read.
using System;
using System.Collections.Generic;
using System.Linq;
namespace Mrx.Plugin
{
    /// <summary>
    /// A point of the drawing; new Point() is the origin.
    /// </summary>
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>
    /// One object of the drawing.
    /// </summary>
    public class DrawingObject
    {
        public List<Point> Corners;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B) Color;
    }

    /// <summary>
    /// Creates, changes and deletes the drawing's objects.
    /// </summary>
    public static class CCreateObject
    {
        /// <summary>
        /// The drawing: every object that exists, by id.
        /// </summary>
        public static readonly SortedDictionary<ulong, DrawingObject> Objects = new SortedDictionary<ulong, DrawingObject>();
        private static ulong lastId;

        private static ulong Add(IEnumerable<Point> corners)
        {
            Objects[++lastId] = new DrawingObject { Corners = corners.ToList() };
            return lastId;
        }

        // The API takes the first of count values that lie in sequence, as in an array.
        private static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            fixed (T* p = &first)
            {
                var values = new T[count];
                for (int i = 0; i < count; i++)
                {
                    values[i] = p[i];
                }
                return values;
            }
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Read(ref first, count));
        }

        /// <summary>
        /// A lofted solid keeps the corners of the outlines it joins, in their order.
        /// </summary>
        public static ulong LoftSolid(ref ulong firstId, int count)
        {
            return Add(Read(ref firstId, count).SelectMany(id => Objects[id].Corners));
        }

        /// <summary>
        /// A union keeps its members' corners in their order and takes the members out.
        /// </summary>
        public static ulong BoolUnion(ref ulong firstId, int count)
        {
            var members = Read(ref firstId, count);
            var union = Add(members.SelectMany(id => Objects[id].Corners));
            foreach (var id in members)
            {
                Objects.Remove(id);
            }
            return union;
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        /// <summary>
        /// Turns the object about the Z axis through the origin by angle radians, counter-clockwise.
        /// </summary>
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            Objects[id].Corners = Objects[id].Corners.Select(c => new Point(c.X * Math.Cos(angle) - c.Y * Math.Sin(angle), c.X * Math.Sin(angle) + c.Y * Math.Cos(angle), c.Z)).ToList();
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Objects[id].Corners = Objects[id].Corners.Select(c => new Point(c.X + to.X - from.X, c.Y + to.Y - from.Y, c.Z + to.Z - from.Z)).ToList();
        }
    }

    /// <summary>
    /// Keeps data and colour on the drawing's objects.
    /// </summary>
    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Objects[id].Color = (r, g, b);
        }
    }
}
