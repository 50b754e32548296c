using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Zenlabex.Client.License;

namespace Zenlabex.Client.Tests
{
    /// <summary>
    /// Runs a job in an AppDomain whose entry assembly is a program exe made here, carrying [LicenseKey] with the
    /// given public key and, where one is given, a company: LicenseManager reads the product key, name, company and
    /// version from the entry assembly, as it does in the real program. The job finds the given data and "root" (a
    /// folder of its own) with AppDomain.GetData and leaves its answer as "result".
    /// </summary>
    internal static class LicensedProgram
    {
        public static string Run(string publicKeyXml, string company, MethodInfo job, params (string key, string value)[] data)
        {
            string dir = Path.Combine(Path.GetTempPath(), "zlx-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AssemblyBuilder program = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("LicensedProgram"), AssemblyBuilderAccess.Save, dir);
            program.DefineVersionInfoResource("TestProduct", "1.0.0", company, "", "");
            if (company != "") program.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyCompanyAttribute).GetConstructor(new[] { typeof(string) }), new object[] { company }));
            TypeBuilder type = program.DefineDynamicModule("LicensedProgram", "LicensedProgram.exe").DefineType("Program", TypeAttributes.Public);
            type.SetCustomAttribute(new CustomAttributeBuilder(typeof(LicenseKeyAttribute).GetConstructor(new[] { typeof(string), typeof(string) }), new object[] { "TestProduct", publicKeyXml }));
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Call, job);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            program.SetEntryPoint(main);
            program.Save("LicensedProgram.exe");

            string testFolder = Path.GetDirectoryName(new Uri(typeof(LicensedProgram).Assembly.CodeBase).LocalPath);
            AppDomain domain = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = testFolder });
            try
            {
                foreach (var (key, value) in data) domain.SetData(key, value);
                domain.SetData("root", dir);
                domain.ExecuteAssembly(Path.Combine(dir, "LicensedProgram.exe"));
                return (string)domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }
    }
}
