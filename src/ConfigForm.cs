/*
 * Edits the SQL Server connection settings kept by XmlFileStorage. On load it fills the fields
 * from the saved Config, decrypting the password through CryptoHelper. On an OK close it checks
 * the server name, writes the fields back with the password encrypted, saves and sets Saved. The
 * refresh button lists the databases of whatever server and credentials are typed at that moment,
 * and picking one copies its name into DatabaseBox. The checkbox means SQL authentication, the
 * inverse of the stored msAutenty flag.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Qaction;
using Qaction.Utils;

public sealed partial class ConfigForm : DialogForm
{
        #region |    Private Data Members    |
// ###########################################################################################

        public TextBox DatabaseBox;
        private Label label_user_name;
        private Label label_password;
        private CheckBox checkBox_AuthSql;
        private Label label_connect;
        public TextBox ServerBox;
        public TextBox UserBox;
        public TextBox PasswordBox;
        private Label label_database;
        private Button button_refresh;
        private Label label_databases;
        private ComboBox comboBox_data;

        // UWAGA!!!! - Wymagane dla projektanta formularzy systemu Windows.
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set only after a successful save in FormClosing; callers read it after ShowDialog to
        /// tell a saved dialog from a cancelled or failed one.
        /// </summary>
        public bool Saved = false;
        /// <summary>
        /// The same object filled in Load is the one changed and saved in FormClosing.
        /// </summary>
        private Qaction.Utils.Config ini = new Qaction.Utils.Config();
        private ErrorProvider errorProvider1 = new ErrorProvider();

// ###########################################################################################
        #endregion
 
        public ConfigForm()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }
        public ConfigForm(string Name)
        {
            InitializeComponent();
            this.Text = Name;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            XmlFileStorage.LoadDefault(ref ini);
            ServerBox.Text = ini.msServer;
            DatabaseBox.Text = ini.msDatabase;
            UserBox.Text = ini.msUser;
            PasswordBox.Text = CryptoHelper.DecryptFromText(ini.msPassword);
            // A stored true means integrated Windows authentication, so the box holds its inverse.
            // The handler is called directly so the user and password boxes start in the matching
            // enabled state.
            checkBox_AuthSql.Checked = !ini.msAutenty;
            checkBox_AuthSql_CheckedChanged(sender, e);
        }

        private void checkBox_AuthSql_CheckedChanged(object sender, EventArgs e)
        {
            UserBox.Enabled = PasswordBox.Enabled = checkBox_AuthSql.Checked;
        }

        // lista baz serwera wpisanego w polach (nie z zapisanego pliku)
        private void button_refresh_Click(object sender, EventArgs e)
        {
            comboBox_data.Items.Clear();
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = ServerBox.Text;
            // An unchecked box selects integrated security, and credentials are only set for SQL
            // authentication.
            builder.IntegratedSecurity = !checkBox_AuthSql.Checked;
            if (checkBox_AuthSql.Checked)
            {
                builder.UserID = UserBox.Text;
                builder.Password = PasswordBox.Text;
            }
            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Lists database names from the server's sysdatabases view. Any connection or
                    // query error is shown and leaves the list empty, because it was cleared
                    // first.
                    SqlDataReader reader = new SqlCommand("SELECT name FROM sysdatabases ORDER BY name", connection).ExecuteReader();
                    while (reader.Read())
                        comboBox_data.Items.Add(reader.GetString(0));
                }
                catch (Exception ex)
                {
                    Alerts.Show(ex.Message);
                }
            }
        }

        private void comboBox_data_SelectedIndexChanged(object sender, EventArgs e)
        {
            DatabaseBox.Text = comboBox_data.Text;
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or any other non-OK close skips both the check and the save.
            if (DialogResult != DialogResult.OK)
                return;
            // A blank or whitespace-only server name keeps the form open and marks the box instead
            // of saving.
            if (ServerBox.Text.Trim().Length < 1)
            {
                errorProvider1.SetError(ServerBox, "Podaj nazwę serwera bazodanowego");
                e.Cancel = true;
                return;
            }
            ini.msServer = ServerBox.Text.Trim();
            ini.msDatabase = DatabaseBox.Text.Trim();
            // The user name and password are stored as typed, untrimmed, even when integrated
            // authentication is chosen.
            ini.msUser = UserBox.Text;
            ini.msPassword = CryptoHelper.EncryptToText(PasswordBox.Text);
            ini.msAutenty = !checkBox_AuthSql.Checked;
            XmlFileStorage.SaveDefault(ini);
            Saved = true;
        }

        #region |    Standardowe metody formularza    |
// ###########################################################################################
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing);
        }
// ###########################################################################################
        #endregion
}
