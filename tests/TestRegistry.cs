using System;
using System.IO;
using Xunit;

// The program keeps process-wide state (FormMain.Instance, the logged-in client, the IPC channel,
// the registry), so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GX.Tests
{
    /// <summary>
    /// Points Mono's file-backed registry at a private folder before any test touches it, so no
    /// test reads or writes the machine's registry. Tests that use it share one collection and so
    /// never run at the same time.
    /// </summary>
    public static class TestRegistry
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "gx-test-registry-" + Guid.NewGuid().ToString("N"));

        static TestRegistry()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Folder);
        }

        public static void Use()
        {
        }
    }

    [CollectionDefinition("Registry", DisableParallelization = true)]
    public class RegistryCollection
    {
    }
}
