/*
 * Each modal Pokaz call runs on the test thread, and a timer that ticks inside that same modal
 * message loop inspects the form and ends it. Assertion failures are carried out of the loop and
 * rethrown once the call returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Pomoc_RentaFen.Tests
{
    /// <summary>
    /// Drives each dialog through its real Pokaz: a timer tick finds the open dialog, checks what
    /// it shows and presses a button as a user would. All tests sit in one class, so they run one
    /// after another.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// This is the WinForms timer, so Tick runs on the UI thread inside the dialog's modal
        /// loop. An exception thrown there would not reach the test, so it is stored in blad and
        /// rethrown after pokaz returns.
        /// </summary>
        private static T PoOtwarciu<T>(Func<T> pokaz, Action<Form> akcja)
        {
            Exception blad = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    // Ticks that come before the dialog appears find no modal form and wait for
                    // the next 100 ms tick.
                    if (dlg == null) return;
                    // Stopping before the checks keeps a slow check from starting akcja a second
                    // time.
                    timer.Stop();
                    // Closing the dialog on failure ends the modal loop; without it pokaz would
                    // never return.
                    try { akcja(dlg); }
                    catch (Exception ex) { blad = ex; dlg.Close(); }
                };
                timer.Start();
                var wynik = pokaz();
                if (blad != null) throw new Exception("Dialog check failed", blad);
                return wynik;
            }
        }

        private static string[] Punkty(Form dlg)
        {
            // The notes panel is the one Panel with AutoScroll; Single throws if there are none or
            // several.
            var notatki = dlg.Controls.OfType<Panel>().Single(p => p.AutoScroll);
            return notatki.Controls.Cast<Control>().Select(c => c.Text).ToArray();
        }

        [Fact]
        public void AktualizacjaPokazujeWersjeIPunktyAEnterInstaluje()
        {
            // The notes "A| |B|" should give only A and B, so blank and whitespace entries must be
            // dropped.
            var wynik = PoOtwarciu(() => UpdateAvailableDialog.Pokaz(null, "1.4.2", "1.5.0", "A| |B|"), dlg =>
            {
                var naglowek = dlg.Controls.OfType<Panel>().Single(p => p.Dock == DockStyle.Top);
                var tekst = string.Join(" ", naglowek.Controls.Cast<Control>().Select(c => c.Text));
                Assert.Contains("1.4.2", tekst);
                Assert.Contains("1.5.0", tekst);
                Assert.Equal(new[] { "•  A", "•  B" }, Punkty(dlg));
                // Enter clicks the focused button, and only when no button holds focus the AcceptButton.
                (dlg.ActiveControl as IButtonControl ?? dlg.AcceptButton).PerformClick();
            });
            Assert.True(wynik);
        }

        [Fact]
        public void AktualizacjaBezNotatekMaJedenPunktAPozniejOdmawia()
        {
            var wynik = PoOtwarciu(() => UpdateAvailableDialog.Pokaz(null, "1.4.2", "1.5.0", null), dlg =>
            {
                Assert.Equal(new[] { "•  Poprawki i usprawnienia." }, Punkty(dlg));
                Assert.Equal("Później", ((Button)dlg.CancelButton).Text);
                dlg.CancelButton.PerformClick();
            });
            Assert.False(wynik);
        }

        [Fact]
        public void OProgramiePokazujeWersjeIZamykaSieEsc()
        {
            var zamkniete = PoOtwarciu(() => { AboutDialog.Pokaz(null, "2.3.1"); return true; }, dlg =>
            {
                var etykiety = dlg.Controls.OfType<Label>().ToList();
                var wersja = etykiety.Single(l => l.Text == "Wersja");
                // The value label is the one on the same row as the "Wersja" caption, matched by
                // equal Top.
                Assert.Equal("2.3.1", etykiety.Single(l => l.Top == wersja.Top && l != wersja).Text);
                dlg.CancelButton.PerformClick();
            });
            Assert.True(zamkniete);
        }
    }
}
