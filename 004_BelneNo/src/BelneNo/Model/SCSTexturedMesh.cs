/*
 * Holds one mesh's positions, normals, UV maps and triangle indices in WPF collections bound to a
 * MeshGeometry3D, and wraps the mesh with its material as a GeometryModel3D. Each added vertex
 * gets its own new index, so every three consecutive vertices form one triangle. FromSPM and ToSPM
 * share one layout: vertex count, UV map count and material index as Int32, then per vertex three
 * position floats, three normal floats and two floats per UV map.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using BelneNo.Model.Materials;

namespace BelneNo.Model;

public class SCSTexturedMesh
{
    private readonly Int32Collection indicies;
    private readonly Vector3DCollection normals;
    private readonly Point3DCollection positions;
    private readonly List<PointCollection> uvMaps;
    private GeometryModel3D geometryModel;
    private MeshGeometry3D mesh;
    private bool isDirty = true;

    private SCSTexturedMesh()
    {
        positions = new Point3DCollection();
        normals = new Vector3DCollection();
        uvMaps = [];
        indicies = [];

        mesh = new MeshGeometry3D {Positions = positions, Normals = normals, TriangleIndices = indicies};
    }

    public SCSTexturedMesh(int meshIndex, SCSMaterial material) : this()
    {
        Material = material;
        MeshIndex = meshIndex;
    }

    public GeometryModel3D Geometry
    {
        get
        {
            // The model is cached until AddVertex sets isDirty, and isDirty starts true, so the
            // first read builds the model.
            if (!isDirty)
                return geometryModel;

            // Back faces use the same material only when MaterialIndex is zero or more. At -1 they
            // get no back material.
            geometryModel = new GeometryModel3D(mesh, Material.MaterialGroup)
            {
                BackMaterial = Material.MaterialIndex > -1 ? Material.MaterialGroup : null
            };
            isDirty = false;
            return geometryModel;
        }
    }

    public SCSMaterial Material { get; private set; }
    public int MeshIndex { get; private set; }
    /// <summary>
    /// Each triangle uses three indices, so 9 indices give 3 triangles.
    /// </summary>
    public int TriangleCount => indicies.Count / 3;
    public int UVMapsCount => uvMaps.Count;
    public int VertexCount => positions.Count;

    public void AddTriangle(List<Point3D> trianglePositions, List<Vector3D> triangleNormals,
        List<List<Point>> triangleUVs)
    {
        if (trianglePositions.Count != 3 || triangleNormals.Count != 3 || triangleUVs.Count != 3)
            throw new ArgumentException("When adding triangles you must specify 3 vertices!");

        for (int i = 0; i < 3; i++)
        {
            AddVertex(trianglePositions[i], triangleNormals[i], triangleUVs[i]);
        }
    }

    public void AddVertex(Point3D position, Vector3D normal, List<Point> uvs)
    {
        positions.Add(position);
        normals.Add(normal);

        // A UV map first seen at this vertex is padded with (0,0) points for every earlier vertex,
        // which keeps each map as long as positions. For example, if the third vertex is the first
        // to bring a second UV, map 1 gets two (0,0) entries before the new point.
        for (int i = 0; i < uvs.Count; i++)
        {
            if (uvMaps.Count <= i)
            {
                uvMaps.Add(new PointCollection());
                for (int j = 0; j < positions.Count - 1; j++)
                {
                    uvMaps[i].Add(new Point());
                }
            }

            uvMaps[i].Add(uvs[i]);
        }

        // Maps this vertex has no UV for also get a (0,0) point, so every map stays aligned with
        // the vertex index.
        for (int i = uvs.Count; i < uvMaps.Count; i++)
        {
            uvMaps[i].Add(new Point());
        }

        // Adds the new vertex's own index, so the indices simply count 0, 1, 2 and so on.
        indicies.Add(positions.Count - 1);

        isDirty = true;
    }

    public static SCSTexturedMesh FromSPM(BinaryReader br, List<SCSMaterial> materials)
    {
        SCSTexturedMesh stm = new SCSTexturedMesh();
        int vertexCount = br.ReadInt32();
        int uvMapCount = br.ReadInt32();
        int materialIndex = br.ReadInt32();

        // The stored index selects from the given list. An index outside that list throws
        // ArgumentOutOfRangeException.
        stm.Material = materials[materialIndex];
        for (int i = 0; i < uvMapCount; i++)
        {
            stm.uvMaps.Add(new PointCollection());
        }

        for (int i = 0; i < vertexCount; i++)
        {
            stm.positions.Add(new Point3D(br.ReadSingle(), br.ReadSingle(), br.ReadSingle()));
            stm.normals.Add(new Vector3D(br.ReadSingle(), br.ReadSingle(), br.ReadSingle()));
            for (int j = 0; j < uvMapCount; j++)
            {
                stm.uvMaps[j].Add(new Point(br.ReadSingle(), br.ReadSingle()));
            }

            stm.indicies.Add(stm.positions.Count - 1);
        }

        // Replaces the constructor's MeshGeometry3D with one over the filled collections. If any
        // UV maps exist, the first one then becomes active.
        stm.mesh = new MeshGeometry3D {Positions = stm.positions, Normals = stm.normals, TriangleIndices = stm.indicies};

        if (uvMapCount > 0)
        {
            stm.SetUVMap(0);
        }

        return stm;
    }

    public PointCollection GetUVCoordinates(int index)
    {
        // An out-of-range index returns a new empty collection that is not stored in the mesh.
        if (index < 0 || index >= uvMaps.Count)
            return new PointCollection();
        return uvMaps[index];
    }

    public void SetUVMap(int uvIndex)
    {
        if (uvIndex < 0)
            return;

        // With fewer than three maps, any index above 0 shifts down by one: with two maps, index 1
        // picks map 0 and index 2 picks map 1. With three or more maps, the index is used as
        // given.
        if (uvMaps.Count < 3 && uvIndex > 0)
            uvIndex--;
        // An index still past the last map leaves the current coordinates unchanged.
        if (uvIndex >= uvMaps.Count)
            return;

        mesh.TextureCoordinates = uvMaps[uvIndex];
    }

    public void ToSPM(BinaryWriter bw)
    {
        // Writes the header and vertices in the order FromSPM reads them. Doubles are narrowed to
        // float, so values can lose precision on a round trip.
        int vertexCount = positions.Count;
        var uvMapCount = uvMaps.Count;

        bw.Write(vertexCount);
        bw.Write(uvMapCount);
        bw.Write(Material.MaterialIndex);

        for (int i = 0; i < vertexCount; i++)
        {
            // position
            bw.Write((float) positions[i].X);
            bw.Write((float) positions[i].Y);
            bw.Write((float) positions[i].Z);

            // normal
            bw.Write((float) normals[i].X);
            bw.Write((float) normals[i].Y);
            bw.Write((float) normals[i].Z);

            // uvs
            for (int j = 0; j < uvMapCount; j++)
            {
                bw.Write((float) uvMaps[j][i].X);
                bw.Write((float) uvMaps[j][i].Y);
            }
        }
    }
}
