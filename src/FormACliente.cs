/*
 * A Windows Forms window for entering clients. It builds its controls in code, fills a read-only
 * grid from ClsCliente.GetCliente on load, and adds a client when Agregar is pressed. Adding needs
 * all four boxes filled, a ClsConexion that opens, and a false result from VerificaCliente for the
 * entered ID; InsertCliente runs only then, and the grid is reloaded after it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvaRex
{
    public class FormACliente : Form
    {
        /// <summary>
        /// Shared by the load and add handlers; each one assigns a new instance and calls
        /// GeneraCadena before Abreconexion.
        /// </summary>
        ClsConexion conex;
        public FormACliente()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblDomicilio = new Label();
            lblEdad = new Label();
            lblNombre = new Label();
            lblID = new Label();
            txtDomicilio = new TextBox();
            txtEdad = new TextBox();
            txtNombre = new TextBox();
            txtID = new TextBox();
            btnAgregar = new Button();
            btnCancelar = new Button();
            btnSalir = new Button();
            Dgv = new DataGridView();
            ((ISupportInitialize)Dgv).BeginInit();
            SuspendLayout();
            // 
            // lblDomicilio
            // 
            lblDomicilio.AutoSize = true;
            lblDomicilio.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDomicilio.ForeColor = Color.White;
            lblDomicilio.Location = new Point(31, 156);
            lblDomicilio.Name = "lblDomicilio";
            lblDomicilio.Size = new Size(67, 18);
            lblDomicilio.TabIndex = 46;
            lblDomicilio.Text = "Domicilio";
            // 
            // lblEdad
            // 
            lblEdad.AutoSize = true;
            lblEdad.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblEdad.ForeColor = Color.White;
            lblEdad.Location = new Point(44, 110);
            lblEdad.Name = "lblEdad";
            lblEdad.Size = new Size(38, 18);
            lblEdad.TabIndex = 45;
            lblEdad.Text = "Edad";
            // 
            // lblNombre
            // 
            lblNombre.AutoSize = true;
            lblNombre.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblNombre.ForeColor = Color.White;
            lblNombre.Location = new Point(40, 68);
            lblNombre.Name = "lblNombre";
            lblNombre.Size = new Size(58, 18);
            lblNombre.TabIndex = 44;
            lblNombre.Text = "Nombre";
            // 
            // lblID
            // 
            lblID.AutoSize = true;
            lblID.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblID.ForeColor = Color.White;
            lblID.Location = new Point(59, 33);
            lblID.Name = "lblID";
            lblID.Size = new Size(23, 18);
            lblID.TabIndex = 43;
            lblID.Text = "ID";
            // 
            // txtDomicilio
            // 
            txtDomicilio.Location = new Point(117, 154);
            txtDomicilio.Name = "txtDomicilio";
            txtDomicilio.Size = new Size(100, 20);
            txtDomicilio.TabIndex = 41;
            // 
            // txtEdad
            // 
            txtEdad.Location = new Point(117, 108);
            txtEdad.Name = "txtEdad";
            txtEdad.Size = new Size(100, 20);
            txtEdad.TabIndex = 40;
            // 
            // txtNombre
            // 
            txtNombre.Location = new Point(117, 66);
            txtNombre.Name = "txtNombre";
            txtNombre.Size = new Size(100, 20);
            txtNombre.TabIndex = 39;
            // 
            // txtID
            // 
            txtID.Location = new Point(117, 31);
            txtID.Name = "txtID";
            txtID.Size = new Size(100, 20);
            txtID.TabIndex = 38;
            // 
            // btnAgregar
            // 
            btnAgregar.BackColor = Color.RoyalBlue;
            btnAgregar.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold);
            btnAgregar.ForeColor = Color.White;
            btnAgregar.Location = new Point(34, 204);
            btnAgregar.Name = "btnAgregar";
            btnAgregar.Size = new Size(74, 35);
            btnAgregar.TabIndex = 37;
            btnAgregar.Text = "Agregar";
            btnAgregar.UseVisualStyleBackColor = false;
            btnAgregar.Click += new EventHandler(btnAgregar_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.BackColor = Color.RoyalBlue;
            btnCancelar.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold);
            btnCancelar.ForeColor = Color.White;
            btnCancelar.Location = new Point(143, 204);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(74, 36);
            btnCancelar.TabIndex = 36;
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = false;
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            // 
            // btnSalir
            // 
            btnSalir.BackColor = Color.RoyalBlue;
            btnSalir.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold);
            btnSalir.ForeColor = Color.White;
            btnSalir.Location = new Point(34, 253);
            btnSalir.Name = "btnSalir";
            btnSalir.Size = new Size(183, 38);
            btnSalir.TabIndex = 35;
            btnSalir.Text = "Salir";
            btnSalir.UseVisualStyleBackColor = false;
            btnSalir.Click += new EventHandler(btnSalir_Click);
            // 
            // Dgv
            // 
            Dgv.AllowUserToAddRows = false;
            Dgv.AllowUserToDeleteRows = false;
            Dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Dgv.Location = new Point(270, 31);
            Dgv.Name = "Dgv";
            Dgv.ReadOnly = true;
            Dgv.Size = new Size(299, 260);
            Dgv.TabIndex = 34;
            // 
            // FormACliente
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Maroon;
            ClientSize = new Size(588, 309);
            Controls.Add(lblDomicilio);
            Controls.Add(lblEdad);
            Controls.Add(lblNombre);
            Controls.Add(lblID);
            Controls.Add(txtDomicilio);
            Controls.Add(txtEdad);
            Controls.Add(txtNombre);
            Controls.Add(txtID);
            Controls.Add(btnAgregar);
            Controls.Add(btnCancelar);
            Controls.Add(btnSalir);
            Controls.Add(Dgv);
            Name = "FormACliente";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormACliente";
            Load += new EventHandler(FormACliente_Load);
            ((ISupportInitialize)Dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Fills the grid at startup; if Abreconexion returns false, an error box is shown and the
        /// grid stays empty.
        /// </summary>
        private void FormACliente_Load(object sender, EventArgs e)
        {
            this.conex = new ClsConexion("");
            conex.GeneraCadena();
            if (conex.Abreconexion())
            {
                ClsCliente cli = new ClsCliente();
                Dgv.DataSource = cli.GetCliente();
                conex.CierraConexion();
            }
            else
            {
                MessageBox.Show("Conexión no lograda", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            conex.CierraConexion();
        }
        #region Metodos
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // Only an exact empty string fails this check, so a box holding only spaces is
            // accepted.
            if (txtID.Text != "" && txtNombre.Text != "" && txtEdad.Text != "" && txtDomicilio.Text != "")
            {
                try
                {                    
                    this.conex = new ClsConexion("");
                    conex.GeneraCadena();
                    if (conex.Abreconexion())
                    {
                        ClsCliente cli = new ClsCliente();
                        cli.Id = txtID.Text;
                        // Only Id is set before VerificaCliente, which runs while the connection
                        // opened above is still open; a true result shows "Usuario Existente" and
                        // inserts nothing.
                        if (cli.VerificaCliente() == false)
                        {
                            cli.Nombre = txtNombre.Text;
                            // A non-numeric age such as "abc" makes int.Parse throw
                            // FormatException; the catch below shows its full text, nothing is
                            // inserted, and the boxes keep their values.
                            cli.Edad = int.Parse(txtEdad.Text);
                            cli.Domicilio = txtDomicilio.Text;
                            // The connection opened above is closed before InsertCliente runs.
                            conex.CierraConexion();
                            if (cli.InsertCliente())
                            {
                                // The boxes are cleared only after a successful insert, so a
                                // failed insert leaves the entry for correction.
                                Dgv.ClearSelection();
                                Dgv.DataSource = cli.GetCliente();
                                txtID.Clear();
                                txtDomicilio.Clear();
                                txtEdad.Clear();
                                txtNombre.Clear();
                                MessageBox.Show("Agregado Exitosamente");
                            }
                            else
                            {
                                MessageBox.Show("Error muy grave no se inserto", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Usuario Existente");
                        }
                        
                    }
                    else
                    {
                        MessageBox.Show("Conexión no lograda", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception m)
                {
                    MessageBox.Show(m.ToString());
                }
            }
            else
            {
                MessageBox.Show("Falta un campo por llenar", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            conex.CierraConexion();

        }
        /// <summary>
        /// Clears the four input boxes; the grid and the database are left unchanged.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            txtDomicilio.Clear();
            txtEdad.Clear();
            txtID.Clear();
            txtNombre.Clear();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();

        }
        #endregion
        private Label lblDomicilio;
        private Label lblEdad;
        private Label lblNombre;
        private Label lblID;
        private TextBox txtDomicilio;
        private TextBox txtEdad;
        private TextBox txtNombre;
        private TextBox txtID;
        private Button btnAgregar;
        private Button btnCancelar;
        private Button btnSalir;
        private DataGridView Dgv;
        IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



    }
}
