/*
 * Shows a bitmap in a borderless window that covers the primary screen, starting at the zoom and
 * scroll position taken from the caller's ImageArgs. The view is an offset (MainLeft, MainTop)
 * into the image scaled to imageWidth by imageHeight, and picImage_Paint draws the bitmap shifted
 * by that offset. The scroll bars, mouse drags and Shift/Control clicks change the offset or the
 * scale and then invalidate the picture box; zooming also rebuilds the scroll bar ranges through
 * UpdateScrollBars. Load must run first, because it sizes the controls and converts the caller's
 * scroll position.
 */
using System;
using System.Text;

namespace DocumentOrganizer
{
    public class frmImageFullscreen : CustomForm
    {
        /// <summary>
        /// Only stores the bitmap and the caller's view state; all geometry is worked out in Load.
        /// </summary>
        public frmImageFullscreen(System.Drawing.Bitmap bmp, ImageArgs imgargs_main)
        {
            InitializeComponent();
            bitmapMain = bmp;
            imageArgsMain = imgargs_main;
        }

        /// <summary>
        /// Set in Load and cleared in FormClosed, so it is non-null only while a loaded window is
        /// open.
        /// </summary>
        public static frmImageFullscreen Instance = null;

        private void frmImageFullscreen_Load(object sender, System.EventArgs e)
        {
            Instance = this;

            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            // The window sits at the screen origin with no border, so its client coordinates match
            // screen coordinates, which FocusPictureOnEnter relies on.
            this.Left = 0;
            this.Top = 0;
            this.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            this.Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

            picImage.Left = 0;
            picImage.Top = 0;
            if (!layoutInitialized)
            {
                // The picture box fills the client area minus the scroll bar strips, so the scroll
                // ranges below are measured against the visible area.
                picImage.Width = this.ClientRectangle.Width - vScrollBar.Width;
                picImage.Height = this.ClientRectangle.Height - hScrollBar.Height;

                hScrollBar.Left = 0;
                hScrollBar.Width = this.Width - vScrollBar.Width;
                hScrollBar.Top = this.Height - hScrollBar.Height;

                scale = imageArgsMain.Scale;
                imageWidth = imageArgsMain.Width;
                imageHeight = imageArgsMain.Height;

                // A range is negative when the image is smaller than the box; the MainLeft and
                // MainTop setters then clamp the offset to 0.
                int scrollRangeX = imageWidth - picImage.Width;
                int scrollRangeY = imageHeight - picImage.Height;

                // Gives this window the same fraction of its range as the caller's scroll
                // position, whose top reachable value is Maximum - LargeChange + 1. Example:
                // caller Left 50, Maximum 109 and LargeChange 10 give 50/100; with imageWidth 3000
                // and a 1900-pixel box, MainLeft = 1100 * 50 / 100 = 550. Multiplying before
                // dividing keeps integer precision.
                MainLeft = scrollRangeX * imageArgsMain.Left / (imageArgsMain.HScrollBar.Maximum - imageArgsMain.HScrollBar.LargeChange + 1);
                MainTop = scrollRangeY * imageArgsMain.Top / (imageArgsMain.VScrollBar.Maximum - imageArgsMain.VScrollBar.LargeChange + 1);
            }

            vScrollBar.Left = picImage.Right;
            vScrollBar.Top = 0;
            vScrollBar.Height = this.Height - hScrollBar.Height;

            // Must come after MainLeft and MainTop are set, because it copies them into the scroll
            // bar values.
            UpdateScrollBars();

            picImage.Invalidate();
        }

        private void frmImageFullscreen_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        private void frmImageFullscreen_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.ShiftKey || 
                e.KeyCode == System.Windows.Forms.Keys.ControlKey)
            {
                try
                {
                    System.Windows.Forms.Cursor previousCursor = picImage.Cursor;
                    // Shows a magnifier cursor while a zoom modifier is held. The previous cursor
                    // is disposed unless it is the shared default, and a failed resource load is
                    // ignored.
                    picImage.Cursor = new System.Windows.Forms.Cursor(new System.IO.MemoryStream(App.Resources.Resources2.MAGNIFY));
                    if (previousCursor != System.Windows.Forms.Cursors.Default)
                    {
                        previousCursor.Dispose();
                    }
                }
                catch
                {
                }
            }

