partial class MainForm
{
        #region Kod wygenerowany przez Projektanta formularzy systemu Windows

        private void InitializeComponent()
        {
            this.pib_Intro = new System.Windows.Forms.PictureBox();
            this.lab_AppName = new System.Windows.Forms.Label();
            this.lab_Version = new System.Windows.Forms.Label();
            this.lab_Copyright = new System.Windows.Forms.Label();
            this.llb_EMail = new System.Windows.Forms.LinkLabel();
            this.llb_WWW = new System.Windows.Forms.LinkLabel();
            this.lab_Info = new System.Windows.Forms.Label();
            this.grb_Intro = new System.Windows.Forms.GroupBox();
            this.lab_General = new System.Windows.Forms.Label();
            this.lab_OS = new System.Windows.Forms.Label();
            this.lab_Release = new System.Windows.Forms.Label();
            this.lab_Language = new System.Windows.Forms.Label();
            this.but_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pib_Intro)).BeginInit();
            this.grb_Intro.SuspendLayout();
            this.SuspendLayout();
            // 
            // pib_Intro
            // 
            this.pib_Intro.Location = new System.Drawing.Point(12, 12);
            this.pib_Intro.Name = "pib_Intro";
            this.pib_Intro.Size = new System.Drawing.Size(96, 96);
            this.pib_Intro.TabStop = false;
            // 
            // lab_AppName
            // 
            this.lab_AppName.AutoSize = true;
            this.lab_AppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lab_AppName.Location = new System.Drawing.Point(120, 12);
            this.lab_AppName.Name = "lab_AppName";
            // 
            // lab_Version
            // 
            this.lab_Version.AutoSize = true;
            this.lab_Version.Location = new System.Drawing.Point(120, 40);
            this.lab_Version.Name = "lab_Version";
            // 
            // lab_Copyright
            // 
            this.lab_Copyright.AutoSize = true;
            this.lab_Copyright.Location = new System.Drawing.Point(120, 60);
            this.lab_Copyright.Name = "lab_Copyright";
            // 
            // llb_EMail
            // 
            this.llb_EMail.AutoSize = true;
            this.llb_EMail.Location = new System.Drawing.Point(120, 80);
            this.llb_EMail.Name = "llb_EMail";
            // 
            // llb_WWW
            // 
            this.llb_WWW.AutoSize = true;
            this.llb_WWW.Location = new System.Drawing.Point(120, 100);
            this.llb_WWW.Name = "llb_WWW";
            // 
            // lab_Info
            // 
            this.lab_Info.Location = new System.Drawing.Point(12, 120);
            this.lab_Info.Name = "lab_Info";
            this.lab_Info.Size = new System.Drawing.Size(396, 50);
            // 
            // grb_Intro
            // 
            this.grb_Intro.Controls.Add(this.lab_General);
            this.grb_Intro.Controls.Add(this.lab_OS);
            this.grb_Intro.Controls.Add(this.lab_Release);
            this.grb_Intro.Controls.Add(this.lab_Language);
            this.grb_Intro.Location = new System.Drawing.Point(12, 175);
            this.grb_Intro.Name = "grb_Intro";
            this.grb_Intro.Size = new System.Drawing.Size(396, 110);
            this.grb_Intro.TabStop = false;
            this.grb_Intro.Text = "System";
            // 
            // lab_General
            // 
            this.lab_General.AutoSize = true;
            this.lab_General.Location = new System.Drawing.Point(10, 20);
            this.lab_General.Name = "lab_General";
            this.lab_General.Text = "Informacje o systemie:";
            // 
            // lab_OS
            // 
            this.lab_OS.AutoSize = true;
            this.lab_OS.Location = new System.Drawing.Point(10, 40);
            this.lab_OS.Name = "lab_OS";
            // 
            // lab_Release
            // 
            this.lab_Release.AutoSize = true;
            this.lab_Release.Location = new System.Drawing.Point(10, 60);
            this.lab_Release.Name = "lab_Release";
            // 
            // lab_Language
            // 
            this.lab_Language.AutoSize = true;
            this.lab_Language.Location = new System.Drawing.Point(10, 80);
            this.lab_Language.Name = "lab_Language";
            // 
            // but_Cancel
            // 
            this.but_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.but_Cancel.Location = new System.Drawing.Point(333, 295);
            this.but_Cancel.Name = "but_Cancel";
            this.but_Cancel.Size = new System.Drawing.Size(75, 23);
            this.but_Cancel.TabIndex = 0;
            this.but_Cancel.Text = "Zamknij";
            // 
            // MainForm
            // 
            this.AcceptButton = this.but_Cancel;
            this.CancelButton = this.but_Cancel;
            this.ClientSize = new System.Drawing.Size(420, 330);
            this.Controls.Add(this.pib_Intro);
            this.Controls.Add(this.lab_AppName);
            this.Controls.Add(this.lab_Version);
            this.Controls.Add(this.lab_Copyright);
            this.Controls.Add(this.llb_EMail);
            this.Controls.Add(this.llb_WWW);
            this.Controls.Add(this.lab_Info);
            this.Controls.Add(this.grb_Intro);
            this.Controls.Add(this.but_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "O programie";
            ((System.ComponentModel.ISupportInitialize)(this.pib_Intro)).EndInit();
            this.grb_Intro.ResumeLayout(false);
            this.grb_Intro.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
}
