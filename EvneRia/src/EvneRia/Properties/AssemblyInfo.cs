using System.Reflection;

// The About box shows the product name and version; the COM registration writes the version.
[assembly: AssemblyTitle("EvneRia")]
[assembly: AssemblyProduct("Label Designer")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
