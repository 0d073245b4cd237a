using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("EntrustStamp")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("EntrustStamp")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
