// Stand-in for RegAsm.exe, which Mono does not ship; built into Mono's runtime directory,
// where the custom action looks for it. It writes to no registry and makes no real type
// library: with /tlb it lists the assembly's public non-abstract classes, one full name a
// line, in a text file beside it with the extension .tlb.
namespace RegAsmStub
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    public class RegAsm
    {
        public static int Main(string[] args)
        {
            string strAssembly=args.Length > 0 ? args[0] : "";
            if (!File.Exists(strAssembly))
            {
                Console.Error.WriteLine("RegAsm: unable to locate input assembly '" + strAssembly + "'");
                return 1;
            }
            Assembly assembly=Assembly.LoadFrom(strAssembly);
            if (args.Contains("/tlb"))
            {
                File.WriteAllLines(Path.ChangeExtension(strAssembly, ".tlb"),
                    assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract).Select(t => t.FullName));
            }
            return 0;
        }
    }
}
