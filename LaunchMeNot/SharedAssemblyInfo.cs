using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

[assembly: AssemblyVersion("1.1.0.0")]

[assembly: AssemblyProduct("LaunchMeNot")]
[assembly: AssemblyCompany("Galrador")]
[assembly: AssemblyCopyright("Galrador Copyright © 2007-2012")]
[assembly: AssemblyTrademark("")]

[assembly: ComVisible(false)]

[assembly: AssemblyFileVersion("1.1.0.0")]

#if DEBUG
[assembly: AssemblyConfiguration("Debug")]
[assembly: AssemblyDescription("Built on [datetime]")]
#else
[assembly: AssemblyConfiguration("Release")]
#endif

[assembly: RuntimeCompatibility(WrapNonExceptionThrows = true)]
