/*
 * Shared set-up of the UI tests: loads the program's data as Program does, starts the device
 * stand-in in this process on a free loopback port, connects the data manager to it over TCP and gives the
 * connected product master access. Also hosts a view in a shown form, runs the main window's
 * screen-switch calls on it, answers the dialogs a job opens, and reads a PDF's text back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using ConfigurationTool.Src.Ui.Reports;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using SESecurity;
using Xunit;

namespace ConfigurationTool.Tests.UiTests
{
    public class UiDeviceFixture : IDisposable
    {
        private readonly DeviceStandIn.StandInServer _standIn;

        public UiDeviceFixture()
        {
            // A connection another test class left open is closed first.
            DataManager.Instance.Disconnect();
            DataManager.Instance.LoadData();
            if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
            {
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new ReportFontResolver();
            }

            _standIn = DeviceStandIn.Program.CreateServer(SelvaVio.Devices.DeviceType.VENUS);
            _standIn.Start(0);

            ConnectionData connectionData = new ConnectionData();
            connectionData.SelectedConnectionType = ConnectionData.ConnectionType.TCP;
            connectionData.SelectedTCPConnectionData.TcpIP = "127.0.0.1";
            connectionData.SelectedTCPConnectionData.TcpPort = _standIn.Port.ToString();
            Assert.True(DataManager.Instance.Connect(connectionData));
            Product.AccessLevelData = new AccessLevelData(AccessLevels.MasterAccess, "", "");
        }

        public SEProduct Product
        {
            get { return DataManager.Instance.GetSelectedProduct(); }
        }

        public void Dispose()
        {
            DataManager.Instance.Disconnect();
            _standIn.Dispose();
        }

        /// <summary>
        /// Shows the view in a form and makes the main window's refresh and screen-switch calls on
        /// it.
        /// </summary>
        public static Form Show(SEUserControl view, SEProduct product)
        {
            Form form = new Form();
            form.Size = new System.Drawing.Size(800, 450);
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            AnsweringDialogs(() =>
            {
                form.Show();
                // The main window's refresh reads the product's spec before it switches screen.
                product.DataUpdate_Spec(true);
                view.SetupDataConnections();
                view.FinalizeControl(product);
                view.UpdateByVersion(product.CommBoard.DeviceSWVersion);
                view.UpdateScreenTexts();
                view.UpdateUI(product);
                Application.DoEvents();
            });
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs the action while a timer answers its modal dialogs: a message box by its first
        /// button (its caption is kept), a file dialog by the next answer as the file name, any
        /// other dialog by clicking the button the next answer names. Returns the captions.
        /// </summary>
        public static List<string> AnsweringDialogs(Action action, params string[] answers)
        {
            List<string> captions = new List<string>();
            Queue<string> pending = new Queue<string>(answers);
            HashSet<Form> answered = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToList())
                    {
                        answered.Add(open);
                        List<Control> controls = AllControls(open);
                        if (open.GetType().FullName.Contains("MessageBox"))
                        {
                            captions.Add(open.Text);
                            controls.OfType<Button>().First().PerformClick();
                        }
                        else if (open.GetType().Name == "DialogForm")
                        {
                            controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = pending.Dequeue();
                            controls.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
                        }
                        else
                        {
                            string name = pending.Dequeue();
                            controls.OfType<Button>().First(b => b.Name == name).PerformClick();
                        }
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return captions;
        }

        /// <summary>
        /// The text a PDF shows, a line per drawn string, read back through the glyph-to-Unicode
        /// maps of its fonts.
        /// </summary>
        public static string PdfText(string path)
        {
            PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.ReadOnly);
            Dictionary<int, char> glyphs = new Dictionary<int, char>();
            StringBuilder content = new StringBuilder();
            foreach (PdfPage page in document.Pages)
            {
                foreach (PdfItem font in page.Resources.Elements.GetDictionary("/Font").Elements.Values)
                {
                    PdfDictionary toUnicode = ((PdfDictionary)((PdfReference)font).Value).Elements.GetDictionary("/ToUnicode");
                    foreach (Match range in Regex.Matches(Encoding.ASCII.GetString(toUnicode.Stream.UnfilteredValue), @"<(\w{4})><(\w{4})><(\w{4})>"))
                    {
                        int first = Convert.ToInt32(range.Groups[1].Value, 16);
                        for (int glyph = first; glyph <= Convert.ToInt32(range.Groups[2].Value, 16); glyph++)
                        {
                            glyphs[glyph] = (char)(Convert.ToInt32(range.Groups[3].Value, 16) + glyph - first);
                        }
                    }
                }
                foreach (PdfItem stream in page.Contents.Elements)
                {
                    content.Append(Encoding.ASCII.GetString(((PdfDictionary)((PdfReference)stream).Value).Stream.UnfilteredValue));
                }
            }
            StringBuilder text = new StringBuilder();
            foreach (Match shown in Regex.Matches(content.ToString(), @"<([\w\s]+)>\s*Tj"))
            {
                string hex = Regex.Replace(shown.Groups[1].Value, @"\s", "");
                for (int i = 0; i + 4 <= hex.Length; i += 4)
                {
                    text.Append(glyphs[Convert.ToInt32(hex.Substring(i, 4), 16)]);
                }
                text.Append('\n');
            }
            return text.ToString();
        }

        /// <summary>
        /// A press and release of the control's left mouse button, as the user makes it.
        /// </summary>
        public static void Click(Control control)
        {
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
            }
        }

        private static List<Control> AllControls(Control parent)
        {
            List<Control> all = new List<Control>();
            foreach (Control control in parent.Controls)
            {
                all.Add(control);
                all.AddRange(AllControls(control));
            }
            return all;
        }

        /// <summary>
        /// Pumps messages for the given time.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            WaitFor(() => false, milliseconds);
        }

        /// <summary>
        /// Pumps messages until the condition holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }
    }

    [CollectionDefinition("UiDevice")]
    public class UiDeviceCollection : ICollectionFixture<UiDeviceFixture>
    {
    }
}
