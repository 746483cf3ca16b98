/*
 * Starts the program: the main window runs on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace GetCompany.My
{
    internal static class MyApplication
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
