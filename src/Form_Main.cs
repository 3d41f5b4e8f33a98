/*
 * Runs the main window of a firmware updater: it gathers a target's IP, MAC, UDP delay and HEX
 * file, checks them and hands the work to an external FRM executable. Program first talks to the
 * unit over TCP to confirm its MAC and switch it into update mode. It then writes a command
 * script, may add a netsh neighbor entry, and starts FM_bkgd_worker to run FRM while progress_bgw
 * animates the bar. Run_Firmware follows the same path without the TCP steps. InfoData and
 * Execution are shared by these steps, and the settings are loaded from XML at start and saved on
 * close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Xml;

namespace FR_MC_OS_Updater
{
    public partial class Form_Main : Form
    {
        /*----------------------------------------------------------*/
        /* VARIABLES DECLARATION */
        /*----------------------------------------------------------*/

        enum Connection
        {
            Disconnect,
            Connected,
            Error
        };

        /// <summary>
        /// Results of Check_OS_Version. Program and Run_Firmware call ARP_Load only for WinVista,
        /// Win7 and Win8, and Unknokn stands for every version or platform the switch does not
        /// match.
        /// </summary>
        enum OS_ver
        {
            Unknokn,
            Win2000,
            WinXP,
            WinVista,
            Win7,
            Win8,
        };

        /// <summary>
        /// Names for the two Boolean values stored in Execution, so that Execution = Success reads
        /// as an outcome rather than as true.
        /// </summary>
        private const Boolean Success = true;
        private const Boolean Fail = false;

        /// <summary>
        /// Holds the four text box values. Being a struct, it reaches Text_Update as a copy, while
        /// the InfoData field itself is refreshed by Programming_Data_Update, OpenFile and
        /// Read_user_data_from_XMLFile.
        /// </summary>
        private struct programming_data 
        {
            public string IP;
            public string MAC;
            public string UDP_Tx_Delay;
            public string HEX_FileName;
        }

        /// <summary>
        /// Shared by Program, Run_Firmware, Verify_MAC, ARP_Load and the XML save and load. The
        /// network steps and the script read this field, not the text boxes, so it must be
        /// refreshed before they run.
        /// </summary>
        private programming_data InfoData;

        /// <summary>
        /// Dialog configured by InitOpenFileDlg and shown by OpenFile. It is created here in code,
        /// separately from the designer's dialog.
        /// </summary>
        OpenFileDialog OpenFileDlg = new OpenFileDialog();
        /// <summary>
        /// Runs the FRM executable off the UI thread, with its handlers attached in the
        /// constructor. The click handlers check its IsBusy state to decide whether to re-enable
        /// the controls at once or leave that to its completion handler.
        /// </summary>
        BackgroundWorker FM_bkgd_worker = new BackgroundWorker();
        /// <summary>
        /// Settings file under the user's application data folder. Load_context reads it at start
        /// and Save_context rewrites it on close.
        /// </summary>
        string Cfg_filename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\FlashRunner\cfg.xml";
        /// <summary>
        /// External executable, looked up in the application's startup folder and launched with the
        /// settings built by Prepare_FileInfo.
        /// </summary>
        string FM_Filename = Application.StartupPath + @"\FRM.EXE";
        /// <summary>
        /// Command script written by Program or Run_Firmware and passed to FRM by its short path.
        /// FM_bkgd_worker_DoWork deletes it after a run that did not throw.
        /// </summary>
        string Command_FileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\FlashRunner\tmp.tmp";
        string FM_output = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\FlashRunner\output.out";
        /// <summary>
        /// Outcome of the current operation. Program and Run_Firmware reset it to Success, and
        /// ARP_Load, the worker handlers and each error path set it to Fail.
        /// </summary>
        private Boolean Execution;
        
        //DEBUG SECTION
        private Boolean Debug;
        /// <summary>
        /// Log file that Debug_Write appends to while Debug is true.
        /// </summary>
        private string DBG_output = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\FlashRunner\dbg_out.dat";
        /// <summary>
        /// Set once F7 has been pressed. ProcessCmdKey uses it to recognise F7 followed by F5 as
        /// the debug toggle.
        /// </summary>
        private Boolean DBG_chaininit = false;


        /*----------------------------------------------------------*/
        /* FORM INIT */
        /*----------------------------------------------------------*/

        public Form_Main()
        {
            //Initialize all the form
            InitializeComponent();
            // Each Init step sets properties on controls that InitializeComponent has just
            // created, so none of them may run before it.
            InitForm();
            Init_menuStrip();
            Init_tooltip();
            Init_textboxes();
            Init_groupboxes();
            Init_progressbar_BKGD_worker();
            Init_buttons();
            InitOpenFileDlg();
            // Runs after Init_textboxes, so values saved on the previous close replace the
            // defaults. When there is no settings file, the defaults stay.
            Load_context(Cfg_filename);

            //Instantiate the DEbug keypress function
            KeyDown += new KeyEventHandler(Form_Main_KeyDown);

            //Instantiate the progress bar background worker
            FM_bkgd_worker.WorkerReportsProgress = true;
            FM_bkgd_worker.WorkerSupportsCancellation = true;
            // Only DoWork and RunWorkerCompleted are attached here. This worker reports no
            // progress, because progress_bgw drives the bar instead.
            FM_bkgd_worker.DoWork += new DoWorkEventHandler(FM_bkgd_worker_DoWork);
            FM_bkgd_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FM_bkgd_worker_RunWorkerCompleted);

            Execution = Success;
        }

        /*----------------------------------------------------------*/
        /* FORM LAYOUT INIT */
        /*----------------------------------------------------------*/

        //INIT MENU STRIP FUNCTION
        private void Init_menuStrip()
        {
            // Gives the menu bar white text on black. Init_toolstrip then gives the top-level
            // items the same colours, since the designer set their text to the active caption
            // colour.
            menuStrip.BackColor = System.Drawing.Color.Black;
            menuStrip.ForeColor = System.Drawing.Color.White;

            Init_toolstrip();
        }

        private void Init_toolstrip()
        {
            File_ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            Edit_ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            Operations_ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            Question_Mark_ToolStripMenuItem.BackColor = System.Drawing.Color.Black;

            File_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            Edit_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            Operations_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            Question_Mark_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
        }

        //INIT TOOLTIP FUNCTION
        private void Init_tooltip()
        {
            toolTip.InitialDelay = 500;         //Initial delay in milliseconfs
            toolTip.UseAnimation = true;
            toolTip.UseFading = true;
            toolTip.AutoPopDelay = 5000;        //The length the tootip will be shown in milliseconds
            toolTip.ReshowDelay = 100;          //Delay before showing another tooltip in milliseconds

        }

        //INIT TEXTBOXES FUNCTION
        private void Init_textboxes()
        {
            textBox_IP.BackColor = System.Drawing.Color.White;
            textBox_MAC.BackColor = System.Drawing.Color.White;
            textBox_UDP_Tx_Dealy.BackColor = System.Drawing.Color.White;
            textBox_HEX_FileName.BackColor = System.Drawing.Color.White;

            // Defaults shown on first start; Load_context replaces them when a settings file
            // exists. Check_MAC and Check_IP both accept these values: the MAC has 17 characters
            // with dashes at the checked positions, and each of the four IP parts is at most 255.
            textBox_IP.Text = "255.255.255.255";
            textBox_MAC.Text = "AA-BB-CC-DD-EE-FF";
            textBox_UDP_Tx_Dealy.Text = "10";
            textBox_HEX_FileName.Text = "";

            toolTip.SetToolTip(textBox_IP, "Enter the target unit IP address (nnn.nnn.nnn.nnn)");
            toolTip.SetToolTip(textBox_MAC, "Enter the target unit MAC address (xx-xx-xx-xx-xx-xx)");
            toolTip.SetToolTip(textBox_UDP_Tx_Dealy, "Enter the UDP transmit delay in milliseconds (default: 10)");
            toolTip.SetToolTip(textBox_HEX_FileName, "Enter the Firmware path or click on the Browse button to select the file");
        }

        //INIT GROUPBOXES FUNCTION
        private void Init_groupboxes()
        {
            Ethernet_groupBox.ForeColor = System.Drawing.Color.Black;
            Firmware_groupBox.ForeColor = System.Drawing.Color.Black;
            Operations_groupBox.ForeColor = System.Drawing.Color.Black;
        }

        //INIT PROGRESS BAR BACKGROUND WORKERS
        private void Init_progressbar_BKGD_worker()
        {
            // These settings repeat the designer's. CancelAsync in
            // FM_bkgd_worker_RunWorkerCompleted needs cancellation support, and ReportProgress in
            // progress_bgw_DoWork needs progress reporting.
            progress_bgw.WorkerSupportsCancellation = true;
            progress_bgw.WorkerReportsProgress = true;
        }

        //INIT BUTTONS FUNCTION
        private void Init_buttons()
        {
            toolTip.SetToolTip(this.bt_Browse, "Browse to select a Firmware file");
            toolTip.SetToolTip(this.bt_Program, "Start the programming operations");
        }

        //INIT MAIN FORM FUNCTION
        private void InitForm()
        {
            //Form position in the center
            CenterToScreen();

            //Form option
            KeyPreview = true;
            Text = "FlashRunner MC - OS Updater";
            Icon = Properties.Resources.Icon;
            pictureBox.Image = Properties.Resources.fr_banner;
            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            menuStrip.ForeColor = System.Drawing.Color.White;
            // The window can be resized only between these bounds, and the anchored group boxes
            // stretch with it.
            this.MinimumSize = new Size(430, 402);
            this.MaximumSize = new Size(630, 602);

            // Clears the designer's placeholder text until a HEX file is chosen or loaded from the
            // settings.
            lbl_HEX_Info.Text = "";
        }

        /*----------------------------------------------------------*/
        /* CUSTOM FUNCTIONS */
        /*----------------------------------------------------------*/

        //INIT OPEN FILE DIALOG
        private void InitOpenFileDlg()
        {
            // Limits the selection to a single existing .hex file. OpenFile copies the chosen path
            // into InfoData and into the file name box.
            OpenFileDlg.AddExtension = true;
            OpenFileDlg.AutoUpgradeEnabled = true;
            OpenFileDlg.CheckFileExists = true;
            OpenFileDlg.CheckPathExists = true;
            OpenFileDlg.DefaultExt = ".hex";
            OpenFileDlg.InitialDirectory = Environment.CurrentDirectory;
            OpenFileDlg.Multiselect = false;
            OpenFileDlg.SupportMultiDottedExtensions = false;
            OpenFileDlg.Title = "Select the firmware file";
            OpenFileDlg.Filter = "HEX (*.hex)|*.hex";
        }

        //VERIFY THE MAC ADDRESS
        bool Verify_MAC(NetworkStream NetStr)
        {
            // Asks the unit for its MAC with MCGETMAC and compares the reply with InfoData.MAC.
            // The caller must have refreshed InfoData and opened the stream first.
            string Command;
            string stringRead = "";
            byte[] Message;

            Command = "MCGETMAC" + Environment.NewLine;
            //Debug
            Debug_Write(Command);

            Message = System.Text.Encoding.ASCII.GetBytes(Command);
            NetStr.Write(Message, 0, Message.Length);

            Message = new byte[256];
            // A single Read of up to 256 bytes is taken as the whole reply.
            Int32 stream_length = NetStr.Read(Message, 0, Message.Length);
            stringRead = System.Text.Encoding.ASCII.GetString(Message, 0, stream_length);

            // Only a 19-character reply is parsed; any other length returns false. For example,
            // "AA BB CC DD EE FF>\r" loses its trailing \r and > to become "AA BB CC DD EE FF",
            // and then becomes "AA-BB-CC-DD-EE-FF", the format Check_MAC accepts.
            if (stringRead.Length == 19)
            {
                stringRead = stringRead.TrimEnd('\r');
                stringRead = stringRead.TrimEnd('>');
                stringRead = stringRead.Replace(" ", "-");
                //Debug
                Debug_Write(stringRead);

                // string.Compare without options is case-sensitive, so both sides must be in the
                // same case. The MAC box forces upper case as the user types.
                if (string.Compare(InfoData.MAC, stringRead) != 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        //ENTER IN UPDATE MODE
        bool Enter_Update_Mode(NetworkStream NetStr)
        {
            // Runs two request/response steps on the open stream. MCSPING must be answered by
            // exactly MCPONG>\r, and MCUPDATE MC by exactly >\r. Each reply comes from one Read,
            // and a wrong ping reply returns false without sending MCUPDATE.
            string Command;
            string stringRead = "";
            byte[] Message;

            //Programmer PING
            Command = "MCSPING" + Environment.NewLine;
            //Debug
            Debug_Write(Command);

            //Send the PING command
            Message = System.Text.Encoding.ASCII.GetBytes(Command);
            NetStr.Write(Message, 0, Message.Length);

            //Read the incoming message and check the response MCPONG>\r
            Message = new byte[256];
            Int32 Stream_lenght = NetStr.Read(Message, 0, Message.Length);
            stringRead = System.Text.Encoding.ASCII.GetString(Message, 0, Stream_lenght);
            Debug_Write(stringRead);

            if (string.Compare(stringRead, "MCPONG>\r") != 0)
                return false;

            Command = "MCUPDATE MC" + Environment.NewLine;
            //Debug
            Debug_Write(Command);

            Message = System.Text.Encoding.ASCII.GetBytes(Command);
            NetStr.Write(Message, 0, Message.Length);

            Message = new byte[256];
            Stream_lenght = NetStr.Read(Message, 0, Message.Length);
            stringRead = System.Text.Encoding.ASCII.GetString(Message, 0, Stream_lenght);
            Debug_Write(stringRead);

            if (string.Compare(stringRead, ">\r") != 0)
                return false;

            return true;
        }

        //UPDATE PROGRAMMING STRUCT
        void Programming_Data_Update()
        {
            // Copies all four text boxes into InfoData. Program, Run_Firmware and Save_context
            // call it before they read InfoData.
            InfoData.IP = textBox_IP.Text;
            InfoData.MAC = textBox_MAC.Text;
            InfoData.UDP_Tx_Delay = textBox_UDP_Tx_Dealy.Text;
            InfoData.HEX_FileName = textBox_HEX_FileName.Text;
        }

        //UPDATE GUI TEXT
        void Text_Update(programming_data data_struct)
        {
            // Fills the boxes from a struct copy, which is how Load_context shows what it read
            // from the settings file.
            textBox_IP.Text = data_struct.IP;
            textBox_MAC.Text = data_struct.MAC;
            textBox_UDP_Tx_Dealy.Text = data_struct.UDP_Tx_Delay;
            textBox_HEX_FileName.Text = data_struct.HEX_FileName;
            
            //Update HEX file size and name
            if (textBox_HEX_FileName.Text != "")
                HEX_Info_Update(data_struct.HEX_FileName);
        }

        //UPDATE HEX INFO
        void HEX_Info_Update(string Filename)
        {
            try
            {
                // Both file details go into one label. Any exception while reading them, such as
                // FileInfo.Length on a path that no longer exists, leaves File not found! in the
                // label instead.
                FileInfo file = new FileInfo(Filename);
                lbl_HEX_Info.Text = "Modified: " + File.GetLastWriteTime(Filename) + "   Size: " + file.Length.ToString() + " bytes";
            }
            catch
            {
                  lbl_HEX_Info.Text = "File not found!";
            }
        }

        //DISABLE ALL CONTROLS
        void DisableAllControls()
        {
            // Locks input while an operation runs, and EnableAllControls undoes each setting. The
            // file name box is read-only in the designer but becomes editable after the first
            // enable.
            UseWaitCursor = true;
            textBox_IP.ReadOnly = true;
            textBox_MAC.ReadOnly = true;
            textBox_UDP_Tx_Dealy.ReadOnly = true;
            textBox_HEX_FileName.ReadOnly = true;
            bt_Program.Enabled = false;
            bt_Browse.Enabled = false;
        }

        //ENABLE ALL CONTROLS
        void EnableAllControls()
        {
            UseWaitCursor = false;
            textBox_IP.ReadOnly = false;
            textBox_MAC.ReadOnly = false;
            textBox_UDP_Tx_Dealy.ReadOnly = false;
            textBox_HEX_FileName.ReadOnly = false;
            bt_Program.Enabled = true;
            bt_Browse.Enabled = true;
        }

        //SET STATE LABEL IN ERROR
        void lbl_State_set_error()
        {
            // Refresh repaints the label at once, because these calls come from handlers that keep
            // the UI thread busy until they return.
            lbl_State.Text = "Error!";
            lbl_State.ForeColor = System.Drawing.Color.Red;
            lbl_State.Refresh();
        }

        //WRITE THE STATE LABEL
        void lbl_State_write(string Text)
        {
            // Resets the colour left by any earlier error, repaints at once and logs the same text
            // when debug mode is on.
            lbl_State.ForeColor = System.Drawing.Color.Black;
            lbl_State.Text = Text;
            lbl_State.Refresh();

            //Debug
            Debug_Write(Text);
        }

        //PROGRAMMING OPERATIONS
        private bool Program()
        {
            // Validates the inputs, prepares the unit over TCP and starts FM_bkgd_worker. It
            // returns Execution, which stays Success only if no step sets it to Fail. The result
            // of FRM itself arrives later in FM_bkgd_worker_RunWorkerCompleted.
            FileStream File_to_write;
            StreamWriter newTask;
            ProcessStartInfo StartinfoFM = new ProcessStartInfo();
            //For connection with the programmer
            TcpClient mc_client = new TcpClient();
            // TCP port on which the unit is sent MCGETMAC, MCSPING and MCUPDATE.
            int port = 2101;

            IPAddress addr;
            NetworkStream NetStr = null;

            //Set the operations to success
            Execution = Success;

            //Debug
            Debug_Write("PROGRAM");

            //Check all the strings
            if (!Check_MAC())
            {
                // Each validation failure shows a message and moves focus to the box at fault.
                // Nothing is sent to the unit.
                MessageBox.Show(this, "The MAC address inserted is wrong! Please write it again.", "Error!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                textBox_MAC.Focus();
                return false;
            }

            if (!Check_IP())
            {
                MessageBox.Show(this, "The IP value inserted is wrong! Please write it again.", "Error!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                textBox_IP.Focus();
                return false;
            }

            //Parse target IP
            addr = IPAddress.Parse(textBox_IP.Text);

            //Write the comands to pass to the executable in the temporary file
            Programming_Data_Update();

            //Verify input values
            if (InfoData.HEX_FileName != null)
            {
                // A null file name and an empty one both stop the operation here, before any
                // connection is made.
                Debug_Write(InfoData.HEX_FileName);
                if (InfoData.HEX_FileName == String.Empty)
                {
                    MessageBox.Show(this, "You haven't select a firmware file! Please select a firmware file to program.", "Error!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            else
            {
                MessageBox.Show(this, "You haven't select a firmware file! Please select a firmware file to program.", "Error!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            //Debug
            Debug_Write(textBox_UDP_Tx_Dealy.Text);

            // InfoData was refreshed from the textboxes above. Verify_MAC, the script and
            // ARP_Load all read InfoData, so that call has to stay ahead of this block.
            try
            {
                //Connect with the programmer
                lbl_State_write("ESTABLISHING CONNECTION...");
                // Connect blocks the UI thread until the unit answers or the attempt fails. A
                // failure throws and is reported by the catch below.
                mc_client.Connect(addr, port);
                NetStr = mc_client.GetStream();

                //Verify the connection
                if (mc_client.Connected)
                {
                    //Check if the MAC address is correct
                    lbl_State_write("CHECKING MAC ADDRESS...");
                    // The MAC is checked before the update command, so a unit at the given IP with
                    // a different MAC is never switched into update mode.
                    if (Verify_MAC(NetStr))
                    {
                        //If connected, put target in UPDATE mode
                        lbl_State_write("ENTER IN UPDATE MODE...");
                        if (Enter_Update_Mode(NetStr))
                        {
                            //Close connection
                            NetStr.Close();
                            // The TCP session ends here, before the script is written and FRM is
                            // started.
                            NetStr.Dispose();
                            mc_client.Close();

                            //Write the command to a temporary file
                            lbl_State_write("PROGRAMMING...");
                            // File.Create overwrites any script left over from an earlier run.
                            File_to_write = File.Create(Command_FileName);
                            newTask = new StreamWriter(File_to_write);

                            //Progress bar start
                            if (!progress_bgw.IsBusy)           //Still busy for up to a second after a cancel
                                progress_bgw.RunWorkerAsync(Program_toolStripProgressBar.ProgressBar);
                            //Debug
                            Debug_Write("Run progress bar");

                            //Prepare programming project
                            newTask.AutoFlush = true;
                            newTask.Write(@"ETHERNET(" + InfoData.IP + ", " + InfoData.MAC + ", " + InfoData.UDP_Tx_Delay + @")");
                            //Debug
                            Debug_Write(@"ETHERNET(" + InfoData.IP + ", " + InfoData.MAC + ", " + InfoData.UDP_Tx_Delay + @")");
                            newTask.Write(Environment.NewLine);
                            newTask.Write(@"DEVICE(LPC2368ETH, 0, 0)");
                            //Debug
                            Debug_Write(@"DEVICE(LPC2368ETH, 0, 0)");
                            newTask.Write(Environment.NewLine);
                            newTask.Write(@"ERASEUSED(" + InfoData.HEX_FileName + ", PROTECTISP)");
                            //Debug
                            Debug_Write(@"ERASEUSED(" + InfoData.HEX_FileName + ", PROTECTISP)");
                            newTask.Write(Environment.NewLine);
                            newTask.Write(@"HEXFILE(" + InfoData.HEX_FileName + ", NOCHECKSUMS, NOFILL, PROTECTISP)");
                            //Debug
                            Debug_Write(@"HEXFILE(" + InfoData.HEX_FileName + ", NOCHECKSUMS, NOFILL, PROTECTISP)");
                            newTask.Write(Environment.NewLine);
                            newTask.Write(@"EXECUTE(0x8000, ARM)");
                            //Debug
                            Debug_Write(@"EXECUTE(0x8000, ARM)");
                            newTask.Write(Environment.NewLine);
                               

                            // Closing the writer closes the file so FRM can open it; AutoFlush has
                            // already written each part.
                            newTask.Close();
                            //Close
                            if (mc_client != null && mc_client.Connected)
                            {
                                mc_client.Close();
                            }
                            if (NetStr != null)
                            {
                                NetStr.Close();
                                NetStr.Dispose();
                            }

                            //Load the new ARP if OS_ver
                            if (Check_OS_Version() == OS_ver.WinVista || Check_OS_Version() == OS_ver.Win7 || Check_OS_Version() == OS_ver.Win8)
                            {
                                // The netsh neighbor entry is added only on versions that
                                // Check_OS_Version maps to WinVista, Win7 or Win8.
                                ARP_Load();
                            }

                            //Prepare the fileInfo
                            Prepare_FileInfo(ref StartinfoFM);

                            //Start BKGD_Worker for the programming process
                            FM_bkgd_worker.RunWorkerAsync(StartinfoFM);

                            //Debug
                            Debug_Write("Programming process");

                        }
                        else
                        {
                            // Each failure branch shows its own message and marks the state as an
                            // error. The block after the try releases whatever connection remains.
                            MessageBox.Show(this, "Error entering in UPDATE mode! Please check the connections", "Error!",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            //Debug
                            Debug_Write("Error entering in UPDATE mode! Please check the connections");
                            lbl_State_set_error();
                            //Set the operations to fail
                            Execution = Fail;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Error verifying MAC address! Please insert the correct address and retry.", "Error!",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        //Debug
                        Debug_Write("Error verifying MAC address! Please insert the correct address and retry.");
                        lbl_State_set_error();
                        Execution = Fail;
                    }
                }
                else
                {
                    MessageBox.Show(this, "Cannot connect to the programmer! Please check the Ethernet settings.", "Error!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    //Debug
                    Debug_Write("Cannot connect to the programmer! Please check the Ethernet settings.");
                    lbl_State_set_error();
                    Execution = Fail;
                }
            }
            catch (Exception err)
            {
                // Any exception from the connection, the stream or the script file ends up here,
                // such as a refused connection or a failed read.
                MessageBox.Show(this, err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                //Debug
                Debug_Write(err.Message);
                Cursor.Current = Cursors.Default;
                lbl_State_set_error();
                Execution = Fail;
            }

            // Both branches release the client and the stream on every path, including paths that
            // left the try block through an exception.
            if (Execution)
            {
                 //Close
                if (mc_client != null && mc_client.Connected)
                {
                    mc_client.Close();
                }
                if (NetStr != null)
                {
                    NetStr.Close();
                    NetStr.Dispose();
                }
                return true;
            }
            else
            {
                lbl_State_set_error();
                //Close
                if (mc_client != null && mc_client.Connected)
                {
                    mc_client.Close();
                }
                if (NetStr != null)
                {
                    NetStr.Close();
                    NetStr.Dispose();
                }
                return false;
            }
        }

        /*----------------------------------------------------------*/
        /* ARP LOAD */
        /*----------------------------------------------------------*/
        void ARP_Load()
        {
            //If OS is WIN Vista, load the ARP entry for UDP communication
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            // Adds a neighbor entry that maps InfoData.IP to InfoData.MAC, using netsh on the
            // first interface returned by GetAllNetworkInterfaces. Any failure shows a message,
            // marks the state as an error and sets Execution to Fail.
            Process Str_process = new Process();
            ProcessStartInfo info = new ProcessStartInfo();
            StreamReader[] std_output = new StreamReader[2];
            string result = null;

            //Only address characters may reach the command arguments
            if (!Address_chars_valid(InfoData.IP, '.') || !Address_chars_valid(InfoData.MAC, '-'))
            {
                MessageBox.Show("ARP Update error:" + "\n" + "Invalid IP or MAC address", "Error!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                //Debug
                Debug_Write("ARP Update error: Invalid IP or MAC address");
                lbl_State_set_error();
                Execution = Fail;
                Str_process.Dispose();
                return;
            }

            //Prepare the ARP command
            info.Arguments = @"interface ip add neighbor """ + nics[0].Name + @""" " + InfoData.IP + " " + InfoData.MAC;
            info.CreateNoWindow = true;
            info.FileName = "netsh";
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            //Debug
            Debug_Write(info.Arguments);

            try
            {
                Str_process.StartInfo = info;
                Str_process.Start();

                //Read the standard output of the spawned process.
                std_output[0] = Str_process.StandardOutput;
                std_output[1] = Str_process.StandardError;
                // WaitForExit blocks the UI thread until netsh ends.
                Str_process.WaitForExit();
                Str_process.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                MessageBox.Show("Cannot execute ARP update!", "Error!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                //Debug
                Debug_Write(err.Message);
                Execution = Fail;
                // A netsh that never started has no process to kill
                if (std_output[0] != null)
                    Str_process.Kill();
            }

            Str_process.Dispose();
            // Scans the captured standard output and then standard error for a line containing
            // FAIL. A match is reported as an ARP error.
            if ((result = Stdoutput_Fail_msg(std_output)) != null)
            {
                MessageBox.Show("ARP Update error:" + "\n" + result, "Error!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                //Debug
                Debug_Write("ARP Update error: " + result);
                lbl_State_set_error();
                Execution = Fail;
                return;
            }
        }

        //CHECK THAT AN ADDRESS HOLDS ONLY HEX DIGITS AND ITS SEPARATOR
        bool Address_chars_valid(string address, char separator)
        {
            if (address == null)
                return false;

            foreach (char address_char in address)
            {
                if (!Uri.IsHexDigit(address_char) && address_char != separator)
                    return false;
            }

            return true;
        }

        void Prepare_FileInfo(ref ProcessStartInfo ProcessInfo)
        {
            // GetShortPathName fills this 500-character buffer with the short form of the script
            // path, and FRM gets @ followed by that path as its only argument. The script must
            // already exist, because the call converts only existing paths; Program and
            // Run_Firmware create it first.
            StringBuilder shortPath = new StringBuilder(500);

            GetShortPathName(Command_FileName, shortPath, shortPath.Capacity);
            ProcessInfo.Arguments = "@" + shortPath.ToString();
            ProcessInfo.CreateNoWindow = true;
            ProcessInfo.FileName = FM_Filename;
            ProcessInfo.WindowStyle = ProcessWindowStyle.Hidden;
            ProcessInfo.UseShellExecute = false;
            ProcessInfo.RedirectStandardOutput = true;
            ProcessInfo.RedirectStandardError = true;
        }

        /// <summary>
        /// Windows API import used by Prepare_FileInfo. CharSet.Auto selects the Unicode entry
        /// point on Windows NT systems.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
           [MarshalAs(UnmanagedType.LPTStr)]
           string path,
           [MarshalAs(UnmanagedType.LPTStr)]
           StringBuilder shortPath,
           int shortPathLength);

        OS_ver Check_OS_Version()
        {
            // Maps the NT kernel version to OS_ver: 5.0 gives Win2000, any other 5.x gives WinXP,
            // 6.0 WinVista, 6.1 Win7 and 6.2 Win8. For example, 6.3 or 10.0 gives Unknokn, and so
            // does any platform that is not NT.
            OperatingSystem OS_info = Environment.OSVersion;
            Version OS_version = OS_info.Version;

                if (OS_info.Platform == PlatformID.Win32NT)
                {
                    switch (OS_version.Major)
                    {
                        case 5:
                            if (OS_version.Minor == 0)
                                return OS_ver.Win2000;
                            else
                                return OS_ver.WinXP;

                        case 6:
                            switch (OS_version.Minor)
                            {
                                case 0:
                                    return OS_ver.WinVista;

                                case 1:
                                    return OS_ver.Win7;

                                case 2:
                                    return OS_ver.Win8;
                                default:
                                    return OS_ver.Unknokn;
                            }
                        default:
                            return OS_ver.Unknokn;
                    }
                }
                else
                    return OS_ver.Unknokn;
        }

        //RUN FIRWARE
        bool Run_Firmware()
        {
            // Follows the same path as Program without the TCP steps and without the HEX file
            // check. It validates the MAC and IP, writes a script with only ETHERNET, DEVICE and
            // EXECUTE, may add the ARP entry and then starts FM_bkgd_worker.
            FileStream File_to_write;
            StreamWriter newTask;
            ProcessStartInfo StartinfoFM = new ProcessStartInfo();

            //Set the operation to success
            Execution = Success;

            //Debug
            Debug_Write("RUN FIRMWARE");

            //Check all the strings
            if (!Check_MAC())
            {
                MessageBox.Show(this, "The MAC address inserted is wrong! Please write it again.", "Warning!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                textBox_MAC.Focus();
                return false;
            }

            if (!Check_IP())
            {
                MessageBox.Show(this, "The IP value inserted is wrong! Please write it again.", "Warning!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                textBox_IP.Focus();
                return false;
            }

            //Write the comands to pass to the executable in the temporary file
            Programming_Data_Update();

            try
            {
                //Write the command to a temporary file
                lbl_State_write("RUNNING FIRMWARE...");
                //Debug
                Debug_Write("RUNNING FIRMWARE...");
                // Cursor.Current lasts only until the next message is processed;
                // DisableAllControls has already set UseWaitCursor.
                Cursor.Current = Cursors.WaitCursor;
                File_to_write = File.Create(Command_FileName);
                newTask = new StreamWriter(File_to_write);

                //Progress bar
                if (!progress_bgw.IsBusy)                       //Still busy for up to a second after a cancel
                    progress_bgw.RunWorkerAsync(Program_toolStripProgressBar.ProgressBar);
                //Debug
                Debug_Write("Run progress bar");

                //Prepare programming project
                newTask.AutoFlush = true;
                newTask.Write(@"ETHERNET(" + InfoData.IP + ", " + InfoData.MAC + ", " + InfoData.UDP_Tx_Delay + @")");
                //Debug
                Debug_Write(@"ETHERNET(" + InfoData.IP + ", " + InfoData.MAC + ", " + InfoData.UDP_Tx_Delay + @")");
                newTask.Write(Environment.NewLine);
                newTask.Write(@"DEVICE(LPC2368ETH, 0, 0)");
                //Debug
                Debug_Write(@"DEVICE(LPC2368ETH, 0, 0)");
                newTask.Write(Environment.NewLine);
                newTask.Write(@"EXECUTE(0x8000, ARM)");
                //Debug
                Debug_Write(@"EXECUTE(0x8000, ARM)");
                newTask.Write(Environment.NewLine);
                newTask.Close();

                //Load the new ARP if OS_ver
                if (Check_OS_Version() == OS_ver.WinVista || Check_OS_Version() == OS_ver.Win7 || Check_OS_Version() == OS_ver.Win8)
                {
                    ARP_Load();
                }

                //Prepare the fileInfo
                Prepare_FileInfo(ref StartinfoFM);

                //Start BKGD_Worker for the programming process
                FM_bkgd_worker.RunWorkerAsync(StartinfoFM);
                
                //Debug
                Debug_Write("Firmware update process");
            }
            catch (Exception err)
            {
                MessageBox.Show(this, err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                //Debug
                Debug_Write(err.Message);
                Cursor.Current = Cursors.Default;
                lbl_State_set_error();
                Execution = Fail;
            }

            if (Execution)
            {
                return true;
            }
            else
            {
                lbl_State_set_error();
                return false;
            }
        }

        //DELETE THE TEMPORARY FILE
        void Delete_tmp_file(string Filename)
        {
            // Called on the FRM worker thread after a run that did not throw.
            if (File.Exists(Filename))
                File.Delete(Filename);
        }

        //SEARCH TARGET FAIL MSG IN A STANDARD OUTPUT REDIRECT
        string Stdoutput_Fail_msg(StreamReader[] std_output_ary, string[] Failure_str)
        {
            // Returns the first line, in reader order, whose upper-case form contains any of the
            // search strings, so the search strings must themselves be upper case to match. An
            // empty list returns null before any reader is read.
            string read_stdout = null;

            if (Failure_str.Length == 0)
                return null;

            foreach (StreamReader stdout_str in std_output_ary)
            {
                while (((read_stdout = stdout_str.ReadLine()) != null))
                {
                    //If found Fail i the string retrive the error
                    foreach (string search_str in Failure_str)
                    {
                        if (read_stdout.ToUpper().Contains(search_str))
                            return read_stdout;
                    }
                }
            }

            return null;
        }

        //SEARCH "FAIL" IN THE STDOUT
        string Stdoutput_Fail_msg(StreamReader[] Std_str_ary)
        {
            // Reads each non-null reader until its end or the first line that contains FAIL in any
            // case, logging every line it reads. For example, a line "Erase failed" is returned,
            // since its upper-case form contains FAIL.
            string Read_line = null;
            string Search_str = "FAIL";

            foreach (StreamReader stdout_str in Std_str_ary)
            {
                if (stdout_str != null)
                {
                    while ((Read_line = stdout_str.ReadLine()) != null)
                    {
                        //Debug
                        Debug_Write(Read_line);

                        //If found Fail i the string retrive the error
                        if (Read_line.ToUpper().Contains(Search_str))
                            return Read_line;
                    }
                }
            }


            return null;
        }
        
        /*----------------------------------------------------------*/
        /* PROGRESS BAR BACKGROUND WORKER */
        /*----------------------------------------------------------*/

        //OPERATIONS, EXECUTED WHEN THE BACKGROUND WORKER MAKE RunWorkerAsync
        private void progress_bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Animates the bar rather than measuring any work. It reports 0, 10, and so on up to
            // 90, one step per second, then starts again at 0, so one cycle lasts ten seconds; it
            // keeps going until CancelAsync is called.
            Cursor.Current = Cursors.WaitCursor;

            do
            {
                for (int i = 0; i < 100; i += 10)
                {
                    // CancellationPending is checked before each step, so stopping can take up to
                    // a second; this is why callers test IsBusy before restarting the worker.
                    if ((sender as BackgroundWorker).CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    (sender as BackgroundWorker).ReportProgress(i);
                    System.Threading.Thread.Sleep(1000);
                }
            } while (!e.Cancel);
        }

        //OPERATIONS EXECUTED WHEN progressBar_bw WORKER ENDS HIS OPERATIONS
        private void progress_bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Resets the bar once FM_bkgd_worker_RunWorkerCompleted has cancelled the animation.
            Program_toolStripProgressBar.Value = 0;
            Cursor.Current = Cursors.Default;
        }

        //OPERATIONS EXECUTED WHEN PROGRESS BAR WORKER IS CALLS LIKE progress_bw.ReportProgress
        private void progress_bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Write the current value of the progress bar status
            Program_toolStripProgressBar.ProgressBar.Value = e.ProgressPercentage;
            // ReportProgress passes each value to the UI thread, where it is written to the bar
            // and the form is repainted.
            Refresh();
        }

        //OPERATIONS, EXECUTED WHEN THE BACKGROUND WORKER MAKE RunWorkerAsync
        private void FM_bkgd_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs FRM off the UI thread, starting 10 s after RunWorkerAsync. It reads both
            // redirected streams while FRM runs, waits for it to exit and passes readers over
            // their text to RunWorkerCompleted through e.Result. The script file is deleted only
            // when FRM started and exited without an exception.
            Cursor.Current = Cursors.WaitCursor;

            StreamReader[] std_output = new StreamReader[2];
            Process Str_process;
            System.Threading.Thread.Sleep(10000);
            if (e.Cancel)
                return;

            //Start the programming
            Str_process = new Process();

            try
            {
                // This is the ProcessStartInfo built by Prepare_FileInfo and passed in through
                // RunWorkerAsync.
                ProcessStartInfo startInfo = (ProcessStartInfo)e.Argument;
                Str_process.StartInfo = startInfo;
                Str_process.Start();

                //Read the standard output of the spawned process.
                // Both streams are read to the end, stderr alongside stdout, before WaitForExit,
                // so FRM never blocks on a full pipe. The readers handed on hold the text read.
                System.Threading.Tasks.Task<string> Error_text = Str_process.StandardError.ReadToEndAsync();
                // std_output[1] holds stdout and std_output[0] holds stderr, so Stdoutput_Fail_msg
                // scans the stderr text first. Each text is re-encoded as UTF-16 in memory, so the
                // readers still work after the process has been closed.
                std_output[1] = new StreamReader(new MemoryStream(Encoding.Unicode.GetBytes(Str_process.StandardOutput.ReadToEnd())), Encoding.Unicode);
                std_output[0] = new StreamReader(new MemoryStream(Encoding.Unicode.GetBytes(Error_text.Result)), Encoding.Unicode);
                Str_process.WaitForExit();
                Str_process.Close();
                Delete_tmp_file(Command_FileName);
            }
            catch (Exception err)
            {
                // These message boxes are shown from the worker thread, with no owner window.
                MessageBox.Show(err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                MessageBox.Show("Error executing FRM! Please try again.", "Error!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                //Debug
                Debug_Write(err.Message);
                Execution = Fail;
                std_output = null;
            }

            Str_process.Dispose();
            //Return as result the standard output, or null when FRM could not run
            e.Result = std_output;
        }

        //PROGRAMMING OPERAION FINISHED
        void FM_bkgd_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once FRM is done. Any line containing "FAIL", or no output
            // because FRM could not run, makes the result an error; otherwise the state reads
            // OPERATION COMPLETE!. Controls are re-enabled here because the click handlers leave
            // them disabled while this worker is busy.
            string result = null;
            StreamReader[] stdout_ary;

            if ((stdout_ary = (StreamReader[])e.Result) != null)
            {
                //Is error found, show it
                if ((result = Stdoutput_Fail_msg(stdout_ary)) != null)
                {
                    MessageBox.Show("FRM returned an error:" + "\n" + result, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    //Debug
                    Debug_Write("FRM returned an error: " + result);
                    lbl_State_set_error();
                    Execution = Fail;
                }
                else
                {
                    lbl_State_write("OPERATION COMPLETE!");
                    Execution = Success;

                }

            }
            else
            {
                lbl_State_set_error();
            }

            // Stops the progress animation whatever the outcome. The bar returns to 0 in
            // progress_bgw_RunWorkerCompleted up to a second later.
            progress_bgw.CancelAsync();
            Cursor.Current = Cursors.Default;
            EnableAllControls();
        }

        /*-----------------------------------------------------------*/
        /* CHECKING MAC AND IP ADDRESS */
        /*-----------------------------------------------------------*/

        //CHECK THE MAC
        bool Check_MAC()
        {
            //Debug
            Debug_Write(textBox_MAC.Text);

            // Checks the shape of the text: 17 characters, with the characters at indexes 2, 5, 8
            // and 11 all equal to '-'. For example, AA-BB-CC-DD-EE-FF passes and AA:BB:CC:DD:EE:FF
            // fails on its separators.
            if (textBox_MAC.Text.Length != 17)
                return false;

            if (textBox_MAC.Text[2] == textBox_MAC.Text[5] &&
                textBox_MAC.Text[5] == textBox_MAC.Text[8] &&
                textBox_MAC.Text[8] == textBox_MAC.Text[11] &&
                textBox_MAC.Text[11] == '-')
                return true;

            return false;
        }

        //CHECK THE IP
        bool Check_IP()
        {
            //Debug
            Debug_Write(textBox_IP.Text);
            // Text longer than 15 characters fails at once. Four parts of up to three digits plus
            // three dots come to 15 at most, as in 192.168.100.200.
            if (textBox_IP.Text.Length > 15)
                return false;

            //Counts the point inserted in the IP address
            int cnt_punctuation_point = 0;
            for (int i = 0; i < textBox_IP.Text.Length; i++)
            {
                if (textBox_IP.Text[i] == '.')
                    cnt_punctuation_point++;
            }
            // Exactly three dots are required, so Split below always yields four parts.
            if (cnt_punctuation_point != 3)
                return false;

            string[] single_IP_val = textBox_IP.Text.Split('.');
            for (int i = 0; i < single_IP_val.Length; i++)
            {
                // An empty or non-numeric part, or one with a sign or a space, throws
                // FormatException, and one outside the Int16 range throws OverflowException; both
                // count as invalid. For example, "192.168..1" has three dots but fails on its empty
                // part, and "1.2.3.-1" on its sign.
                try
                {
                    //Verifies that the single IP value is not greater than 255
                    if (Int16.Parse(single_IP_val[i], System.Globalization.NumberStyles.None) > 255)
                        return false;
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        //OPEN FILE
        void OpenFile()
        {
            try
            {
                DialogResult dlg_result;

                // A cancelled dialog leaves both InfoData and the file name box unchanged.
                dlg_result = OpenFileDlg.ShowDialog();

                if (dlg_result == DialogResult.OK)
                {
                    InfoData.HEX_FileName = OpenFileDlg.FileName;
                    textBox_HEX_FileName.Text = InfoData.HEX_FileName;
                    HEX_Info_Update(InfoData.HEX_FileName);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        //LOAD CONTEXT
        void Load_context(string FilePath)
        {

            // Without a settings file, the defaults from Init_textboxes remain.
            if (File.Exists(FilePath))
            {
                //If the file exists, load it
                Read_user_data_from_XMLFile(FilePath);
                Text_Update(this.InfoData);
            }
        }

        //SAVE CONTEXT
        void Save_context(string FilePath)
        {
            //Save user related data
            Programming_Data_Update();

            // The old file is removed before Write_user_data_to_XMLFile creates a new one, so the
            // file holds whatever the boxes showed at close, even values that were never used for
            // a run.
            if (File.Exists(FilePath))
            {
                //If the file exists, delete it
                File.Delete(FilePath);
            }

            //If the file not exists, create it
            Write_user_data_to_XMLFile(FilePath);
        }

        void Write_user_data_to_XMLFile(string FilePath)
        {
            XmlWriter writer = null;

            try
            {
                // Close, called after the try block even when it failed, flushes and releases the
                // file.
                writer = XmlWriter.Create(Cfg_filename);

                writer.WriteStartDocument();

                writer.WriteStartElement("LAST_VAL");

                // Each value is stored as the namespace URI of its element, and
                // Read_user_data_from_XMLFile reads it back from NamespaceURI, so both sides must
                // change together. These four elements stay open and so nest as IP > MAC >
                // UDP_Tx_Delay > HEX_FileName. WriteEndElement closes HEX_FileName and
                // WriteEndDocument closes the rest.
                writer.WriteStartElement("IP", InfoData.IP);
                writer.WriteStartElement("MAC", InfoData.MAC);
                writer.WriteStartElement("UDP_Tx_Delay", InfoData.UDP_Tx_Delay);
                writer.WriteStartElement("HEX_FileName", InfoData.HEX_FileName);

                writer.WriteEndElement();

                writer.WriteEndDocument();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString(), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            if (writer != null)
                writer.Close();
        }

        void Read_user_data_from_XMLFile(string FilePath)
        {
            // Each recognised element overwrites one InfoData field. Fields whose elements are
            // absent keep their earlier values, and a parse error shows the exception but keeps
            // whatever was read before it.
            XmlReader reader = XmlReader.Create(Cfg_filename);

            try
            {
                while (reader.Read())
                {
                    // Only detect start elements.
                    if (reader.NodeType != XmlNodeType.Element)
                        continue;

                    switch (reader.Name)
                    {
                        case "LAST_VAL":
                            break;
                        case "IP":
                            InfoData.IP = reader.NamespaceURI;
                            break;
                        case "MAC":
                            InfoData.MAC = reader.NamespaceURI;
                            break;
                        case "UDP_Tx_Delay":
                            InfoData.UDP_Tx_Delay = reader.NamespaceURI;
                            break;
                        case "HEX_FileName":
                            InfoData.HEX_FileName = reader.NamespaceURI;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString(), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            reader.Close();
        }

        //CLOSE PROGRAM
        void Close_Program()
        {
            // Saves the current text box values before exiting. Both the Exit menu item and the
            // FormClosed event lead here.
            Save_context(Cfg_filename);
            Application.Exit();
        }

        /*----------------------------------------------------------*/
        /* OPERATIONS */
        /*----------------------------------------------------------*/

        //PROGRAM BUTTON
        private void bt_Program_Click(object sender, EventArgs e)
        {
            // The controls stay disabled when Program has started FM_bkgd_worker, and its
            // completion handler re-enables them. After any failure before that point they are
            // re-enabled here at once.
            DisableAllControls();
            Program();
            if (!FM_bkgd_worker.IsBusy)
                EnableAllControls();
        }

        //BROWSE BUTTON
        private void bt_Browse_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        /*----------------------------------------------------------*/
        /* ACTIVE CONTROL */
        /*----------------------------------------------------------*/
        Control Check_Active_Control()
        {
            // Matches the exact type name, so only a plain TextBox counts. When any other control
            // has focus, the Edit menu items do nothing.
            if (string.Compare(ActiveControl.GetType().ToString(), "System.Windows.Forms.TextBox") == 0)
            {
                return ActiveControl;
            }
            else
            {
                return null;
            }
        }

        /*----------------------------------------------------------*/
        /* TOOLSTRIP FUNCTIONS */
        /*----------------------------------------------------------*/

        //PASTE FUNCTION
        private void Paste_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control activeControl = Check_Active_Control();
            if (activeControl != null)
            {
                // Replaces the box's whole text with the clipboard text rather than inserting it
                // at the caret.
                activeControl.Text = Clipboard.GetText(TextDataFormat.Text);
            }
        }

        //COPY FUNCTION
        private void Copy_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control activeControl = Check_Active_Control();
            if (activeControl != null)
            {
                // Copies the box's whole text, not only the selection.
                Clipboard.SetText(activeControl.Text);
            }
        }

        //CUT FUNCTION
        private void Cut_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control activeControl = Check_Active_Control();
            if (activeControl != null)
            {
                // Copies the box's whole text and then clears the box.
                Clipboard.SetText(activeControl.Text);
                activeControl.Text = "";
            }
        }

        //EXIT MENU BUTTON
        private void exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close_Program();
        }

        //OPEN FILE
        private void open_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        //PROGRAM MENU ITEM
        private void Program_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisableAllControls();
            Program();
            if (!FM_bkgd_worker.IsBusy)
                EnableAllControls();
        }

        //RUN FIRMWARE
        private void Run_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Running the firmware uses the same disable and re-enable pattern as the Program
            // button.
            DisableAllControls();
            Run_Firmware();
            if (!FM_bkgd_worker.IsBusy)
                EnableAllControls();
        }

        //ABOUT BUTTON
        private void About_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally, so the main form waits until the dialog is closed.
            AboutBox about_dialog = new AboutBox();
            about_dialog.ShowDialog();
        }

        //MANUAL BUTTON
        private void Manual_MenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("To get help using this application, please contact support@programmer-vendor.example");
        }

        /*----------------------------------------------------------*/
        /* PROGRAMMING OPERATIONS */
        /*----------------------------------------------------------*/

        //EXIT THE PROGRAM
        private void Form_Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            Close_Program();
        }

        //OPERATIONS, EXECUTED WHEN A KEY IS PRESSED
        void Form_Main_KeyDown(object sender, KeyEventArgs e)
        {
            //Check if the keystroke is the trigger one
            if (ProcessCmdKey(e.KeyData) == true)
            {
                //If the dbg mode is active, exit it
                if (Debug == true)
                {
                    // KeyPreview, set in InitForm, lets this handler see keys even when a text box
                    // has focus. Each F7-then-F5 sequence flips debug mode.
                    Exit_Debug();
                }
                //if not active, enter it
                else
                {
                    Enter_Debug();
                }
            }
        }

        //TRIGGER TO ENTER IN DBG MODE
        bool ProcessCmdKey(Keys keyData)
        {
            // F7 arms DBG_chaininit, and F5 as the very next key returns true. Any other key
            // disarms it, but F7 re-arms it at once because the check below still runs, so the
            // sequence F7, F7, F5 also toggles debug mode.
            if (DBG_chaininit == true)
            {
                if (keyData == Keys.F5)                                  //Check if the second key pressed is F5
                {
                    DBG_chaininit = false;
                    return true;
                }
                else                                                     //If the pressed key is not the required one
                {
                    DBG_chaininit = false;
                }
            }

            if (keyData == Keys.F7)                                     //Check if the first key pressed is F7
            {
                DBG_chaininit = true;
            }
            return false;
        }
        
        //FUNCTION CALLED WHEN THE DEBUG IS INITIATED
        void Enter_Debug()
        {
            Debug = true;
            // Exit_Debug removes this same suffix from the title, so the two strings must stay
            // identical.
            Text = Text + " - Debug mode";
        }

        //FUNCTION CALLED WHEN THE DEBUG END
        void Exit_Debug()
        {
            Debug = false;
            Text = Text.Replace(" - Debug mode", "");
        }

        void Debug_Write(string msg)
        {
            // Opens the log, appends one line and closes it on each call, so every entry is on
            // disk at once. Line breaks become " - " so that each message stays on one line; for
            // example, MCPONG>\r is logged as "MCPONG> - ".
            if (Debug)
            {
                try
                {
                    string out_str;
                    StreamWriter file_to_write = new StreamWriter(DBG_output, true);

                   
                    msg = msg.Replace("\r", " - ");
                    msg = msg.Replace("\n", " - ");
                    out_str = DateTime.Now.ToString() + " : " + msg;

                    file_to_write.WriteLine(out_str);
                    file_to_write.Close();
                }
                catch (Exception err)
                {
                    // If the log cannot be written, a message box appears on every call for as
                    // long as debug mode stays on.
                    MessageBox.Show(err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
    }
}
