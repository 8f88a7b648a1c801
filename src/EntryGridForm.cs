/*
 * Edits a grid of ten SQL parameter rows and persists them in the Ustawienia settings. Each row
 * has a text, a variable name, a "..." button and five values. The constructor builds every row
 * control in code below the designer's numer_param box, loads the saved settings into them and
 * calls LayoutDlg so that only the first numer_param rows are editable. Clicking a row's button
 * records that row, 1-based, as the file parameter in numer_select_file. OkButton_Click copies
 * every row back, disabled ones included, and saves.
 */
using System;
using System.Windows.Forms;

using Qaction;
using Qaction.Utils;

public sealed partial class EntryGridForm : DialogForm
{
        #region |    Private Data Members    |
// ###########################################################################################

        private TextBox[] textBox_variable = new TextBox[10];
        private TextBox[] textBox_text = new TextBox[10];
        private Button[] button_file = new Button[10];
        private TextBox[][] textBox_value = new TextBox[10][];
        /// <summary>
        /// Headings for the five value columns, placed over the first row.
        /// </summary>
        private Label[] labelValue = new Label[5];
        private Label labelName;
        private Label labelText;
        private Qaction.Ustawienia m_Sets;
        private NumericUpDown numer_param;
        private Label label_parametrs;
        private Label label_file_param_number;
        private NumericUpDown numer_select_file;

        // UWAGA!!!! - Wymagane dla projektanta formularzy systemu Windows.
        private System.ComponentModel.IContainer components = null;

// ###########################################################################################
        #endregion

         // UWAGA!!!! - Procedura wymagana dla projektanta formularzy systemu Windows
 
        public EntryGridForm()
        {

            InitializeComponent();

            for (int i = 0; i < 10; i++)
            {
                textBox_text[i] = new TextBox();
                this.Controls.Add(textBox_text[i]);
                // Rows stack below numer_param after a 30 pixel gap, and row i sits i + 1 control
                // heights down. For example, with Top 10, Height 20 and Margin.Top 3, row 0 is at
                // 63 and row 1 at 86.
                textBox_text[i].Top = numer_param.Top + 30 + (i + 1) * (numer_param.Height + numer_param.Margin.Top);
                textBox_text[i].Left = 10;
                textBox_text[i].MaxLength = 30;

                textBox_variable[i] = new TextBox();
                this.Controls.Add(textBox_variable[i]);
                textBox_variable[i].Top = textBox_text[i].Top;
                // Each control in a row starts 10 pixels to the right of the one before it.
                textBox_variable[i].Left = 10 + textBox_text[i].Left + textBox_text[i].Width;
                textBox_variable[i].Width = 230;

                button_file[i] = new Button();
                this.Controls.Add(button_file[i]);
                button_file[i].Top = textBox_text[i].Top;
                button_file[i].Left = 10 + textBox_variable[i].Left + textBox_variable[i].Width;
                button_file[i].Text = "...";
                // Tag keeps the 0-based row index so LayoutDlg can tell which row's button was
                // clicked.
                button_file[i].Tag = i;
                button_file[i].Click += new EventHandler(LayoutDlg);

                textBox_value[i] = new TextBox[5];
                for (int j = 0; j < 5; j++)
                {
                    textBox_value[i][j] = new TextBox();
                    this.Controls.Add(textBox_value[i][j]);
                    textBox_value[i][j].Top = textBox_text[i].Top;
                    // Value column j is shifted by j box widths plus left margins, starting 10
                    // pixels after the button.
                    textBox_value[i][j].Left = 10 + button_file[i].Left + button_file[i].Width + j * (textBox_value[i][j].Width + textBox_value[i][j].Margin.Left);
                    textBox_value[i][j].MaxLength = 15;
                }
            }

            this.labelText = new Label();
            this.Controls.Add(this.labelText);
            // Headings sit one label height above the first row, aligned with that row's controls.
            this.labelText.Top = textBox_text[0].Top - this.labelText.Height + textBox_text[0].Margin.Bottom;
            this.labelText.Left = textBox_text[0].Left;
            this.labelText.Text = "Tekst";

            this.labelName = new Label();
            this.Controls.Add(this.labelName);
            this.labelName.Top = textBox_variable[0].Top - this.labelName.Height + textBox_variable[0].Margin.Bottom;
            this.labelName.Left = textBox_variable[0].Left;
            this.labelName.Text = "Zmienna";

            for (int j = 0; j < 5; j++)
            {
                this.labelValue[j] = new Label();
                this.Controls.Add(this.labelValue[j]);
                this.labelValue[j].Top = textBox_value[0][j].Top - this.labelValue[j].Height + textBox_value[0][j].Margin.Bottom;
                this.labelValue[j].Left = textBox_value[0][j].Left;
                this.labelValue[j].Text = "Wartość " + (j + 1);
            }

            m_Sets = new Ustawienia();
            XmlFileStorage.LoadDefault(ref m_Sets);
            // NumericUpDown.Value throws if the saved number lies outside the control's Minimum
            // and Maximum.
            numer_param.Value = m_Sets.miParam;
            numer_select_file.Value = m_Sets.miFileParam;
            for (int i = 0; i < 10; i++)
            {
                // The settings arrays are read as at least 10 texts, 10 variables and 50 values;
                // for example, row 2, column 3 reads msValue[13].
                textBox_text[i].Text = m_Sets.msText[i];
                textBox_variable[i].Text = m_Sets.msVariable[i];
                for (int j = 0; j < 5; j++)
                    textBox_value[i][j].Text = m_Sets.msValue[i * 5 + j];
            }
            // The form itself is passed as sender, so only the enabling runs and the file
            // parameter is left as loaded.
            LayoutDlg(this, EventArgs.Empty);
        }

        // wiersze za liczbą parametrów są wyłączone; "..." wiersza czyni go parametrem plikowym
        private void LayoutDlg(object sender, EventArgs e)
        {
            if (sender is Button)
                numer_select_file.Value = (int)((Button)sender).Tag + 1;
            for (int i = 0; i < 10; i++)
            {
                // numer_param counts the editable rows. With 3, rows 0 to 2 are enabled and the
                // rest are disabled but keep their text.
                bool enabled = i < numer_param.Value;
                textBox_text[i].Enabled = textBox_variable[i].Enabled = button_file[i].Enabled = enabled;
                for (int j = 0; j < 5; j++)
                    textBox_value[i][j].Enabled = enabled;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Disabled rows are saved too, so lowering the parameter count does not clear their
            // contents.
            m_Sets.miParam = (int)numer_param.Value;
            m_Sets.miFileParam = (int)numer_select_file.Value;
            for (int i = 0; i < 10; i++)
            {
                m_Sets.msText[i] = textBox_text[i].Text;
                m_Sets.msVariable[i] = textBox_variable[i].Text;
                for (int j = 0; j < 5; j++)
                    m_Sets.msValue[i * 5 + j] = textBox_value[i][j].Text;
            }
            XmlFileStorage.SaveDefault(m_Sets);
        }

        /// <summary>
        /// Mode 0 is the stand-alone presentation used from the main menu: centered, shown in the
        /// taskbar and titled "Parametry SQL". Other values keep the designer's settings.
        /// </summary>
        public EntryGridForm(int i) : this()
        {
            if (i == 0)
            {
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.ShowInTaskbar = true;
                this.Text = "Parametry SQL";
            }
        }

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
