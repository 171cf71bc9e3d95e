using System.Runtime.CompilerServices;

// Tables are created by the database's own code (internal constructors); the tests do the same.
[assembly: InternalsVisibleTo("TorreRix.Tests")]
