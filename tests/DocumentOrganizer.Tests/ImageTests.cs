/*
 * Drives the main window's picture viewer: each test writes a picture file with a known layout,
 * adds it as a tree node by answering the open dialog, then presses menu items or raises mouse
 * events by reflection. It then checks the shown bitmap, the scale, the scroll position or the
 * saved file. MakeImage's red corner block and gray bottom band give fixed pixels against which
 * rotations, crops and effects are checked. AnswerFile has to be called before the action that
 * opens the dialog, because it registers a handler for the next dialog rather than acting at once.
 * Each test ends by closing the main window and answering its save question.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DocumentOrganizer.Tests
{
    public class ImageTests
    {
        /// <summary>
        /// Colour of the bottom band; the brightness test requires a band pixel's red channel to
        /// rise above this 100 by more than 30.
        /// </summary>
        static readonly Color Gray = Color.FromArgb(100, 100, 100);

        // A white picture with a red block in its top left corner and a gray band along its bottom.
        static string MakeImage(string name, int width, int height)
        {
            // Pictures go into a pictures subfolder of the test data folder, which is created
            // before the bitmap is saved into it.
            string path = Path.Combine(TestApp.DataFolder, "pictures", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    // This 10 by 10 red block at 0,0 is what the rotate and crop tests follow; for
                    // example, after Rotate Right a 120x80 picture becomes 80x120 with the block
                    // at the top right, pixel 79, 0.
                    g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
                    // The band covers the last 10 rows across the full width, so the bottom right
                    // pixel (119, 79 in a 120x80 picture) is gray.
                    g.FillRectangle(new SolidBrush(Gray), 0, height - 10, width, 10);
                }
                // The save format is looked up from the path by the app's FileHelper rather than
                // fixed here, so .png and .bmp names are both covered.
                bitmap.Save(path, global::App.Resources.FileHelper.GetImageFormat(path));
            }
            return path;
        }

        // Answers the next file dialog with a path typed into its name box, as a user does. It waits
        // a moment first: Mono's dialog hangs when closed while it still makes thumbnails of pictures.
        static void AnswerFile(FileDialog dialog, string path)
        {
            // The handler passed to TestApp.OnDialog runs on the dialog once it opens, so it has
            // to be registered before the caller triggers the dialog.
            TestApp.OnDialog<Form>(f =>
            {
                // 20 rounds of 50 ms give about one second, and DoEvents keeps the dialog's
                // messages flowing during the wait.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                // The dialog's private controls are found by name; typing the path into the name
                // box and clicking open/save accepts the file the way a user does.
                TestApp.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                TestApp.Get<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        // Adds the file as the tree's "media file" items do (ctiLink, ctiFolderMedia).
        static DocumentTreeNode AddImage(frmMain main, string path)
        {
            // The answer is set up before the click because the dialog opens during it; afterwards
            // the added node is read back as the tree's selection.
            AnswerFile(TestApp.Get<OpenFileDialog>(main, "openDocumentDialog"), path);
            TestApp.Click(main, "ctiLink");
            return (DocumentTreeNode)main.tvDocuments.SelectedNode;
        }

        static void Click(frmMain main, TreeNode node)
        {
            // Calls the form's node click handler directly with a single left click at 0,0, which
            // shows that node's content as a click on the tree would.
            TestApp.Call(main, "OnDocumentNodeClick", main.tvDocuments, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        // Raises the picture's mouse event (OnMouseDown, OnMouseMove, OnMouseUp, OnMouseClick) at x, y.
        static void Mouse(frmMain main, string raise, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // The event is raised on the picMain PictureBox inside main.PicBox, with a click count
            // of one and no wheel delta.
            TestApp.Call(TestApp.Get<PictureBox>(main.PicBox, "picMain"), raise, new MouseEventArgs(button, 1, x, y, 0));
        }

        // Marks from the first point to the second (press, drag, release), then clicks inside the mark.
        static void Crop(frmMain main, int x0, int y0, int x1, int y1)
        {
            Mouse(main, "OnMouseDown", x0, y0);
            Mouse(main, "OnMouseMove", x1, y1);
            Mouse(main, "OnMouseUp", x1, y1);
            Mouse(main, "OnMouseClick", x1, y1);
            // The second press, release and click at 50,50 land inside the mark, and that click
            // applies the crop; both crops in these tests start at or above 20,20 and end past
            // 50,50, so the point is inside the mark.
            Mouse(main, "OnMouseDown", 50, 50);
            Mouse(main, "OnMouseUp", 50, 50);
            Mouse(main, "OnMouseClick", 50, 50);
        }

        // Drags the scroll bar's thumb as far as it goes, as a user does.
        static void DragToEnd(ScrollBar bar)
        {
            // The thumb's rectangle comes by reflection from the non-public ThumbPos property, and
            // the press lands at its centre.
            Rectangle thumb = (Rectangle)typeof(ScrollBar).GetProperty("ThumbPos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar, null);
            int x = thumb.X + thumb.Width / 2, y = thumb.Y + thumb.Height / 2;
            TestApp.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            // Moving 5000 pixels right and down from the thumb carries it past the end of either a
            // horizontal or a vertical bar, so the bar ends at its furthest position.
            TestApp.Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + 5000, y + 5000, 0));
            TestApp.Call(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + 5000, y + 5000, 0));
        }

        /// <summary>
        /// The bitmap currently displayed, taken from the picture view's image arguments rather
        /// than from a file.
        /// </summary>
        static Bitmap Shown(frmMain main) { return (Bitmap)main.PicBox.MainImageArgs.bmp; }

        /// <summary>
        /// Reads the file back through the app's ImageLoader, so asserts on it check what was
        /// written to disk, not the display.
        /// </summary>
        static Bitmap Saved(string path) { return ImageLoader.LoadBitmap(path); }

        /// <summary>
        /// Thresholds rather than an exact match accept near-red shades as well as pure 255, 0, 0.
        /// </summary>
        static bool IsRed(Color c) { return c.R > 200 && c.G < 60 && c.B < 60; }

        [Fact]
        public void AnImageNodeShowsWithRulersAndZooms()
        {
            frmMain main = TestApp.Start();
            DocumentTreeNode wide = AddImage(main, MakeImage("wide.png", 120, 80));
            DocumentTreeNode tall = AddImage(main, MakeImage("tall.bmp", 300, 500));

            Assert.True(wide.IsImage && tall.IsImage);
            Assert.True(main.PicBox.Visible);
            // The last added node stays shown, so the tall 300x500 picture is displayed and the
            // info text reports "300 x 500".
            Assert.Equal(new Size(300, 500), Shown(main).Size);
            Assert.Contains("300 x 500", main.PicBox.txtMainInfo.Text);
            Click(main, wide);
            Assert.Equal(new Size(120, 80), Shown(main).Size);
            TestApp.Click(main.PicBox, "tiMainRuler");
            Assert.True(main.PicBox.rlMainHorizontal.Visible && main.PicBox.rlMainVertical.Visible);
            // Scale of the wide picture before any zoom; the zoom checks below compare against it.
            float fit = main.PicBox.MainImageArgs.Scale;
            TestApp.Click(main.PicBox, "tiMainToolsZoom");
            // With the Zoom tool on, a left click zooms in and a right click zooms out; after one
            // zoom in, two zoom outs must bring the scale below this starting value.
            Mouse(main, "OnMouseClick", 20, 20);
            Assert.True(main.PicBox.MainImageArgs.Scale > fit);
            Mouse(main, "OnMouseClick", 20, 20, MouseButtons.Right);
            Mouse(main, "OnMouseClick", 20, 20, MouseButtons.Right);
            Assert.True(main.PicBox.MainImageArgs.Scale < fit);
            TestApp.Click(main.PicBox, "tiMainToolsFitToWindow");
            PictureBox box = TestApp.Get<PictureBox>(main.PicBox, "picMain");
            // Fit to window takes the smaller of the width and height ratios so the whole 120x80
            // picture fits; for example, a 600x300 box gives min(5, 3.75) = 3.75.
            Assert.Equal(Math.Min(box.Width / 120f, box.Height / 80f), main.PicBox.MainImageArgs.Scale);

            AddImage(main, MakeImage("big.png", 3000, 2000));
            ImageArgs args = main.PicBox.MainImageArgs;
            // Five zoom outs on the 3000x2000 picture must still leave a scale above zero.
            for (int i = 0; i < 5; i++) Mouse(main, "OnMouseClick", 20, 20, MouseButtons.Right);   // Zoom is still on
            Assert.True(args.Scale > 0f);
            TestApp.Click(main.PicBox, "tiMainToolsFitToWindow");
            fit = args.Scale;
            main.PicBox.tbMain.Value = 1600;                                 // the zoom bar at actual size keeps the middle in view
            TestApp.Call(main.PicBox.tbMain, "OnScroll", EventArgs.Empty);
            Assert.Equal(1f, args.Scale);
            // The view's centre in picture pixels is (Left + half the box width) / scale; it has
            // to lie within 2 pixels of the fitted view's centre, which is half the box width /
            // fit when Left is 0 there.
            Assert.InRange((args.Left + box.Width / 2) / args.Scale - (box.Width / 2) / fit, -2f, 2f);
            DragToEnd(TestApp.Get<HScrollBar>(main.PicBox, "hsbMain"));       // the scroll bars reach the far edges
            DragToEnd(TestApp.Get<VScrollBar>(main.PicBox, "vsbMain"));
            // At scale 1 the left edge can go no further than the picture width minus the box
            // width; for example, an 800 pixel box gives 3000 - 800 = 2200.
            Assert.Equal(3000 - box.Width, args.Left);
            Assert.Equal(2000 - box.Height, args.Top);
            TestApp.Click(main.PicBox, "tiMainToolsZoomArea");               // Tools › Zoom Area, the second corner above the first
            // Clicking 200,200 and then 100,100 puts the second corner above and to the left of
            // the first; the test only requires the scale to stay positive.
            Mouse(main, "OnMouseClick", 200, 200);
            Mouse(main, "OnMouseClick", 100, 100);
            Assert.True(args.Scale > 0f);
            // DialogResult.No answers the save question that the close asks.
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void RotateEffectsBrightnessAndCropChangeThePicture()
        {
            frmMain main = TestApp.Start();
            AddImage(main, MakeImage("photo.png", 120, 80));

            TestApp.Click(main.PicBox, "tiMainRotateRight");
            // Rotate Right turns 120x80 into 80x120 and moves the red block from the top left to
            // the top right, pixel 79, 0.
            Assert.Equal(new Size(80, 120), Shown(main).Size);
            Assert.True(IsRed(Shown(main).GetPixel(79, 0)));
            // An edit enables both Undo and Save; each Undo below restores the 120x80 original
            // before the next edit.
            Assert.True(main.PicBox.tiMainUndo.Enabled && main.PicBox.tiMainSave.Enabled);
            TestApp.Click(main.PicBox, "tiMainUndo");
            Assert.Equal(new Size(120, 80), Shown(main).Size);
            TestApp.Click(main.PicBox, "tiMainRotate180");
            // Rotate 180 moves the top left block to the bottom right, pixel 119, 79, which was
            // gray before.
            Assert.True(IsRed(Shown(main).GetPixel(119, 79)));
            TestApp.Click(main.PicBox, "tiMainUndo");

            TestApp.Click(main.PicBox, "tiMainEffectsInvertBackground");     // Effects › Inverted Background
            Color inverted = Shown(main).GetPixel(0, 0);
            // The top left pixel is red (255, 0, 0), so once inverted it reads 0, 255, 255.
            Assert.True(inverted.R == 0 && inverted.G == 255 && inverted.B == 255);
            TestApp.Click(main.PicBox, "tiMainUndo");
            TestApp.Click(main.PicBox, "tiMainEffectsBlackWhite");
            Color gray = Shown(main).GetPixel(0, 0);
            // Black and white turns the red pixel into an equal gray darker than 200, which tells
            // it apart from white.
            Assert.True(gray.R == gray.G && gray.G == gray.B && gray.R < 200);
            TestApp.Click(main.PicBox, "tiMainUndo");

            // The brightness dialog's answer is registered before the menu click opens it;
            // OnScroll is raised by hand because setting Value alone does not raise the Scroll
            // event.
            TestApp.OnDialog<frmImageBrightnessContrast>(f =>
            {
                TestApp.Get<TrackBar>(f, "tbBrightness").Value = 20;
                TestApp.Call(TestApp.Get<TrackBar>(f, "tbBrightness"), "OnScroll", EventArgs.Empty);
                TestApp.Click(f, "btnOK");
            });
            TestApp.Click(main.PicBox, "tiMainEffectsBrightnessContrast");
            // Pixel 60, 75 lies in the gray band (rows 70 to 79), so brightness 20 has to lift its
            // red channel above 130.
            Assert.True(Shown(main).GetPixel(60, 75).R > Gray.R + 30);
            // This flag has to be false once the dialog has closed with OK.
            Assert.False(main.PicBox.MainImageArgs.InSetBrightnessContrastGamma);

            // Rotate › Crop: press, drag and release to mark, then click inside the mark
            TestApp.Click(main.PicBox, "tiMainCrop");
            // The scale at marking time converts screen distances to picture pixels; a 200x100
            // mark at scale 2 crops to (int)(200/2) by (int)(100/2) = 100x50.
            float scale = main.PicBox.MainImageArgs.Scale;
            Crop(main, 0, 0, 200, 100);
            Assert.Equal(new Size((int)(200 / scale), (int)(100 / scale)), Shown(main).Size);
            // The mark starts at 0,0, so the result keeps the red block at its top left.
            Assert.True(IsRed(Shown(main).GetPixel(0, 0)));

            // a mark dragged past the picture's edge crops up to the edge
            TestApp.Click(main.PicBox, "tiMainUndo");
            // After the undo, Fit to window resets the scale and crop mode is turned on again.
            TestApp.Click(main.PicBox, "tiMainToolsFitToWindow");
            TestApp.Click(main.PicBox, "tiMainCrop");
            scale = main.PicBox.MainImageArgs.Scale;
            // The original's bottom right pixel lies in the gray band; after a crop clipped at the
            // edges it has to remain the bottom right pixel.
            Color band = Shown(main).GetPixel(119, 79);
            Crop(main, 20, 20, 5000, 5000);
            // Only the start point trims: 20 screen pixels at scale s remove (int)(20/s) picture
            // pixels from the left and the top; for example, scale 4 removes 5 and leaves 115x75.
            Assert.Equal(new Size(120 - (int)(20 / scale), 80 - (int)(20 / scale)), Shown(main).Size);
            Assert.Equal(band, Shown(main).GetPixel(Shown(main).Width - 1, Shown(main).Height - 1));
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void SaveSaveAsPreviewAndCommentsKeepTheirResults()
        {
            frmMain main = TestApp.Start();
            string wide = MakeImage("wide.png", 120, 80);
            string tall = MakeImage("tall.bmp", 300, 500);
            DocumentTreeNode first = AddImage(main, wide);
            DocumentTreeNode second = AddImage(main, tall);

            TestApp.Click(main.PicBox, "tiMainRotateRight");                 // Rotate › Rotate Right, then Save
            TestApp.Click(main.PicBox, "tiMainSave");
            // Save writes over tall.bmp: the 300x500 picture rotated right is 500x300, with the
            // red block at the top right, pixel 499, 0.
            using (Bitmap saved = Saved(tall))
            {
                Assert.Equal(new Size(500, 300), saved.Size);
                Assert.True(IsRed(saved.GetPixel(499, 0)));
            }
            // Clicking the first node shows wide.png; Rotate Left turns 120x80 into 80x120, with
            // the red block at the bottom left, pixel 0, 119.
            Click(main, first);
            TestApp.Click(main.PicBox, "tiMainRotateLeft");                  // Rotate › Rotate Left, then Save As
            string copy = Path.Combine(TestApp.DataFolder, "pictures", "copy.png");
            // The save dialog's answer is registered before Save As opens it, so copy.png is
            // written beside the other pictures.
            AnswerFile(TestApp.Get<SaveFileDialog>(main.PicBox, "sfdMain"), copy);
            TestApp.Click(main.PicBox, "tiMainSaveAs");
            using (Bitmap saved = Saved(copy))
            {
                Assert.Equal(new Size(80, 120), saved.Size);
                Assert.True(IsRed(saved.GetPixel(0, 119)));
            }
            // Save As leaves the source file at its original 120x80.
            Assert.Equal(new Size(120, 80), Saved(wide).Size);

            // Set inside the preview handler, because the preview form is read and closed there.
            bool printed = false;
            TestApp.OnDialog<Form>(f =>
            {
                // The preview's page image is the first PictureBox inside the form's first
                // control.
                Bitmap page = (Bitmap)f.Controls[0].Controls.OfType<PictureBox>().First().Image;
                // Scans every fourth row at x 110 for red instead of checking one pixel, since
                // where the picture lands on the page is not fixed here.
                printed = Enumerable.Range(0, page.Height / 4).Any(y => IsRed(page.GetPixel(110, y * 4)));
                f.Close();
            });
            TestApp.Click(main.PicBox, "tiMainPrintPreview");
            Assert.True(printed);

            // Typing a comment and then clicking another node stores the comment on the first
            // node.
            main.PicBox.txtMainComments.Text = "taken in spring";
            Click(main, second);
            Assert.Equal("taken in spring", first.Comments);
            TestApp.Close(main);
            Assert.Equal(new Size(120, 80), Saved(wide).Size);      // the picture file is not written over

            main = TestApp.Restart();
            // After the restart the tree is reloaded, and the first root child with text "wide" is
            // the node whose comment has to have survived.
            DocumentTreeNode again = TestApp.Root(main).Nodes.Cast<DocumentTreeNode>().First(n => n.Text == "wide");
            Click(main, again);
            Assert.Equal("taken in spring", main.PicBox.txtMainComments.Text);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void FullScreenFillsTheScreenAndClosesOnEscape()
        {
            frmMain main = TestApp.Start();
            AddImage(main, MakeImage("photo.png", 640, 400));

            Rectangle bounds = Rectangle.Empty;
            // The handler runs while the full screen form is open: it records the form's bounds,
            // checks that the form is the static Instance, then closes it with Escape.
            TestApp.OnDialog<frmImageFullscreen>(f =>
            {
                bounds = f.Bounds;
                Assert.Same(f, frmImageFullscreen.Instance);
                TestApp.Call(f, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            });
            TestApp.Click(main.PicBox, "btnFullscreen");

            // Full screen covers exactly the primary screen, and Escape clears Instance.
            Assert.Equal(Screen.PrimaryScreen.Bounds, bounds);
            Assert.Null(frmImageFullscreen.Instance);

            AddImage(main, MakeImage("big.png", 3000, 2000));
            // Actual size on a 3000x2000 picture leaves the full screen view room to scroll in
            // both directions.
            TestApp.Click(main.PicBox, "tiMainToolsActualSize");
            int[] far = null;
            TestApp.OnDialog<frmImageFullscreen>(f =>
            {
                DragToEnd(TestApp.Get<HScrollBar>(f, "hScrollBar"));           // the scroll bars reach the far edges
                DragToEnd(TestApp.Get<VScrollBar>(f, "vScrollBar"));
                PictureBox picture = TestApp.Get<PictureBox>(f, "picImage");
                // Values are gathered inside the handler, before Escape closes the form, and
                // compared once the dialog returns; MainLeft and MainTop have to equal the picture
                // size minus the picture box size.
                far = new[] { 3000 - picture.Width, f.MainLeft, 2000 - picture.Height, f.MainTop };
                TestApp.Call(f, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            });
            TestApp.Click(main.PicBox, "btnFullscreen");
            Assert.Equal(far[0], far[1]);
            Assert.Equal(far[2], far[3]);
            TestApp.Close(main, DialogResult.No);
        }

        [Fact]
        public void AFileThatIsNoPictureIsReported()
        {
            frmMain main = TestApp.Start();
            string broken = Path.Combine(TestApp.DataFolder, "pictures", "broken.png");
            Directory.CreateDirectory(Path.GetDirectoryName(broken));
            // Plain text saved under a .png name gives a file that cannot be decoded as a picture.
            File.WriteAllText(broken, "not a picture");

            // Adding it has to throw ArgumentException, yet the selected node is still an image
            // node and the picture view stays hidden.
            Exception error = Record.Exception(() => AddImage(main, broken));
            Assert.IsType<ArgumentException>(error);
            Assert.True(((DocumentTreeNode)main.tvDocuments.SelectedNode).IsImage);
            Assert.False(main.PicBox.Visible);
            TestApp.Close(main, DialogResult.No);
        }
    }
}
