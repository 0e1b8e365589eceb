using System.Runtime.CompilerServices;

// BarcodeGenerator and its types are internal; the tests reach them from ABM6.Tests.
[assembly: InternalsVisibleTo("ABM6.Tests")]
