/*
 * A Windows Forms window for entering places, built the same way as the client form but keyed on a
 * code. It fills a read-only grid from ClsLugar.GetLugar on load. Agregar needs all four boxes
 * filled, an open ClsConexion and a false result from VerificaLugar for the code. Only then does
 * it run InsertLugar, reload the grid and clear the boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvaRex
{
    public class FormALugar : Form
    {
        /// <summary>
        /// Shared by the load and add handlers; each one assigns a new instance and calls
        /// GeneraCadena before Abreconexion.
        /// </summary>
        ClsConexion conex;
        public FormALugar()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblCalle = new Label();
            lblColonia = new Label();
            lblCiudad = new Label();
            lblCodigo = new Label();
            txtCalle = new TextBox();
            txtColonia = new TextBox();
            txtCiudad = new TextBox();
            txtCodigo = new TextBox();
            btnAgregar = new Button();
            btnCancelar = new Button();
            btnSalir = new Button();
            Dgv = new DataGridView();
            ((ISupportInitialize)Dgv).BeginInit();
            SuspendLayout();
            // 
            // lblCalle
            // 
            lblCalle.AutoSize = true;
            lblCalle.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCalle.ForeColor = Color.White;
            lblCalle.Location = new Point(42, 144);
            lblCalle.Name = "lblCalle";
            lblCalle.Size = new Size(38, 18);
            lblCalle.TabIndex = 58;
            lblCalle.Text = "Calle";
            // 
            // lblColonia
            // 
            lblColonia.AutoSize = true;
            lblColonia.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblColonia.ForeColor = Color.White;
            lblColonia.Location = new Point(38, 103);
            lblColonia.Name = "lblColonia";
            lblColonia.Size = new Size(55, 18);
            lblColonia.TabIndex = 57;
            lblColonia.Text = "Colonia";
            // 
            // lblCiudad
            // 
            lblCiudad.AutoSize = true;
            lblCiudad.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCiudad.ForeColor = Color.White;
            lblCiudad.Location = new Point(42, 64);
            lblCiudad.Name = "lblCiudad";
            lblCiudad.Size = new Size(51, 18);
            lblCiudad.TabIndex = 56;
            lblCiudad.Text = "Ciudad";
            // 
            // lblCodigo
            // 
            lblCodigo.AutoSize = true;
            lblCodigo.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCodigo.ForeColor = Color.White;
            lblCodigo.Location = new Point(40, 26);
            lblCodigo.Name = "lblCodigo";
            lblCodigo.Size = new Size(52, 18);
            lblCodigo.TabIndex = 55;
            lblCodigo.Text = "Codigo";
            // 
            // txtCalle
            // 
            txtCalle.Location = new Point(111, 142);
            txtCalle.Name = "txtCalle";
            txtCalle.Size = new Size(100, 20);
            txtCalle.TabIndex = 54;
            // 
            // txtColonia
            // 
            txtColonia.Location = new Point(111, 101);
            txtColonia.Name = "txtColonia";
            txtColonia.Size = new Size(100, 20);
            txtColonia.TabIndex = 53;
            // 
            // txtCiudad
            // 
            txtCiudad.Location = new Point(111, 62);
            txtCiudad.Name = "txtCiudad";
            txtCiudad.Size = new Size(100, 20);
            txtCiudad.TabIndex = 52;
            // 
            // txtCodigo
            // 
            txtCodigo.Location = new Point(111, 24);
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Size = new Size(100, 20);
            txtCodigo.TabIndex = 51;
            // 
            // btnAgregar
            // 
            btnAgregar.BackColor = Color.RoyalBlue;
            btnAgregar.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold);
            btnAgregar.ForeColor = Color.White;
            btnAgregar.Location = new Point(28, 197);
            btnAgregar.Name = "btnAgregar";
            btnAgregar.Size = new Size(74, 35);
            btnAgregar.TabIndex = 50;
            btnAgregar.Text = "Agregar";
            btnAgregar.UseVisualStyleBackColor = false;
            btnAgregar.Click += new EventHandler(btnAgregar_Click_1);
            // 
            // btnCancelar
            // 
            btnCancelar.BackColor = Color.RoyalBlue;
            btnCancelar.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold);
            btnCancelar.ForeColor = Color.White;
            btnCancelar.Location = new Point(137, 197);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(74, 36);
            btnCancelar.TabIndex = 49;
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = false;
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            // 
            // btnSalir
            // 
            btnSalir.BackColor = Color.RoyalBlue;
            btnSalir.Font = new Font("Segoe Marker", 11.25F, FontStyle.Bold);
            btnSalir.ForeColor = Color.White;
            btnSalir.Location = new Point(28, 246);
            btnSalir.Name = "btnSalir";
            btnSalir.Size = new Size(183, 38);
            btnSalir.TabIndex = 48;
            btnSalir.Text = "Salir";
            btnSalir.UseVisualStyleBackColor = false;
            btnSalir.Click += new EventHandler(btnSalir_Click);
            // 
            // Dgv
            // 
            Dgv.AllowUserToAddRows = false;
            Dgv.AllowUserToDeleteRows = false;
            Dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Dgv.Location = new Point(264, 24);
            Dgv.Name = "Dgv";
            Dgv.ReadOnly = true;
            Dgv.Size = new Size(299, 260);
            Dgv.TabIndex = 47;
            // 
            // FormALugar
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Maroon;
            ClientSize = new Size(588, 309);
            Controls.Add(lblCalle);
            Controls.Add(lblColonia);
            Controls.Add(lblCiudad);
            Controls.Add(lblCodigo);
            Controls.Add(txtCalle);
            Controls.Add(txtColonia);
            Controls.Add(txtCiudad);
            Controls.Add(txtCodigo);
            Controls.Add(btnAgregar);
            Controls.Add(btnCancelar);
            Controls.Add(btnSalir);
            Controls.Add(Dgv);
            Name = "FormALugar";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormALugar";
            Load += new EventHandler(FormALugar_Load);
            ((ISupportInitialize)Dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Fills the grid at startup; if Abreconexion returns false, an error box is shown and the
        /// grid stays empty.
        /// </summary>
        private void FormALugar_Load(object sender, EventArgs e)
        {
            this.conex = new ClsConexion("");
            conex.GeneraCadena();
            if (conex.Abreconexion())
            {
                ClsLugar lug = new ClsLugar();
                Dgv.DataSource = lug.GetLugar();
                conex.CierraConexion();
            }
            else
            {
                MessageBox.Show("Conexión no lograda", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            conex.CierraConexion();
        }
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            

        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            txtCalle.Clear();
            txtCiudad.Clear();
            txtCodigo.Clear();
            txtColonia.Clear();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This is the handler wired to the Agregar button's Click event in InitializeComponent.
        /// </summary>
        private void btnAgregar_Click_1(object sender, EventArgs e)
        {
            // Only an exact empty string fails this check, so a box holding only spaces is
            // accepted.
            if (txtCodigo.Text != "" && txtCiudad.Text != "" && txtColonia.Text != "" && txtCalle.Text != "")
            {
                try
                {
                    this.conex = new ClsConexion("");
                    conex.GeneraCadena();
                    if (conex.Abreconexion())
                    {
                        ClsLugar lug = new ClsLugar();
                        lug.Codigo = txtCodigo.Text;
                        // Only Codigo is set before VerificaLugar runs while the connection is
                        // open; a true result shows "Usuario Existente" and inserts nothing.
                        if (lug.VerificaLugar() == false)
                        {
                            lug.Ciudad = txtCiudad.Text;
                            lug.Colonia = txtColonia.Text;
                            lug.Calle = txtCalle.Text;
                            // The connection opened above is closed before InsertLugar runs, and
                            // all four values are set by then.
                            conex.CierraConexion();
                            if (lug.InsertLugar())
                            {
                                // The boxes are cleared only after a successful insert, so a
                                // failed insert leaves the entry for correction.
                                Dgv.ClearSelection();
                                Dgv.DataSource = lug.GetLugar();
                                txtCalle.Clear();
                                txtCiudad.Clear();
                                txtCodigo.Clear();
                                txtColonia.Clear();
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
                    // Any exception from the connection or ClsLugar calls is shown with its full
                    // text, and the boxes keep their values.
                    MessageBox.Show(m.ToString());
                }
            }
            else
            {
                MessageBox.Show("Falta un campo por llenar", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            conex.CierraConexion();

        }
        private Label lblCalle;
        private Label lblColonia;
        private Label lblCiudad;
        private Label lblCodigo;
        private TextBox txtCalle;
        private TextBox txtColonia;
        private TextBox txtCiudad;
        private TextBox txtCodigo;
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
