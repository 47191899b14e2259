/*
 * Edits the stored settings through a modal form. The constructor loads one SaveData object after
 * InitializeComponent has built the controls and copies each value into them; the OK handler
 * copies the controls back onto that same object and saves it. Any value the OK handler does not
 * overwrite therefore stays as loaded. AcceptButton and CancelButton let Enter run the OK handler
 * and Esc close the form with DialogResult.Cancel, which skips saving.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MaDotPaint
{
	/// <summary>
	/// Settings dialog: shows every SaveData field and writes setting.xml on OK. Cancel changes
	/// nothing.
	/// </summary>
	public class Config : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read once in the constructor and written back by button_ok_Click, so it carries the
		/// loaded values across the dialog's lifetime.
		/// </summary>
		SaveData saveData;

		private System.Windows.Forms.Label label_fill;
		private System.Windows.Forms.TextBox textBox_fillCapacity;
		private System.Windows.Forms.CheckBox checkBox_zoom;
		private System.Windows.Forms.Label label_size;
		private System.Windows.Forms.TextBox textBox_width;
		private System.Windows.Forms.Label label_x;
		private System.Windows.Forms.TextBox textBox_height;
		private System.Windows.Forms.Label label_palette;
		private System.Windows.Forms.ComboBox comboBox_palette;
		private System.Windows.Forms.Label label_backColor;
		private System.Windows.Forms.Panel panel_backColor;
		private System.Windows.Forms.CheckBox checkBox_grid;
		private System.Windows.Forms.CheckBox checkBox_toolTip;
		private System.Windows.Forms.CheckBox checkBox_checkered;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Button button_cancel;

		public Config()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			saveData = SaveDataManager.load();
			textBox_fillCapacity.Text = saveData.fillCapacity.ToString();
			checkBox_zoom.Checked = saveData.visibleZoomTrackbar;
			textBox_width.Text = saveData.defaultImageSizeX.ToString();
			textBox_height.Text = saveData.defaultImageSizeY.ToString();
			// The palette is stored by file name, as MainForm joins it to its palette folder. The
			// empty entry is the built-in palette.
			comboBox_palette.Items.Add("");
			// Directory.GetFiles throws if the palette folder does not exist, so the dialog needs
			// it to be there.
			foreach(string f in Directory.GetFiles(MainForm.PALETTE_DIRECTORY, "*.pal"))
				comboBox_palette.Items.Add(Path.GetFileName(f));
			// The combo box keeps its default editable style, so a stored name that matches no
			// listed file is still shown and is saved back unchanged.
			comboBox_palette.Text = saveData.defaultPalette;
			panel_backColor.BackColor = saveData.defaultBackColor;
			checkBox_grid.Checked = saveData.visibleGridLine;
			checkBox_toolTip.Checked = saveData.visibleToolTip;
			checkBox_checkered.Checked = saveData.visibleCheckeredPattern;
		}

		private void panel_backColor_Click(object sender, EventArgs e)
		{
			// The dialog starts at the current colour; closing it any other way than OK keeps the
			// panel's colour.
			ColorDialog cd = new ColorDialog();
			cd.Color = panel_backColor.BackColor;
			if(cd.ShowDialog() == DialogResult.OK)
				panel_backColor.BackColor = cd.Color;
		}

		private void button_ok_Click(object sender, EventArgs e)
		{
			int parsed;
			// A number that does not parse keeps the old value.
			if(int.TryParse(textBox_fillCapacity.Text, out parsed))
				saveData.fillCapacity = parsed;
			// Any int parses, including zero or a negative number, and is stored as is; for
			// example, "100" with "abc" sets X to 100 and keeps the old Y.
			if(int.TryParse(textBox_width.Text, out parsed))
				saveData.defaultImageSizeX = parsed;
			if(int.TryParse(textBox_height.Text, out parsed))
				saveData.defaultImageSizeY = parsed;
			saveData.visibleZoomTrackbar = checkBox_zoom.Checked;
			saveData.defaultPalette = comboBox_palette.Text;
			saveData.defaultBackColor = panel_backColor.BackColor;
			saveData.visibleGridLine = checkBox_grid.Checked;
			saveData.visibleToolTip = checkBox_toolTip.Checked;
			saveData.visibleCheckeredPattern = checkBox_checkered.Checked;
			SaveDataManager.save(saveData);
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_fill = new System.Windows.Forms.Label();
			this.textBox_fillCapacity = new System.Windows.Forms.TextBox();
			this.checkBox_zoom = new System.Windows.Forms.CheckBox();
			this.label_size = new System.Windows.Forms.Label();
			this.textBox_width = new System.Windows.Forms.TextBox();
			this.label_x = new System.Windows.Forms.Label();
			this.textBox_height = new System.Windows.Forms.TextBox();
			this.label_palette = new System.Windows.Forms.Label();
			this.comboBox_palette = new System.Windows.Forms.ComboBox();
			this.label_backColor = new System.Windows.Forms.Label();
			this.panel_backColor = new System.Windows.Forms.Panel();
			this.checkBox_grid = new System.Windows.Forms.CheckBox();
			this.checkBox_toolTip = new System.Windows.Forms.CheckBox();
			this.checkBox_checkered = new System.Windows.Forms.CheckBox();
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_fill
			// 
			this.label_fill.AutoSize = true;
			this.label_fill.Location = new System.Drawing.Point(12, 15);
			this.label_fill.Name = "label_fill";
			this.label_fill.TabIndex = 0;
			this.label_fill.Text = "Fill tolerance";
			// 
			// textBox_fillCapacity
			// 
			this.textBox_fillCapacity.Location = new System.Drawing.Point(150, 12);
			this.textBox_fillCapacity.Name = "textBox_fillCapacity";
			this.textBox_fillCapacity.Size = new System.Drawing.Size(50, 19);
			this.textBox_fillCapacity.TabIndex = 1;
			// 
			// label_size
			// 
			this.label_size.AutoSize = true;
			this.label_size.Location = new System.Drawing.Point(12, 42);
			this.label_size.Name = "label_size";
			this.label_size.TabIndex = 2;
			this.label_size.Text = "Default image size";
			// 
			// textBox_width
			// 
			this.textBox_width.Location = new System.Drawing.Point(150, 39);
			this.textBox_width.Name = "textBox_width";
			this.textBox_width.Size = new System.Drawing.Size(50, 19);
			this.textBox_width.TabIndex = 3;
			// 
			// label_x
			// 
			this.label_x.AutoSize = true;
			this.label_x.Location = new System.Drawing.Point(204, 42);
			this.label_x.Name = "label_x";
			this.label_x.TabIndex = 4;
			this.label_x.Text = "x";
			// 
			// textBox_height
			// 
			this.textBox_height.Location = new System.Drawing.Point(220, 39);
			this.textBox_height.Name = "textBox_height";
			this.textBox_height.Size = new System.Drawing.Size(50, 19);
			this.textBox_height.TabIndex = 5;
			// 
			// label_palette
			// 
			this.label_palette.AutoSize = true;
			this.label_palette.Location = new System.Drawing.Point(12, 69);
			this.label_palette.Name = "label_palette";
			this.label_palette.TabIndex = 6;
			this.label_palette.Text = "Default palette";
			// 
			// comboBox_palette
			// 
			this.comboBox_palette.Location = new System.Drawing.Point(150, 66);
			this.comboBox_palette.Name = "comboBox_palette";
			this.comboBox_palette.Size = new System.Drawing.Size(120, 20);
			this.comboBox_palette.TabIndex = 7;
			// 
			// label_backColor
			// 
			this.label_backColor.AutoSize = true;
			this.label_backColor.Location = new System.Drawing.Point(12, 96);
			this.label_backColor.Name = "label_backColor";
			this.label_backColor.TabIndex = 8;
			this.label_backColor.Text = "Default background color";
			// 
			// panel_backColor
			// 
			this.panel_backColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_backColor.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panel_backColor.Location = new System.Drawing.Point(150, 93);
			this.panel_backColor.Name = "panel_backColor";
			this.panel_backColor.Size = new System.Drawing.Size(50, 19);
			this.panel_backColor.TabIndex = 9;
			this.panel_backColor.Click += new System.EventHandler(this.panel_backColor_Click);
			// 
			// checkBox_zoom
			// 
			this.checkBox_zoom.AutoSize = true;
			this.checkBox_zoom.Location = new System.Drawing.Point(14, 122);
			this.checkBox_zoom.Name = "checkBox_zoom";
			this.checkBox_zoom.TabIndex = 10;
			this.checkBox_zoom.Text = "Show zoom bar";
			// 
			// checkBox_grid
			// 
			this.checkBox_grid.AutoSize = true;
			this.checkBox_grid.Location = new System.Drawing.Point(14, 146);
			this.checkBox_grid.Name = "checkBox_grid";
			this.checkBox_grid.TabIndex = 11;
			this.checkBox_grid.Text = "Show grid";
			// 
			// checkBox_toolTip
			// 
			this.checkBox_toolTip.AutoSize = true;
			this.checkBox_toolTip.Location = new System.Drawing.Point(14, 170);
			this.checkBox_toolTip.Name = "checkBox_toolTip";
			this.checkBox_toolTip.TabIndex = 12;
			this.checkBox_toolTip.Text = "Show tooltips";
			// 
			// checkBox_checkered
			// 
			this.checkBox_checkered.AutoSize = true;
			this.checkBox_checkered.Location = new System.Drawing.Point(14, 194);
			this.checkBox_checkered.Name = "checkBox_checkered";
			this.checkBox_checkered.TabIndex = 13;
			this.checkBox_checkered.Text = "Show checkered pattern";
			// 
			// button_ok
			// 
			this.button_ok.Location = new System.Drawing.Point(140, 226);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(64, 24);
			this.button_ok.TabIndex = 14;
			this.button_ok.Text = "OK";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Location = new System.Drawing.Point(210, 226);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(64, 24);
			this.button_cancel.TabIndex = 15;
			this.button_cancel.Text = "Cancel";
			this.button_cancel.UseVisualStyleBackColor = true;
			// 
			// Config
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_cancel;
			this.ClientSize = new System.Drawing.Size(286, 262);
			this.Controls.Add(this.label_fill);
			this.Controls.Add(this.textBox_fillCapacity);
			this.Controls.Add(this.label_size);
			this.Controls.Add(this.textBox_width);
			this.Controls.Add(this.label_x);
			this.Controls.Add(this.textBox_height);
			this.Controls.Add(this.label_palette);
			this.Controls.Add(this.comboBox_palette);
			this.Controls.Add(this.label_backColor);
			this.Controls.Add(this.panel_backColor);
			this.Controls.Add(this.checkBox_zoom);
			this.Controls.Add(this.checkBox_grid);
			this.Controls.Add(this.checkBox_toolTip);
			this.Controls.Add(this.checkBox_checkered);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Config";
			this.ShowInTaskbar = false;
			this.Text = "Setting";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
