/*
 * Asks which printer model is connected, writes the choice into the owning MainForm's printerModel
 * field, then closes. Both buttons carry DialogResult.Cancel, so a caller using ShowDialog gets
 * Cancel either way and has to read printerModel to learn the choice. With the control box hidden,
 * one of the two buttons is the only way to close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TallePageVE.Formularios
{
    public class frmPrinterSelect : System.Windows.Forms.Form
    {
        public MainForm mainWindow;

        private System.Windows.Forms.Button btnTD1125;
        private System.Windows.Forms.Button btnTD1140;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// parent must not be null, because the click handlers write to it without a check.
        /// </summary>
        public frmPrinterSelect(MainForm parent)
        {
            InitializeComponent();
            mainWindow = parent;
        }

        private void btnTD1125_Click(object sender, EventArgs e)
        {
            mainWindow.printerModel = MainForm.PrinterModel.TD1125;
            this.Close();
        }

        /// <summary>
        /// Pressing Esc also runs this handler, because InitializeComponent makes this button the
        /// form's CancelButton, so Esc selects TD1140.
        /// </summary>
        private void btnTD1140_Click(object sender, EventArgs e)
        {
            mainWindow.printerModel = MainForm.PrinterModel.TD1140;
            this.Close();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrinterSelect));
            this.btnTD1125 = new System.Windows.Forms.Button();
            this.btnTD1140 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnTD1125
            // 
            this.btnTD1125.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnTD1125.Location = new System.Drawing.Point(108, 30);
            this.btnTD1125.Name = "btnTD1125";
            this.btnTD1125.Size = new System.Drawing.Size(117, 34);
            this.btnTD1125.TabIndex = 0;
            this.btnTD1125.Text = "TD1125";
            this.btnTD1125.UseVisualStyleBackColor = true;
            this.btnTD1125.Click += new System.EventHandler(this.btnTD1125_Click);
            // 
            // btnTD1140
            // 
            this.btnTD1140.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnTD1140.Location = new System.Drawing.Point(251, 30);
            this.btnTD1140.Name = "btnTD1140";
            this.btnTD1140.Size = new System.Drawing.Size(117, 34);
            this.btnTD1140.TabIndex = 1;
            this.btnTD1140.Text = "TD1140";
            this.btnTD1140.UseVisualStyleBackColor = true;
            this.btnTD1140.Click += new System.EventHandler(this.btnTD1140_Click);
            // 
            // frmPrinterSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnTD1140;
            this.ClientSize = new System.Drawing.Size(476, 94);
            this.ControlBox = false;
            this.Controls.Add(this.btnTD1140);
            this.Controls.Add(this.btnTD1125);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrinterSelect";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccione el tipo de impresora conectada";
            this.ResumeLayout(false);

        }
    }
}
