/*
 * Extension methods that turn the Pmg float vectors into WPF Point3D, Vector3D and Point values by
 * copying each component unchanged. ToPointList converts UVs in their original order into a new
 * list.
 */
using System.Windows;
using System.Windows.Media.Media3D;
using ModsStudio2Library.Files.ScsMod;

namespace BelneNo.Model;

public static class PmgExtensions
{
    public static Point3D ToPoint3D(this Pmg.FloatVector vert)
    {
        return new Point3D(vert.X, vert.Y, vert.Z);
    }

    public static List<Point> ToPointList(this IEnumerable<Pmg.FloatVector2> uvMaps)
    {
        return uvMaps.Select(uv => uv.ToPoint()).ToList();
    }

    public static Point ToPoint(this Pmg.FloatVector2 uv)
    {
        return new Point(uv.X, uv.Y);
    }

    public static Vector3D ToVector3D(this Pmg.FloatVector vert)
    {
        return new Vector3D(vert.X, vert.Y, vert.Z);
    }
}
