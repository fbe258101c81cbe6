/*
 * Tests two conversions by their visible effect. The first is the black-and-white cut LogoForm
 * applies to a two-grey picture, under its brightness slider and invert box. The second is how
 * frmOpciones decodes btnTexto's flag word into its controls and rebuilds it on closing. Each
 * Convert call starts a new MainForm and saves a new picture file within the same Ui.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TallePageVE.Tests
{
    /// <summary>The logo's brightness threshold and the text line's flag word.</summary>
    public class ThresholdAndFlagWordTests
    {
        /// <summary>Left half grey 115 (brightness 0.45), right half grey 140 (0.55).</summary>
        private static bool[] Convert(Ui ui, System.Action<LogoForm> change)
        {
            Bitmap drawn = new Bitmap(64, 16);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 64; x++)
                    drawn.SetPixel(x, y, x < 32 ? Color.FromArgb(115, 115, 115) : Color.FromArgb(140, 140, 140));
            string file = ui.Save(drawn);
            // white[0] is the left grey, sampled at (0, 0); white[1] is the right grey, at (63,
            // 0).
            bool[] white = new bool[2];
            MainForm main = ui.Start();
            Ui.Dialog<LogoForm>(() => Ui.Click(main, "btnLogo"), logo =>
            {
                Ui.Load(logo, file);
                change(logo);
                Bitmap preview = (Bitmap)((PictureBox)Ui.Find(logo, "Pic1")).Image;
                white[0] = preview.GetPixel(0, 0).GetBrightness() > 0.5f;
                white[1] = preview.GetPixel(63, 0).GetBrightness() > 0.5f;
            });
            return white;
        }

        [Fact]
        public void Threshold_FromTheBrightnessSlider_InvertAndItsClampTo2And98()
        {
            using (Ui ui = new Ui())
            {
                // With the settings unchanged, 0.45 comes out black and 0.55 white, so the default
                // cut lies between them.
                Assert.Equal(new[] { false, true }, Convert(ui, logo => { }));
                Assert.Equal(new[] { true, true }, Convert(ui, logo =>
                {
                    Ui.Scroll((TrackBar)Ui.Find(logo, "trackBar3"), 40);
                    // Scroll alone is followed by the capture-change handler; with the slider at
                    // 40, both greys come out white.
                    Ui.Raise(Ui.Find(logo, "trackBar3"), "OnMouseCaptureChanged");
                }));
                Assert.Equal(new[] { true, false }, Convert(ui, logo =>
                {
                    // checkBox6 swaps the default result: left white, right black.
                    Ui.Click(logo, "checkBox6");
                }));
                int[] clamped = new int[2];
                Convert(ui, logo =>
                {
                    TrackBar brightness = (TrackBar)Ui.Find(logo, "trackBar3");
                    Ui.Scroll(brightness, 0);
                    clamped[0] = brightness.Value;
                    Ui.Scroll(brightness, 100);
                    clamped[1] = brightness.Value;
                });
                Assert.Equal(new[] { 2, 98 }, clamped);
            }
        }

        /// <summary>
        /// Bit 0 is bold, bits 5 to 7 the typeface and bits 1, 2 and 4 the alignment. Each word
        /// takes another branch of the decoding; Aceptar with no change rebuilds the word, where
        /// left alignment and Draft add no bits.
        /// </summary>
        [Theory]
        [InlineData(0, false, "rdFontDraft", "rdIzquierda", 0)]
        [InlineData(1 | 32 | 18, true, "rdFontSerif", "rdIzquierda", 1 | 32)]
        [InlineData(64 | 20, false, "rdFontPrestige", "rdCentrado", 64 | 20)]
        [InlineData(96 | 22, false, "rdFontPOCRA", "rdDerecha", 96 | 22)]
        [InlineData(224 | 4, false, "rdFontModern", "rdIzquierda", 224)]
        public void FlagWord_TypefaceAndAlignmentValues(int word, bool bold, string typeface, string alignment, int rebuilt)
        {
            // In row 1 | 32 | 18, the alignment bits 18 decode as left, so only bold and Serif
            // survive the rebuild. Row 224 | 4 likewise drops the lone 4. By contrast, 20 shows
            // centred and 22 shows right, and both are kept.
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start();
                Button line = (Button)Ui.Find(main, "btnTexto");
                ((int[])line.Tag)[0] = word;
                bool[] shown = new bool[3];
                Ui.Dialog<frmOpciones>(() => Ui.Click(line), f =>
                {
                    shown[0] = ((CheckBox)Ui.Find(f, "ckBold")).Checked == bold;
                    shown[1] = ((RadioButton)Ui.Find(f, typeface)).Checked;
                    shown[2] = ((RadioButton)Ui.Find(f, alignment)).Checked;
                    Ui.Click(f, "btnCerrar");
                });
                Assert.Equal(new[] { true, true, true }, shown);
                Assert.Equal(rebuilt, ((int[])line.Tag)[0]);
            }
        }
    }
}
