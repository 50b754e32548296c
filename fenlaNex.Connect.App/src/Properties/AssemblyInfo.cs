using System.Reflection;
using System.Runtime.InteropServices;

// The company is the client name (AssemblyAttributeProvider.ClientName), the product name the folder
// under it for the licence and the update files.
[assembly: AssemblyTitle("fenlaNex Connect")]
[assembly: AssemblyCompany("Sample Vendor Ltd")]
[assembly: AssemblyProduct("fenlaNex Connect")]
[assembly: AssemblyCopyright("Sample Vendor Ltd")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("1.0.0")]
