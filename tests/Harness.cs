using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Qaction.Utils;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The SQL Server stand-in with databases alpha and beta, config.ini beside the program,
// and a WinForms timer that answers the windows a job opens.
static class Harness
{
    public static readonly SqlServerStub Server;

    static Harness()
    {
        string data = Path.Combine(Path.GetTempPath(), "qaction-tests-" + Guid.NewGuid());
        Directory.CreateDirectory(data);
        File.WriteAllBytes(Path.Combine(data, "alpha.db"), new byte[0]);
        File.WriteAllBytes(Path.Combine(data, "beta.db"), new byte[0]);
        Server = new SqlServerStub(0, data, "sa", "secret");
    }

    public static string Address { get { return "127.0.0.1," + Server.Port; } }

    public static void SaveConfig(string server, string database, string password)
    {
        Config config = new Config();
        config.msServer = server;
        config.msDatabase = database;
        config.msUser = "sa";
        config.msPassword = CryptoHelper.EncryptToText(password);
        XmlFileStorage.SaveDefault(config);
    }

    public static bool Connect()
    {
        SaveConfig(Address, "alpha", "secret");
        return Database.TryOpenConnection();
    }

    public static StartupForm Start()
    {
        SaveConfig(Address, "alpha", "secret");
        StartupForm start = null;
        Xunit.Assert.Empty(Run(() => start = new StartupForm()));
        return start;
    }

    // Runs job; each window it opens goes once to answer (posted, so that the timer ticks on
    // while the answer runs), each message box is closed and its text returned.
    public static List<string> Run(Action job, Action<Form> answer = null)
    {
        List<string> messages = new List<string>();
        HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToArray())
                if (form.GetType().Name == "MessageBoxForm")
                {
                    messages.Add((string)Get<object>(form, "msgbox_text"));
                    form.Close();
                }
                else if (answer != null)
                    form.BeginInvoke(answer, form);
        };
        timer.Start();
        try { job(); }
        finally { timer.Dispose(); }
        return messages;
    }

    public static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }
}
