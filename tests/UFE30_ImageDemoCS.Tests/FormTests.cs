/*
 * xUnit tests that open the demo form, write synthetic grey BMPs into a temp folder of their own,
 * set the form's private fields by reflection, press its buttons and check the text of its message
 * box. xUnit builds a new instance for each test, so every test gets a freshly shown form and an
 * empty folder, and Dispose closes the form and deletes the folder. The assembly attribute stops
 * tests from running in parallel, so only one test window is open at a time; this matters because
 * one test reads pixels off the screen.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Suprema;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UFE30_ImageDemoCS.Tests
{
    // Drives the form as Program starts it; the file dialogs are skipped by setting the file-name
    // fields that they fill.
    public class FormTests : IDisposable
    {
        private const int SIDE = 256;
        /// <summary>
        /// A new GUID for each instance gives each test its own folder, so the files of one test
        /// never overwrite another's.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ufe30-tests-" + Guid.NewGuid().ToString("N"));
        private readonly UFE30_ImageDemo form = new UFE30_ImageDemo();

        public FormTests()
        {
            Directory.CreateDirectory(folder);
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
            Directory.Delete(folder, true);
        }

        private object Field(string name)
        {
            // Fields are looked up by their exact names as the form declares them; if a name is
            // wrong, GetField gives null and the test fails with a NullReferenceException instead
            // of a clear assertion.
            return typeof(UFE30_ImageDemo).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void SetField(string name, object value)
        {
            typeof(UFE30_ImageDemo).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        /// <summary>
        /// Assertions match substrings of the box's whole text, so they hold however the form joins
        /// its messages.
        /// </summary>
        private string Message => ((TextBox)Field("tbxMessage")).Text;

        private void Click(string button)
        {
            ((Button)Field(button)).PerformClick();
        }

        // Writes a grey BMP whose pixel (x, y) is shade(x, y) and returns its path.
        private string WriteImage(string name, Func<int, int, double> shade)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(SIDE, SIDE))
            {
                for (int y = 0; y < SIDE; y++)
                    for (int x = 0; x < SIDE; x++)
                    {
                        // The value is clamped because noise can push a shade past a byte: 128 +
                        // 100 + 30 = 258 becomes 255.
                        int v = Math.Max(0, Math.Min(255, (int)shade(x, y)));
                        bitmap.SetPixel(x, y, Color.FromArgb(v, v, v));
                    }
                bitmap.Save(path, ImageFormat.Bmp);
            }
            return path;
        }

        private string Whorl(string name = "whorl.bmp", int noise = 0)
        {
            Random random = new Random(1);
            // Concentric rings around (128, 128) with a 9-pixel period, so neighbouring blocks
            // have different ridge angles. The seed is fixed, so noise repeats from run to run,
            // and noise 0 makes Next(0, 1) always 0.
            return WriteImage(name, (x, y) => 128 + 100 * Math.Sin(Math.Sqrt((x - 128) * (x - 128) + (y - 128) * (y - 128)) * 2 * Math.PI / 9)
                + random.Next(-noise, noise + 1));
        }

        private string Stripes()
        {
            // Straight parallel stripes with a 20-pixel period along x + 2y, so every block has
            // the same angle and the pattern differs from the whorl everywhere.
            return WriteImage("stripes.bmp", (x, y) => 128 + 100 * Math.Sin((x + 2 * y) * 2 * Math.PI / 20));
        }

        private string Blank()
        {
            // A flat image has zero gradients, so every block falls below MIN_ENERGY and Extract
            // returns ERR_NO_RIDGES.
            return WriteImage("blank.bmp", (x, y) => 200);
        }

        [Fact]
        public void Start_SelectsGeneralModeAndSupremaTemplateType()
        {
            Assert.Equal("GENERAL*", ((ComboBox)Field("cbMode")).Text);
            Assert.Equal("suprema", ((ComboBox)Field("cbTemplateType")).Text);
        }

        [Theory]
        [InlineData("btnExtact", "m_szFilename1", "whorl.bmp")]
        [InlineData("btnExtarct2", "m_szFilename2", "WHORL.BMP")]
        public void Extract_LoadedSlot_ReportsQuality(string button, string slot, string name)
        {
            // The second case uses an upper-case name, so the two cases differ in the case of the
            // extension.
            SetField(slot, Whorl(name));
            Click(button);
            Match quality = Regex.Match(Message, @"Template extraction is succeeded\. Enroll Quality: (\d+)");
            Assert.True(quality.Success, Message);
            // A positive quality means at least one block passed both the energy and the coherence
            // thresholds.
            Assert.True(int.Parse(quality.Groups[1].Value) > 0, Message);
        }

        [Fact]
        public void Extract_SlotNeverLoaded_ReportsEmptyImage()
        {
            Click("btnExtact");
            Assert.Contains("error! image file is empty", Message);
            Assert.DoesNotContain("succeeded", Message);
        }

        [Fact]
        public void Extract_BlankImage_ReportsExtractorError()
        {
            SetField("m_szFilename2", Blank());
            Click("btnExtarct2");
            Assert.Contains("UFExtractor Extract: ", Message);
            Assert.DoesNotContain("succeeded", Message);
        }

        [Fact]
        public void Match_SamePatternInBothSlots_Succeeds()
        {
            SetField("m_szFilename1", Whorl());
            // Same rings with noise of ±30, so the match must tolerate pixel differences between
            // the two slots.
            SetField("m_szFilename2", Whorl("noisy.bmp", 30));
            Click("btnMatch");
            Assert.Contains("Verification succeed", Message);
        }

        [Fact]
        public void Match_DifferentPatterns_Fails()
        {
            SetField("m_szFilename1", Whorl());
            SetField("m_szFilename2", Stripes());
            Click("btnMatch");
            Assert.Contains("Verification failed", Message);
            Assert.DoesNotContain("succeed", Message);
        }

        [Fact]
        public void Match_SecondSlotEmpty_StopsBeforeVerify()
        {
            SetField("m_szFilename1", Whorl());
            Click("btnMatch");
            Assert.Contains("error! image file is empty", Message);
            Assert.DoesNotContain("Verification", Message);
        }

        [Fact]
        public void ExtractTemplate_ChosenFile_ReturnsTemplate()
        {
            UFExtractor extractor = new UFExtractor();
            extractor.DetectCore = false;
            // 384 is at least TEMPLATE_LENGTH (4 + 256 = 260), so the size checks in Extract pass.
            extractor.TemplateSize = 384;
            extractor.UseSIF = false;
            extractor.Mode = UFE_MODE.UFE_MODE_CUSTOM;
            byte[] template = new byte[384];
            int size, quality;
            Assert.True(form.ExtractTemplate(ref extractor, template, out size, Stripes(), out quality), Message);
            Assert.True(size > 0 && quality > 0);
        }

        [Fact]
        public void ExtractTemplate_NeitherExtension_ReportsLoadError()
        {
            UFExtractor extractor = new UFExtractor();
            byte[] template = new byte[384];
            int size, quality;
            // The .png file is never written, and the test expects a load error and a size of 0
            // for it.
            Assert.False(form.ExtractTemplate(ref extractor, template, out size, Path.Combine(folder, "image.png"), out quality));
            Assert.Contains("UFExtractor LoadImageFromFile: ", Message);
            Assert.Equal(0, size);
        }

        [Fact]
        public void Redraw_LoadedImage_StaysInPictureBox()
        {
            SetField("m_szFilename1", Stripes());
            // Refresh forces a paint, and DoEvents handles the pending messages before the screen
            // is copied.
            form.Refresh();
            Application.DoEvents();
            PictureBox box = (PictureBox)Field("pictureBox1");
            using (Bitmap shot = new Bitmap(box.Width, box.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(box.PointToScreen(Point.Empty), Point.Empty, box.Size);
                int dark = 0;
                // The scan runs along the middle row and skips a 10-pixel margin at each side; the
                // dark bands of the stripes must give more than 20 pixels with brightness below
                // 0.3 inside the box.
                for (int x = 10; x < box.Width - 10; x++)
                    if (shot.GetPixel(x, box.Height / 2).GetBrightness() < 0.3)
                        dark++;
                Assert.True(dark > 20, "dark pixels across the middle: " + dark);
            }
        }

        [Fact]
        public void Redraw_WsqImage_ReportsRefusal()
        {
            // No file is written at this path; the assertion expects a WSQ refusal to be reported
            // for it.
            SetField("m_szFilename1", Path.Combine(folder, "finger.wsq"));
            form.Refresh();
            Assert.Contains("UFExtractor LoadImage: WSQ", Message);
        }
    }
}
