/*
 * Lets the user pick a device and a firmware build, then downloads the matching restore file to a
 * path they choose. Choosing a device fills the version list from fixed strings. The Download
 * handler then compares the two selected texts against fixed pairs to get a download address and a
 * suggested file name, shows the save dialog, and starts an asynchronous transfer on the one
 * shared WebClient. ProgressChanged and Completed report the running transfer in the progress bar
 * and status label, and the Cancel button stops it. The fields downloadLink and Saved_File carry
 * the choice through a single click and are null again by the time that click has been handled.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;


namespace ipswDownloader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The WebClient field is created by its initializer before this body runs.
        /// InitializeComponent builds the controls and wires their Click and SelectedIndexChanged
        /// handlers, so the form is usable as soon as it returns.
        /// </summary>
        public Form1()
        {
            // Must stay the first call here, because every later reference to comboBox1, comboBox2
            // or the buttons needs the controls it creates.
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the version list each time the device selection changes. The device names
        /// tested here must match the Designer's comboBox1 items exactly. Each version text added
        /// here must also match, character for character, a test in button1_Click under the same
        /// device. An entry that has no matching test still shows in the list, but a click on
        /// Download then starts nothing.
        /// </summary>
        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Old entries are removed first so the versions of two devices never mix in the list.
            comboBox2.Items.Clear();
            // Clears the shown text, so a version picked for the previous device does not stay in
            // comboBox2.Text, which button1_Click reads.
            comboBox2.ResetText();
            // The device tests are separate ifs rather than else-if. comboBox1 is a drop-down
            // list, so its Text equals exactly one item or is empty, and at most one block adds
            // entries. When no block matches, comboBox2 stays empty.
            if (comboBox1.Text == "iPod Touch 1G")
            {
                comboBox2.Items.Add("1.1/3A101a");
                comboBox2.Items.Add("1.1.1/3A110a");
                comboBox2.Items.Add("1.1.2/3B48b");
                comboBox2.Items.Add("1.1.3/4A93");
                comboBox2.Items.Add("1.1.4/4A102");
                comboBox2.Items.Add("1.1.5/4B1");
                // Several entries for this device have no address in button1_Click and only show a
                // warning there. They are listed all the same so the user can see the build
                // exists.
                comboBox2.Items.Add("2.0/5A347");
                comboBox2.Items.Add("2.0.1/5B108");
                comboBox2.Items.Add("2.0.2/5C1");
                comboBox2.Items.Add("2.1/5F137");
                comboBox2.Items.Add("2.2/5G77");
                comboBox2.Items.Add("2.2.1/5H11");
                comboBox2.Items.Add("3.0/7A341");
                comboBox2.Items.Add("3.1.2/7D11");
                comboBox2.Items.Add("3.1.3/7E18");
            }

            // Two entries here end in an upper-case "A", while the file names in button1_Click use
            // a lower-case "a". string == is ordinal and case-sensitive, so the upper-case form
            // has to stay identical in both handlers.
            if (comboBox1.Text == "iPod Touch 2G")
            {
                comboBox2.Items.Add("2.1.1/5F138");
                comboBox2.Items.Add("2.2/5G77A");
                comboBox2.Items.Add("2.2.1/5H11A");
                comboBox2.Items.Add("3.0/7A341");
                comboBox2.Items.Add("3.1.2/7D11");
                comboBox2.Items.Add("3.1.3/7E18");
                comboBox2.Items.Add("4.0/8A293");
                comboBox2.Items.Add("4.1/8B117");
                // "4.2/8C148" and the next entry "4.2.1/8C148" are different texts, but
                // button1_Click maps both to the same address and file name.
                comboBox2.Items.Add("4.2/8C148");
                comboBox2.Items.Add("4.2.1/8C148");
            }

            if (comboBox1.Text == "iPod Touch 3G")
            {
                comboBox2.Items.Add("3.1.1/7C145");
                comboBox2.Items.Add("3.1.2/7D11");
                comboBox2.Items.Add("3.1.3/7E18");
                comboBox2.Items.Add("4.0/8A293");
                comboBox2.Items.Add("4.1/8B117");
                comboBox2.Items.Add("4.2.1/8C148");
                comboBox2.Items.Add("4.3/8F190");
                comboBox2.Items.Add("4.3.2/8H7");
            }

            // This device starts at build 8B118. Other devices list 4.1 as 8B117, so the exact
            // text here must not be copied from them.
            if (comboBox1.Text == "iPod Touch 4G")
            {
                comboBox2.Items.Add("4.1/8B118");
                comboBox2.Items.Add("4.2.1/8C148");
                comboBox2.Items.Add("4.3/8F190");
                comboBox2.Items.Add("4.3.2/8H7");
            }

            // This device has the longest list. Every entry has its own address in button1_Click,
            // so no warning appears for it.
            if (comboBox1.Text == "iPhone 2G")
            {
                comboBox2.Items.Add("1.0/1A543a");
                comboBox2.Items.Add("1.0.1/1C25");
                comboBox2.Items.Add("1.0.2/1C28");
                comboBox2.Items.Add("1.1.1/3A109a");
                comboBox2.Items.Add("1.1.2/3B48b");
                comboBox2.Items.Add("1.1.3/4A93");
                comboBox2.Items.Add("1.1.4/4A102");
                comboBox2.Items.Add("2.0/5A347");
                comboBox2.Items.Add("2.0.1/5B108");
                comboBox2.Items.Add("2.0.2/5C1");
                comboBox2.Items.Add("2.1/5F136");
                comboBox2.Items.Add("2.2/5G77");
                comboBox2.Items.Add("2.2.1/5H11");
                comboBox2.Items.Add("3.0/7A341");
                comboBox2.Items.Add("3.0.1/7A400");
                comboBox2.Items.Add("3.1/7C144");
                comboBox2.Items.Add("3.1.2/7D11");
                comboBox2.Items.Add("3.1.3/7E18");
            }

            // Shares several version texts with other devices, such as "3.0/7A341". button1_Click
            // keeps them apart only through the outer test on comboBox1.Text.
            if (comboBox1.Text == "iPhone 3G")
            {
                comboBox2.Items.Add("2.0/5A347");
                comboBox2.Items.Add("2.0.1/5B108");
                comboBox2.Items.Add("2.0.2/5C1");
                comboBox2.Items.Add("2.1/5F136");
                comboBox2.Items.Add("2.2/5G77");
                comboBox2.Items.Add("2.2.1/5H11");
                comboBox2.Items.Add("3.0/7A341");
                comboBox2.Items.Add("3.0.1/7A400");
                comboBox2.Items.Add("3.1/7C144");
                comboBox2.Items.Add("3.1.2/7D11");
                comboBox2.Items.Add("3.1.3/7E18");
                comboBox2.Items.Add("4.0/8A293");
                comboBox2.Items.Add("4.0.1/8A306");
                comboBox2.Items.Add("4.1/8B117");
                comboBox2.Items.Add("4.2/8C148");
                comboBox2.Items.Add("4.2.1/8C148");
            }

            if (comboBox1.Text == "iPhone 3GS")
            {
                comboBox2.Items.Add("3.0/7A341");
                comboBox2.Items.Add("3.0.1/7A400");
                comboBox2.Items.Add("3.1/7C144");
                comboBox2.Items.Add("3.1.2/7D11");
                comboBox2.Items.Add("3.1.3/7E18");
                comboBox2.Items.Add("4.0/8A293");
                comboBox2.Items.Add("4.0.1/8A306");
                comboBox2.Items.Add("4.1/8B117");
                // The trailing "a" in this entry makes it differ from the other devices'
                // "4.2.1/8C148". The test for this device in button1_Click uses this exact form.
                comboBox2.Items.Add("4.2.1/8C148a");
                comboBox2.Items.Add("4.3/8F190");
                comboBox2.Items.Add("4.3.2/8H7");
            }

            if (comboBox1.Text == "iPhone 4 (GSM)")
            {
                comboBox2.Items.Add("4.0/8A293");
                comboBox2.Items.Add("4.0.1/8A306");
                comboBox2.Items.Add("4.1/8B117");
                comboBox2.Items.Add("4.2.1/8C148");
                comboBox2.Items.Add("4.3/8F190");
                comboBox2.Items.Add("4.3.2/8H7");
            }

            // Only one version is offered. button1_Click tests device and version together in a
            // single condition for it.
            if (comboBox1.Text == "iPhone 4 (CDMA)")
            {
                comboBox2.Items.Add("4.2.7/8E303");
            }

            if (comboBox1.Text == "iPad")
            {
                comboBox2.Items.Add("3.2/7B367");
                comboBox2.Items.Add("3.2.2/7B500");
                comboBox2.Items.Add("4.2.1/8C148");
                comboBox2.Items.Add("4.3/8F190");
                comboBox2.Items.Add("4.3.2/8H7");
            }

            // The suffix in parentheses picks one of three files for the same version, and
            // button1_Click compares the full text, suffix included. For example, "4.3/8F191
            // (WiFi)" and "4.3/8F191 (GSM)" lead to different addresses.
            if (comboBox1.Text == "iPad 2")
            {
                comboBox2.Items.Add("4.3/8F191 (CDMA)");
                comboBox2.Items.Add("4.3.2/8H8 (CDMA)");
                comboBox2.Items.Add("4.3/8F191 (GSM)");
                comboBox2.Items.Add("4.3.2/8H8 (GSM)");
                comboBox2.Items.Add("4.3/8F191 (WiFi)");
                comboBox2.Items.Add("4.3.2/8H8 (WiFi)");
            }

            // Two entries share the "4.2.1" prefix but differ in build. Each has its own test in
            // button1_Click.
            if (comboBox1.Text == "Apple TV")
            {
                comboBox2.Items.Add("4.1/8M89");
                comboBox2.Items.Add("4.2.1/8F202");
                comboBox2.Items.Add("4.2.1/8C154");
                comboBox2.Items.Add("4.3/8F191M");
            }
        }

        /// <summary>
        /// Turns the selected device and version into an address and a suggested file name by
        /// comparing both texts against fixed pairs. It then asks where to save and, if the user
        /// confirms, starts the transfer. With no device, no version, or a version that has no
        /// address, downloadLink stays null and nothing starts. The Download button is disabled
        /// while a transfer runs, so this handler never starts a second one on the busy WebClient,
        /// which does not allow overlapping operations.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Title and filter are set on every click before ShowDialog, so they are in place
            // whichever branch matches.
            saveFileDialog1.Title = "Chose location to save your IPSW file";
            // The text before the bar is what the dialog shows, and the pattern after it limits
            // the listed files to the .ipsw extension.
            saveFileDialog1.Filter = "ipsw|*.ipsw";

            // In this device block, some versions set an address and others only show a warning.
            // After a warning, downloadLink stays null and the save dialog is skipped.
            if (comboBox1.Text == "iPod Touch 1G")
            {
                if (comboBox2.Text == "1.1/3A101a")
                {
                    // The address and the suggested name are set together. The name here is the
                    // last path segment of the address, so the dialog proposes the server's own
                    // file name.
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/bundles/061-3882.20070910.N8uyT/iPod1,1_1.1_3A101a_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod1,1_1.1_3A101a_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.1/3A110a")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/bundles/061-3932.20070927.p23dD/iPod1,1_1.1.1_3A110a_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod1,1_1.1.1_3A110a_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.2/3B48b")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/bundles/061-4036.20071107.9g3DF/iPod1,1_1.1.2_3B48b_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod1,1_1.1.2_3B48b_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.3/4A93")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/061-4060.20080115.9Iuh5/iPod1,1_1.1.3_4A93_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod1,1_1.1.3_4A93_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.4/4A102")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/bundles/061-4312.20080226.Btu45/iPod1,1_1.1.4_4A102_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod1,1_1.1.4_4A102_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.5/4B1")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/bundles/061-4841.20080714.bgy8O/iPod1,1_1.1.5_4B1_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod1,1_1.1.5_4B1_Restore.ipsw";
                }
                if (comboBox2.Text == "2.0/5A347")
                {
                    // Only informs the user. No address is set, so the checks after the device
                    // blocks do nothing on this click.
                    MessageBox.Show("This firmware is not available from Apple. This is because you had to pay for it or Apple do not host it on their servers. Google is your friend.", "Unable to access.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                if (comboBox2.Text == "2.0.1/5B108")
                {
                    MessageBox.Show("This firmware is not available from Apple. This is because you had to pay for it or Apple do not host it on their servers. Google is your friend.", "Unable to access.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                if (comboBox2.Text == "2.0.2/5C1")
                {
                    // This address carries a query string. The suggested file name leaves it out,
                    // because the query is not part of the file's name.
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/ProtectedAsset/iPod/osx/bundles/061-5243.20080818.039Ym/iPod1,1_2.0.2_5C1_Restore.ipsw?downloadKey=DOWNLOAD_KEY_PLACEHOLDER";
                    saveFileDialog1.FileName = "iPod1,1_2.0.2_5C1_Restore.ipsw";
                }
                if (comboBox2.Text == "2.1/5F137")
                {
                    MessageBox.Show("This firmware is not available from Apple. This is because you had to pay for it or Apple do not host it on their servers. Google is your friend.", "Unable to access.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                if (comboBox2.Text == "2.2/5G77")
                {
                    MessageBox.Show("This firmware is not available from Apple. This is because you had to pay for it or Apple do not host it on their servers. Google is your friend.", "Unable to access.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                if (comboBox2.Text == "2.2.1/5H11")
                {
                    // This address uses a different host from the entries above. The rest of the
                    // flow is the same, since only the string is passed on to the Uri.
                    downloadLink = "http://pfd.apple.com/ProtectedAsset/iPod/061-5862.2009127.f2dke/iPod1,1_2.2.1_5H11_Restore.ipsw?downloadKey=DOWNLOAD_KEY_PLACEHOLDER";
                    saveFileDialog1.FileName = "iPod1,1_2.2.1_5H11_Restore.ipsw";
                }
                if (comboBox2.Text == "3.0/7A341")
                {
                    MessageBox.Show("This firmware is not available from Apple. This is because you had to pay for it or Apple do not host it on their servers. Google is your friend.", "Unable to access.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                if (comboBox2.Text == "3.1.2/7D11")
                {
                    MessageBox.Show("This firmware is not available from Apple. This is because you had to pay for it or Apple do not host it on their servers. Google is your friend.", "Unable to access.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                if (comboBox2.Text == "3.1.3/7E18")
                {
                    downloadLink = "http://pfd.apple.com/ProtectedAsset/iPodTouch/061-7479.20100202.Secrc/iPod1,1_3.1.3_7E18_Restore.ipsw?downloadKey=DOWNLOAD_KEY_PLACEHOLDER";
                    saveFileDialog1.FileName = "iPod1,1_3.1.3_7E18_Restore.ipsw";
                }
            }

            // All versions of this device resolve to an address except the two that show the
            // warning below.
            if (comboBox1.Text == "iPod Touch 2G")
            {
                if (comboBox2.Text == "2.1.1/5F138")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/bundles/061-5494.20080909.8i9o0/iPod2,1_2.1.1_5F138_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod2,1_2.1.1_5F138_Restore.ipsw";
                }
                if (comboBox2.Text == "2.2/5G77A")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/061-5358.20081120.Gtghy/iPod2,1_2.2_5G77a_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod2,1_2.2_5G77a_Restore.ipsw";
                }
                if (comboBox2.Text == "2.2.1/5H11A")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5863.20090127.rt56K/iPod2,1_2.2.1_5H11a_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod2,1_2.2.1_5H11a_Restore.ipsw";
                }
                if (comboBox2.Text == "3.0/7A341")
                {
                    MessageBox.Show("This firmware is not available from Apple. This is because you had to pay for it or Apple do not host it on their servers. Google is your friend.", "Unable to access.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                if (comboBox2.Text == "3.1.2/7D11")
                {
                    MessageBox.Show("This firmware is not available from Apple. This is because you had to pay for it or Apple do not host it on their servers. Google is your friend.", "Unable to access.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                if (comboBox2.Text == "3.1.3/7E18")
                {
                    downloadLink = "http://pfd.apple.com/ProtectedAsset/iPodTouch/061-7471.20100202.4itfh/iPod2,1_3.1.3_7E18_Restore.ipsw?downloadKey=DOWNLOAD_KEY_PLACEHOLDER";
                    saveFileDialog1.FileName = "iPod2,1_3.1.3_7E18_Restore.ipsw";
                }
                if (comboBox2.Text == "4.0/8A293")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone4/061-7435.20100621.tr49t/iPod2,1_4.0_8A293_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod2,1_4.0_8A293_Restore.ipsw";
                }
                if (comboBox2.Text == "4.1/8B117")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-7937.20100908.ghj4f/iPod2,1_4.1_8B117_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod2,1_4.1_8B117_Restore.ipsw";
                }
                // This test and the next one set identical values, so both list entries lead to
                // the same download.
                if (comboBox2.Text == "4.2/8C148")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9855.20101122.Lrft6/iPod2,1_4.2.1_8C148_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod2,1_4.2.1_8C148_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8C148")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9855.20101122.Lrft6/iPod2,1_4.2.1_8C148_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod2,1_4.2.1_8C148_Restore.ipsw";
                }
            }

            // Every version listed for this device has an address. Only the version texts shared
            // with other devices need the outer device test to be told apart.
            if (comboBox1.Text == "iPod Touch 3G")
            {
                if (comboBox2.Text == "3.1.1/7C145")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPod/SBML/osx/bundles/061-7163.20090909.NtstR/iPod3,1_3.1.1_7C145_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod3,1_3.1.1_7C145_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1.2/7D11")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-7271.20091008.Tch23/iPod3,1_3.1.2_7D11_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod3,1_3.1.2_7D11_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1.3/7E18")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-7473.20100202.4i44t/iPod3,1_3.1.3_7E18_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod3,1_3.1.3_7E18_Restore.ipsw";
                }
                if (comboBox2.Text == "4.0/8A293")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone4/061-7381.20100621.AzSP9/iPod3,1_4.0_8A293_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod3,1_4.0_8A293_Restore.ipsw";
                }
                if (comboBox2.Text == "4.1/8B117")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-7941.20100908.sV9KE/iPod3,1_4.1_8B117_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod3,1_4.1_8B117_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8C148")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9860.20101122.Xsde3/iPod3,1_4.2.1_8C148_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod3,1_4.2.1_8C148_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3/8F190")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-8366.20110311.Fr45t/iPod3,1_4.3_8F190_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod3,1_4.3_8F190_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3.2/8H7")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0667.20110414.95hVL/iPod3,1_4.3.2_8H7_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod3,1_4.3.2_8H7_Restore.ipsw";
                }
            }

            // Only four versions, each with its own address. The texts must match the list in
            // ComboBox1_SelectedIndexChanged, including build 8B118.
            if (comboBox1.Text == "iPod Touch 4G")
            {
                if (comboBox2.Text == "4.1/8B118")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9344.20100922.Urgt43/iPod4,1_4.1_8B118_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod4,1_4.1_8B118_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8C148")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9859.20101122.$erft/iPod4,1_4.2.1_8C148_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod4,1_4.2.1_8C148_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3/8F190")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9588.20110311.GtP7y/iPod4,1_4.3_8F190_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod4,1_4.3_8F190_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3.2/8H7")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0666.20110414.3QvM1/iPod4,1_4.3.2_8H7_Restore.ipsw";
                    saveFileDialog1.FileName = "iPod4,1_4.3.2_8H7_Restore.ipsw";
                }
            }

            // The inner tests are separate ifs. The version texts inside one device block are
            // distinct, so at most one of them sets downloadLink.
            if (comboBox1.Text == "iPhone 2G")
            {
                if (comboBox2.Text == "1.0/1A543a")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-3538.20070629.B7vXa/iPhone1,1_1.0_1A543a_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_1.0_1A543a_Restore.ipsw";
                }
                if (comboBox2.Text == "1.0.1/1C25")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-3614.20070731.Nt6Y7/iPhone1,1_1.0.1_1C25_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_1.0.1_1C25_Restore.ipsw";
                }
                if (comboBox2.Text == "1.0.2/1C28")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-3823.20070821.vormd/iPhone1,1_1.0.2_1C28_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_1.0.2_1C28_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.1/3A109a")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-3883.20070927.In76t/iPhone1,1_1.1.1_3A109a_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_1.1.1_3A109a_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.2/3B48b")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-4037.20071107.5Bghn/iPhone1,1_1.1.2_3B48b_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_1.1.2_3B48b_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.3/4A93")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-4061.20080115.4Fvn7/iPhone1,1_1.1.3_4A93_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_1.1.3_4A93_Restore.ipsw";
                }
                if (comboBox2.Text == "1.1.4/4A102")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-4313.20080226.Sw39i/iPhone1,1_1.1.4_4A102_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_1.1.4_4A102_Restore.ipsw";
                }
                if (comboBox2.Text == "2.0/5A347")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-4956.20080710.V50OI/iPhone1,1_2.0_5A347_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_2.0_5A347_Restore.ipsw";
                }
                if (comboBox2.Text == "2.0.1/5B108")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5135.20080729.Vfgtr/iPhone1,1_2.0.1_5B108_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_2.0.1_5B108_Restore.ipsw";
                }
                if (comboBox2.Text == "2.0.2/5C1")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5246.20080818.2V0hO/iPhone1,1_2.0.2_5C1_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_2.0.2_5C1_Restore.ipsw";
                }
                if (comboBox2.Text == "2.1/5F136")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5202.20080909.gkbEj/iPhone1,1_2.1_5F136_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_2.1_5F136_Restore.ipsw";
                }
                if (comboBox2.Text == "2.2/5G77")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5779.20081120.Pt5yH/iPhone1,1_2.2_5G77_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_2.2_5G77_Restore.ipsw";
                }
                if (comboBox2.Text == "2.2.1/5H11")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5830.20090127.Mmni6/iPhone1,1_2.2.1_5H11_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_2.2.1_5H11_Restore.ipsw";
                }
                if (comboBox2.Text == "3.0/7A341")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6580.20090617.XsP76/iPhone1,1_3.0_7A341_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_3.0_7A341_Restore.ipsw";
                }
                if (comboBox2.Text == "3.0.1/7A400")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6974.20090731.Cf4Tg/iPhone1,1_3.0.1_7A400_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_3.0.1_7A400_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1/7C144")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6605.20090909.PQ3ws/iPhone1,1_3.1_7C144_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_3.1_7C144_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1.2/7D11")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-7268.20091008.32pNe/iPhone1,1_3.1.2_7D11_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_3.1.2_7D11_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1.3/7E18")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-7481.20100202.4orot/iPhone1,1_3.1.3_7E18_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,1_3.1.3_7E18_Restore.ipsw";
                }
            }

            // The two tests for "4.2/8C148" and "4.2.1/8C148" near the end of this block set the
            // same address and file name.
            if (comboBox1.Text == "iPhone 3G")
            {
                if (comboBox2.Text == "2.0/5A347")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-4955.20080710.bgt53/iPhone1,2_2.0_5A347_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_2.0_5A347_Restore.ipsw";
                }
                if (comboBox2.Text == "2.0.1/5B108")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5134.20080729.Q2W3E/iPhone1,2_2.0.1_5B108_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_2.0.1_5B108_Restore.ipsw";
                }
                if (comboBox2.Text == "2.0.2/5C1")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5241.20080818.t5Fv3/iPhone1,2_2.0.2_5C1_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_2.0.2_5C1_Restore.ipsw";
                }
                if (comboBox2.Text == "2.1/5F136")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5198.20080909.K3294/iPhone1,2_2.1_5F136_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_2.1_5F136_Restore.ipsw";
                }
                if (comboBox2.Text == "2.2/5G77")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5778.20081120.Aqw4R/iPhone1,2_2.2_5G77_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_2.2_5G77_Restore.ipsw";
                }
                if (comboBox2.Text == "2.2.1/5H11")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-5828.20090127.aQLi8/iPhone1,2_2.2.1_5H11_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_2.2.1_5H11_Restore.ipsw";
                }
                if (comboBox2.Text == "3.0/7A341")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6578.20090617.VfgtU/iPhone1,2_3.0_7A341_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_3.0_7A341_Restore.ipsw";
                }
                if (comboBox2.Text == "3.0.1/7A400")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6972.20090731.Zx3Rr/iPhone1,2_3.0.1_7A400_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_3.0.1_7A400_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1/7C144")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6600.20090909.AwndZ/iPhone1,2_3.1_7C144_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_3.1_7C144_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1.2/7D11")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-7265.20091008.Xsd32/iPhone1,2_3.1.2_7D11_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_3.1.2_7D11_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1.3/7E18")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-7468.20100202.pbnrt/iPhone1,2_3.1.3_7E18_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_3.1.3_7E18_Restore.ipsw";
                }
                if (comboBox2.Text == "4.0/8A293")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone4/061-7436.20100621.58Yt4/iPhone1,2_4.0_8A293_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_4.0_8A293_Restore.ipsw";
                }
                if (comboBox2.Text == "4.0.1/8A306")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-8616.20100715.phnt4/iPhone1,2_4.0.1_8A306_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_4.0.1_8A306_Restore.ipsw";
                }
                if (comboBox2.Text == "4.1/8B117")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-7932.20100908.3fgt5/iPhone1,2_4.1_8B117_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_4.1_8B117_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2/8C148")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9853.20101122.Vfgt5/iPhone1,2_4.2.1_8C148_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_4.2.1_8C148_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8C148")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9853.20101122.Vfgt5/iPhone1,2_4.2.1_8C148_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone1,2_4.2.1_8C148_Restore.ipsw";
                }
            }

            // The "4.2.1/8C148a" test in this block needs the trailing "a", matching the entry
            // added for this device.
            if (comboBox1.Text == "iPhone 3GS")
            {
                if (comboBox2.Text == "3.0/7A341")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6582.20090617.LlI87/iPhone2,1_3.0_7A341_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_3.0_7A341_Restore.ipsw";
                }
                if (comboBox2.Text == "3.0.1/7A400")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6976.20090731.Vgbt5/iPhone2,1_3.0.1_7A400_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_3.0.1_7A400_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1/7C144")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-6609.20090909.mwws4/iPhone2,1_3.1_7C144_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_3.1_7C144_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1.2/7D11")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-7270.20091008.phn32/iPhone2,1_3.1.2_7D11_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_3.1.2_7D11_Restore.ipsw";
                }
                if (comboBox2.Text == "3.1.3/7E18")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone/061-7472.20100202.8tugj/iPhone2,1_3.1.3_7E18_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_3.1.3_7E18_Restore.ipsw";
                }
                if (comboBox2.Text == "4.0/8A293")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone4/061-7437.20100621.5urG8/iPhone2,1_4.0_8A293_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_4.0_8A293_Restore.ipsw";
                }
                if (comboBox2.Text == "4.0.1/8A306")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-8618.20100715.Zapn4/iPhone2,1_4.0.1_8A306_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_4.0.1_8A306_Restore.ipsw";
                }
                if (comboBox2.Text == "4.1/8B117")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-7938.20100908.F3rCk/iPhone2,1_4.1_8B117_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_4.1_8B117_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8C148a")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9895.20101122.Cdew2/iPhone2,1_4.2.1_8C148a_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_4.2.1_8C148a_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3/8F190")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0328.20110311.Lkhy6/iPhone2,1_4.3_8F190_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_4.3_8F190_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3.2/8H7")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0660.20110414.Gwed5/iPhone2,1_4.3.2_8H7_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone2,1_4.3.2_8H7_Restore.ipsw";
                }
            }

            // The first address in this block has a comma where the others have a dot. It is
            // passed to the Uri exactly as written.
            if (comboBox1.Text == "iPhone 4 (GSM)")
            {
                if (comboBox2.Text == "4.0/8A293")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPhone4/061-7380.20100621,Vfgb5/iPhone3,1_4.0_8A293_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone3,1_4.0_8A293_Restore.ipsw";
                }
                if (comboBox2.Text == "4.0.1/8A306")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-8619.20100715.4Pnsx/iPhone3,1_4.0.1_8A306_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone3,1_4.0.1_8A306_Restore.ipsw";
                }
                if (comboBox2.Text == "4.1/8B117")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-7939.20100908.Lcyg3/iPhone3,1_4.1_8B117_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone3,1_4.1_8B117_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8C148")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/061-9858.20101122.Er456/iPhone3,1_4.2.1_8C148_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone3,1_4.2.1_8C148_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3/8F190")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0330.20110311.Cswe3/iPhone3,1_4.3_8F190_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone3,1_4.3_8F190_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3.2/8H7")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0662.20110414.byQ84/iPhone3,1_4.3.2_8H7_Restore.ipsw";
                    saveFileDialog1.FileName = "iPhone3,1_4.3.2_8H7_Restore.ipsw";
                }
            }

            // The device has a single version, so both texts are tested in one condition instead
            // of an outer and an inner block.
            if (comboBox1.Text == "iPhone 4 (CDMA)" && comboBox2.Text == "4.2.7/8E303")
            {
                downloadLink = "http://appldnld.apple.com/iPhone4/041-0614.20110414.B47xa/iPhone3,3_4.2.7_8E303_Restore.ipsw";
                saveFileDialog1.FileName = "iPhone3,3_4.2.7_8E303_Restore.ipsw";
            }

            // Addresses here come from more than one folder on the server. Only the string
            // differs; the save and download steps are the same.
            if (comboBox1.Text == "iPad")
            {
                if (comboBox2.Text == "3.2/7B367")
                {
                    downloadLink = "http://appldnld.apple.com.edgesuite.net/content.info.apple.com/iPad/061-7987.20100403.mjiTr/iPad1,1_3.2_7B367_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad1,1_3.2_7B367_Restore.ipsw";
                }
                if (comboBox2.Text == "3.2.2/7B500")
                {
                    downloadLink = "http://appldnld.apple.com/iPad/061-8801.20100811.CvfR5/iPad1,1_3.2.2_7B500_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad1,1_3.2.2_7B500_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8C148")
                {
                    downloadLink = "http://appldnld.apple.com/iPad/061-9857.20101122.VGthy/iPad1,1_4.2.1_8C148_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad1,1_4.2.1_8C148_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3/8F190")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0329.20110311.Cvfre/iPad1,1_4.3_8F190_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad1,1_4.3_8F190_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3.2/8H7")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0661.20110414.W9Q8r/iPad1,1_4.3.2_8H7_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad1,1_4.3.2_8H7_Restore.ipsw";
                }
            }

            // Each version appears three times with a different suffix. Each test compares the
            // full text, so the suffix decides which file is downloaded.
            if (comboBox1.Text == "iPad 2")
            {
                if (comboBox2.Text == "4.3/8F191 (CDMA)")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0334.20110311Plgt5/iPad2,3_4.3_8F191_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad2,3_4.3_8F191_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3.2/8H8 (CDMA)")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0665.20110414.MbwVr/iPad2,3_4.3.2_8H8_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad2,3_4.3.2_8H8_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3/8F191 (GSM)")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0369.20110311.Xzsew/iPad2,2_4.3_8F191_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad2,2_4.3_8F191_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3.2/8H8 (GSM)")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0664.20110414.39vUS/iPad2,2_4.3.2_8H7_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad2,2_4.3.2_8H7_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3/8F191 (WiFi)")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0368.20110311.SwtHr/iPad2,1_4.3_8F191_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad2,1_4.3_8F191_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3.2/8H8 (WiFi)")
                {
                    downloadLink = "http://appldnld.apple.com/iPhone4/041-0663.20110414.U7bTI/iPad2,1_4.3.2_8H7_Restore.ipsw";
                    saveFileDialog1.FileName = "iPad2,1_4.3.2_8H7_Restore.ipsw";
                }
            }

            // Apple TV entries. Each test sets the address and the suggested name together, like
            // the other blocks.
            if (comboBox1.Text == "Apple TV")
            {
                if (comboBox2.Text == "4.1/8M89")
                {
                    downloadLink = "http://appldnld.apple.com/AppleTV/061-8940.20100926.Tvtnz/AppleTV2,1_4.1_8M89_Restore.ipsw";
                    saveFileDialog1.FileName = "AppleTV2,1_4.1_8M89_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8F202")
                {
                    downloadLink = "http://appldnld.apple.com/AppleTV/041-0574.20110322.Dcfr5/AppleTV2,1_4.3_8F202_Restore.ipsw";
                    saveFileDialog1.FileName = "AppleTV2,1_4.3_8F202_Restore.ipsw";
                }
                if (comboBox2.Text == "4.2.1/8C154")
                {
                    downloadLink = "http://appldnld.apple.com/AppleTV/061-9978.20101214.gmabr/AppleTV2,1_4.2.1_8C154_Restore.ipsw";
                    saveFileDialog1.FileName = "AppleTV2,1_4.2.1_8C154_Restore.ipsw";
                }
                if (comboBox2.Text == "4.3/8F191M")
                {
                    downloadLink = "http://appldnld.apple.com/AppleTV/061-9584.20110308.Cxdew/AppleTV2,1_4.3_8F191m_Restore.ipsw";
                    saveFileDialog1.FileName = "AppleTV2,1_4.3_8F191m_Restore.ipsw";
                }
            }

            // downloadLink is non-null only when a device and version pair matched above on this
            // click, since every earlier path leaves it null.
            if (downloadLink != null)
            {
                // ShowDialog blocks until the dialog closes. Any result other than Cancel is
                // treated as confirmation, and FileName then holds the path the user chose, which
                // may differ from the suggestion.
                if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
                {
                    // Stores the chosen path for the start step below.
                    Saved_File = saveFileDialog1.FileName;
                }
                else
                {
                    // Clearing both fields here means a cancelled dialog starts nothing, and the
                    // next click begins from null.
                    Saved_File = null;
                    downloadLink = null;
                }
            }

            // Non-null only when the save dialog was confirmed during this click.
            if (Saved_File != null)
            {
                // Removed first, so that each handler runs once per event however many downloads
                // this window has started.
                webClient.DownloadFileCompleted -= Completed;
                webClient.DownloadProgressChanged -= ProgressChanged;
                webClient.DownloadFileCompleted += Completed;
                webClient.DownloadProgressChanged += ProgressChanged;
                // Cancel becomes usable and Download is disabled for as long as the transfer runs.
                // Completed is what enables Download again.
                button2.Enabled = true;
                button1.Enabled = false;
                // DownloadFileAsync returns at once while the file is written in the background.
                // It is started from the UI thread, so the WebClient raises ProgressChanged and
                // Completed on that thread, and the handlers can set control properties directly.
                webClient.DownloadFileAsync(new Uri(downloadLink), Saved_File);
                // The call above already holds the Uri and the path, so the fields can be cleared
                // and kept null between clicks.
                Saved_File = null;
                downloadLink = null;
            }
        }

        /// <summary>
        /// Called repeatedly during a transfer. It moves the bar and shows the megabytes received
        /// against the total.
        /// </summary>
        void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, which matches the progress bar's default
            // range since the Designer sets no Minimum or Maximum.
            progressBar1.Value = e.ProgressPercentage;
            // 1048576 is 1024 × 1024 bytes. The long division truncates, so 5,500,000 bytes gives
            // 5.24, which shows as "5 MB".
            string received = (e.BytesReceived / 1048576).ToString() + " MB";
            // Truncated the same way. A total of 241,172,480 bytes shows as "230 MB".
            string total = (e.TotalBytesToReceive / 1048576).ToString() + " MB";
            // Gives text such as "5 MB/230 MB " in the centred label, replacing the blank text it
            // starts with.
            label1.Text = received + "/" + total + " ";
        }

        /// <summary>
        /// Asks the running transfer to stop. Resetting the bar and showing the outcome are left to
        /// Completed.
        /// </summary>
        void button2_Click(object sender, EventArgs e)
        {
            // CancelAsync does not wait. The partial transfer ends asynchronously, and Completed
            // still fires afterwards. Until then the WebClient is busy, so Download stays disabled
            // and Completed enables it.
            webClient.CancelAsync();
            // Cancel is disabled once the request has been made, so it cannot be sent twice. Only
            // button1_Click enables it again, when the next download starts.
            button2.Enabled = false;
            // Reads IsBusy right after the cancel request. Download is enabled here only if the
            // WebClient is no longer busy by this point.
            button1.Enabled = !webClient.IsBusy;
        }

        /// <summary>
        /// Runs once at the end of every transfer, whether it finished, was cancelled, or failed.
        /// It returns the form to its idle state and reports which of the three happened.
        /// </summary>
        void Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Empties the bar on every ending, so a new transfer starts from zero.
            progressBar1.Value = 0;
            // Lets the user choose another pair and start again, whatever the outcome.
            button1.Enabled = true;
            // Cancelled is true only when the download ended through CancelAsync. Error is set when
            // the download failed, such as a network error or a file missing on the server, and the
            // saved file is then empty or partial.
            if (e.Cancelled == true)
            {
                // Cancelled is tested before Error, so a cancelled transfer is reported as stopped
                // rather than as failed.
                label1.Text = "Download stopped!";
            }
            else if (e.Error != null)
            {
                // The status text stays until the next ProgressChanged or Completed call replaces
                // it.
                label1.Text = "Download failed!";
            }
            else
            {
                // Reached only when the transfer was neither cancelled nor ended with an error.
                label1.Text = "Download completed!";
            }
        }

        /// <summary>
        /// Opens the page whose address is shown in label9. The address appears in both branches
        /// below and in the Designer's label text, so a change has to be made in all three places
        /// to keep what is shown and what is opened the same.
        /// </summary>
        private void label9_Click(object sender, EventArgs e)
        {
            // Passing a URL to Process.Start in .NET Framework goes through the shell, which opens
            // it in the user's default browser. Mono on Linux has no such shell, so there the
            // address is handed to xdg-open, which opens the user's default browser.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Environment.OSVersion.Platform reports Unix under Mono on Linux, so this branch
                // runs there. xdg-open receives the address as its argument.
                Process.Start("xdg-open", "http://www.social.example/ipswDownloader");
            }
            else
            {
                // With a URL as the file name, .NET Framework starts it through the shell, which
                // opens it in the default browser.
                Process.Start("http://www.social.example/ipswDownloader");
            }
        }

    }
}
