partial class StartupForm
{
        #region Kod wygenerowany przez Projektanta formularzy systemu Windows

        private void InitializeComponent()
        {
            this.MainMenyStrip = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_operations = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripItem_settings = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripItem_option = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_help = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripItem_about = new System.Windows.Forms.ToolStripMenuItem();
            this.StatuStrip_menu = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_db = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_user = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_pc = new System.Windows.Forms.ToolStripStatusLabel();
            this.MainMenyStrip.SuspendLayout();
            this.StatuStrip_menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenyStrip
            // 
            this.MainMenyStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_operations,
            this.ToolStripMenuItem_help});
            this.MainMenyStrip.Name = "MainMenyStrip";
            // 
            // ToolStripMenuItem_operations
            // 
            this.ToolStripMenuItem_operations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripItem_settings,
            this.ToolStripItem_option,
            this.ToolStripMenuItem_exit});
            this.ToolStripMenuItem_operations.Name = "ToolStripMenuItem_operations";
            this.ToolStripMenuItem_operations.Text = "&Operacje";
            // 
            // ToolStripItem_settings
            // 
            this.ToolStripItem_settings.Name = "ToolStripItem_settings";
            this.ToolStripItem_settings.Text = "&Ustawienia połączenia...";
            this.ToolStripItem_settings.Click += new System.EventHandler(this.ToolStripItem_settings_Click);
            // 
            // ToolStripItem_option
            // 
            this.ToolStripItem_option.Name = "ToolStripItem_option";
            this.ToolStripItem_option.Text = "&Parametry SQL...";
            this.ToolStripItem_option.Click += new System.EventHandler(this.ToolStripItem_option_Click);
            // 
            // ToolStripMenuItem_exit
            // 
            this.ToolStripMenuItem_exit.Name = "ToolStripMenuItem_exit";
            this.ToolStripMenuItem_exit.Text = "&Zakończ";
            this.ToolStripMenuItem_exit.Click += new System.EventHandler(this.ToolStripMenuItem_exit_Click);
            // 
            // ToolStripMenuItem_help
            // 
            this.ToolStripMenuItem_help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripItem_about});
            this.ToolStripMenuItem_help.Name = "ToolStripMenuItem_help";
            this.ToolStripMenuItem_help.Text = "Pomo&c";
            // 
            // ToolStripItem_about
            // 
            this.ToolStripItem_about.Name = "ToolStripItem_about";
            this.ToolStripItem_about.Text = "&O programie...";
            this.ToolStripItem_about.Click += new System.EventHandler(this.ToolStripItem_about_Click);
            // 
            // StatuStrip_menu
            // 
            this.StatuStrip_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_db,
            this.toolStripStatusLabel_user,
            this.toolStripStatusLabel_pc});
            this.StatuStrip_menu.Name = "StatuStrip_menu";
            // 
            // toolStripStatusLabel_db
            // 
            this.toolStripStatusLabel_db.Name = "toolStripStatusLabel_db";
            this.toolStripStatusLabel_db.Spring = true;
            this.toolStripStatusLabel_db.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_user
            // 
            this.toolStripStatusLabel_user.Name = "toolStripStatusLabel_user";
            // 
            // toolStripStatusLabel_pc
            // 
            this.toolStripStatusLabel_pc.Name = "toolStripStatusLabel_pc";
            // 
            // StartupForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.StatuStrip_menu);
            this.Controls.Add(this.MainMenyStrip);
            this.MainMenuStrip = this.MainMenyStrip;
            this.Name = "StartupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Qaction";
            this.MainMenyStrip.ResumeLayout(false);
            this.MainMenyStrip.PerformLayout();
            this.StatuStrip_menu.ResumeLayout(false);
            this.StatuStrip_menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
}
