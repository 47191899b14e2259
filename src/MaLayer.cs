/*
 * Holds one layer's bitmap with a visibility flag and a link back to the manager that owns it.
 * Setting Visible to a different value reports the layer to that manager, which raises its
 * visibility event.
 */
using System;
using System.Drawing;

namespace MaDotPaint
{
	public class MaLayer : ICloneable
	{
		public Bitmap Image;
		bool _Visible = true;

		public MaLayerManager layerManager;

		public bool Visible
		{
			get {return this._Visible;}
			set
			{
				if(_Visible != value)
				{
					_Visible = value;
					if(layerManager != null)
						layerManager.VisbleChange(this);
				}
			}
		}

		public int Width
		{
			get{return this.Image.Width;}
		}
		public int Height
		{
			get{return this.Image.Height;}
		}

		public MaLayer(int w, int h)
		{
			Image = new Bitmap(w,h);
			_Visible = true;
		}
		public MaLayer(Bitmap bmp)
		{
			this.Image = bmp;
			_Visible = true;
		}
		public void Dispose()
		{
			if(Image != null)
				Image.Dispose();
			Image = null;
		}


		#region ICloneable Interface
		public object Clone()
		{
			// Copies the pixels into a new bitmap, so an undo snapshot does not change when the
			// original is drawn on.
			return new MaLayer(new Bitmap(this.Image)){_Visible = this._Visible, layerManager = this.layerManager};
		}
		#endregion
		
	}
}
