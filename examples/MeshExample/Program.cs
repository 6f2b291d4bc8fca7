using RevigoMeshExport;

// Usage: MeshExample NAME PATH I0 I1 I2 ...
using var mesh = new ManagedIndigoMesh(Array.ConvertAll(args[2..], int.Parse)) { mName = args[0], mPath = args[1] };
Console.WriteLine(mesh.triangleCount());
mesh.writeMeshXMLElement(Console.Out);
