/*
 * Tests drive the WinForms downloader in this process against a local Python firmware server,
 * reached through the http_proxy variable. StandInServer is a class fixture built once for all
 * tests: it writes two random images, starts the server, collects its GET log lines and removes
 * everything on disposal. Each test gets a fresh shown Form1 and picks items in comboBox1 and
 * comboBox2. It then presses button1 while a timer answers the modal dialogs, and polls label1,
 * pumping messages, until its text matches the expected status.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ipswDownloader.Tests
{
    /// <summary>
    /// Starts stubs/firmware_server.py once, on a free port and a fresh folder of images, and points
    /// the program at it with the http_proxy setting: Mono reads that setting before its first
    /// request only. The current folder, where the save dialog first opens, is a fresh Downloads
    /// folder; Mono's save dialog then stays in the folder it last saved in.
    /// </summary>
    public class StandInServer : IDisposable
    {
        /// <summary>
        /// Images are written and served under these names, and the download test expects the saved
        /// file to carry the same name.
        /// </summary>
        public const string IPad = "iPad1,1_4.3.2_8H7_Restore.ipsw";
        public const string IPhone = "iPhone3,1_4.3.2_8H7_Restore.ipsw";
        public readonly string Stubs, Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly string Images, Downloads;
        /// <summary>
        /// Filled on the process's stderr reader thread, hence the lock in the handler; it is
        /// shared by every test in the class.
        /// </summary>
        public readonly List<string> Requests = new List<string>();
        readonly Process server;

        public StandInServer()
        {
            // Walks up from the test binary folder until a parent holds "stubs". TrimEnd('/')
            // makes GetDirectoryName drop a whole segment: "/a/b/bin/" becomes "/a/b/bin", then
            // "/a/b".
            Stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(Stubs, "stubs")))
            {
                Stubs = Path.GetDirectoryName(Stubs.TrimEnd('/'));
            }
            Stubs = Path.Combine(Stubs, "stubs");
            Images = Directory.CreateDirectory(Path.Combine(Root, "images")).FullName;
            Downloads = Directory.CreateDirectory(Path.Combine(Root, "Downloads")).FullName;
            Environment.CurrentDirectory = Downloads;
            // Seed 1 gives the same bytes on every run. The iPad image is 3158073 bytes, not a
            // whole number of MB; the iPhone image is exactly 8 MB, which the "/8 MB" label
            // pattern in CancelStopsARunningDownload relies on.
            var random = new Random(1);
            foreach (var image in new[] { new { Name = IPad, Size = 3 * 1048576 + 12345 }, new { Name = IPhone, Size = 8 * 1048576 } })
            {
                var bytes = new byte[image.Size];
                random.NextBytes(bytes);
                File.WriteAllBytes(Path.Combine(Images, image.Name), bytes);
            }
            // The port argument "0" pairs with the first line of standard output, which is read
            // below as the chosen port.
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Stubs, "firmware_server.py") + "\" 0 \"" + Images + "\" --delay 0.02")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Only lines containing "GET count as requests; other stderr output is dropped.
            server.ErrorDataReceived += (s, e) => { lock (Requests) { if (e.Data != null && e.Data.Contains("\"GET ")) Requests.Add(e.Data); } };
            server.BeginErrorReadLine();
            // ReadLine blocks until the server prints its port, so the proxy is set before the
            // fixture is handed to any test.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            // The server is ended before its images folder is removed.
            server.Kill();
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// Drives Form1 as Program creates it. Each test leaves the Downloads folder empty.
    /// </summary>
    public class Form1Tests : IClassFixture<StandInServer>, IDisposable
    {
        /// <summary>
        /// Must equal the save dialog's Text exactly, or PressDownload closes that dialog instead
        /// of answering it.
        /// </summary>
        const string SaveCaption = "Chose location to save your IPSW file";
        readonly StandInServer server;
        /// <summary>
        /// xUnit builds a new class instance per test, so every test starts from a newly
        /// constructed form.
        /// </summary>
        readonly Form1 form = new Form1();

        public Form1Tests(StandInServer server)
        {
            this.server = server;
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            foreach (string file in Directory.GetFiles(server.Downloads))
            {
                File.Delete(file);
            }
        }

        T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; Single throws if the name is missing or appears twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        void Choose(string device, string firmware)
        {
            // Device is set first because choosing it rebuilds comboBox2's items; a null firmware
            // clears the selection.
            Find<ComboBox>("comboBox1").SelectedItem = device;
            Find<ComboBox>("comboBox2").SelectedItem = firmware;
        }

        /// <summary>
        /// Presses Download. The dialog captioned <paramref name="caption"/> that it opens is
        /// answered with <paramref name="button"/> once; any other is closed. Returns every caption seen.
        /// </summary>
        List<string> PressDownload(string caption, string button)
        {
            var seen = new List<string>();
            // The main form is pre-marked as handled so the timer never closes it.
            var handled = new List<Form> { form };
            // A Forms timer ticks on this thread, and it keeps ticking inside a modal dialog's
            // nested message loop while PerformClick below is blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Except(handled).ToList())
                {
                    handled.Add(dialog);
                    seen.Add(dialog.Text);
                    // A second dialog with the same caption is closed, so the caption is answered
                    // only once.
                    if (dialog.Text != caption || seen.Count(c => c == caption) > 1)
                    {
                        dialog.Close();
                        continue;
                    }
                    var buttons = new List<Control> { dialog };
                    // Breadth-first walk: the list grows while it is iterated, so Count is re-read
                    // each pass.
                    for (int i = 0; i < buttons.Count; i++)
                    {
                        buttons.AddRange(buttons[i].Controls.Cast<Control>());
                    }
                    // Mnemonic ampersands are stripped, so "&Save" matches "Save"; Single throws
                    // if no such button exists.
                    var answer = (IButtonControl)buttons.Single(c => c is IButtonControl && c.Text.Replace("&", "") == button);
                    // Pressed after this tick, so that the timer goes on ticking in any dialog it opens.
                    dialog.BeginInvoke((Action)answer.PerformClick);
                }
            };
            timer.Start();
            Find<Button>("button1").PerformClick();
            // Dialogs opened after the click handler returns are no longer answered.
            timer.Dispose();
            return seen;
        }

        void WaitForLabel(string pattern)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!Regex.IsMatch(Find<Label>("label1").Text, pattern))
            {
                Assert.True(DateTime.Now < until, "label1 still shows \"" + Find<Label>("label1").Text + "\"");
                // Lets the form process pending updates to label1 on this thread between checks.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        void AssertReadyForDownload()
        {
            // A zero progress bar and an enabled button1 mark the form as back at its starting
            // state.
            Assert.Equal(0, Find<ProgressBar>("progressBar1").Value);
            Assert.True(Find<Button>("button1").Enabled);
        }

        [Fact]
        public void ChoosingADeviceRebuildsTheFirmwareList()
        {
            Choose("iPad 2", "4.3/8F191 (GSM)");
            Assert.Equal("4.3/8F191 (GSM)", Find<ComboBox>("comboBox2").Text);

            // A null firmware with the new device shows that the old firmware text is dropped and
            // the list holds only that device's entries.
            Choose("iPhone 4 (CDMA)", null);
            Assert.Equal(new object[] { "4.2.7/8E303" }, Find<ComboBox>("comboBox2").Items.Cast<object>());
            Assert.Equal("", Find<ComboBox>("comboBox2").Text);
        }

        [Fact]
        public void FirmwareThatAppleDoesNotHostOnlyWarns()
        {
            Choose("iPod Touch 1G", "2.0/5A347");
            // Only the warning appears, so no save dialog was opened for this firmware.
            Assert.Equal(new[] { "Unable to access." }, PressDownload("Unable to access.", "OK"));
        }

        [Fact]
        public void DownloadSavesTheImageUnderTheSuggestedName()
        {
            Choose("iPad", "4.3.2/8H7");
            Assert.Equal(new[] { SaveCaption }, PressDownload(SaveCaption, "Save"));
            WaitForLabel("^Download completed!$");

            Assert.Equal(File.ReadAllBytes(Path.Combine(server.Images, StandInServer.IPad)), File.ReadAllBytes(Path.Combine(server.Downloads, StandInServer.IPad)));
            AssertReadyForDownload();

            // The server lacks this image and answers 404.
            Choose("iPhone 4 (GSM)", "4.3/8F190");
            PressDownload(SaveCaption, "Save");
            WaitForLabel("^Download failed!$");
            AssertReadyForDownload();
        }

        [Fact]
        public void CancelInTheSaveDialogRequestsNothingAndLeavesAFreshStart()
        {
            // Requests accumulate across tests, so only entries after this count belong to this
            // test.
            int before = server.Requests.Count;
            Choose("iPad", "4.3.2/8H7");
            PressDownload(SaveCaption, "Cancel");
            Assert.Empty(Directory.GetFileSystemEntries(server.Downloads));
            AssertReadyForDownload();
            Assert.False(Find<Button>("button2").Enabled);

            PressDownload(SaveCaption, "Save");
            WaitForLabel("^Download completed!$");
            // Exactly one request for both presses means the cancelled save sent none.
            Assert.Single(server.Requests.Skip(before));
            Assert.True(File.Exists(Path.Combine(server.Downloads, StandInServer.IPad)));
        }

        [Fact]
        public void CancelStopsARunningDownload()
        {
            Choose("iPhone 4 (GSM)", "4.3.2/8H7");
            PressDownload(SaveCaption, "Save");
            // A leading digit of 1–9 excludes "0 MB", so the download is under way, e.g. "3 MB/8
            // MB " with its trailing space.
            WaitForLabel("^[1-9][0-9]* MB/8 MB $");
            Assert.False(Find<Button>("button1").Enabled);

            Find<Button>("button2").PerformClick();
            WaitForLabel("^Download stopped!$");
            AssertReadyForDownload();
            Assert.False(Find<Button>("button2").Enabled);
        }

        [Fact]
        public void TheLinkLabelOpensTheProjectPageInTheBrowser()
        {
            // Kept in Downloads so the per-test cleanup deletes it.
            string record = Path.Combine(server.Downloads, "browser.log");
            Environment.SetEnvironmentVariable("BROWSER", Path.Combine(server.Stubs, "browser"));
            Environment.SetEnvironmentVariable("STUB_BROWSER_LOG", record);

            // OnClick is protected, so it is invoked through reflection to raise Click as a user
            // click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Label>("label9"), new object[] { EventArgs.Empty });
            var until = DateTime.Now.AddSeconds(30);
            // Polls without failing; if the file never appears, ReadAllText below throws.
            while (!File.Exists(record) && DateTime.Now < until)
            {
                Thread.Sleep(50);
            }
            Assert.Equal("http://www.social.example/ipswDownloader\n", File.ReadAllText(record));
        }
    }
}
