/*
 * Tests each main-window task end to end. Every test makes a Ui, whose Start opens MainForm and
 * answers the model question with TD1140. Each test then drives one modal dialog through Ui.Dialog
 * and checks the results after that dialog closes. Printer traffic comes from Ui.Commands, the
 * lines Tfhka.SendCmd wrote to standard output. SendCmd writes nothing while the port is closed.
 * Message boxes are read from Ui.Messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using TfhkaNet.IF.VE;
using Xunit;

namespace TallePageVE.Tests
{
    /// <summary>Each task of the main window, through MainForm as the program opens its dialogs.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Read once, when the class is first used; if this machine lists no serial port, indexing
        /// [0] throws and every test here fails. OpenFpCtrl accepts only a name from this same
        /// list.
        /// </summary>
        private static readonly string Port = SerialPort.GetPortNames()[0];

        /// <summary>Black where (3x + 5y) mod 7 is below 3, white elsewhere.</summary>
        public static Bitmap Pattern(int width, int height)
        {
            // Worked values: along row 0, x = 0 gives 0 (black), x = 1 gives 3 (white) and x = 3
            // gives 9 mod 7 = 2 (black); down column 0, y = 1 gives 5 (white).
            Bitmap picture = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    picture.SetPixel(x, y, (3 * x + 5 * y) % 7 < 3 ? Color.Black : Color.White);
            return picture;
        }

        [Fact]
        public void Start_AsksTheModelAndShowsIt()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                // Ui.Start clicked btnTD1140, and MainForm_Load copies the model name into the
                // title once that dialog returns.
                Assert.Equal(MainForm.PrinterModel.TD1140, main.printerModel);
                Assert.Contains("TD1140", main.Text);
            }
        }

        [Fact]
        public void Connect_OpensAListedPortAndReportsOnTheMainWindow()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                Ui.Dialog<ConnectionForm>(() => Ui.Click(main, "btnConexion"), f =>
                {
                    ((ComboBox)Ui.Find(f, "cbPuertos")).SelectedIndex = 0;
                    Ui.Click(f, "btnConectar");
                    // Keeps the message loop running for 2.5 seconds inside the dialog, so
                    // whatever the click left to the loop finishes before the dialog is closed.
                    Ui.Wait(2500);
                });
                Assert.True(main.Tf.StatusPort);
                Assert.Equal("Impresora conectada correctamente", main.lblStatus.Text);
            }
        }

        [Fact]
        public void Connect_WithNoPortChosen_LeavesThePortClosed()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                string state = null;
                bool canConnect = false;
                Ui.Dialog<ConnectionForm>(() => Ui.Click(main, "btnConexion"), f =>
                {
                    ((ComboBox)Ui.Find(f, "cbPuertos")).SelectedIndex = -1;
                    // With no port selected, the click must open nothing, and the dialog must
                    // still read Desconectado with Conectar enabled for another try.
                    Ui.Click(f, "btnConectar");
                    Ui.Wait(4500);
                    state = Ui.Find(f, "textBox1").Text;
                    canConnect = Ui.Find(f, "btnConectar").Enabled;
                });
                Assert.False(main.Tf.StatusPort);
                Assert.Equal("Desconectado", state);
                Assert.True(canConnect);
            }
        }

        [Fact]
        public void Connect_RefusesAnUnsupportedPrinterAndClosesThePort()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                string state = null;
                // Enum.Parse accepts the numeric string 9 and yields an undefined PModel value,
                // which prints as 9; the unset TFHKA_COUNTRY gives Ve.
                Environment.SetEnvironmentVariable("TFHKA_MODEL", "9");
                try
                {
                    Ui.Dialog<ConnectionForm>(() => Ui.Click(main, "btnConexion"), f =>
                    {
                        ((ComboBox)Ui.Find(f, "cbPuertos")).SelectedIndex = 0;
                        Ui.Click(f, "btnConectar");
                        Ui.Wait(5000);
                        state = Ui.Find(f, "textBox1").Text;
                    });
                }
                finally
                {
                    // Cleared in finally, so a failure inside the dialog can't leave the model set
                    // for later tests, which expect the default Matria.
                    Environment.SetEnvironmentVariable("TFHKA_MODEL", null);
                }
                // Exactly one message box is raised, and Ui records and closes it. The port must
                // end closed and the main label must be back at its startup text.
                Assert.Equal(new[] { "La impresora 9 Ve no es compatible con la aplicación" }, ui.Messages);
                Assert.False(main.Tf.StatusPort);
                Assert.Equal("Desconectado", state);
                Assert.Equal("Impresora no conectada", main.lblStatus.Text);
            }
        }

        [Fact]
        public void Disconnect_ClosesThePortAndHandsThePrinterBack()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                Tfhka printer = main.Tf;
                printer.OpenFpCtrl(Port);
                // As a connect through the dialog leaves the main window.
                main.lblStatus.Text = "Impresora conectada correctamente";
                main.lblStatus.ForeColor = Color.Blue;
                string before = null, after = null;
                Ui.Dialog<ConnectionForm>(() => Ui.Click(main, "btnConexion"), f =>
                {
                    // Only the dialog's closing can give the main window its printer again.
                    main.Tf = null;
                    before = Ui.Find(f, "textBox1").Text;
                    Ui.Click(f, "btnCerrar");
                    Ui.Wait(2500);
                    after = Ui.Find(f, "textBox1").Text;
                });
                // Conectado shows that the dialog read the open port when it opened. After Cerrar
                // it reads Desconectado, and the shared Tfhka reports the port closed.
                Assert.Equal("Conectado", before);
                Assert.Equal("Desconectado", after);
                Assert.False(printer.StatusPort);
                // Assert.Same shows that the object put back is the one opened above, not a new
                // Tfhka.
                Assert.Same(printer, main.Tf);
                Assert.Equal("Impresora no conectada", main.lblStatus.Text);
                // btnConexion_Click resets both the text and the colour because StatusPort is
                // false once the dialog returns.
                Assert.Equal(SystemColors.ControlText, main.lblStatus.ForeColor);
            }
        }

        [Fact]
        public void LogoPreview_ConvertsThePictureToMonochrome()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                Bitmap drawn = Pattern(64, 48);
                string file = ui.Save(drawn);
                Bitmap preview = null;
                int blocks = 0;
                bool canSend = false;
                Ui.Dialog<LogoForm>(() => Ui.Click(main, "btnLogo"), logo =>
                {
                    Ui.Load(logo, file);
                    // Copied so its pixels can still be compared after Ui.Dialog has closed the
                    // form and its PictureBox.
                    preview = new Bitmap(((PictureBox)Ui.Find(logo, "Pic1")).Image);
                    blocks = logo.Imagen_Tamano;
                    canSend = Ui.Find(logo, "button28").Enabled;
                });
                Assert.Equal(new Size(64, 48), preview.Size);
                for (int y = 0; y < 48; y++)
                    for (int x = 0; x < 64; x++)
                        Assert.Equal(drawn.GetPixel(x, y).ToArgb(), preview.GetPixel(x, y).ToArgb());
                // For this 64 by 48 picture, Imagen_Tamano must read 48 and button28 must be
                // enabled.
                Assert.Equal(48, blocks);
                Assert.True(canSend);
                Assert.NotEmpty(Directory.GetFiles(Path.GetDirectoryName(file), "*temp.bmp"));
            }
        }

        [Fact]
        public void LogoPreview_RefusesAPictureMuchTallerThanWide()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                string file = ui.Save(Pattern(16, 64));
                bool canSend = true;
                string message = null;
                Ui.Dialog<LogoForm>(() => Ui.Click(main, "btnLogo"), logo =>
                {
                    Ui.Load(logo, file);
                    canSend = Ui.Find(logo, "button28").Enabled;
                    message = Ui.Find(logo, "lblMensaje").Text;
                });
                Assert.False(canSend);
                Assert.Equal("El tamaño de la imagen no es valido", message);
            }
        }

        [Theory]
        [InlineData(64)]
        [InlineData(48)]
        public void LogoTransfer_SendsHeaderBlocksAndRegistration_OnlyWhileConnected(int width)
        {
            // Both widths fit one block per strip; the header's width field reads 064 or 048, and
            // its height field reads 016.
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                Bitmap drawn = Pattern(width, 16);
                string file = ui.Save(drawn);
                string[] whileClosed = null;
                Ui.Dialog<LogoForm>(() => Ui.Click(main, "btnLogo"), logo =>
                {
                    Ui.Load(logo, file);
                    // First send, with the port still closed: SendCmd returns false, nothing is
                    // written, and an error message box must appear.
                    Ui.Click(logo, "button28");
                    whileClosed = ui.Commands;
                    // The port opens between the two sends, so every line in ui.Commands comes
                    // from the second send.
                    main.Tf.OpenFpCtrl(Port);
                    Ui.Click(logo, "button28");
                });
                Assert.Empty(whileClosed);
                Assert.Equal("Error en la Comunicación..!!", ui.Messages[0]);

                // Each 8-row strip goes out as one block of its columns (64 at most), a byte a
                // column with the top row in the high bit and black as 1.
                List<string> expected = new List<string> { "PP1000" + width.ToString("000") + "016" };
                // Two strips for 16 rows: top 0 gives block PP1001 and top 8 gives PP1002.
                for (int top = 0; top < 16; top += 8)
                {
                    string block = "PP1" + (top / 8 + 1).ToString("000");
                    for (int x = 0; x < width; x++)
                    {
                        int column = 0;
                        for (int row = 0; row < 8; row++)
                            if (drawn.GetPixel(x, top + row).GetBrightness() < 0.5f)
                                column |= 0x80 >> row;
                        // Worked case: in column 0 of the top strip, 5y mod 7 is below 3 at rows
                        // 0, 3, 6 and 7. That gives 0x80 | 0x10 | 0x02 | 0x01 = 0x93, so "93" is
                        // appended.
                        block += column.ToString("x2");
                    }
                    expected.Add(block);
                }
                expected.Add("PJ3401");
                expected.Add("Q");
                Assert.Equal(expected, ui.Commands);
            }
        }

        [Fact]
        public void Watermark_SendsOnAndPositionFromTheSliders_ThenOff()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                main.Tf.OpenFpCtrl(Port);
                Ui.Dialog<LogoForm>(() => Ui.Click(main, "btnLogo"), logo =>
                {
                    Ui.Click(logo, "radioButton1");
                    Ui.Click(logo, "button1");
                    Ui.Scroll((TrackBar)Ui.Find(logo, "trackBar1"), 10);
                    Ui.Scroll((TrackBar)Ui.Find(logo, "trackBar2"), 60);
                    Ui.Click(logo, "button1");
                    Ui.Click(logo, "radioButton2");
                });
                // Unmoved, X 1 and Y 120 give 05 and 00; X: (10 + 8) * 64 / 100 = 11; Y: (120 - 60)
                // * 64 / 100 = 38.
                Assert.Equal(new[] { "PJ4901", "PJ4705", "PJ4800", "PJ4901", "PJ4711", "PJ4838", "PJ4900" }, ui.Commands);
                Assert.Equal(new[] { "Marca de Agua Programada!", "Marca de Agua Programada!", "Sin Marca de Agua Programada!" }, ui.Messages);
            }
        }

        [Fact]
        public void Watermark_HalfLetterStopsTheYSliderAt72()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                main.Tf.OpenFpCtrl(Port);
                ((ComboBox)Ui.Find(main, "cbHoja")).SelectedItem = "MEDIA_CARTA";
                int lowest = 0;
                Ui.Dialog<LogoForm>(() => Ui.Click(main, "btnLogo"), logo =>
                {
                    Ui.Click(logo, "radioButton1");
                    TrackBar y = (TrackBar)Ui.Find(logo, "trackBar2");
                    // MEDIA_CARTA on the main window makes LogoForm give trackBar2 a minimum of
                    // 72.
                    lowest = y.Minimum;
                    Ui.Scroll(y, y.Minimum);
                    Ui.Click(logo, "button1");
                });
                // At that minimum, Y is (120 - 72) * 64 / 100 = 3072 / 100 = 30 in integer
                // division. That gives PJ4830, the third line after PJ4901 and the X command.
                Assert.Equal(72, lowest);
                Assert.Equal("PJ4830", ui.Commands[2]);
            }
        }

        [Fact]
        public void TextOptions_DecodeAndPreviewTheWord_AceptarRebuildsIt_CancelarKeepsIt()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                Button line = (Button)Ui.Find(main, "btnTexto");
                int[] flags = (int[])line.Tag;
                // 0x61 = 1 + 32 + 64: bold is set, the typeface bits are 96 (POCRA), and there are
                // no alignment bits, which means left.
                flags[0] = 0x61;
                bool bold = false, pocra = false, left = false;
                Color color = Color.Empty;
                string font = null;
                ContentAlignment align = ContentAlignment.TopLeft;
                Ui.Dialog<frmOpciones>(() => Ui.Click(line), f =>
                {
                    bold = ((CheckBox)Ui.Find(f, "ckBold")).Checked;
                    pocra = ((RadioButton)Ui.Find(f, "rdFontPOCRA")).Checked;
                    left = ((RadioButton)Ui.Find(f, "rdIzquierda")).Checked;
                    // Read while the dialog is open: the button itself previews the decoded word,
                    // in dark blue OCR A Extended, middle-left.
                    color = line.ForeColor;
                    font = line.Font.OriginalFontName;
                    align = line.TextAlign;
                    // Bold off, Modern (224) and right (22) give 224 | 22 = 246 once btnCerrar
                    // closes the dialog.
                    Ui.Click(f, "ckBold");
                    Ui.Click(f, "rdFontModern");
                    Ui.Click(f, "rdDerecha");
                    Ui.Click(f, "btnCerrar");
                });
                Assert.True(bold && pocra && left);
                Assert.Equal(Color.DarkBlue, color);
                Assert.Equal("OCR A Extended", font);
                Assert.Equal(ContentAlignment.MiddleLeft, align);
                Assert.Equal(224 | 22, ((int[])line.Tag)[0]);
                Assert.Equal(ContentAlignment.MiddleRight, line.TextAlign);

                Ui.Dialog<frmOpciones>(() => Ui.Click(line), f =>
                {
                    Ui.Click(f, "rdFontPOCRA");
                    Ui.Click(f, "rdCentrado");
                    // button_Esc keeps the word as it was, even though POCRA and centred were
                    // picked.
                    Ui.Click(f, "button_Esc");
                });
                Assert.Equal(224 | 22, ((int[])line.Tag)[0]);
            }
        }
    }
}
