/*
 * Opens FormComparacion as a visible window and drives a comparison the way a user would: it picks
 * the source types, types both file paths and clicks the compare button. Controls are looked up by
 * name, including inside nested containers. Comparar keeps pumping window events until the status
 * text starts with "Comparación" or "Error", or until 60 seconds pass.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GALTEVAN.Forms.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALTEVAN.Forms.Tests
{
    /// <summary>FormComparacion shown as the program shows it, driven through its controls.</summary>
    internal sealed class Ventana : IDisposable
    {
        public readonly FormComparacion Form = new();

        public Ventana()
        {
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Test files are read from a "data" folder under the test assembly's base directory.
        /// </summary>
        public static string Data(string file) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file);

        /// <summary>
        /// Single throws when the name matches no control or more than one.
        /// </summary>
        public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

        public string Status => ((StatusStrip)Get<Control>("statusStrip")).Items["toolStripStatus"].Text;

        public ListViewItem[] Items => Get<ListView>("lstObjects").Items.Cast<ListViewItem>().ToArray();

        /// <summary>Clicks btnCompare and pumps events until the status strip says how it ended.</summary>
        public void Comparar()
        {
            Get<Button>("btnCompare").PerformClick();
            var limit = DateTime.Now.AddSeconds(60);
            // When the 60 seconds run out, the loop just stops, so callers must check Status
            // themselves to see whether the comparison finished.
            while (!Status.StartsWith("Comparación") && !Status.StartsWith("Error") && DateTime.Now < limit)
                Application.DoEvents();
        }

        /// <summary>"Archivo .sql" on both sides, the two paths typed, then Comparar.</summary>
        public Ventana CompararSql(string origen = "origen.sql", string destino = "destino.sql")
        {
            Get<ComboBox>("cmbSourceType").SelectedIndex = 1;
            Get<ComboBox>("cmbTargetType").SelectedIndex = 1;
            Get<TextBox>("txtSourceFile").Text = Data(origen);
            Get<TextBox>("txtTargetFile").Text = Data(destino);
            Comparar();
            return this;
        }

        public void Dispose() => Form.Dispose();
    }
}
