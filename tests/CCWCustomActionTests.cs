/*
 * Tests run the custom action's Install phase the way the installer host does, passing a folder as
 * "pathname". One test puts a DLL into that folder and checks for the exported type library; the
 * other leaves the folder empty and expects the install to fail.
 */
namespace CCWCustomAction.Tests
{
    using System.Collections;
    using System.Configuration.Install;
    using System.IO;
    using Xunit;

    public class CCWCustomActionTests
    {
        private static void Install(string strFolder)
        {
            using (CCWCustomAction action=new CCWCustomAction())
            {
                action.Context=new InstallContext();
                action.Context.Parameters["pathname"]=strFolder + Path.DirectorySeparatorChar;
                action.Install(new Hashtable());
            }
        }

        [Fact]
        public void InstallRegistersTheDllInPathnameAndExportsItsTypeLibrary()
        {
            // A random folder name under the temp path keeps separate test runs from sharing
            // files.
            string strFolder=Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Agent API");
            Directory.CreateDirectory(strFolder);
            File.Copy(typeof(CCWCustomAction).Assembly.Location, Path.Combine(strFolder, "AgtPBAPI.dll"));

            Install(strFolder);

            // The type library is read as text, one class name per line, so the action's own class
            // must appear in it.
            Assert.Contains("CCWCustomAction.CCWCustomAction", File.ReadAllLines(Path.Combine(strFolder, "AgtPBAPI.tlb")));
        }

        [Fact]
        public void InstallFailsWhenRegAsmFails()
        {
            // No AgtPBAPI.dll is copied here, so the folder stays empty.
            string strFolder=Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(strFolder);

            Assert.Throws<InstallException>(() => Install(strFolder));
        }
    }
}
