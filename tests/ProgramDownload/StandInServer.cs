/*
 * Writes a catalogue.xml and one file per program into a new temporary folder, then starts
 * EllerenServer.exe under mono as a child process on a loopback port. It also points the program
 * wizard's service URL at that server. Dispose kills the process. SetServiceUrl is also called on
 * its own to aim the wizard at an address where no server runs.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TelriVik.Program;

namespace Tests.ProgramDownload
{
    /// <summary>
    /// The stand-in web service (bin/EllerenServer.exe) on a free loopback port, serving a catalogue of
    /// programs from a new folder, with the program-download wizard's web-service URL setting pointed at it.
    /// </summary>
    internal sealed class StandInServer : IDisposable
    {
        public readonly string Folder;
        private readonly Process process;

        /// <param name="programs">one program a line: softwareVersion, file size, and an updataSize attribute or null</param>
        public StandInServer(params object[][] programs)
        {
            Folder = Path.Combine(Path.GetTempPath(), "srv" + Path.GetRandomFileName());
            Directory.CreateDirectory(Folder);
            StringBuilder catalogue = new StringBuilder("<catalogue>");
            foreach (object[] program in programs)
            {
                string file = "prog" + program[0] + ".zip";
                // Each file is filled from a Random seeded with its size, so equal sizes give
                // equal bytes on every run.
                byte[] data = new byte[(int)program[1]];
                new Random((int)program[1]).NextBytes(data);
                File.WriteAllBytes(Path.Combine(Folder, file), data);
                // When program[2] is given, it becomes an updataSize attribute, which may differ
                // from the file's real size.
                catalogue.AppendFormat("<program softwareVersion=\"{0}\" requireVersion=\"1.0.0.0\" versionTitle=\"Program {0}\" file=\"{1}\"{2} />",
                    program[0], file, program[2] == null ? "" : " updataSize=\"" + program[2] + "\"");
            }
            File.WriteAllText(Path.Combine(Folder, "catalogue.xml"), catalogue.Append("</catalogue>").ToString());

            // Binding to port 0 lets the system pick a free port, which is read and then released
            // for the server to use.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string exe = Path.Combine(Path.GetDirectoryName(typeof(StandInServer).Assembly.Location), "EllerenServer.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + Folder + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // Waits for the server's first line of output before the URL is set and the
            // constructor returns.
            process.StandardOutput.ReadLine();
            SetServiceUrl("http://127.0.0.1:" + port + "/elleren.asmx");
        }

        /// <summary>Points the wizard's web-service URL setting (Settings / app.config) at url.</summary>
        public static void SetServiceUrl(string url)
        {
            // The Settings class is found by reflection in the wizard's assembly. Its Default
            // instance is then changed in memory through the ApplicationSettingsBase indexer.
            Type settings = typeof(WzdMainForm).Assembly.GetType("TelriVik.Program.Properties.Settings");
            ApplicationSettingsBase values = (ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null, null);
            values["AppWebcProgram_elleren_elleren"] = url;
        }

        public byte[] FileOf(string softwareVersion)
        {
            return File.ReadAllBytes(Path.Combine(Folder, "prog" + softwareVersion + ".zip"));
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
