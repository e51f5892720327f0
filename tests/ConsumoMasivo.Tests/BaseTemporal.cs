using System;
using System.IO;
using Xunit;

// The tests share the app's one database file, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConsumoMasivo.Tests
{
    /// <summary>
    /// The app keeps its database in SpecialFolder.Personal ($HOME), which test.sh points at a
    /// temporary folder of the run, with the data folder (CONSUMOMASIVO_DATA) inside it (Mono reads
    /// HOME only when it starts).
    /// </summary>
    public static class BaseTemporal
    {
        /// <summary>
        /// Starts a test on an empty database.
        /// </summary>
        public static void Nueva()
        {
            string carpeta = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!carpeta.StartsWith(Path.GetTempPath().TrimEnd('/')))
            {
                throw new InvalidOperationException("HOME (" + carpeta + ") is not a temporary folder: run the tests with test.sh.");
            }
            Directory.CreateDirectory(carpeta);
            File.Delete(Path.Combine(carpeta, "DbConsumoMasivo.db3"));
        }
    }
}
