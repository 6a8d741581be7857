using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PacsInstallTool.Models;

namespace PacsInstallTool.Tests
{
    /// <summary>
    /// Drives the wizard's pages as a person would: types into their boxes, clicks their buttons,
    /// and closes the pages and message boxes that a click opens modally.
    /// </summary>
    public static class Wizard
    {
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public class Outcome
        {
            public readonly List<Form> Pages = new List<Form>();
            public readonly List<string> Messages = new List<string>();
        }

        /// <summary>
        /// Gives the wizard fresh shared settings.
        /// </summary>
        public static HelperModels NewModel()
        {
            HelperModels helper = new HelperModels();
            typeof(HelperModels).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, helper);
            return helper;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Members).GetValue(owner);
        }

        public static void Type(Form form, string box, string text)
        {
            Get<Control>(form, box).Text = text;
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        /// <summary>
        /// Clicks a button through its Click event, as the designer wired it.
        /// </summary>
        public static Outcome Click(Form form, string button, Func<Form, bool> handle = null)
        {
            Button target = Get<Button>(form, button);
            return Run(() => typeof(Control).GetMethod("OnClick", Members).Invoke(target, new object[] { EventArgs.Empty }), handle);
        }

        /// <summary>
        /// Runs an action while a timer watches for the forms it opens: a message box is read and
        /// closed, a page is recorded and handed to handle (closed when handle is null or returns
        /// true and gave it no DialogResult; handle returns false to be asked again next tick).
        /// </summary>
        public static Outcome Run(Action action, Func<Form, bool> handle = null)
        {
            Outcome outcome = new Outcome();
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            HashSet<Form> pending = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 30 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || (known.Contains(form) && !pending.Contains(form)))
                        continue;
                    if (known.Add(form))
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", Members);
                        if (text != null)
                        {
                            outcome.Messages.Add((string)text.GetValue(form));
                            form.Close();
                            continue;
                        }
                        outcome.Pages.Add(form);
                    }
                    if (handle == null || handle(form))
                    {
                        pending.Remove(form);
                        if (form.Visible && form.DialogResult == DialogResult.None)
                            form.Close();
                    }
                    else
                    {
                        pending.Add(form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return outcome;
        }

        /// <summary>
        /// A copy of stubs/release, the sample release package, as the code folder.
        /// </summary>
        public static string CopyRelease(string folder)
        {
            string release = Path.Combine(RepositoryRoot(), "stubs", "release");
            foreach (string file in Directory.GetFiles(release, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(folder, file.Substring(release.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return folder;
        }

        public static string RepositoryRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "PacsInstallTool.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pacs-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Serves one fixed answer on loopback to every request, and keeps the requests' bodies.
        /// </summary>
        public class WebSite : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public readonly List<string> Requests = new List<string>();
            public readonly string Url;

            public WebSite(string contentType, string answer)
            {
                int port = FreePort();
                Url = "127.0.0.1:" + port;
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Thread thread = new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context;
                        try
                        {
                            context = listener.GetContext();
                        }
                        catch (Exception)
                        {
                            return;
                        }
                        using (StreamReader reader = new StreamReader(context.Request.InputStream))
                        {
                            lock (Requests)
                                Requests.Add(context.Request.Url.AbsolutePath + "\n" + reader.ReadToEnd());
                        }
                        byte[] body = Encoding.UTF8.GetBytes(answer);
                        context.Response.ContentType = contentType;
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        public static int FreePort()
        {
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
