using System;
using System.Windows.Forms;

namespace NorvaRex
{
    static class Program
    {
        /// <summary>
        /// Opens the client form, or the place form when the first argument is "lugar".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(args.Length > 0 && args[0] == "lugar" ? (Form)new FormALugar() : new FormACliente());
        }
    }
}
