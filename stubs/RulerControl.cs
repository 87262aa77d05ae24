/*
 * Stand-in for Lyquidity.UtilityLibrary.Controls.RulerControl (third-party ruler control, not served here).
 * Written from the image viewer's use of it (ucCustomPictureBox): draws a scale in centimetres, inches or
 * pixels along its length and, while MouseTrackingOn, raises HooverValue with the scale value at the mouse
 * position whenever the mouse moves anywhere in the application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lyquidity.UtilityLibrary.Controls
{
	public enum enumOrientation
	{
		orHorizontal,
		orVertical
	}

	public enum enumRulerAlignment
	{
		raBottomOrRight,
		raMiddle,
		raTopOrLeft
	}

	public enum enumScaleMode
	{
		smPoints,
		smPixels,
		smCentimetres,
		smInches,
		smMillimetres
	}

	public class RulerControl : Control, IMessageFilter
	{
		public class HooverValueEventArgs : EventArgs
		{
			public double Value;

			public HooverValueEventArgs(double value)
			{
				Value = value;
			}
		}

		public delegate void HooverValueEvent(object sender, HooverValueEventArgs e);

		public event HooverValueEvent HooverValue;

		private enumOrientation orientation;
		private enumScaleMode scaleMode = enumScaleMode.smCentimetres;
		private bool mouseTrackingOn;

		public bool ActualSize { get; set; }
		public bool VerticalNumbers { get; set; }
		public int DivisionMarkFactor { get; set; } = 5;
		public int Divisions { get; set; } = 10;
		public int MajorInterval { get; set; } = 1;
		public int MiddleMarkFactor { get; set; } = 3;
		public enumRulerAlignment RulerAlignment { get; set; }
		public double StartValue { get; set; }
		public double ZoomFactor { get; set; } = 1.0;

		public RulerControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.White;
		}

		public enumOrientation Orientation
		{
			get { return orientation; }
			set { orientation = value; Invalidate(); }
		}

		public enumScaleMode ScaleMode
		{
			get { return scaleMode; }
			set { scaleMode = value; Invalidate(); }
		}

		public bool MouseTrackingOn
		{
			get { return mouseTrackingOn; }
			set
			{
				if (value && !mouseTrackingOn)
				{
					Application.AddMessageFilter(this);
				}
				else if (!value && mouseTrackingOn)
				{
					Application.RemoveMessageFilter(this);
				}
				mouseTrackingOn = value;
			}
		}

		// screen pixels in one unit of the scale
		private double PixelsPerUnit()
		{
			float dpi;
			using (Graphics graphics = CreateGraphics())
			{
				dpi = orientation == enumOrientation.orHorizontal ? graphics.DpiX : graphics.DpiY;
			}
			switch (scaleMode)
			{
				case enumScaleMode.smCentimetres: return dpi / 2.54 * ZoomFactor;
				case enumScaleMode.smMillimetres: return dpi / 25.4 * ZoomFactor;
				case enumScaleMode.smInches: return dpi * ZoomFactor;
				case enumScaleMode.smPoints: return dpi / 72.0 * ZoomFactor;
				default: return ZoomFactor;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.Clear(BackColor);
			bool horizontal = orientation == enumOrientation.orHorizontal;
			int length = horizontal ? Width : Height;
			int depth = horizontal ? Height : Width;
			// a pixel scale is numbered every 100 pixels
			int unitsPerInterval = scaleMode == enumScaleMode.smPixels ? 100 * MajorInterval : MajorInterval;
			double pixelsPerDivision = PixelsPerUnit() * unitsPerInterval / Divisions;
			Pen pen = new Pen(ForeColor);
			Brush brush = new SolidBrush(ForeColor);
			for (int i = 0; i * pixelsPerDivision <= length; i++)
			{
				int position = (int)(i * pixelsPerDivision);
				int mark;
				if (i % Divisions == 0)
				{
					mark = depth;
				}
				else if (Divisions % 2 == 0 && i % Divisions == Divisions / 2)
				{
					mark = depth / MiddleMarkFactor;
				}
				else
				{
					mark = depth / DivisionMarkFactor;
				}
				int from = RulerAlignment == enumRulerAlignment.raTopOrLeft ? 0 : (RulerAlignment == enumRulerAlignment.raMiddle ? (depth - mark) / 2 : depth - mark);
				if (horizontal)
				{
					graphics.DrawLine(pen, position, from, position, from + mark);
				}
				else
				{
					graphics.DrawLine(pen, from, position, from + mark, position);
				}
				if (i % Divisions == 0 && i > 0)
				{
					string number = (StartValue + i / Divisions * unitsPerInterval).ToString();
					if (horizontal)
					{
						graphics.DrawString(number, Font, brush, position + 1, 0);
					}
					else if (VerticalNumbers)
					{
						// turned a quarter clockwise, read from top to bottom
						graphics.TranslateTransform(depth, position + 1);
						graphics.RotateTransform(90);
						graphics.DrawString(number, Font, brush, 0, 0);
						graphics.ResetTransform();
					}
					else
					{
						graphics.DrawString(number, Font, brush, 0, position + 1);
					}
				}
			}
			graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			brush.Dispose();
			pen.Dispose();
		}

		public bool PreFilterMessage(ref Message m)
		{
			// WM_MOUSEMOVE
			if (m.Msg == 0x200 && HooverValue != null && IsHandleCreated)
			{
				Point point = PointToClient(Cursor.Position);
				int position = orientation == enumOrientation.orHorizontal ? point.X : point.Y;
				HooverValue(this, new HooverValueEventArgs(StartValue + position / PixelsPerUnit()));
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			MouseTrackingOn = false;
			base.Dispose(disposing);
		}
	}
}
