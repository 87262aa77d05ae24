using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class ImageTests
    {
        // A white picture with a red block in its top left corner and a gray band along its bottom.
        static string MakeImage(string name, int width, int height)
        {
            string path = Path.Combine(TestApp.DataFolder, "pictures", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
                    g.FillRectangle(new SolidBrush(Color.FromArgb(100, 100, 100)), 0, height - 10, width, 10);
                }
                bitmap.Save(path, global::App.Resources.FileHelper.GetImageFormat(path));
            }
            return path;
        }

        // Answers the next file dialog with a path typed into its name box, as a user does. It waits
        // a moment first: Mono's dialog hangs when closed while it still makes thumbnails of pictures.
        static void AnswerFile(FileDialog dialog, string path)
        {
            TestApp.OnDialog<Form>(f =>
            {
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                TestApp.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                TestApp.Get<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        // Adds the file through the tree's "media file" item (ctiLink / ctiFolderMedia).
        static DocumentTreeNode AddImage(frmMain main, string path)
        {
            AnswerFile(TestApp.Get<OpenFileDialog>(main, "openDocumentDialog"), path);
            TestApp.Call(main, "AddFileNodeFromDialog", null, EventArgs.Empty);
            return (DocumentTreeNode)main.tvDocuments.SelectedNode;
        }

        static void Click(frmMain main, TreeNode node)
        {
            TestApp.Call(main, "OnDocumentNodeClick", main.tvDocuments, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        static Bitmap Shown(frmMain main) { return (Bitmap)main.PicBox.MainImageArgs.bmp; }

        static void Mouse(frmMain main, string handler, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            TestApp.Call(main.PicBox, handler, TestApp.Get<PictureBox>(main.PicBox, "picMain"), new MouseEventArgs(button, 1, x, y, 0));
        }

        static void Log(string s) { File.AppendAllText("/tmp/image/log.txt", s + "\n"); }

        static Bitmap Load(string path) { return ImageLoader.LoadBitmap(path); }

        [Fact]
        public void Explore()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode a = AddImage(main, MakeImage("a.png", 120, 80));
            DocumentTreeNode b = AddImage(main, MakeImage("b.bmp", 300, 500));
            Log("a " + a.IsImage + " b " + b.IsImage + " vis " + main.PicBox.Visible + " " + Shown(main).Size + " info " + main.PicBox.txtMainInfo.Text + " scale " + main.PicBox.MainImageArgs.Scale + " pic " + TestApp.Get<PictureBox>(main.PicBox, "picMain").Size);
            Click(main, a);
            Log("a shown " + Shown(main).Size + " scale " + main.PicBox.MainImageArgs.Scale);
            TestApp.Call(main.PicBox, "tiMainRuler_Click", null, EventArgs.Empty);
            Log("ruler " + main.PicBox.rlMainHorizontal.Visible);
            float s0 = main.PicBox.MainImageArgs.Scale;
            TestApp.Call(main.PicBox, "tiMainToolsBrightnessContrast_Click", null, EventArgs.Empty);
            Mouse(main, "picMain_MouseClick", 20, 20);
            Log("zoom in " + s0 + " -> " + main.PicBox.MainImageArgs.Scale);
            Mouse(main, "picMain_MouseClick", 20, 20, MouseButtons.Right);
            Log("zoom out " + main.PicBox.MainImageArgs.Scale);
            main.PicBox.ZoomInZoomOut = false;

            TestApp.Call(main.PicBox, "tiMainRotateFlipX_Click", null, EventArgs.Empty);
            Log("rot " + Shown(main).Size + " " + Shown(main).GetPixel(79, 0) + " save " + main.PicBox.tiMainSave.Enabled);
            TestApp.Call(main.PicBox, "tiMainSave_Click", null, EventArgs.Empty);
            Log("saved " + Load(a.FullFilepath).Size);
            TestApp.Call(main.PicBox, "tiMainUndo_Click", null, EventArgs.Empty);
            TestApp.Call(main.PicBox, "tiMainRotateLeft_Click", null, EventArgs.Empty);
            Log("flip " + Shown(main).Size + " " + Shown(main).GetPixel(119, 0));
            string copy = Path.Combine(TestApp.DataFolder, "pictures/copy.png");
            AnswerFile(TestApp.Get<SaveFileDialog>(main.PicBox, "sfdMain"), copy);
            TestApp.Call(main.PicBox, "tiMainSaveAs_Click", null, EventArgs.Empty);
            Log("saveas " + File.Exists(copy) + (File.Exists(copy) ? " " + Load(copy).GetPixel(119, 0) : ""));

            TestApp.Call(main.PicBox, "tiMainEffectsInvertBackground_Click", null, EventArgs.Empty);
            Log("invert " + Shown(main).GetPixel(119, 0) + Shown(main).GetPixel(50, 30));
            TestApp.Call(main.PicBox, "tiMainEffectsUnsharpMask_Click", null, EventArgs.Empty);
            Log("bw " + Shown(main).GetPixel(119, 0));
            TestApp.Call(main.PicBox, "tiMainEffectsSepiaBackground_Click", null, EventArgs.Empty);
            Log("sharp " + Shown(main).GetPixel(119, 0) + Shown(main).GetPixel(50, 69) + Shown(main).GetPixel(50, 70) + Shown(main).PixelFormat);
            TestApp.Call(main.PicBox, "tiMainReload_Click", null, EventArgs.Empty);
            Log("reload " + Shown(main).Size + Shown(main).GetPixel(79, 0));

            PictureBox pm = TestApp.Get<PictureBox>(main.PicBox, "picMain");
            main.PicBox.MainImageArgs.InSetBrightnessContrastGamma = true;
            try { using (Graphics g = pm.CreateGraphics()) main.PicBox.PaintImage(g, main.PicBox.MainImageArgs); Log("paint screen ok, image " + (pm.Image != null)); } catch (Exception ex) { Log("paint screen " + ex); }
            Bitmap tb = new Bitmap(pm.Width, pm.Height);
            try { using (Graphics g = Graphics.FromImage(tb)) main.PicBox.PaintImage(g, main.PicBox.MainImageArgs); Log("paint bmp ok " + tb.GetPixel(20, 20) + tb.GetPixel(300, 300)); } catch (Exception ex) { Log("paint bmp " + ex); }
            main.PicBox.MainImageArgs.InSetBrightnessContrastGamma = false;
            TestApp.OnDialog<frmImageBrightnessContrast>(f =>
            {
                TestApp.Get<TrackBar>(f, "tbBrightness").Value = 20;
                TestApp.Call(f, "tbValues_Scroll", null, EventArgs.Empty);
                TestApp.Call(f, "btnOK_Click", null, EventArgs.Empty);
            });
            TestApp.Call(main.PicBox, "tiMainEffectsNormalBackground_Click", null, EventArgs.Empty);
            Log("bright " + Shown(main).GetPixel(40, 115) + " " + main.PicBox.MainImageArgs.InSetBrightnessContrastGamma);

            TestApp.Call(main.PicBox, "tiMainRotateRight_Click", null, EventArgs.Empty);
            float sc = main.PicBox.MainImageArgs.Scale;
            Mouse(main, "picMain_MouseDown", 10, 10);
            Mouse(main, "picMain_MouseMove", 50, 40);
            Mouse(main, "picMain_MouseUp", 50, 40);
            Mouse(main, "picMain_MouseClick", 50, 40);
            Mouse(main, "picMain_MouseDown", 20, 20);
            Mouse(main, "picMain_MouseUp", 20, 20);
            Mouse(main, "picMain_MouseClick", 20, 20);
            Log("crop scale " + sc + " " + Shown(main).Size);

            Form preview = null;
            TestApp.OnDialog<Form>(f => { preview = f; Log("preview " + f.Text + " " + f.Controls[0].Controls.Count); f.Close(); });
            TestApp.Call(main.PicBox, "tiMainPrintPreview_Click", null, EventArgs.Empty);

            TestApp.OnDialog<frmImageFullscreen>(f =>
            {
                Log("full " + f.Bounds + " " + Screen.PrimaryScreen.Bounds + " pic " + TestApp.Get<PictureBox>(f, "picImage").Bounds + " lbl " + TestApp.Get<Label>(f, "lblInfo").Bounds);
                TestApp.Call(f, "frmImageFullscreen_KeyDown", f, new KeyEventArgs(Keys.Escape));
            });
            TestApp.Call(main.PicBox, "btnFullscreen_Click", null, EventArgs.Empty);
            Log("full closed " + (frmImageFullscreen.Instance == null));

            main.PicBox.txtMainComments.Text = "taken in spring";
            Click(main, b);
            Log("b comments '" + main.PicBox.txtMainComments.Text + "' a " + a.Comments);

            Log("a dirty " + a.IsDirty + " rtf " + (a.Rtf ?? "null"));
            TestApp.Close(main);
            Log("a file after close: " + File.ReadAllBytes(a.FullFilepath).Length + " " + System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(a.FullFilepath).Take(20).ToArray()));
            main = TestApp.Restart();
            Log("restart " + TestApp.Root(main).Nodes.Count);
            File.WriteAllText(Path.Combine(TestApp.DataFolder, "pictures/broken.png"), "not a picture");
            try
            {
                DocumentTreeNode c = AddImage(main, Path.Combine(TestApp.DataFolder, "pictures/broken.png"));
                Log("broken " + c.IsImage + " vis " + main.PicBox.Visible);
            }
            catch (Exception ex) { Log("broken threw " + ex); }
            TestApp.Close(main, DialogResult.No);
        }
    }
}
