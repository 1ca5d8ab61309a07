/*
 * Drives each form as a user would: it shows it, types into its text boxes and clicks its buttons.
 * It then checks three things: the message boxes it raised, the grid and what the database holds.
 * Message boxes block the clicking code, so Cajas closes each one from a timer while recording its
 * caption and text. Direct SQL helpers seed rows and count them afterwards. Keys come from
 * ClaveNueva so each test touches only its own rows. Parallel runs are disabled because the tests
 * share Application.OpenForms and the in-memory connection setting that Cadena changes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorvaRex.Tests
{
    /// <summary>
    /// Drives both forms against the MariaDB database of db/schema.sql. Every row a test adds has
    /// a key of its own, so the tests don't depend on what the tables already hold.
    /// </summary>
    public class FormTests
    {
        static Form Nueva(string tabla)
        {
            return tabla == "cliente" ? (Form)new FormACliente() : new FormALugar();
        }

        static string[] Campos(string tabla)
        {
            return tabla == "cliente"
                ? new[] { "txtID", "txtNombre", "txtEdad", "txtDomicilio" }
                : new[] { "txtCodigo", "txtCiudad", "txtColonia", "txtCalle" };
        }

        /// <summary>
        /// "t" plus the first 12 of the GUID's 32 hex digits gives a 13-character key that is new
        /// for each call.
        /// </summary>
        static string ClaveNueva()
        {
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>Runs the action, closing each box it shows; returns "caption|text" of each.</summary>
        static List<string> Cajas(Action accion)
        {
            List<string> cajas = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while a message box
            // runs its own modal loop inside accion.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Any open form that isn't one of the program's two forms is taken to be the
                // message box currently shown.
                Form caja = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FormACliente || f is FormALugar));
                if (caja != null)
                {
                    // The box's text is read from its non-public msgbox_text field, and the
                    // caption comes first, so a box with no caption records as "|text".
                    cajas.Add(caja.Text + "|" + caja.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(caja));
                    caja.Close();
                }
            };
            timer.Start();
            try
            {
                accion();
            }
            finally
            {
                // Disposing the timer stops it, so it can't close boxes raised by later tests.
                timer.Dispose();
            }
            return cajas;
        }

        static List<string> Agregar(Form form, string tabla, params string[] valores)
        {
            string[] campos = Campos(tabla);
            for (int i = 0; i < campos.Length; i++)
            {
                // Fills the boxes in the order Campos gives, so valores must list the key first
                // and hold at least four entries.
                form.Controls[campos[i]].Text = valores[i];
            }
            return Cajas(((Button)form.Controls["btnAgregar"]).PerformClick);
        }

        static string[] Textos(Form form, string tabla)
        {
            return Campos(tabla).Select(c => form.Controls[c].Text).ToArray();
        }

        static List<string> Grid(Form form)
        {
            // Takes the first cell of each row, which the tests compare with keys.
            return ((DataGridView)form.Controls["Dgv"]).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
        }

        /// <summary>Runs SQL on the table, with @clave as its one value, straight on the database.</summary>
        static object Sql(string sql, string clave = null)
        {
            using (MySqlConnection c = new MySqlConnection(ConfigurationManager.ConnectionStrings["NorvaRex"].ConnectionString))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                // @clave is always added, as null when no key is given, so statements without it
                // still run.
                cmd.Parameters.AddWithValue("@clave", clave);
                return cmd.ExecuteScalar();
            }
        }

        static long Filas(string tabla, string clave)
        {
            // The unboxing cast expects COUNT(*) to arrive as a 64-bit integer.
            return (long)Sql("SELECT COUNT(*) FROM " + tabla + " WHERE " + (tabla == "cliente" ? "id" : "codigo") + " = @clave", clave);
        }

        /// <summary>Points the settings that the program reads at another connection string, in memory.</summary>
        static void Cadena(string cadena)
        {
            ConnectionStringSettings ajuste = ConfigurationManager.ConnectionStrings["NorvaRex"];
            // Clears the element's private read-only flag so the loaded setting can be changed in
            // memory; the program's next GeneraCadena picks up the new string.
            typeof(ConfigurationElement).GetField("readOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ajuste, false);
            ajuste.ConnectionString = cadena;
        }

        [Theory, InlineData("cliente"), InlineData("lugar")]
        public void Abrir_ListaCadaFilaDeLaTabla(string tabla)
        {
            string clave = ClaveNueva();
            // Positional values suit both tables' four columns; for lugar, 30 goes into colonia.
            Sql("INSERT INTO " + tabla + " VALUES (@clave, 'Ana', 30, 'Centro')", clave);
            using (Form form = Nueva(tabla))
            {
                Assert.Empty(Cajas(form.Show));
                Assert.Contains(clave, Grid(form));
                // The grid must hold every stored row, not only the one just added.
                Assert.Equal(Convert.ToInt32(Sql("SELECT COUNT(*) FROM " + tabla)), Grid(form).Count);
            }
        }

        [Theory, InlineData("cliente"), InlineData("lugar")]
        public void Abrir_SinServidor_MuestraErrorYGridVacio(string tabla)
        {
            string original = ConfigurationManager.ConnectionStrings["NorvaRex"].ConnectionString;
            // Relies on the configured string containing Port=3306; port 1 makes the open fail.
            Cadena(original.Replace("Port=3306", "Port=1"));
            try
            {
                using (Form form = Nueva(tabla))
                {
                    Assert.Equal(new[] { "ERROR|Conexión no lograda" }, Cajas(form.Show));
                    Assert.Empty(Grid(form));
                }
            }
            finally
            {
                // Restored in finally so later tests reach the real server even when an assertion
                // fails.
                Cadena(original);
            }
        }

        [Theory, InlineData("cliente"), InlineData("lugar")]
        public void Agregar_DosFilas_GuardaMuestraYLimpia(string tabla)
        {
            string primera = ClaveNueva(), segunda = ClaveNueva();
            using (Form form = Nueva(tabla))
            {
                form.Show();
                Assert.Equal(new[] { "|Agregado Exitosamente" }, Agregar(form, tabla, primera, "Ana", "30", "Centro"));
                Assert.Equal(new[] { "|Agregado Exitosamente" }, Agregar(form, tabla, segunda, "Luis", "41", "Norte"));
                // After each successful add, the form empties all four fields.
                Assert.Equal(new[] { "", "", "", "" }, Textos(form, tabla));
                Assert.Contains(primera, Grid(form));
                Assert.Contains(segunda, Grid(form));
            }
            Assert.Equal(1, Filas(tabla, primera));
            Assert.Equal(1, Filas(tabla, segunda));
        }

        [Theory, InlineData("cliente"), InlineData("lugar")]
        public void Agregar_CampoVacio_ErrorSinGuardar(string tabla)
        {
            string clave = ClaveNueva();
            using (Form form = Nueva(tabla))
            {
                form.Show();
                // The last field is left empty. The form must refuse the add, keep what was typed
                // and store nothing.
                Assert.Equal(new[] { "ERROR|Falta un campo por llenar" }, Agregar(form, tabla, clave, "Ana", "30", ""));
                Assert.Equal(new[] { clave, "Ana", "30", "" }, Textos(form, tabla));
            }
            Assert.Equal(0, Filas(tabla, clave));
        }

        [Theory, InlineData("cliente"), InlineData("lugar")]
        public void Agregar_ClaveExistente_NoReemplazaLaFila(string tabla)
        {
            string clave = ClaveNueva();
            Sql("INSERT INTO " + tabla + " VALUES (@clave, 'Ana', 30, 'Centro')", clave);
            using (Form form = Nueva(tabla))
            {
                form.Show();
                // The key was seeded beforehand, so the form must report the duplicate, keep the
                // new values in its fields and leave the stored row (nombre or ciudad "Ana")
                // untouched.
                Assert.Equal(new[] { "|Usuario Existente" }, Agregar(form, tabla, clave, "Luis", "41", "Norte"));
                Assert.Equal(new[] { clave, "Luis", "41", "Norte" }, Textos(form, tabla));
            }
            Assert.Equal(1, Filas(tabla, clave));
            Assert.Equal("Ana", Sql("SELECT " + (tabla == "cliente" ? "nombre FROM cliente WHERE id" : "ciudad FROM lugar WHERE codigo") + " = @clave", clave));
        }

        [Fact]
        public void Agregar_EdadNoNumerica_MuestraLaExcepcionSinGuardar()
        {
            string clave = ClaveNueva();
            using (Form form = Nueva("cliente"))
            {
                form.Show();
                List<string> cajas = Agregar(form, "cliente", clave, "Ana", "abc", "Centro");
                Assert.Single(cajas);
                // The box has no caption, and its text starts with the exception's full type name,
                // so the conversion failure reaches the user as an exception text.
                Assert.StartsWith("|System.FormatException", cajas[0]);
                Assert.Equal(new[] { clave, "Ana", "abc", "Centro" }, Textos(form, "cliente"));
            }
            Assert.Equal(0, Filas("cliente", clave));
        }

        [Theory, InlineData("cliente"), InlineData("lugar")]
        public void Cancelar_LimpiaLosCampos_YSalir_CierraElForm(string tabla)
        {
            using (Form form = Nueva(tabla))
            {
                form.Show();
                string[] campos = Campos(tabla);
                foreach (string campo in campos)
                {
                    form.Controls[campo].Text = "x";
                }
                ((Button)form.Controls["btnCancelar"]).PerformClick();
                Assert.Equal(new[] { "", "", "", "" }, Textos(form, tabla));
                ((Button)form.Controls["btnSalir"]).PerformClick();
                // Closing a form shown without a modal loop also disposes it, which is what
                // IsDisposed checks.
                Assert.True(form.IsDisposed);
            }
        }
    }
}
