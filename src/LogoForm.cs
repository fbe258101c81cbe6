/*
 * Lets the user pick a picture, turns it into a 1-bit black-and-white image no larger than
 * PIC_WIDTH_LASER by PIC_HEIGHT_LASER (64 x 64 as initialised), previews it and sends it as text
 * commands through the Tfhka object given to the constructor; it also sends a watermark on/off
 * setting and position. Loading runs Cargar_Imagen, which records the file and its folder and
 * calls ImagenBlancoNegroTally; that method scales, crops to multiples of 16, thresholds into a
 * 1-bit bitmap shown in Pic1 and writes it as temp.bmp. The preview controls rerun that conversion
 * from the stored path, and the transfer button hands Pic1's image to EnviarImgTALLY, which cuts
 * it into 8-row strips and encodes each column as one byte.
 */
namespace TallePageVE
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using TfhkaNet.IF.VE;

    public class LogoForm : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Static, so the chosen path is shared by all LogoForm instances; ImagenBlancoNegroTally
        /// reloads from it on every preview change, and it is set to empty when the aspect ratio is
        /// refused.
        /// </summary>
        public static string Imagen_Archivo;
        public static string Imagen_Archivo_aux;
        public int Imagen_N;
        /// <summary>
        /// These hold 8-pixel block counts after ImagenBlancoNegroTally (64 x 64 gives 8, 8 and
        /// Imagen_Tamano 64), but pixel width and height once EnviarImgTALLY has run.
        /// </summary>
        public int Imagen_X_Cuadros;
        public int Imagen_Y_Cuadros;
        public int Imagen_Tamano;
        public string iError;
        private OpenFileDialog openFileDialog1;
        private GroupBox groupBox1;
        internal Label label2;
        internal Label label1;
        internal TrackBar trackBar2;
        internal TrackBar trackBar1;
        private Button button1;
        /// <summary>
        /// Folder of the chosen file with a trailing backslash; Cargar_Imagen appends to it and
        /// ImagenBlancoNegroTally empties it after saving temp.bmp, so a second load does not
        /// repeat the prefix.
        /// </summary>
        public string Directorio1;
        public string[] Directorio;
        internal Label label10;
        internal Label label9;
        internal CheckBox checkBox6;
        internal CheckBox checkBox5;
        internal CheckBox checkBox4;
        internal ProgressBar bar;
        private Button button28;
        internal Label lblMensaje;
        private GroupBox groupBox16;
        internal TrackBar trackBar3;
        internal TrackBar trackBar4;
        private GroupBox groupBox2;
        private TextBox textBox1;
        private RadioButton radioButton2;
        private Button button_Esc;
        private Label label12;
        internal PictureBox Pic1;
        public bool ii = false;
        public string Ruta_Logo;
        private RadioButton radioButton1;
        private Label label3;
        /// <summary>
        /// Copied into MAX_WIDTH and MAX_HEIGHT by Cargar_Imagen, so changing them changes the size
        /// limit of the next load.
        /// </summary>
        public int PIC_WIDTH_LASER = 64;
        public int PIC_HEIGHT_LASER = 64;
        private int MAX_WIDTH;
        private int MAX_HEIGHT;
        /// <summary>
        /// Static and flipped once per column by EnviarImgTALLY; among the methods here only
        /// LeerFilaImg reads it, to choose between masks 0x55 and 0xAA.
        /// </summary>
        private static bool bit;
        private Tfhka tf;
        /// <summary>
        /// Two-digit position strings built by the trackBar1 and trackBar2 handlers and appended to
        /// the PJ47 and PJ48 commands.
        /// </summary>
        private string xx;
        private string yy;

        /// <summary>
        /// Leaves tf unset; only the two-argument constructor stores the object that the SendCmd
        /// calls go through.
        /// </summary>
        public LogoForm()
        {
            this.InitializeComponent();
        }

        public LogoForm(Tfhka Tfi, string tipo_hoja)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so its colours replace the designer's; ajuste then
            // sets trackBar2's minimum from the sheet type.
            this.Tema_color();
            this.tf = Tfi;
            this.ajuste(tipo_hoja);
        }

        private void Cargar_Imagen()
        {
            this.openFileDialog1.Filter = "Image files|*.bmp;*.gif;*.jpg;*.png";
            this.openFileDialog1.FileName = "Archivo de Imagen";
            try
            {
                // A cancelled dialog changes nothing, and the previous picture and settings stay.
                if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.label12.Visible = false;
                    this.groupBox16.Visible = true;
                    this.button28.Visible = true;
                    this.button28.Enabled = true;
                    // Every new picture starts at threshold 0.5 and scale 100, replacing the
                    // designer's starting value of 150 for trackBar4.
                    this.trackBar3.Value = 50;
                    this.trackBar4.Value = 100;
                    Imagen_Archivo = "";
                    this.Imagen_X_Cuadros = 0;
                    this.Imagen_Y_Cuadros = 0;
                    this.Imagen_Tamano = 0;
                    Imagen_Archivo = this.openFileDialog1.FileName;
                    Imagen_Archivo_aux = this.openFileDialog1.FileName;
                    int index = 0;
                    // Splitting on backslashes and rejoining all but the last part yields the
                    // folder: a\b\logo.bmp gives a\b\.
                    this.Directorio = this.openFileDialog1.FileName.Split(new char[] { '\\' });
                    do
                    {
                        this.Directorio1 = this.Directorio1 + this.Directorio[index] + @"\";
                        index++;
                    }
                    while (index < (this.Directorio.Length - 1));
                    this.MAX_WIDTH = this.PIC_WIDTH_LASER;
                    this.MAX_HEIGHT = this.PIC_HEIGHT_LASER;
                    this.ImagenBlancoNegroTally();
                }
            }
            catch (Exception exception)
            {
                // Only an exception whose message equals GDI+'s generic error text closes the
                // dialog; any other shows its full text and leaves the form open.
                if (exception.Message == "A generic error occurred in GDI+.")
                {
                    MessageBox.Show("Error: El nombre de la imagen no es valido. Cambié el nombre.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    base.Close();
                }
                else
                {
                    MessageBox.Show("Error3" + exception.ToString(), "Error1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Reloads from Imagen_Archivo on every call instead of reusing Pic1, so each preview
        /// change starts from the original pixels rather than from the last 1-bit result.
        /// </summary>
        public void ImagenBlancoNegroTally()
        {
            int recorte = 0;
            this.Imagen_X_Cuadros = 0;
            this.Imagen_Y_Cuadros = 0;
            this.Imagen_Tamano = 0;
            Bitmap bmp = (Bitmap) Image.FromFile(Imagen_Archivo);
            double escala = 1.0;
            int ancho = bmp.Width;
            int alto = bmp.Height;
            int cuadrosX = ancho / 8;
            int cuadrosY = alto / 8;
            long bloques = ((long) cuadrosX) * cuadrosY;
            this.button28.Enabled = true;
            this.lblMensaje.ForeColor = Color.Black;
            this.lblMensaje.Text = "**************************************";
            this.lblMensaje.Refresh();
            float width = bmp.Width;
            float height = bmp.Height;
            // A picture clearly taller than wide is refused: 60 x 100 gives 0.6 and is refused,
            // 100 x 100 gives 1.0. Processing still goes on, so a preview and temp.bmp are
            // produced, but the transfer button stays disabled and, with the path emptied, later
            // re-conversions from the preview controls throw and are swallowed.
            if ((width / height) < 0.9)
            {
                this.button28.Enabled = false;
                Imagen_Archivo = "";
                this.lblMensaje.ForeColor = Color.Red;
                this.lblMensaje.Text = "El tamaño de la imagen no es valido";
                this.lblMensaje.Refresh();
            }
            // CenterImage stays only when no scaling or cropping below switches to StretchImage;
            // the mode decides how DrawToBitmap lays out the picture further down.
            this.Pic1.SizeMode = PictureBoxSizeMode.CenterImage;
            // Shrinks until the picture fits MAX_WIDTH x MAX_HEIGHT and has at most 500000 8x8
            // blocks. The factor compounds on every pass and is applied to the already rounded
            // size. The size therefore stays put until the product falls half a pixel below it:
            // 128 x 0.99995 = 127.9936 still rounds to 128.
            while (((ancho > this.MAX_WIDTH) || (alto > this.MAX_HEIGHT)) || (bloques > 500000L))
            {
                this.Pic1.SizeMode = PictureBoxSizeMode.StretchImage;
                escala *= 0.99995;
                ancho = Convert.ToInt32(escala * ancho);
                alto = Convert.ToInt32(escala * alto);
                cuadrosX = ancho / 8;
                cuadrosY = alto / 8;
                bloques = ((long) cuadrosX) * cuadrosY;
            }
            if (this.trackBar4.Value != 100)
            {
                this.Pic1.SizeMode = PictureBoxSizeMode.StretchImage;
                escala = Convert.ToDouble(this.trackBar4.Value / 100);
                ancho = Convert.ToInt16(escala * ancho);
                alto = Convert.ToInt16(escala * alto);
            }
            // When the width is not a multiple of 64, recorte becomes the width rounded down to
            // one, e.g. 100 gives 64. The width itself is rounded down to a multiple of 16, like
            // the height below, e.g. 50 becomes 48.
            if ((ancho % 64) != 0)
            {
                this.Pic1.SizeMode = PictureBoxSizeMode.StretchImage;
                recorte = ancho % 64;
                recorte = ancho - recorte;
            }
            ancho -= ancho % 16;
            this.Pic1.Width = ancho;
            alto -= alto % 16;
            this.Pic1.Height = alto;
            cuadrosX = this.Pic1.Width / 8;
            cuadrosY = this.Pic1.Height / 8;
            bloques = ((long) cuadrosX) * cuadrosY;
            // Showing the loaded picture and rendering the control with DrawToBitmap bakes the
            // control's size and SizeMode into real pixels, giving a 32-bit copy of exactly Pic1's
            // width and height.
            this.Pic1.Image = bmp;
            Bitmap image = new Bitmap(this.Pic1.Width, this.Pic1.Height, PixelFormat.Format32bppPArgb);
            this.Pic1.DrawToBitmap(image, new Rectangle(0, 0, this.Pic1.Width, this.Pic1.Height));
            this.Pic1.Image = image;
            // Releases the picture file; only the copies drawn from it are used from here on.
            bmp.Dispose();
            if (this.checkBox4.Checked)
            {
                // With Centrar checked the box is widened to MAX_WIDTH and the picture redrawn
                // centred, so a narrower image sits in the middle of a full-width strip.
                this.Pic1.Width = this.MAX_WIDTH;
                this.Pic1.SizeMode = PictureBoxSizeMode.CenterImage;
                Bitmap centered = new Bitmap(this.Pic1.Width, this.Pic1.Height, PixelFormat.Format32bppPArgb);
                this.Pic1.DrawToBitmap(centered, new Rectangle(0, 0, this.Pic1.Width, this.Pic1.Height));
                this.Pic1.Image = centered;
                image.Dispose();
                image = centered;
            }
            bmp = new Bitmap(this.Pic1.Image);
            // The pixel loop reads four bytes per pixel as blue, green, red, so the copy is
            // redrawn into the 32-bit premultiplied format whenever it has another layout.
            if (bmp.PixelFormat != PixelFormat.Format32bppPArgb)
            {
                Bitmap argbCopy = new Bitmap(this.Pic1.Width, this.Pic1.Height, PixelFormat.Format32bppPArgb);
                Graphics graphics = Graphics.FromImage(argbCopy);
                graphics.DrawImage(bmp, new Rectangle(0, 0, this.Pic1.Width, alto), 0, 0, this.Pic1.Width, this.Pic1.Height, GraphicsUnit.Pixel);
                bmp.Dispose();
                graphics.Dispose();
                bmp = argbCopy;
            }
            this.Pic1.Image = bmp;
            image.Dispose();
            BitmapData bitmapdata = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, bmp.PixelFormat);
            // A new 1-bit bitmap starts with every bit 0, and only set calls reach SetIndexedPixel
            // here, so a pixel that passes no test stays 0.
            Bitmap monochrome = new Bitmap(this.Pic1.Image.Width, this.Pic1.Image.Height, PixelFormat.Format1bppIndexed);
            BitmapData bmd = monochrome.LockBits(new Rectangle(0, 0, monochrome.Width, monochrome.Height), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);
            // trackBar3 is held between 2 and 98, so the base threshold runs from 0.02 to 0.98;
            // the default 50 gives 0.5.
            double baseThreshold = Convert.ToDouble(this.trackBar3.Value) / 100.0;
            double threshold = baseThreshold;
            double lowThreshold = baseThreshold;
            // With the filter on, pixels just above the base threshold turn on about 90% of the
            // time, and pixels just below it about 10% of the time. This dithers the edge instead
            // of cutting it hard.
            if (this.checkBox5.Checked)
            {
                threshold = baseThreshold + 0.02;
                lowThreshold = baseThreshold - 0.02;
            }
            int y = 0;
            while (y <= (bmp.Height - 1))
            {
                int x = 0;
                while (x <= (bmp.Width - 1))
                {
                    int offset = (y * bitmapdata.Stride) + (x * 4);
                    // GetBrightness is HSL lightness, (max + min) / 2 of the channels, and alpha
                    // is ignored: pure red (255, 0, 0) gives 0.5, which at the default threshold
                    // is not above 0.5 and stays 0.
                    double brightness = Color.FromArgb(Marshal.ReadByte(bitmapdata.Scan0, offset + 2), Marshal.ReadByte(bitmapdata.Scan0, offset + 1), Marshal.ReadByte(bitmapdata.Scan0, offset)).GetBrightness();
                    if (this.checkBox6.Checked)
                    {
                        // Invert mirrors the scale, so dark pixels become the ones that pass:
                        // black turns into 1.0.
                        brightness = 1.0 - brightness;
                    }
                    Random rnd = new Random();
                    // Without the filter all three limits are equal, so only this first test can
                    // pass. With it at base 0.5: 0.55 always sets the bit, 0.51 sets it when the
                    // draw exceeds 0.1, 0.49 when it exceeds 0.9, and 0.47 never.
                    if (brightness > threshold)
                    {
                        this.SetIndexedPixel(x, y, bmd, true);
                    }
                    else if (brightness > baseThreshold)
                    {
                        if (rnd.NextDouble() > 0.1)
                        {
                            this.SetIndexedPixel(x, y, bmd, true);
                        }
                    }
                    else if ((brightness > lowThreshold) && (rnd.NextDouble() > 0.9))
                    {
                        this.SetIndexedPixel(x, y, bmd, true);
                    }
                    x++;
                }
                y++;
            }
            monochrome.UnlockBits(bmd);
            bmp.UnlockBits(bitmapdata);
            this.Pic1.Image = monochrome;
            bmp.Dispose();
            // Counts come from the final box size: 64 x 48 gives 8, 6 and 48. While the limits
            // stay 64 x 64 the product is at most 64, well inside Convert.ToInt16's range.
            cuadrosX = this.Pic1.Width / 8;
            cuadrosY = this.Pic1.Height / 8;
            bloques = ((long) cuadrosX) * cuadrosY;
            this.Imagen_X_Cuadros = cuadrosX;
            this.Imagen_Y_Cuadros = cuadrosY;
            this.Imagen_Tamano = Convert.ToInt16(bloques);
            // Saved beside the source picture only on the call made from Cargar_Imagen;
            // Directorio1 is emptied right after, so later calls from the preview controls write
            // temp.bmp relative to the current directory.
            string filename = this.Directorio1 + "temp.bmp";
            this.Pic1.Image.Save(filename, ImageFormat.Bmp);
            this.Directorio1 = "";
        }

        /// <summary>
        /// Addresses one bit of a 1-bit row: byte x / 8 of row y, with the leftmost pixel in the
        /// most significant bit. For x = 10 this is byte 1 of the row and mask 0x20. The byte is
        /// read, changed and written back, so the other seven pixels keep their values.
        /// </summary>
        public void SetIndexedPixel(int x, int y, BitmapData bmd, bool pixel)
        {
            int offset = (y * bmd.Stride) + (x >> 3);
            byte value = Marshal.ReadByte(bmd.Scan0, offset);
            byte mask = Convert.ToByte(0x80 >> (x & 7));
            if (pixel)
            {
                value = Convert.ToByte(value | mask);
            }
            else
            {
                value = Convert.ToByte(value & (mask ^ 0xFF));
            }
            Marshal.WriteByte(bmd.Scan0, offset, value);
        }

        /// <summary>
        /// Rotates the caller's bitmap a quarter turn clockwise in place, then encodes only the
        /// first row of the rotated image as width / 8 bytes, dropping any trailing pixels: a width
        /// of 20 gives 2 bytes.
        /// </summary>
        public string LeerColumnaImg(Bitmap imgn)
        {
            imgn.RotateFlip(RotateFlipType.Rotate90FlipNone);
            BitmapData bmd = imgn.LockBits(new Rectangle(0, 0, imgn.Width, imgn.Height), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
            int bytes = imgn.Width / 8;
            byte[] buffer = new byte[bytes + 1];
            for (int i = 0; i <= (bytes - 1); i++)
            {
                byte source = Marshal.ReadByte(bmd.Scan0, i);
                byte reversed = 0;
                // Each byte is mirrored and inverted: bit j of the source lands at bit 7 - j of
                // the result, set when the source bit is 0, so 0x80 becomes 0xFE. The shift never
                // overflows a byte, since after seven steps the value holds at most seven bits.
                for (int j = 0; j <= 7; j++)
                {
                    reversed = Convert.ToByte(reversed << 1);
                    if (((source >> (j & 7)) & 1) == 0)
                    {
                        reversed = Convert.ToByte(reversed + 1);
                    }
                }
                buffer[i] = reversed;
            }
            string text = "";
            int count = 0;
            // Bytes are written last first, each as two lowercase hex digits: padding with 00 and
            // keeping the last two characters turns 0x5 into 05.
            while (count <= (bytes - 1))
            {
                string hex = "00" + Convert.ToString(buffer[(bytes - 1) - count], 16);
                int length = hex.Length;
                text = text + hex.Substring(length - 2, 2);
                count++;
            }
            imgn.UnlockBits(bmd);
            return text;
        }

        /// <summary>
        /// Returns valor with bit indice set: Setbit(0, 7) is 0x80. An indice of 8 or more gives a
        /// power above 255, and Convert.ToByte throws OverflowException.
        /// </summary>
        public byte Setbit(byte valor, byte indice)
        {
            byte potencia = Convert.ToByte(Math.Pow(2.0, indice));
            return Convert.ToByte(valor | potencia);
        }

        public string LeerFilaImg(Bitmap imgn)
        {
            BitmapData bmd = imgn.LockBits(new Rectangle(0, 0, imgn.Width, imgn.Height), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
            int ancho = imgn.Width;
            int limite = imgn.Width * 4;
            byte[] buffer = new byte[ancho];
            byte[] packed = new byte[ancho / 8];
            int pos = 0;
            for (int i = 0; i < limite; i += 4)
            {
                buffer[pos] = Marshal.ReadByte(bmd.Scan0, i);
                pos++;
            }
            pos = 0;
            // Packs one flag per pixel into bytes, first pixel in bit 7, setting the bit wherever
            // the byte read for that pixel is 0.
            byte bitIndex = 7;
            byte acumulado = 0;
            for (int j = 0; j < ancho; j++)
            {
                byte valor = buffer[j];
                if (valor == 0)
                {
                    valor = this.Setbit(0, bitIndex);
                    acumulado = Convert.ToByte(acumulado | valor);
                }
                // bitIndex is a byte, so stepping down past 0 wraps to 0xFF; that wrap marks the
                // end of each group of eight and stores the finished byte.
                bitIndex = (byte) (bitIndex - 1);
                if (bitIndex == 0xff)
                {
                    bitIndex = 7;
                    // Depending on bit, the stored byte keeps only bits 0, 2, 4, 6 or only bits 1,
                    // 3, 5, 7: a full 0xFF becomes 0x55 or 0xAA.
                    if (bit)
                    {
                        packed[pos] = Convert.ToByte(acumulado & 0x55);
                    }
                    else
                    {
                        packed[pos] = Convert.ToByte(acumulado & 170);
                    }
                    acumulado = 0;
                    pos++;
                }
            }
            // Only whole bytes are output; pixels past the last multiple of 8 never complete a
            // group and are dropped.
            ancho /= 8;
            string text = "";
            for (int k = 0; k < ancho; k++)
            {
                string hex = "00" + Convert.ToString(packed[k], 16);
                int length = hex.Length;
                text = text + hex.Substring(length - 2, 2);
            }
            imgn.UnlockBits(bmd);
            return text;
        }

        /// <summary>
        /// Expects a 1-pixel-wide, 8-pixel-tall 1-bit bitmap. The clockwise quarter turn lays the
        /// column out as one 8-pixel row, so the single byte at Scan0 holds all eight pixels with
        /// the top pixel in bit 0. Mirroring and inverting puts the top pixel in bit 7 and sets a
        /// bit for each pixel whose index is 0. Example: only the top pixel at 0 reads as 0xFE and
        /// returns "80".
        /// </summary>
        public string LeerColumnaImgtally(Bitmap imgn)
        {
            imgn.RotateFlip(RotateFlipType.Rotate90FlipNone);
            BitmapData bmd = imgn.LockBits(new Rectangle(0, 0, imgn.Width, imgn.Height), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
            byte source = Marshal.ReadByte(bmd.Scan0, 0);
            byte reversed = 0;
            for (int i = 0; i <= 7; i++)
            {
                reversed = Convert.ToByte(reversed << 1);
                if (((source >> (i & 7)) & 1) == 0)
                {
                    reversed = Convert.ToByte(reversed + 1);
                }
            }
            string hex = "00" + Convert.ToString(reversed, 16);
            int length = hex.Length;
            imgn.UnlockBits(bmd);
            return hex.Substring(length - 2, 2);
        }

        /// <summary>
        /// Works on a copy of whatever Pic1 shows. ImagenBlancoNegroTally leaves the height a
        /// multiple of 16, so every 8-row strip lies inside the picture.
        /// </summary>
        private void EnviarImgTALLY()
        {
            this.lblMensaje.Text = "Enviando Comando...";
            this.bar.Visible = true;
            this.bar.Value = 0;
            Bitmap image = new Bitmap(this.Pic1.Image);
            int ancho = image.Width;
            int alto = image.Height;
            this.Imagen_N = 1;
            this.Imagen_X_Cuadros = ancho;
            this.Imagen_Y_Cuadros = alto;
            this.bar.Maximum = 150;
            this.lblMensaje.ForeColor = Color.Black;
            this.lblMensaje.Text = "Enviando Imagen.. -->  " + (this.Imagen_X_Cuadros + 1).ToString() + " x " + this.Imagen_Y_Cuadros.ToString();
            this.lblMensaje.Refresh();
            this.bar.Value = 5;
            // The header is PP, image number 1, block 000, then width and height as three digits
            // each: a 64 x 48 picture sends PP1000064048. Nothing more is sent if it is refused.
            string cmdString = "PP" + this.Imagen_N.ToString() + "000" + this.Imagen_X_Cuadros.ToString("000") + this.Imagen_Y_Cuadros.ToString("000");
            if (this.tf.SendCmd(cmdString))
            {
                int columna = 0;
                int bloque = 0;
                cmdString = "";
                // Strips of 8 rows are read top to bottom and, within a strip, columns left to
                // right; each column adds two hex characters from LeerColumnaImgtally.
                for (int i = 0; i < alto; i += 8)
                {
                    columna = 1;
                    while (columna <= ancho)
                    {
                        // Each column is locked as a 1 x 8 rectangle and wrapped, through the
                        // locked stride and pointer, as a bitmap that LeerColumnaImgtally can
                        // rotate; the wrapper is disposed before the lock is released.
                        BitmapData bmd = image.LockBits(new Rectangle(columna - 1, i, 1, 8), ImageLockMode.ReadOnly, image.PixelFormat);
                        Bitmap imgn = new Bitmap(1, 8, bmd.Stride, PixelFormat.Format1bppIndexed, bmd.Scan0);
                        bit = !bit;
                        cmdString = cmdString + this.LeerColumnaImgtally(imgn);
                        imgn.Dispose();
                        image.UnlockBits(bmd);
                        // Every 64 columns form one data command of 128 hex characters, and the last
                        // column of a strip sends what is left of it. The block counter is not reset
                        // between strips, so blocks are numbered 001, 002, ... across the whole
                        // image. A block the printer refuses ends the transfer.
                        if (((columna % 64) == 0) || (columna == ancho))
                        {
                            bloque++;
                            // With a 64-pixel width each strip makes one block of 128 hex
                            // characters, so a 64 x 48 picture sends blocks 001 to 006; a 48-pixel
                            // width makes blocks of 96 characters.
                            cmdString = "PP" + this.Imagen_N.ToString() + bloque.ToString("000") + cmdString;
                            if (!this.tf.SendCmd(cmdString))
                            {
                                MessageBox.Show("Error en el Envio", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                            cmdString = "";
                        }
                        columna++;
                    }
                    cmdString = "";
                    this.lblMensaje.ForeColor = Color.Black;
                    this.lblMensaje.Text = "Enviando Fila -->  " + Convert.ToString(i) + " de " + Convert.ToString(alto);
                    this.lblMensaje.Refresh();
                    // The bar shows the strip's first row, at most 56 for a 64-row picture, below
                    // the maximum of 150 set above.
                    this.bar.Value = i;
                    // Lets the label and bar repaint and lets the form handle input between
                    // strips.
                    Application.DoEvents();
                }
                this.lblMensaje.ForeColor = Color.Black;
                this.lblMensaje.Text = "Registrando Imagen....";
                this.lblMensaje.Refresh();
                this.bar.Value = 85;
                this.bar.Refresh();
                // After the last block, PJ3401 and then Q are sent; a refused PJ3401 shows an
                // error box, while a refused Q only changes the label.
                if (this.tf.SendCmd("PJ3401"))
                {
                    this.lblMensaje.ForeColor = Color.Black;
                    this.lblMensaje.Text = "      Imagen Enviada !!!";
                    this.lblMensaje.Refresh();
                    this.bar.Value = 150;
                    this.bar.Refresh();
                    if (this.tf.SendCmd("Q"))
                    {
                        this.lblMensaje.Text = "Test de Imagen!";
                    }
                    else
                    {
                        this.lblMensaje.Text = "Error en el Test de Imagen!";
                    }
                }
                else
                {
                    MessageBox.Show("Error en el Envio", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("Error en la Comunicación..!!", "Error en la Transferencia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void trackBar3_Scroll(object sender, EventArgs e)
        {
            try
            {
                // With the filter on, the band base ± 0.02 then stays within 0 to 1, running from
                // 0.00 to 0.04 at the bottom and from 0.96 to 1.00 at the top.
                if (this.trackBar3.Value < 2)
                {
                    this.trackBar3.Value = 2;
                }
                if (this.trackBar3.Value > 98)
                {
                    this.trackBar3.Value = 98;
                }
            }
            catch
            {
            }
        }

        private void trackBar4_Scroll(object sender, EventArgs e)
        {
            try
            {
                // Holds the scale slider at 20 or more.
                if (this.trackBar4.Value < 20)
                {
                    this.trackBar4.Value = 20;
                }
            }
            catch
            {
            }
        }

        private void label12_Click(object sender, EventArgs e)
        {
            // Clicking the prompt label or the picture box both open the file dialog.
            this.Cargar_Imagen();
        }

        private void Pic1_Click(object sender, EventArgs e)
        {
            this.Cargar_Imagen();
        }

        /// <summary>
        /// Each control below redoes the full conversion: the sliders and Centrar when the mouse is
        /// released, Invertir and Filtro when they toggle. Errors are swallowed so a failed preview
        /// does not close the dialog.
        /// </summary>
        private void trackBar3_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                this.ImagenBlancoNegroTally();
            }
            catch
            {
            }
        }

        private void trackBar4_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                this.ImagenBlancoNegroTally();
            }
            catch
            {
            }
        }

        private void checkBox6_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                this.ImagenBlancoNegroTally();
            }
            catch
            {
            }
        }

        private void checkBox4_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                this.ImagenBlancoNegroTally();
            }
            catch
            {
            }
        }

        private void checkBox5_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                this.ImagenBlancoNegroTally();
            }
            catch
            {
            }
        }

        private void button28_Click(object sender, EventArgs e)
        {
            this.EnviarImgTALLY();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Sets xx and yy from the sliders' starting positions, so the watermark can be sent
            // before either slider is moved.
            this.trackBar1_Scroll(this, EventArgs.Empty);
            this.trackBar2_Scroll(this, EventArgs.Empty);
            // These fixed texts replace what the two handlers just wrote: trackBar2 starts at 120,
            // whose handler shows Y = 100.
            this.label1.Text = "Y = 1";
            this.label2.Text = "X = 1";
            // The form opens with Sin Marca de Agua selected, so the position controls start
            // disabled.
            this.groupBox2.Enabled = false;
        }

        /// <summary>
        /// Sends PJ4901, then PJ47 with xx, then PJ48 with yy, stopping at the first refusal: with
        /// both sliders at their starting values this is PJ4901, PJ4705 and PJ4800.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.tf.SendCmd("PJ4901"))
            {
                if (this.tf.SendCmd("PJ47" + this.xx))
                {
                    if (this.tf.SendCmd("PJ48" + this.yy))
                    {
                        MessageBox.Show("Marca de Agua Programada!", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Error en el Envio", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show("Error en el Envio", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("Error en el Envio", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            this.label2.Text = "X = " + this.trackBar1.Value.ToString();
            // X is (v + 8) * 64 / 100 with integer division: 1 gives 05 and 100 gives 69.
            int posicion = (this.trackBar1.Value + 8) * 64;
            posicion /= 100;
            this.xx = Convert.ToString(posicion).PadLeft(2, '0');
            // textBox1 is a marker that follows both sliders: x = 61 + X slider, y = 120 - Y
            // slider * 10 / 12, so Y slider 120 puts it at 20 and 1 at 120.
            this.textBox1.Location = new Point(61 + this.trackBar1.Value, 120 - ((this.trackBar2.Value * 10) / 12));
            this.textBox1.Refresh();
        }

        private void trackBar2_Scroll(object sender, EventArgs e)
        {
            // The label shows the slider scaled by 10 / 12 with integer division: 120 shows 100,
            // 72 shows 60.
            this.label1.Text = "Y = " + ((this.trackBar2.Value * 10) / 12).ToString();
            // Y is (120 - v) * 64 / 100: 120 gives "00" and 1 gives "76".
            int posicion = 120 - this.trackBar2.Value;
            posicion = posicion * 64;
            posicion /= 100;
            this.yy = Convert.ToString(posicion).PadLeft(2, '0');
            this.textBox1.Location = new Point(61 + this.trackBar1.Value, 120 - ((this.trackBar2.Value * 10) / 12));
            this.textBox1.Refresh();
        }

        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Only enables the position controls; nothing is sent until Enviar Parámetros is
            // pressed.
            if (this.radioButton1.Checked)
            {
                this.groupBox2.Enabled = true;
                this.button1.Enabled = true;
            }
        }

        /// <summary>
        /// The handler is attached after Checked is set in InitializeComponent, so building the
        /// form sends nothing; PJ4900 goes out each time the user switches back to this option.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton2.Checked)
            {
                this.groupBox2.Enabled = false;
                this.button1.Enabled = false;
                if (this.tf.SendCmd("PJ4900"))
                {
                    MessageBox.Show("Sin Marca de Agua Programada!", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Error en el Envio", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void button_Esc_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        public void Tema_color()
        {
            // The same grey is used for the form and three sliders; trackBar4 keeps its designer
            // colour.
            Color fondo = Color.FromArgb(237, 237, 237);
            base.BackColor = fondo;
            this.trackBar1.BackColor = fondo;
            this.trackBar2.BackColor = fondo;
            this.trackBar3.BackColor = fondo;
            this.label12.BackColor = Color.Transparent;
        }

        public void ajuste(string tipo)
        {
            // Any other value, null included, gives the full range. With MEDIA_CARTA the Y slider
            // stops at 72, so yy reaches at most (120 - 72) * 64 / 100 = 30, and the Media Carta
            // label is shown.
            if (tipo == "MEDIA_CARTA")
            {
                this.trackBar2.Minimum = 72;
                this.label3.Visible = true;
            }
            else
            {
                this.trackBar2.Minimum = 1;
                this.label3.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes components when set, then lets Form dispose the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: trackBar4, label9 and checkBox4 start hidden, trackBar3 starts at 50,
        /// and the form closes through button_Esc as its CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogoForm));
            this.openFileDialog1 = new OpenFileDialog();
            this.groupBox1 = new GroupBox();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.label3 = new Label();
            this.trackBar1 = new TrackBar();
            this.textBox1 = new TextBox();
            this.trackBar2 = new TrackBar();
            this.label2 = new Label();
            this.button1 = new Button();
            this.label1 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.checkBox6 = new CheckBox();
            this.checkBox5 = new CheckBox();
            this.checkBox4 = new CheckBox();
            this.bar = new ProgressBar();
            this.button28 = new Button();
            this.lblMensaje = new Label();
            this.groupBox16 = new GroupBox();
            this.label12 = new Label();
            this.trackBar3 = new TrackBar();
            this.Pic1 = new PictureBox();
            this.trackBar4 = new TrackBar();
            this.button_Esc = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.trackBar1.BeginInit();
            this.trackBar2.BeginInit();
            this.groupBox16.SuspendLayout();
            this.trackBar3.BeginInit();
            ((ISupportInitialize) this.Pic1).BeginInit();
            this.trackBar4.BeginInit();
            base.SuspendLayout();
            this.openFileDialog1.FileName = "openFileDialog1";
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new Point(0x101, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x103, 0x11c);
            this.groupBox1.TabIndex = 0x5b;
            this.groupBox1.TabStop = false;
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(6, 10);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(120, 0x11);
            this.radioButton1.TabIndex = 0x65;
            this.radioButton1.Text = "Con Marca de Agua";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new Point(0x89, 10);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(0x74, 0x11);
            this.radioButton2.TabIndex = 0x66;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Sin Marca de Agua";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.trackBar1);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.trackBar2);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new Point(6, 0x1c);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0xf7, 250);
            this.groupBox2.TabIndex = 0x63;
            this.groupBox2.TabStop = false;
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.BorderStyle = BorderStyle.FixedSingle;
            this.label3.FlatStyle = FlatStyle.Flat;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(0x49, 0x5b);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x69, 0x22);
            this.label3.TabIndex = 0x65;
            this.label3.Text = "Configuración\r\nMedia Carta";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.trackBar1.BackColor = Color.WhiteSmoke;
            this.trackBar1.Cursor = Cursors.NoMoveHoriz;
            this.trackBar1.LargeChange = 1;
            this.trackBar1.Location = new Point(0x35, 0x8f);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Minimum = 1;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new Size(140, 0x2d);
            this.trackBar1.TabIndex = 0x5f;
            this.trackBar1.TickStyle = TickStyle.TopLeft;
            this.trackBar1.Value = 1;
            this.trackBar1.Scroll += new EventHandler(this.trackBar1_Scroll);
            this.textBox1.BackColor = Color.Silver;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new Point(0x3d, 0x13);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(0x1d, 20);
            this.textBox1.TabIndex = 100;
            this.trackBar2.BackColor = Color.WhiteSmoke;
            this.trackBar2.Cursor = Cursors.NoMoveVert;
            this.trackBar2.LargeChange = 1;
            this.trackBar2.Location = new Point(0x17, 7);
            this.trackBar2.Maximum = 120;
            this.trackBar2.Minimum = 1;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Orientation = Orientation.Vertical;
            this.trackBar2.RightToLeft = RightToLeft.No;
            this.trackBar2.Size = new Size(0x2d, 0x99);
            this.trackBar2.TabIndex = 0x60;
            this.trackBar2.Value = 120;
            this.trackBar2.Scroll += new EventHandler(this.trackBar2_Scroll);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(0xc2, 0x9d);
            this.label2.Name = "label2";
            this.label2.Size = new Size(15, 13);
            this.label2.TabIndex = 0x62;
            this.label2.Text = "X";
            this.button1.Cursor = Cursors.Hand;
            this.button1.Enabled = false;
            this.button1.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button1.Location = new Point(0x4a, 190);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x68, 0x2a);
            this.button1.TabIndex = 0x5b;
            this.button1.Text = "Enviar Parámetros";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(0xc2, 0x13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(15, 13);
            this.label1.TabIndex = 0x61;
            this.label1.Text = "Y";
            this.label10.AutoSize = true;
            this.label10.Location = new Point(200, 0x11);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x1d, 13);
            this.label10.TabIndex = 0x21;
            this.label10.Text = "Brillo";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0xd0, 0x13);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x22, 13);
            this.label9.TabIndex = 0x22;
            this.label9.Text = "Zoom";
            this.label9.Visible = false;
            this.checkBox6.AutoSize = true;
            this.checkBox6.Cursor = Cursors.Hand;
            this.checkBox6.Location = new Point(9, 0x93);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new Size(0x3a, 0x11);
            this.checkBox6.TabIndex = 3;
            this.checkBox6.Text = "Invertir";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += new EventHandler(this.checkBox6_MouseCaptureChanged);
            this.checkBox5.AutoSize = true;
            this.checkBox5.Cursor = Cursors.Hand;
            this.checkBox5.Location = new Point(0x8b, 0x93);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new Size(0x30, 0x11);
            this.checkBox5.TabIndex = 2;
            this.checkBox5.Text = "Filtro";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new EventHandler(this.checkBox5_CheckedChanged);
            this.checkBox5.CheckedChanged += new EventHandler(this.checkBox5_MouseCaptureChanged);
            this.checkBox4.AutoSize = true;
            this.checkBox4.Cursor = Cursors.Hand;
            this.checkBox4.Location = new Point(0x49, 0x93);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new Size(60, 0x11);
            this.checkBox4.TabIndex = 4;
            this.checkBox4.Text = "Centrar";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.Visible = false;
            this.checkBox4.MouseCaptureChanged += new EventHandler(this.checkBox4_MouseCaptureChanged);
            this.bar.Location = new Point(7, 0xad);
            this.bar.Maximum = 200;
            this.bar.Name = "bar";
            this.bar.Size = new Size(0xde, 0x19);
            this.bar.Step = 2;
            this.bar.TabIndex = 0x5c;
            this.button28.Cursor = Cursors.Hand;
            this.button28.Enabled = false;
            this.button28.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button28.Location = new Point(0x33, 0xda);
            this.button28.Name = "button28";
            this.button28.Size = new Size(0x68, 0x2a);
            this.button28.TabIndex = 0x5b;
            this.button28.Text = "Transferir Logo\r\n";
            this.button28.UseVisualStyleBackColor = true;
            this.button28.Click += new EventHandler(this.button28_Click);
            this.lblMensaje.AutoSize = true;
            this.lblMensaje.BackColor = Color.WhiteSmoke;
            this.lblMensaje.FlatStyle = FlatStyle.Flat;
            this.lblMensaje.Location = new Point(0x24, 0xc7);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new Size(0x9f, 13);
            this.lblMensaje.TabIndex = 0x5d;
            this.lblMensaje.Text = "**************************************";
            this.groupBox16.Controls.Add(this.lblMensaje);
            this.groupBox16.Controls.Add(this.button28);
            this.groupBox16.Controls.Add(this.label12);
            this.groupBox16.Controls.Add(this.bar);
            this.groupBox16.Controls.Add(this.trackBar3);
            this.groupBox16.Controls.Add(this.Pic1);
            this.groupBox16.Controls.Add(this.checkBox4);
            this.groupBox16.Controls.Add(this.label10);
            this.groupBox16.Controls.Add(this.checkBox5);
            this.groupBox16.Controls.Add(this.checkBox6);
            this.groupBox16.Location = new Point(7, 2);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new Size(0xfb, 0x11c);
            this.groupBox16.TabIndex = 90;
            this.groupBox16.TabStop = false;
            this.label12.AutoSize = true;
            this.label12.BackColor = Color.Transparent;
            this.label12.Cursor = Cursors.Hand;
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Italic | FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label12.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.label12.Location = new Point(0x16, 60);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x8e, 0x1a);
            this.label12.TabIndex = 1;
            this.label12.Text = "    Realice un clik aqui\r\npara cargar una Imagen";
            this.label12.Click += new EventHandler(this.label12_Click);
            this.trackBar3.BackColor = Color.WhiteSmoke;
            this.trackBar3.Cursor = Cursors.NoMoveVert;
            this.trackBar3.LargeChange = 1;
            this.trackBar3.Location = new Point(0xc4, 0x22);
            this.trackBar3.Maximum = 100;
            this.trackBar3.Name = "trackBar3";
            this.trackBar3.Orientation = Orientation.Vertical;
            this.trackBar3.Size = new Size(0x2d, 0x5f);
            this.trackBar3.TabIndex = 6;
            this.trackBar3.TickFrequency = 10;
            this.trackBar3.Value = 50;
            this.trackBar3.Scroll += new EventHandler(this.trackBar3_Scroll);
            this.trackBar3.MouseCaptureChanged += new EventHandler(this.trackBar3_MouseCaptureChanged);
            this.Pic1.BackColor = Color.White;
            this.Pic1.Location = new Point(60, 0x1c);
            this.Pic1.Name = "Pic1";
            this.Pic1.Size = new Size(0x51, 0x55);
            this.Pic1.SizeMode = PictureBoxSizeMode.Zoom;
            this.Pic1.TabIndex = 0x22;
            this.Pic1.TabStop = false;
            this.Pic1.Click += new EventHandler(this.Pic1_Click);
            this.trackBar4.BackColor = SystemColors.Window;
            this.trackBar4.Cursor = Cursors.NoMoveVert;
            this.trackBar4.LargeChange = 1;
            this.trackBar4.Location = new Point(0xce, 0x25);
            this.trackBar4.Maximum = 150;
            this.trackBar4.Name = "trackBar4";
            this.trackBar4.Orientation = Orientation.Vertical;
            this.trackBar4.Size = new Size(0x2d, 0x5e);
            this.trackBar4.TabIndex = 5;
            this.trackBar4.TickFrequency = 10;
            this.trackBar4.Value = 150;
            this.trackBar4.Visible = false;
            this.trackBar4.Scroll += new EventHandler(this.trackBar4_Scroll);
            this.trackBar4.MouseCaptureChanged += new EventHandler(this.trackBar4_MouseCaptureChanged);
            this.button_Esc.DialogResult = DialogResult.Cancel;
            this.button_Esc.Location = new Point(0xb7, 0xfe);
            this.button_Esc.Name = "button_Esc";
            this.button_Esc.Size = new Size(0x4b, 0x1a);
            this.button_Esc.TabIndex = 0x65;
            this.button_Esc.Text = "Cancelar";
            this.button_Esc.UseVisualStyleBackColor = true;
            this.button_Esc.Click += new EventHandler(this.button_Esc_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.WhiteSmoke;
            base.CancelButton = this.button_Esc;
            base.ClientSize = new Size(0x20a, 0x123);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.groupBox16);
            base.Controls.Add(this.button_Esc);
            base.Controls.Add(this.trackBar4);
            base.Controls.Add(this.label9);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form1";
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Logo Gráfico";
            base.Load += new EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.trackBar1.EndInit();
            this.trackBar2.EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.trackBar3.EndInit();
            ((ISupportInitialize) this.Pic1).EndInit();
            this.trackBar4.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
