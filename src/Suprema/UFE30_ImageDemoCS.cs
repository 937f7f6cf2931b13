/*
 * Runs a Windows Forms demo that loads two fingerprint images, extracts templates from them with
 * UFExtractor and compares them with UFMatcher. Each load handler asks for a BMP or WSQ file,
 * records its path in m_szFilename1 or m_szFilename2, and draws the decoded pixels into the
 * matching picture box. The per-image extract handlers and the match handler build a fresh
 * UFExtractor from the two combo boxes and pass a recorded path to ExtractTemplate, which reads
 * the file again, so an image must be loaded before it can be extracted or matched. No pixels or
 * templates are kept between clicks, and the Paint handler redraws both boxes by reading the files
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Suprema
{
    /// <summary>
    /// Starts the message loop with a single UFE30_ImageDemo form, and the process ends when that
    /// form closes.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // STAThread on Main gives the UI thread the single-threaded apartment that Windows
            // Forms and its common dialogs such as OpenFileDialog need.
            Application.EnableVisualStyles();
            // SetCompatibleTextRenderingDefault must be called before the first window is created,
            // which is why it comes before Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UFE30_ImageDemo());
        }
    }

    /// <summary>
    /// Fingerprint SDK (UFExtractor + UFMatcher) Sample Application
    /// </summary>
    public partial class UFE30_ImageDemo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Length of every template buffer and also the value given to UFExtractor.TemplateSize, so
        /// the buffer handed to Extract always has the length the extractor is set up with.
        /// </summary>
        private const int MAX_TEMPLATE_SIZE = 384;
        private const int MAX_IMAGE_WIDTH = 640;
        private const int MAX_IMAGE_HEIGHT = 640;

        /// <summary>
        /// Shared scratch for the text of the latest SDK error. Every failure path fills it through
        /// GetErrorString and then appends it to tbxMessage.
        /// </summary>
        private string m_strError;
        /// <summary>
        /// Path chosen for Image1, recorded as soon as the dialog returns OK, even if decoding then
        /// fails. It stays null until the first load, and ExtractTemplate rejects a null path, so
        /// Extract and Match for Image1 need a prior load.
        /// </summary>
        private string m_szFilename1;
        /// <summary>
        /// Path for Image2, set by btnload2_Click under the same rules as m_szFilename1.
        /// </summary>
        private string m_szFilename2;
        /// <summary>
        /// Constructor
        /// </summary>
        public UFE30_ImageDemo()
        {
            // Creates the designer controls and wires the Click, Load and Paint handlers used
            // below.
            InitializeComponent();

            // Together these styles make the form draw everything in WM_PAINT into an off-screen
            // buffer and repaint on every resize, so the Paint handler also runs after a resize.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// This function is perform at the time a window is occurred
        /// </summary>
        private void UFE30_ImageDemo_Load(object sender, EventArgs e)
        {
            // Index 6 is the last Mode entry, GENERAL*, which the extract handlers map to
            // UFE_MODE_CUSTOM. Index 0 of the template list is suprema, which maps to template
            // type 2001.
            cbMode.SelectedIndex = 6;
            cbTemplateType.SelectedIndex = 0;
        }

        /// <summary>
        /// Perform a feature extraction
        /// </summary>
        /// <returns>false: failure, true : success</returns>
        public bool ExtractTemplate(ref UFExtractor Extractor, byte[] Template, out int TemplateSize, string szFilename, out int Quality)
        {
            UFE_STATUS ufeRetval = UFE_STATUS.ERROR;
            byte[] pImageBuffer1 = null;
            int nImageWidth1 = 0;
            int nImageHeight1 = 0;

            // The out values are zeroed first so that every early return leaves them assigned, as
            // C# requires. A caller that gets false sees a size of 0 and a quality of 0.
            TemplateSize = 0;
            Quality = 0;

            // A null path means no file was ever chosen for that image slot.
            if (szFilename == null)
            {
                tbxMessage.AppendText("error! image file is empty\r\n");
                return false;
            }

            // The extension test ignores case and needs at least one character before the dot.
            // A name matching neither extension leaves ufeRetval at ERROR, so the method
            // reports a load error and returns false.
            if (szFilename.LastIndexOf(".bmp", StringComparison.OrdinalIgnoreCase) > 0)
            {
                ufeRetval = UFExtractor.LoadImageFromBMPFile(szFilename, out pImageBuffer1, out nImageWidth1, out nImageHeight1);

            }
            else if (szFilename.LastIndexOf(".wsq", StringComparison.OrdinalIgnoreCase) > 0)
            {
                ufeRetval = UFExtractor.LoadImageFromWSQFile(szFilename, out pImageBuffer1, out nImageWidth1, out nImageHeight1);
            }

            if (UFE_STATUS.ERR_SUCCESS == ufeRetval)
            {
                tbxMessage.AppendText("UFExtractor LoadImageFromFile: OK\r\n");
            }
            else
            {
                UFExtractor.GetErrorString(ufeRetval, out m_strError);
                tbxMessage.AppendText("UFExtractor LoadImageFromFile: " + m_strError + "\r\n");
                return false;
            }

            int EnrollQuality = 0;
            // Extract writes the template into the caller's buffer and its byte count into
            // TemplateSize, which was zeroed above. btnMatch_Click passes that count on to Verify.
            ufeRetval = Extractor.Extract(pImageBuffer1, nImageWidth1, nImageHeight1, 500, Template, ref TemplateSize, ref EnrollQuality);
            if (UFE_STATUS.ERR_SUCCESS == ufeRetval)
            {
                // On success, the enroll quality is handed back through Quality. On any failure
                // Quality stays 0.
                Quality = EnrollQuality;
                tbxMessage.AppendText("UFE_Extract: OK\r\n");
            }
            else
            {
                UFExtractor.GetErrorString(ufeRetval, out m_strError);
                tbxMessage.AppendText("UFExtractor Extract: " + m_strError + "\r\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Perform a feature extraction from an image
        /// </summary>
        private void btnExtract_Click(object sender, EventArgs e)
        {
            // Works on a file picked here rather than on either loaded slot, so this handler
            // neither reads nor changes m_szFilename1 or m_szFilename2.
            UFExtractor Extractor = null;
            byte[] pTemplate1 = new byte[MAX_TEMPLATE_SIZE];
            
            Extractor = new UFExtractor();            
            // Core detection and SIF are switched off, and the template size is set to the buffer
            // length. The other extract paths use the same three settings.
            Extractor.DetectCore = false;
            Extractor.TemplateSize = MAX_TEMPLATE_SIZE;
            Extractor.UseSIF = false;
            // Maps the Mode index to a scanner mode in list order. For example, index 6 (GENERAL*)
            // selects UFE_MODE_CUSTOM. With no selection the index is -1, no case matches, and
            // Mode is not assigned.
            switch (cbMode.SelectedIndex)
            {
                case 0: Extractor.Mode = UFE_MODE.UFE_MODE_SFR200; break;
                case 1: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300; break;
                case 2: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300v2; break;
                case 3: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300v2_Ver2; break;
                case 4: Extractor.Mode = UFE_MODE.UFE_MODE_SFR500; break;
                case 5: Extractor.Mode = UFE_MODE.UFE_MODE_SFR600; break;
                case 6: Extractor.Mode = UFE_MODE.UFE_MODE_CUSTOM; break;
            }

            int TemplateSize1, Quality;
            OpenFileDialog FileDialog = new OpenFileDialog();
            // The dialog offers only BMP here, though ExtractTemplate also takes a .wsq name.
            FileDialog.Filter = "Bitmap files (*.bmp)|*.bmp";
            FileDialog.DefaultExt = "bmp";
            if (DialogResult.OK != FileDialog.ShowDialog())
            {
                tbxMessage.AppendText("Image file selection is cancelled by user\r\n");
                return;
            }

            // Only the quality is reported. The template bytes and TemplateSize1 are dropped when
            // the handler returns.
            if (ExtractTemplate(ref Extractor, pTemplate1, out TemplateSize1, FileDialog.FileName, out Quality))
            {
                tbxMessage.AppendText("Template extraction is succeeded. Enroll Quality: " + Quality + "\r\n");
            }
        }

        /// <summary>
        /// Perform matching using the two input images
        /// </summary>
        private void btnMatch_Click(object sender, EventArgs e)
        {
            // Extracts both templates again from the paths recorded by the load handlers, so
            // results from the per-image Extract buttons are not reused.
            UFExtractor Extractor = null;
            UFMatcher Matcher = null;
            UFM_STATUS ufmRetval;
            // Each template gets its own buffer because both must stay intact until Verify reads
            // them.
            byte[] pTemplate1 = new byte[MAX_TEMPLATE_SIZE];
            byte[] pTemplate2 = new byte[MAX_TEMPLATE_SIZE];            
            
            // A single extractor is used for both images, so both templates are built with the
            // same mode and template type.
            Extractor = new UFExtractor();            
            Extractor.DetectCore = false;
            Extractor.TemplateSize = MAX_TEMPLATE_SIZE;
            Extractor.UseSIF = false;
            int TemplateSize1, TemplateSize2, Quality1, Quality2;
            bool Result;

            int nMode = cbMode.SelectedIndex;
            switch (nMode)
            {
                case 0: Extractor.Mode = UFE_MODE.UFE_MODE_SFR200; break;
                case 1: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300; break;
                case 2: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300v2; break;
                case 3: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300v2_Ver2; break;
                case 4: Extractor.Mode = UFE_MODE.UFE_MODE_SFR500; break;
                case 5: Extractor.Mode = UFE_MODE.UFE_MODE_SFR600; break;
                case 6: Extractor.Mode = UFE_MODE.UFE_MODE_CUSTOM; break;
            }

            // The extractor and the matcher take their template type from the same combo index, so
            // they always get the same number: index 0 gives 2001, 1 gives 2002 and 2 gives 2003.
            int nTemplateType = cbTemplateType.SelectedIndex;
            switch (nTemplateType)
            {
                case 0: Extractor.nTemplateType = 2001; break;
                case 1: Extractor.nTemplateType = 2002; break;
                case 2: Extractor.nTemplateType = 2003; break;
            }

            Matcher = new UFMatcher();
            // SecurityLevel is fixed at 4 in code, and the form has no control that changes it.
            Matcher.SecurityLevel = 4;
            Matcher.UseSIF = false;
            switch (cbTemplateType.SelectedIndex)
            {
                case 0: Matcher.nTemplateType = 2001; break;
                case 1: Matcher.nTemplateType = 2002; break;
                case 2: Matcher.nTemplateType = 2003; break;
            }

            // Image1 is extracted first. If that fails, Image2 is never tried, and ExtractTemplate
            // has already written the reason to tbxMessage.
            if (false == ExtractTemplate(ref Extractor, pTemplate1, out TemplateSize1, m_szFilename1, out Quality1))
                return;

            if (false == ExtractTemplate(ref Extractor, pTemplate2, out TemplateSize2, m_szFilename2, out Quality2))
                return;

            // Verify receives each buffer together with the byte count that extraction reported
            // for it. Result is read only when the status is ERR_SUCCESS.
            ufmRetval = Matcher.Verify(pTemplate1, TemplateSize1, pTemplate2, TemplateSize2, out Result);
            if (UFM_STATUS.ERR_SUCCESS != ufmRetval)
            {
                UFMatcher.GetErrorString(ufmRetval, out m_strError);
                tbxMessage.AppendText("UFMatcher Verify: " + m_strError + "\r\n");
                return;
            }

            if (Result)
            {
                tbxMessage.AppendText("Verification succeed\r\n");
            }
            else
            {
                tbxMessage.AppendText("Verification failed\r\n");
            }
        }

        /// <summary>
        /// Input the input fingerprint image 1
        /// </summary>
        private void btnLoad1_Click(object sender, EventArgs e)
        {
            UFE_STATUS ufeRetval;
            byte[] pImageBuffer1 = null;
            int nImageWidth = 0;
            int nImageHeight = 0;

            // The extension tests below, not this filter, decide which decoder runs.
            OpenFileDialog FileDlg = new OpenFileDialog();
            FileDlg.Filter = "Image files (*.bmp, *.wsq)|*.bmp;*.wsq";
            FileDlg.DefaultExt = "bmp";
            if (DialogResult.OK != FileDlg.ShowDialog())
            {
                tbxMessage.AppendText("Image file selection is cancelled by user\r\n");
                return;
            }
            // The path is stored before decoding. A file that then fails to load is still the one
            // that Extract, Match and Paint use for Image1.
            m_szFilename1 = FileDlg.FileName;

            // Example: for f1.BMP the match is found at position 2, which is greater than 0 under
            // OrdinalIgnoreCase, so the BMP decoder runs. A bare .bmp gives 0 and is skipped.
            int nExtPos = m_szFilename1.LastIndexOf(".bmp", StringComparison.OrdinalIgnoreCase);
            if (nExtPos > 0)
            {
                ufeRetval = UFExtractor.LoadImageFromBMPFile(FileDlg.FileName, out pImageBuffer1, out nImageWidth, out nImageHeight);
                if (UFE_STATUS.ERR_SUCCESS == ufeRetval)
                {
                    tbxMessage.AppendText("UFExtractor LoadImageFromBMPFile: OK\r\n");
                }
                else
                {
                    UFExtractor.GetErrorString(ufeRetval, out m_strError);
                    tbxMessage.AppendText("UFExtractor LoadImageFromBMPFile: " + m_strError + "\r\n");
                    return;
                }
            }

            // This test is not an else branch. For a name such as a.bmp.wsq, both decoders run,
            // and the WSQ result is the one that gets drawn.
            nExtPos = m_szFilename1.LastIndexOf(".wsq", StringComparison.OrdinalIgnoreCase);
            if (nExtPos > 0)
            {

                ufeRetval = UFExtractor.LoadImageFromWSQFile(FileDlg.FileName, out pImageBuffer1, out nImageWidth, out nImageHeight);
                if (UFE_STATUS.ERR_SUCCESS == ufeRetval)
                {
                    tbxMessage.AppendText("UFExtractor LoadImageFromWSQFile: OK\r\n");
                }
                else
                {
                    UFExtractor.GetErrorString(ufeRetval, out m_strError);
                    tbxMessage.AppendText("UFExtractor LoadImageFromWSQFile: " + m_strError + "\r\n");
                    return;
                }                
            }  
         
            // The image is drawn straight onto the picture box and not retained. The form's Paint
            // handler redraws it by reloading the file. Update() lets the box paint its own
            // background first, so that it does not paint over the image afterwards.
            pictureBox1.Update();
            // CreateGraphics returns a new Graphics object on each call, and the finally block
            // disposes it even if DrawImage throws.
            Graphics g = pictureBox1.CreateGraphics();
            // The target is the whole box, from 0,0 to its width and height. The image's own width
            // and height are passed to DrawImage separately.
            Rectangle Rect = new Rectangle(0, 0, pictureBox1.Width, pictureBox1.Height);
            try
            {
                UFExtractor.DrawImage(g, Rect, pImageBuffer1, nImageWidth, nImageHeight);
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// input the input fingerprint image 2
        /// </summary>
        private void btnload2_Click(object sender, EventArgs e)
        {
            // Same steps as btnLoad1_Click, applied to Image2: it records m_szFilename2 and draws
            // into pictureBox2.
            UFE_STATUS ufeRetval = UFE_STATUS.ERROR;
            byte[] pImageBuffer2 = null;
            int nImageWidth = 0;
            int nImageHeight = 0;

            OpenFileDialog FileDlg = new OpenFileDialog();
            FileDlg.Filter = "Image files (*.bmp, *.wsq)|*.bmp;*.wsq";
            FileDlg.DefaultExt = "bmp";
            if (DialogResult.OK != FileDlg.ShowDialog())
            {
                tbxMessage.AppendText("Image file selection is cancelled by user\r\n");
                return;
            }
            m_szFilename2 = FileDlg.FileName;
            
            if (m_szFilename2.LastIndexOf(".bmp", StringComparison.OrdinalIgnoreCase) > 0)
            {
                ufeRetval = UFExtractor.LoadImageFromBMPFile(m_szFilename2, out pImageBuffer2, out nImageWidth, out nImageHeight);
                if (UFE_STATUS.ERR_SUCCESS == ufeRetval)
                {
                    tbxMessage.AppendText("UFExtractor LoadImageFromBMPFile: OK\r\n");
                }
                else
                {
                    UFExtractor.GetErrorString(ufeRetval, out m_strError);
                    tbxMessage.AppendText("UFExtractor LoadImageFromBMPFile: " + m_strError + "\r\n");

                    return;
                }
            }
            // As in btnLoad1_Click, this check runs independently of the .bmp check above, so a
            // name that matches both is decoded twice.
            if (m_szFilename2.LastIndexOf(".wsq", StringComparison.OrdinalIgnoreCase) > 0)
            {
                ufeRetval = UFExtractor.LoadImageFromWSQFile(m_szFilename2, out pImageBuffer2, out nImageWidth, out nImageHeight);
                if (UFE_STATUS.ERR_SUCCESS == ufeRetval)
                {
                    tbxMessage.AppendText("UFExtractor LoadImageFromWSQFile: OK\r\n");
                }
                else
                {
                    UFExtractor.GetErrorString(ufeRetval, out m_strError);
                    tbxMessage.AppendText("UFExtractor LoadImageFromWSQFile: " + m_strError + "\r\n");

                    return;
                }
            }
            

            pictureBox2.Update();
            Graphics g = pictureBox2.CreateGraphics();
            Rectangle Rect = new Rectangle(0, 0, pictureBox2.Width, pictureBox2.Height);
            try
            {
                UFExtractor.DrawImage(g, Rect, pImageBuffer2, nImageWidth, nImageHeight);
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Perform the feature extraction from the input image 1.
        /// </summary>
        private void btnExtact_Click(object sender, EventArgs e)
        {
            // Extracts from the file last chosen for Image1. With no prior load, ExtractTemplate
            // reports an empty image file and returns false.
            UFExtractor Extractor = null;
            byte[] pTemplate1 = new byte[MAX_TEMPLATE_SIZE];
            
            Extractor = new UFExtractor();
            Extractor.DetectCore = false;
            Extractor.TemplateSize = MAX_TEMPLATE_SIZE;
            Extractor.UseSIF = false;
            int TemplateSize1, Quality;
            int nMode = cbMode.SelectedIndex;
            switch (nMode)
            {
                case 0: Extractor.Mode = UFE_MODE.UFE_MODE_SFR200; break;
                case 1: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300; break;
                case 2: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300v2; break;
                case 3: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300v2_Ver2; break;
                case 4: Extractor.Mode = UFE_MODE.UFE_MODE_SFR500; break;
                case 5: Extractor.Mode = UFE_MODE.UFE_MODE_SFR600; break;
                case 6: Extractor.Mode = UFE_MODE.UFE_MODE_CUSTOM; break;
            }

            // Sets the same template numbers per combo index as btnMatch_Click. An index of -1
            // leaves nTemplateType unassigned.
            switch (cbTemplateType.SelectedIndex)
            {
                case 0: Extractor.nTemplateType = 2001; break;
                case 1: Extractor.nTemplateType = 2002; break;
                case 2: Extractor.nTemplateType = 2003; break;
            }
            // The template is a local buffer that is dropped on return, so btnMatch_Click never
            // sees it.
            if (ExtractTemplate(ref Extractor, pTemplate1, out TemplateSize1, m_szFilename1, out Quality))
            {
                tbxMessage.AppendText("Template extraction is succeeded. Enroll Quality: " + Quality + "\r\n");
            }
        }

        /// <summary>
        /// Perform the feature extraction from the input image 2.
        /// </summary>
        private void btnExtarct2_Click(object sender, EventArgs e)
        {
            // Mirrors btnExtact_Click for Image2 and reads m_szFilename2 instead.
            UFExtractor Extractor = null;
            byte[] pTemplate2 = new byte[MAX_TEMPLATE_SIZE];

            Extractor = new UFExtractor();
            Extractor.DetectCore = false;
            Extractor.TemplateSize = MAX_TEMPLATE_SIZE;
            Extractor.UseSIF = false;
            int TemplateSize2, Quality;
            int nMode = cbMode.SelectedIndex;
            switch (nMode)
            {
                case 0: Extractor.Mode = UFE_MODE.UFE_MODE_SFR200; break;
                case 1: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300; break;
                case 2: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300v2; break;
                case 3: Extractor.Mode = UFE_MODE.UFE_MODE_SFR300v2_Ver2; break;
                case 4: Extractor.Mode = UFE_MODE.UFE_MODE_SFR500; break;
                case 5: Extractor.Mode = UFE_MODE.UFE_MODE_SFR600; break;
                case 6: Extractor.Mode = UFE_MODE.UFE_MODE_CUSTOM; break;
            }
            switch (cbTemplateType.SelectedIndex)
            {
                case 0: Extractor.nTemplateType = 2001; break;
                case 1: Extractor.nTemplateType = 2002; break;
                case 2: Extractor.nTemplateType = 2003; break;
            }

            if (ExtractTemplate(ref Extractor, pTemplate2, out TemplateSize2, m_szFilename2, out Quality))
            {
                tbxMessage.AppendText("Template extraction is succeeded. Enroll Quality: " + Quality + "\r\n");
            }
        }

        /// <summary>
        /// Represent painting
        /// </summary>
        private void UFE30_ImageDemo_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of the form. Each recorded file is read from disk again
            // because no decoded pixels are kept.
            if (m_szFilename1 != null)
            {
                UFE_STATUS ufeRetval = UFE_STATUS.ERROR;
                byte[] pImageBuffer1 = null;
                int nImageWidth = 0;
                int nImageHeight = 0;

                if (m_szFilename1.LastIndexOf(".bmp", StringComparison.OrdinalIgnoreCase) > 0)
                {
                    ufeRetval = UFExtractor.LoadImageFromBMPFile(m_szFilename1, out pImageBuffer1, out nImageWidth, out nImageHeight);
                }
                else if (m_szFilename1.LastIndexOf(".wsq", StringComparison.OrdinalIgnoreCase) > 0)
                {
                    ufeRetval = UFExtractor.LoadImageFromWSQFile(m_szFilename1, out pImageBuffer1, out nImageWidth, out nImageHeight);
                }
                // A failed load returns from the whole handler, so a bad Image1 file also keeps
                // Image2 from being redrawn. Because the handler runs on every repaint, the error
                // text is appended again each time.
                if (UFE_STATUS.ERR_SUCCESS != ufeRetval)
                {
                    UFExtractor.GetErrorString(ufeRetval, out m_strError);
                    tbxMessage.AppendText("UFExtractor LoadImage: " + m_strError + "\r\n");

                    return;
                }

                // The image is drawn through the picture box's own Graphics, not e.Graphics,
                // because e.Graphics covers only the form's surface and not its child controls.
                pictureBox1.Update();
                Graphics g = pictureBox1.CreateGraphics();
                Rectangle Rect = new Rectangle(0, 0, pictureBox1.Width, pictureBox1.Height);
                try
                {
                    UFExtractor.DrawImage(g, Rect, pImageBuffer1, nImageWidth, nImageHeight);
                }
                finally
                {
                    g.Dispose();
                }
            }
            // Image2 goes through the same load, Update and draw steps, using its own locals.
            if (m_szFilename2 != null)
            {
                UFE_STATUS ufeRetval2 = UFE_STATUS.ERROR;
                byte[] pImageBuffer = null;
                int nImageWidth = 0;
                int nImageHeight = 0;

                if (m_szFilename2.LastIndexOf(".bmp", StringComparison.OrdinalIgnoreCase) > 0)
                {
                    ufeRetval2 = UFExtractor.LoadImageFromBMPFile(m_szFilename2, out pImageBuffer, out nImageWidth, out nImageHeight);
                }
                else if (m_szFilename2.LastIndexOf(".wsq", StringComparison.OrdinalIgnoreCase) > 0)
                {
                    ufeRetval2 = UFExtractor.LoadImageFromWSQFile(m_szFilename2, out pImageBuffer, out nImageWidth, out nImageHeight);
                }
                if (UFE_STATUS.ERR_SUCCESS != ufeRetval2)
                {
                    UFExtractor.GetErrorString(ufeRetval2, out m_strError);
                    tbxMessage.AppendText("UFExtractor LoadImage: " + m_strError + "\r\n");

                    return;
                }

                pictureBox2.Update();
                Graphics g = pictureBox2.CreateGraphics();
                Rectangle Rect = new Rectangle(0, 0, pictureBox2.Width, pictureBox2.Height);
                try
                {
                    UFExtractor.DrawImage(g, Rect, pImageBuffer, nImageWidth, nImageHeight);
                }
                finally
                {
                    g.Dispose();
                }
            }
        }
    }
}
