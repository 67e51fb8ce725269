// Stand-in for the program's setup file, served by the update-server stand-in: it only shows that it ran.
using System;
using System.Windows.Forms;

static class Setup
{
    [STAThread]
    static void Main()
    {
        Console.WriteLine("SA2633Setup stand-in ran");
        MessageBox.Show("SA2633Setup stand-in ran: the update was downloaded and started.", "SA2633Setup");
    }
}
