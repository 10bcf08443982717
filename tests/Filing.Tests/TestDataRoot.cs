using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalneLin.Filing.Tests
{
    /// <summary>
    /// Points DataRoot at a new temporary folder before any test reads the settings.
    /// </summary>
    internal static class TestDataRoot
    {
        public static string Path { get; private set; }

        [ModuleInitializer]
        internal static void Initialize()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "filing-tests-" + Guid.NewGuid());
            Directory.CreateDirectory(Path);
            Environment.SetEnvironmentVariable("DataRoot", Path);
        }
    }
}
