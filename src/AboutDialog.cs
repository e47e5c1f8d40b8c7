/*
 * Builds and shows a modal, fixed-size information window: a coloured header band with the program
 * title, a column of caption and value rows that starts with the version passed in, a short
 * description and one close button. The private constructor places every control at absolute pixel
 * coordinates in a 400x420 client area. The static Pokaz method is the only way to create the
 * window; it shows it modally over the owner and disposes it once it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pomoc_RentaFen
{
    public class AboutDialog : Form
    {
        /// <summary>
        /// Shared palette; the update dialog declares the same values, so the two windows look
        /// alike only while both copies are kept in step.
        /// </summary>
        private static readonly Color KolorAkcent = Color.FromArgb(0x22, 0x69, 0xD2);
        private static readonly Color KolorTloNaglowka = Color.FromArgb(0x1C, 0x58, 0xB2);
        private static readonly Color KolorTekst = Color.FromArgb(0x19, 0x2D, 0x4B);
        private static readonly Color KolorTekstDrugorzedny = Color.FromArgb(0x6E, 0x7A, 0x8C);

        /// <summary>
        /// The version string is the only caller-supplied text; every other caption and value is
        /// fixed in the constructor.
        /// </summary>
        private AboutDialog(string wersja)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 420);
            BackColor = Color.White;
            Font = new Font("Segoe UI", 9f);
            Text = "O programie";

            // Header band docked to the top; the title and subtitle sit inside it with coordinates
            // relative to the panel, and their transparent background lets the panel colour show
            // through.
            var panel = new Panel
            {
                Dock = DockStyle.Top,
                Height = 84,
                BackColor = KolorTloNaglowka
            };
            var title = new Label
            {
                AutoSize = false,
                Location = new Point(24, 18),
                Size = new Size(352, 28),
                Text = "Pomoc RentaFen",
                Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold),
                ForeColor = Color.White,
                BackColor = Color.Transparent
            };
            var subtitle = new Label
            {
                AutoSize = false,
                Location = new Point(24, 50),
                Size = new Size(352, 22),
                Text = "Centrum wsparcia IT",
                Font = new Font("Segoe UI", 10f),
                ForeColor = Color.FromArgb(0xD7, 0xE3, 0xF8),
                BackColor = Color.Transparent
            };
            panel.Controls.Add(title);
            panel.Controls.Add(subtitle);

            // Each tuple is a caption and its value, and array order is the top-to-bottom display
            // order.
            var infoRows = new[]
            {
                ("Wersja", wersja),
                ("Autor", "Adam Nowak (IT)"),
                ("Firma", "RentaFen"),
                ("Kontakt", "it@firma.example"),
                ("Strona pomocy", "https://pomoc.firma.example")
            };
            // Rows start at 108, just below the 84 px header, and each one moves down 30 px, so
            // five rows sit at 108, 138, 168, 198 and 228, and the loop leaves y at 258.
            int y = 108;
            foreach (var row in infoRows)
            {
                // Captions take a 110 px column at x=24 and values a 236 px column at x=140; both
                // have a fixed size, so long text never widens the dialog.
                var lbl = new Label
                {
                    AutoSize = false,
                    Location = new Point(24, y),
                    Size = new Size(110, 22),
                    Text = row.Item1,
                    Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold),
                    ForeColor = KolorTekstDrugorzedny
                };
                var val = new Label
                {
                    AutoSize = false,
                    Location = new Point(140, y),
                    Size = new Size(236, 22),
                    Text = row.Item2,
                    Font = new Font("Segoe UI", 9f),
                    ForeColor = KolorTekst
                };
                Controls.Add(lbl);
                Controls.Add(val);
                y += 30;
            }

            // The description goes 6 px below the last row: with five rows it spans 264 to 324,
            // which leaves room above the button at 360.
            var opis = new Label
            {
                AutoSize = false,
                Location = new Point(24, y + 6),
                Size = new Size(352, 60),
                Text = "Program do zdalnej pomocy technicznej: instalacja VNC/RustDesk/AeroAdmin, konfiguracja VPN oraz szybka diagnostyka komputera.",
                Font = new Font("Segoe UI", 8.5f),
                ForeColor = KolorTekstDrugorzedny
            };
            Controls.Add(opis);

            // Setting DialogResult lets a click close the modal dialog without any Click handler.
            var btn = new Button
            {
                Text = "Zamknij",
                Size = new Size(120, 36),
                Location = new Point(256, 360),
                FlatStyle = FlatStyle.Flat,
                BackColor = KolorAkcent,
                ForeColor = Color.White,
                Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold),
                Cursor = Cursors.Hand,
                DialogResult = DialogResult.OK
            };
            btn.FlatAppearance.BorderSize = 0;
            Controls.Add(btn);

            // Only the header docks; the other controls use absolute positions chosen to start
            // below its 84 px height, so changing that height means moving them too.
            Controls.Add(panel);
            // The same button serves as accept and cancel, so both Enter and Esc close the dialog
            // with OK.
            AcceptButton = btn;
            CancelButton = btn;
        }

        public static void Pokaz(IWin32Window owner, string wersja)
        {
            // The using block disposes the form and its controls once ShowDialog returns; the
            // dialog result is ignored.
            using (var dlg = new AboutDialog(wersja))
                dlg.ShowDialog(owner);
        }
    }
}
