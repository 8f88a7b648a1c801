using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Qaction;
using System.Security.Principal;
using Microsoft.Win32;
using System.Data.SqlClient;

sealed partial class MainForm : System.Windows.Forms.Form
{
        #region |    Private Data Members    |
// ###########################################################################################

private PictureBox pib_Intro;
private Label lab_AppName;
private Label lab_Version;
private Label lab_Copyright;
private LinkLabel llb_EMail;
private Button but_Cancel;
private Label lab_Info;
private Label lab_General;
private Label lab_OS;
private Label lab_Release;
private Label lab_Language;
private LinkLabel llb_WWW;
private GroupBox grb_Intro;
// ###########################################################################################
        #endregion

        // UWAGA!!!! - Wymagane dla projektanta formularzy systemu Windows.
        private System.ComponentModel.IContainer components = null;
        // UWAGA!!!! - Procedura wymagana dla projektanta formularzy systemu Windows
 
        public MainForm()
        {
            InitializeComponent();
            this.lab_AppName.Text = GetAppName();
            // The text is appended rather than replaced, so the designer's text stays in front of
            // the user and database details.
            this.lab_Info.Text += StringDecoder.DecodeString(1674982826) + GetAppInfo();
            this.lab_Version.Text = GetAppVersion();
            foreach (AssemblyCopyrightAttribute copyright in typeof(MainForm).Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false))
                this.lab_Copyright.Text = copyright.Copyright;
            this.lab_OS.Text = Environment.OSVersion.ToString();
            this.lab_Release.Text = "Środowisko .NET " + Environment.Version;
            this.lab_Language.Text = CultureInfo.CurrentUICulture.DisplayName;
        }

        private string GetAppName()
        {
            return Application.ProductName;
        }
        private string GetAppVersion()
        {
            return "Wersja " + typeof(MainForm).Assembly.GetName().Version;
        }
        // użytkownik i baza danych, z którą program jest połączony
        private string GetAppInfo()
        {
            string info = "Użytkownik: " + WindowsIdentity.GetCurrent().Name;
            // The database line appears only while the shared connection is open; otherwise only
            // the user line is shown.
            if (Database.Connection.State == System.Data.ConnectionState.Open)
                info += "\nBaza danych: " + Database.GetDataSource();
            return info;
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
