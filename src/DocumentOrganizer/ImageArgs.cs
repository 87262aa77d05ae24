/*
 * Holds the state of one picture shown in a ucCustomPictureBox: the controls it draws into, the
 * loaded bitmap and its undo copy, colour adjustments, scale, scroll offsets, rotation, and the
 * mouse and crop modes. The constructor loads the file through ImageLoader, puts the copy into the
 * PictureBox, and then sizes everything through SetDimensions. The UndoBmp setter also switches
 * the owner's Undo and Save menu items, so assigning it always changes the menu state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using App.Resources;

namespace DocumentOrganizer
{
	public class ImageArgs
	{
		public ucCustomPictureBox Owner;
		public PictureBox PictureBox;
		public HScrollBar HScrollBar;
		public VScrollBar VScrollBar;
		public TextBox TxtInfo;
		public TextBox TxtComments;

		public string Filepath;
		public ImageFormat ImageFormat;
		public Image bmp;
		private Image undoBmp;

		public bool InSetBrightnessContrastGamma;
		public float Brightness = 0f;
		public float Contrast = 1f;
		public float Gamma = 1f;

		public float Scale = 1f;
		public float ScaleStep = 0.0005f;
		public float fWidth;
		public float fHeight;
		public int Left;
		public int Top;
		public int Width;
		public int Height;
		public int Rotate;
		public bool Mirror;

		public int ZoomMode;
		public int ZoomModeLeft;
		public int ZoomModeTop;
		public int ZoomModeRight;
		public int ZoomModeBottom;
		public int CropMode;
		public Point CropModeLeftTop;
		public Point CropModeRightBottom;
		public bool MovingPicture;
		public int MovingPictureX;
		public int MovingPictureY;
		public double RulerHorizontalHooverValue;
		public double RulerVerticalHooverValue;

		public ImageArgs(string filepath, ucCustomPictureBox owner, PictureBox pictureBox, Panel panel, HScrollBar hScrollBar, VScrollBar vScrollBar, TextBox txtInfo, TextBox txtComments, bool isMain)
		{
			Filepath = filepath;
			Owner = owner;
			PictureBox = pictureBox;
			HScrollBar = hScrollBar;
			VScrollBar = vScrollBar;
			TxtInfo = txtInfo;
			TxtComments = txtComments;
			ImageFormat = FileHelper.GetImageFormat(filepath);
			PictureBox.Image = ImageLoader.LoadBitmap(filepath);
			bmp = PictureBox.Image;
			UndoBmp = null;
			// This must come after UndoBmp = null, because that setter enables Save; a freshly
			// loaded picture starts with Save off.
			Owner.tiMainSave.Enabled = false;
			SetDimensions();
		}

		/// <summary>
		/// Read live from the text box, so it always returns what is typed there now.
		/// </summary>
		public string Comments
		{
			get { return TxtComments.Text; }
		}

		// the picture before the last change; setting it marks the picture changed
		public Image UndoBmp
		{
			get { return undoBmp; }
			set
			{
				undoBmp = value;
				Owner.tiMainUndo.Enabled = value != null;
				// Save is enabled even when null is assigned.
				Owner.tiMainSave.Enabled = true;
			}
		}

		public void SetDimensions()
		{
			SetScrollbars();
		}

		// shown size from the scale, offsets kept inside the picture, scrollbars and info to match
		public void SetScrollbars()
		{
			// Reads bmp's size, so bmp must hold a picture before this runs.
			TxtInfo.Text = Path.GetFileName(Filepath) + "  " + bmp.Width + " x " + bmp.Height;
			fWidth = bmp.Width * Scale;
			fHeight = bmp.Height * Scale;
			Width = (int)fWidth;
			Height = (int)fHeight;
			// A negative range means the scaled picture fits the view. For example, a 2000 x 1000
			// bitmap at Scale 0.5 in an 800 x 600 box gives 1000 x 500, so rangeX is 200 and
			// rangeY is -100. Left is then clamped to 0..200, and Top is forced to 0.
			int rangeX = Width - PictureBox.Width;
			int rangeY = Height - PictureBox.Height;
			Left = Math.Max(0, Math.Min(Left, rangeX));
			Top = Math.Max(0, Math.Min(Top, rangeY));
			HScrollBar.Enabled = rangeX > 0;
			if (rangeX > 0)
			{
				// A WinForms scrollbar reaches at most Maximum - LargeChange + 1. With rangeX 200
				// the step is 20 and Maximum is 219, so Value tops out at 200, which equals
				// rangeX.
				HScrollBar.Maximum = rangeX + Math.Max(1, rangeX / 10) - 1;
				HScrollBar.SmallChange = Math.Max(1, rangeX / 10);
				HScrollBar.LargeChange = Math.Max(1, rangeX / 10);
			}
			HScrollBar.Value = Left;
			VScrollBar.Enabled = rangeY > 0;
			if (rangeY > 0)
			{
				VScrollBar.Maximum = rangeY + Math.Max(1, rangeY / 10) - 1;
				VScrollBar.SmallChange = Math.Max(1, rangeY / 10);
				VScrollBar.LargeChange = Math.Max(1, rangeY / 10);
			}
			VScrollBar.Value = Top;
		}
	}
}
