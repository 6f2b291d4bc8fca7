/*
 * Keeps a triangle index list in natively allocated memory behind a pointer, and writes an XML
 * mesh element that refers to an external mesh file. The constructor allocates the wrapper and its
 * triangle buffer through Module1.@new and copies the managed indices in. Dispose passes the
 * pointer to Module1.bro and then Module1.@delete, and clears it. MeshStats only carries two
 * timing totals that start at zero.
 */
using System;
using System.IO;

namespace RevigoMeshExport
{
    public class MeshStats
    {
        public MeshStats() { total_time = 0.0; uv_time = 0.0; }

        public double total_time;
        public double uv_time;
    };

    public class ManagedIndigoMesh : IDisposable
    {
        // Copies the triangles (three vertex indices each) into a new native wrapper.
        public unsafe ManagedIndigoMesh(int[] triangles)
        {
            mw = (RevigoMeshExportUnmanaged.IndigoMeshWrapper*)Module1.@new(sizeof(RevigoMeshExportUnmanaged.IndigoMeshWrapper));
            // Integer division drops leftover indices: 10 indices give 3 triangles, though all 10
            // are still copied below.
            mw->numTriangles = triangles.Length / 3;
            mw->triangles = (int*)Module1.@new(triangles.Length * sizeof(int));
            // The Span wraps the native buffer, so CopyTo writes straight into unmanaged memory;
            // an empty array requests zero bytes and copies nothing.
            triangles.CopyTo(new Span<int>(mw->triangles, triangles.Length));
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            // Native memory is released only on an explicit Dispose, and the pointer is nulled so
            // a second Dispose call does nothing.
            if (disposing)
            {
                var wrapper = mw;
                if (wrapper != null)
                {
                    Module1.bro(wrapper);
                    Module1.@delete(wrapper);
                    mw = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe void ReleaseWrapper()
        {
            var wrapper = mw;
            if (wrapper != null)
            {
                Module1.bro(wrapper);
                Module1.@delete(wrapper);
            }
        }

        public unsafe void writeMeshXMLElement(TextWriter tw)
        {
            if (mw == null)
                throw new Exception("Mesh was not initialised properly.");

            // Only a reference to the external mesh file is written, with fixed scale 1.0 and
            // normal smoothing off. Name and path are escaped for XML.
            tw.WriteLine("\t<mesh>");
            tw.WriteLine("\t\t<name>" + System.Security.SecurityElement.Escape(mName) + "</name>");
            tw.WriteLine("\t\t<normal_smoothing>false</normal_smoothing>");
            tw.WriteLine("\t\t<scale>1.0</scale>");
            tw.WriteLine("\t\t<external><path>" + System.Security.SecurityElement.Escape(mPath) + "</path></external>");
            tw.WriteLine("\t</mesh>");
        }

        // Wrapper functions for IndigoMeshWrapper
        public unsafe int triangleCount()
        {
            if (mw == null)
                throw new Exception("Mesh was not initialised properly.");

            // The count comes from Module1.brq on the native wrapper rather than from
            // numTriangles.
            return Module1.brq(mw);
        }

        /// <summary>
        /// Set by the constructor and nulled by Dispose; writeMeshXMLElement and triangleCount
        /// throw while it is null.
        /// </summary>
        private unsafe RevigoMeshExportUnmanaged.IndigoMeshWrapper* mw;

        public string mPath; // relative to the directory containing the .xml
        public string mName;
    };
}
