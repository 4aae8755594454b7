namespace CCWCustomAction.Tests
{
    using System;
    using System.Collections;
    using System.Configuration.Install;
    using System.IO;
    using System.Threading;
    using Xunit;

    public class CCWCustomActionTests
    {
        [Fact]
        public void InstallRegistersTheDllInPathnameAndExportsItsTypeLibrary()
        {
            string strFolder=Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Agent API");
            Directory.CreateDirectory(strFolder);
            File.Copy(typeof(CCWCustomAction).Assembly.Location, Path.Combine(strFolder, "AgtPBAPI.dll"));
            string strTlb=Path.Combine(strFolder, "AgtPBAPI.tlb");

            using (CCWCustomAction action=new CCWCustomAction())
            {
                action.Context=new InstallContext();
                action.Context.Parameters["pathname"]=strFolder + Path.DirectorySeparatorChar;
                action.Install(new Hashtable());
            }

            string[] classes=new string[0];
            for (int i=0; i < 50 && Array.IndexOf(classes, "CCWCustomAction.CCWCustomAction") < 0; i++)
            {
                Thread.Sleep(100);
                classes=File.Exists(strTlb) ? File.ReadAllLines(strTlb) : classes;
            }
            Assert.Contains("CCWCustomAction.CCWCustomAction", classes);
        }
    }
}
