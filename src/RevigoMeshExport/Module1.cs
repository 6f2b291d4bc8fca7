// Written in C# in place of the exporter's native half.
using System.Runtime.InteropServices;

namespace RevigoMeshExportUnmanaged
{
    public unsafe struct IndigoMeshWrapper
    {
        public int* triangles; // three vertex indices each
        public int numTriangles;
    }
}

namespace RevigoMeshExport
{
    internal static unsafe class Module1
    {
        public static void* @new(int size) => (void*)Marshal.AllocHGlobal(size);

        public static void @delete(void* p) => Marshal.FreeHGlobal((IntPtr)p);

        // The wrapper's destructor: frees the triangles that it owns.
        public static void bro(RevigoMeshExportUnmanaged.IndigoMeshWrapper* wrapper) => @delete(wrapper->triangles);

        public static int brq(RevigoMeshExportUnmanaged.IndigoMeshWrapper* wrapper) => wrapper->numTriangles;
    }
}
