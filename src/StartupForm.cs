/*
 * Main window. On construction it wires a status bar showing the shared Database.Connection's
 * server, database and state, plus the user and machine. The status is refreshed on connection
 * state changes, on closing and by a one-second timer. It then connects through SqlConnect, which
 * keeps showing ConfigForm until TryOpenConnection succeeds or the user leaves the dialog without
 * saving; that failure ends the process. The menu items reopen the settings, the parameter grid
 * and the about box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using Qaction;
using Qaction.Utils;

public sealed partial class StartupForm : Form
{
        #region |    Private Data Members    |
        // ###########################################################################################

        // zmienne prywatne
        private IContainer components = null;

        // menuglowne
        private StatusStrip StatuStrip_menu;
        private MenuStrip MainMenyStrip;
        private ToolStripMenuItem ToolStripMenuItem_operations;
        private ToolStripMenuItem ToolStripMenuItem_exit;
        private ToolStripStatusLabel toolStripStatusLabel_db;
        private ToolStripStatusLabel toolStripStatusLabel_user;
        private ToolStripStatusLabel toolStripStatusLabel_pc;
        private ToolStripMenuItem ToolStripMenuItem_help;
        private ToolStripMenuItem ToolStripItem_settings;
        private ToolStripMenuItem ToolStripItem_option;
        private ToolStripMenuItem ToolStripItem_about;

        // main body
        private Button[] button = new Button[10];
        private Label[] label = new Label[10];
        private TextBox[][] textnone = new TextBox[10][];
        private TextBox[][] textbool = new TextBox[10][];

        private Ustawienia m_Set;

        // ###########################################################################################
        #endregion
        #region |    Public Methods and Data Members    |
        // ###########################################################################################
     
        public StartupForm()
        {
            InitializeComponent();

            LayoutMenu();

            // aktualizuj status databazy
            Database.Connection.StateChange += new StateChangeEventHandler(LayoutMenu);
            this.FormClosing+=new FormClosingEventHandler(LayoutMenu);

            // A Windows Forms timer, so Tick runs on the UI thread and refreshes the status every
            // 1000 ms whether or not any event fired.
            Timer timer1 = new Timer();
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Interval = 1000; // 1 second
            timer1.Start();
            try
            {

                // SqlConnect(false) tries the saved settings first and shows ConfigForm only if
                // that fails. A false result or any exception ends the process with exit code 0
                // while still in the constructor.
                if (SqlConnect(false)==false )
                {
                    Alerts.Show("Nie udało się połączyć z bazą danych. Program będzie zamknięty.");
                    System.Environment.Exit(0);
                }
            }
            catch(Exception e)
            {
                Alerts.Show(e.Message);
                System.Environment.Exit(0);
            }
        }

        // odświeża pasek stanu: serwer, baza i stan połączenia, użytkownik, komputer
        private void LayoutMenu()
        {
            // The builder reads the user from the connection string, because SqlConnection exposes
            // no user name; with integrated security the Windows user name is shown instead.
            // Before any string is set, the server and database parts are empty.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Database.Connection.ConnectionString);
            toolStripStatusLabel_db.Text = Database.Connection.DataSource + " / " + Database.Connection.Database + " : " + Database.Connection.State;
            toolStripStatusLabel_user.Text = builder.IntegratedSecurity ? Environment.UserName : builder.UserID;
            toolStripStatusLabel_pc.Text = Environment.MachineName;
        }
        private void LayoutMenu(object sender, EventArgs e)
        {
            LayoutMenu();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            LayoutMenu();
        }

        // łączy z bazą z config.ini; z config == true albo po nieudanej próbie pokazuje ustawienia
        private bool SqlConnect(bool config)
        {
            // When config is true, one settings dialog is shown before any attempt. After each
            // saved dialog the loop tries the connection again, and a dialog closed without saving
            // returns false. From the menu, for example: the dialog is saved, TryOpenConnection
            // fails and shows its message, and the dialog opens again.
            while (config || !Database.TryOpenConnection())
            {
                ConfigForm form = new ConfigForm();
                form.ShowDialog();
                // Saved stays false when the dialog is cancelled or closed without OK.
                if (!form.Saved)
                    return false;
                config = false;
            }
            LayoutMenu();
            return true;
        }

        private void ToolStripItem_settings_Click(object sender, EventArgs e)
        {
            // The result is ignored. Cancelling the first dialog leaves the current connection
            // untouched. Once a saved setting has been tried and has failed, cancelling leaves the
            // connection closed, because TryOpenConnection closed it first.
            SqlConnect(true);
        }
        private void ToolStripItem_option_Click(object sender, EventArgs e)
        {
            // Mode 0 shows the grid dialog centered, in the taskbar and titled for SQL parameters.
            new EntryGridForm(0).ShowDialog();
        }
        private void ToolStripMenuItem_exit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which also refreshes the status bar through LayoutMenu.
            Close();
        }
        private void ToolStripItem_about_Click(object sender, EventArgs e)
        {
            new MainForm().ShowDialog();
        }
        // ###########################################################################################
        // ###########################################################################################
        #endregion

        #region |    Standardowe metody formularza    |
// ###########################################################################################
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
// ###########################################################################################
        #endregion
}
