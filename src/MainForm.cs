/*
 * Main window. On load it asks for the printer model through a modal frmPrinterSelect and shows
 * that model in the title. It then opens the connection, logo and text-line dialogs modally. The
 * one Tfhka made in the constructor goes to ConnectionForm and LogoForm. The sheet chosen in
 * cbHoja goes to LogoForm as its item text. btnTexto's Tag array carries the text-line flag word
 * to frmOpciones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TfhkaNet.IF.VE;
using TallePageVE.Formularios;

namespace TallePageVE
{
    /// <summary>
    /// Main window. It asks for the printer model on load and opens the connection, logo and text
    /// dialogs, all on the program's one Tfhka object.
    /// </summary>
    public class MainForm : Form
    {
        public enum PrinterModel { TD1125, TD1140 }

        public PrinterModel printerModel;
        /// <summary>
        /// Handed to ConnectionForm and LogoForm; ConnectionForm hands it back on closing.
        /// </summary>
        public Tfhka Tf;

        private IContainer components = null;
        public Label lblStatus;
        private Button btnConexion;
        private Label label1;
        private ComboBox cbHoja;
        private Button btnLogo;
        private Button btnTexto;

        public MainForm()
        {
            InitializeComponent();
            Tema_color();
            this.Tf = new Tfhka();
            // Selects CARTA so SelectedItem has a value when btnLogo_Click calls ToString on it;
            // DropDownList keeps the user from clearing it.
            this.cbHoja.SelectedIndex = 0;
            // frmOpciones reads and writes the flag word of this line in Tag[0].
            this.btnTexto.Tag = new int[10];
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // frmPrinterSelect writes the chosen model into printerModel before it closes.
            using (frmPrinterSelect seleccion = new frmPrinterSelect(this))
            {
                seleccion.ShowDialog(this);
            }
            // Runs only after ShowDialog returns, so it shows what frmPrinterSelect stored; if
            // nothing was stored, printerModel keeps the enum default TD1125.
            this.Text = "TallePageVE - Impresora " + printerModel.ToString();
        }

        private void btnConexion_Click(object sender, EventArgs e)
        {
            using (ConnectionForm conexion = new ConnectionForm(Tf, this))
            {
                conexion.ShowDialog(this);
            }
            // When the dialog leaves the port closed, the label goes back to its startup text and
            // default colour, replacing any connected state shown before.
            if (!Tf.StatusPort)
            {
                this.lblStatus.Text = "Impresora no conectada";
                this.lblStatus.ForeColor = SystemColors.ControlText;
            }
        }

        private void btnLogo_Click(object sender, EventArgs e)
        {
            using (LogoForm logo = new LogoForm(Tf, cbHoja.SelectedItem.ToString()))
            {
                logo.ShowDialog(this);
            }
        }

        private void btnTexto_Click(object sender, EventArgs e)
        {
            using (frmOpciones opciones = new frmOpciones())
            {
                opciones.Btn = btnTexto;
                opciones.ShowDialog(this);
            }
        }

        public void Tema_color()
        {
            BackColor = Color.FromArgb(237, 237, 237);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnConexion = new Button();
            this.label1 = new Label();
            this.cbHoja = new ComboBox();
            this.btnLogo = new Button();
            this.btnTexto = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();
            // 
            // btnConexion
            // 
            this.btnConexion.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnConexion.Location = new Point(12, 12);
            this.btnConexion.Name = "btnConexion";
            this.btnConexion.Size = new Size(120, 30);
            this.btnConexion.TabIndex = 0;
            this.btnConexion.Text = "Conexión";
            this.btnConexion.UseVisualStyleBackColor = true;
            this.btnConexion.Click += new EventHandler(this.btnConexion_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 58);
            this.label1.Name = "label1";
            this.label1.Size = new Size(36, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Hoja :";
            // 
            // cbHoja
            // 
            this.cbHoja.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbHoja.FormattingEnabled = true;
            this.cbHoja.Items.AddRange(new object[] {
            "CARTA",
            "MEDIA_CARTA"});
            this.cbHoja.Location = new Point(54, 55);
            this.cbHoja.Name = "cbHoja";
            this.cbHoja.Size = new Size(110, 21);
            this.cbHoja.TabIndex = 2;
            // 
            // btnLogo
            // 
            this.btnLogo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLogo.Location = new Point(176, 50);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Size = new Size(120, 30);
            this.btnLogo.TabIndex = 3;
            this.btnLogo.Text = "Logo Gráfico";
            this.btnLogo.UseVisualStyleBackColor = true;
            this.btnLogo.Click += new EventHandler(this.btnLogo_Click);
            // 
            // btnTexto
            // 
            this.btnTexto.Location = new Point(12, 92);
            this.btnTexto.Name = "btnTexto";
            this.btnTexto.Size = new Size(284, 30);
            this.btnTexto.TabIndex = 4;
            this.btnTexto.Text = "Línea de texto";
            this.btnTexto.UseVisualStyleBackColor = true;
            this.btnTexto.Click += new EventHandler(this.btnTexto_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new Point(12, 136);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(142, 13);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Impresora no conectada";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(308, 162);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnTexto);
            this.Controls.Add(this.btnLogo);
            this.Controls.Add(this.cbHoja);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnConexion);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TallePageVE";
            this.Load += new EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
