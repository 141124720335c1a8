/*
 * Runs FormComparacion as the app's main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace GALTEVAN.Forms.Forms
{
    internal static class Program
    {
        [STAThread]
        private static void Main() => Application.Run(new FormComparacion());
    }
}
