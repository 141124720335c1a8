/*
 * Drives a form that compares database schemas: the user picks a source and a target, each a live
 * SQL Server connection, a .sql file, a .bak backup or a .dacpac. Pressing compare fills the two
 * connection strings, builds one extractor per side and awaits EsquemaComparacion.CompareAsync.
 * The result is kept in _lastResult, and every filter change rebuilds the owner-drawn object list
 * from it. Selecting a row shows its scripts side by side in two rich text boxes. The status
 * colors and labels shared by the list, the badge and the counters come from StatusColor and
 * StatusLabel.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GALTEVAN.Core.Comparacion;
using GALTEVAN.Core.Extractors;
using GALTEVAN.Core.Modelos;
namespace GALTEVAN.Forms.Forms
{
    public partial class FormComparacion : Form
    {
        /// <summary>
        /// Result of the last finished comparison. It stays null until the first success, so
        /// ApplyFilter and UpdateStats return early before that.
        /// </summary>
        private ResultadoComparacion? _lastResult;
        /// <summary>
        /// Subset of _lastResult.Diffs that passes the current filters, in the same order as the
        /// rows of lstObjects. Each row's Tag points at the same object.
        /// </summary>
        private List<ObjectoComparacion> _filteredDiffs = new();
        /// <summary>
        /// Token source for the comparison in progress. It is replaced on each run and disposed
        /// only when the next run starts.
        /// </summary>
        private CancellationTokenSource? _cts;
        private bool _syncingScroll = false;
        /// <summary>
        /// Placeholders between # signs are swapped for the server, database, user and password by
        /// plain string replacement in btnCompare_Click, so the typed values are inserted verbatim.
        /// </summary>
        private const string ConnTemplate = "Server=#server#;Database=#database#;user=#usuario#;password=#contrasena#;TrustServerCertificate=True;Connection Timeout=30;MultipleActiveResultSets=True;";
        /// <summary>
        /// Holds the last built source connection string. It is rewritten only when the source type
        /// is the SQL Server connection (index 0).
        /// </summary>
        string SourceConn = "Server=#server#;Database=#database#;user=#usuario#;password=#contrasena#;TrustServerCertificate=True;Connection Timeout=30;MultipleActiveResultSets=True;";
        string TargetConn = "Server=#server#;Database=#database#;user=#usuario#;password=#contrasena#;TrustServerCertificate=True;Connection Timeout=30;MultipleActiveResultSets=True;";

        /// <summary>
        /// This overload passes lParam as a string so a text can be sent to a control.
        /// FormComparacion_Load uses it to set the search box's cue banner.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, string lParam);

        [DllImport("user32.dll", EntryPoint = "GetScrollPos")]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        [DllImport("user32.dll", EntryPoint = "SetScrollPos")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        public FormComparacion()
        {
            InitializeComponent();
            // The left list keeps its width when the form resizes, so extra space goes to the diff
            // panes, and the user cannot drag the splitter.
            splitMain.IsSplitterFixed = true;
            splitMain.FixedPanel = FixedPanel.Panel1;

            #region Estilo de la ListView
            lstObjects.BackColor = Color.FromArgb(45, 45, 48);      // ← header exacto
            // RebuildListView later switches this to Nonclickable, so the header only stays hidden
            // until the first comparison fills the list.
            lstObjects.HeaderStyle = ColumnHeaderStyle.None;     // ← None es clave para gdiplus
            lstObjects.HotTracking = false;
            lstObjects.HideSelection = false;

            // InitializeComponent already attached FormComparacion_Load, and handlers run in
            // subscription order. This one runs after it, so the 30% width overrides the 20% set
            // there.
            Load += (s, e) =>
            {
                splitMain.SplitterDistance = (int)(ClientSize.Width * 0.30);
                splitDiff.SplitterDistance = splitDiff.Width / 2;
            };
            #endregion

        }


        // ── Compare ──────────────────────────────────────────────────────────

        private void btnCompare_Click(object sender, EventArgs e)
        {
            // Index 0 is the SQL Server connection entry. If no server or database is selected,
            // the placeholder becomes empty text, e.g. "Server=;Database=;...".
            if (cmbSourceType.SelectedIndex == 0)
            {
                SourceConn = ConnTemplate.Replace("#server#", cmbServerOrigen.SelectedItem?.ToString() ?? "");
                SourceConn = SourceConn.Replace("#database#", cmbBaseDatosOrigen.SelectedItem?.ToString() ?? "");
                SourceConn = SourceConn.Replace("#usuario#", txtUserOrigen.Text);
                SourceConn = SourceConn.Replace("#contrasena#", txtContrasenaOrigen.Text);
            }
            if (cmbTargetType.SelectedIndex == 0)
            {
                TargetConn = ConnTemplate.Replace("#server#", cmbServerDestino.SelectedItem?.ToString() ?? "");
                TargetConn = TargetConn.Replace("#database#", cmbBaseDatosDestino.SelectedItem?.ToString() ?? "");
                TargetConn = TargetConn.Replace("#usuario#", txtUserDestino.Text);
                TargetConn = TargetConn.Replace("#contrasena#", txtContrasenaDestino.Text);

            }
            // The returned task is not awaited, so this handler returns at the first await inside
            // RunCompareAsync. Errors are handled inside that method.
            RunCompareAsync();
        }

        private async Task RunCompareAsync()
        {
            IObjectExtractor? source = null, target = null;
            try
            {
                // The extractors are built before SetBusy; if one throws, the catch shows the
                // error and finally still resets the UI and disposes them (ExtractorBak drops
                // its temporary database).
                source = BuildExtractor(true);
                target = BuildExtractor(false);

                // Swaps Compare for Cancel and shows the marquee bar before the long await.
                SetBusy(true);
                // The previous comparison has ended, so its token source is released here.
                _cts?.Dispose();
                _cts = new CancellationTokenSource();

                var engine = new EsquemaComparacion();
                // Cancel sets this token. A cancelled run arrives as OperationCanceledException
                // and only changes the status text, leaving the earlier list and counters on
                // screen.
                _lastResult = await engine.CompareAsync(source, target, _cts.Token);


                // The new result is filtered with whatever type, status and search filters are
                // already set, not reset to show everything.
                ApplyFilter();
                UpdateStats();

                SetStatus($"Comparación completa — {_lastResult.TotalObjects} objetos procesados.");
            }
            catch (OperationCanceledException) { SetStatus("Comparación cancelada."); }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al comparar:\n\n{ex.Message}", "Comparador BD",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetStatus("Error.");
            }
            finally { SetBusy(false); (source as IDisposable)?.Dispose(); (target as IDisposable)?.Dispose(); }
        }

        /// <summary>
        /// Does nothing when no comparison has run yet. After a run, it cancels a token source that
        /// is no longer in use.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) => _cts?.Cancel();

        // ── Factory ──────────────────────────────────────────────────────────

        private IObjectExtractor BuildExtractor(bool isSource)
        {
            // The index follows the item order of the type combo boxes: connection, .sql, .bak,
            // .dacpac. A value of -1 (nothing selected) falls to the throwing arm.
            int idx = isSource ? cmbSourceType.SelectedIndex : cmbTargetType.SelectedIndex;
            // Arm 2 receives the .bak path plus the text of the restore-server box. Arm 3 reads
            // the same text box as arm 1, because pnlSourceFile and pnlTargetFile serve both the
            // .sql and .dacpac types.
            return idx switch
            {
                0 => new ExtractorSqlConnection(isSource ? SourceConn : TargetConn),
                1 => new ExtractorSqlFile(isSource ? txtSourceFile.Text : txtTargetFile.Text),
                2 => new ExtractorBak(isSource ? txtSourceBak.Text : txtTargetBak.Text,
                                        isSource ? txtSourceBakServer.Text : txtTargetBakServer.Text),
                3 => new ExtractorDacpac(isSource ? txtSourceFile.Text : txtTargetFile.Text),
                _ => throw new InvalidOperationException("Tipo no reconocido.")
            };
        }

        // ── UI Helpers ───────────────────────────────────────────────────────

        private void ApplyFilter()
        {
            if (_lastResult == null) return;

            string typeFilter = cmbFilterType.SelectedItem?.ToString() ?? "";
            string statusFilter = cmbFilterStatus.SelectedItem?.ToString() ?? "";
            // The search is trimmed and upper-cased once here, and each FullName is upper-cased in
            // the lambda, giving a case-insensitive substring match. For example, " proc " becomes
            // "PROC", which matches "dbo.usp_Procesar".
            string search = (txtSearch.Text ?? "").Trim().ToUpperInvariant();

            IEnumerable<ObjectoComparacion> filtered = _lastResult.Diffs;

            if (typeFilter != "Todos los tipos")
                filtered = filtered.Where(d => d.Type.ToString().Equals(typeFilter, StringComparison.OrdinalIgnoreCase));

            filtered = statusFilter switch
            {
                "Modificados" => filtered.Where(d => d.Status == DiffStatus.Modified),
                "Solo en Origen" => filtered.Where(d => d.Status == DiffStatus.OnlyInSource),
                "Solo en Destino" => filtered.Where(d => d.Status == DiffStatus.OnlyInTarget),
                "Iguales" => filtered.Where(d => d.Status == DiffStatus.Equal),
                _ => filtered
            };

            if (!string.IsNullOrEmpty(search))
                filtered = filtered.Where(d => d.FullName.ToUpperInvariant().Contains(search));

            // ToList materializes the lazy chain once, so the Where predicates do not run again
            // while the list is drawn.
            _filteredDiffs = filtered.ToList();
            RebuildListView();
        }


        private void RebuildListView()
        {
            lstObjects.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            // BeginUpdate/EndUpdate batch the clear and re-add, so the owner-draw handlers do not
            // repaint once per item.
            lstObjects.BeginUpdate();
            lstObjects.Items.Clear();

            foreach (var diff in _filteredDiffs)
            {
                var li = new ListViewItem(diff.Type.ToString());
                li.SubItems.Add(diff.FullName);
                li.SubItems.Add(StatusLabel(diff.Status));
                // The Tag carries the comparison object so the selection, the copy buttons and
                // DrawItem can reach it without an index lookup.
                li.Tag = diff;
                li.ForeColor = StatusColor(diff.Status);
                lstObjects.Items.Add(li);
            }
            lstObjects.EndUpdate();

        }

        private void UpdateStats()
        {
            if (_lastResult == null) return;
            // These counters come from the whole result, not from _filteredDiffs, so they do not
            // change when filters narrow the list.
            lblModified.Text = $"⚡ {_lastResult.TotalModified} Modificados";
            lblOnlySource.Text = $"⊕ {_lastResult.TotalOnlyInA} Solo en Origen";
            lblOnlyTarget.Text = $"⊖ {_lastResult.TotalOnlyInB} Solo en Destino";
            lblEqual.Text = $"✔ {_lastResult.TotalEqual} Iguales";
        }


        private void lstObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is lost. Returning here leaves
            // the last shown diff on screen.
            if (lstObjects.SelectedItems.Count == 0) return;
            if (lstObjects.SelectedItems[0].Tag is ObjectoComparacion diff)
                ShowDiff(diff);
        }

        private void ShowDiff(ObjectoComparacion diff)
        {
            lblDiffTitle.Text = diff.FullName;
            lblDiffStatus.Text = $" {StatusLabel(diff.Status)} ";
            lblDiffStatus.BackColor = StatusColor(diff.Status);
            lblDiffStatus.ForeColor = Color.White;
            // Each copy button is shown only when that side has a script, e.g. only "Copiar
            // Origen" for an object that exists only in the source.
            btnCopySource.Visible = diff.SourceScript != null;
            btnCopyTarget.Visible = diff.TargetScript != null;

            rtbSource.Clear();
            rtbTarget.Clear();

            // Diferencia línea a línea para objetos modificados
            if (diff.Status == DiffStatus.Equal)
            {
                // Equal objects skip the line list and show the whole script in both panes. The
                // target pane falls back to the source script when the target script is null.
                AppendLine(rtbSource, diff.SourceScript ?? "", ClrFgNormal, ClrBgNormal);
                AppendLine(rtbTarget, diff.TargetScript ?? diff.SourceScript ?? "", ClrFgNormal, ClrBgNormal);
                return;
            }

            // Each DiffLine writes exactly one row to each pane, adding a blank ClrBgEmpty row on
            // the side that lacks the line. Both boxes therefore keep the same line count and stay
            // row-aligned, e.g. two deleted lines leave two dark blank rows on the target side.
            foreach (var line in diff.Lines)
            {
                switch (line.LineType)
                {
                    case DiffLineType.Deleted: // Solo en A → en panel izq en rojo
                        AppendLine(rtbSource, line.Text, ClrFgDeleted, ClrBgDeleted);
                        AppendLine(rtbTarget, "", ClrFgNormal, ClrBgEmpty);
                        break;
                    case DiffLineType.Added: // Solo en B → en panel der en verde
                        AppendLine(rtbSource, "", ClrFgNormal, ClrBgEmpty);
                        AppendLine(rtbTarget, line.Text, ClrFgAdded, ClrBgAdded);
                        break;
                    case DiffLineType.Modified: // Distinta posición → amarillo
                        AppendLine(rtbSource, line.Text, ClrFgModified, ClrBgModified);
                        AppendLine(rtbTarget, line.Text, ClrFgModified, ClrBgModified);
                        break;
                    default: // Sin cambio
                        AppendLine(rtbSource, line.Text, ClrFgNormal, ClrBgNormal);
                        AppendLine(rtbTarget, line.Text, ClrFgNormal, ClrBgNormal);
                        break;
                }
            }
        }

        private static void AppendLine(RichTextBox rtb, string text, Color fg, Color bg)
        {
            // The selection covers the new text plus its newline, so the background color spans
            // the whole row. For example, with TextLength 10 and text "abc", characters 10 to 13
            // are colored.
            int start = rtb.TextLength;
            rtb.AppendText(text + "\n");
            rtb.Select(start, text.Length + 1);
            rtb.SelectionColor = fg;
            rtb.SelectionBackColor = bg;
            // Collapsing the selection keeps the colored block from staying highlighted and from
            // being used by the next call.
            rtb.SelectionLength = 0;
        }


        private void FormComparacion_Load(object sender, EventArgs e)
        {
            // Sets the grey placeholder text of the search box. It needs the native handle, which
            // exists by Load.
            SendMessage(txtSearch.Handle, EM_SETCUEBANNER, new IntPtr(1), "🔍 Buscar...");
            {
                splitMain.SplitterDistance = (int)(ClientSize.Width * 0.20);
                splitDiff.SplitterDistance = splitDiff.Width / 2;

                #region Estilo de la ListView: Columnas
                colType.Width = 110;
                colStatus.Width = 90;
                // The name column takes the width left after the fixed type and status columns and
                // a scrollbar. For example, a 400 px client area with a 17 px scrollbar gives 400
                // − 110 − 90 − 17 = 183.
                colName.Width = lstObjects.ClientSize.Width - colType.Width - colStatus.Width
                                   - SystemInformation.VerticalScrollBarWidth;
                // A small panel in the header color is placed in the list's top-right corner, one
                // scrollbar wide, and brought to front so it covers that corner.
                var fondo = new Panel
                {
                    BackColor = Color.FromArgb(45, 45, 48),
                    Size = new Size(SystemInformation.VerticalScrollBarWidth,
                             SystemInformation.HorizontalScrollBarHeight),
                    Location = new Point(lstObjects.Width - SystemInformation.VerticalScrollBarWidth, 0)
                };
                lstObjects.Controls.Add(fondo);
                fondo.BringToFront();
                #endregion
            }

            // Recalcula el ancho de Nombre cada vez que cambia el splitter
            splitMain.SplitterMoved += (s, ea) =>
            {
                colName.Width = lstObjects.ClientSize.Width - colType.Width - colStatus.Width
                                - SystemInformation.VerticalScrollBarWidth;
            };

            // Setting the type indexes here raises their SelectedIndexChanged handlers, which show
            // the connection panels. Setting the filter indexes calls ApplyFilter, which returns
            // early while _lastResult is still null.
            cmbSourceType.SelectedIndex = 0;
            cmbTargetType.SelectedIndex = 0;
            cmbFilterType.SelectedIndex = 0;
            cmbFilterStatus.SelectedIndex = 0;
        }

        private void btnBrowseSource_Click(object sender, EventArgs e) { var f = BrowseFile(cmbSourceType.SelectedIndex == 3 ? "DACPAC|*.dacpac" : "SQL Files|*.sql"); if (f != null) txtSourceFile.Text = f; }
        private void btnBrowseTarget_Click(object sender, EventArgs e) { var f = BrowseFile(cmbTargetType.SelectedIndex == 3 ? "DACPAC|*.dacpac" : "SQL Files|*.sql"); if (f != null) txtTargetFile.Text = f; }
        private void btnBrowseSourceBak_Click(object sender, EventArgs e) { var f = BrowseFile("SQL Backup|*.bak"); if (f != null) txtSourceBak.Text = f; }
        private void btnBrowseTargetBak_Click(object sender, EventArgs e) { var f = BrowseFile("SQL Backup|*.bak"); if (f != null) txtTargetBak.Text = f; }
        /// <summary>
        /// Returns null when the dialog is cancelled, so the callers leave the current path
        /// unchanged.
        /// </summary>
        private static string? BrowseFile(string filter) { using var d = new OpenFileDialog { Filter = filter }; return d.ShowDialog() == DialogResult.OK ? d.FileName : null; }

        private void cmbSourceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = cmbSourceType.SelectedIndex;
            pnlSourceConn.Visible = idx == 0;
            // Indexes 1 (.sql) and 3 (.dacpac) share the single-file panel. All three panels sit
            // at the same location, so exactly one of them is visible for indexes 0 to 3.
            pnlSourceFile.Visible = idx == 1 || idx == 3;
            pnlSourceBak.Visible = idx == 2;
        }
        private void cmbTargetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = cmbTargetType.SelectedIndex;
            pnlTargetConn.Visible = idx == 0;
            pnlTargetFile.Visible = idx == 1 || idx == 3;
            pnlTargetBak.Visible = idx == 2;
        }

        /// <summary>
        /// The script is read from the selected item's comparison object, not from the rich text
        /// box, so the copied text has none of the blank alignment rows.
        /// </summary>
        private void btnCopySource_Click(object sender, EventArgs e) { if (lstObjects.SelectedItems.Count > 0 && lstObjects.SelectedItems[0].Tag is ObjectoComparacion d && d.SourceScript != null) Clipboard.SetText(d.SourceScript); }
        private void btnCopyTarget_Click(object sender, EventArgs e) { if (lstObjects.SelectedItems.Count > 0 && lstObjects.SelectedItems[0].Tag is ObjectoComparacion d && d.TargetScript != null) Clipboard.SetText(d.TargetScript); }

        // ── OwnerDraw: Header ────────────────────────────────────────────────
        private void lstObjects_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using var headerBrush = new SolidBrush(Color.FromArgb(45, 45, 48));
            e.Graphics.FillRectangle(headerBrush, e.Bounds);

            // Only the last column paints the header strip from its right edge to the client edge,
            // so no default-colored gap remains when the columns are narrower than the list.
            if (e.ColumnIndex == lstObjects.Columns.Count - 1)
            {
                // Última columna: fondo hasta el borde absoluto de la ListView
                var trailing = new Rectangle(
                    e.Bounds.Right, e.Bounds.Y,
                    lstObjects.ClientSize.Width - e.Bounds.Right,
                    e.Bounds.Height);
                e.Graphics.FillRectangle(headerBrush, trailing);
            }

            using var headerFont = new Font("Segoe UI", 8.5F, FontStyle.Bold);
            e.Graphics.DrawString(e.Header.Text,
                headerFont,
                Brushes.Silver,
                e.Bounds.X + 4, e.Bounds.Y + 4);
        }

        // ── OwnerDraw: rows ──────────────────────────────────────────────────
        private int _hoveredIndex = -1;

        private void lstObjects_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
           
            e.DrawDefault = false;
            bool hover = e.ItemIndex == _hoveredIndex;
            // Priority is selected, then hovered, then zebra striping by index parity: even rows
            // get the darker 30,30,30 background and odd rows 37,37,38. _hoveredIndex is compared
            // against the row index.
            Color bg = e.Item.Selected ? Color.FromArgb(0, 100, 180) :
                       hover ? Color.FromArgb(60, 60, 65) :
                       (e.ItemIndex % 2 == 0 ? Color.FromArgb(30, 30, 30) : Color.FromArgb(37, 37, 38));

            // Fondo de toda la fila
            var rowRect = new Rectangle(0, e.Bounds.Y, lstObjects.ClientSize.Width, e.Bounds.Height);
            using (var bgBrush = new SolidBrush(bg)) e.Graphics.FillRectangle(bgBrush, rowRect);

            // Rows without a comparison object keep only their background.
            if (e.Item.Tag is not ObjectoComparacion diff) return;

            // Acento de estado en el primer subitem
            var accent = new Rectangle(e.Bounds.X, e.Bounds.Y + 2, 4, e.Bounds.Height - 4);
            using (var accentBrush = new SolidBrush(StatusColor(diff.Status))) e.Graphics.FillRectangle(accentBrush, accent);

            // Texto de cada subitem
            using var sf = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter
            };

            for (int i = 0; i < e.Item.SubItems.Count; i++)
            {
                var sub = e.Item.SubItems[i];
                var r = sub.Bounds;
                // The first subitem's text starts 10 px in so it clears the 4 px status accent.
                // Other subitems get a 4 px indent.
                r.X += (i == 0 ? 10 : 4);
                // Only subitem 1, the object name, takes the status color. Type and status text
                // are drawn in grey.
                Color fg = i == 1 ? StatusColor(diff.Status) : Color.FromArgb(160, 160, 160);
                using var fgBrush = new SolidBrush(fg);
                e.Graphics.DrawString(sub.Text, e.Item.Font, fgBrush, r, sf);
            }
        }

        private void lstObjects_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // El dibujo completo de la fila se hace en DrawItem
        }

        // ── Filtros ──────────────────────────────────────────────────────────

        private void cmbFilterType_SelectedIndexChanged(object sender, EventArgs e) { ApplyFilter(); }
        private void cmbFilterStatus_SelectedIndexChanged(object sender, EventArgs e) { ApplyFilter(); }
        private void txtSearch_TextChanged(object sender, EventArgs e) { ApplyFilter(); }

        // ── Busy ─────────────────────────────────────────────────────────────

        private void SetBusy(bool busy)
        {
            btnCompare.Visible = !busy;
            btnCancel.Visible = busy;
            progressBar.Visible = busy;
            UseWaitCursor = busy;
            Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
            // DoEvents lets the button swap, cursor and progress bar repaint before the caller
            // continues. It also processes any other pending input.
            Application.DoEvents();
        }

        private void SetStatus(string msg) => toolStripStatus.Text = msg;

        // ── Colores y labels ──────────────────────────────────────────────────

        private static readonly Color ClrBgAdded = Color.FromArgb(26, 71, 42);
        private static readonly Color ClrBgDeleted = Color.FromArgb(74, 16, 16);
        private static readonly Color ClrBgModified = Color.FromArgb(80, 60, 0);
        private static readonly Color ClrBgEmpty = Color.FromArgb(20, 20, 20);
        private static readonly Color ClrBgNormal = Color.FromArgb(30, 30, 30);
        private static readonly Color ClrFgAdded = Color.FromArgb(165, 214, 167);
        private static readonly Color ClrFgDeleted = Color.FromArgb(255, 138, 128);
        private static readonly Color ClrFgModified = Color.FromArgb(255, 208, 84);
        private static readonly Color ClrFgNormal = Color.FromArgb(220, 220, 220);

        /// <summary>
        /// One color per status, shared by the row accent, the name text, the diff badge and the
        /// row foreground. Equal and any unlisted status fall to grey.
        /// </summary>
        internal static Color StatusColor(DiffStatus s) => s switch
        {
            DiffStatus.Modified => Color.FromArgb(255, 140, 0),
            DiffStatus.OnlyInSource => Color.FromArgb(14, 122, 13),
            DiffStatus.OnlyInTarget => Color.FromArgb(196, 43, 28),
            _ => Color.FromArgb(130, 130, 130)
        };

        /// <summary>
        /// Also used as the status column text, so the list and the badge above the diff panes read
        /// the same.
        /// </summary>
        internal static string StatusLabel(DiffStatus s) => s switch
        {
            DiffStatus.Modified => "⚡ Modificado",
            DiffStatus.OnlyInSource => "⊕ Solo en Origen",
            DiffStatus.OnlyInTarget => "⊖ Solo en Destino",
            _ => "✔ Igual"
        };

        const uint EM_SETCUEBANNER = 0x1501;


        /// <summary>
        /// Guard shared by both server combos. Resetting SelectedIndex to -1 raises
        /// SelectedIndexChanged again, and this flag makes that nested call return at once.
        /// </summary>
        bool _cargando = false;


        private void cmbServerOrigen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cargando) return;
            // The database list is loaded only when both user and password are filled in.
            // Otherwise the server choice is undone, so a server cannot stay selected without
            // credentials.
            if (txtUserOrigen.Text != "" && txtContrasenaOrigen.Text != "")
            {
                try
                {
                    // The old list is cleared before connecting, so a failed connection leaves the
                    // database combo empty.
                    cmbBaseDatosOrigen.Items.Clear();
                    // A null selection (such as after the reset to -1) becomes an empty server
                    // name. The load runs synchronously on the UI thread, so the form does not
                    // respond until it ends.
                    var dbs = CargarBasesDatos(cmbServerOrigen.SelectedItem?.ToString() ?? "",
                        txtUserOrigen.Text,
                        txtContrasenaOrigen.Text);
                    foreach (var db in dbs)
                        cmbBaseDatosOrigen.Items.Add(db);
                    // Selects the first database, or clears the selection when the server returned
                    // none.
                    cmbBaseDatosOrigen.SelectedIndex = cmbBaseDatosOrigen.Items.Count > 0 ? 0 : -1;
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"No se pudo conectar al servidor:\n\n{ex.Message}",
                        "Comparador BD", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _cargando = true;
                    cmbServerOrigen.SelectedIndex = -1;
                    _cargando = false;
                }
            }
            else
            {
                _cargando = true;
                cmbServerOrigen.SelectedIndex = -1;
                _cargando = false;
            }
        }

        private void cmbServerDestino_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cargando) return;
            if (txtUserDestino.Text != "" && txtContrasenaDestino.Text != "")
            {
                try
                {

                    cmbBaseDatosDestino.Items.Clear();
                    var dbs = CargarBasesDatos(cmbServerDestino.SelectedItem?.ToString() ?? "",
                        txtUserDestino.Text,
                        txtContrasenaDestino.Text);
                    foreach (var db in dbs)
                        cmbBaseDatosDestino.Items.Add(db);
                    cmbBaseDatosDestino.SelectedIndex = cmbBaseDatosDestino.Items.Count > 0 ? 0 : -1;
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"No se pudo conectar al servidor:\n\n{ex.Message}",
                        "Comparador BD", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    _cargando = true;
                    cmbServerDestino.SelectedIndex = -1;
                    _cargando = false;
                }
            }
            else
            {
                _cargando = true;
                cmbServerDestino.SelectedIndex = -1;
                _cargando = false;
            }
        }
        /// <summary>
        /// Always connects to master, where sys.databases can be read, with a 10 second connect
        /// timeout for the database-list lookup. SqlConnectionStringBuilder quotes the values,
        /// unlike the template replacement used for the comparison strings.
        /// </summary>
        private static string BuildConnectionString(string server, string user, string password)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = server,
                UserID = user,
                Password = password,
                InitialCatalog = "master",
                TrustServerCertificate = true,
                ConnectTimeout = 10
            };
            return builder.ConnectionString;
        }

        private List<string> CargarBasesDatos(string server, string user, string password)
        {
            var databases = new List<string>();

            using var conn = new SqlConnection(BuildConnectionString(server, user, password));
            conn.Open();

            // Returns only online databases, sorted by name, leaving out the four system databases
            // listed.
            using var cmd = new SqlCommand(
                @"SELECT name 
              FROM sys.databases 
              WHERE state_desc = 'ONLINE' 
                AND name NOT IN ('master','tempdb','model','msdb')
              ORDER BY name", conn);

            using var reader = cmd.ExecuteReader();
            while (reader.Read())
                databases.Add(reader.GetString(0));

            return databases;
        }
    }
}
