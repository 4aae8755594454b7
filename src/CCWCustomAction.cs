namespace CCWCustomAction
{
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Configuration.Install;
   
    
    /// <summary>
    /// This class is a derived class of the System.Configuration.Install.Installer
    /// class.It acts like a custom action to register the agent api dll object using 
    /// RegAsm.exe when execution of this custom action was called from vdproj install/uninstall files.
    /// </summary>
    [System.ComponentModel.RunInstallerAttribute(true)]
    public class CCWCustomAction : System.Configuration.Install.Installer
    {
        #region Members
        private System.ComponentModel.IContainer components;
        #endregion
        public CCWCustomAction()
        {
            //This call is required by the Designer.
            InitializeComponent();
        }
     

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// This method overrides the 'Install' mehtod  from the base class
        /// . This method is called when the 'Install'  phase of this
        /// custom action starts. This method runs RegAsm.exe to register the DLL object
        /// and export its type library.
        /// </summary>
        /// <param name="stateSaver"></param>
        /// <seealso cref="Installer.Install"/>
        public override void Install(IDictionary stateSaver)
        {
            // The base installer runs first, so its own install work and saved state come before
            // registration.
            base.Install (stateSaver);
            string strCommandLineParam;
            string strInstall;
            string strFileName;
            
            ProcessStartInfo procInfo=new ProcessStartInfo();

            // Using the runtime directory picks the RegAsm that matches
            // the running CLR version and bitness.
            strFileName=System.IO.Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe");
            // If the installer passes no "pathname", the concatenation below treats null as empty
            // and RegAsm is given just "AgtPBAPI.dll".
            strInstall =Context.Parameters["pathname"];

            // RegAsm gets the DLL path in quotes so an install folder with spaces stays one
            // argument, and /tlb also exports the type library. The folder and file name are
            // joined with no separator, so "pathname" must end with a backslash.
            strCommandLineParam="\"" + strInstall  +"AgtPBAPI.dll" + "\"" +" " +"/tlb";

            procInfo.CreateNoWindow = true;
            procInfo.Arguments = strCommandLineParam;
            procInfo.UseShellExecute = false;
            procInfo.RedirectStandardOutput =true;
            procInfo.FileName= strFileName;
            // RegAsm's output is read so a full pipe cannot block it, and its failure fails the install.
            using (Process proc=Process.Start(procInfo))
            {
                string strOutput=proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                if (proc.ExitCode != 0)
                {
                    throw new InstallException("RegAsm exited with code " + proc.ExitCode + ". " + strOutput);
                }
            }
      }
    }
}
