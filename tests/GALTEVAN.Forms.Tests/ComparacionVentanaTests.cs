/*
 * Runs a comparison in a new Ventana with the source type left at its first entry, then checks the
 * status line, every list row and the four summary labels.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALTEVAN.Forms.Tests
{
    public class ComparacionVentanaTests
    {
        [Fact]
        public void DosArchivosSqlListanEstadosYTotales()
        {
            using var v = new Ventana();
            Assert.Equal(0, v.Get<ComboBox>("cmbSourceType").SelectedIndex);
            v.CompararSql();

            // The status reports five objects, matching the five rows below.
            Assert.Equal("Comparación completa — 5 objetos procesados.", v.Status);
            // Each row is its subitem texts joined by spaces, and rows are expected ordered by
            // object type (Function, StoredProcedure, Table, Trigger, View).
            Assert.Equal(new[]
            {
                "Function [dbo].[Doble] ⊕ Solo en Origen",
                "StoredProcedure [dbo].[GetCliente] ⚡ Modificado",
                "Table [dbo].[Clientes] ✔ Igual",
                "Trigger [dbo].[TrClientes] ⊖ Solo en Destino",
                "View [dbo].[VClientes] ✔ Igual",
            }, v.Items.Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            // The label counts 1 + 1 + 1 + 2 add up to the five processed objects.
            Assert.Equal("⚡ 1 Modificados", v.Get<Label>("lblModified").Text);
            Assert.Equal("⊕ 1 Solo en Origen", v.Get<Label>("lblOnlySource").Text);
            Assert.Equal("⊖ 1 Solo en Destino", v.Get<Label>("lblOnlyTarget").Text);
            Assert.Equal("✔ 2 Iguales", v.Get<Label>("lblEqual").Text);
        }
    }
}
