using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TEMPerV21.Tests
{
    static class Helpers
    {
        /// <summary>Writes the stand-in thermometer's file, or removes it when text is null.</summary>
        public static void Device(string text)
        {
            string path = Path.Combine(Path.GetTempPath(), "temperv21-test-device.txt");
            Environment.SetEnvironmentVariable("TEMPER_DEVICE", path);
            if (text == null) File.Delete(path); else File.WriteAllText(path, text);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Opens the remote monitoring window from the main window's menu.</summary>
        public static TestClient.frmClient OpenRemote(TEMPer2 main)
        {
            ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[3].PerformClick();
            return Application.OpenForms.OfType<TestClient.frmClient>().Single();
        }

        /// <summary>Pumps the UI until the condition holds or the seconds run out.</summary>
        public static bool Until(Func<bool> condition, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>Runs the action and closes each message box it shows, waiting for one; returns their texts.</summary>
        public static List<string> MessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                Until(() => texts.Count > 0, 5);
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
