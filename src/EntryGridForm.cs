using System;
using System.Windows.Forms;

using Qaction;
using Qaction.Utils;

public sealed partial class EntryGridForm : DialogForm
{
        #region |    Private Data Members    |
// ###########################################################################################

        private TextBox[] textBox_none = new TextBox[10];
        private TextBox[] textBox_bool = new TextBox[10];
        private Button[] button_bool = new Button[10];
        private TextBox[][] textBox_table_buffer = new TextBox[10][];
        private Label[] labelNone = new Label[5];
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
                textBox_bool[i] = new TextBox();
                this.Controls.Add(textBox_bool[i]);
                textBox_bool[i].Top = numer_param.Top + 30 + (i + 1) * (numer_param.Height + numer_param.Margin.Top);
                textBox_bool[i].Left = 10;
                textBox_bool[i].MaxLength = 30;

                textBox_none[i] = new TextBox();
                this.Controls.Add(textBox_none[i]);
                textBox_none[i].Top = textBox_bool[i].Top;
                textBox_none[i].Left = 10 + textBox_bool[i].Left + textBox_bool[i].Width;
                textBox_none[i].Width = 230;

                button_bool[i] = new Button();
                this.Controls.Add(button_bool[i]);
                button_bool[i].Top = textBox_bool[i].Top;
                button_bool[i].Left = 10 + textBox_none[i].Left + textBox_none[i].Width;
                button_bool[i].Text = "...";
                button_bool[i].Tag = i;
                button_bool[i].Click += new EventHandler(LayoutDlg);

                textBox_table_buffer[i] = new TextBox[5];
                for (int j = 0; j < 5; j++)
                {
                    textBox_table_buffer[i][j] = new TextBox();
                    this.Controls.Add(textBox_table_buffer[i][j]);
                    textBox_table_buffer[i][j].Top = textBox_bool[i].Top;
                    textBox_table_buffer[i][j].Left = 10 + button_bool[i].Left + button_bool[i].Width + j * (textBox_table_buffer[i][j].Width + textBox_table_buffer[i][j].Margin.Left);
                    textBox_table_buffer[i][j].MaxLength = 15;
                }
            }

            this.labelText = new Label();
            this.Controls.Add(this.labelText);
            this.labelText.Top = textBox_bool[0].Top - this.labelText.Height + textBox_bool[0].Margin.Bottom;
            this.labelText.Left = textBox_bool[0].Left;
            this.labelText.Text = "Tekst";

            this.labelName = new Label();
            this.Controls.Add(this.labelName);
            this.labelName.Top = textBox_none[0].Top - this.labelName.Height + textBox_none[0].Margin.Bottom;
            this.labelName.Left = textBox_none[0].Left;
            this.labelName.Text = "Zmienna";

            for (int j = 0; j < 5; j++)
            {
                this.labelNone[j] = new Label();
                this.Controls.Add(this.labelNone[j]);
                this.labelNone[j].Top = textBox_table_buffer[0][j].Top - this.labelNone[j].Height + textBox_table_buffer[0][j].Margin.Bottom;
                this.labelNone[j].Left = textBox_table_buffer[0][j].Left;
                this.labelNone[j].Text = "Wartość " + (j + 1);
            }

            m_Sets = new Ustawienia();
            XmlFileStorage.LoadDefault(ref m_Sets);
            numer_param.Value = m_Sets.miParam;
            numer_select_file.Value = m_Sets.miFileParam;
            for (int i = 0; i < 10; i++)
            {
                textBox_bool[i].Text = m_Sets.msText[i];
                textBox_none[i].Text = m_Sets.msVariable[i];
                for (int j = 0; j < 5; j++)
                    textBox_table_buffer[i][j].Text = m_Sets.msValue[i * 5 + j];
            }
            LayoutDlg(this, EventArgs.Empty);
        }

        // wiersze za liczbą parametrów są wyłączone; "..." wiersza czyni go parametrem plikowym
        private void LayoutDlg(object sender, EventArgs e)
        {
            if (sender is Button)
                numer_select_file.Value = (int)((Button)sender).Tag + 1;
            for (int i = 0; i < 10; i++)
            {
                bool enabled = i < numer_param.Value;
                textBox_bool[i].Enabled = textBox_none[i].Enabled = button_bool[i].Enabled = enabled;
                for (int j = 0; j < 5; j++)
                    textBox_table_buffer[i][j].Enabled = enabled;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            m_Sets.miParam = (int)numer_param.Value;
            m_Sets.miFileParam = (int)numer_select_file.Value;
            for (int i = 0; i < 10; i++)
            {
                m_Sets.msText[i] = textBox_bool[i].Text;
                m_Sets.msVariable[i] = textBox_none[i].Text;
                for (int j = 0; j < 5; j++)
                    m_Sets.msValue[i * 5 + j] = textBox_table_buffer[i][j].Text;
            }
            XmlFileStorage.SaveDefault(m_Sets);
        }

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
