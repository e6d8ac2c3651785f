[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PelnoDex.Tests")]
