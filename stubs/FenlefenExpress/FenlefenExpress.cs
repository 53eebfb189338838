// Stand-in for the companion program Fenlefen Express: it prints and shows that it was started.
using System;
using System.Windows.Forms;

internal static class FenlefenExpress
{
    [STAThread]
    private static void Main()
    {
        Console.WriteLine("Fenlefen Express stand-in started");
        var form = new Form { Text = "Fenlefen Express", Width = 360, Height = 120 };
        form.Controls.Add(new Label { Text = "Fenlefen Express stand-in started.", Dock = DockStyle.Fill });
        Application.Run(form);
    }
}
