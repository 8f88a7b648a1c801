/*
 * Drives the startup, settings, parameter grid and about windows the way a user would, by raising
 * clicks on their menu items and buttons. Harness.Run hands each window a job opens to a callback,
 * and the callback fills in fields and presses buttons while the window's modal loop runs. Private
 * controls are reached through Harness.Get, which reads fields by name with reflection. Settings
 * go through config.ini, which Harness.SaveConfig writes and the forms read, so some tests read
 * the file back or reopen a form to check what was saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Qaction;
using Qaction.Utils;
using Xunit;

public class FormsTests
{
    /// <summary>
    /// Looks up a menu item stored in a private field by name and raises its Click as if a user had
    /// chosen it.
    /// </summary>
    private static void Click(object form, string item)
    {
        Harness.Get<ToolStripItem>(form, item).PerformClick();
    }

    /// <summary>
    /// The search includes nested containers, and indexing [0] throws if no control has that name.
    /// </summary>
    private static void Press(Form form, string button)
    {
        ((Button)form.Controls.Find(button, true)[0]).PerformClick();
    }

    [Fact]
    public void Start_WithoutConfig_ShowsMessageThenSettings_CancelGivesUp()
    {
        // Without config.ini there is no server name to connect with.
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini"));
        // GetUninitializedObject builds the form without running its constructor, so no startup
        // connection is attempted here.
        StartupForm start = (StartupForm)FormatterServices.GetUninitializedObject(typeof(StartupForm));
        // The finalizer must not run over fields the constructor never set.
        GC.SuppressFinalize(start);
        Form shown = null;
        // Calls the private SqlConnect with false. The settings window it opens is cancelled, so
        // the call must give up and return false.
        var messages = Harness.Run(() => Assert.False((bool)typeof(StartupForm).GetMethod("SqlConnect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(start, new object[] { false })),
            form => { shown = form; ((ConfigForm)form).CancelButton.PerformClick(); });
        Assert.Contains("Nie określono nazwy serwera", Assert.Single(messages));
        Assert.IsType<ConfigForm>(shown);
    }

    [Fact]
    public void Start_WithConfig_StatusShowsServerDatabaseStateUserMachine()
    {
        using (StartupForm start = Harness.Start())
        {
            // The label has the form "server / database : connection state".
            Assert.Equal(Harness.Address + " / alpha : Open", Harness.Get<ToolStripItem>(start, "toolStripStatusLabel_db").Text);
            Assert.Equal("sa", Harness.Get<ToolStripItem>(start, "toolStripStatusLabel_user").Text);
            Assert.Equal(Environment.MachineName, Harness.Get<ToolStripItem>(start, "toolStripStatusLabel_pc").Text);
        }
    }

    [Fact]
    public void Menu_OpensEachWindow_AndExitCloses()
    {
        // Not in a using block, because choosing exit has to dispose the form itself.
        StartupForm start = Harness.Start();
        start.Show();
        string opened = "";
        Assert.Empty(Harness.Run(() =>
        {
            Click(start, "ToolStripItem_settings");
            Click(start, "ToolStripItem_option");
            Click(start, "ToolStripItem_about");
        }, form =>
        {
            opened += form.GetType().Name + " ";
            form.Close();
        }));
        // Settings, option and about open these three window types, one after another.
        Assert.Equal("ConfigForm EntryGridForm MainForm ", opened);
        Click(start, "ToolStripMenuItem_exit");
        Assert.True(start.IsDisposed);
    }

    [Fact]
    public void Settings_ListPickAndSave_ThenMainWindowConnectsAndReopenShowsIt()
    {
        using (StartupForm start = Harness.Start())
        {
            object[] listed = null;
            Assert.Empty(Harness.Run(() => Click(start, "ToolStripItem_settings"), form =>
            {
                ConfigForm config = (ConfigForm)form;
                config.UserBox.Text = "sa";
                config.PasswordBox.Text = "secret";
                // Refresh lists the server's databases using the login typed above.
                Press(config, "button_refresh");
                ComboBox list = (ComboBox)config.Controls.Find("comboBox_data", false)[0];
                listed = list.Items.Cast<object>().ToArray();
                list.SelectedItem = "beta";
                config.OkButton.PerformClick();
            }));
            // The databases Harness creates are exactly alpha and beta.
            Assert.Equal(new object[] { "alpha", "beta" }, listed);
            // Confirming with OK reconnects the shared connection to the chosen database.
            Assert.Equal("beta", Database.Connection.Database);
            Assert.EndsWith("/ beta : Open", Harness.Get<ToolStripItem>(start, "toolStripStatusLabel_db").Text);
        }
        string saved = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini"));
        Assert.Contains("<msDatabase>beta</msDatabase>", saved);
        // The password is stored encrypted, so its plain text must not appear in the file.
        Assert.DoesNotContain("secret", saved);

        ConfigForm reopened = new ConfigForm();
        Assert.Empty(Harness.Run(() => reopened.ShowDialog(), form =>
        {
            // A new form reloads the saved settings, and the password box shows the decrypted
            // text.
            Assert.Equal(Harness.Address + " sa secret beta", reopened.ServerBox.Text + " " + reopened.UserBox.Text + " " + reopened.PasswordBox.Text + " " + reopened.DatabaseBox.Text);
            Assert.True(reopened.PasswordBox.Enabled);
            form.Close();
        }));
    }

    [Fact]
    public void Settings_EmptyServerIsMarkedAndStaysOpen_WrongLoginListsNothing()
    {
        // The saved password is wrong, so the refresh below fails to log in.
        Harness.SaveConfig(Harness.Address, "alpha", "wrong");
        ConfigForm config = new ConfigForm();
        bool open = false;
        ComboBox list = (ComboBox)config.Controls.Find("comboBox_data", false)[0];
        var messages = Harness.Run(() => config.ShowDialog(), form =>
        {
            Press(config, "button_refresh");
            config.ServerBox.Text = "";
            config.OkButton.PerformClick();
            // Posting the check lets the OK handler finish first, so Visible shows whether OK left
            // the window open.
            config.BeginInvoke((Action)(() =>
            {
                open = config.Visible;
                config.CancelButton.PerformClick();
            }));
        });
        Assert.True(open);
        // The error provider marks the emptied server box.
        Assert.NotEqual("", Harness.Get<ErrorProvider>(config, "errorProvider1").GetError(config.ServerBox));
        Assert.False(config.Saved);
        Assert.Contains("Login failed", Assert.Single(messages));
        Assert.Empty(list.Items);
    }

    /// <summary>
    /// Opens a grid for set 0, applies edit, then confirms with OK or cancels.
    /// </summary>
    private static void Parameters(Action<EntryGridForm> edit, bool ok)
    {
        Assert.Empty(Harness.Run(() => new EntryGridForm(0).ShowDialog(), form =>
        {
            edit((EntryGridForm)form);
            (ok ? ((EntryGridForm)form).OkButton : ((EntryGridForm)form).CancelButton).PerformClick();
        }));
    }

    [Fact]
    public void Parameters_SavedRowsAndFileParameter_ShowOnReopen_AndCancelKeepsThem()
    {
        // Fills the first three of the ten rows and presses the file button of the second row.
        Parameters(form =>
        {
            Harness.Get<NumericUpDown>(form, "numer_param").Value = 3;
            for (int i = 0; i < 3; i++)
            {
                Harness.Get<TextBox[]>(form, "textBox_text")[i].Text = "tekst" + i;
                Harness.Get<TextBox[]>(form, "textBox_variable")[i].Text = "@zmienna" + i;
                Harness.Get<TextBox[][]>(form, "textBox_value")[i][4].Text = "w" + i;
            }
            Harness.Get<Button[]>(form, "button_file")[1].PerformClick();
        }, true);
        // Cancelling must discard this change, so the rows saved before stay as they were.
        Parameters(form => Harness.Get<TextBox[]>(form, "textBox_text")[0].Text = "anulowane", false);

        EntryGridForm reopened = new EntryGridForm(0);
        // Pressing the file button at index 1 records 2, so the stored row number counts from one.
        Assert.Equal(2, Harness.Get<NumericUpDown>(reopened, "numer_select_file").Value);
        // Rows from index 3 on stay empty, and their file button and value boxes are disabled.
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal(i < 3 ? "tekst" + i : "", Harness.Get<TextBox[]>(reopened, "textBox_text")[i].Text);
            Assert.Equal(i < 3 ? "@zmienna" + i : "", Harness.Get<TextBox[]>(reopened, "textBox_variable")[i].Text);
            Assert.Equal(i < 3 ? "w" + i : "", Harness.Get<TextBox[][]>(reopened, "textBox_value")[i][4].Text);
            Assert.Equal(i < 3, Harness.Get<Button[]>(reopened, "button_file")[i].Enabled);
            Assert.Equal(i < 3, Harness.Get<TextBox[][]>(reopened, "textBox_value")[i][0].Enabled);
        }

        // With no parameters, no text box directly on the form stays enabled.
        Harness.Get<NumericUpDown>(reopened, "numer_param").Value = 0;
        Assert.DoesNotContain(reopened.Controls.OfType<TextBox>(), box => box.Enabled);
    }

    [Fact]
    public void About_ShowsNameVersionUserServerAndSystem_AndCloses()
    {
        Form about = null;
        string shown = null;
        using (StartupForm start = Harness.Start())
            Assert.Empty(Harness.Run(() => Click(start, "ToolStripItem_about"), form =>
            {
                about = form;
                // Joins the four labels' texts with "|" so they can be compared in a single
                // assertion.
                shown = string.Join("|", new[] { "lab_AppName", "lab_Version", "lab_Info", "lab_OS" }.Select(name => form.Controls.Find(name, true)[0].Text));
                Press(form, "but_Cancel");
            }));
        // The info label puts the Windows user name and the server address on two lines.
        Assert.Equal("Qaction|Wersja 1.0.0.0|Użytkownik: " + System.Security.Principal.WindowsIdentity.GetCurrent().Name
            + "\nBaza danych: " + Harness.Address + "|" + Environment.OSVersion, shown);
        // The cancel button must leave the about window hidden.
        Assert.False(about.Visible);
    }
}
