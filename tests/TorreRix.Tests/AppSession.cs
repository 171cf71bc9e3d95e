using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// The app as a user runs it (README, Start): the server stand-in on 127.0.0.1:5080 with fresh seed data, and the app
    /// started from its MainLauncher activity by the Android host program on a new HOME, driven by typed commands. The HOME is a
    /// provisioned device (README's provisioning command: the workflow as a successful first launch saves it), or a fresh install.
    /// </summary>
    internal sealed class AppSession : IDisposable
    {
        private readonly Process server;
        private readonly Process host;
        private readonly StringBuilder serverLog = new StringBuilder();
        private readonly StringBuilder output = new StringBuilder();
        private readonly string home = Path.Combine(Path.GetTempPath(), "torrerix-app-" + Guid.NewGuid().ToString("N"));

        /// <summary>The screen the host printed last.</summary>
        public string Screen { get; private set; } = string.Empty;

        public string Home => home;

        /// <summary>All the host printed so far, with the "> " records of what the app asked of the system.</summary>
        public string Output { get { lock (output) return output.ToString(); } }

        /// <summary>The requests the server got, one "METHOD /path status" a line.</summary>
        public string ServerLog
        {
            get
            {
                lock (serverLog)
                    return string.Join("\n", Regex.Matches(serverLog.ToString(), @"Request finished HTTP/[\d.]+ (\w+) https?://[^/]+(\S+) - (\d+)")
                        .Select(m => m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value));
            }
        }

        private AppSession(string serverArguments, bool fresh, string hostArguments)
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "TorreRix.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string configuration = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;
            server = Run(Path.Combine(root, "stubs", "DispatchServer", "bin", configuration, "net10.0", "DispatchServer.dll"),
                "--urls http://127.0.0.1:5080 " + serverArguments, serverLog);
            for (int i = 0; i < 100 && !Listening(); i++)
                Thread.Sleep(100);
            Directory.CreateDirectory(Path.Combine(home, "Documents", "Workflow"));
            if (!fresh)
            {
                string xml = File.ReadAllText(Path.Combine(root, "TorreRix.AndroidMobile", "Assets", "Workflow.xml"));
                using var packed = new MemoryStream();
                using (var gzip = new GZipStream(packed, CompressionLevel.Optimal, true))
                    gzip.Write(Encoding.UTF8.GetBytes(xml.Replace("<Options ", "<Options CodeLicence=\"TRXDEMO\" ")));
                File.WriteAllText(Path.Combine(home, "Documents", "Workflow", "-2038069760"), Convert.ToBase64String(packed.ToArray()));
            }
            host = Run(Path.Combine(root, "stubs", "Android", "Host", "bin", configuration, "net10.0", "AndroidHost.dll"),
                "--sdcard " + Path.Combine(home, "sdcard") + " " + hostArguments, output);
        }

        /// <summary>Starts the server and the app (on a fresh install when asked) and waits for the sign-in screen (or waitFor).</summary>
        public static AppSession Start(string serverArguments = "", bool fresh = false, string waitFor = "#authButton", string hostArguments = "")
        {
            var session = new AppSession(serverArguments, fresh, hostArguments);
            session.Read();
            session.WaitFor(waitFor, 60);
            return session;
        }

        /// <summary>Signs in and returns the screen once the sign-in screen is gone (or a dialog came).</summary>
        public string SignIn(string user = "driver", string password = "driver123")
        {
            Type("userEditText", user);
            Type("passwordEditText", password);
            Tap("authButton");
            return WaitUntil(s => !s.Contains("#authButton") || s.Contains("/ dialog"), 60);
        }

        public string Tap(string idOrText) => Send("tap " + idOrText);

        public string Type(string id, string text) => Send("type " + id + " " + text);

        public string Back() => Send("back");

        public string Key(string text) => Send("key " + text);

        /// <summary>The screen once it contains the text; the test fails with the last screen if it does not come.</summary>
        public string WaitFor(string text, int seconds = 30) => WaitUntil(s => s.Contains(text), seconds, text);

        public string WaitUntil(Func<string, bool> condition, int seconds = 30, string what = null)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition(Screen))
            {
                if (DateTime.UtcNow > end || host.HasExited)
                    Assert.Fail("Waited for " + (what ?? "the screen") + "; last screen:\n" + Screen);
                Thread.Sleep(300);
                Send("screen");
            }
            return Screen;
        }

        /// <summary>Types one command and returns what the host printed for it.</summary>
        public string Send(string command)
        {
            host.StandardInput.WriteLine(command);
            host.StandardInput.Flush();
            return Read();
        }

        // What the host printed since the last command, once it has printed a screen and gone quiet.
        private int read;

        private string Read()
        {
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            int length = -1;
            while (DateTime.UtcNow < end && !host.HasExited)
            {
                Thread.Sleep(250);
                string all = Output;
                if (all.Length == length && all.IndexOf("== ", read, StringComparison.Ordinal) >= 0)
                    break;
                length = all.Length;
            }
            string printed = Output.Substring(read);
            read += printed.Length;
            int screen = printed.LastIndexOf("== ", StringComparison.Ordinal);
            if (screen >= 0)
                Screen = printed.Substring(screen);
            return printed;
        }

        private Process Run(string dll, string arguments, StringBuilder log)
        {
            var start = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + arguments)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(dll),
            };
            start.Environment["HOME"] = home;
            var process = new Process { StartInfo = start };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static bool Listening()
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", 5080);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            foreach (Process process in new[] { host, server })
            {
                try
                {
                    if (!process.HasExited)
                        process.Kill(true);
                    process.WaitForExit(5000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            try
            {
                Directory.Delete(home, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
