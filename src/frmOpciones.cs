/*
 * Edits one button's text options, which are packed as bit flags into element 0 of the int array
 * held in that button's Tag. The caller sets Btn before the form loads. Load decodes the flags
 * into the bold checkbox and the font and alignment radio buttons, and each control change reruns
 * Cambios to preview the result on Btn itself. Aceptar re-encodes the controls into that same
 * array. Every close, including Cancelar, reloads the controls and the preview from the array and
 * puts it back in Tag, so edits that were not accepted are dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TallePageVE
{
    #region Class frmOpciones

    public class frmOpciones : System.Windows.Forms.Form
    {
        // Referencia al botón
        public Button Btn;
        /// <summary>
        /// Working value for the packed flags: decoded from opciones[0] in Cargar_Efecto and
        /// rebuilt from the controls in btnCerrar_Click.
        /// </summary>
        private int efecto;

        #region Constantes

        #region Negrita

        /// <summary>
        /// Flag layout: bit 0 is bold, mask 224 (bits 5 to 7) selects the font and mask 22 (bits 1,
        /// 2 and 4) selects the alignment. Example: bold, Prestige and centred pack to 1 | 64 | 20
        /// = 85; decoding gives 85 &amp; 224 = 64 and 85 &amp; 22 = 20.
        /// </summary>
        private Int32 FONT_NEGRITA = 1;
        private Int32 FONT_DIVIDIDO = 18;
        private Int32 FONT_CENTRADO = 20;
        private Int32 FONT_DERECHA = 22;

        /// <summary>
        /// These codes are compared with efecto &amp; FONT_TIPO_CHECK; a masked value of 0, 128,
        /// 160 or 192 matches none of them and reads as Draft.
        /// </summary>
        private Int32 FONT_SERIF = 32;
        private Int32 FONT_PRESTIGE = 64;
        private Int32 FONT_POCRA = 96;
        private Int32 FONT_MODERN = 224;

        private Int32 FONT_NEGRITA_CHECK = 0x01;
        private Int32 FONT_TIPO_CHECK = 224;
        private Int32 FONT_JUSTIFICA = 22;

        #endregion

        #region Variables

        /// <summary>
        /// frmOpciones_Load replaces both with the array from Btn.Tag, so afterwards both point at
        /// the caller's array and any write through either one reaches Tag.
        /// </summary>
        private int[] opciones = new int[10];
        private int[] opciones2 = new int[10];

        #endregion

        #endregion

        #region Controles

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdFontPrestige;
        private System.Windows.Forms.RadioButton rdFontSerif;
        private System.Windows.Forms.RadioButton rdFontModern;
        private System.Windows.Forms.RadioButton rdFontPOCRA;
        private System.Windows.Forms.RadioButton rdFontDraft;
        private System.Windows.Forms.CheckBox ckBold;
        private System.Windows.Forms.GroupBox gpJustifica;
        private System.Windows.Forms.RadioButton rdDerecha;
        private System.Windows.Forms.RadioButton rdCentrado;
        private System.Windows.Forms.RadioButton rdIzquierda;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Button button_Esc;
        private System.ComponentModel.IContainer components;

        #endregion

        #region frmOpciones

        public frmOpciones()
        {
            InitializeComponent();
            Tema_color();

        }

        #endregion

        #region Cambios

        /// <summary>
        /// Previews the control state on Btn. Bold is shown by text colour rather than font style.
        /// The chosen font is applied at size 4, or Arial at size 5 for Draft, and alignment falls
        /// back to centred when no alignment radio is checked.
        /// </summary>
        private void Cambios()
        {
            //FACEBOLD
            if (ckBold.Checked == true)
            {
                Btn.ForeColor = Color.DarkBlue;
            }
            else
            {
                Btn.ForeColor = Color.FromArgb(0, 153, 204);
            }

            #region Tipo de fuentes
            string _fontType = "";
            if (rdFontSerif.Checked == true)
            {
                _fontType = "Microsoft Sans Serif";
                Btn.Font = new Font(_fontType, 4, FontStyle.Regular);
            }
            else if (rdFontPrestige.Checked == true)
            {
                _fontType = "Times New Roman";
                Btn.Font = new Font(_fontType, 4, FontStyle.Regular);
            }
            else if (rdFontPOCRA.Checked == true)
            {
                _fontType = "OCR A Extended";
                Btn.Font = new Font(_fontType, 4, FontStyle.Regular);
            }
            else if (rdFontModern.Checked == true)
            {
                _fontType = "Century";
                Btn.Font = new Font(_fontType, 4, FontStyle.Regular);
            }
            else
            {
                _fontType = "Arial";
                Btn.Font = new Font(_fontType, 5, FontStyle.Regular);
            }
            #endregion

            #region Alineación de texto
            if (rdIzquierda.Checked == true)
            {
                Btn.TextAlign = ContentAlignment.MiddleLeft;
            }
            else if (rdCentrado.Checked == true)
            {
                Btn.TextAlign = ContentAlignment.MiddleCenter;
            }
            else if (rdDerecha.Checked == true)
            {
                Btn.TextAlign = ContentAlignment.MiddleRight;
            }
            else
            {
                Btn.TextAlign = ContentAlignment.MiddleCenter;
            }
            #endregion
        }

        #endregion

        #region Cargar_Efecto

        /// <summary>
        /// Each Checked assignment here raises CheckedChanged and so runs Cambios, which
        /// dereferences Btn, so Btn must already be set. Checking Serif first guarantees the font
        /// group has a selection before the matching branch runs.
        /// </summary>
        private void Cargar_Efecto()
        {
            // Obtiene la opción actual de texto de la menú actual
            efecto = this.opciones[0];

            #region Control de negrita

            if ((efecto & FONT_NEGRITA_CHECK) == FONT_NEGRITA)
            {
                ckBold.Checked = true;
            }
            else
            {
                ckBold.Checked = false;
            }
            #endregion

            #region Control de tipo de fuente

            rdFontSerif.Checked = true;
            if ((efecto & FONT_TIPO_CHECK) == FONT_SERIF)
            {
                rdFontSerif.Checked = true;
            }
            else if ((efecto & FONT_TIPO_CHECK) == FONT_PRESTIGE)
            {
                rdFontPrestige.Checked = true;
            }
            else if ((efecto & FONT_TIPO_CHECK) == FONT_POCRA)
            {
                rdFontPOCRA.Checked = true;
            }
            else if ((efecto & FONT_TIPO_CHECK) == FONT_MODERN)
            {
                rdFontModern.Checked = true;
            }
            else
            {
                rdFontDraft.Checked = true;
            }

            #endregion

            #region Control de alineación

            gpJustifica.Enabled = true;
            // A masked value of 18 or 0 reads as Izquierda, 20 as centred and 22 as right.
            if ((efecto & FONT_JUSTIFICA) == FONT_DIVIDIDO)
            {
                gpJustifica.Enabled = true;
                rdIzquierda.Checked = true;
            }
            else if ((efecto & FONT_JUSTIFICA) == FONT_CENTRADO)
            {
                rdCentrado.Checked = true;
            }
            else if ((efecto & FONT_JUSTIFICA) == FONT_DERECHA)
            {
                rdDerecha.Checked = true;
            }
            else
            {
                rdIzquierda.Checked = true;
            }

            #endregion


        }

        #endregion

        #region frmOpciones_Load

        /// <summary>
        /// A null Tag makes opciones[0] throw, and a Tag of another type throws
        /// InvalidCastException. Decoding has to run before Cambios so the preview shows the stored
        /// flags.
        /// </summary>
        private void frmOpciones_Load(System.Object sender, System.EventArgs e)
        {
            opciones = (int[])Btn.Tag;
            opciones2 = opciones;
            Cargar_Efecto();
            Cambios();
        }

        #endregion frmOpciones_Load

        #region frmOpciones_FormClosing

        /// <summary>
        /// Runs on every close path: Aceptar, Cancelar, Esc and the title-bar close button. Because
        /// opciones2 is the same array, this reloads either the value Aceptar just wrote or the
        /// untouched value, and resets Btn's preview to match.
        /// </summary>
        private void frmOpciones_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            opciones = opciones2;
            Cargar_Efecto();
            Cambios();
            Btn.Tag = opciones;
        }

        #endregion

        #region Eventos cambios

        private void rdFontDraft_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        private void rdFontSerif_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        private void rdFontPrestige_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        private void rdFontPOCRA_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        private void rdFontModern_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        private void ckBold_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        private void rdIzquierda_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        private void rdCentrado_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        private void rdDerecha_CheckedChanged(object sender, EventArgs e)
        {
            Cambios();
        }

        #endregion

        #region btnCerrar_Click

        /// <summary>
        /// Starts from zero so no old bit survives. Each radio group allows one checked button, so
        /// at most one font code and one alignment code are ORed in. Draft and Izquierda add no
        /// bits, which is why they decode as the fallback cases.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            // Limpia la variable
            efecto = 0;

            // Negrita
            if (ckBold.Checked)
            {
                efecto |= FONT_NEGRITA;
            }
            // Tipo de fuente
            if (rdFontSerif.Checked)
            {
                efecto |= FONT_SERIF;
            }
            if (rdFontPrestige.Checked)
            {
                efecto |= FONT_PRESTIGE;
            }
            if (rdFontPOCRA.Checked)
            {
                efecto |= FONT_POCRA;
            }
            if (rdFontModern.Checked)
            {
                efecto |= FONT_MODERN;
            }
            // En caso de encontrarse activo
            if (gpJustifica.Enabled == true)
            {
                // Alinear el centro
                if (rdCentrado.Checked)
                {
                    efecto |= FONT_CENTRADO;
                }
                // Alinear a la derecha
                if (rdDerecha.Checked)
                {
                    efecto |= FONT_DERECHA;
                }
                if (rdIzquierda.Checked)
                {
                    efecto |= 0x00;
                }
            }
            else // En caso de no estar activo
            {
                // A disabled alignment group stores 18; Cargar_Efecto reads that back as Izquierda
                // and re-enables the group.
                efecto |= FONT_DIVIDIDO;
            }

            // Indica al programa que de haberse cerrado 
            // guarde la variable
            this.opciones[0] = efecto;
            opciones2 = opciones;

            // Cierra la ventana
            this.Close();
        }
        #endregion

        #region button_Esc_Click

        /// <summary>
        /// The reset to Serif and Izquierda lasts only until FormClosing reloads the controls from
        /// the stored flags, so the stored options are left unchanged. Esc triggers this handler
        /// too, since this button is the form's CancelButton.
        /// </summary>
        private void button_Esc_Click(object sender, EventArgs e)
        {
            efecto = 0;
            this.rdFontSerif.Checked = true;
            this.rdIzquierda.Checked = true;
            // Cierra la ventana
            this.Close();
        }
        #endregion


        /// <summary>
        /// Called once from the constructor; it sets the form background to light grey (237, 237,
        /// 237).
        /// </summary>
        public void Tema_color()
        {

            Color cp_Classic_Gris = Color.FromArgb(237, 237, 237);
            Color cp_DarkTurquoise = Color.FromArgb(42, 223, 255);
            Color cp_White = Color.White;
            Color cp_DodgerBlue = Color.FromArgb(0, 153, 204);

            this.BackColor = cp_Classic_Gris;
        }

        #region Libreria generadas por el codigo.
        /// <summary>
        /// Limpieza de los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpciones));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdFontPrestige = new System.Windows.Forms.RadioButton();
            this.rdFontSerif = new System.Windows.Forms.RadioButton();
            this.rdFontModern = new System.Windows.Forms.RadioButton();
            this.rdFontPOCRA = new System.Windows.Forms.RadioButton();
            this.rdFontDraft = new System.Windows.Forms.RadioButton();
            this.ckBold = new System.Windows.Forms.CheckBox();
            this.gpJustifica = new System.Windows.Forms.GroupBox();
            this.rdDerecha = new System.Windows.Forms.RadioButton();
            this.rdCentrado = new System.Windows.Forms.RadioButton();
            this.rdIzquierda = new System.Windows.Forms.RadioButton();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.button_Esc = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gpJustifica.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.rdFontPrestige);
            this.groupBox1.Controls.Add(this.rdFontSerif);
            this.groupBox1.Controls.Add(this.rdFontModern);
            this.groupBox1.Controls.Add(this.rdFontPOCRA);
            this.groupBox1.Controls.Add(this.rdFontDraft);
            this.groupBox1.Controls.Add(this.ckBold);
            this.groupBox1.Location = new System.Drawing.Point(5, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(372, 49);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // rdFontPrestige
            // 
            this.rdFontPrestige.AutoSize = true;
            this.rdFontPrestige.Location = new System.Drawing.Point(116, 19);
            this.rdFontPrestige.Name = "rdFontPrestige";
            this.rdFontPrestige.Size = new System.Drawing.Size(63, 17);
            this.rdFontPrestige.TabIndex = 17;
            this.rdFontPrestige.TabStop = true;
            this.rdFontPrestige.Text = "Prestige";
            this.rdFontPrestige.UseVisualStyleBackColor = true;
            this.rdFontPrestige.CheckedChanged += new System.EventHandler(this.rdFontPrestige_CheckedChanged);
            // 
            // rdFontSerif
            // 
            this.rdFontSerif.AutoSize = true;
            this.rdFontSerif.Location = new System.Drawing.Point(10, 19);
            this.rdFontSerif.Name = "rdFontSerif";
            this.rdFontSerif.Size = new System.Drawing.Size(46, 17);
            this.rdFontSerif.TabIndex = 16;
            this.rdFontSerif.TabStop = true;
            this.rdFontSerif.Text = "Serif";
            this.rdFontSerif.UseVisualStyleBackColor = true;
            this.rdFontSerif.CheckedChanged += new System.EventHandler(this.rdFontSerif_CheckedChanged);
            // 
            // rdFontModern
            // 
            this.rdFontModern.AutoSize = true;
            this.rdFontModern.Location = new System.Drawing.Point(253, 19);
            this.rdFontModern.Name = "rdFontModern";
            this.rdFontModern.Size = new System.Drawing.Size(61, 17);
            this.rdFontModern.TabIndex = 15;
            this.rdFontModern.TabStop = true;
            this.rdFontModern.Text = "Modern";
            this.rdFontModern.UseVisualStyleBackColor = true;
            this.rdFontModern.CheckedChanged += new System.EventHandler(this.rdFontModern_CheckedChanged);
            // 
            // rdFontPOCRA
            // 
            this.rdFontPOCRA.AutoSize = true;
            this.rdFontPOCRA.Location = new System.Drawing.Point(185, 19);
            this.rdFontPOCRA.Name = "rdFontPOCRA";
            this.rdFontPOCRA.Size = new System.Drawing.Size(62, 17);
            this.rdFontPOCRA.TabIndex = 14;
            this.rdFontPOCRA.TabStop = true;
            this.rdFontPOCRA.Text = "POCRA";
            this.rdFontPOCRA.UseVisualStyleBackColor = true;
            this.rdFontPOCRA.CheckedChanged += new System.EventHandler(this.rdFontPOCRA_CheckedChanged);
            // 
            // rdFontDraft
            // 
            this.rdFontDraft.AutoSize = true;
            this.rdFontDraft.Location = new System.Drawing.Point(62, 19);
            this.rdFontDraft.Name = "rdFontDraft";
            this.rdFontDraft.Size = new System.Drawing.Size(48, 17);
            this.rdFontDraft.TabIndex = 13;
            this.rdFontDraft.TabStop = true;
            this.rdFontDraft.Text = "Draft";
            this.rdFontDraft.UseVisualStyleBackColor = true;
            this.rdFontDraft.CheckedChanged += new System.EventHandler(this.rdFontDraft_CheckedChanged);
            // 
            // ckBold
            // 
            this.ckBold.AutoSize = true;
            this.ckBold.Location = new System.Drawing.Point(319, 20);
            this.ckBold.Name = "ckBold";
            this.ckBold.Size = new System.Drawing.Size(47, 17);
            this.ckBold.TabIndex = 12;
            this.ckBold.Text = "Bold";
            this.ckBold.UseVisualStyleBackColor = true;
            this.ckBold.CheckedChanged += new System.EventHandler(this.ckBold_CheckedChanged);
            // 
            // gpJustifica
            // 
            this.gpJustifica.BackColor = System.Drawing.Color.Transparent;
            this.gpJustifica.Controls.Add(this.rdDerecha);
            this.gpJustifica.Controls.Add(this.rdCentrado);
            this.gpJustifica.Controls.Add(this.rdIzquierda);
            this.gpJustifica.Location = new System.Drawing.Point(5, 55);
            this.gpJustifica.Name = "gpJustifica";
            this.gpJustifica.Size = new System.Drawing.Size(247, 49);
            this.gpJustifica.TabIndex = 13;
            this.gpJustifica.TabStop = false;
            // 
            // rdDerecha
            // 
            this.rdDerecha.AutoSize = true;
            this.rdDerecha.Location = new System.Drawing.Point(158, 19);
            this.rdDerecha.Name = "rdDerecha";
            this.rdDerecha.Size = new System.Drawing.Size(66, 17);
            this.rdDerecha.TabIndex = 17;
            this.rdDerecha.TabStop = true;
            this.rdDerecha.Text = "Derecha";
            this.rdDerecha.UseVisualStyleBackColor = true;
            this.rdDerecha.CheckedChanged += new System.EventHandler(this.rdDerecha_CheckedChanged);
            // 
            // rdCentrado
            // 
            this.rdCentrado.AutoSize = true;
            this.rdCentrado.Location = new System.Drawing.Point(84, 19);
            this.rdCentrado.Name = "rdCentrado";
            this.rdCentrado.Size = new System.Drawing.Size(68, 17);
            this.rdCentrado.TabIndex = 16;
            this.rdCentrado.TabStop = true;
            this.rdCentrado.Text = "Centrado";
            this.rdCentrado.UseVisualStyleBackColor = true;
            this.rdCentrado.CheckedChanged += new System.EventHandler(this.rdCentrado_CheckedChanged);
            // 
            // rdIzquierda
            // 
            this.rdIzquierda.AutoSize = true;
            this.rdIzquierda.Location = new System.Drawing.Point(10, 19);
            this.rdIzquierda.Name = "rdIzquierda";
            this.rdIzquierda.Size = new System.Drawing.Size(68, 17);
            this.rdIzquierda.TabIndex = 13;
            this.rdIzquierda.TabStop = true;
            this.rdIzquierda.Text = "Izquierda";
            this.rdIzquierda.UseVisualStyleBackColor = true;
            this.rdIzquierda.CheckedChanged += new System.EventHandler(this.rdIzquierda_CheckedChanged);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.Location = new System.Drawing.Point(268, 68);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(88, 28);
            this.btnCerrar.TabIndex = 14;
            this.btnCerrar.Text = "Aceptar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // button_Esc
            // 
            this.button_Esc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Esc.Location = new System.Drawing.Point(268, 76);
            this.button_Esc.Name = "button_Esc";
            this.button_Esc.Size = new System.Drawing.Size(67, 20);
            this.button_Esc.TabIndex = 15;
            this.button_Esc.Text = "Cancelar";
            this.button_Esc.UseVisualStyleBackColor = true;
            this.button_Esc.Click += new System.EventHandler(this.button_Esc_Click);
            // 
            // frmOpciones
            // 
            this.AcceptButton = this.btnCerrar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Esc;
            this.ClientSize = new System.Drawing.Size(374, 102);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.gpJustifica);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_Esc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.MaximumSize = new System.Drawing.Size(390, 136);
            this.MinimumSize = new System.Drawing.Size(390, 136);
            this.Name = "frmOpciones";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Opciones de texto";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOpciones_FormClosing);
            this.Load += new System.EventHandler(this.frmOpciones_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpJustifica.ResumeLayout(false);
            this.gpJustifica.PerformLayout();
            this.ResumeLayout(false);

        } 
        #endregion
    }
    #endregion
}
