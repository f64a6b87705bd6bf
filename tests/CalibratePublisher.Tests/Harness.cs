using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalibratePublisher.Tests
{
    /// <summary>
    /// Starts the program's main window on the robot stand-in, as Main does, and reaches into the
    /// screens' private controls and handlers.
    /// </summary>
    static class Program
    {
        public const string RobotName = "Test Robot";

        public static Form1 Start(int type, string printer = "", int? pcDrives = null, int? discs = null,
            bool setupDrives = false, Languages language = Languages.LANG_ENGLISH, int? nonUsbDrives = null)
        {
            Environment.SetEnvironmentVariable("PTROBOT_TYPE", type.ToString());
            Environment.SetEnvironmentVariable("PTROBOT_DESC", RobotName);
            Environment.SetEnvironmentVariable("PTROBOT_PC_DRIVES", pcDrives?.ToString());
            Environment.SetEnvironmentVariable("PTROBOT_DISCS", discs?.ToString());
            Environment.SetEnvironmentVariable("PTROBOT_NON_USB_DRIVES", nonUsbDrives?.ToString());
            var form = new Form1();
            form.sPrinter = printer;
            form.fOnlySetupDrives = setupDrives;
            form.Language = language;
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>Runs a control's event handler, such as a button's click handler.</summary>
        public static void Click(object owner, string handler, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                Call(owner, handler, owner, EventArgs.Empty);
            }
        }

        /// <summary>The robot's extended status, as the screens read it.</summary>
        public static PTRobot.PTRobotStatus2 Status2(Form1 form)
        {
            var status = new PTRobot.PTRobotStatus2();
            form.myRobot.GetRobotStatus2(form.myRobotHandle, ref status);
            return status;
        }

        /// <summary>Opens a tab of the main window as a click on it does.</summary>
        public static void OpenTab(Form1 form, string tab)
        {
            Get<DevComponents.DotNetBar.RibbonTabItem>(form, "ribbonTabItem" + tab).Select();
            Click(form, "ribbonTabItem" + tab + "_Click");
        }

        public static string Text(object owner, string control)
        {
            return Get<Control>(owner, control).Text;
        }

        /// <summary>Pumps the message loop until the condition holds.</summary>
        public static void Until(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The 100-byte status block the screens read through the printer port.</summary>
        public static byte[] StatusBlock(Form1 form)
        {
            var block = new byte[100];
            form.ReadBytesFromPrinter(block, 100);
            return block;
        }
    }

    /// <summary>
    /// Answers every modal dialog that opens while it lives, and keeps the text each one showed.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        private readonly DialogResult answer;
        private readonly Thread watcher;
        private volatile bool done;
        private readonly List<string> texts = new List<string>();

        public Dialogs(DialogResult answer = DialogResult.OK)
        {
            this.answer = answer;
            watcher = new Thread(Watch) { IsBackground = true };
            watcher.Start();
        }

        public string[] Texts
        {
            get { lock (texts) return texts.ToArray(); }
        }

        private void Watch()
        {
            var answered = new HashSet<Form>();
            while (!done)
            {
                Thread.Sleep(50);
                Form[] forms;
                try
                {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (Form form in forms.Where(f => f.Modal && f.IsHandleCreated && answered.Add(f)))
                {
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    lock (texts) texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
                    form.BeginInvoke((Action)(() => form.DialogResult = answer));
                }
            }
        }

        public void Dispose()
        {
            done = true;
            watcher.Join();
        }
    }

    /// <summary>
    /// Collects the lines the stand-in prints to standard error while it lives.
    /// </summary>
    sealed class StandInLog : IDisposable
    {
        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int fd2);
        [DllImport("libc")] private static extern int open(string path, int flags, int mode);
        [DllImport("libc")] private static extern int close(int fd);

        private readonly string path = Path.GetTempFileName();
        private int saved;

        public StandInLog()
        {
            saved = dup(2);
            int file = open(path, 1 | 64 | 512, Convert.ToInt32("644", 8));
            dup2(file, 2);
            close(file);
        }

        public string Text
        {
            get { return File.ReadAllText(path); }
        }

        public void Dispose()
        {
            if (saved >= 0)
            {
                dup2(saved, 2);
                close(saved);
                saved = -1;
            }
        }
    }

    /// <summary>
    /// Moves the two Drives.ini files that the program uses aside while it lives, and puts them
    /// back afterwards.
    /// </summary>
    sealed class DrivesIni : IDisposable
    {
        private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PTI");
        public static readonly string BurnService = Path.Combine(Folder, "PTBurnService", "Drives.ini");
        public static readonly string Publisher = Path.Combine(Folder, "PTPublisher", "Drives.ini");

        public DrivesIni()
        {
            foreach (string file in new[] { BurnService, Publisher })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                if (File.Exists(file))
                {
                    File.Move(file, file + ".saved");
                }
            }
        }

        public void Dispose()
        {
            foreach (string file in new[] { BurnService, Publisher })
            {
                File.Delete(file);
                if (File.Exists(file + ".saved"))
                {
                    File.Move(file + ".saved", file);
                }
            }
        }
    }
}
