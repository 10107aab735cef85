/*
 * Checks that every CommonPaths location sits under the machine-wide application data folder, in a
 * company folder and then a product folder. The company and product names are read from the
 * attributes on the launcher's assembly, so the expected paths follow any rename.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace XRC_9000_Launcher.Tests
{
    public class CommonPathsTests
    {
        [Fact]
        public void SharedFolderIsNamedFromCompanyAndProduct()
        {
            // In the program Application.CompanyName and ProductName read the entry assembly,
            // which is the launcher's own.
            Assembly launcher = typeof(CommonPaths).Assembly;
            string shared = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                launcher.GetCustomAttribute<AssemblyCompanyAttribute>().Company,
                launcher.GetCustomAttribute<AssemblyProductAttribute>().Product);

            Assert.Equal(shared, CommonPaths.ProgramDataPath);
            Assert.Equal(Path.Combine(shared, "Language"), CommonPaths.LangPackPath);
            Assert.Equal(Path.Combine(shared, "Connections.nml"), CommonPaths.CommonGroupConnectionFilePath);
            Assert.Equal(Path.Combine(shared, "NetworkManager"), CommonPaths.NMProgramDataPath);
            // The language subfolder for NetworkManager is nested under NetworkManager, not
            // directly under the shared root.
            Assert.Equal(Path.Combine(shared, "NetworkManager", "Language"), CommonPaths.NMLangFileSubDirPath);
        }
    }
}
