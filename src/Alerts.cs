/*
 * Shows message boxes captioned with the product name; the SQL overload puts the statement under
 * the message with an error icon.
 */
using System.Windows.Forms;

public sealed partial class Alerts
{
    public Alerts()
    {
    }
    public static void Show(string message)
    {
        MessageBox.Show(message, Application.ProductName);
    }
    public static void Show(string sql, string message)
    {
        MessageBox.Show(message + "\n\n" + sql, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}
