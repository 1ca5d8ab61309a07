using System.Configuration;
using MySqlConnector;

namespace NorvaRex
{
    /// <summary>
    /// Connection to the program's MariaDB database, whose connection string comes from the
    /// "NorvaRex" entry of App.config.
    /// </summary>
    public class ClsConexion
    {
        string cadena;

        public ClsConexion(string cadena)
        {
            this.cadena = cadena;
        }

        /// <summary>The open connection, for the data classes' commands.</summary>
        public MySqlConnection Conexion { get; private set; }

        public void GeneraCadena()
        {
            cadena = ConfigurationManager.ConnectionStrings["NorvaRex"].ConnectionString;
        }

        /// <summary>
        /// False when the server can't be reached or refuses the login.
        /// </summary>
        public bool Abreconexion()
        {
            try
            {
                Conexion = new MySqlConnection(cadena);
                Conexion.Open();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public void CierraConexion()
        {
            Conexion?.Close();
        }
    }
}
