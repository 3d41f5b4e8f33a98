using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FR_MC_OS_Updater.Tests
{
    /// <summary>
    /// Stands in for the programmer unit on 127.0.0.1:2101 for one connection: answers each read
    /// with the next reply and keeps all it received.
    /// </summary>
    sealed class FakeUnit : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 2101);
        readonly Thread thread;
        readonly StringBuilder received = new StringBuilder();

        public FakeUnit(params string[] replies)
        {
            listener.Start();
            thread = new Thread(() =>
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        byte[] buffer = new byte[256];
                        int read, answered = 0;
                        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            received.Append(Encoding.ASCII.GetString(buffer, 0, read));
                            if (answered < replies.Length)
                            {
                                byte[] reply = Encoding.ASCII.GetBytes(replies[answered++]);
                                stream.Write(reply, 0, reply.Length);
                            }
                        }
                    }
                }
                catch (Exception) { }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>All it received, once the connection has ended.</summary>
        public string Received
        {
            get { thread.Join(5000); return received.ToString(); }
        }

        public void Dispose()
        {
            listener.Stop();
            thread.Join(5000);
        }
    }

    /// <summary>
    /// Reaches Form_Main's controls by name and its private members by reflection, and answers
    /// the modal dialogs it opens from a timer so that no test hangs on one.
    /// </summary>
    static class Ui
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static ToolStripMenuItem Menu(Form form, string name)
        {
            return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(top => top.DropDownItems.OfType<ToolStripMenuItem>().Concat(new[] { top }))
                .Single(item => item.Name == name);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(Private)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length)
                .Invoke(target, args);
        }

        public static object Field(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            return type.GetField(name, Private).GetValue(target);
        }

        public static void Press(Form form, params Keys[] keys)
        {
            foreach (Keys key in keys)
                Call(form, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>A file Form_Main keeps under ApplicationData, with its folder made.</summary>
        public static string DataFile(Form form, string field)
        {
            string path = ((string)Field(form, field)).Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        /// <summary>A new main window as Program makes it, started with no cfg.xml.</summary>
        public static Form_Main FreshForm()
        {
            using (Form_Main probe = new Form_Main())
                File.Delete(DataFile(probe, "Cfg_filename"));
            return new Form_Main();
        }

        /// <summary>Runs open while the first modal dialog that opens is handled by answer.</summary>
        public static void WithDialog(Action open, Action<Form> answer)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            Exception failure = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                try { answer(dialog); }
                catch (Exception err) { failure = err; dialog.Close(); }
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
            if (failure != null)
                throw failure;
        }

        /// <summary>Runs open and returns the text of the message box it shows, closing it.</summary>
        public static string MessageOf(Action open)
        {
            string text = null;
            WithDialog(open, box =>
            {
                text = (string)Field(box, "msgbox_text");
                box.Close();
            });
            return text;
        }

        public static void PumpUntil(Func<bool> done, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
