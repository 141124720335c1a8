/*
 * Checks that choosing a server in the origin combo, with a user and password set, fills the
 * database combo. It also checks that the same choice with an empty password leaves the server
 * combo with no selection.
 */
using System.Linq;
using System.Windows.Forms;
using GALTEVAN.Tests;
using Xunit;

namespace GALTEVAN.Forms.Tests
{
    public class ServidorVentanaTests
    {
        [Fact]
        public void ElegirServidorListaSusBasesDatos()
        {
            using var server = new StandIn("Ventas.sql", "origen.sql");
            using var v = new Ventana();
            var servidor = v.Get<ComboBox>("cmbServerOrigen");
            // The server is added to the combo's items by hand, so that it can be selected below.
            servidor.Items.Add(server.Server);
            v.Get<TextBox>("txtUserOrigen").Text = "sa";
            v.Get<TextBox>("txtContrasenaOrigen").Text = "x";

            servidor.SelectedItem = server.Server;
            var bases = v.Get<ComboBox>("cmbBaseDatosOrigen");
            // Databases are expected with "origen" first and "Ventas" second, and the first one is
            // selected.
            Assert.Equal(new[] { "origen", "Ventas" }, bases.Items.Cast<string>());
            Assert.Equal("origen", bases.SelectedItem);

            // With the password blanked, selecting index 0 does not stick: the combo falls back to
            // -1.
            v.Get<TextBox>("txtContrasenaOrigen").Text = "";
            servidor.SelectedIndex = 0;
            Assert.Equal(-1, servidor.SelectedIndex);
        }
    }
}
