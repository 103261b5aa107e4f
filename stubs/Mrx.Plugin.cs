// Stand-in for the Mrx CAD's plug-in API: a drawing kept in memory, with the members the plug-in calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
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

    public class CadObject
    {
        public List<Point> Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (int R, int G, int B) Color;
    }

    public static class CCreateObject
    {
        public static Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (var i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }

        static ulong Add(IEnumerable<Point> vertices)
        {
            Objects[++lastId] = new CadObject { Vertices = vertices.ToList() };
            return lastId;
        }

        static void Change(ulong id, Func<Point, Point> change)
        {
            Objects[id].Vertices = Objects[id].Vertices.Select(change).ToList();
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong firstId, int count)
        {
            return Add(Read(ref firstId, count).SelectMany(id => Objects[id].Vertices));
        }

        public static ulong BoolUnion(ref ulong firstId, int count)
        {
            var id_result = LoftSolid(ref firstId, count);
            foreach (var id in Read(ref firstId, count))
            {
                ObjectDelete(id);
            }
            return id_result;
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            var a = angle * Math.PI / 180;
            var cos = Math.Cos(a);
            var sin = Math.Sin(a);
            Change(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Change(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            CCreateObject.Objects[id].Color = (r, g, b);
        }
    }
}
