/*
 * Shows one image file with panning, zooming, cropping, rotating, colour effects, rulers, printing
 * and saving. All view state for the image sits in the ImageArgs object held in MainImageArgs.
 * Handlers change its scale, offsets and mode fields and then invalidate the picture box, whose
 * Paint handler redraws everything through PaintImage. Mouse input drives two small state
 * machines: ZoomMode runs 1, 2, 0 for an area zoom, and CropMode runs 1, 2, 3, 0 for a crop. The
 * ZoomInZoomOut and SmartZoom flags make each click step the scale; the menu or a held Ctrl or
 * Shift key sets them. Each edit clones bmp into UndoBmp before changing it, so Undo can restore
 * one step. MainImageArgs must be built, by the filepath constructor or LoadPhoto, before most
 * handlers run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using AForge.Imaging.Filters;
using App.Resources;
using Lyquidity.UtilityLibrary.Controls;
namespace DocumentOrganizer
{
	public class ucCustomPictureBox : UserControl
	{
		/// <summary>
		/// Shared view state for the displayed image. It stays null until the filepath constructor
		/// or LoadPhoto runs; some handlers check for null and the rest assume it is set.
		/// </summary>
		public ImageArgs MainImageArgs;

		/// <summary>
		/// Printed page content comes from docMain_PrintPage, which InitializeComponent attaches to
		/// this document's PrintPage event.
		/// </summary>
		public PrintDocument docMain = new PrintDocument();
		/// <summary>
		/// When this or SmartZoom is true, each click in HandleZoom steps the scale. StartCrop and
		/// StartZoomArea clear both flags so their own clicks are not also treated as zoom steps.
		/// </summary>
		public bool ZoomInZoomOut;
		public bool SmartZoom;
		private Pen zoomPen = new Pen(Brushes.Black, 2f);
		/// <summary>
		/// The background colour has zero alpha, so only the grid lines tint the selected crop
		/// area.
		/// </summary>
		private HatchBrush cropBrush = new HatchBrush(HatchStyle.SmallGrid, Color.LightBlue, Color.FromArgb(0, Color.Black));
		/// <summary>
		/// True only while HandleZoom runs; its finally block clears it even on an early return.
		/// </summary>
		public bool InHandleZoom;
		/// <summary>
		/// Added to or subtracted from Scale on each click zoom; for example, 1.0 becomes 1.1 on a
		/// left click.
		/// </summary>
		private float zoomStep = 0.1f;
		private ContextMenuStrip copiedContextMenu = new ContextMenuStrip();
		/// <summary>
		/// Set by the dialog's FileOk event, which fires only when the user accepts a file name.
		/// Save As resets it before showing the dialog and reads it afterwards.
		/// </summary>
		private bool saveFileConfirmed;
		private IContainer components;
		private Panel pnlMain;
		public TrackBar tbMain;
		public RulerControl rlMainHorizontal;
		public RulerControl rlMainVertical;
		public TextBox txtMainInfo;
		private VScrollBar vsbMain;
		private HScrollBar hsbMain;
		private ErrorFreePictureBox picMain;
		private Button btnFullscreen;
		private ContextMenuStrip cmsMain;
		public CustomMainMenuItem tiMainSave;
		private CustomMainMenuItem tiMainSaveAs;
		public CustomMainMenuItem tiMainUndo;
		private ToolStripSeparator toolStripSeparator1;
		private CustomMainMenuItem tiMainRotate;
		private CustomMainMenuItem tiMainCrop;
		private ToolStripSeparator toolStripSeparator22;
		private CustomMainMenuItem tiMainFlipHorizontal;
		private CustomMainMenuItem tiMainFlipVertical;
		private ToolStripSeparator toolStripSeparator23;
		private CustomMainMenuItem tiMainRotateRight;
		private CustomMainMenuItem tiMainRotateLeft;
		private CustomMainMenuItem tiMainRotate180;
		private CustomMainMenuItem tiMainTools;
		private CustomMainMenuItem tiMainToolsZoom;
		private CustomMainMenuItem tiMainToolsZoomArea;
		private CustomMainMenuItem tiMainToolsFitToWindow;
		private CustomMainMenuItem tiMainFullscreen;
		private CustomMainMenuItem tiMainToolsActualSize;
		private CustomMainMenuItem tiMainEffects;
		private CustomMainMenuItem tiMainEffectsBrightnessContrast;
		private CustomMainMenuItem tiMainEffectsInvertBackground;
		private CustomMainMenuItem tiMainEffectsBlackWhite;
		private CustomMainMenuItem tiMainEffectsSharper;
		private CustomMainMenuItem tiMainReload;
		private ToolStripSeparator toolStripSeparator28;
		private CustomMainMenuItem tiMainInfo;
		private ToolStripSeparator toolStripSeparator30;
		private CustomMainMenuItem tiMainPrintPreview;
		private CustomMainMenuItem tiMainPrintSetup;
		private CustomMainMenuItem tiMainPrint;
		private CustomMainMenuItem tiMainRuler;
		private CustomMainMenuItem tiMainMetricImperial;
		private CustomMainMenuItem tiMainMetric;
		private CustomMainMenuItem tiMainImperial;
		private CustomMainMenuItem tiMainInches;
		private SaveFileDialog sfdMain;
		private ToolStripSeparator toolStripSeparator31;
		public CustomTextBoxLabel txtMainComments;

		public ucCustomPictureBox()
		{
			InitializeComponent();
		}

		public ucCustomPictureBox(string filepath)
		{
			InitializeComponent();
			// The picture box, panel, scrollbars and text boxes are passed in so ImageArgs can
			// update them directly, for example through SetScrollbars.
			MainImageArgs = new ImageArgs(filepath, this, picMain, pnlMain, hsbMain, vsbMain, txtMainInfo, txtMainComments, true);
		}

		private void picMain_Paint(object sender, PaintEventArgs e)
		{
			PaintImage(e.Graphics, MainImageArgs);
		}

		/// <summary>
		/// Has two drawing paths. While a brightness/contrast/gamma preview is active, it draws
		/// PictureBox.Image at its own pixel size through a colour matrix. Otherwise it draws bmp
		/// with the current rotation, mirroring and scroll offset, then overlays any zoom or crop
		/// rectangle.
		/// </summary>
		internal void PaintImage(Graphics graphics, ImageArgs args)
		{
			if (args == null)
			{
				return;
			}
			Point[] destPoints = null;
			// The image may not cover the whole box after zooming out or panning, so the old frame
			// must be erased first.
			graphics.Clear(args.PictureBox.BackColor);
			if (args.InSetBrightnessContrastGamma)
			{
				if (args.PictureBox.Image == null)
				{
					return;
				}
				float brightness = args.Brightness;
				float contrast = args.Contrast;
				float gamma = args.Gamma;
				// Contrast scales the R, G and B channels, and the last row adds brightness as an
				// offset on the 0–1 channel scale. For example, with contrast 1.2 and brightness
				// 0.1, a channel at 0.5 becomes 0.5 × 1.2 + 0.1 = 0.7.
				float[][] colorMatrix = new float[5][]
				{
					new float[5] { contrast, 0f, 0f, 0f, 0f },
					new float[5] { 0f, contrast, 0f, 0f, 0f },
					new float[5] { 0f, 0f, contrast, 0f, 0f },
					new float[5] { 0f, 0f, 0f, 1f, 0f },
					new float[5] { brightness, brightness, brightness, 0f, 1f }
				};
				ImageAttributes imageAttributes = new ImageAttributes();
				imageAttributes.ClearColorMatrix();
				imageAttributes.SetColorMatrix(new ColorMatrix(colorMatrix), ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				imageAttributes.SetGamma(gamma, ColorAdjustType.Bitmap);
				// The three points are the upper-left, upper-right and lower-left corners of the
				// destination, so the image keeps its own size here.
				destPoints = new Point[3]
				{
					new Point(0, 0),
					new Point(args.PictureBox.Image.Width, 0),
					new Point(0, args.PictureBox.Image.Height)
				};
				graphics.DrawImage(args.PictureBox.Image, destPoints, new Rectangle(0, 0, args.PictureBox.Image.Width, args.PictureBox.Image.Height), GraphicsUnit.Pixel, imageAttributes);
				imageAttributes.Dispose();
			}
			else
			{
				Matrix matrix = new Matrix();
				// Rotate is applied to the whole Graphics transform, so the image turns about the
				// picture box origin.
				matrix.Rotate(args.Rotate);
				graphics.Transform = matrix;
				if (args.Mirror)
				{
					// The upper-left and upper-right x values are swapped compared with the normal
					// case, so the image is drawn from right to left. Either way, subtracting Left
					// and Top shifts the image; with Left 100, the image starts 100 px to the left
					// of the box.
					destPoints = new Point[3]
					{
						new Point(args.Width - args.Left, -args.Top),
						new Point(-args.Left, -args.Top),
						new Point(args.Width - args.Left, args.Height - args.Top)
					};
				}
				else
				{
					destPoints = new Point[3]
					{
						new Point(-args.Left, -args.Top),
						new Point(args.Width - args.Left, -args.Top),
						new Point(-args.Left, args.Height - args.Top)
					};
				}
				graphics.DrawImage(args.bmp, destPoints);
				// The transform is reset so the zoom and crop overlays are drawn in plain
				// picture-box coordinates, matching the mouse positions they were taken from.
				graphics.Transform = new Matrix();
				// In state 2 the first corner is fixed and the opposite corner follows the mouse
				// (see picMain_MouseMove).
				if (args.ZoomMode == 2)
				{
					graphics.DrawRectangle(zoomPen, new Rectangle(args.ZoomModeLeft, args.ZoomModeTop, args.ZoomModeRight - args.ZoomModeLeft, args.ZoomModeBottom - args.ZoomModeTop));
				}
				// The crop rectangle stays visible while it is being dragged (state 2) and while
				// it waits for a confirming click (state 3).
				if (args.CropMode == 2 || args.CropMode == 3)
				{
					graphics.FillRectangle(cropBrush, new Rectangle(args.CropModeLeftTop.X, args.CropModeLeftTop.Y, args.CropModeRightBottom.X - args.CropModeLeftTop.X, args.CropModeRightBottom.Y - args.CropModeLeftTop.Y));
				}
			}
		}

		private void btnFullscreen_Click(object sender, EventArgs e)
		{
			// Opens a modal window with the current bitmap and the same ImageArgs.
			frmImageFullscreen frmImageFullscreen = new frmImageFullscreen((Bitmap)MainImageArgs.bmp, MainImageArgs);
			frmImageFullscreen.ShowDialog();
		}

		/// <summary>
		/// The track bar's range is 0 to 3200 and it starts at 1600, so steps is 0 at the start
		/// position and the scale is 1. At a value of 1610, steps is 10 and the scale is 1 + 10 ×
		/// ScaleStep. The view is anchored on the picture box centre, which is written into the
		/// ZoomMode anchor fields that area zoom also uses.
		/// </summary>
		private void tbMain_Scroll(object sender, EventArgs e)
		{
			MainImageArgs.ZoomModeLeft = picMain.Width / 2;
			MainImageArgs.ZoomModeTop = picMain.Height / 2;
			float previousScale = MainImageArgs.Scale;
			float steps = tbMain.Value - tbMain.Maximum / 2;
			MainImageArgs.Scale = 1f + steps * MainImageArgs.ScaleStep;
			// fWidth and fHeight are scaled by the ratio of the new scale to the old one rather
			// than being recomputed from bmp.
			MainImageArgs.fWidth = MainImageArgs.fWidth * MainImageArgs.Scale / previousScale;
			MainImageArgs.fHeight = MainImageArgs.fHeight * MainImageArgs.Scale / previousScale;
			int visibleWidth = (int)(MainImageArgs.PictureBox.Width / MainImageArgs.Scale);
			MainImageArgs.Left = -visibleWidth / 2 + (int)((MainImageArgs.Left + MainImageArgs.ZoomModeLeft) * MainImageArgs.Scale / previousScale);
			MainImageArgs.Top = (int)((MainImageArgs.Top + MainImageArgs.ZoomModeTop) * MainImageArgs.Scale / previousScale);
			MainImageArgs.SetScrollbars();
			picMain.Invalidate();
		}

		/// <summary>
		/// Recursively mirrors a main-menu item tree into copiedContextMenu (when parent is null)
		/// or under the given parent item. Each copy gets the original's text, image and enabled
		/// state plus a reference back to the original. The original gets a forward reference to
		/// its copy, so the two can be kept in step.
		/// </summary>
		private void CopyMenuItem(ToolStripItem item, ToolStripMenuItem parent)
		{
			if (item is ToolStripSeparator)
			{
				if (parent != null)
				{
					parent.DropDownItems.Add(new ToolStripSeparator());
				}
				else
				{
					copiedContextMenu.Items.Add(new ToolStripSeparator());
				}
				return;
			}
			CustomContextMenuItem customContextMenuItem = new CustomContextMenuItem();
			customContextMenuItem.Text = item.Text;
			customContextMenuItem.Image = item.Image;
			customContextMenuItem.Visible = true;
			customContextMenuItem.Enabled = item.Enabled;
			customContextMenuItem.MainMenuToolStripMenuItem = (ToolStripMenuItem)item;
			if (parent != null)
			{
				parent.DropDownItems.Add(customContextMenuItem);
			}
			else
			{
				copiedContextMenu.Items.Add(customContextMenuItem);
			}
			if (!(item is ToolStripMenuItem))
			{
				return;
			}
			// Items that reach this point must be CustomMainMenuItem instances, or this cast
			// throws.
			CustomMainMenuItem customMainMenuItem = (CustomMainMenuItem)item;
			customMainMenuItem.ContextMenuToolStripMenuItem = customContextMenuItem;
			ToolStripMenuItem menuItem = (ToolStripMenuItem)item;
			for (int i = 0; i < menuItem.DropDownItems.Count; i++)
			{
				CopyMenuItem(menuItem.DropDownItems[i], customContextMenuItem);
			}
		}

		/// <summary>
		/// The three unit items act like radio buttons: each handler checks itself, unchecks the
		/// other two and sets both rulers to the same scale mode.
		/// </summary>
		private void tiMainMetric_Click(object sender, EventArgs e)
		{
			tiMainMetric.Checked = true;
			tiMainImperial.Checked = false;
			tiMainInches.Checked = false;
			rlMainHorizontal.ScaleMode = enumScaleMode.smCentimetres;
			rlMainVertical.ScaleMode = enumScaleMode.smCentimetres;
		}

		private void tiMainImperial_Click(object sender, EventArgs e)
		{
			tiMainMetric.Checked = false;
			tiMainImperial.Checked = true;
			tiMainInches.Checked = false;
			rlMainHorizontal.ScaleMode = enumScaleMode.smInches;
			rlMainVertical.ScaleMode = enumScaleMode.smInches;
		}

		/// <summary>
		/// Although the menu text is "Inches", this option switches the rulers to pixel units.
		/// </summary>
		private void tiMainInches_Click(object sender, EventArgs e)
		{
			tiMainMetric.Checked = false;
			tiMainImperial.Checked = false;
			tiMainInches.Checked = true;
			rlMainHorizontal.ScaleMode = enumScaleMode.smPixels;
			rlMainVertical.ScaleMode = enumScaleMode.smPixels;
		}

		/// <summary>
		/// Showing the rulers moves the picture box right by the vertical ruler's width and down by
		/// the horizontal ruler's height, shrinking it by the same amounts, and shortens the
		/// scrollbars to match. Hiding reverses those steps exactly. Calls must alternate, because
		/// two calls with true in a row would shrink the layout twice; tiMainRuler_Click checks
		/// ruler visibility to prevent that.
		/// </summary>
		private void ShowRulers(bool show)
		{
			if (show)
			{
				picMain.Left += rlMainVertical.Width;
				picMain.Width -= rlMainVertical.Width;
				picMain.Height -= rlMainHorizontal.Height;
				picMain.Top += rlMainHorizontal.Height;
				rlMainVertical.Left = 0;
				rlMainVertical.Top = rlMainHorizontal.Height;
				rlMainHorizontal.Left = rlMainVertical.Width;
				rlMainHorizontal.Top = 0;
				rlMainHorizontal.Visible = true;
				rlMainVertical.Visible = true;
				rlMainHorizontal.Width = picMain.Width;
				rlMainVertical.Height = picMain.Height;
				vsbMain.Top = rlMainHorizontal.Height;
				vsbMain.Height -= rlMainHorizontal.Height;
				hsbMain.Left = rlMainVertical.Width;
				hsbMain.Width -= rlMainVertical.Width;
			}
			else
			{
				picMain.Left -= rlMainVertical.Width;
				picMain.Width += rlMainVertical.Width;
				picMain.Height += rlMainHorizontal.Height;
				picMain.Top -= rlMainHorizontal.Height;
				rlMainVertical.Left = 0;
				rlMainVertical.Top = rlMainHorizontal.Height;
				rlMainHorizontal.Left = rlMainVertical.Width;
				rlMainHorizontal.Top = 0;
				rlMainHorizontal.Visible = false;
				rlMainVertical.Visible = false;
				vsbMain.Top = 0;
				vsbMain.Height += rlMainHorizontal.Height;
				hsbMain.Left = 0;
				hsbMain.Width += rlMainVertical.Width;
			}
		}

		/// <summary>
		/// A missing file shows an error that includes the path and leaves the current image as it
		/// is. Exceptions from loading are not caught; the finally block only restores the cursor.
		/// </summary>
		public void LoadPhoto(string filepath, bool is_main_imageargs)
		{
			try
			{
				if (!File.Exists(filepath))
				{
					FileHelper.ShowError(StringResources.GetLocalizedString(StringResources3.GetString(53324)) + filepath);
					return;
				}
				Cursor.Current = Cursors.WaitCursor;
				MainImageArgs = new ImageArgs(filepath, this, picMain, pnlMain, hsbMain, vsbMain, txtMainInfo, txtMainComments, true);
				MainImageArgs.SetScrollbars();
				// A new image is always shown fitted to the window; the ruler menus become usable
				// only once an image has been loaded.
				FitToWindow(null, null);
				tiMainRuler.Enabled = true;
				tiMainMetricImperial.Enabled = true;
			}
			finally
			{
				Cursor.Current = null;
			}
		}

		private void tiMainEffectsBlackWhite_Click(object sender, EventArgs e)
		{
			ApplyGrayscale(MainImageArgs);
		}

		/// <summary>
		/// Keeps a clone for undo, then draws a second clone through a luminance matrix onto a
		/// third clone, which becomes the new bmp.
		/// </summary>
		private void ApplyGrayscale(ImageArgs args)
		{
			args.UndoBmp = (Image)args.bmp.Clone();
			Bitmap source = (Bitmap)args.bmp.Clone();
			Bitmap target = (Bitmap)args.bmp.Clone();
			// Row i gives how much input channel i adds to each output channel. The weights 0.3,
			// 0.59 and 0.11 sum to 1, so white stays white and pure red becomes a grey of 0.3.
			ColorMatrix colorMatrix = new ColorMatrix(new float[5][]
			{
				new float[5] { 0.3f, 0.3f, 0.3f, 0f, 0f },
				new float[5] { 0.59f, 0.59f, 0.59f, 0f, 0f },
				new float[5] { 0.11f, 0.11f, 0.11f, 0f, 0f },
				new float[5] { 0f, 0f, 0f, 1f, 0f },
				new float[5] { 0f, 0f, 0f, 0f, 1f }
			});
			ImageAttributes imageAttributes = new ImageAttributes();
			imageAttributes.ClearColorMatrix();
			imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			Graphics graphics = Graphics.FromImage(target);
			graphics.DrawImage(source, new Rectangle(0, 0, target.Width, target.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, imageAttributes);
			args.bmp = target;
			args.PictureBox.Invalidate();
		}

		private void ApplyInvert(ImageArgs args)
		{
			args.UndoBmp = (Image)args.bmp.Clone();
			Bitmap source = (Bitmap)args.bmp.Clone();
			Bitmap target = (Bitmap)args.bmp.Clone();
			// Each colour channel c becomes 1 − c (a multiplier of −1 plus an offset of 1 in the
			// last row), so 0.2 becomes 0.8. Alpha is left unchanged.
			ColorMatrix colorMatrix = new ColorMatrix(new float[5][]
			{
				new float[5] { -1f, 0f, 0f, 0f, 0f },
				new float[5] { 0f, -1f, 0f, 0f, 0f },
				new float[5] { 0f, 0f, -1f, 0f, 0f },
				new float[5] { 0f, 0f, 0f, 1f, 0f },
				new float[5] { 1f, 1f, 1f, 0f, 1f }
			});
			ImageAttributes imageAttributes = new ImageAttributes();
			imageAttributes.ClearColorMatrix();
			imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			Graphics graphics = Graphics.FromImage(target);
			graphics.DrawImage(source, new Rectangle(0, 0, target.Width, target.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, imageAttributes);
			args.bmp = target;
			args.PictureBox.Invalidate();
		}

		/// <summary>
		/// Replaces the image with a fresh load from Filepath. The picture box and bmp then refer
		/// to the same object. UndoBmp is not touched here.
		/// </summary>
		private void tiMainReload_Click(object sender, EventArgs e)
		{
			if (picMain.Image != null)
			{
				picMain.Image.Dispose();
			}
			picMain.Image = ImageLoader.LoadBitmap(MainImageArgs.Filepath);
			MainImageArgs.bmp = picMain.Image;
			FitToWindow(null, null);
		}

		private void ActualSize_Click(object sender, EventArgs e)
		{
			ResetImage(MainImageArgs);
		}

		private void tiMainPrintPreview_Click(object sender, EventArgs e)
		{
			// When the printer settings are not valid, for example when no usable printer exists,
			// PrinterStandIn handles the request instead of the standard dialog. Page setup and
			// printing use the same pattern.
			if (!docMain.PrinterSettings.IsValid)
			{
				PrinterStandIn.Preview(docMain);
				return;
			}
			PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
			printPreviewDialog.Document = docMain;
			printPreviewDialog.ShowDialog();
		}

		private void tiMainPrintSetup_Click(object sender, EventArgs e)
		{
			if (!docMain.PrinterSettings.IsValid)
			{
				PrinterStandIn.PageSetup(docMain);
				return;
			}
			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = docMain;
			printDialog.ShowDialog();
		}

		/// <summary>
		/// Scales the image to fit the margins while keeping its aspect ratio, holding back nine
		/// text lines of height. Five lines sit above the image and four lines below it hold the
		/// comments. For example, with margins of 650×900, a font height of 15 and an image of
		/// 1300×1000, the usable height is 765. The ratios are 0.5 and 0.765, so the image is drawn
		/// 650×500.
		/// </summary>
		private void PrintImage(ImageArgs args, PrintPageEventArgs e)
		{
			Font font = new Font(FontFamily.GenericSansSerif, 10f);
			float widthRatio = (float)e.MarginBounds.Width / (float)args.bmp.Width;
			float heightRatio = (float)(e.MarginBounds.Height - 9 * font.Height) / (float)args.bmp.Height;
			float ratio;
			if (widthRatio < heightRatio)
			{
				ratio = widthRatio;
			}
			else
			{
				ratio = heightRatio;
			}
			int width = (int)(args.bmp.Width * ratio);
			int height = (int)(args.bmp.Height * ratio);
			e.Graphics.DrawImage(args.bmp, new Rectangle(e.MarginBounds.Left, (int)(e.MarginBounds.Top + 5f * font.Height), width, height));
			e.Graphics.DrawString(StringResources.GetLocalizedString(StringResources3.GetString(36456)) + StringResources3.GetString(14920) + args.Comments, font, Brushes.Black, new RectangleF(e.MarginBounds.Left, e.MarginBounds.Bottom - 4 * font.Height, e.MarginBounds.Width, 4 * font.Height));
			Font footerFont = new Font(FontFamily.GenericSansSerif, 8f);
			// The footer is drawn in light grey at the bottom of the page bounds, outside the
			// bottom margin.
			e.Graphics.DrawString(FileHelper.AssemblyTitle + StringResources3.GetString(53401), footerFont, Brushes.LightGray, new RectangleF(e.MarginBounds.Left, e.PageBounds.Bottom - 2 * footerFont.Height, e.MarginBounds.Width, 2 * footerFont.Height));
		}

		private void tiMainCrop_Click(object sender, EventArgs e)
		{
			StartCrop(MainImageArgs);
		}

		private void sfdMain_FileOk(object sender, CancelEventArgs e)
		{
			saveFileConfirmed = true;
		}

		private void tiMainSave_Click(object sender, EventArgs e)
		{
			// Overwrites the source file in the format recorded when it was loaded.
			MainImageArgs.bmp.Save(MainImageArgs.Filepath, MainImageArgs.ImageFormat);
		}

		private void tiMainSaveAs_Click(object sender, EventArgs e)
		{
			sfdMain.Filter = FileHelper.ImageFileFilter;
			sfdMain.InitialDirectory = MainImageArgs.Filepath;
			// The filter index is looked up from the extension without its dot; "photo.JPG" gives
			// "JPG". The save format comes from the name the user finally picks, not from the
			// original file.
			string extension = Path.GetExtension(MainImageArgs.Filepath).Replace(".", "");
			sfdMain.FilterIndex = FileHelper.GetFilterIndex(extension);
			sfdMain.FileName = Path.GetFileNameWithoutExtension(MainImageArgs.Filepath);
			saveFileConfirmed = false;
			sfdMain.ShowDialog();
			if (saveFileConfirmed)
			{
				MainImageArgs.bmp.Save(sfdMain.FileName, FileHelper.GetImageFormat(sfdMain.FileName));
			}
		}

		/// <summary>
		/// Each flip or rotation stores an undo clone, changes bmp in place, then calls
		/// SetDimensions because a 90° or 270° turn swaps width and height.
		/// </summary>
		private void FlipHorizontal(ImageArgs args)
		{
			args.UndoBmp = (Image)args.bmp.Clone();
			args.bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
			args.SetDimensions();
			args.PictureBox.Invalidate();
		}

		private void tiMainFlipVertical_Click(object sender, EventArgs e)
		{
			Rotate180FlipX(MainImageArgs);
		}

		/// <summary>
		/// Rotating 180° and then mirroring along X gives a flip about the horizontal axis, which
		/// is why the Flip Vertical item calls this.
		/// </summary>
		private void Rotate180FlipX(ImageArgs args)
		{
			args.UndoBmp = (Image)args.bmp.Clone();
			args.bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
			args.SetDimensions();
			args.PictureBox.Invalidate();
		}

		private void tiMainRotateLeft_Click(object sender, EventArgs e)
		{
			Rotate270(MainImageArgs);
		}

		/// <summary>
		/// A 270° clockwise turn equals a 90° counter-clockwise turn, so the Rotate Left item calls
		/// this.
		/// </summary>
		private void Rotate270(ImageArgs args)
		{
			args.UndoBmp = (Image)args.bmp.Clone();
			args.bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
			args.SetDimensions();
			args.PictureBox.Invalidate();
		}

		private void tiMainRotate180_Click(object sender, EventArgs e)
		{
			Rotate180(MainImageArgs);
		}

		private void Rotate180(ImageArgs args)
		{
			args.UndoBmp = (Image)args.bmp.Clone();
			args.bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
			args.SetDimensions();
			args.PictureBox.Invalidate();
		}

		private void tiMainFlipHorizontal_Click(object sender, EventArgs e)
		{
			FlipHorizontal(MainImageArgs);
		}

		private void tiMainFullscreen_Click(object sender, EventArgs e)
		{
			frmImageFullscreen frmImageFullscreen = new frmImageFullscreen((Bitmap)MainImageArgs.bmp, MainImageArgs);
			frmImageFullscreen.ShowDialog();
		}

		private void tiMainRotateRight_Click(object sender, EventArgs e)
		{
			Rotate90(MainImageArgs);
		}

		private void Rotate90(ImageArgs args)
		{
			args.UndoBmp = (Image)args.bmp.Clone();
			args.bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
			args.SetDimensions();
			args.PictureBox.Invalidate();
		}

		private void tiMainEffectsBrightnessContrast_Click(object sender, EventArgs e)
		{
			// Modal dialog that works on MainImageArgs and this control; it is disposed as soon as
			// it closes.
			frmImageBrightnessContrast frmImageBrightnessContrast = new frmImageBrightnessContrast(MainImageArgs, this);
			frmImageBrightnessContrast.ShowDialog();
			frmImageBrightnessContrast.Dispose();
		}

		private void tiMainToolsZoom_Click(object sender, EventArgs e)
		{
			// Turns on click zooming. It stays on until StartCrop or StartZoomArea clears it, or
			// until Ctrl is released over the picture.
			ZoomInOut_Click(null, null);
		}

		private void tiMainToolsZoomArea_Click(object sender, EventArgs e)
		{
			StartZoomArea(MainImageArgs);
		}

		private void tiMainToolsFitToWindow_Click(object sender, EventArgs e)
		{
			FitToWindow(null, null);
		}

		/// <summary>
		/// Clearing the zoom flags and ZoomMode is required. HandleZoom checks ZoomMode before
		/// CropMode, so a pending area zoom would otherwise swallow the crop clicks.
		/// </summary>
		private void StartCrop(ImageArgs args)
		{
			ZoomInZoomOut = false;
			SmartZoom = false;
			args.ZoomMode = 0;
			args.CropMode = 1;
		}

		private void tiMainPrint_Click(object sender, EventArgs e)
		{
			if (!docMain.PrinterSettings.IsValid)
			{
				PrinterStandIn.Print(docMain);
				return;
			}
			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = docMain;
			// Printing starts only when the user confirms the dialog.
			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				docMain.Print();
			}
		}

		/// <summary>
		/// Leaves early when the region test says the cursor is outside the box; any exception from
		/// that test is swallowed and the handler continues. It shows the magnifier cursor, built
		/// from resource bytes, while a zoom mode is on, and keeps keyboard focus on a scrollbar.
		/// </summary>
		public void picMain_MouseEnter(object sender, EventArgs e)
		{
			PictureBox pictureBox = (PictureBox)sender;
			try
			{
				System.Drawing.Region region = new System.Drawing.Region(pictureBox.Bounds);
				if (region == null)
				{
					return;
				}
				if (!region.IsVisible(pictureBox.PointToClient(Cursor.Position)))
				{
					return;
				}
			}
			catch (Exception)
			{
			}
			if (ZoomInZoomOut || SmartZoom)
			{
				try
				{
					// If the cursor resource cannot be loaded, the previous cursor stays.
					pictureBox.Cursor = new Cursor(new MemoryStream(Resources2.MAGNIFY));
				}
				catch (Exception)
				{
				}
			}
			else
			{
				pictureBox.Cursor = null;
			}
			if (!hsbMain.Focused)
			{
				vsbMain.Focus();
			}
		}

		/// <summary>
		/// Lowers the scale by zoomStep only while the result stays above zero; at 0.1 the result
		/// would be 0, so nothing changes. Offsets shrink by the same fraction, so a Left of 200
		/// becomes 180.
		/// </summary>
		private void ZoomOut_Click(object sender, EventArgs e)
		{
			float newScale = MainImageArgs.Scale - zoomStep;
			if (newScale > 0f)
			{
				MainImageArgs.Scale = newScale;
			}
			else
			{
				return;
			}
			MainImageArgs.Width = (int)(MainImageArgs.bmp.Width * MainImageArgs.Scale);
			MainImageArgs.Height = (int)(MainImageArgs.bmp.Height * MainImageArgs.Scale);
			MainImageArgs.Left = (int)(MainImageArgs.Left - zoomStep * MainImageArgs.Left);
			MainImageArgs.Top = (int)(MainImageArgs.Top - zoomStep * MainImageArgs.Top);
			MainImageArgs.SetScrollbars();
			MainImageArgs.PictureBox.Invalidate();
		}

		private void ZoomInOut_Click(object sender, EventArgs e)
		{
			ZoomInZoomOut = true;
		}

		private void vsbMain_Scroll(object sender, ScrollEventArgs e)
		{
			vsbMain.Focus();
			// Scrollbar values are used directly as the scaled image offset that PaintImage
			// subtracts.
			if (MainImageArgs != null)
			{
				MainImageArgs.Top = e.NewValue;
				MainImageArgs.PictureBox.Invalidate();
			}
		}

		private void hsbMain_Scroll(object sender, ScrollEventArgs e)
		{
			if (MainImageArgs != null)
			{
				hsbMain.Focus();
				MainImageArgs.Left = e.NewValue;
				MainImageArgs.PictureBox.Invalidate();
			}
		}

		private void picMain_MouseClick(object sender, MouseEventArgs e)
		{
			HandleZoom(sender, e);
		}

		/// <summary>
		/// The branches form one chain checked in order: area-zoom first corner, area-zoom second
		/// corner, crop confirm point, crop apply. A separate block after the chain then steps the
		/// scale when ZoomInZoomOut or SmartZoom is set.
		/// </summary>
		private void HandleZoom(object sender, MouseEventArgs e)
		{
			try
			{
				InHandleZoom = true;
				if (MainImageArgs == null)
				{
					return;
				}
				if (MainImageArgs.ZoomMode == 1)
				{
					MainImageArgs.ZoomModeLeft = e.X;
					MainImageArgs.ZoomModeTop = e.Y;
					MainImageArgs.ZoomMode = 2;
				}
				else if (MainImageArgs.ZoomMode == 2)
				{
					MainImageArgs.ZoomMode = 0;
					MainImageArgs.ZoomModeRight = e.X;
					MainImageArgs.ZoomModeBottom = e.Y;
					// Only the height of the selection matters: the new scale makes it fill the
					// picture box height. With a box height of 400, a selection 100 tall and scale
					// 1, the new scale is 4. A selection of zero height or one dragged upward ends
					// the area zoom with no change.
					int zoomHeight = MainImageArgs.ZoomModeBottom - MainImageArgs.ZoomModeTop;
					if (zoomHeight <= 0)
					{
						return;
					}
					float previousScale = MainImageArgs.Scale;
					MainImageArgs.Scale = previousScale * ((float)MainImageArgs.PictureBox.Height / (float)zoomHeight);
					MainImageArgs.fWidth = MainImageArgs.Width * MainImageArgs.Scale / previousScale;
					MainImageArgs.fHeight = MainImageArgs.Height * MainImageArgs.Scale / previousScale;
					int visibleWidth = (int)(MainImageArgs.PictureBox.Width / MainImageArgs.Scale);
					// Places the selection's left edge, scaled, half a visible width right of the
					// view edge. With Left 0, ZoomModeLeft 50, box width 480 and scale 4, the
					// visible width is 120 and Left becomes −60 + 200 = 140.
					MainImageArgs.Left = -visibleWidth / 2 + (int)((MainImageArgs.Left + MainImageArgs.ZoomModeLeft) * MainImageArgs.Scale / previousScale);
					MainImageArgs.Top = (int)((MainImageArgs.Top + MainImageArgs.ZoomModeTop) * MainImageArgs.Scale / previousScale);
					MainImageArgs.SetScrollbars();
					MainImageArgs.PictureBox.Invalidate();
				}
				else if (MainImageArgs.CropMode == 2)
				{
					MainImageArgs.CropMode = 3;
					MainImageArgs.CropModeRightBottom = new Point(e.X, e.Y);
				}
				else if (MainImageArgs.CropMode == 3)
				{
					System.Drawing.Region region = new System.Drawing.Region(new Rectangle(MainImageArgs.CropModeLeftTop.X, MainImageArgs.CropModeLeftTop.Y, MainImageArgs.CropModeRightBottom.X - MainImageArgs.CropModeLeftTop.X, MainImageArgs.CropModeRightBottom.Y - MainImageArgs.CropModeLeftTop.Y));
					Point point = new Point(e.X, e.Y);
					// A click outside the rectangle leaves the crop pending; only a click inside
					// applies it.
					if (region.IsVisible(point))
					{
						// View points are converted to image pixels as (offset + point) / Scale;
						// Left 100, x 50 and Scale 2 give pixel 75.
						int cropLeft = (int)((MainImageArgs.Left + MainImageArgs.CropModeLeftTop.X) / MainImageArgs.Scale);
						int cropTop = (int)((MainImageArgs.Top + MainImageArgs.CropModeLeftTop.Y) / MainImageArgs.Scale);
						int cropRight = (int)((MainImageArgs.Left + MainImageArgs.CropModeRightBottom.X) / MainImageArgs.Scale);
						int cropBottom = (int)((MainImageArgs.Top + MainImageArgs.CropModeRightBottom.Y) / MainImageArgs.Scale);
						Bitmap bitmap = (Bitmap)MainImageArgs.bmp;
						MainImageArgs.UndoBmp = (Image)MainImageArgs.bmp.Clone();
						// Intersecting with the bitmap bounds clips any part of the selection that
						// lies beyond the image.
						Image image = bitmap.Clone(Rectangle.Intersect(new Rectangle(cropLeft, cropTop, cropRight - cropLeft, cropBottom - cropTop), new Rectangle(0, 0, bitmap.Width, bitmap.Height)), MainImageArgs.bmp.PixelFormat);
						MainImageArgs.CropMode = 0;
						MainImageArgs.bmp = image;
						MainImageArgs.PictureBox.Image = image;
						MainImageArgs.Left = 0;
						MainImageArgs.Top = 0;
						MainImageArgs.SetScrollbars();
						FitToWindow(null, null);
					}
					region.Dispose();
				}
				if (ZoomInZoomOut || SmartZoom)
				{
					float previousScale = MainImageArgs.Scale;
					// A left click zooms in and a right click zooms out only if the scale stays
					// above zero; any other button does nothing.
					if (e.Button == MouseButtons.Left)
					{
						MainImageArgs.Scale += zoomStep;
					}
					else
					{
						if (e.Button != MouseButtons.Right || MainImageArgs.Scale - zoomStep <= 0f)
						{
							return;
						}
						MainImageArgs.Scale -= zoomStep;
					}
					// Finds the clicked point in scaled image coordinates at the new scale, then
					// sets Left and Top so that point lands at the box centre. With e.X 100,
					// scroll 0, a scale going from 1 to 1.1 and box width 480, centerX is 110 and
					// Left becomes −130.
					int centerX = (int)((e.X + MainImageArgs.HScrollBar.Value) * MainImageArgs.Scale / previousScale);
					int centerY = (int)((e.Y + MainImageArgs.VScrollBar.Value) * MainImageArgs.Scale / previousScale);
					MainImageArgs.Left = centerX - MainImageArgs.PictureBox.Width / 2;
					MainImageArgs.Top = centerY - MainImageArgs.PictureBox.Height / 2;
					MainImageArgs.fWidth = MainImageArgs.bmp.Width * MainImageArgs.Scale;
					MainImageArgs.fHeight = MainImageArgs.bmp.Height * MainImageArgs.Scale;
					MainImageArgs.SetScrollbars();
					MainImageArgs.PictureBox.Invalidate();
				}
			}
			finally
			{
				InHandleZoom = false;
			}
		}

		/// <summary>
		/// Uses the smaller of the two box-to-image ratios so the whole image fits. A 492×381 box
		/// with a 984×500 image gives ratios 0.5 and 0.762, so the image is drawn at 492×250 from
		/// the top-left. The sender and event arguments are ignored.
		/// </summary>
		private void FitToWindow(object sender, EventArgs e)
		{
			float widthRatio = (float)MainImageArgs.PictureBox.Width / (float)MainImageArgs.bmp.Width;
			float heightRatio = (float)MainImageArgs.PictureBox.Height / (float)MainImageArgs.bmp.Height;
			float scale;
			if (widthRatio < heightRatio)
			{
				scale = widthRatio;
			}
			else
			{
				scale = heightRatio;
			}
			MainImageArgs.Scale = scale;
			MainImageArgs.Width = (int)(MainImageArgs.bmp.Width * MainImageArgs.Scale);
			MainImageArgs.Height = (int)(MainImageArgs.bmp.Height * MainImageArgs.Scale);
			MainImageArgs.Left = 0;
			MainImageArgs.Top = 0;
			MainImageArgs.SetScrollbars();
			MainImageArgs.PictureBox.Invalidate();
		}

		private void Crop_Click(object sender, EventArgs e)
		{
			ZoomInZoomOut = false;
			SmartZoom = false;
			MainImageArgs.ZoomMode = 0;
			MainImageArgs.CropMode = 1;
		}

		private void docMain_PrintPage(object sender, PrintPageEventArgs e)
		{
			PrintImage(MainImageArgs, e);
		}

		private void ucCustomPictureBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Holding Ctrl with the cursor over the picture turns on click zooming; Shift does the
			// same through SmartZoom. The region and Cursor.Position are both in screen
			// coordinates.
			if (e.KeyCode == Keys.ControlKey)
			{
				System.Drawing.Region region = new System.Drawing.Region(picMain.RectangleToScreen(picMain.ClientRectangle));
				if (region.IsVisible(Cursor.Position))
				{
					picMain.Cursor = new Cursor(new MemoryStream(Resources2.MAGNIFY));
					ZoomInZoomOut = true;
				}
				region.Dispose();
			}
			else if (e.KeyCode == Keys.ShiftKey)
			{
				System.Drawing.Region region2 = new System.Drawing.Region(picMain.RectangleToScreen(picMain.ClientRectangle));
				if (region2.IsVisible(Cursor.Position))
				{
					picMain.Cursor = new Cursor(new MemoryStream(Resources2.MAGNIFY));
					SmartZoom = true;
				}
				region2.Dispose();
			}
			else if (e.KeyCode == Keys.Escape && MainImageArgs.CropMode > 1)
			{
				MainImageArgs.CropMode = 1;
				MainImageArgs.PictureBox.Invalidate();
			}
		}

		private void ucCustomPictureBox_KeyUp(object sender, KeyEventArgs e)
		{
			// A flag is cleared only if the key is released while the cursor is over the picture;
			// releasing it elsewhere leaves zooming on.
			if (e.KeyCode == Keys.ControlKey)
			{
				System.Drawing.Region region = new System.Drawing.Region(picMain.RectangleToScreen(picMain.ClientRectangle));
				if (region.IsVisible(Cursor.Position))
				{
					picMain.Cursor = null;
					ZoomInZoomOut = false;
				}
				region.Dispose();
			}
			if (e.KeyCode == Keys.ShiftKey)
			{
				System.Drawing.Region region2 = new System.Drawing.Region(picMain.RectangleToScreen(picMain.ClientRectangle));
				if (region2.IsVisible(Cursor.Position))
				{
					picMain.Cursor = null;
					SmartZoom = false;
				}
				region2.Dispose();
			}
		}

		private void tiMainEffectsInvertBackground_Click(object sender, EventArgs e)
		{
			ApplyInvert(MainImageArgs);
		}

		/// <summary>
		/// Keeps an undo clone, sharpens another clone and replaces bmp with it. The old bmp is
		/// then disposed; UndoBmp is a separate clone, so undo is unaffected.
		/// </summary>
		private void ApplyGaussianSharpen(ImageArgs args)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Image previousImage = args.bmp;
				args.UndoBmp = (Image)args.bmp.Clone();
				Bitmap bitmap = (Bitmap)args.bmp.Clone();
				// AForge may swap the bitmap for a converted copy in a format its filters accept,
				// which is why it is passed by ref.
				AForge.Imaging.Image.FormatImage(ref bitmap);
				GaussianSharpen filter = new GaussianSharpen(4.0, 11);
				filter.ApplyInPlace(bitmap);
				args.bmp = bitmap;
				previousImage.Dispose();
				args.PictureBox.Invalidate();
			}
			finally
			{
				Cursor.Current = null;
			}
		}

		private void tiMainUndo_Click(object sender, EventArgs e)
		{
			// Restores a clone rather than UndoBmp itself and then clears UndoBmp, so only one
			// level of undo exists. SetDimensions is needed because the undone edit may have
			// rotated or cropped the image.
			MainImageArgs.bmp = (Image)MainImageArgs.UndoBmp.Clone();
			MainImageArgs.SetDimensions();
			MainImageArgs.UndoBmp = null;
			picMain.Invalidate();
		}

		private void tiMainEffectsSharper_Click(object sender, EventArgs e)
		{
			ApplyGaussianSharpen(MainImageArgs);
		}

		private void picMain_MouseDown(object sender, MouseEventArgs e)
		{
			StartMovingPicture(MainImageArgs, e);
		}

		/// <summary>
		/// A left press starts a drag and records the anchor point. Separately, if a crop has been
		/// started, a press with any button fixes the first corner and moves the crop to the
		/// dragging state.
		/// </summary>
		private void StartMovingPicture(ImageArgs args, MouseEventArgs e)
		{
			if (args == null)
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				args.MovingPicture = true;
				args.MovingPictureX = e.X;
				args.MovingPictureY = e.Y;
			}
			if (args.CropMode == 1)
			{
				args.CropModeLeftTop = new Point(e.X, e.Y);
				args.CropMode = 2;
			}
		}

		private void picMain_MouseUp(object sender, MouseEventArgs e)
		{
			if (MainImageArgs != null)
			{
				MainImageArgs.MovingPicture = false;
			}
		}

		private void tiMainRuler_Click(object sender, EventArgs e)
		{
			// The ruler layout changes only when the new check state disagrees with the rulers'
			// visibility, which keeps ShowRulers calls alternating.
			tiMainRuler.Checked = !tiMainRuler.Checked;
			if (tiMainRuler.Checked && !rlMainVertical.Visible)
			{
				ShowRulers(true);
			}
			else if (!tiMainRuler.Checked && rlMainVertical.Visible)
			{
				ShowRulers(false);
			}
		}

		private void rlMainHorizontal_HooverValue(object sender, RulerControl.HooverValueEventArgs e)
		{
			MainImageArgs.RulerHorizontalHooverValue = e.Value;
		}

		private void rlMainVertical_HooverValue(object sender, RulerControl.HooverValueEventArgs e)
		{
			MainImageArgs.RulerVerticalHooverValue = e.Value;
		}

		/// <summary>
		/// Removes any ruler suffix added on an earlier call by truncating at its marker, then
		/// appends the current hover values and the unit label for the checked unit item. The box
		/// is written only when the text actually changes. When the ruler is off, the box is left
		/// as it is.
		/// </summary>
		private void UpdateRulerInfo(ImageArgs args)
		{
			string text = args.TxtInfo.Text;
			int index = text.IndexOf(StringResources3.GetString(53452) + StringResources.GetLocalizedString(StringResources3.GetString(36488)) + StringResources3.GetString(14920));
			if (index >= 0)
			{
				text = text.Substring(0, index);
			}
			if (tiMainRuler.Checked)
			{
				text = text + StringResources3.GetString(53452) + StringResources.GetLocalizedString(StringResources3.GetString(36488)) + StringResources3.GetString(14920) + args.RulerHorizontalHooverValue.ToString(StringResources3.GetString(51300)) + StringResources3.GetString(15831) + args.RulerVerticalHooverValue.ToString(StringResources3.GetString(51300)) + StringResources3.GetString(53452);
				if (tiMainMetric.Checked)
				{
					text += StringResources.GetLocalizedString(StringResources3.GetString(36451));
				}
				else if (tiMainImperial.Checked)
				{
					text += StringResources.GetLocalizedString(StringResources3.GetString(37807));
				}
				else if (tiMainInches.Checked)
				{
					text += StringResources.GetLocalizedString(StringResources3.GetString(38001));
				}
				if (args.TxtInfo.Text != text)
				{
					args.TxtInfo.Text = text;
				}
			}
		}

		private void ucCustomPictureBox_Load(object sender, EventArgs e)
		{
			// The designer turns ruler mouse tracking off; it is turned on once the control loads.
			rlMainHorizontal.MouseTrackingOn = true;
			rlMainVertical.MouseTrackingOn = true;
		}

		/// <summary>
		/// Each move refreshes the ruler readout, stretches any zoom or crop rectangle to the
		/// cursor and then pans if a drag is active.
		/// </summary>
		private void picMain_MouseMove(object sender, MouseEventArgs e)
		{
			if (MainImageArgs != null)
			{
				UpdateRulerInfo(MainImageArgs);
				if (MainImageArgs.ZoomMode == 2)
				{
					MainImageArgs.ZoomModeRight = e.X;
					MainImageArgs.ZoomModeBottom = e.Y;
					MainImageArgs.PictureBox.Invalidate();
				}
				else if (MainImageArgs.CropMode == 2)
				{
					MainImageArgs.CropModeRightBottom = new Point(e.X, e.Y);
					MainImageArgs.PictureBox.Invalidate();
				}
				MovePicture(MainImageArgs, e);
			}
		}

		/// <summary>
		/// Moving the mouse 10 px right lowers the scroll value by 10, so the image follows the
		/// cursor. Values are clamped to the range 0 to Maximum − LargeChange + 1, the highest
		/// value a user can reach by scrolling. The anchor is updated after each move so the next
		/// move is measured from here.
		/// </summary>
		private void MovePicture(ImageArgs args, MouseEventArgs e)
		{
			if (args == null)
			{
				return;
			}
			if (args.MovingPicture)
			{
				try
				{
					if (args.HScrollBar.Enabled)
					{
						int newLeft = args.HScrollBar.Value + args.MovingPictureX - e.X;
						if (newLeft > args.HScrollBar.Maximum - args.HScrollBar.LargeChange + 1)
						{
							args.HScrollBar.Value = args.HScrollBar.Maximum - args.HScrollBar.LargeChange + 1;
						}
						else if (newLeft < 0)
						{
							args.HScrollBar.Value = 0;
						}
						else
						{
							args.HScrollBar.Value = newLeft;
						}
						args.Left = args.HScrollBar.Value;
					}
				}
				catch (Exception)
				{
					args.HScrollBar.Value = 0;
					args.Left = args.HScrollBar.Value;
				}
				try
				{
					if (args.VScrollBar.Enabled)
					{
						int newTop = args.VScrollBar.Value + args.MovingPictureY - e.Y;
						if (newTop < 0)
						{
							args.VScrollBar.Value = 0;
						}
						else if (newTop > args.VScrollBar.Maximum - args.VScrollBar.LargeChange + 1)
						{
							args.VScrollBar.Value = args.VScrollBar.Maximum - args.VScrollBar.LargeChange + 1;
						}
						else
						{
							args.VScrollBar.Value = newTop;
						}
						args.Top = args.VScrollBar.Value;
					}
				}
				catch (Exception)
				{
					args.VScrollBar.Value = 0;
					args.Top = args.VScrollBar.Value;
				}
				args.MovingPictureX = e.X;
				args.MovingPictureY = e.Y;
				args.PictureBox.Invalidate();
			}
		}

		private void StartZoomArea(ImageArgs args)
		{
			ZoomInZoomOut = false;
			SmartZoom = false;
			// Area zoom waits for two clicks in HandleZoom; the click-zoom flags are cleared so
			// those clicks do not also step the scale.
			args.ZoomMode = 1;
		}

		/// <summary>
		/// Shows the image at its natural size, scale 1, top-left, with no rotation. Mirror is not
		/// reset.
		/// </summary>
		private void ResetImage(ImageArgs args)
		{
			args.Left = 0;
			args.Top = 0;
			args.Width = args.bmp.Width;
			args.Height = args.bmp.Height;
			args.Scale = 1f;
			args.Rotate = 0;
			args.SetScrollbars();
			args.PictureBox.Invalidate();
		}

		private void tiMainToolsActualSize_Click(object sender, EventArgs e)
		{
			ResetImage(MainImageArgs);
		}

		private void Mirror_Click(object sender, EventArgs e)
		{
			// Mirroring only changes how PaintImage draws the image; bmp itself is not changed.
			MainImageArgs.Mirror = !MainImageArgs.Mirror;
			MainImageArgs.PictureBox.Invalidate();
		}

		private void ucCustomPictureBox_Resize(object sender, EventArgs e)
		{
		}

		private void cmsMain_Opening(object sender, CancelEventArgs e)
		{
			// While Shift or Ctrl is held, the right click that zooms out in HandleZoom must not
			// also open the context menu.
			if ((Control.ModifierKeys & Keys.Shift) != 0 || (Control.ModifierKeys & Keys.Control) != 0)
			{
				e.Cancel = true;
			}
		}

		private void txtMainComments_TextChanged(object sender, EventArgs e)
		{
			// Changes made while a document is loading are ignored, so filling the box in code
			// does not mark the node dirty; only an image node is marked.
			if (!frmMain.Instance.LoadingDocument)
			{
				DocumentTreeNode documentTreeNode = (DocumentTreeNode)frmMain.Instance.tvDocuments.SelectedNode;
				if (documentTreeNode != null && documentTreeNode.IsImage)
				{
					documentTreeNode.IsDirty = true;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The track bar's range of 0 to 3200 and start value of 1600 make its
		/// midpoint equal to scale 1. The rulers start hidden with tracking off. The context menu
		/// is attached to picMain. Save and Undo start disabled and are public, so the owner can
		/// enable them.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			pnlMain = new System.Windows.Forms.Panel();
			tbMain = new System.Windows.Forms.TrackBar();
			rlMainHorizontal = new Lyquidity.UtilityLibrary.Controls.RulerControl();
			rlMainVertical = new Lyquidity.UtilityLibrary.Controls.RulerControl();
			txtMainInfo = new System.Windows.Forms.TextBox();
			vsbMain = new System.Windows.Forms.VScrollBar();
			hsbMain = new System.Windows.Forms.HScrollBar();
			cmsMain = new System.Windows.Forms.ContextMenuStrip(components);
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			btnFullscreen = new System.Windows.Forms.Button();
			sfdMain = new System.Windows.Forms.SaveFileDialog();
			txtMainComments = new DocumentOrganizer.CustomTextBoxLabel();
			picMain = new DocumentOrganizer.ErrorFreePictureBox();
			tiMainSave = new DocumentOrganizer.CustomMainMenuItem();
			tiMainSaveAs = new DocumentOrganizer.CustomMainMenuItem();
			tiMainUndo = new DocumentOrganizer.CustomMainMenuItem();
			tiMainRotate = new DocumentOrganizer.CustomMainMenuItem();
			tiMainCrop = new DocumentOrganizer.CustomMainMenuItem();
			toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			tiMainFlipHorizontal = new DocumentOrganizer.CustomMainMenuItem();
			tiMainFlipVertical = new DocumentOrganizer.CustomMainMenuItem();
			toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			tiMainRotateRight = new DocumentOrganizer.CustomMainMenuItem();
			tiMainRotateLeft = new DocumentOrganizer.CustomMainMenuItem();
			tiMainRotate180 = new DocumentOrganizer.CustomMainMenuItem();
			tiMainTools = new DocumentOrganizer.CustomMainMenuItem();
			tiMainToolsZoom = new DocumentOrganizer.CustomMainMenuItem();
			tiMainToolsZoomArea = new DocumentOrganizer.CustomMainMenuItem();
			tiMainToolsFitToWindow = new DocumentOrganizer.CustomMainMenuItem();
			tiMainFullscreen = new DocumentOrganizer.CustomMainMenuItem();
			tiMainToolsActualSize = new DocumentOrganizer.CustomMainMenuItem();
			tiMainEffects = new DocumentOrganizer.CustomMainMenuItem();
			tiMainEffectsBrightnessContrast = new DocumentOrganizer.CustomMainMenuItem();
			tiMainEffectsInvertBackground = new DocumentOrganizer.CustomMainMenuItem();
			tiMainEffectsBlackWhite = new DocumentOrganizer.CustomMainMenuItem();
			tiMainEffectsSharper = new DocumentOrganizer.CustomMainMenuItem();
			tiMainReload = new DocumentOrganizer.CustomMainMenuItem();
			tiMainInfo = new DocumentOrganizer.CustomMainMenuItem();
			tiMainPrintPreview = new DocumentOrganizer.CustomMainMenuItem();
			tiMainPrintSetup = new DocumentOrganizer.CustomMainMenuItem();
			tiMainPrint = new DocumentOrganizer.CustomMainMenuItem();
			tiMainRuler = new DocumentOrganizer.CustomMainMenuItem();
			tiMainMetricImperial = new DocumentOrganizer.CustomMainMenuItem();
			tiMainMetric = new DocumentOrganizer.CustomMainMenuItem();
			tiMainImperial = new DocumentOrganizer.CustomMainMenuItem();
			tiMainInches = new DocumentOrganizer.CustomMainMenuItem();
			pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)tbMain).BeginInit();
			cmsMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)picMain).BeginInit();
			SuspendLayout();
			pnlMain.AllowDrop = true;
			pnlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			pnlMain.Controls.Add(tbMain);
			pnlMain.Controls.Add(rlMainHorizontal);
			pnlMain.Controls.Add(rlMainVertical);
			pnlMain.Controls.Add(txtMainInfo);
			pnlMain.Controls.Add(vsbMain);
			pnlMain.Controls.Add(hsbMain);
			pnlMain.Controls.Add(picMain);
			pnlMain.Location = new System.Drawing.Point(3, 3);
			pnlMain.Name = "DialogPanel";
			pnlMain.Size = new System.Drawing.Size(519, 453);
			pnlMain.TabIndex = 1;
			tbMain.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			tbMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			tbMain.Location = new System.Drawing.Point(305, 408);
			tbMain.Maximum = 3200;
			tbMain.Name = "tbMain";
			tbMain.Size = new System.Drawing.Size(163, 45);
			tbMain.TabIndex = 15;
			tbMain.TickStyle = System.Windows.Forms.TickStyle.None;
			tbMain.Value = 1600;
			tbMain.Scroll += new System.EventHandler(tbMain_Scroll);
			rlMainHorizontal.ActualSize = true;
			rlMainHorizontal.DivisionMarkFactor = 5;
			rlMainHorizontal.Divisions = 10;
			rlMainHorizontal.ForeColor = System.Drawing.Color.Black;
			rlMainHorizontal.Location = new System.Drawing.Point(19, 3);
			rlMainHorizontal.MajorInterval = 1;
			rlMainHorizontal.MiddleMarkFactor = 3;
			rlMainHorizontal.MouseTrackingOn = false;
			rlMainHorizontal.Name = "rlMainHorizontal";
			rlMainHorizontal.Orientation = Lyquidity.UtilityLibrary.Controls.enumOrientation.orHorizontal;
			rlMainHorizontal.RulerAlignment = Lyquidity.UtilityLibrary.Controls.enumRulerAlignment.raBottomOrRight;
			rlMainHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
			rlMainHorizontal.Size = new System.Drawing.Size(470, 26);
			rlMainHorizontal.StartValue = 0.0;
			rlMainHorizontal.TabIndex = 14;
			rlMainHorizontal.VerticalNumbers = false;
			rlMainHorizontal.Visible = false;
			rlMainHorizontal.ZoomFactor = 1.0;
			rlMainHorizontal.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEvent(rlMainHorizontal_HooverValue);
			rlMainVertical.ActualSize = true;
			rlMainVertical.DivisionMarkFactor = 5;
			rlMainVertical.Divisions = 10;
			rlMainVertical.ForeColor = System.Drawing.Color.Black;
			rlMainVertical.Location = new System.Drawing.Point(0, 26);
			rlMainVertical.MajorInterval = 1;
			rlMainVertical.MiddleMarkFactor = 3;
			rlMainVertical.MouseTrackingOn = false;
			rlMainVertical.Name = "rlMainVertical";
			rlMainVertical.Orientation = Lyquidity.UtilityLibrary.Controls.enumOrientation.orVertical;
			rlMainVertical.RulerAlignment = Lyquidity.UtilityLibrary.Controls.enumRulerAlignment.raBottomOrRight;
			rlMainVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
			rlMainVertical.Size = new System.Drawing.Size(26, 369);
			rlMainVertical.StartValue = 0.0;
			rlMainVertical.TabIndex = 13;
			rlMainVertical.VerticalNumbers = true;
			rlMainVertical.Visible = false;
			rlMainVertical.ZoomFactor = 1.0;
			rlMainVertical.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEvent(rlMainVertical_HooverValue);
			txtMainInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			txtMainInfo.Location = new System.Drawing.Point(0, 419);
			txtMainInfo.Name = "txtMainInfo";
			txtMainInfo.ReadOnly = true;
			txtMainInfo.Size = new System.Drawing.Size(296, 20);
			txtMainInfo.TabIndex = 0;
			txtMainInfo.TabStop = false;
			vsbMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			vsbMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			vsbMain.Location = new System.Drawing.Point(495, 3);
			vsbMain.Name = "DialogVScrollBar";
			vsbMain.Size = new System.Drawing.Size(19, 381);
			vsbMain.TabIndex = 9;
			vsbMain.Scroll += new System.Windows.Forms.ScrollEventHandler(vsbMain_Scroll);
			hsbMain.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			hsbMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			hsbMain.Location = new System.Drawing.Point(3, 387);
			hsbMain.Name = "DialogHScrollBar";
			hsbMain.Size = new System.Drawing.Size(492, 18);
			hsbMain.TabIndex = 8;
			hsbMain.Scroll += new System.Windows.Forms.ScrollEventHandler(hsbMain_Scroll);
			cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				tiMainSave,
				tiMainSaveAs,
				tiMainUndo,
				toolStripSeparator1,
				tiMainRotate,
				tiMainTools,
				tiMainEffects,
				tiMainReload,
				toolStripSeparator28,
				tiMainInfo,
				toolStripSeparator30,
				tiMainPrintPreview,
				tiMainPrintSetup,
				tiMainPrint,
				toolStripSeparator31,
				tiMainRuler,
				tiMainMetricImperial
			});
			cmsMain.Name = "contextMenuStrip2";
			cmsMain.Size = new System.Drawing.Size(166, 314);
			cmsMain.Opening += new System.ComponentModel.CancelEventHandler(cmsMain_Opening);
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
			toolStripSeparator28.Name = "toolStripSeparator28";
			toolStripSeparator28.Size = new System.Drawing.Size(162, 6);
			toolStripSeparator30.Name = "toolStripSeparator30";
			toolStripSeparator30.Size = new System.Drawing.Size(162, 6);
			toolStripSeparator31.Name = "toolStripSeparator31";
			toolStripSeparator31.Size = new System.Drawing.Size(162, 6);
			btnFullscreen.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnFullscreen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			btnFullscreen.Location = new System.Drawing.Point(369, 462);
			btnFullscreen.Name = "btnMainCopy";
			btnFullscreen.Size = new System.Drawing.Size(123, 27);
			btnFullscreen.TabIndex = 2;
			btnFullscreen.Text = "Fullscreen";
			btnFullscreen.UseVisualStyleBackColor = true;
			btnFullscreen.Click += new System.EventHandler(btnFullscreen_Click);
			sfdMain.FileOk += new System.ComponentModel.CancelEventHandler(sfdMain_FileOk);
			txtMainComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			txtMainComments.Caption = "Comments";
			txtMainComments.Location = new System.Drawing.Point(0, 454);
			txtMainComments.Multiline = true;
			txtMainComments.Name = "txtMainComments";
			txtMainComments.Size = new System.Drawing.Size(344, 47);
			txtMainComments.TabIndex = 3;
			txtMainComments.TextChanged += new System.EventHandler(txtMainComments_TextChanged);
			picMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			picMain.ContextMenuStrip = cmsMain;
			picMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			picMain.Location = new System.Drawing.Point(3, 3);
			picMain.Name = "picMain";
			picMain.Size = new System.Drawing.Size(492, 381);
			picMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			picMain.TabIndex = 0;
			picMain.TabStop = false;
			picMain.MouseMove += new System.Windows.Forms.MouseEventHandler(picMain_MouseMove);
			picMain.MouseClick += new System.Windows.Forms.MouseEventHandler(picMain_MouseClick);
			picMain.MouseDown += new System.Windows.Forms.MouseEventHandler(picMain_MouseDown);
			picMain.MouseUp += new System.Windows.Forms.MouseEventHandler(picMain_MouseUp);
			picMain.Paint += new System.Windows.Forms.PaintEventHandler(picMain_Paint);
			tiMainSave.Enabled = false;
			tiMainSave.Name = "tiMainSave";
			tiMainSave.Size = new System.Drawing.Size(165, 22);
			tiMainSave.Text = "Save";
			tiMainSave.Click += new System.EventHandler(tiMainSave_Click);
			tiMainSaveAs.Name = "tiMainSaveAs";
			tiMainSaveAs.Size = new System.Drawing.Size(165, 22);
			tiMainSaveAs.Text = "Save As...";
			tiMainSaveAs.Click += new System.EventHandler(tiMainSaveAs_Click);
			tiMainUndo.Enabled = false;
			tiMainUndo.Name = "tiMainUndo";
			tiMainUndo.Size = new System.Drawing.Size(165, 22);
			tiMainUndo.Text = "Undo";
			tiMainUndo.Click += new System.EventHandler(tiMainUndo_Click);
			tiMainRotate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tiMainCrop, toolStripSeparator22, tiMainFlipHorizontal, tiMainFlipVertical, toolStripSeparator23, tiMainRotateRight, tiMainRotateLeft, tiMainRotate180 });
			tiMainRotate.Name = "tiMainRotate";
			tiMainRotate.Size = new System.Drawing.Size(165, 22);
			tiMainRotate.Text = "Rotate";
			tiMainCrop.Name = "tiMainCrop";
			tiMainCrop.Size = new System.Drawing.Size(161, 22);
			tiMainCrop.Text = "Crop";
			tiMainCrop.Click += new System.EventHandler(tiMainCrop_Click);
			toolStripSeparator22.Name = "toolStripSeparator22";
			toolStripSeparator22.Size = new System.Drawing.Size(158, 6);
			tiMainFlipHorizontal.Name = "tiMainFlipHorizontal";
			tiMainFlipHorizontal.Size = new System.Drawing.Size(161, 22);
			tiMainFlipHorizontal.Text = "Flip Horizontal";
			tiMainFlipHorizontal.Click += new System.EventHandler(tiMainFlipHorizontal_Click);
			tiMainFlipVertical.Name = "tiMainFlipVertical";
			tiMainFlipVertical.Size = new System.Drawing.Size(161, 22);
			tiMainFlipVertical.Text = "Flip Vertical";
			tiMainFlipVertical.Click += new System.EventHandler(tiMainFlipVertical_Click);
			toolStripSeparator23.Name = "toolStripSeparator23";
			toolStripSeparator23.Size = new System.Drawing.Size(158, 6);
			tiMainRotateRight.Name = "tiMainRotateRight";
			tiMainRotateRight.Size = new System.Drawing.Size(161, 22);
			tiMainRotateRight.Text = "Rotate Right";
			tiMainRotateRight.Click += new System.EventHandler(tiMainRotateRight_Click);
			tiMainRotateLeft.Name = "tiMainRotateLeft";
			tiMainRotateLeft.Size = new System.Drawing.Size(161, 22);
			tiMainRotateLeft.Text = "Rotate Left";
			tiMainRotateLeft.Click += new System.EventHandler(tiMainRotateLeft_Click);
			tiMainRotate180.Name = "tiMainRotate180";
			tiMainRotate180.Size = new System.Drawing.Size(161, 22);
			tiMainRotate180.Text = "Rotate 180";
			tiMainRotate180.Click += new System.EventHandler(tiMainRotate180_Click);
			tiMainTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tiMainToolsZoom, tiMainToolsZoomArea, tiMainToolsFitToWindow, tiMainFullscreen, tiMainToolsActualSize });
			tiMainTools.Name = "tiMainTools";
			tiMainTools.Size = new System.Drawing.Size(165, 22);
			tiMainTools.Text = "Tools";
			tiMainToolsZoom.Name = "tiMainToolsZoom";
			tiMainToolsZoom.Size = new System.Drawing.Size(185, 22);
			tiMainToolsZoom.Text = "Zoom";
			tiMainToolsZoom.Click += new System.EventHandler(tiMainToolsZoom_Click);
			tiMainToolsZoomArea.Name = "tiMainToolsZoomArea";
			tiMainToolsZoomArea.Size = new System.Drawing.Size(185, 22);
			tiMainToolsZoomArea.Text = "Zoom Area";
			tiMainToolsZoomArea.Click += new System.EventHandler(tiMainToolsZoomArea_Click);
			tiMainToolsFitToWindow.Name = "tiMainToolsFitToWindow";
			tiMainToolsFitToWindow.Size = new System.Drawing.Size(185, 22);
			tiMainToolsFitToWindow.Text = "Fit to Window";
			tiMainToolsFitToWindow.Click += new System.EventHandler(tiMainToolsFitToWindow_Click);
			tiMainFullscreen.Name = "tiMainFullscreen";
			tiMainFullscreen.Size = new System.Drawing.Size(185, 22);
			tiMainFullscreen.Text = "Fullscreen";
			tiMainFullscreen.Click += new System.EventHandler(tiMainFullscreen_Click);
			tiMainToolsActualSize.Name = "tiMainToolsActualSize";
			tiMainToolsActualSize.Size = new System.Drawing.Size(185, 22);
			tiMainToolsActualSize.Text = "Actual Size";
			tiMainToolsActualSize.Click += new System.EventHandler(tiMainToolsActualSize_Click);
			tiMainEffects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tiMainEffectsBrightnessContrast, tiMainEffectsInvertBackground, tiMainEffectsBlackWhite, tiMainEffectsSharper });
			tiMainEffects.Name = "tiMainEffects";
			tiMainEffects.Size = new System.Drawing.Size(165, 22);
			tiMainEffects.Text = "Effects";
			tiMainEffectsBrightnessContrast.Name = "tiMainEffectsBrightnessContrast";
			tiMainEffectsBrightnessContrast.Size = new System.Drawing.Size(185, 22);
			tiMainEffectsBrightnessContrast.Text = "Brightness && Contrast";
			tiMainEffectsBrightnessContrast.Click += new System.EventHandler(tiMainEffectsBrightnessContrast_Click);
			tiMainEffectsInvertBackground.Name = "tiMainEffectsInvertBackground";
			tiMainEffectsInvertBackground.Size = new System.Drawing.Size(185, 22);
			tiMainEffectsInvertBackground.Text = "Inverted Background";
			tiMainEffectsInvertBackground.Click += new System.EventHandler(tiMainEffectsInvertBackground_Click);
			tiMainEffectsBlackWhite.Name = "tiMainEffectsBlackWhite";
			tiMainEffectsBlackWhite.Size = new System.Drawing.Size(185, 22);
			tiMainEffectsBlackWhite.Text = "Black && White";
			tiMainEffectsBlackWhite.Click += new System.EventHandler(tiMainEffectsBlackWhite_Click);
			tiMainEffectsSharper.Name = "tiMainEffectsSharper";
			tiMainEffectsSharper.Size = new System.Drawing.Size(185, 22);
			tiMainEffectsSharper.Text = "Sharper";
			tiMainEffectsSharper.Click += new System.EventHandler(tiMainEffectsSharper_Click);
			tiMainReload.Name = "tiMainReload";
			tiMainReload.Size = new System.Drawing.Size(165, 22);
			tiMainReload.Text = "Reload";
			tiMainReload.Click += new System.EventHandler(tiMainReload_Click);
			tiMainInfo.Name = "tiMainInfo";
			tiMainInfo.Size = new System.Drawing.Size(165, 22);
			tiMainInfo.Text = "Info";
			tiMainPrintPreview.Name = "tiMainPrintPreview";
			tiMainPrintPreview.Size = new System.Drawing.Size(165, 22);
			tiMainPrintPreview.Text = "Print Preview";
			tiMainPrintPreview.Click += new System.EventHandler(tiMainPrintPreview_Click);
			tiMainPrintSetup.Name = "tiMainPrintSetup";
			tiMainPrintSetup.Size = new System.Drawing.Size(165, 22);
			tiMainPrintSetup.Text = "Print Setup";
			tiMainPrintSetup.Click += new System.EventHandler(tiMainPrintSetup_Click);
			tiMainPrint.Name = "tiMainPrint";
			tiMainPrint.Size = new System.Drawing.Size(165, 22);
			tiMainPrint.Text = "Print";
			tiMainPrint.Click += new System.EventHandler(tiMainPrint_Click);
			tiMainRuler.Name = "tiMainRuler";
			tiMainRuler.Size = new System.Drawing.Size(165, 22);
			tiMainRuler.Text = "Ruler";
			tiMainRuler.Click += new System.EventHandler(tiMainRuler_Click);
			tiMainMetricImperial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tiMainMetric, tiMainImperial, tiMainInches });
			tiMainMetricImperial.Name = "tiMainMetricImperial";
			tiMainMetricImperial.Size = new System.Drawing.Size(165, 22);
			tiMainMetricImperial.Text = "Metric / Imperial";
			tiMainMetric.Checked = true;
			tiMainMetric.CheckState = System.Windows.Forms.CheckState.Checked;
			tiMainMetric.Name = "tiMainMetric";
			tiMainMetric.Size = new System.Drawing.Size(138, 22);
			tiMainMetric.Text = "Metric";
			tiMainMetric.Click += new System.EventHandler(tiMainMetric_Click);
			tiMainImperial.Name = "tiMainImperial";
			tiMainImperial.Size = new System.Drawing.Size(138, 22);
			tiMainImperial.Text = "Imperial";
			tiMainImperial.Click += new System.EventHandler(tiMainImperial_Click);
			tiMainInches.Name = "tiMainInches";
			tiMainInches.Size = new System.Drawing.Size(138, 22);
			tiMainInches.Text = "Inches";
			tiMainInches.Click += new System.EventHandler(tiMainInches_Click);
			docMain.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(docMain_PrintPage);
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(txtMainComments);
			base.Controls.Add(pnlMain);
			base.Controls.Add(btnFullscreen);
			base.Name = "ucCustomPictureBox";
			base.Size = new System.Drawing.Size(525, 507);
			base.Load += new System.EventHandler(ucCustomPictureBox_Load);
			base.Resize += new System.EventHandler(ucCustomPictureBox_Resize);
			pnlMain.ResumeLayout(false);
			pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)tbMain).EndInit();
			cmsMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)picMain).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
