/*
 * Exercises the window after CompararSql has filled its list of five objects. One test covers the
 * type, status and name filters. Another covers the side-by-side diff and which copy buttons are
 * visible, and a third covers what each copy button puts on the clipboard. Two helpers identify
 * rows by the name held in the second subitem, and select a row by that name before its details
 * are read.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALTEVAN.Forms.Tests
{
    public class VentanaTrabajosTests
    {
        private static string[] Nombres(Ventana v) => v.Items.Select(i => i.SubItems[1].Text).ToArray();

        private static ListViewItem Seleccionar(Ventana v, string nombre)
        {
            var item = v.Items.Single(i => i.SubItems[1].Text == nombre);
            item.Selected = true;
            // Pumps pending messages so the selection handling fills the diff panes before the
            // caller inspects them.
            Application.DoEvents();
            return item;
        }

        [Fact]
        public void FiltrosPorTipoEstadoYNombre()
        {
            // CompararSql returns the window itself, so the call chains into the using
            // declaration.
            using var v = new Ventana().CompararSql();
            var tipo = v.Get<ComboBox>("cmbFilterType");
            var estado = v.Get<ComboBox>("cmbFilterStatus");
            var buscar = v.Get<TextBox>("txtSearch");
            // Joins all four summary labels into one string; it is taken before filtering and
            // compared after, so filters must leave the totals unchanged.
            string totales() => string.Join("|", new[] { "lblModified", "lblOnlySource", "lblOnlyTarget", "lblEqual" }.Select(n => v.Get<Label>(n).Text));
            string antes = totales();

            tipo.SelectedItem = "View";
            Assert.Equal(new[] { "[dbo].[VClientes]" }, Nombres(v));
            // Each filter is reset to its "all" entry before the next one is set, so every
            // assertion sees only one active filter.
            tipo.SelectedItem = "Todos los tipos";
            estado.SelectedItem = "Solo en Destino";
            Assert.Equal(new[] { "[dbo].[TrClientes]" }, Nombres(v));
            estado.SelectedItem = "Iguales";
            Assert.Equal(new[] { "[dbo].[Clientes]", "[dbo].[VClientes]" }, Nombres(v));
            estado.SelectedItem = "Todos los estados";
            // "cliente" matches GetCliente, Clientes, TrClientes and VClientes but not Doble, so
            // the match ignores case and finds the text anywhere in the name.
            buscar.Text = "cliente";
            Assert.Equal(new[] { "[dbo].[GetCliente]", "[dbo].[Clientes]", "[dbo].[TrClientes]", "[dbo].[VClientes]" }, Nombres(v));
            buscar.Text = "";
            Assert.Equal(5, v.Items.Length);
            Assert.Equal(antes, totales());
        }

        [Fact]
        public void DiffLadoALadoYBotonesDeCopia()
        {
            using var v = new Ventana().CompararSql();
            var origen = v.Get<RichTextBox>("rtbSource");
            var destino = v.Get<RichTextBox>("rtbTarget");
            Seleccionar(v, "[dbo].[GetCliente]");

            Assert.Equal("[dbo].[GetCliente]", v.Get<Label>("lblDiffTitle").Text);
            // The status label text carries a space on each side.
            Assert.Equal(" ⚡ Modificado ", v.Get<Label>("lblDiffStatus").Text);
            // CREATE line unchanged, the old SELECT deleted, the new one added: three rows a side.
            Assert.Equal(new[] { "CREATE PROCEDURE dbo.GetCliente @Id int AS", "SELECT Id, Nombre FROM dbo.Clientes WHERE Id = @Id", "" }, origen.Lines.Take(3));
            Assert.Equal(new[] { "CREATE PROCEDURE dbo.GetCliente @Id int AS", "", "SELECT Id, Nombre, Email FROM dbo.Clientes WHERE Id = @Id" }, destino.Lines.Take(3));
            // Both panes pad with blank lines to the same line count, so matching rows sit side by
            // side.
            Assert.Equal(origen.Lines.Length, destino.Lines.Length);
            // Reads a line's color from the selection color of its first character.
            Color color(RichTextBox rtb, int line) { rtb.Select(rtb.GetFirstCharIndexFromLine(line), 1); return rtb.SelectionColor; }
            // The deleted row on the origin side and the added row on the target side are expected
            // in two distinct highlight colors.
            Assert.Equal(Color.FromArgb(255, 138, 128), color(origen, 1));
            Assert.Equal(Color.FromArgb(165, 214, 167), color(destino, 2));

            // Doble exists only in the origin, so only the origin copy button is shown.
            Seleccionar(v, "[dbo].[Doble]");
            Assert.True(v.Get<Button>("btnCopySource").Visible);
            Assert.False(v.Get<Button>("btnCopyTarget").Visible);
        }

        [Fact]
        public void CopiarOrigenYDestino()
        {
            using var v = new Ventana().CompararSql();
            Seleccionar(v, "[dbo].[GetCliente]");
            // For a modified object both buttons are shown, and their bounds must not overlap.
            Assert.False(v.Get<Button>("btnCopySource").Bounds.IntersectsWith(v.Get<Button>("btnCopyTarget").Bounds));

            v.Get<Button>("btnCopySource").PerformClick();
            // The Email column tells the target text apart from the origin text on the clipboard.
            Assert.Contains("SELECT Id, Nombre FROM", Clipboard.GetText());
            v.Get<Button>("btnCopyTarget").PerformClick();
            Assert.Contains("SELECT Id, Nombre, Email FROM", Clipboard.GetText());
        }
    }
}