            if(e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // Escape is the way out of the borderless window, and the caller receives OK.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void picImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics graphics = e.Graphics;

            graphics.Clear(picImage.BackColor);
            // Drawing at the negated offset puts pixel (MainLeft, MainTop) of the scaled image at
            // the top-left of the box. The width and height arguments do the scaling, so
            // bitmapMain itself is never resized.
            graphics.DrawImage(bitmapMain, -MainLeft, -MainTop, imageWidth, imageHeight);
        }

        /// <summary>
        /// Order matters here. Maximum is first set to the plain scroll range so the offset can be
        /// assigned as Value. Only then is it widened by LargeChange - 1, because user input can
        /// only reach Maximum - LargeChange + 1. Example: a range of 1100 gives LargeChange 110 and
        /// Maximum 1209, and 1209 - 110 + 1 = 1100. A disabled bar keeps its previous Maximum.
        /// </summary>
        private void UpdateScrollBars()
        {
            if (picImage.Width < imageWidth)
            {
                hScrollBar.Enabled = true;
                hScrollBar.Maximum = imageWidth - picImage.Width;
            }
            else
            {
                hScrollBar.Enabled = false;
            }

            if (picImage.Height < imageHeight)
            {
                vScrollBar.Enabled = true;
                vScrollBar.Maximum = imageHeight - picImage.Height;
            }
            else
            {
                vScrollBar.Enabled = false;
            }

            // Value throws when it falls outside Minimum..Maximum, and the bar then falls back to
            // 0.
            try
            {
                hScrollBar.Value = MainLeft;
            }
            catch
            {
                hScrollBar.Value = 0;
            }

            try
            {
                vScrollBar.Value = MainTop;
            }
            catch
            {
                vScrollBar.Value = 0;
            }

            try
            {
                hScrollBar.SmallChange = hScrollBar.Maximum / 10;
                hScrollBar.LargeChange = Math.Max(1, hScrollBar.Maximum / 10);
                if (hScrollBar.Enabled)
                {
                    hScrollBar.Maximum += hScrollBar.LargeChange - 1;
                }
            }
            catch { }

            try
            {
                vScrollBar.SmallChange = vScrollBar.Maximum / 10;
                vScrollBar.LargeChange = Math.Max(1, vScrollBar.Maximum / 10);
                if (vScrollBar.Enabled)
                {
                    vScrollBar.Maximum += vScrollBar.LargeChange - 1;
                }
            }
            catch { }
        }

