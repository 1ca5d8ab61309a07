/*
 * Reads, checks and inserts rows of the cliente table, using the four properties as one row's
 * values. Each method makes its own ClsConexion, fills its connection string from configuration,
 * opens it, runs one command and closes the connection in a finally block, so no connection
 * outlives a call. Callers set Id before VerificaCliente, and all four properties before
 * InsertCliente.
 */
using System;
using System.Data;
using MySqlConnector;

namespace NorvaRex
{
    /// <summary>
    /// A client of the cliente table. Each method opens and closes its own connection.
    /// </summary>
    public class ClsCliente
    {
        public string Id { get; set; }
        public string Nombre { get; set; }
        public int Edad { get; set; }
        public string Domicilio { get; set; }

        /// <summary>
        /// Returns every cliente row in a new DataTable; when the connection can't open, the table
        /// comes back with no rows and no columns instead of throwing.
        /// </summary>
        public DataTable GetCliente()
        {
            DataTable tabla = new DataTable();
            ClsConexion conex = new ClsConexion("");
            // Must run before Abreconexion, or the connection would be opened with the empty
            // string given to the constructor.
            conex.GeneraCadena();
            try
            {
                if (conex.Abreconexion())
                {
                    new MySqlDataAdapter("SELECT id, nombre, edad, domicilio FROM cliente", conex.Conexion).Fill(tabla);
                }
            }
            finally
            {
                conex.CierraConexion();
            }
            return tabla;
        }

        /// <summary>True when a client with this Id is stored.</summary>
        public bool VerificaCliente()
        {
            ClsConexion conex = new ClsConexion("");
            conex.GeneraCadena();
            try
            {
                if (!conex.Abreconexion())
                {
                    // A connection that won't open gives the same false as an Id that isn't
                    // stored.
                    return false;
                }
                MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM cliente WHERE id = @id", conex.Conexion);
                cmd.Parameters.AddWithValue("@id", Id);
                // COUNT(*) comes back through ExecuteScalar, so any count above zero, such as 1,
                // means the Id is already taken.
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            finally
            {
                conex.CierraConexion();
            }
        }

        /// <summary>True when the client was stored as a new row.</summary>
        public bool InsertCliente()
        {
            ClsConexion conex = new ClsConexion("");
            conex.GeneraCadena();
            try
            {
                if (!conex.Abreconexion())
                {
                    return false;
                }
                MySqlCommand cmd = new MySqlCommand("INSERT INTO cliente (id, nombre, edad, domicilio) VALUES (@id, @nombre, @edad, @domicilio)", conex.Conexion);
                cmd.Parameters.AddWithValue("@id", Id);
                cmd.Parameters.AddWithValue("@nombre", Nombre);
                cmd.Parameters.AddWithValue("@edad", Edad);
                cmd.Parameters.AddWithValue("@domicilio", Domicilio);
                // Exactly one affected row counts as success; a server error here propagates out
                // of the method after the finally has closed the connection.
                return cmd.ExecuteNonQuery() == 1;
            }
            finally
            {
                conex.CierraConexion();
            }
        }
    }
}
