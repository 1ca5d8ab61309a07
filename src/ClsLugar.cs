/*
 * Reads, checks and inserts rows of the lugar table, taking the row's values from the four
 * properties. Every method creates its own ClsConexion, loads the connection string from
 * configuration, opens the connection, runs a single parameterized command and closes the
 * connection in a finally block. Set Codigo before VerificaLugar and all four properties before
 * InsertLugar.
 */
using System;
using System.Data;
using MySqlConnector;

namespace NorvaRex
{
    /// <summary>
    /// A place of the lugar table. Each method opens and closes its own connection.
    /// </summary>
    public class ClsLugar
    {
        public string Codigo { get; set; }
        public string Ciudad { get; set; }
        public string Colonia { get; set; }
        public string Calle { get; set; }

        /// <summary>
        /// Fills a new DataTable with every lugar row; when the connection fails to open, the empty
        /// table is returned without columns and nothing is thrown.
        /// </summary>
        public DataTable GetLugar()
        {
            DataTable tabla = new DataTable();
            ClsConexion conex = new ClsConexion("");
            // Replaces the empty string passed to the constructor with the configured one;
            // skipping this would make Abreconexion fail.
            conex.GeneraCadena();
            try
            {
                if (conex.Abreconexion())
                {
                    new MySqlDataAdapter("SELECT codigo, ciudad, colonia, calle FROM lugar", conex.Conexion).Fill(tabla);
                }
            }
            finally
            {
                conex.CierraConexion();
            }
            return tabla;
        }

        /// <summary>True when a place with this Codigo is stored.</summary>
        public bool VerificaLugar()
        {
            ClsConexion conex = new ClsConexion("");
            conex.GeneraCadena();
            try
            {
                if (!conex.Abreconexion())
                {
                    // A failed connection reads as "not stored", the same answer as an unknown
                    // Codigo.
                    return false;
                }
                MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM lugar WHERE codigo = @codigo", conex.Conexion);
                cmd.Parameters.AddWithValue("@codigo", Codigo);
                // Any count greater than zero, for example 1, means a place with this Codigo is
                // already stored.
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            finally
            {
                conex.CierraConexion();
            }
        }

        /// <summary>True when the place was stored as a new row.</summary>
        public bool InsertLugar()
        {
            ClsConexion conex = new ClsConexion("");
            conex.GeneraCadena();
            try
            {
                if (!conex.Abreconexion())
                {
                    return false;
                }
                MySqlCommand cmd = new MySqlCommand("INSERT INTO lugar (codigo, ciudad, colonia, calle) VALUES (@codigo, @ciudad, @colonia, @calle)", conex.Conexion);
                cmd.Parameters.AddWithValue("@codigo", Codigo);
                cmd.Parameters.AddWithValue("@ciudad", Ciudad);
                cmd.Parameters.AddWithValue("@colonia", Colonia);
                cmd.Parameters.AddWithValue("@calle", Calle);
                // True only when one row was affected; errors from the server leave the method as
                // exceptions once the finally has closed the connection.
                return cmd.ExecuteNonQuery() == 1;
            }
            finally
            {
                conex.CierraConexion();
            }
        }
    }
}
