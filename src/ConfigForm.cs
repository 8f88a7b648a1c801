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
        private Label label_database;
        private Button button_fresh;
        private Label label11;
        private ComboBox comboBox_data;

        // UWAGA!!!! - Wymagane dla projektanta formularzy systemu Windows.
        private System.ComponentModel.IContainer components = null;
        public bool Saved = false;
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

        #region |    Standardowe metody formularza    |
// ###########################################################################################
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing);
        }
// ###########################################################################################
        #endregion
}
