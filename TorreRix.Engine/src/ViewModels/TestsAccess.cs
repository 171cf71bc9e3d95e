using System.Runtime.CompilerServices;

// The view model and API rules are internal; the test project checks them (tests/TorreRix.Tests).
[assembly: InternalsVisibleTo("TorreRix.Tests")]
