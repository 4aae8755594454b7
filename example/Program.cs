namespace CCWCustomAction.Example
{
    using System.Collections;
    using System.Configuration.Install;

    /// <summary>
    /// Plays the installer host's part: runs the Install phase of the custom action with
    /// the first argument, when there is one, as its "pathname" parameter.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            using (CCWCustomAction action=new CCWCustomAction())
            {
                action.Context=new InstallContext();
                if (args.Length > 0)
                {
                    action.Context.Parameters["pathname"]=args[0];
                }
                action.Install(new Hashtable());
            }
        }
    }
}
