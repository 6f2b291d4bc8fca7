/*
 * Checks ManagedIndigoMesh through its public calls: a flat index array is counted as triangles,
 * writeMeshXMLElement writes the name and external path with XML escaping, and a disposed mesh
 * rejects further use.
 */
using Xunit;

namespace RevigoMeshExport.Tests
{
    public class ManagedIndigoMeshTests
    {
        [Fact]
        public void WritesElementAndCountsTriangles()
        {
            // Six indices make two triangles of three vertex indices each.
            using var mesh = new ManagedIndigoMesh(new[] { 0, 1, 2, 2, 3, 0 }) { mName = "wall", mPath = "meshes/wall.igmesh" };
            var tw = new StringWriter();
            mesh.writeMeshXMLElement(tw);
            Assert.Equal(2, mesh.triangleCount());
            Assert.Contains("<name>wall</name>", tw.ToString());
            Assert.Contains("<external><path>meshes/wall.igmesh</path></external>", tw.ToString());

            using var odd = new ManagedIndigoMesh(new[] { 0, 1, 2 }) { mName = "a&b", mPath = "m/<x>.igmesh" };
            tw = new StringWriter();
            odd.writeMeshXMLElement(tw);
            // The markup characters in the name and path must come out as XML entities.
            Assert.Contains("<name>a&amp;b</name>", tw.ToString());
            Assert.Contains("<path>m/&lt;x&gt;.igmesh</path>", tw.ToString());
        }

        [Fact]
        public void DisposedMeshThrows()
        {
            var mesh = new ManagedIndigoMesh(new[] { 0, 1, 2 });
            mesh.Dispose();
            // A second Dispose must not throw. Assert.Throws passes only for exactly Exception,
            // not a subclass.
            mesh.Dispose();
            Assert.Throws<Exception>(() => mesh.triangleCount());
            Assert.Throws<Exception>(() => mesh.writeMeshXMLElement(new StringWriter()));
        }
    }
}
