// Build tool: copies a System.Data reference assembly with the types of System.Data.OleDb made internal.
using System.IO;
using Mono.Cecil;

var module = ModuleDefinition.ReadModule(args[0]);
foreach (var type in module.Types)
    if (type.Namespace == "System.Data.OleDb")
        type.IsPublic = false;
Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
module.Write(args[1]);
