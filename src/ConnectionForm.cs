/*
 * Windows Forms dialog that lets the user pick a serial port and open or close the printer
 * connection held in a Tfhka object. The object comes from the main window and is handed back to
 * it when the dialog closes. Load fills the port list and shows the current state. The Connect and
 * Disconnect clicks only set flags and start a timer, and the timer's second tick does the real
 * open or close. After an open, the printer data is read and the connection is kept only for
 * Matria or MatriaExportacion models with country Ve; otherwise the port is closed and the timer
 * rerun in close mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TfhkaNet.IF.VE;
using TfhkaNet.IF;
using System.IO.Ports;

namespace TallePageVE
{
    public class ConnectionForm : Form
    {
        /// <summary>
        /// Wraps the public field tf, so Tf and tf always name the same object; the timer handler
        /// uses both.
        /// </summary>
        public Tfhka Tf
        {
            get { return tf; }
            set { tf = value; }
        }

        public string Puerto;

        public Tfhka tf;
        /// <summary>
        /// Chooses what the next timer run does: true opens the port in Puerto, false closes it.
        /// </summary>
        private bool bOpen	= true;
        /// <summary>
        /// Counts timer ticks and is reset to 0 before each start, so the action runs on the second
        /// tick, about two seconds later at the 1000 ms interval.
        /// </summary>
        public int contador;
        /// <summary>
        /// Port preselected in the list on load and updated on each Connect click.
        /// </summary>
        public string s_Puerto = "COM1";
        public MainForm mainWindow;
        public SVPrinterData printerInfo;

        private IContainer components;
        private Button btnConectar;
        private Label label1;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private Timer timer1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private ComboBox cbPuertos;
        private Button btnCerrar;
        private Button button1;
        private TextBox textBox1;

        public ConnectionForm(Tfhka Tfi, MainForm myfather)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so its color replaces the WhiteSmoke background set
            // there.
            Tema_color();
            this.Tf = Tfi;
            this.mainWindow = myfather;//esta es la referencía de la ventana madre en donde están los datos de la conexión
        }

        //--------FUNCION DE CARGA DE CONEXIÓN---------
        private void conexion_Load(object sender, EventArgs e)
        {
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            //Carga los puertos y selecciona el último puerto COM del que se tiene referencía
            string[] ports = SerialPort.GetPortNames();

            // Ordena los puertos de menor a mayor
            if (ports.Length > 0)
            {
                this.btnConectar.Enabled = true;
                // String sort, so "COM10" comes before "COM2".
                Array.Sort(ports);
                this.cbPuertos.Items.AddRange(ports);

                // With no matching entry nothing is selected, and a later Connect click then ends
                // in its catch block without starting the timer.
                for (int i = 0; i < this.cbPuertos.Items.Count; i++)
                {
                    if (this.cbPuertos.Items[i].ToString() == s_Puerto)
                    {
                        this.cbPuertos.SelectedIndex = i;
                    }
                }
            }
            else
            {
                this.cbPuertos.Items.Add("????");
                this.cbPuertos.SelectedIndex = 0;
                this.btnConectar.Enabled = false;
            }

            // Shows the real state, since the dialog can be opened while the port is already open.
            if (Tf.StatusPort)
            {
                textBox1.Visible = true;
                textBox1.Text = "Conectado";
                pictureBox2.Visible = false;
                pictureBox3.Visible = true;

                btnConectar.Enabled = false;
                btnCerrar.Enabled = true;
            }
            else
            {
                pictureBox1.Visible = true;
                pictureBox2.Visible = true;
                pictureBox3.Visible = false;
                textBox1.Visible = true;
                textBox1.Text = "Desconectado";

                btnConectar.Enabled = true;
                btnCerrar.Enabled = false;
            }

        }

        private void btnConectar_Click(object sender, EventArgs e)
        {
            try
            {
                bOpen= true;
                contador = 0;

                pictureBox2.Visible = false;
                pictureBox3.Visible = false;
                Puerto = cbPuertos.SelectedItem.ToString();
                this.timer1.Start();
                s_Puerto = Puerto;
                // Any open port is closed before the timer's open runs, so the open always starts
                // from a closed port.
                Tf.CloseFpCtrl();
                pictureBox1.Visible = true;
                textBox1.Visible = false;
                pictureBox1.Refresh();
            }
            catch
            {
                pictureBox1.Visible = true;
                pictureBox1.Refresh();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.contador++;

            // Example: contador 0, first tick makes it 1, second tick makes it 2 and the action
            // runs once with the timer stopped.
            if (this.contador == 2)
            {
                this.timer1.Stop();
                this.contador = 0;
                pictureBox1.Visible = true;
                try
                {
                    if (bOpen)
                    {
                        if (Tf.OpenFpCtrl(Puerto) == true)
                        {
                            // Reads through the field tf, the same object as Tf.
                            printerInfo = tf.GetSVPrinterData();
                            if ((printerInfo.Model == SVPrinterData.PModel.Matria ||
                                printerInfo.Model == SVPrinterData.PModel.MatriaExportacion) &&
                                (printerInfo.Country == SVPrinterData.PCountry.Ve))
                            {
                                pictureBox3.Visible = true;
                                textBox1.Visible = true;
                                textBox1.Text = "Conectado";
                                pictureBox3.Refresh();
                                mainWindow.lblStatus.Text = "Impresora conectada correctamente";
                                mainWindow.lblStatus.ForeColor = Color.Blue;
                            }
                            else
                            {
                                pictureBox2.Visible = true;
                                textBox1.Visible = true;
                                textBox1.Text = "Desconectado";
                                pictureBox2.Refresh();
                                MessageBox.Show("La impresora " + printerInfo.Model.ToString() + " " + printerInfo.Country.ToString() + " no es compatible con la aplicación",
                                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // On a rejected model the port is closed at once, and the timer
                                // restarts in close mode, so two ticks later the close branch runs
                                // and shows the disconnected icon again.
                                contador = 0;
                                this.bOpen = false;
                                Tf.CloseFpCtrl();
                                this.timer1.Start();
                            }
                        }
                        else
                        {
                            pictureBox2.Visible = true;
                            textBox1.Visible = true;
                            textBox1.Text = "Desconectado";
                            pictureBox2.Refresh();
                            // Same close-mode rerun as for a rejected model, here after OpenFpCtrl
                            // returned false.
                            this.contador = 0;
                            this.bOpen = false;
                            Tf.CloseFpCtrl();
                            this.timer1.Start();
                        }
                    }
                    else
                    {
                        // Close mode, reached from Disconnect or from a failed or rejected open.
                        pictureBox3.Visible = false;
                        textBox1.Visible = true;
                        textBox1.Text = "Desconectado";
                        pictureBox3.Refresh();
                        Tf.CloseFpCtrl();

                        pictureBox2.Visible = true;
                        pictureBox2.Refresh();
                    }
                }
                catch
                {
                    // Any exception from the printer calls ends here, closes the port, shows the
                    // disconnected state and leaves the timer stopped.
                    pictureBox2.Visible = true;
                    textBox1.Visible = true;
                    textBox1.Text = "Desconectado";
                    pictureBox2.Refresh();
                    timer1.Stop();
                    Tf.CloseFpCtrl();
                }
                finally
                {
                    // Button states follow the port's actual StatusPort, whichever branch ran or
                    // failed.
                    if (Tf.StatusPort == true)
                    {
                        btnCerrar.Enabled = true;
                        btnConectar.Enabled = false;
                    }
                    else
                    {
                        btnConectar.Enabled = true;
                        btnCerrar.Enabled = false;
                    }
                }

            }
        }
        
        /// <summary>
        /// Closing is deferred to the timer: bOpen false makes its second tick take the close
        /// branch.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.contador = 0;
            this.bOpen = false;
            this.timer1.Start();
        }

        private void frmConexión_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hands the possibly reopened Tfhka back to the main window on every close, including
            // Esc.
            mainWindow.Tf = Tf;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // button1 is also the form's CancelButton, so the Esc key reaches this close too.
            this.Close();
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

        /// <summary>
        /// Designer layout: pictureBox2 and pictureBox3 share one spot, as disconnected and
        /// connected icons, and pictureBox1 is the larger image shown while a connection attempt
        /// waits on the timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionForm));
            this.btnConectar = new Button();
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.cbPuertos = new ComboBox();
            this.timer1 = new Timer(this.components);
            this.btnCerrar = new Button();
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnConectar
            // 
            this.btnConectar.Enabled = false;
            this.btnConectar.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnConectar.ForeColor = Color.Black;
            this.btnConectar.Location = new Point(21, 69);
            this.btnConectar.Name = "btnConectar";
            this.btnConectar.Size = new Size(86, 26);
            this.btnConectar.TabIndex = 0;
            this.btnConectar.Text = "Conectar";
            this.btnConectar.UseVisualStyleBackColor = true;
            this.btnConectar.Click += new EventHandler(this.btnConectar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(68, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Puerto :";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.cbPuertos);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(209, 51);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // cbPuertos
            // 
            this.cbPuertos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPuertos.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cbPuertos.FormattingEnabled = true;
            this.cbPuertos.Location = new Point(80, 15);
            this.cbPuertos.Name = "cbPuertos";
            this.cbPuertos.Size = new Size(123, 26);
            this.cbPuertos.TabIndex = 4;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Enabled = false;
            this.btnCerrar.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.ForeColor = Color.Black;
            this.btnCerrar.Location = new Point(12, 101);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(113, 30);
            this.btnCerrar.TabIndex = 7;
            this.btnCerrar.Text = "Desconectar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new EventHandler(this.btnCerrar_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.Location = new Point(28, 105);
            this.button1.Name = "button1";
            this.button1.Size = new Size(33, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "Esc";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new Point(135, 112);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(82, 16);
            this.textBox1.TabIndex = 9;
            this.textBox1.Text = "Desconectado";
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = Color.White;
            this.pictureBox3.BackgroundImage = ((Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox3.Location = new Point(162, 78);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(28, 28);
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.White;
            this.pictureBox2.BackgroundImage = ((Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox2.Location = new Point(162, 78);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(28, 28);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new Point(133, 68);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(88, 62);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // ConnectionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.WhiteSmoke;
            this.CancelButton = this.button1;
            this.ClientSize = new Size(238, 147);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnConectar);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConexión";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conexión";
            this.FormClosing += new FormClosingEventHandler(this.frmConexión_FormClosing);
            this.Load += new EventHandler(this.conexion_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
