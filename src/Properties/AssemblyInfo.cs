using System.Reflection;

[assembly: AssemblyTitle("IPRelay")]
[assembly: AssemblyProduct("IPRelay")]
// Build and Revision are stamped by the compiler: days since 1 Jan 2000 and two-second units
// since midnight, which the form's title turns back into the build date.
[assembly: AssemblyVersion("1.0.*")]
