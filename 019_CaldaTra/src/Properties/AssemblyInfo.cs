using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("CaldaTra.Server.Tests")]
