using System;
using System.Diagnostics;
using System.IO;
using RenteLio.ComConst;
using Xunit;

namespace Tests.Launcher
{
    /// <summary>
    /// A RENTELIO_HOME for the launcher: the config store with the tool's (Elleren) and the RIP's (Rip)
    /// keys, an empty proxy parameter file, and the stand-ins of stubs/programs under the names that the
    /// launcher's hidden strings give (runs of '_'). Kills what a run left behind with this home.
    /// </summary>
    public sealed class LauncherHome : IDisposable
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(LauncherHome).Assembly.Location);
        public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // Env/Win 1048/59087, Prn 2664/1373, Cut 1630/22860: the record keys that CodeCtrl.CreateCodeNumber gives.
        public const string Win = "Win\t1048\t59087\t\t";
        public const string Env = "Env\t1048\t59087\t\t";
        /// <summary>The Prn fields at PropResourceDef's values: no licence written to the RIP yet.</summary>
        public const string Defaults = "PRODUCTNO\tRIPVERSION\tAUTHDATE\tSERIALKEY\tPCID\tPCID\tLOCALID\t";

        public LauncherHome()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "web"));
            Directory.CreateDirectory(Path.Combine(Dir, "rip", "bin"));
            Store("SOFTWARE\\Galtenex\\Elleren\tInstallDir\t" + Dir + "/web/",
                  "SOFTWARE\\Galtenex\\Rip\tInstallDir\t" + Dir + "/rip/",
                  "SOFTWARE\\Galtenex\\Rip\tBinDir\t" + Dir + "/rip/bin/");
            File.WriteAllText(Path.Combine(Dir, "web", "Proxy.dat"), "<ProxyParam.xml />");
            Link("LicenseTool.sh", "web/" + new string('_', 23));
            Link("Rip.sh", "rip/_____");
            Environment.SetEnvironmentVariable("RENTELIO_HOME", Dir);
        }

        public void Store(params string[] entries)
        {
            foreach (string e in entries)
                File.AppendAllText(Path.Combine(Dir, "store.txt"), "1\t" + e + "\n");
        }

        public void Info(params string[] records)
        {
            foreach (string r in records)
                File.AppendAllText(Path.Combine(Dir, "info.txt"), r + "\n");
        }

        /// <summary>The RIP's install: its Prn and Cut records and the two DLLs in its bin folder.</summary>
        public void Rip(string prn)
        {
            Info("Prn\t2664\t1373\tSOFTWARE\\Galtenex\\Rip\t" + prn, "Cut\t1630\t22860\t" + Dir + "/rip/bin/\tPCID\t");
            // The bin folder, the hidden separator and the four parts of each DLL name.
            File.WriteAllText(Path.Combine(Dir, "rip", "bin", "_" + AbComConst.ZENRAVIK_CUTDLL_NAME1 + AbComConst.ZENRAVIK_CUTDLL_NAME2
                + AbComConst.ZENRAVIK_CUTDLL_NAME3 + AbComConst.ZENRAVIK_CUTDLL_NAME4), "");
            File.WriteAllText(Path.Combine(Dir, "rip", "bin", "_" + AbComConst.ZENRAVIK_PRNDLL_NAME1 + AbComConst.ZENRAVIK_PRNDLL_NAME2
                + AbComConst.ZENRAVIK_PRNDLL_NAME3 + AbComConst.ZENRAVIK_PRNDLL_NAME4), "");
        }

        public string Read(string name)
        {
            string path = Path.Combine(Dir, name);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        /// <summary>Runs bin/Launcher.exe with these arguments and this home; it must end within a minute.</summary>
        public void Launch(params string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Bin, "Launcher.exe"), string.Join(" ", args));
            info.UseShellExecute = false;
            info.EnvironmentVariables["RENTELIO_HOME"] = Dir;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(info))
            {
                if (!p.WaitForExit(60000))
                {
                    p.Kill();
                    Assert.Fail("Launcher " + info.Arguments + " did not end (a dialog?): " + Read("NtWebClient.log"));
                }
            }
        }

        /// <summary>The command lines of the processes running with this home.</summary>
        public string[] Running()
        {
            var found = new System.Collections.Generic.List<string>();
            foreach (string proc in Directory.GetDirectories("/proc"))
            {
                try
                {
                    string cmdline = File.ReadAllText(proc + "/cmdline").Replace('\0', ' ').Trim();
                    if (cmdline.Length > 0 && File.ReadAllText(proc + "/environ").Contains("RENTELIO_HOME=" + Dir + "\0"))
                        found.Add(Path.GetFileName(proc) + " " + cmdline);
                }
                catch (Exception)
                {
                }
            }
            return found.ToArray();
        }

        public void Dispose()
        {
            foreach (string proc in Running())
            {
                try { Process.GetProcessById(int.Parse(proc.Split(' ')[0])).Kill(); } catch (Exception) { }
            }
            Directory.Delete(Dir, true);
        }

        private void Link(string script, string name)
        {
            string target = Path.GetFullPath(Path.Combine(Bin, "..", "stubs", "programs", script));
            using (Process p = Process.Start("ln", "-s \"" + target + "\" \"" + Path.Combine(Dir, name) + "\""))
                p.WaitForExit();
        }
    }
}
