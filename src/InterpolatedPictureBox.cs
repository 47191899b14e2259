using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MaDotPaint
{
	/// <summary>
	/// PictureBox that scales its image with nearest-neighbour interpolation, so pixel art stays
	/// sharp when zoomed.
	/// </summary>
	public class InterpolatedPictureBox : PictureBox
	{
		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			// Half offset keeps the enlarged pixels aligned to the control, as in
			// ControlablePictureBox.
			pe.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
			base.OnPaint(pe);
		}
	}
}
