#:project src
// Does the host's part: EXEC PROCEDURE [ARGUMENT], a missing argument passed as SQL NULL.
using System.Data.SqlTypes;
using System.Reflection;

MethodInfo method = typeof(SampleProcedures.StoredProcedures).GetMethod(args[0])!;
method.Invoke(null, method.GetParameters().Select((p, i) => (object)new SqlString(args.ElementAtOrDefault(i + 1))).ToArray());
