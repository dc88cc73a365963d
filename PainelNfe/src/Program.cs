/*
 * Runs the principal form as the main window in a Windows Forms message loop, on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace PainelNfe
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new principal());
        }
    }
}
