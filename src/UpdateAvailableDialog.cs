/*
 * Asks the operator whether to install a newer version and reports the answer as a bool. The
 * private constructor builds a fixed 440x380 window showing the current and new versions in a
 * header, a bulleted list of changes and two buttons. Release notes arrive as one string with
 * items separated by '|', which is split, trimmed and laid out as wrapping labels inside a
 * scrollable panel. Pokaz is the only entry point: it shows the dialog modally and turns the
 * result of the install button into true and every other way of closing into false.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Pomoc_RentaFen
{
    public class UpdateAvailableDialog : Form
    {
        /// <summary>
        /// The same palette as the about dialog, plus a separate background colour.
        /// </summary>
        private static readonly Color KolorAkcent = Color.FromArgb(0x22, 0x69, 0xD2);
        private static readonly Color KolorTloNaglowka = Color.FromArgb(0x1C, 0x58, 0xB2);
        private static readonly Color KolorTlo = Color.White;
        private static readonly Color KolorTekst = Color.FromArgb(0x19, 0x2D, 0x4B);
        private static readonly Color KolorTekstDrugorzedny = Color.FromArgb(0x6E, 0x7A, 0x8C);

        /// <summary>
        /// A null notatki is accepted and treated as empty, while both version strings are put into
        /// the subtitle as they are.
        /// </summary>
        private UpdateAvailableDialog(string aktualnaWersja, string nowaWersja, string notatki)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            ClientSize = new Size(440, 380);
            BackColor = KolorTlo;
            Font = new Font("Segoe UI", 9f);
            Text = "Aktualizacja dostępna";

            var panel = new Panel { Dock = DockStyle.Top, Height = 84, BackColor = KolorTloNaglowka };
            var title = new Label
            {
                AutoSize = false,
                Location = new Point(24, 16),
                Size = new Size(392, 28),
                Text = "Dostępna jest nowa wersja",
                Font = new Font("Segoe UI Semibold", 13f, FontStyle.Bold),
                ForeColor = Color.White,
                BackColor = Color.Transparent
            };
            // Both versions share one fixed-width label 392 px wide, so the pair must stay short
            // to fit on it.
            var subtitle = new Label
            {
                AutoSize = false,
                Location = new Point(24, 46),
                Size = new Size(392, 24),
                Text = "Obecna wersja: " + aktualnaWersja + "      →      Nowa wersja: " + nowaWersja,
                Font = new Font("Segoe UI", 9.5f),
                ForeColor = Color.FromArgb(0xD7, 0xE3, 0xF8),
                BackColor = Color.Transparent
            };
            panel.Controls.Add(title);
            panel.Controls.Add(subtitle);

            var lblInfo = new Label
            {
                AutoSize = false,
                Location = new Point(24, 100),
                Size = new Size(392, 20),
                Text = "Co nowego:",
                Font = new Font("Segoe UI Semibold", 9.5f, FontStyle.Bold),
                ForeColor = KolorTekst
            };

            // AutoScroll makes this panel scroll once the bullet labels reach past its 150 px
            // height; the bullet coordinates below are relative to this panel.
            var infoPanel = new Panel
            {
                Location = new Point(24, 124),
                Size = new Size(392, 150),
                AutoScroll = true,
                BackColor = Color.FromArgb(0xF5, 0xF7, 0xFA),
                BorderStyle = BorderStyle.FixedSingle
            };

            // For example "A| B ||  " splits into "A", " B ", "" and "  ", trims to "A", "B", ""
            // and "", and keeps only "A" and "B"; null becomes "", whose single empty piece is
            // dropped.
            string[] punkty = (notatki ?? "")
                .Split(new[] { '|' })
                .Select(p => p.Trim())
                .Where(p => p.Length > 0)
                .ToArray();
            // A generic bullet stands in when nothing is left, so the list is never empty.
            if (punkty.Length == 0) punkty = new[] { "Poprawki i usprawnienia." };

            int yTekstu = 10;
            foreach (var p in punkty)
            {
                // MaximumSize caps only the width at 360 (a height of 0 means no limit), so the
                // wrapped text can grow downward.
                var lbl = new Label
                {
                    AutoSize = false,
                    Location = new Point(12, yTekstu),
                    Size = new Size(360, 0),
                    Text = "•  " + p,
                    Font = new Font("Segoe UI", 9f),
                    ForeColor = KolorTekst,
                    MaximumSize = new Size(360, 0)
                };
                // AutoSize is switched on after the width cap is in place, so the label grows in
                // height to fit wrapped text instead of widening.
                lbl.AutoSize = true;
                infoPanel.Controls.Add(lbl);
                // Each bullet starts 6 px below the previous one's preferred height: from 10, a 15
                // px label puts the next bullet at 31.
                yTekstu += lbl.PreferredHeight + 6;
            }

            var lblPytanie = new Label
            {
                AutoSize = false,
                Location = new Point(24, 286),
                Size = new Size(392, 20),
                Text = "Pobrać i zainstalować aktualizację teraz?",
                Font = new Font("Segoe UI", 9f),
                ForeColor = KolorTekstDrugorzedny
            };

            // Później returns No and the install button returns Yes; Pokaz checks only for Yes.
            var btnPozniej = new Button
            {
                Text = "Później",
                Size = new Size(130, 38),
                Location = new Point(104, 318),
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.FromArgb(0xE8, 0xEF, 0xF8),
                ForeColor = KolorTekst,
                Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold),
                Cursor = Cursors.Hand,
                DialogResult = DialogResult.No
            };
            btnPozniej.FlatAppearance.BorderSize = 0;

            var btnTeraz = new Button
            {
                Text = "Zainstaluj teraz",
                Size = new Size(170, 38),
                Location = new Point(246, 318),
                FlatStyle = FlatStyle.Flat,
                BackColor = KolorAkcent,
                ForeColor = Color.White,
                Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold),
                Cursor = Cursors.Hand,
                DialogResult = DialogResult.Yes
            };
            btnTeraz.FlatAppearance.BorderSize = 0;

            Controls.Add(lblPytanie);
            Controls.Add(btnPozniej);
            Controls.Add(btnTeraz);
            Controls.Add(infoPanel);
            Controls.Add(lblInfo);
            // The header panel is added last, after the absolutely positioned controls that are
            // laid out below its 84 px height.
            Controls.Add(panel);

            // Enter chooses install, and Esc chooses later. WinForms gives Enter to the focused
            // button, so the install button takes focus instead of the first one in tab order.
            AcceptButton = btnTeraz;
            CancelButton = btnPozniej;
            ActiveControl = btnTeraz;
        }

        /// <summary>
        /// Zwraca true jeśli operator zgodził się na aktualizację.
        /// </summary>
        public static bool Pokaz(IWin32Window owner, string aktualnaWersja, string nowaWersja, string notatki)
        {
            // True only for Yes; Później, Esc or closing the window from the title bar all give a
            // different result and therefore false.
            using (var dlg = new UpdateAvailableDialog(aktualnaWersja, nowaWersja, notatki))
                return dlg.ShowDialog(owner) == DialogResult.Yes;
        }
    }
}
