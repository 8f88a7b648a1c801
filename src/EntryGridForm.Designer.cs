partial class EntryGridForm
{
        #region Kod wygenerowany przez Projektanta formularzy systemu Windows

        private void InitializeComponent()
        {
            this.label_parametrs = new System.Windows.Forms.Label();
            this.numer_param = new System.Windows.Forms.NumericUpDown();
            this.label_file_param_number = new System.Windows.Forms.Label();
            this.numer_select_file = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numer_param)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numer_select_file)).BeginInit();
            // 
            // label_parametrs
            // 
            this.label_parametrs.AutoSize = true;
            this.label_parametrs.Location = new System.Drawing.Point(10, 14);
            this.label_parametrs.Name = "label_parametrs";
            this.label_parametrs.Text = "Liczba parametrów:";
            // 
            // numer_param
            // 
            this.numer_param.Location = new System.Drawing.Point(130, 12);
            this.numer_param.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numer_param.Name = "numer_param";
            this.numer_param.Size = new System.Drawing.Size(50, 20);
            this.numer_param.TabIndex = 0;
            this.numer_param.ValueChanged += new System.EventHandler(this.LayoutDlg);
            // 
            // label_file_param_number
            // 
            this.label_file_param_number.AutoSize = true;
            this.label_file_param_number.Location = new System.Drawing.Point(220, 14);
            this.label_file_param_number.Name = "label_file_param_number";
            this.label_file_param_number.Text = "Numer parametru plikowego:";
            // 
            // numer_select_file
            // 
            this.numer_select_file.Location = new System.Drawing.Point(400, 12);
            this.numer_select_file.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numer_select_file.Name = "numer_select_file";
            this.numer_select_file.Size = new System.Drawing.Size(50, 20);
            this.numer_select_file.TabIndex = 1;
            this.numer_select_file.ValueChanged += new System.EventHandler(this.LayoutDlg);
            // 
            // OkButton
            // 
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // EntryGridForm
            // 
            this.ClientSize = new System.Drawing.Size(970, 340);
            this.Controls.Add(this.label_parametrs);
            this.Controls.Add(this.numer_param);
            this.Controls.Add(this.label_file_param_number);
            this.Controls.Add(this.numer_select_file);
            this.Name = "EntryGridForm";
            ((System.ComponentModel.ISupportInitialize)(this.numer_param)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numer_select_file)).EndInit();
        }

        #endregion
}
