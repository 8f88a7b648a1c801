partial class ConfigForm
{
        #region Kod wygenerowany przez Projektanta formularzy systemu Windows

        private void InitializeComponent()
        {
            this.label_connect = new System.Windows.Forms.Label();
            this.ServerBox = new System.Windows.Forms.TextBox();
            this.checkBox_AuthSql = new System.Windows.Forms.CheckBox();
            this.label_user_name = new System.Windows.Forms.Label();
            this.UserBox = new System.Windows.Forms.TextBox();
            this.label_password = new System.Windows.Forms.Label();
            this.PasswordBox = new System.Windows.Forms.TextBox();
            this.label_databases = new System.Windows.Forms.Label();
            this.comboBox_data = new System.Windows.Forms.ComboBox();
            this.button_refresh = new System.Windows.Forms.Button();
            this.label_database = new System.Windows.Forms.Label();
            this.DatabaseBox = new System.Windows.Forms.TextBox();
            // 
            // label_connect
            // 
            this.label_connect.AutoSize = true;
            this.label_connect.Location = new System.Drawing.Point(12, 15);
            this.label_connect.Name = "label_connect";
            this.label_connect.Text = "Serwer:";
            // 
            // ServerBox
            // 
            this.ServerBox.Location = new System.Drawing.Point(120, 12);
            this.ServerBox.Name = "ServerBox";
            this.ServerBox.Size = new System.Drawing.Size(230, 20);
            this.ServerBox.TabIndex = 0;
            // 
            // checkBox_AuthSql
            // 
            this.checkBox_AuthSql.AutoSize = true;
            this.checkBox_AuthSql.Location = new System.Drawing.Point(120, 40);
            this.checkBox_AuthSql.Name = "checkBox_AuthSql";
            this.checkBox_AuthSql.TabIndex = 1;
            this.checkBox_AuthSql.Text = "Logowanie SQL Server";
            this.checkBox_AuthSql.CheckedChanged += new System.EventHandler(this.checkBox_AuthSql_CheckedChanged);
            // 
            // label_user_name
            // 
            this.label_user_name.AutoSize = true;
            this.label_user_name.Location = new System.Drawing.Point(12, 69);
            this.label_user_name.Name = "label_user_name";
            this.label_user_name.Text = "Użytkownik:";
            // 
            // UserBox
            // 
            this.UserBox.Location = new System.Drawing.Point(120, 66);
            this.UserBox.Name = "UserBox";
            this.UserBox.Size = new System.Drawing.Size(230, 20);
            this.UserBox.TabIndex = 2;
            // 
            // label_password
            // 
            this.label_password.AutoSize = true;
            this.label_password.Location = new System.Drawing.Point(12, 97);
            this.label_password.Name = "label_password";
            this.label_password.Text = "Hasło:";
            // 
            // PasswordBox
            // 
            this.PasswordBox.Location = new System.Drawing.Point(120, 94);
            this.PasswordBox.Name = "PasswordBox";
            this.PasswordBox.Size = new System.Drawing.Size(230, 20);
            this.PasswordBox.TabIndex = 3;
            this.PasswordBox.UseSystemPasswordChar = true;
            // 
            // label_databases
            // 
            this.label_databases.AutoSize = true;
            this.label_databases.Location = new System.Drawing.Point(12, 125);
            this.label_databases.Name = "label_databases";
            this.label_databases.Text = "Bazy na serwerze:";
            // 
            // comboBox_data
            // 
            this.comboBox_data.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_data.Location = new System.Drawing.Point(120, 122);
            this.comboBox_data.Name = "comboBox_data";
            this.comboBox_data.Size = new System.Drawing.Size(149, 21);
            this.comboBox_data.TabIndex = 4;
            this.comboBox_data.SelectedIndexChanged += new System.EventHandler(this.comboBox_data_SelectedIndexChanged);
            // 
            // button_refresh
            // 
            this.button_refresh.Location = new System.Drawing.Point(275, 121);
            this.button_refresh.Name = "button_refresh";
            this.button_refresh.Size = new System.Drawing.Size(75, 23);
            this.button_refresh.TabIndex = 5;
            this.button_refresh.Text = "Odśwież";
            this.button_refresh.Click += new System.EventHandler(this.button_refresh_Click);
            // 
            // label_database
            // 
            this.label_database.AutoSize = true;
            this.label_database.Location = new System.Drawing.Point(12, 153);
            this.label_database.Name = "label_database";
            this.label_database.Text = "Baza danych:";
            // 
            // DatabaseBox
            // 
            this.DatabaseBox.Location = new System.Drawing.Point(120, 150);
            this.DatabaseBox.Name = "DatabaseBox";
            this.DatabaseBox.Size = new System.Drawing.Size(230, 20);
            this.DatabaseBox.TabIndex = 6;
            // 
            // ConfigForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 216);
            this.Controls.Add(this.label_connect);
            this.Controls.Add(this.ServerBox);
            this.Controls.Add(this.checkBox_AuthSql);
            this.Controls.Add(this.label_user_name);
            this.Controls.Add(this.UserBox);
            this.Controls.Add(this.label_password);
            this.Controls.Add(this.PasswordBox);
            this.Controls.Add(this.label_databases);
            this.Controls.Add(this.comboBox_data);
            this.Controls.Add(this.button_refresh);
            this.Controls.Add(this.label_database);
            this.Controls.Add(this.DatabaseBox);
            this.Name = "ConfigForm";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
        }

        #endregion
}
