/*
 * Builds WPF MeshGeometry3D objects, either a textured box or one model read from a Pmg file. Both
 * paths end in CreateTriangle, which appends three fresh positions and three indices per triangle.
 * No vertex is shared, so Positions, TextureCoordinates and, for Pmg models, Normals each grow by
 * one entry per triangle corner. CreateQuad splits four corners into two such triangles, and the
 * small converters turn Pmg vector types into WPF points and vectors.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using ModsStudio2Library.Files.ScsMod;

namespace BelneNo.Mesh;

public static class MeshGenerator
{
    #region Helper methods

    /// <summary>
    /// Corners are given as p1 top-left, p2 top-right, p3 bottom-left and p4 bottom-right, as seen
    /// from the front. The triangles (p1, p3, p2) and (p2, p3, p4) then run counterclockwise from
    /// that side, which WPF treats as the front face. For the cube's first face, p1 (-1, 1), p3
    /// (-1, -1), p2 (1, 1) turns counterclockwise seen from +Z.
    /// </summary>
    private static void CreateQuad(this MeshGeometry3D mesh, Point3D p1, Point3D p2, Point3D p3, Point3D p4, Point? uv1 = null, Point? uv2 = null, Point? uv3 = null, Point? uv4 = null)
    {
        var containsUvCoordinates = false;
        foreach (var point in new[] {uv1, uv2, uv3, uv4})
        {
            if (point != null) containsUvCoordinates = true;

            if (containsUvCoordinates && point == null)
                throw new ArgumentException("Attempt to create UV mapped quad without all UV's specified!");
        }

        mesh.CreateTriangle(p1, p3, p2, uv1, uv3, uv2);
        mesh.CreateTriangle(p2, p3, p4, uv2, uv3, uv4);
    }

    private static void CreateTriangle(this MeshGeometry3D mesh, Point3D p1, Point3D p2, Point3D p3, Point? uv1 = null, Point? uv2 = null, Point? uv3 = null)
    {
        // Count - 1 makes i + 1 the index of the first position added below; on an empty mesh i is
        // -1 and the indices are 0, 1, 2.
        int i = mesh.Positions.Count - 1;
        mesh.Positions.Add(p1);
        mesh.Positions.Add(p2);
        mesh.Positions.Add(p3);
        mesh.TriangleIndices.Add(i + 1);
        mesh.TriangleIndices.Add(i + 2);
        mesh.TriangleIndices.Add(i + 3);

        // If one UV is specified, all must be specified

        var containsUvCoordinates = false;
        foreach (var point in new[] {uv1, uv2, uv3})
        {
            if (point != null) containsUvCoordinates = true;

            if (containsUvCoordinates && point == null)
                throw new ArgumentException("Attempt to create UV mapped triangle without all UV's specified!");
                
        }

        // Setting UV coordinates if specified, or if one UV is specified

        if (!containsUvCoordinates) return;

        if (uv1 != null) mesh.TextureCoordinates.Add((Point)uv1);
        if (uv2 != null) mesh.TextureCoordinates.Add((Point)uv2);
        if (uv3 != null) mesh.TextureCoordinates.Add((Point)uv3);
    }

    private static Point3D ToPoint3D(this Pmg.FloatVector vert)
    {
        return new Point3D(vert.X, vert.Y, vert.Z);
    }

    private static Point ToPoint(this Pmg.FloatVector2 uv)
    {
        return new Point(uv.X, uv.Y);
    }

    private static Vector3D ToVector3D3D(this Pmg.FloatVector vert)
    {
        return new Vector3D(vert.X, vert.Y, vert.Z);
    }

    #endregion

    #region Creation methods

    /// <summary>Creates a cube.</summary>
    /// <returns> The cube. </returns>
    public static MeshGeometry3D CreateCube(double sizeX, double sizeY, double sizeZ)
    {
        // Each size is a half extent: corners sit at plus or minus size, so sizeX 1 gives a box 2
        // units wide centred on the origin. Six quads give 12 triangles and 36 positions, and each
        // face is mapped to the whole 0..1 texture.
        MeshGeometry3D mesh = new ();
        mesh.CreateQuad(new( -sizeX, sizeY, sizeZ), new( sizeX, sizeY, sizeZ), new( -sizeX, -sizeY, sizeZ), new( sizeX, -sizeY, sizeZ), new(0, 0), new(1, 0), new(0, 1), new(1, 1));
        mesh.CreateQuad(new( sizeX, sizeY, -sizeZ), new( -sizeX, sizeY, -sizeZ), new( sizeX, -sizeY, -sizeZ), new( -sizeX, -sizeY, -sizeZ), new(0, 0), new(1, 0), new(0, 1), new(1, 1));
        mesh.CreateQuad(new( -sizeX, sizeY, -sizeZ), new( sizeX, sizeY, -sizeZ), new( -sizeX, sizeY, sizeZ), new( sizeX, sizeY, sizeZ), new(0, 0), new(1, 0), new(0, 1), new(1, 1));
        // The bottom face (y = -sizeY) lists its UVs with V flipped relative to the other faces.
        mesh.CreateQuad(new( -sizeX, -sizeY, sizeZ), new( sizeX, -sizeY, sizeZ), new( -sizeX, -sizeY, -sizeZ), new( sizeX, -sizeY, -sizeZ), new(0, 1), new(1, 1), new(0, 0), new(1, 0));
        mesh.CreateQuad(new( -sizeX, sizeY, -sizeZ), new( -sizeX, sizeY, sizeZ), new( -sizeX, -sizeY, -sizeZ), new( -sizeX, -sizeY, sizeZ), new(0, 0), new(1, 0), new(0, 1), new(1, 1));
        mesh.CreateQuad(new( sizeX, sizeY, sizeZ), new( sizeX, sizeY, -sizeZ), new( sizeX, -sizeY, sizeZ), new( sizeX, -sizeY, -sizeZ), new(0, 0), new(1, 0), new(0, 1), new(1, 1));

        return mesh;
    }

    /// <summary>Loads a mesh from PMG.</summary>
    /// <param name="pmg"> The PMG. </param>
    /// <param name="modelIndex"> Index of the model. </param>
    /// <param name="uvIndex"> Index of the uv. </param>
    /// <returns> MeshGeometry3D. </returns>
    public static MeshGeometry3D LoadFromPMG(Pmg pmg, int modelIndex, int uvIndex = 0)
    {
        var model = pmg.Models[modelIndex];
        var mesh = new MeshGeometry3D();
        // Each face's vertex indices are read in Z, Y, X order, and uvIndex picks which of each
        // vertex's UV sets is used. One normal is added per corner right after CreateTriangle, so
        // Normals stays aligned with Positions.
        for (var i = 0; i < model.NoFaces; i++)
        {
            var face = model.Faces[i];
            var vertex1 = model.Vertices[face.Z];
            var vertex2 = model.Vertices[face.Y];
            var vertex3 = model.Vertices[face.X];
            var uv1 = vertex1.UV[uvIndex].ToPoint();
            var uv2 = vertex2.UV[uvIndex].ToPoint();
            var uv3 = vertex3.UV[uvIndex].ToPoint();
            mesh.CreateTriangle(vertex1.Coord.ToPoint3D(), vertex2.Coord.ToPoint3D(), vertex3.Coord.ToPoint3D(), uv1, uv2, uv3);
            mesh.Normals.Add(vertex1.Direct.ToVector3D3D());
            mesh.Normals.Add(vertex2.Direct.ToVector3D3D());
            mesh.Normals.Add(vertex3.Direct.ToVector3D3D());
        }

        return mesh;
    }

    #endregion
}
