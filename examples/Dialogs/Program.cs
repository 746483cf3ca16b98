using System;
using System.Windows.Forms;
using GetCompany;

/// <summary>
/// Opens a screen that this version of the program has no place for, by the name given:
/// Options, AboutSoft or inputClientGroupName.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : "")
        {
            case "Options": Application.Run(new Options()); break;
            case "AboutSoft": Application.Run(new AboutSoft()); break;
            case "inputClientGroupName": Console.WriteLine(new inputClientGroupName().ShowDialog()); break;
            default: Console.WriteLine("Dialogs Options|AboutSoft|inputClientGroupName"); break;
        }
    }
}
