using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TallePageVE.Formularios;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TallePageVE.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would, from inside their modal loops. It closes the
    /// message boxes they raise, keeping their texts, and reads what the printer stand-in received
    /// on standard output.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly StringWriter printer = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public Ui()
        {
            Console.SetOut(printer);
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)Field(box, "msgbox_text"));
                    box.Close();
                }
            };
            closer.Start();
            Directory.CreateDirectory(folder);
        }

        public string[] Commands
        {
            get { return printer.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries); }
        }

        /// <summary>Shows the main window and answers the printer model question.</summary>
        public MainForm Start()
        {
            MainForm main = new MainForm();
            Dialog<frmPrinterSelect>(main.Show, f => Click(f, "btnTD1140"));
            return main;
        }

        public string Save(Bitmap picture)
        {
            string file = Path.Combine(folder, "logo" + Directory.GetFiles(folder).Length + ".png");
            picture.Save(file, ImageFormat.Png);
            return file;
        }

        /// <summary>Clicks the logo preview and picks the file in the open dialog.</summary>
        public static void Load(LogoForm logo, string file)
        {
            Dialog(f => f.GetType().Name == "DialogForm", () => Click(logo, "Pic1"), f =>
            {
                f.Controls.OfType<ComboBox>().Single(c => c.Text == "Archivo de Imagen").Text = file;
                // Mono's dialog draws thumbnails on a thread that waits for the message loop while it
                // holds a lock, and closing the dialog waits for that lock: stop it first, with the
                // loop running.
                object thumbnails = Field(f.Controls.Cast<Control>().Single(c => c.GetType().Name == "MWFFileView"), "thumbCreator");
                if (thumbnails != null)
                {
                    object gate = Field(thumbnails, "lockobject");
                    while (!Monitor.TryEnter(gate))
                        Application.DoEvents();
                    thumbnails.GetType().GetField("stopped", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(thumbnails, true);
                    Monitor.Exit(gate);
                }
                Click(f.Controls.OfType<Button>().Single(b => b.Text == "Open"));
            });
        }

        public static void Dialog<T>(Action open, Action<T> act) where T : Form
        {
            Dialog(f => f is T, open, f => act((T)f));
        }

        /// <summary>
        /// Runs act on the dialog once open shows it; what act leaves open is closed. An exception
        /// in act is thrown again once the dialog has closed.
        /// </summary>
        public static void Dialog(Func<Form, bool> match, Action open, Action<Form> act)
        {
            ExceptionDispatchInfo error = null;
            bool shown = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                timer.Stop();
                shown = true;
                try { act(form); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                if (form.Visible)
                    form.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            if (error != null)
                error.Throw();
            Assert.True(shown, "the dialog did not open");
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Click(Find(parent, name));
        }

        /// <summary>Buttons and radio buttons are clicked; other controls get the click event.</summary>
        public static void Click(Control control)
        {
            MethodInfo perform = control.GetType().GetMethod("PerformClick", Type.EmptyTypes);
            if (perform != null)
                perform.Invoke(control, null);
            else
                Raise(control, "OnClick");
        }

        /// <summary>A drag of the slider that ends at value.</summary>
        public static void Scroll(TrackBar bar, int value)
        {
            bar.Value = value;
            Raise(bar, "OnScroll");
        }

        public static void Raise(Control control, string handler)
        {
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Lets the message loop run, so timers tick.</summary>
        public static void Wait(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            closer.Dispose();
            Console.SetOut(console);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
