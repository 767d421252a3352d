// Test harness: one UI thread for every test, the server stand-in on a copy of the site, the meta XML put where
// InitProgram reads it, InitProgram run as Program.Main runs it, and a closer that records and closes message boxes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using velvetixClass;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoReport.Tests
{
    public static class Harness
    {
        public static string Site, Url, Drive, Work;
        public static readonly List<string> Messages = new List<string>();
        /// <summary>Answers a modal dialog (a question, a file or input dialog) before the closer; true when it handled it.</summary>
        public static Func<Form, bool> Dialog;
        static Process server;
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static System.Windows.Forms.Timer closer;

        static Harness()
        {
            var t = new Thread(() =>
            {
                closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (s, e) => CloseDialogs();
                closer.Start();
                foreach (var a in queue.GetConsumingEnumerable()) a();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            Work = Path.Combine(Path.GetTempPath(), "artest" + Process.GetCurrentProcess().Id);
            Drive = Path.Combine(Work, "drive");
            Site = Path.Combine(Work, "site");
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            CopySite(FindSite(), Site, port);
            Directory.CreateDirectory(Path.Combine(Drive, "mten"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "Server.exe") + "\" \"" + Site + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            server.BeginOutputReadLine();
            EventHandler stop = (s, e) => { try { server.Kill(); } catch { } };
            AppDomain.CurrentDomain.ProcessExit += stop;
            AppDomain.CurrentDomain.DomainUnload += stop;
            for (int i = 0; i < 100; i++)
            {
                try { new WebClient().DownloadString(Url + "id"); break; } catch { Thread.Sleep(100); }
            }
        }

        static string FindSite()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "stubs", "server", "site"))) return Path.Combine(d.FullName, "stubs", "server", "site");
            throw new DirectoryNotFoundException("stubs/server/site");
        }

        /// <summary>Copies the site, pointing its URLs at this run's port and its local folders into this run's folder.</summary>
        static void CopySite(string from, string to, int port)
        {
            foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(to, f.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                byte[] data = File.ReadAllBytes(f);
                if (data.Take(8000).Contains((byte)0)) { File.WriteAllBytes(dest, data); continue; }
                File.WriteAllText(dest, Localize(File.ReadAllText(f)));
            }
            string Localize(string s) => s.Replace("127.0.0.1:8765", "127.0.0.1:" + port).Replace("/tmp/autoreport/", Work + "/");
        }

        /// <summary>Runs the action on the UI thread and waits for it; an exception in it fails the test.</summary>
        public static void Ui(Action a)
        {
            Exception err = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() => { try { a(); } catch (Exception e) { err = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (err != null) throw new Exception(err.Message, err);
        }

        /// <summary>Puts the site's meta XML sample where InitProgram reads it and runs InitProgram as Program.Main does.</summary>
        public static void Start(string meta)
        {
            Messages.Clear();
            Dialog = null;
            Directory.CreateDirectory(Path.Combine(Drive, "mten"));
            File.Copy(Path.Combine(Site, "meta", meta), Path.Combine(Drive, "mten", "metaXml.xml"), true);
            clsDef.velvetixDrive = Drive;
            clsMDef.debug = false;
            clsDef.dtJun = new System.Data.DataTable(); // a new process starts with an empty table
            clsFirst.InitProgram();
        }

        /// <summary>Processes window messages until the condition holds; false on time-out.</summary>
        public static bool Pump(Func<bool> until, int ms = 30000)
        {
            var sw = Stopwatch.StartNew();
            while (!until())
            {
                if (sw.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Shows the form and processes messages until its Shown work is done (no message left for a while).</summary>
        public static T Show<T>(T form, Func<T, bool> ready = null) where T : Form
        {
            form.Show();
            Pump(() => form.IsDisposed || (ready != null ? ready(form) : true));
            Idle();
            return form;
        }

        public static void Idle(int ms = 300)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(o);

        public static void Click(object o, string handler) =>
            o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, new object[] { o, EventArgs.Empty });

        public static string Saved(string name) => Path.Combine(Site, "saved", name);

        static void CloseDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!f.Modal || (Dialog != null && Dialog(f))) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f) as string);
                    f.Close();
                }
            }
        }
    }
}
