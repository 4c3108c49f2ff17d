/*
 * Runs MainForm on an STA thread until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Evritra
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
