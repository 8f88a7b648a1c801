using System.Windows.Forms;

public sealed partial class Alerts
{
    public Alerts()
    {
    }
}
