/*
 * Drives the main window on the test thread much as a user would. Each test gets a Form_Main
 * through Ui.FreshForm, which deletes the saved cfg.xml first. It then reaches controls and menu
 * items by name and private members by reflection through Ui. A click that opens a modal window
 * returns only once the timer handler in Ui.WithDialog has closed that window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FR_MC_OS_Updater.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void Start_without_cfg_shows_title_icon_banner_menus_and_defaults()
        {
            using (Form_Main form = Ui.FreshForm())
            {
                Assert.NotEqual("Form1", form.Text);
                Assert.NotNull(form.Icon);
                Assert.NotNull(Ui.Find<PictureBox>(form, "pictureBox").Image);
                // Menu captions are compared in order, including their & access-key markers.
                Assert.Equal(new[] { "&File", "&Edit", "&Operations", "&?" },
                             form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
                // With cfg.xml deleted by FreshForm, these three are the values the form starts
                // with.
                Assert.Equal("AA-BB-CC-DD-EE-FF", Ui.Find<TextBox>(form, "textBox_MAC").Text);
                Assert.Equal("255.255.255.255", Ui.Find<TextBox>(form, "textBox_IP").Text);
                Assert.Equal("10", Ui.Find<TextBox>(form, "textBox_UDP_Tx_Dealy").Text);
            }
        }

        [Fact]
        public void Open_shows_chosen_hex_file_with_date_and_size()
        {
            string hex = Path.Combine(Path.GetTempPath(), "open_test.hex");
            // The 11-character end-of-file record plus the newline gives the 12 bytes checked
            // below, since WriteAllText writes UTF-8 without a byte order mark.
            File.WriteAllText(hex, ":00000001FF\n");
            using (Form_Main form = Ui.FreshForm())
            {
                // Taken before the click so the timer handler can fill in and confirm this same
                // dialog; its private fields are found by Ui.Field walking up the base types.
                FileDialog dialog = (FileDialog)Ui.Field(form, "OpenFileDlg");
                Ui.WithDialog(() => Ui.Menu(form, "Open_ToolStripMenuItem").PerformClick(), shown =>
                {
                    ((ComboBox)Ui.Field(dialog, "fileNameComboBox")).Text = hex;
                    ((Button)Ui.Field(dialog, "openSaveButton")).PerformClick();
                });

                Assert.Equal(hex, Ui.Find<TextBox>(form, "textBox_HEX_FileName").Text);
                string info = Ui.Find<Label>(form, "lbl_HEX_Info").Text;
                Assert.StartsWith("Modified: ", info);
                Assert.EndsWith("Size: 12 bytes", info);
            }
        }

        [Fact]
        public void Hex_info_of_a_gone_path_reads_file_not_found()
        {
            using (Form_Main form = Ui.FreshForm())
            {
                // Called by reflection with a path that does not exist, without going through the
                // Open dialog.
                Ui.Call(form, "HEX_Info_Update", "/nonexistent/gone.hex");
                Assert.Equal("File not found!", Ui.Find<Label>(form, "lbl_HEX_Info").Text);
            }
        }

        [Fact]
        public void Cut_copy_and_paste_act_on_the_focused_textbox()
        {
            using (Form_Main form = Ui.FreshForm())
            {
                // Shown so the boxes can become the form's active control, which the Edit items
                // are expected to act on.
                form.Show();
                TextBox ip = Ui.Find<TextBox>(form, "textBox_IP");
                TextBox delay = Ui.Find<TextBox>(form, "textBox_UDP_Tx_Dealy");

                form.ActiveControl = ip;
                Ui.Menu(form, "Copy_ToolStripMenuItem").PerformClick();
                Assert.Equal("255.255.255.255", Clipboard.GetText());

                form.ActiveControl = delay;
                Ui.Menu(form, "Cut_ToolStripMenuItem").PerformClick();
                // Cut must empty the delay box and replace the clipboard's earlier IP text with
                // "10".
                Assert.Equal("", delay.Text);
                Assert.Equal("10", Clipboard.GetText());

                form.ActiveControl = ip;
                Ui.Menu(form, "Paste_ToolStripMenuItem").PerformClick();
                // The whole IP text is expected to become "10", not to have "10" inserted into it.
                Assert.Equal("10", ip.Text);
            }
        }

        [Fact]
        public void About_box_shows_name_and_version_and_manual_shows_support()
        {
            using (Form_Main form = Ui.FreshForm())
            {
                string[] labels = null;
                // The handler copies the label texts and clicks the dialog's only button, which
                // closes it and lets the click return; an assert failing inside is rethrown by
                // WithDialog after it closes the dialog.
                Ui.WithDialog(() => Ui.Menu(form, "About_ToolStripMenuItem").PerformClick(), about =>
                {
                    Assert.IsType<AboutBox>(about);
                    labels = about.Controls.OfType<Label>().Select(label => label.Text).ToArray();
                    about.Controls.OfType<Button>().Single().PerformClick();
                });
                Assert.Contains("FR_MC_OS_Updater", labels);
                Assert.Contains("Version 1.0.0.0", labels);

                // MessageOf reads the box's text from its private msgbox_text field and closes it.
                string message = Ui.MessageOf(() => Ui.Menu(form, "Manual_MenuItem").PerformClick());
                Assert.Contains("contact support@", message);
            }
        }

        [Fact]
        public void Exit_and_closing_the_window_save_the_values_for_the_next_start()
        {
            // Not in a using block, because the Exit item is expected to close this form itself.
            Form_Main form = Ui.FreshForm();
            form.Show();
            Ui.Find<TextBox>(form, "textBox_IP").Text = "10.0.0.7";
            Ui.Find<TextBox>(form, "textBox_MAC").Text = "00-11-22-33-44-55";
            Ui.Find<TextBox>(form, "textBox_UDP_Tx_Dealy").Text = "25";
            Ui.Menu(form, "Exit_ToolStripMenuItem").PerformClick();
            Application.DoEvents();   // takes the quit message that Application.Exit posts

            // A plain constructor, not FreshForm, so the cfg saved by Exit is loaded instead of
            // deleted.
            form = new Form_Main();
            form.Show();
            Assert.Equal("10.0.0.7", Ui.Find<TextBox>(form, "textBox_IP").Text);
            Assert.Equal("00-11-22-33-44-55", Ui.Find<TextBox>(form, "textBox_MAC").Text);
            Assert.Equal("25", Ui.Find<TextBox>(form, "textBox_UDP_Tx_Dealy").Text);

            // Second round: closing the window without the Exit item must save as well.
            Ui.Find<TextBox>(form, "textBox_IP").Text = "10.0.0.8";
            form.Close();
            Application.DoEvents();
            using (form = new Form_Main())
                Assert.Equal("10.0.0.8", Ui.Find<TextBox>(form, "textBox_IP").Text);
        }

        [Fact]
        public void F7_then_F5_toggles_debug_mode_and_its_log()
        {
            using (Form_Main form = Ui.FreshForm())
            {
                // Deleted so that the log holds only what this test's debug mode writes.
                string log = Ui.DataFile(form, "DBG_output");
                File.Delete(log);
                string title = form.Text;
                // The keys go straight to the private OnKeyDown by reflection, not through the
                // message queue.
                Ui.Press(form, Keys.F7, Keys.F5);
                Assert.Equal(title + " - Debug mode", form.Text);
                // In debug mode, Check_MAC writes " : " followed by the typed MAC to the log.
                Ui.Call(form, "Check_MAC");
                Assert.Contains(" : AA-BB-CC-DD-EE-FF", File.ReadAllText(log));

                // The same pair turns debug mode off and restores the title.
                Ui.Press(form, Keys.F7, Keys.F5);
                Assert.Equal(title, form.Text);
            }
        }

        [Fact]
        public void F7_followed_by_another_key_does_not_toggle_debug_mode()
        {
            using (Form_Main form = Ui.FreshForm())
            {
                string title = form.Text;
                // Neither F7 followed by a key other than F5, nor a pair without F7, may toggle
                // debug mode.
                Ui.Press(form, Keys.F7, Keys.D);
                Assert.Equal(title, form.Text);
                Ui.Press(form, Keys.D0, Keys.D0);
                Assert.Equal(title, form.Text);
            }
        }
    }
}
