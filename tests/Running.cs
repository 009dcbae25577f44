using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using MySqlConnector;

namespace ActivAssureChanges.Tests
{
    /// <summary>
    /// Starts the policy system stand-in on its data and the example host as built, with a copy of
    /// its App.config in which the given settings are changed; stops both when disposed.
    /// </summary>
    sealed class Running : IDisposable
    {
        /// <summary>
        /// For an output folder such as X/tests/bin/Debug/net48, configuration is Debug and root is
        /// X, four parents up; both build paths in Start rely on this layout.
        /// </summary>
        static readonly DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        static readonly string root = output.Parent.Parent.Parent.Parent.FullName;
        static readonly string configuration = output.Parent.Name;

        /// <summary>
        /// A fresh folder per instance, so each run edits its own copy of the config and never the
        /// built one.
        /// </summary>
        readonly string hostCopy = Path.Combine(Path.GetTempPath(), "ActivAssureChanges.Host." + Guid.NewGuid());
        string connectionString;
        int lastLogIdBefore;
        Process policySystem, host;

        /// <summary>
        /// Settings come as key/value pairs; for example, new Running("saveProposal", PolicySystem
        /// + "missing") changes that one setting.
        /// </summary>
        public Running(params string[] settings)
        {
            try
            {
                Start(settings);
            }
            catch
            {
                // If any step fails, no caller ever gets an instance to dispose, so whatever was
                // started is killed and the copied folder removed before the exception goes on.
                Dispose();
                throw;
            }
        }

        void Start(string[] settings)
        {
            policySystem = Start(Path.Combine(root, "stubs", "PolicySystem", "bin", configuration, "net48", "PolicySystem.exe"));
            string built = Path.Combine(root, "example", "bin", configuration, "net48");
            Directory.CreateDirectory(hostCopy);
            foreach (string file in Directory.GetFiles(built))
            {
                File.Copy(file, Path.Combine(hostCopy, Path.GetFileName(file)));
            }
            string config = Path.Combine(hostCopy, "ActivAssureChanges.Host.exe.config");
            XDocument document = XDocument.Load(config);
            // Steps two at a time, so an odd count makes settings[i + 1] throw; Single throws when
            // a key is missing from the config or appears twice.
            for (int i = 0; i < settings.Length; i += 2)
            {
                document.Descendants("add").Single(e => (string)e.Attribute("key") == settings[i]).SetAttributeValue("value", settings[i + 1]);
            }
            document.Save(config);
            // Taken from the same copied config that the host reads, so the test queries the
            // database the host logs to.
            connectionString = document.Descendants("add").Single(e => (string)e.Attribute("name") == "DAL").Attribute("connectionString").Value;
            // Recorded before the host starts, so Log sees only rows of this run; on an empty
            // table COALESCE gives 0 and Log returns every row.
            lastLogIdBefore = int.Parse(Query("SELECT COALESCE(MAX(LogId), 0) FROM TPA_ServiceLog")[0][0]);
            host = Start(Path.Combine(hostCopy, "ActivAssureChanges.Host.exe"));
        }

        /// <summary>
        /// The log rows written since the start, oldest first: request address, request, reply.
        /// </summary>
        public List<string[]> Log()
        {
            return Query("SELECT RequestUri, RequestMessage, ResponseMessage FROM TPA_ServiceLog WHERE LogId > @lastLogIdBefore ORDER BY LogId");
        }

        List<string[]> Query(string sql)
        {
            var rows = new List<string[]>();
            using (var connection = new MySqlConnection(connectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                // Every query gets this parameter; the one in Start runs while it is still 0 and
                // does not use it.
                command.Parameters.AddWithValue("@lastLogIdBefore", lastLogIdBefore);
                connection.Open();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each column becomes a string, or null for a database NULL, so rows
                        // compare directly with reply bodies.
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i))).ToArray());
                    }
                }
            }
            return rows;
        }

        // Waits for the program's first line, which it prints once it listens.
        static Process Start(string exe)
        {
            // Runs the exe under mono with its output redirected; the child inherits this
            // process's environment, which the culture test relies on.
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Task<string> ready = process.StandardOutput.ReadLineAsync();
            // Gives up after 60 seconds, or when the output ends before any line is printed, as it
            // does for a program that exits at once.
            if (!ready.Wait(TimeSpan.FromSeconds(60)) || ready.Result == null)
            {
                process.Kill();
                throw new InvalidOperationException(exe + " did not start");
            }
            return process;
        }

        public void Dispose()
        {
            foreach (Process process in new[] { host, policySystem }.Where(p => p != null && !p.HasExited))
            {
                process.Kill();
                process.WaitForExit();
            }
            if (Directory.Exists(hostCopy))
            {
                Directory.Delete(hostCopy, true);
            }
        }
    }
}
