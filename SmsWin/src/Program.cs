/*
 * Starts the Windows Forms message loop on an STA thread with the Main form as the application
 * window.
 */
using System;
using System.Windows.Forms;

namespace SmsWin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Main());
        }
    }
}
