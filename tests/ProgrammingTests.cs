using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace FR_MC_OS_Updater.Tests
{
    /// <summary>
    /// Form_Main starts Application.StartupPath\FRM.EXE, which under the test host is the host's
    /// own folder: the FRM stand-in built beside the tests is put there for these tests.
    /// </summary>
    public sealed class FrmBesideTestHost : IDisposable
    {
        readonly string target = Path.Combine(Application.StartupPath, "FRM.EXE");
        readonly bool placed;

        public FrmBesideTestHost()
        {
            // Copied only if absent, and placed records that, so Dispose removes only a copy made
            // here and leaves an existing FRM.EXE alone.
            if (!File.Exists(target))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FRM.EXE"), target);
                placed = true;
            }
        }

        public void Dispose()
        {
            if (placed)
                File.Delete(target);
        }
    }

    /// <summary>
    /// xUnit creates one FrmBesideTestHost for all tests of this class and disposes it after the
    /// last one.
    /// </summary>
    public class ProgrammingTests : IClassFixture<FrmBesideTestHost>
    {
        /// <summary>
        /// The MAC AA-BB-CC-DD-EE-FF with spaces, then '&gt;' and a carriage return: 17 + 2 = 19
        /// characters.
        /// </summary>
        const string Mac_reply = "AA BB CC DD EE FF>\r";

        static Form_Main Unit_form(out string debug_log)
        {
            Form_Main form = Ui.FreshForm();
            form.Show();
            Ui.Find<TextBox>(form, "textBox_IP").Text = "127.0.0.1";
            debug_log = Ui.DataFile(form, "DBG_output");
            File.Delete(debug_log);
            // F7 then F5 turns debug mode on, which sends FRM's output to this log.
            Ui.Press(form, Keys.F7, Keys.F5);
            return form;
        }

        static void Wait_for_frm(Form_Main form)
        {
            BackgroundWorker worker = (BackgroundWorker)Ui.Field(form, "FM_bkgd_worker");
            // Pumping with DoEvents lets the worker's completion reach the form on this thread;
            // the Program button being enabled again marks the end, with a 60-second limit.
            Ui.PumpUntil(() => !worker.IsBusy && Ui.Find<Button>(form, "bt_Program").Enabled, 60);
        }

        /// <summary>An Intel HEX record: length, address, type, data and checksum.</summary>
        static string Record(int type, int address, params byte[] data)
        {
            // Bytes are count, address high byte, address low byte, type, then data, and the
            // checksum makes all bytes sum to 0 mod 256. For example, Record(4, 0, 0, 0) gives 02
            // 00 00 04 00 00, which sums to 6, so the checksum is 250 and the record is
            // ":020000040000FA". A sum of 0 gives 256, which the byte cast turns into 00.
            byte[] bytes = new[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            return ":" + BitConverter.ToString(bytes).Replace("-", "") + ((byte)(256 - bytes.Sum(b => b) % 256)).ToString("X2") + "\n";
        }

        [Fact]
        public void Program_checks_the_unit_then_frm_flashes_the_hex_file()
        {
            // 128 KB of firmware: FRM's report of each record overfills the output pipe.
            StringBuilder firmware = new StringBuilder(Record(4, 0, 0, 0));
            // 0x8000 up to 0x27FFF in 16-byte records is 131072 bytes in 8192 records. Record
            // keeps only the low 16 address bits, so at 0x10000 and 0x20000 a type 4 record sets
            // the upper bits.
            for (int address = 0x8000; address < 0x28000; address += 16)
                firmware.Append(((address & 0xFFFF) == 0 ? Record(4, 0, 0, (byte)(address >> 16)) : "") + Record(0, address, new byte[16]));
            string hex = Path.Combine(Path.GetTempPath(), "program_test.hex");
            File.WriteAllText(hex, firmware + ":00000001FF\n");
            string log;
            using (FakeUnit unit = new FakeUnit(Mac_reply, "MCPONG>\r", ">\r"))
            using (Form_Main form = Unit_form(out log))
            {
                Ui.Find<TextBox>(form, "textBox_HEX_FileName").Text = hex;
                // MessageOf gives null when no dialog opens, so this asserts that the click raised
                // no message box.
                Assert.Null(Ui.MessageOf(() => Ui.Find<Button>(form, "bt_Program").PerformClick()));
                Assert.Equal("PROGRAMMING...", Ui.Find<Label>(form, "lbl_State").Text);
                // Carriage returns are removed so that only the three commands and their order are
                // compared.
                Assert.Equal("MCGETMAC\nMCSPING\nMCUPDATE MC\n", unit.Received.Replace("\r", ""));

                Wait_for_frm(form);
                Assert.Equal("OPERATION COMPLETE!", Ui.Find<Label>(form, "lbl_State").Text);
                Assert.Contains("HEXFILE: programmed 131072 bytes, 0x00008000-0x00027FFF", File.ReadAllText(log));
                // The script file written for FRM must be gone after the run.
                Assert.False(File.Exists(Ui.DataFile(form, "Command_FileName")));
            }
        }

        [Fact]
        public void Run_firmware_gives_frm_the_three_line_script()
        {
            string log;
            using (Form_Main form = Unit_form(out log))
            {
                // No FakeUnit is started here; the run is expected to finish without the unit's
                // port.
                Ui.Menu(form, "Run_ToolStripMenuItem").PerformClick();
                Wait_for_frm(form);

                Assert.Equal("OPERATION COMPLETE!", Ui.Find<Label>(form, "lbl_State").Text);
                string frm_output = File.ReadAllText(log);
                Assert.Contains("ETHERNET: target 127.0.0.1, MAC AA-BB-CC-DD-EE-FF, UDP delay 10 ms", frm_output);
                Assert.Contains("DEVICE: LPC2368ETH", frm_output);
                Assert.Contains("EXECUTE: started at 0x8000 (ARM)", frm_output);
                Assert.DoesNotContain("HEXFILE", frm_output);
            }
        }

        [Fact]
        public void Program_refuses_an_emptied_firmware_box_before_connecting()
        {
            string log;
            // The wrong-MAC reply would fail verification, but the test expects no bytes to reach
            // the unit at all.
            using (FakeUnit unit = new FakeUnit("AA BB CC DD EE 00>\r"))
            using (Form_Main form = Unit_form(out log))
            {
                TextBox firmware = Ui.Find<TextBox>(form, "textBox_HEX_FileName");
                firmware.Text = Path.Combine(Path.GetTempPath(), "chosen.hex");
                // Programming_Data_Update runs while a file name is set; the box is emptied only
                // afterwards, and the click must still be refused.
                Ui.Call(form, "Programming_Data_Update");
                firmware.Text = "";

                string message = Ui.MessageOf(() => Ui.Find<Button>(form, "bt_Program").PerformClick());
                Assert.StartsWith("You haven't select a firmware file!", message);
                // Dispose stops the listener and joins the fake's thread, so Received is final; an
                // empty string means the form never wrote to the unit.
                unit.Dispose();
                Assert.Equal("", unit.Received);
            }
        }

        [Theory]
        [InlineData(Mac_reply, true)]
        [InlineData("AA BB CC DD EE 00>\r", false)]
        [InlineData("AA BB CC DD EE FF>\r\n", false)]
        public void Verify_MAC_accepts_only_the_19_character_reply_of_the_typed_MAC(string reply, bool accepted)
        {
            using (FakeUnit unit = new FakeUnit(reply))
            using (Form_Main form = Ui.FreshForm())
            using (TcpClient client = new TcpClient("127.0.0.1", 2101))
            {
                Ui.Call(form, "Programming_Data_Update");
                Assert.Equal(accepted, Ui.Call(form, "Verify_MAC", client.GetStream()));
            }
        }

        [Fact]
        public void Enter_Update_Mode_stops_at_a_wrong_pong()
        {
            using (FakeUnit unit = new FakeUnit("MCPING>\r", ">\r"))
            using (Form_Main form = Ui.FreshForm())
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 2101))
                    Assert.False((bool)Ui.Call(form, "Enter_Update_Mode", client.GetStream()));
                // "MCPING>" is not the awaited pong, so only the ping was sent and no update
                // command followed.
                Assert.Equal("MCSPING\n", unit.Received.Replace("\r", ""));
            }
        }

        /// <summary>
        /// Rejected cases are colons as separators, an octet above 255, an empty octet, groups of
        /// the wrong width and octets of four digits.
        /// </summary>
        [Theory]
        [InlineData("AA-BB-CC-DD-EE-FF", "127.0.0.1", true, true)]
        [InlineData("AA:BB:CC:DD:EE:FF", "300.1.1.1", false, false)]
        [InlineData("AAB-BCC-DD-EE-FF", "192.168..1", false, false)]
        [InlineData("A-ABB-CC-DD-EE-FF", "1111.222.333.4444", false, false)]
        public void Check_MAC_and_Check_IP(string mac, string ip, bool mac_valid, bool ip_valid)
        {
            using (Form_Main form = Ui.FreshForm())
            {
                Ui.Find<TextBox>(form, "textBox_MAC").Text = mac;
                Ui.Find<TextBox>(form, "textBox_IP").Text = ip;
                Assert.Equal(mac_valid, Ui.Call(form, "Check_MAC"));
                Assert.Equal(ip_valid, Ui.Call(form, "Check_IP"));
            }
        }

        [Fact]
        public void Stdoutput_Fail_msg_returns_the_first_fail_line_in_any_case_or_null()
        {
            Func<string, StreamReader> reader = text => new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text)));
            using (Form_Main form = Ui.FreshForm())
            {
                StreamReader[] failing = { null, reader("ERASEUSED: erased\nHEXFILE failed: bad\nFAIL later\n") };
                // The null reader is passed over, and the first line holding "fail" in any case is
                // returned whole, ahead of the later "FAIL" line; readers with no such line give
                // null.
                Assert.Equal("HEXFILE failed: bad", Ui.Call(form, "Stdoutput_Fail_msg", (object)failing));

                StreamReader[] passing = { reader("ETHERNET: ok\n"), reader("EXECUTE: ok\n") };
                Assert.Null(Ui.Call(form, "Stdoutput_Fail_msg", (object)passing));
            }
        }
    }
}
