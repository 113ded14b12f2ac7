using System.Reflection;
using System.Runtime.InteropServices;
using MITEVEX.Common.Resources;

// Company, product and versions come from the common version constants.
[assembly: AssemblyTitle("SWPDFTaskAddIn")]
[assembly: AssemblyCompany(Web2Version.SwCompany)]
[assembly: AssemblyCopyright(Web2Version.SWCopyright)]
[assembly: AssemblyProduct(Web2Version.ProdName)]
[assembly: AssemblyVersion(Web2Version.ProdAppVersion)]
[assembly: AssemblyFileVersion(Web2Version.ProdFileVersion)]
[assembly: ComVisible(false)]