        private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            vScrollBar.Focus();
            // The MainTop setter clamps the new value to the scroll range before the repaint.
            MainTop = e.NewValue;
            picImage.Invalidate();
        }

        private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            hScrollBar.Focus();
            MainLeft = e.NewValue;
            picImage.Invalidate();
        }

        /// <summary>
        /// Zoom factor relative to bitmapMain's own size. Load takes it from the caller, and each
        /// zoom click changes it by zoomStep.
        /// </summary>
        private float scale = 1.0f;

        private void picImage_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // ModifierKeys is compared for equality, so zoom needs exactly Shift or exactly
            // Control; both together, or neither, leave the click alone.
            if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Shift && System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control)
            {
                return;
            }

            float oldScale = scale;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                scale += zoomStep;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                float newScale;

                newScale = scale - zoomStep;

                // A click that would bring the scale to zero or below changes nothing.
                if (newScale > 0.0f)
                {
                    scale = newScale;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // The point under the cursor, in old scaled pixels, is the cursor position plus the
            // scroll value. Scaling it by scale / oldScale gives the same image point at the new
            // zoom. Example: e.X 400, scroll 200 and a zoom from 1.0 to 1.15 give 600 * 1.15 =
            // 690.
            int centerX = (int)((e.X + hScrollBar.Value) * scale / oldScale);
            int centerY = (int)((e.Y + vScrollBar.Value) * scale / oldScale);

            // The new size must be set before MainLeft and MainTop, because their setters clamp
            // against imageWidth and imageHeight.
            imageWidth = (int)(bitmapMain.Width * scale);
            imageHeight = (int)(bitmapMain.Height * scale);

            // Centres the clicked point in the box, and the setters keep the view inside the image
            // edges.
            MainLeft = centerX - picImage.Width / 2;
            MainTop = centerY - picImage.Height / 2;

            UpdateScrollBars();

            picImage.Invalidate();
        }

        private void frmImageFullscreen_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Instance = null;
        }

        /// <summary>
        /// When the cursor is over the picture box, gives a scroll bar the focus, keeping the
        /// horizontal one if it already has it. Bounds are in client coordinates and
        /// Cursor.Position is in screen coordinates; the two agree because Load puts this
        /// borderless form at the screen origin. An exception during the test falls through to the
        /// focus change.
        /// </summary>
        private void FocusPictureOnEnter(System.Windows.Forms.PictureBox pictureBox)
        {
            try
            {
                System.Drawing.Region region;
                
                region = new System.Drawing.Region(pictureBox.Bounds);

                if (region == null)
                {
                    return;
                }

                if (!region.IsVisible( System.Windows.Forms.Cursor.Position))
                {
                    return;
                }
            }
            catch { }

            if (pictureBox == picImage)
            {
                if (!hScrollBar.Focused)
                {
                    vScrollBar.Focus();
                }
            }
        }

        private void picImage_MouseEnter(object sender, System.EventArgs e)
        {
            FocusPictureOnEnter((System.Windows.Forms.PictureBox)sender);
        }

        /// <summary>
        /// A stored position of -1 marks that no drag is running.
        /// </summary>
        private void StopMovingPicture(ImageArgs imageArgs)
        {
            if (imageArgs == imageArgsMain)
            {
                MainMovingPicture = false;
                MainMovingPictureX = -1;
                MainMovingPictureY = -1;
            }
        }

        public bool _MainMovingPicture = false;
        /// <summary>
        /// Setting true shows the move cursor from resources, or keeps the current one if loading
        /// fails. Setting false clears the cursor so the picture box uses its parent's.
        /// </summary>
        public bool MainMovingPicture
        {
            get
            {
                return _MainMovingPicture;
            }
            set
            {
                if (value)
                {
                    try
                    {
                        picImage.Cursor = new System.Windows.Forms.Cursor(new System.IO.MemoryStream(App.Resources.Resources2.hmove));
                    }
                    catch
                    {
                    }
                }
                else
                {
                    picImage.Cursor = null;
                }

                _MainMovingPicture = value;
            }
        }

        private void picImage_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            StopMovingPicture(imageArgsMain);
        }

        /// <summary>
        /// Last mouse position seen during a drag, in picture box coordinates. MovePicture moves by
        /// the difference from it and then replaces it, so each event applies only its own step.
        /// </summary>
        public int MainMovingPictureX = -1;
        public int MainMovingPictureY = -1;

        private void picImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            StartMovingPicture(imageArgsMain, e);
        }

        private void StartMovingPicture(ImageArgs imageArgs, System.Windows.Forms.MouseEventArgs e)
        {
            // The view state is matched by reference against imageArgsMain, and only the left
            // button starts a drag.
            if (imageArgs == imageArgsMain)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    MainMovingPicture = true;
                    MainMovingPictureX = e.X;
                    MainMovingPictureY = e.Y;
                }
            }
        }

        private void picImage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MovePicture(imageArgsMain, e);
        }

        private void MovePicture(ImageArgs imageArgs, System.Windows.Forms.MouseEventArgs e)
        {
            if (imageArgs == imageArgsMain)
            {
                if (MainMovingPicture)
                {
                    try
                    {
                        if (hScrollBar.Enabled)
                        {
                            // Moving the mouse right lowers the offset, so the image follows the
                            // cursor. Example: Value 300, last X 500 and now X 520 give 280. The
                            // upper clamp, Maximum - LargeChange + 1, is the true range once
                            // UpdateScrollBars has widened Maximum.
                            int newLeft = hScrollBar.Value + MainMovingPictureX - e.X;

                            if (newLeft > hScrollBar.Maximum - hScrollBar.LargeChange + 1)
                            {
                                hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
                            }
                            else if (newLeft < 0)
                            {
                                hScrollBar.Value = 0;
                            }
                            else
                            {
                                hScrollBar.Value = newLeft;
                            }

                            MainLeft = hScrollBar.Value;
                        }
                    }
                    catch
                    {
                        // If a Value assignment throws, this axis returns to the start.
                        hScrollBar.Value = 0;
                        MainLeft = hScrollBar.Value;
                    }

                    try
                    {
                        if (vScrollBar.Enabled)
                        {
                            int newTop = vScrollBar.Value + MainMovingPictureY - e.Y;

                            if (newTop < 0)
                            {
                                vScrollBar.Value = 0;
                            }
                            else if (newTop > vScrollBar.Maximum - vScrollBar.LargeChange + 1)
                            {
                                vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
                            }
                            else
                            {
                                vScrollBar.Value = newTop;
                            }

                            MainTop = vScrollBar.Value;
                        }
                    }
                    catch
                    {
                        vScrollBar.Value = 0;
                        MainTop = vScrollBar.Value;
                    }

                    MainMovingPictureX = e.X;
                    MainMovingPictureY = e.Y;
                    picImage.Invalidate();
                }
            }
        }

        /// <summary>
        /// Horizontal offset in scaled pixels, clamped to 0..imageWidth - picImage.Width, or 0 when
        /// the image fits. Example: imageWidth 3000 with a 1900-pixel box turns 1500 into 1100 and
        /// -5 into 0.
        /// </summary>
        public int MainLeft
        {
            get
            {
                return mainLeft;
            }
            set
            {
                if (value <= 0)
                {
                    mainLeft = 0;
                }
                else if (picImage.Width >= imageWidth)
                {
                    mainLeft = 0;
                }
                else if (value > (imageWidth - picImage.Width))
                {
                    mainLeft = imageWidth - picImage.Width;
                }
                else
                {
                    mainLeft = value;
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of MainLeft, clamped the same way against imageHeight and the box
        /// height.
        /// </summary>
        public int MainTop
        {
            get
            {
                return mainTop;
            }
            set
            {
                if (value <= 0)
                {
                    mainTop = 0;
                }
                else if (picImage.Height >= imageHeight)
                {
                    mainTop = 0;
                }
                else if (value > (imageHeight - picImage.Height))
                {
                    mainTop = imageHeight - picImage.Height;
                }
                else
                {
                    mainTop = value;
                }
            }
        }

        private void frmImageFullscreen_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.ShiftKey || e.KeyCode == System.Windows.Forms.Keys.ControlKey)
            {
                // Releasing a zoom modifier gives the picture box its parent's cursor again.
                picImage.Cursor = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the picture box, label and scroll bars, applies their layout from the form's
        /// resources, and wires up the mouse, paint, scroll, load, close and key handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImageFullscreen));
            this.picImage = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.picImage, App.Resources.StringResources3.GetString(13440));
            this.picImage.Name = App.Resources.StringResources3.GetString(13440);
            this.picImage.TabStop = false;
            this.picImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseMove);
            this.picImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseClick);
            this.picImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseDown);
            this.picImage.Paint += new System.Windows.Forms.PaintEventHandler(this.picImage_Paint);
            this.picImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseUp);
            this.picImage.MouseEnter += new System.EventHandler(this.picImage_MouseEnter);
            resources.ApplyResources(this.lblInfo, App.Resources.StringResources3.GetString(9971));
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Name = App.Resources.StringResources3.GetString(9971);
            resources.ApplyResources(this.hScrollBar, App.Resources.StringResources3.GetString(13457));
            this.hScrollBar.Name = App.Resources.StringResources3.GetString(13457);
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
            resources.ApplyResources(this.vScrollBar, App.Resources.StringResources3.GetString(13472));
            this.vScrollBar.Name = App.Resources.StringResources3.GetString(13472);
            this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
            resources.ApplyResources(this, App.Resources.StringResources3.GetString(9940));
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.hScrollBar);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = App.Resources.StringResources3.GetString(13487);
            this.Load += new System.EventHandler(this.frmImageFullscreen_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImageFullscreen_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmImageFullscreen_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmImageFullscreen_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImageFullscreen_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.HScrollBar hScrollBar;
        private System.Windows.Forms.VScrollBar vScrollBar;
        /// <summary>
        /// The source image at its own size; every zoom level is drawn from it.
        /// </summary>
        private System.Drawing.Bitmap bitmapMain = null;
        private System.Drawing.Bitmap bitmapSecond = null;
        /// <summary>
        /// Supplies the starting scale, size and scroll position, and is the reference the drag
        /// methods compare against.
        /// </summary>
        private ImageArgs imageArgsMain = null;
        private ImageArgs imageArgsSecond = null;
        /// <summary>
        /// While this is false, Load computes the initial layout and converts the caller's scroll
        /// position.
        /// </summary>
        private bool layoutInitialized = false;
        private int mainLeft = 0;
        private int mainTop = 0;
        /// <summary>
        /// Size of the image at the current scale, passed to DrawImage and used as the clamp limit
        /// for the offsets.
        /// </summary>
        private int imageWidth = 0;
        private int imageHeight = 0;
        private int secondLeft = 0;
        private int secondTop = 0;

        private float secondScale = 1.0f;
        /// <summary>
        /// Amount of zoom added or removed by each Shift/Control click.
        /// </summary>
        private float zoomStep = 0.15f;

        private System.ComponentModel.IContainer components = null;
    }
}
