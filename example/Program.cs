using System;
using System.Windows.Forms;

namespace Pomoc_RentaFen
{
    /// <summary>
    /// Plays the host program's part: shows the about window, then the update prompt, and prints
    /// the prompt's answer. Arguments: current version, new version, '|'-separated notes.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            AboutDialog.Pokaz(null, args[0]);
            Console.WriteLine(UpdateAvailableDialog.Pokaz(null, args[0], args[1], args[2]));
        }
    }
}
