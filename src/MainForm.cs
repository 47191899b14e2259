/*
 * Runs the main window of a pixel editor. A shared MaLayerManager holds the image layers, and a
 * ControlablePictureBox displays them. Mouse and keyboard input is sent either to the left-button
 * tools (rect, pen, fill, replace), to right-drag copy or cut, to resize handles, to panning or to
 * zoom. While copyImage is set, the tools stamp that bitmap instead of painting a color. A
 * 256-swatch palette is loaded from and saved to .pal files. Files open and save as PNG or MDP,
 * and HistoryDepth decides whether the title shows an unsaved marker and whether discarding work
 * needs confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using MaDotPaint.Properties;


namespace MaDotPaint
{
	/// <summary>
	/// MainForm の概要の説明です。
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Prefix of the window title built by SetTitle.
		/// </summary>
		private const string APPNAME = "MaDotPaint";

		// レイヤーマネージャ
		private MaLayerManager layerManager = new MaLayerManager();

		// permanent data
		private readonly Bitmap ichimatsu = Resources.ichimatsu;
		/// <summary>
		/// Preview shown in the clipboard bubble when ClipboardBitmapUtil.GetImage returns null.
		/// </summary>
		private readonly Bitmap noimage = Resources.noimage;

		/// <summary>
		/// Current save target shown in the title; the PNG/MDP radio buttons rewrite its extension,
		/// and save() replaces it after a successful write.
		/// </summary>
		private string filePath = "default.png";
		/// <summary>
		/// Non-null means stamp mode: left clicks draw this bitmap at the pointer, and hover and
		/// wheel moves reposition its preview; null means plain color drawing.
		/// </summary>
		private Bitmap copyImage;
		/// <summary>
		/// Image coordinate of the last pen point, used as the start of the next line segment while
		/// dragging the pen.
		/// </summary>
		private Point lastDrawPoint = Point.Empty;
		/// <summary>
		/// Set while hovering over a resize handle (inCatchArea), so the next press, drag and
		/// release resize the image instead of drawing.
		/// </summary>
		private bool resizeMode;
		/// <summary>
		/// When true, MouseMove ignores input until a move with no button held, and MouseUp ignores
		/// one release. This keeps a click that closed a dialog or resized the window from drawing.
		/// </summary>
		private bool mouseProtect;
		/// <summary>
		/// Set when a pan starts with Ctrl held, so the drag keeps panning after Ctrl is released;
		/// MouseUp clears it.
		/// </summary>
		private bool controlMove;
		/// <summary>
		/// User settings; replaced with a fresh load after the settings dialog returns OK.
		/// </summary>
		private SaveData saveData;
		/// <summary>
		/// True when a rect-tool press started outside the image. In that case the press drew
		/// nothing and saved no undo, so FillRectCurrentColor saves the undo itself.
		/// </summary>
		private bool outofarea;
		/// <summary>
		/// Ends with a directory separator so a palette file name can be appended by plain string
		/// concatenation.
		/// </summary>
		internal static readonly string PALETTE_DIRECTORY = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "palette") + Path.DirectorySeparatorChar;

		/// <summary>
		/// Screen cursor position at a right-button press; after a copy, the cursor is moved to the
		/// upper-left of this point and the release point.
		/// </summary>
		private Point lastCursolPos = Point.Empty;
		/// <summary>
		/// Each cursor is built from a resource byte array through a MemoryStream.
		/// </summary>
		private System.Windows.Forms.Cursor cursor_rect  = new System.Windows.Forms.Cursor(new MemoryStream(Resources.cursor_rect ));
		private System.Windows.Forms.Cursor cursor_pen   = new System.Windows.Forms.Cursor(new MemoryStream(Resources.cursor_pen  ));
		private System.Windows.Forms.Cursor cursor_fill  = new System.Windows.Forms.Cursor(new MemoryStream(Resources.cursor_fill ));
		private System.Windows.Forms.Cursor cursor_replace = new System.Windows.Forms.Cursor(new MemoryStream(Resources.cursor_replace));
		private System.Windows.Forms.Cursor cursor_copy  = new System.Windows.Forms.Cursor(new MemoryStream(Resources.cursor_copy ));
		private System.Windows.Forms.Cursor cursor_cut   = new System.Windows.Forms.Cursor(new MemoryStream(Resources.cursor_cut  ));

		// palette
		private Panel[] colorPanel = new Panel[16*16];
		/// <summary>
		/// Last plain drawing color; SetMainColor restores it when stamp mode ends. The constructor
		/// sets it to swatch 0.
		/// </summary>
		private Color colorBackup = SystemColors.Control;
		/// <summary>
		/// Last palette file loaded or saved, used as the default in the palette save dialog.
		/// </summary>
		private string palettFilePath = "";
		/// <summary>
		/// Zoom steps indexed by the trackbar value; its 41 entries make the trackbar maximum 40.
		/// Below 1.0 the steps are 0.1 apart, matching the wheel step sizes in picMouseWheel.
		/// </summary>
		private float[] scaleList = { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f,
									  0.9f, 1.0f, 1.2f, 1.4f, 1.6f, 1.8f, 2.0f, 2.5f,
									  3.0f,3.5f,4.0f,5.0f,6.0f,7.0f,8.0f,10.0f,12.0f,
									  14,16,18,20,22,24,28,32,36,40,44,48,52,56,60,64};

		// timer
		private Stopwatch sw = new Stopwatch();

		// animation Window
		AnimationForm animForm = null;
		// layer Window
		LayerForm layerForm = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainForm()
		{
			// Makes relative paths, the open dialog's first folder and new image paths start in
			// the program folder.
			Environment.CurrentDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			//
			// ピクチャボックスにレイヤーマネージャをセットする
			//
			pictureBox.SetLayerManager(layerManager);

			//EasyLocalize
			EasyLocalize();

			//load save Data
			saveData = SaveDataManager.load();
			// The picture box reads settings from this object, so it must be set again whenever
			// saveData is replaced.
			pictureBox.SetSaveData(saveData);

			//setting
			toolTip.Active = saveData.visibleToolTip;
			// The second color is the transparency key: drawing in it and then calling
			// MakeTransparent is how pixels get erased.
			toolStripStatusLabel_col2.BackColor = saveData.defaultBackColor;
			trackBar_zoom.Visible = saveData.visibleZoomTrackbar;
			// Overrides the designer maximum so every scaleList entry can be reached.
			trackBar_zoom.Maximum = scaleList.Length - 1;

			//initialize Color Palette
			LoadColorPallet(PALETTE_DIRECTORY + saveData.defaultPalette);

			//load Palette Files
			string[] filelist = Directory.GetFiles(PALETTE_DIRECTORY, "*.pal", SearchOption.AllDirectories);
			// Each item's text is only the file name; the DropDownItemClicked handler prefixes
			// PALETTE_DIRECTORY to it.
			foreach (string f in filelist)
			{
				toolStripDropDownButton_palette.DropDownItems.Add(Path.GetFileName(f), Resources.パレットのアイコン8);
			}

			// Must follow LoadColorPallet, because the swatch panels do not exist before that
			// call.
			colorBackup = colorPanel[0].BackColor;

			//initialize Picture
			InitialLoad();

			// Opens the file bubble directly to the right of its button.
			panel_file.Left = button_file.Right;

			//設定する
			SetFukidashi(panel_newfile);
			// SetFukidashi uses each panel's current size, so it has to run after
			// InitializeComponent has sized the panels.
			SetFukidashi(panel_scale);
			SetFukidashi(panel_font);
			SetFukidashi(panel_clipboard);
			SetFukidashi(panel_file);

			//マウスホイールイベント（e.Deltaが取得できないため独自にイベントを設定した）
			this.MouseWheel += new MouseEventHandler(picMouseWheel);

			//setting event handler
			SetEventHandler();

			//ステータスバーの初期化
			UpdateStatubar();
		}

		/// <summary>
		/// Loads the file given as the first command-line argument; args[0] is the program itself.
		/// </summary>
		private void InitialLoad() {
			// Argumentがあったときは、それを読み込む
			string[] args = Environment.GetCommandLineArgs();
			if (args.Length > 1) {
				Console.WriteLine("[LoadArgsFile] " + args[1]);
				InitializeWithLoad(args[1]);
			}
			// A failed load leaves the layer count at zero, which falls through to the blank-image
			// path.
			if (layerManager.Count == 0)
			{
				// When there is no command-line file, or it could not be loaded, the app starts
				// with a blank image of the configured size and no undo history.
				Bitmap bmp = new Bitmap(saveData.defaultImageSizeX, saveData.defaultImageSizeY);
				// Clearing the undo afterwards drops the entry InitializeWithBitmap saved, so the
				// blank start image cannot be undone.
				InitializeWithBitmap(bmp);
				layerManager.ClearUndo();
			}
		}

		/// <summary>
		/// Bitmap で初期化する
		/// </summary>
		/// <param name="bmp"></param>
		private void InitializeWithBitmap(Bitmap bmp) {
			// Undo するために保存
			layerManager.SaveUndo(true);

			// 画像パスを初期化する
			filePath = CreateNewImagePath();
			// Setting Checked raises CheckedChanged, which rewrites filePath's extension to png
			// and refreshes the title.
			radioButton_filetype_png.Checked = true;

			// レイヤーマネージャを初期化する
			layerManager.Setup(bmp);
			// ピクチャボックスにレイヤーを対応付ける
			pictureBox.Init();
			// タイトルを設定する
			SetTitle();
			// ステータスバーを更新する
			UpdateStatubar();
		}

		/// <summary>
		/// パスを指定して初期化する
		/// </summary>
		/// <param name="path"></param>
		private void InitializeWithLoad(string path) {
			// レイヤーマネージャを初期化する
			// 読み込めなかったときは、今の画像とundoとパスをそのまま残す
			try {
				// Load may throw on unreadable input; the catch returns before any state below
				// changes.
				layerManager.Load(path);
			}
			catch (Exception ex) {
				Console.WriteLine("[Load] Error : " + ex);
				// Nothing below runs after this message, so the current image, undo history and
				// path stay as they were.
				MsgBox.Show(this, "ファイルを読み込めませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// undoを初期化する
			layerManager.ClearUndo();

			// 画像パスを初期化する
			filePath = path;
			// ピクチャボックスにレイヤーを対応付ける
			pictureBox.Init();
			// タイトルを設定する
			SetTitle();
			// ステータスバーを更新する
			UpdateStatubar();

			// ファイルの種類に合わせてラジオボタンを切り替える
			if (layerManager.Count == 1) {
				// Through CheckedChanged this also changes filePath to .png, so a one-layer .mdp
				// file is next saved as PNG by EasySave.
				radioButton_filetype_png.Checked = true;
			}
			else {
				// Through CheckedChanged this rewrites filePath's extension to mdp.
				radioButton_filetype_mdp.Checked = true;
				// レイヤーの複数ファイルだったら、レイヤーウィンドウを開く
				OpenLayerWindow(true);
			}
		}

		/// <summary>
		/// イベントハンドラを設定する
		/// </summary>
		private void SetEventHandler() {
			// ファイルオープン
			button_file.Click += delegate {
				// Toggles the file bubble, closing the other bubbles first so that only one is
				// open.
				if (panel_file.Visible == true) {
					FukidashiClose();
				} else {
					FukidashiClose();
					panel_file.Visible = true;
				}
			};

			// The discard prompt appears only after the user picks a file, so cancelling the
			// dialog never asks about unsaved work.
			button_open.Click += delegate {
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.InitialDirectory = Environment.CurrentDirectory;
				ofd.Filter = "Image File(*.png;*.gif;*.bmp;*.jpg;*.mdp)|*.png;*.gif;*.bmp;*.jpg;*.mdp";
				ofd.FilterIndex = 1;
				ofd.RestoreDirectory = false;

				if (ofd.ShowDialog() == DialogResult.OK && saveAlert()) {
					this.InitializeWithLoad(ofd.FileName);
					// Remembers the folder of the opened file for later dialogs and new image
					// paths.
					Environment.CurrentDirectory = Path.GetDirectoryName(ofd.FileName);

					this.Activate();
					this.Focus();//ターゲットのフォームをアクティブにする
				}
				// Set even when cancelled, so the click that closed the dialog does not paint on
				// the picture.
				mouseProtect = true;
			};

			//Color1の名称表示
			toolStripStatusLabel_col1.MouseMove += delegate(object sender, MouseEventArgs e) {
				// The label text is written only when it differs, so repeated move events over one
				// swatch change nothing.
				string str = "Color [" + toolStripStatusLabel_col1.BackColor.R + ", " +
					toolStripStatusLabel_col1.BackColor.G + ", " + toolStripStatusLabel_col1.BackColor.B + "]";
				if (toolStripStatusLabel_color.Text != str) { toolStripStatusLabel_color.Text = str;  }
			};

			//Color2の名称表示
			toolStripStatusLabel_col2.MouseMove += delegate(object sender, MouseEventArgs e) {
				string str = "Color [" + toolStripStatusLabel_col2.BackColor.R + ", " +
					toolStripStatusLabel_col2.BackColor.G + ", " + toolStripStatusLabel_col2.BackColor.B + "]";
				if (toolStripStatusLabel_color.Text != str) { toolStripStatusLabel_color.Text = str;  }
			};

			//クリップボードの画像呼び出し
			button_loadclipboard.MouseMove += delegate(object sender, MouseEventArgs e) {
				// The preview is built only while the bubble is hidden, so the clipboard is read
				// once per hover rather than on every move.
				if (panel_clipboard.Visible == false) {
					FukidashiClose();
					Image img = ClipboardBitmapUtil.GetImage();
					// AddAlpha takes the key color, the same conversion button_paste_Click
					// applies, so the preview matches what would be pasted.
					pictureBox_clipboard.Image = (img == null) ? noimage : BitmapUtil.AddAlpha(new Bitmap(img), toolStripStatusLabel_col2.BackColor);
					// Places the bubble beside the hovered button, 5 pixels above it.
					panel_clipboard.Top = ((Button)sender).Top - 5;
					panel_clipboard.Left = ((Button)sender).Right;
					panel_clipboard.Visible = true;
					if (saveData.visibleToolTip) toolTip.Show("クリップボードの画像で新規画像を作成します。\r\n自動的にクリップボードの画像のサイズになります。\r\nコピーと組み合わせてトリミングにも利用できます。", this, ((Button)sender).Right, ((Button)sender).Bottom + 55, 7000);
				}
			};
			// Leaving the button hides the bubble and tooltip, so the next hover builds a fresh
			// preview.
			button_loadclipboard.MouseLeave += delegate { panel_clipboard.Visible = false; toolTip.Hide(this); };

			//クリップボードから貼付
			button_paste.MouseMove += delegate(object sender, MouseEventArgs e) {
				if (panel_clipboard.Visible == false) {
					FukidashiClose();
					Image img = ClipboardBitmapUtil.GetImage();
					pictureBox_clipboard.Image = (img == null) ? noimage : BitmapUtil.AddAlpha(new Bitmap(img), toolStripStatusLabel_col2.BackColor);
					panel_clipboard.Top = ((Button)sender).Top - 5;
					panel_clipboard.Left = ((Button)sender).Right;
					panel_clipboard.Visible = true;
					if (saveData.visibleToolTip) toolTip.Show("クリップボードの画像を現在の画像に貼り付けます。", this, ((Button)sender).Right, ((Button)sender).Bottom + 55, 7000);
				}
			};
			button_paste.MouseLeave += delegate { panel_clipboard.Visible = false; toolTip.Hide(this); };

			//パレットの保存
			toolStripStatusLabel_paletteSave.MouseDown += delegate(object sender, MouseEventArgs e) {
				toolStripStatusLabel_paletteSave.BackColor = Color.LightYellow;
				SaveFileDialog sfd = new SaveFileDialog();

				// Starts the dialog at the last loaded or saved palette.
				sfd.InitialDirectory = Path.GetDirectoryName(palettFilePath);
				sfd.FileName = Path.GetFileName(palettFilePath);
				sfd.Filter = "PAL(*.pal)|*.pal";
				sfd.FilterIndex = 1;
				sfd.Title = "保存先のファイルを選択してください";
				sfd.RestoreDirectory = false;
				sfd.OverwritePrompt = true;
				sfd.CheckPathExists = true;
				//ダイアログを表示する
				if (sfd.ShowDialog() == DialogResult.OK) {
					try {
						palettFilePath = sfd.FileName;
						Console.WriteLine("[SavePalette] " + palettFilePath);

						// SavePalette logs and swallows its own write errors.
						SavePalette(palettFilePath);
						System.Media.SystemSounds.Asterisk.Play();
					}
					catch (Exception ex) {
						Console.WriteLine("[SavePalette] ERROR : " + ex.StackTrace);
						System.Media.SystemSounds.Hand.Play();
					}
				}
				// Keeps the click that closed the dialog from reaching the picture.
				mouseProtect = true;
				toolStripStatusLabel_paletteSave.BackColor = SystemColors.Control;
			};

			// The item text is a file name found at startup; LoadColorPallet falls back to the
			// built-in palette if it cannot be read.
			toolStripDropDownButton_palette.DropDownItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e) {
				LoadColorPallet(PALETTE_DIRECTORY + e.ClickedItem.Text);
			};

			//setting
			toolStripStatusLabel_setting.MouseDown += delegate(object sender, MouseEventArgs e) {
				// The yellow background marks the label as pressed while the modal settings dialog
				// is open.
				toolStripStatusLabel_setting.BackColor = Color.LightYellow;
				// 設定画面へ
				Config f = new Config();
				f.StartPosition = FormStartPosition.CenterParent;
				if (f.ShowDialog(this) == DialogResult.OK) {
					// 更新
					saveData = SaveDataManager.load();
					pictureBox.SetSaveData(saveData);
					toolTip.Active = saveData.visibleToolTip;
					trackBar_zoom.Visible = saveData.visibleZoomTrackbar;
				}
				// The dialog is disposed whether it returned OK or not.
				f.Dispose();
				toolStripStatusLabel_setting.BackColor = SystemColors.Control;
			};

			// Any history change refreshes the title; a nonzero depth adds the unsaved marker.
			layerManager.LayerHistoryChanged += delegate(MaLayer l) {
				SetTitle(layerManager.HistoryDepth != 0);
			};
		}

		private void MainForm_Shown(object sender, EventArgs e) {
		}

		/// <summary>
		/// Recomputes the drawing area for the new window size and blocks the mouse release that
		/// ended the resize.
		/// </summary>
		private void MainForm_Resize(object sender, EventArgs e) {
			mouseProtect = true;
			pictureBox.SetDrawRect();
		}

		/// <summary>
		/// Any culture name containing "ja" or "JP" gets Japanese labels; every other culture keeps
		/// the designer's English text.
		/// </summary>
		private void EasyLocalize() {
			//簡易ローカライズ
			string lang = System.Globalization.CultureInfo.CurrentCulture.ToString();
			if (lang.Contains("ja") || lang.Contains("JP")) {
				button_file.Text = "ファイル";
				button_open.Text = "開く";
				button_save.Text = "保存";
				button_saveas.Text = "新規保存";
				button_new.Text = "新規作成";
				button_stretch.Text = "拡大縮小";
				button_loadclipboard.Text = "クリップボード" + Environment.NewLine + "から作成";
				button_paste.Text = "クリップボード" + Environment.NewLine + "から貼付";
				button_flip.Text = "反転 180°";
				button_rotate.Text = "回転 90°";
				button_string.Text = "テキスト";
				button_anim.Text = "ｱﾆﾒｰｼｮﾝ";
				button_layer.Text = "レイヤー";
			}
		}

		/// <summary>
		/// パネルに吹き出し型の形状をセットする
		/// </summary>
		/// <param name="p"></param>
		private void SetFukidashi(Panel p) {
			// The shape is a rectangle starting 20 pixels from the left, with a notch pointing
			// left. Its tip is at (0, 20), and its base runs from y = 10 to y = 30, so the bubble
			// points at the button beside it.
			int w = 20;
			int h = 10;
			Point[] pts = new Point[] {
				new Point(w,0),new Point(w,h),new Point(0,h + 10),new Point(w,h + 20),new Point(w, p.Height),
				new Point(p.Width,p.Height),new Point(p.Width,0)};
			// Type 1 marks each point as a line point, so the region outline is a straight-edged
			// polygon.
			byte[] types = new byte[] { 1, 1, 1, 1, 1, 1, 1 };
			GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath(pts, types);
			// Setting Region clips the panel's painting and hit testing to the bubble outline.
			p.Region = new Region(path);
		}

		/// <summary>
		/// カラーパレットを変更する
		/// </summary>
		/// <param name="path"></param>
		private void LoadColorPallet(string path) {
			// Always 768 bytes: 256 RGB triplets.
			byte[] rgb = LoadColorPaletteFile(path);

			// Layout is suspended so adding and recoloring 256 panels does not relayout on each
			// change.
			panel_bottom.SuspendLayout();

			for (int i = 0; i < colorPanel.Length; i++) {
				Panel p = colorPanel[i];

				// Panels and their handlers are created only on the first call; later palette
				// loads only set BackColor.
				if (p == null)  {
					p = new Panel();
					colorPanel[i] = p;

					p.MouseDown += delegate {
						// A press on a swatch makes it the drawing color and ends stamp mode,
						// because img is null.
						SetMainColor(null, p.BackColor);
						SetMainColor(null, p.BackColor);
					};

					// A double click edits the swatch and immediately writes the whole palette to
					// autosave.pal.
					p.MouseDoubleClick += delegate(object sender, MouseEventArgs e) {
						p.BackColor = openColorDialog(p.BackColor);
						SavePalette(PALETTE_DIRECTORY + "autosave.pal");
					};

					p.MouseMove += delegate(object sender, MouseEventArgs e) {
						string str = "Color [" + p.BackColor.R + ", " + p.BackColor.G + ", " + p.BackColor.B + "]";
						if (toolStripStatusLabel_color.Text != str) { toolStripStatusLabel_color.Text = str; }
					};

					p.Width  = 12;
					p.Height = 12;
					p.BorderStyle = BorderStyle.None;

					// Swatches sit in 4 blocks of 16 columns by 4 rows. For i = 70: px = 6, row 4,
					// so py = 0 in block 1, giving Left = 3 + 1*12*16 + 6*12 = 267 and Top = 5.
					int px = i % 16; //0-15
					int py_ = i / 16;// 0-15
					int py = py_ % 4;//0-3
					int py_2 = py_ / 4;//0-3

					int space = 0;
					int calc_x = (p.Width+space);
					int calc_y = (p.Height+space);
					p.Left = 3 + (py_2 * calc_x * 16) + (px*calc_x);
					p.Top = 5 + py * calc_y;

					panel_bottom.Controls.Add(p);
				}

				// Swatch i takes bytes 3i, 3i+1 and 3i+2 as red, green and blue.
				int r = rgb[i * 3];
				int g = rgb[i * 3 + 1];
				int b = rgb[i * 3 + 2];
				p.BackColor = Color.FromArgb(r,g,b);
			}

			panel_bottom.ResumeLayout();
		}

		/// <summary>
		/// カラーパレットファイルを読み込む
		/// 失敗した場合はデフォルトパレットが返還される
		/// </summary>
		/// <param name="path">カラーパレットファイルのパス</param>
		/// <returns></returns>
		private byte[] LoadColorPaletteFile(string path) {
			// A null or missing path goes straight to the built-in palette.
			if (path != null && File.Exists(path)) {
				try {
					byte[] rgb = File.ReadAllBytes(path);
					//ファイルパスを保存（パレット保存用）
					this.palettFilePath = path;

					// A longer file is taken to have a 10-byte header, as SavePalette writes; the
					// 768 bytes after offset 0x0A are used, so a 778-byte saved file round-trips.
					if (rgb.Length > 768) {
						byte[] ret = new byte[768];
						Array.Copy(rgb, 0x0A, ret, 0, 768);
						return ret;
					}
					else if (rgb.Length < 768) {
						byte[] ret = new byte[768];
						Array.Copy(rgb, 0, ret, 0, rgb.Length);
						return ret;
					}
					else if (rgb.Length == 768) {
						return rgb;
					}
				}
				catch (Exception) {
					Console.WriteLine("[LoadPalette] Error : " + path);
				}
			}

			// On fallback, palette saves default to autosave.pal.
			this.palettFilePath = PALETTE_DIRECTORY + "autosave.pal";
			return Resources._default;
		}

		/// <summary>
		/// カラーパレットを保存する
		/// </summary>
		/// <param name="path"></param>
		private void SavePalette(string path) {
			try {
				// 10 header bytes plus 256 RGB triplets: 10 + 768 = 778 bytes, the size
				// LoadColorPaletteFile trims by skipping 0x0A bytes.
				byte[] rgb = new byte[778];
				rgb[0] = 0x45;
				rgb[1] = 0x44;
				rgb[2] = 0x47;
				rgb[3] = 0x45;
				rgb[4] = 0x20;
				rgb[5] = 0x50;
				rgb[6] = 0x41;
				rgb[7] = 0x4C;
				rgb[8] = 0x00;
				rgb[9] = 0x00;

				// Swatch i is written at 10 + 3i; the last swatch, 255, fills bytes 775 to 777.
				int pos = 0x0A;
				for (int i = 0; i < colorPanel.Length; i++) {
					int p = pos + i * 3;
					rgb[p] = colorPanel[i].BackColor.R;
					rgb[p + 1] = colorPanel[i].BackColor.G;
					rgb[p + 2] = colorPanel[i].BackColor.B;
				}
				
				File.WriteAllBytes(path, rgb);
			}
			catch (Exception) {
				// Write errors are only logged; callers get no signal of failure.
				Console.WriteLine("[SavePalette] Error : " + path);
			}
		}

		/// <summary>
		/// Only file drops are accepted; any other drag shows the no-drop effect.
		/// </summary>
		private void MainForm_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}
		/// <summary>
		/// Only the first dropped file is loaded, after the discard prompt.
		/// </summary>
		private void MainForm_DragDrop(object sender, DragEventArgs e) {
			try {
				if (saveAlert()) {
					string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop, false);

					this.InitializeWithLoad(fileName[0]);

					this.Activate();
					this.Focus();//ターゲットのフォームをアクティブにする
				}
			}
			catch (Exception ex) {
				Console.WriteLine("error:" + ex.StackTrace);
			}
		}

		/// <summary>
		/// タイトルを最新の情報にする
		/// </summary>
		private void SetTitle(bool modified = false) {
			// For example "MaDotPaint  [C:\img\a.png] *" while there are unsaved changes.
			this.Text = APPNAME + "  [" + filePath + "]" + (modified ? " *" : "");
		}

		/// <summary>
		/// resizeX and resizeY, when not -1, replace the image size with a preview size during a
		/// resize or selection drag.
		/// </summary>
		private void UpdateStatubar(MouseEventArgs e = null, int resizeX = -1, int resizeY = -1) {
			string sizestr = "Size [" + layerManager.Width + ", " + layerManager.Height + "]";
			if (resizeX != -1) sizestr = "Size [" + resizeX + ", " + resizeY + "]";
			if (toolStripStatusLabel_size.Text != sizestr) toolStripStatusLabel_size.Text = sizestr;
			//マウスが乗っていた場合
			if (e != null) {
				//PosとColor
				Point pt = pictureBox.GetPoint(e.X, e.Y);
				string posstr = "Pos [" + pt.X + ", " + pt.Y + "]";
				if (toolStripStatusLabel_pos.Text != posstr) toolStripStatusLabel_pos.Text = posstr;

				// The range check keeps GetPixel from reading outside the bitmap. The color comes
				// from the selected layer only, not the combined image.
				if (InPicture(pt)) {
					//フォーカスレイヤーのイメージにpointが入っていたらカラーを読み取る
					Color col = layerManager.GetSelectedLayer().Image.GetPixel(pt.X, pt.Y);
					string colstr = "Color [" + col.R + ", " + col.G + ", " + col.B + "]";
					if (toolStripStatusLabel_color.Text != colstr) toolStripStatusLabel_color.Text = colstr;
				}
				else {
					//無効値の場合
					string colstr = "Color [*, *, *]";
					if (toolStripStatusLabel_color.Text != colstr) toolStripStatusLabel_color.Text = colstr;
				}
			}
			else {
				//無効値
				toolStripStatusLabel_pos.Text = "Pos [*, *]";
				toolStripStatusLabel_color.Text = "Color [*, *, *]";
			}

			//Scale
			string scalestr = "Scale [x" + pictureBox.GetScale() + "]";
			if (toolStripStatusLabel_scale.Text != scalestr) toolStripStatusLabel_scale.Text = scalestr;
		}

		/// <summary>
		/// Bounds are half-open: x from 0 to Width - 1 and y from 0 to Height - 1.
		/// </summary>
		private bool InPicture(Point pt) { return (pt.X >= 0 && pt.Y >= 0 && pt.X < layerManager.Width && pt.Y < layerManager.Height); }

		/// <summary>
		/// 上書き保存
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e) {
			FukidashiClose();
			EasySave();
		}

		/// <summary>
		/// 上書き保存する
		/// </summary>
		private void EasySave() {
			// The saved format follows the radio button, not the current extension: a.mdp with PNG
			// selected is saved as a.png.
			string path = filePath;
			if (radioButton_filetype_png.Checked) {
				path = Path.ChangeExtension(path, "png");
				// A multi-layer image saved as PNG is flattened, so the user must confirm; Cancel
				// aborts without saving.
				if (layerManager.Count > 1 && MsgBox.Show(this, "[PNG] レイヤーが結合された状態の画像が出力されます。", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
			}
			else if (radioButton_filetype_mdp.Checked) {
				path = Path.ChangeExtension(path, "mdp");
				if (layerManager.Count == 1 && MsgBox.Show(this, "[MDP] 単一レイヤーですがMDP形式で保存されます。", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
			}
			save(path);
		}

		/// <summary>
		/// Any path not ending in .png, case-insensitively, is written as MDP.
		/// </summary>
		private void save(string filePath) {
			try {
				if (filePath.ToLower().EndsWith(".png")) {
					layerManager.SavePNG(filePath);
				}
				else {
					layerManager.SaveMDP(filePath);
				}

				System.Media.SystemSounds.Asterisk.Play();
				// The path and clean state are updated only after the write succeeds; on an
				// exception the old path and the unsaved marker remain.
				this.filePath = filePath;
				// Zero depth is what saveAlert and the title treat as saved.
				layerManager.HistoryDepth = 0;
				SetTitle();
			}
			catch (Exception ex) {
				Console.WriteLine("SAVE ERROR : " + ex);
				System.Media.SystemSounds.Hand.Play();
			}
		}

		private void button_saveas_Click(object sender, EventArgs e) {
			FukidashiClose();
			// Ends stamp mode before saving.
			SetMainColor(null, colorBackup);
			SaveFileDialog sfd = new SaveFileDialog();

			sfd.InitialDirectory = Path.GetDirectoryName(filePath);
			sfd.Filter = "PNG(*.png)|*.png|MDP(*.mdp)|*.mdp";
			// Preselects the filter matching the current format radio button.
			sfd.FilterIndex = radioButton_filetype_png.Checked ? 1 : 2;
			sfd.FileName = Path.GetFileName(radioButton_filetype_png.Checked ? Path.ChangeExtension(filePath, "png") : Path.ChangeExtension(filePath, "mdp"));
			sfd.Title = "保存先のファイルを選択してください";
			sfd.RestoreDirectory = false;
			sfd.OverwritePrompt = true;
			sfd.CheckPathExists = true;
			//ダイアログを表示する
			if (sfd.ShowDialog() == DialogResult.OK) {
				try {
					string path = sfd.FileName;
					Console.WriteLine(path);
					save(path);
					//ディレクトリ記憶
					Environment.CurrentDirectory = Path.GetDirectoryName(sfd.FileName);
				}
				catch (Exception ex) {
					Console.WriteLine("SAVE ERROR : " + ex.StackTrace);
					System.Media.SystemSounds.Hand.Play();
				}
			}
			// Blocks the click that closed the dialog from drawing.
			mouseProtect = true;
		}

		/// <summary>
		/// Returns true when nothing is unsaved or the user agrees to discard; false only on Cancel
		/// with unsaved changes.
		/// </summary>
		private bool saveAlert() {
			if (layerManager.HistoryDepth != 0) {
				DialogResult rst = MsgBox.Show(this, "編集中の画像を破棄してよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (rst == DialogResult.OK) {
					return true;
				}
				return false;
			}
			return true;
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Cancelling the prompt keeps the window open.
			if (!saveAlert()) e.Cancel = true;
		}

		private void toolStripStatusLabel_undo_MouseDown(object sender, MouseEventArgs e) {
			toolStripStatusLabel_undo.BackColor = Color.LightYellow;
			// The drawing area is recomputed because undo can restore a different image size.
			layerManager.Undo();
			pictureBox.SetDrawRect();
		}
		private void toolStripStatusLabel_undo_MouseUp(object sender, MouseEventArgs e) {
			toolStripStatusLabel_undo.BackColor = SystemColors.Control;
		}

		/// <summary>
		/// col1's BackgroundImage tells whether stamp mode is on. The four branches cover entering,
		/// staying in, or leaving stamp mode, or keeping a plain color. pt is where the picture box
		/// shows the stamp preview.
		/// </summary>
		private void SetMainColor(Bitmap img, Color col, Point pt) {
			//透明色は１６進表記が被るため処理を代わりに描く
			if (col.A != 255) col = Color.Transparent;
			Image o = toolStripStatusLabel_col1.BackgroundImage;

			//SpuitColorを使用しているか（BackColorの影響を受ける）
			if (o == null && img == null) {
				// Plain color to plain color: the new color is also remembered in colorBackup for
				// leaving stamp mode later.
				toolStripStatusLabel_col1.BackColor = colorBackup = col;
				pictureBox.SetCopyBitmap(null, Point.Empty, false);
				copyImage = null;
			}
			else if (o == null && img != null) {
				// Entering stamp mode: the label shows the stamp as a thumbnail and loses its
				// color.
				toolStripStatusLabel_col1.BackColor = SystemColors.Control;
				toolStripStatusLabel_col1.BackgroundImage = img;
				pictureBox.SetCopyBitmap(img, pt, false);
				copyImage = img;
			}
			else if (o != null && img == null) {
				// Leaving stamp mode: the last plain color comes back, and the col argument is
				// ignored.
				toolStripStatusLabel_col1.BackColor = colorBackup;
				toolStripStatusLabel_col1.BackgroundImage = null;
				pictureBox.SetCopyBitmap(null, Point.Empty, false);
				copyImage = null;
			}
			else if (o != null && img != null) {
				// Replacing one stamp with another; the picture box receives true here instead of
				// false.
				toolStripStatusLabel_col1.BackgroundImage = img;
				pictureBox.SetCopyBitmap(img, pt, true);
				copyImage = img;
			}

			//色が透明色だった場合
			if (toolStripStatusLabel_col1.BackColor == Color.Transparent)
				toolStripStatusLabel_col1.Image = ichimatsu;
			else
				toolStripStatusLabel_col1.Image = null;
		}
		/// <summary>
		/// Shortcut that shows any stamp preview at Point.Empty.
		/// </summary>
		private void SetMainColor(Bitmap img, Color col) { SetMainColor(img, col, Point.Empty); }

		/// <summary>
		/// The trackbar value indexes scaleList directly.
		/// </summary>
		private void trackBar_zoom_ValueChanged(object sender, EventArgs e) {
			pictureBox.SetScale(scaleList[trackBar_zoom.Value]);
			UpdateStatubar();
		}

		private void trackBar_zoom_MouseLeave(object sender, EventArgs e) {
			//trackbarを不能にし、再度可能にすることで、Focusを失わせてマウスホイールで値が変わらないようにする
			trackBar_zoom.Enabled = false;
			trackBar_zoom.Enabled = true;
			// Every trackbar leave writes "out" to the console.
			Console.WriteLine("out");
		}

		/// <summary>
		/// マウスホイールによる拡大率変更機能
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void picMouseWheel(object sender, MouseEventArgs e) {
			// Only the sign of the wheel delta is used, so one notch moves one step whatever its
			// size.
			float unit = ((e.Delta * SystemInformation.MouseWheelScrollLines) > 0 ? 0.1f : -0.1f);
			// The current scale nudged by 0.01 in the wheel direction picks the band, so a
			// boundary steps by the band being entered. At 2.0, up gives 2.01 and a 0.5 step to
			// 2.5; down gives 1.99 and a 0.2 step to 1.8.
			float scale = pictureBox.GetScale() + unit * 0.1f;
			// Below 1.0 the step stays 0.1; from 1 to 2 it is 0.2, to 4 it is 0.5, to 8 it is 1,
			// to 24 it is 2, and above that 4.
			if (scale >= 1.0f) {
				if (scale < 2.0f) unit *= 2;
				else if (scale < 4.0f) unit *= 5;
				else if (scale < 8.0f) {
					unit *= 10;
					// Rounding makes the whole-number steps exact; for example, 0.1f times 10
					// becomes exactly 1.
					unit = (float)Math.Round(unit, MidpointRounding.AwayFromZero);
				}
				else if (scale < 24.0f) {
					unit *= 20;
					unit = (float)Math.Round(unit, MidpointRounding.AwayFromZero);
				}
				else {
					unit *= 40;
					unit = (float)Math.Round(unit, MidpointRounding.AwayFromZero);
				}
			}

			pictureBox.SetScale(pictureBox.GetScale() + unit);
			// The wheel event comes in form coordinates, so the picture box's left offset is
			// removed from x before the point is converted to image coordinates.
			if (copyImage != null) { pictureBox.SetCopyBitmap(copyImage, pictureBox.GetPoint(e.X - pictureBox.Left, e.Y), true); }
			UpdateStatubar(e);
		}

		/// <summary>
		/// Order matters: a resize handle wins over every button, then middle-button or Ctrl
		/// panning, then right-button selection, then the left-button tool.
		/// </summary>
		private void pictureBox_MouseDown(object sender, MouseEventArgs e) {
			FukidashiClose();
			// A real press on the picture ends any protection left over from a dialog.
			mouseProtect = false;

			//ストップウォッチリセット
			sw.Reset();
			// Restarted on every press so SpuitCurrentArea can tell a quick right click from a
			// drag.
			sw.Start();


			if (resizeMode == true) {
				pictureBox.ResizeStart(e.X, e.Y);
			}
			//スクロールボタンが押されている場合か、Controlキー＋クリックならば移動する
			else if (e.Button == MouseButtons.Middle || (Control.ModifierKeys & Keys.Control) == Keys.Control) {
				controlMove = true;
				pictureBox.MoveStart(e.X, e.Y);
				// Returns early so panning never starts a selection or draws.
				return;
			}
			//右クリックだったら図形をコピー
			else if (e.Button == MouseButtons.Right) {
				pictureBox.SelectStart(e.X, e.Y);
				// The press position is kept to place the cursor after the copy is taken.
				lastCursolPos = Cursor.Position;
			}
			else if (e.Button == MouseButtons.Left) {
				if (radioButton_tool_rect.Checked == true) {
					pictureBox.SelectStart(e.X, e.Y);
					// The rect tool plots the pressed pixel, or stamps copyImage, at once; the
					// release then fills a rectangle only if the drag grew beyond one pixel.
					DrawCurrentColor(e, false);
					outofarea = !InPicture(pictureBox.GetPoint(e.X, e.Y));
				}
				else if (radioButton_tool_pen.Checked == true) {
					DrawCurrentColor(e, false);
				}
				else if (radioButton_tool_fill.Checked == true) {
					// In stamp mode, fill and replace also stamp instead of filling.
					if (copyImage == null) FillCurrentColor(e);
					else DrawCurrentColor(e, false);
				}
				else if (radioButton_tool_replace.Checked == true) {
					if (copyImage == null) ReplaceCurrentColor(e);
					else DrawCurrentColor(e, false);
				}
			}
		}

		private void pictureBox_MouseMove(object sender, MouseEventArgs e) {
			// A held right button shows the copy or cut cursor.
			pictureBox_setCursor(e.Button == MouseButtons.Right);

			//マウスプロテクトが有効だったら何もできない
			if (mouseProtect) {
				// Protection lasts until a move with no button held, so a drag that began before a
				// dialog closed never draws.
				if(e.Button == MouseButtons.None)
					mouseProtect = false;
				return;
			}
			//リサイズモードだったらリサイズをするだけ
			if (resizeMode == true && e.Button != MouseButtons.None) {
				Rectangle ret = pictureBox.ResizeDoing(e.X, e.Y);
				UpdateStatubar(e, ret.Width, ret.Height);
				return;
			}
			//スクロールボタンなら移動する
			else if (e.Button == MouseButtons.Middle || controlMove == true) {
				// controlMove keeps a Ctrl-started pan going after Ctrl is released.
				pictureBox.MoveDoing(e.X, e.Y);
				UpdateStatubar();
				return;
			}
			//右クリックだったら図形を選択＋
			else if (e.Button == MouseButtons.Right) {
				Rectangle rect = pictureBox.SelectDoing(e.X, e.Y, false);
				UpdateStatubar(e, rect.Width, rect.Height);
			}
			else if (e.Button == MouseButtons.Left) {
				if (radioButton_tool_rect.Checked == true) {
					if (copyImage == null) {
						// The Shift state is passed to the selection, matching the Shift line
						// drawing that FillRectCurrentColor does on release.
						Rectangle ret = pictureBox.SelectDoing(e.X, e.Y, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
						UpdateStatubar(e, ret.Width, ret.Height);
					}
					else {
						// In stamp mode, dragging moves the preview; nothing is drawn until the
						// next press.
						pictureBox.SetCopyBitmap(copyImage, pictureBox.GetPoint(e.X, e.Y), false);
					}
				}
				else if (radioButton_tool_pen.Checked && (lastDrawPoint != pictureBox.GetPoint(e.X, e.Y))) {
					// save is false because the press already stored undo, so one stroke is undone
					// as a single step.
					if (copyImage == null) DrawCurrentColor(e, true, false);
				}
			}
			else { //ホバー状態の場合
				Point pt = pictureBox.GetPoint(e.X, e.Y);

				// Hovering decides resizeMode, which the next press reads.
				if (inCatchArea(pt)) {
					Cursor.Current = System.Windows.Forms.Cursors.Hand;
					resizeMode = true;
				}
				else {
					resizeMode = false;
				}

				if (copyImage != null) { pictureBox.SetCopyBitmap(copyImage, pictureBox.GetPoint(e.X, e.Y), false); }
				UpdateStatubar(e);
			}
		}

		/// <summary>
		/// A protected release is consumed here, so it does not finish a resize, pan, copy or fill.
		/// </summary>
		private void pictureBox_MouseUp(object sender, MouseEventArgs e) {
			if (mouseProtect) {
				mouseProtect = false;
				return;
			}

			if (resizeMode == true) {

				Rectangle ret = pictureBox.ResizeEnd(e.X, e.Y);

				Cursor.Current = System.Windows.Forms.Cursors.Default;
				resizeMode = false;
				//サイズ変更後のサイズと変更前のサイズが違っていたら実行する
				Bitmap bmp = layerManager.GetSelectedLayer().Image;
				// Compared against the selected layer's size; an unchanged size adds no undo entry
				// and does no resize.
				if (ret.Width != bmp.Width || ret.Height != bmp.Height) {
					layerManager.SaveUndo(true);
					layerManager.Resize(ret);
					pictureBox.SetDrawRect();
				}
			}
			else {
				//スクロールボタンおよびctrlなら移動する
				if (e.Button == MouseButtons.Middle || controlMove == true) {
					pictureBox.MoveEnd(e.X, e.Y);
					controlMove = false;
					return;
				}
				//右クリック
				else if (e.Button == MouseButtons.Right) {
					SpuitCurrentArea(e);
				}
				else if (e.Button == MouseButtons.Left && radioButton_tool_rect.Checked == true && copyImage == null) {
					FillRectCurrentColor(e);
				}
			}
		}

		private void pictureBox_MouseEnter(object sender, EventArgs e) {
			pictureBox_setCursor();
			//マウスホイールを使用できるようにする（外部に行くと値が変わるのを防止）
			pictureBox.Focus();
		}
		/// <summary>
		/// Priority is Ctrl (hand), then a right drag (cut or copy by the scissors toggle), then
		/// the selected tool.
		/// </summary>
		private void pictureBox_setCursor(bool copynow = false) {
			//コントロールキーが押されているか
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control) pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			else if (copynow) {
				if (checkBox_hasami.Checked) pictureBox.Cursor = cursor_cut;
				else pictureBox.Cursor = cursor_copy;
			}
			else if (radioButton_tool_rect.Checked) pictureBox.Cursor = cursor_rect;
			else if (radioButton_tool_pen.Checked) pictureBox.Cursor = cursor_pen;
			else if (radioButton_tool_fill.Checked) pictureBox.Cursor = cursor_fill;
			else if (radioButton_tool_replace.Checked) pictureBox.Cursor = cursor_replace;
		}

		private void pictureBox_MouseLeave(object sender, EventArgs e) {
			//クリアしてからマウスイベントを受信してる場合があるのでプロテクト
			mouseProtect = false;
			// Hides the stamp preview only; copyImage is kept, and the next hover move shows it
			// again.
			pictureBox.SetCopyBitmap(null, pictureBox.GetPoint(36, 36), false);
			UpdateStatubar();
		}

		private void FillCurrentColor(MouseEventArgs e) {
			Point pt = pictureBox.GetPoint(e.X, e.Y);
			if (InPicture(pt)) {
				// Undo is stored before the fill; FillBitmap returns a new bitmap that replaces
				// the layer image.
				layerManager.SaveUndo(false);
				// fillCapacity from the settings is passed to the fill.
				layerManager.GetSelectedLayer().Image = BitmapUtil.FillBitmap(layerManager.GetSelectedLayer().Image, pt.X, pt.Y, toolStripStatusLabel_col1.BackColor, saveData.fillCapacity);
				layerManager.DidDraw();
			}
		}
		private void ReplaceCurrentColor(MouseEventArgs e) {
			Point pt = pictureBox.GetPoint(e.X, e.Y);
			if (InPicture(pt)) {
				layerManager.SaveUndo(false);
				Bitmap bmp = layerManager.GetSelectedLayer().Image;
				// The clicked pixel's color is the color being replaced.
				layerManager.GetSelectedLayer().Image = BitmapUtil.ReplaceColor(bmp, bmp.GetPixel(pt.X, pt.Y), toolStripStatusLabel_col1.BackColor, saveData.fillCapacity);
				layerManager.DidDraw();
			}
		}
		/// <summary>
		/// drawLine connects lastDrawPoint to the pointer instead of plotting one pixel; save false
		/// skips storing undo, which pen drags rely on after the press.
		/// </summary>
		private void DrawCurrentColor(MouseEventArgs e, bool drawLine = false, bool save = true) {
			Point pt = pictureBox.GetPoint(e.X, e.Y);
			Bitmap bmp = layerManager.GetSelectedLayer().Image;
			if (copyImage == null) {
				Graphics g = Graphics.FromImage(bmp);
				Pen p = new Pen(toolStripStatusLabel_col1.BackColor);
				if (InPicture(pt)) {
					if (save == true) { layerManager.SaveUndo(false); }
					if (drawLine) {
						// A Transparent color cannot draw a visible line, so the line is drawn in
						// the key color and MakeTransparent then turns every key-colored pixel
						// transparent.
						if (toolStripStatusLabel_col1.BackColor == Color.Transparent) {//指定色が透過色の場合
							g.DrawLine(new Pen(toolStripStatusLabel_col2.BackColor), lastDrawPoint, pt);
							bmp.MakeTransparent(toolStripStatusLabel_col2.BackColor);//背景色をすべて透明にする
						}
						else {
							g.DrawLine(p, lastDrawPoint, pt);
						}
					}
					else {
						// A single pixel can take Transparent directly through SetPixel.
						bmp.SetPixel(pt.X, pt.Y, toolStripStatusLabel_col1.BackColor);
					}
				}
				p.Dispose();
				g.Dispose();
			}
			else {
				//現在の画像のサイズ
				Rectangle orgRect = GetCurrentImageRectangle();
				Rectangle newRect = new Rectangle(pt.X, pt.Y, copyImage.Width, copyImage.Height);
				// A stamp is drawn only if it overlaps the image at least partly; one entirely
				// outside changes nothing.
				if (orgRect.IntersectsWith(newRect)) { //はみ出る場合は何もしない
					if (save == true) { layerManager.SaveUndo(false); }
					Graphics g = Graphics.FromImage(bmp);
					g.DrawImage(copyImage, pt);
					g.Dispose();
				}
			}
			//マウスの位置を保存する
			lastDrawPoint = pt;
			layerManager.DidDraw();
		}

		private void SpuitCurrentArea(MouseEventArgs e) {
			Rectangle rect = pictureBox.SelectEnd(e.X, e.Y, false);
			Bitmap bmp = layerManager.GetSelectedLayer().Image;

			// A 1×1 selection or a release under 200 ms is an eyedropper pick; outside the image
			// it picks Transparent.
			if ((rect.Width == 1 && rect.Height == 1) || sw.ElapsedMilliseconds < 200) {
				Point pt = pictureBox.GetPoint(e.X, e.Y);
				SetMainColor(null, (InPicture(pt) ? bmp.GetPixel(pt.X, pt.Y) : Color.Transparent));
			}
			else {
				Rectangle bmprect = GetCurrentImageRectangle();
				// The selection is clipped to the image; an empty overlap selects Transparent
				// below and so leaves stamp mode.
				Rectangle rect2 = Rectangle.Intersect(bmprect, rect);
				if (rect2.Width != 0 && rect2.Height != 0) {
					//取り出したい範囲にbmpを取り出す
					copyImage = new Bitmap(rect2.Width, rect2.Height);
					Graphics g = Graphics.FromImage(copyImage);
					g.DrawImage(bmp, new Rectangle(0, 0, rect2.Width, rect2.Height), rect2, GraphicsUnit.Pixel);
					pictureBox.SetCopyBitmap(copyImage, pictureBox.GetPoint(e.X, e.Y), false);
					SetMainColor(copyImage, SystemColors.Control);
					//クリップボードに見たままの色を転送
					ClipboardBitmapUtil.SetImage(BitmapUtil.RemoveAlpha((Bitmap)copyImage.Clone(), toolStripStatusLabel_col2.BackColor));
					//カーソルの位置を戻す
					Cursor.Position = new Point(Math.Min(Cursor.Position.X,lastCursolPos.X), Math.Min(Cursor.Position.Y ,lastCursolPos.Y));
					//切り取りの場合,消去する
					if (checkBox_hasami.Checked) {
						// Cutting stores undo, then fills the whole dragged rectangle with the key
						// color and makes it transparent.
						layerManager.SaveUndo(false);
						Graphics.FromImage(bmp).FillRectangle(new SolidBrush(toolStripStatusLabel_col2.BackColor), rect);
						bmp.MakeTransparent(toolStripStatusLabel_col2.BackColor);
					}
				}
				else {
					SetMainColor(null, Color.Transparent);
				}
			}
		}

		private void FillRectCurrentColor(MouseEventArgs e) {
			Rectangle rect = pictureBox.SelectEnd(e.X, e.Y, false);
			Bitmap bmp = layerManager.GetSelectedLayer().Image;

			//ある程度の大きさがある場合
			if (rect.Width != 1 || rect.Height != 1) {
				Rectangle orgRect = GetCurrentImageRectangle();
				if (rect.IntersectsWith(orgRect)) { //はみ出る場合は何もしない
					// Undo is stored here only when the press was outside the image; otherwise
					// DrawCurrentColor stored it on press.
					if (outofarea == true) { layerManager.SaveUndo(false); }

					Color col = toolStripStatusLabel_col1.BackColor;
					if (col != Color.Transparent) {//指定色の場合
						Graphics g = Graphics.FromImage(bmp);
						// With Shift, a line from the selection start to its end is drawn instead
						// of a filled rectangle.
						if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
							g.DrawLine(new Pen(col), pictureBox.selectStartPt, pictureBox.selectEndPt);
						}
						else {
							g.FillRectangle(new SolidBrush(col), rect);
						}
					}
					else {
						//指定色が透過色の場合
						Graphics g = Graphics.FromImage(bmp);
						if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
							g.DrawLine(new Pen(toolStripStatusLabel_col2.BackColor), pictureBox.selectStartPt, pictureBox.selectEndPt);
						}
						else {
							g.FillRectangle(new SolidBrush(toolStripStatusLabel_col2.BackColor), rect);
						}
					}
					// Runs for either color, so any key-colored pixels already in the layer also
					// become transparent.
					bmp.MakeTransparent(toolStripStatusLabel_col2.BackColor);//背景色を透明にする
					layerManager.DidDraw();
				}
			}
		}

		private Rectangle GetCurrentImageRectangle() {
			//現在の画像のサイズ
			GraphicsUnit u = GraphicsUnit.Pixel;
			// Pixel bounds of a bitmap start at the origin, so this is (0, 0, width, height).
			return Rectangle.Round(layerManager.GetSelectedLayer().Image.GetBounds(ref u));
		}

		private bool inCatchArea(Point pt) {
			// Handles stay about 16 screen pixels wide, with at least 2 image pixels. At scale 4
			// they are 4 pixels; at scale 16, 16/16 = 1 is raised to 2.
			int catcharea = Math.Max(2, (int)(16 / pictureBox.GetScale()));

			int ptx = pt.X;
			int pty = pt.Y;
			int w = layerManager.Width;
			int h = layerManager.Height;

			// Even sizes have no single middle pixel, so the middle handles extend half a handle
			// further left or up.
			int wofst = ((w & 1) == 0) ? catcharea / 2 : 0;
			int hofst = ((h & 1) == 0) ? catcharea / 2 : 0;

			// Eight handles lie just outside the image: four corners and four edge midpoints. For
			// w = 10 and handle 4, the top-middle handle covers x 2 to 6 and y -3 to -1, and the
			// right handles cover x 10 to 12.
			if ((-catcharea < ptx && ptx < 0 && -catcharea < pty && pty < 0)
			|| (w / 2 - catcharea / 2 - wofst < ptx && ptx < w / 2 + catcharea / 2 && -catcharea < pty && pty < 0)
			|| (w - 1 < ptx && ptx < w + catcharea - 1 && -catcharea < pty && pty < 0)
			|| (-catcharea < ptx && ptx < 0 && -catcharea / 2 + h / 2 - hofst < pty && pty < catcharea / 2 + h / 2)
			|| (w - 1 < ptx && ptx < w + catcharea - 1 && -catcharea / 2 + h / 2 - hofst < pty && pty < catcharea / 2 + h / 2)
			|| (-catcharea < ptx && ptx < 0 && h - 1 < pty && pty < h - 1 + catcharea)
			|| (w / 2 - catcharea / 2 - wofst < ptx && ptx < w / 2 + catcharea / 2 && h - 1 < pty && pty < h - 1 + catcharea)
			|| (w - 1 < ptx && ptx < w + catcharea - 1 && h - 1 < pty && pty < h - 1 + catcharea)) {
				return true;
			}
			else {
				return false;
			}
		}

		private Color openColorDialog(Color col) {
			ColorDialog cd = new ColorDialog();

			cd.Color = col;
			if (cd.ShowDialog() == DialogResult.OK) {
				return cd.Color;
			}
			// On cancel the original color is returned and the closing click is blocked; on OK no
			// protection is set.
			mouseProtect = true;
			return col;
		}

		private void toolStripStatusLabel_col2_Click(object sender, EventArgs e) {
			// Changes the transparency key used by erasing, pasting and copying.
			toolStripStatusLabel_col2.BackColor = openColorDialog(toolStripStatusLabel_col2.BackColor);
		}

		private void toolStripStatusLabel_col1_Click(object sender, EventArgs e) {
			// Picking a color always leaves stamp mode, since img is null.
			SetMainColor(null, openColorDialog(toolStripStatusLabel_col1.BackColor));
		}

		private void button_rotate_Click(object sender, EventArgs e) {
			FukidashiClose();
			// Without a stamp, every layer goes through layerManager.Rotate with undo stored; with
			// a stamp, only the stamp rotates.
			if (copyImage == null) {
				layerManager.SaveUndo(true);
				layerManager.Rotate();
				pictureBox.SetDrawRect();
				// The status bar is refreshed because a 90° turn swaps width and height.
				UpdateStatubar();
			}
			else {
				// Rotates the stamp bitmap in place, then shows it again through the
				// stamp-to-stamp branch of SetMainColor.
				copyImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
				SetMainColor(copyImage, SystemColors.Control, pictureBox.GetPoint(36, 36));
			}
		}

		private void button_flip_Click(object sender, EventArgs e) {
			FukidashiClose();
			if (copyImage == null) {
				layerManager.SaveUndo(true);
				layerManager.Flip();
				pictureBox.SetDrawRect();
			}
			else {
				// Flipping a clone leaves the previous stamp object untouched.
				copyImage = (Bitmap)copyImage.Clone();
				copyImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
				SetMainColor(copyImage, SystemColors.Control, pictureBox.GetPoint(36, 36));
			}
		}

		private void button_paste_Click(object sender, EventArgs e) {
			FukidashiClose();
			if (Clipboard.ContainsImage()) {
				Image loadImage = ClipboardBitmapUtil.GetImage();
				if (loadImage != null) {
					//透過色を設定する
					copyImage = BitmapUtil.AddAlpha(new Bitmap(loadImage), toolStripStatusLabel_col2.BackColor);
					SetMainColor(copyImage, SystemColors.Control, pictureBox.GetPoint(36, 36));
				}
			}
		}

		private void button_loadclipboard_Click(object sender, EventArgs e) {
			FukidashiClose();
			// Ends stamp mode, then replaces the whole image with the clipboard picture; no
			// discard prompt is shown.
			SetMainColor(null, colorBackup);
			//クリップボードに何かが入っていた場合
			if (Clipboard.ContainsImage()) {
				Image loadImage = ClipboardBitmapUtil.GetImage();
				if (loadImage != null) {
					//透過色を設定する
					Bitmap bmp = new Bitmap(loadImage);
					// Key-colored pixels of the clipboard image become transparent.
					bmp.MakeTransparent(toolStripStatusLabel_col2.BackColor);

					//初期化
					InitializeWithBitmap(bmp);
				}
			}
		}

		/// <summary>
		/// The name contains a 14-digit local timestamp, so two new images made in the same second
		/// get the same path.
		/// </summary>
		private string CreateNewImagePath() { return Path.Combine(Environment.CurrentDirectory, "Image_" + GetTimeStamp() + ".png"); }

		private string GetTimeStamp() { return DateTime.Now.ToString("yyyyMMddHHmmss"); }

		private void button_new_Click(object sender, EventArgs e) {
			SetMainColor(null, colorBackup);
			panel_newfile.Top = ((Button)sender).Top - 5;
			// The new-image button sits inside panel_file, so the file panel's offset is added to
			// place the bubble beside it.
			panel_newfile.Left = panel_file.Left + ((Button)sender).Right;
			textBox_newX.Text = saveData.defaultImageSizeX.ToString();
			textBox_newY.Text = saveData.defaultImageSizeY.ToString();
			panel_newfile.Visible = true;
		}

		private void button_new_cancel_Click(object sender, EventArgs e) {
			FukidashiClose();
		}

		private void button_new_ok_Click(object sender, EventArgs e) {
			FukidashiClose();
			int x, y;
			// Non-numeric or non-positive sizes do nothing; the bubble is already closed.
			if (int.TryParse(textBox_newX.Text, out x) && int.TryParse(textBox_newY.Text, out y) && x > 0 && y > 0) {
				Bitmap bmp = new Bitmap(x, y);

				InitializeWithBitmap(bmp);
			}
		}

		private void button_stretch_Click(object sender, EventArgs e) {
			// A second click closes the open bubble.
			if (panel_scale.Visible == true) { FukidashiClose(); return; }
			FukidashiClose();
			//フィールドのサイズに初期化
			this.textBox_scaleW.Text = layerManager.Width.ToString();
			this.textBox_scaleH.Text = layerManager.Height.ToString();
			panel_scale.Top = ((Button)sender).Top - 5;
			panel_scale.Left = ((Button)sender).Right;
			panel_scale.Visible = true;
		}

		private void button_scale_cancel_Click(object sender, EventArgs e) {
			FukidashiClose();
		}

		private void button_scale_ok_Click(object sender, EventArgs e) {
			FukidashiClose();
			// Undo is stored even when only the stamp is scaled.
			layerManager.SaveUndo(true);

			// In stamp mode only the stamp is scaled; otherwise the layers are.
			Bitmap targetImage = (copyImage == null ? layerManager.GetSelectedLayer().Image : copyImage);
			// If the chosen fields fail to parse, the target stays 1×1.
			int newW = 1;
			int newH = 1;

			if (radioButton_scaleP.Checked) {
				int w, h;
				if (int.TryParse(this.textBox_scaleX.Text, out w) &&
				int.TryParse(this.textBox_scaleY.Text, out h)) {
					// Percentages use integer division: 50% of a 31-pixel width gives 15.
					newW = targetImage.Width * w / 100;
					newH = targetImage.Height * h / 100;
				}
			}
			else if (radioButton_scalePX.Checked) {
				int w, h;
				if (int.TryParse(this.textBox_scaleW.Text, out w) &&
				int.TryParse(this.textBox_scaleH.Text, out h)) {
					newW = w;
					newH = h;
				}
			}

			//非常に画像が大きくなるため、今回は新しいImageで補間していく
			if (copyImage == null) { layerManager.ChangeScale(newW, newH, checkBox_NearestNeighbor.Checked); }
			else {
				Bitmap retimage = new Bitmap(newW, newH);
				Graphics g = Graphics.FromImage(retimage);
				if (checkBox_NearestNeighbor.Checked) {
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
				}
				// Half pixel offset samples pixel centers, so nearest-neighbor scaling does not
				// shift the picture by half a pixel.
				g.PixelOffsetMode = PixelOffsetMode.Half;
				g.DrawImage(targetImage, new Rectangle(0, 0, retimage.Width, retimage.Height));

				copyImage = retimage;
				SetMainColor(copyImage, SystemColors.Control, pictureBox.GetPoint(36, 36));
			}

			pictureBox.SetDrawRect();
		}

		private void button_string_Click(object sender, EventArgs e) {
			// A second click closes the open bubble; opening it ends stamp mode.
			if (panel_font.Visible == true) { FukidashiClose(); return; }
			FukidashiClose();
			SetMainColor(null, colorBackup);
			panel_font.Top = ((Button)sender).Top - 5;
			panel_font.Left = ((Button)sender).Right;
			panel_font.Visible = true;
		}
		private void button_font_dialog_Click(object sender, EventArgs e) {
			FontDialog fd = new FontDialog();
			fd.Font = textBox_draw.Font;
			fd.Color = toolStripStatusLabel_col1.BackColor;
			// Font sizes are limited to 8 to 64 points.
			fd.MaxSize = 64;
			fd.MinSize = 8;
			fd.FontMustExist = true;
			fd.AllowVerticalFonts = false;
			fd.ShowColor = false;
			fd.ShowEffects = true;
			fd.FixedPitchOnly = false; //Monospace font
			fd.AllowVectorFonts = true;
			// Any result other than Cancel applies the font and color to the preview box.
			if (fd.ShowDialog() != DialogResult.Cancel) {
				textBox_draw.Font = fd.Font;
				textBox_draw.ForeColor = fd.Color;
			}
			// Blocks the click that closed the dialog from drawing.
			mouseProtect = true;
		}

		private void button_font_cancel_Click(object sender, EventArgs e) {
			FukidashiClose();
		}

		private void button_font_ok_Click(object sender, EventArgs e) {
			FukidashiClose();

			//描画する文字列を描画するのに必要な大きさを計測する検出する
			String str = textBox_draw.Text;
			Font f = textBox_draw.Font;
			// Measured with the selected layer's Graphics so the size matches the bitmap being
			// drawn on.
			Size s = TextRenderer.MeasureText(Graphics.FromImage(layerManager.GetSelectedLayer().Image), str, f);
			// 空の文字列には描くものがない
			if (s.Width == 0 || s.Height == 0) return;

			//文字列を描画して表示する
			Bitmap draw_image = new Bitmap(s.Width, s.Height);
			Graphics draw_grahpic = Graphics.FromImage(draw_image);
			draw_grahpic.SmoothingMode = SmoothingMode.None;
			draw_grahpic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			//背景色の部分を描画する
			draw_grahpic.FillRectangle(new SolidBrush(toolStripStatusLabel_col2.BackColor), 0, 0, draw_image.Width, draw_image.Height);
			//文面を描画する
			TextRenderer.DrawText(draw_grahpic, str, f, new Point(0, 0), toolStripStatusLabel_col1.BackColor);

			//背景色を削除
			Color backcolor = toolStripStatusLabel_col2.BackColor;
			// Only pixels exactly equal to the key color become transparent; blended edge pixels
			// keep their color.
			for (int y = 0; y < draw_image.Height; y++) {
				for (int x = 0; x < draw_image.Width; x++) {
					Color col = draw_image.GetPixel(x, y);
					if (col == backcolor) {
						draw_image.SetPixel(x, y, Color.Transparent);
					}
				}
			}

			//DrawImageを確定させる
			copyImage = draw_image;
			pictureBox.SetCopyBitmap(copyImage, pictureBox.GetPoint(36, 36), false);
			SetMainColor(copyImage, SystemColors.Control);
			ClipboardBitmapUtil.SetImage(copyImage);
		}

		/// <summary>
		/// すべての吹き出しを非表示にする
		/// </summary>
		private void FukidashiClose() {
			// The clipboard bubble is not hidden here; its buttons' MouseLeave handlers hide it.
			panel_newfile.Visible = false;
			panel_scale.Visible = false;
			panel_font.Visible = false;
			panel_file.Visible = false;
		}

		private void toolStripStatusLabel_col1_BackColorChanged(object sender, EventArgs e) {
			// The text box previews drawn text in the drawing color over the key color.
			textBox_draw.ForeColor = toolStripStatusLabel_col1.BackColor;
		}

		private void toolStripStatusLabel_col2_BackColorChanged(object sender, EventArgs e) {
			textBox_draw.BackColor = toolStripStatusLabel_col2.BackColor;
		}

		private void MainForm_KeyDown(object sender, KeyEventArgs e) {
			//ctrl＋vだったら
			if(e.Control){
				switch (e.KeyCode) {
					// Ctrl+V pastes into stamp mode, Ctrl+S saves like the Save button, Ctrl+Z
					// undoes; Ctrl+C does nothing.
					case Keys.V:button_paste_Click(null,null); break;
					case Keys.C:break;
					case Keys.S:EasySave();break;
					case Keys.Z: layerManager.Undo(); pictureBox.SetDrawRect(); break;
				}
			}
			// Pressing or releasing Ctrl switches the hand cursor at once.
			pictureBox_setCursor();
		}

		private void MainForm_KeyUp(object sender, KeyEventArgs e) {
			pictureBox_setCursor();
		}

		private void AutoPaletteToolStripMenuItem_Click(object sender, EventArgs e) {
			// Swatches are filled in the order GetContainColors returns; colors past 256 are
			// dropped, and unused swatches turn black.
			Color[] colors = layerManager.GetContainColors();
			panel_bottom.SuspendLayout();
			for (int i = 0; i < colorPanel.Length; i++) {
				if (i < colors.Length) {
					colorPanel[i].BackColor = colors[i];
				}
				else {
					colorPanel[i].BackColor = Color.Black;
				}
			}
			panel_bottom.ResumeLayout();
		}

		private void panel_bottom_MouseEnter(object sender, EventArgs e) {
			FukidashiClose();
		}

		private void panel_left_Click(object sender, EventArgs e) {
			FukidashiClose();
		}

		private void panel_bottom_MouseLeave(object sender, EventArgs e) {
			FukidashiClose();
		}

		private void toolStripStatusLabel_scale_MouseDown(object sender, MouseEventArgs e) {
			toolStripStatusLabel_scale.BackColor = Color.LightYellow;
		}

		private void toolStripStatusLabel_scale_MouseUp(object sender, MouseEventArgs e) {
			toolStripStatusLabel_scale.BackColor = SystemColors.Control;
			// Clicking the scale label resets zoom to 1; the trackbar position is left unchanged.
			pictureBox.SetScale(1);
			UpdateStatubar();
		}

		private void pictureBox_MouseHover(object sender, EventArgs e) {
			// Hovering the picture activates the window so it takes keys and the wheel without a
			// click.
			this.Activate();
		}

		private void button_anim_Click(object sender, EventArgs e) {
			//Windowがなかったら生成する
			if (animForm == null) {
				animForm = new AnimationForm(layerManager);
				animForm.StartPosition = FormStartPosition.Manual;
				animForm.Location = new Point(this.Left + panel_left.Right, this.Top + button_anim.Top - 32);
				animForm.FormClosed += delegate {
					animForm = null;
				};
			}
			animForm.Visible = !animForm.Visible;
		}

		public Bitmap GetCurrentImage() {
			return layerManager.GetSelectedLayer().Image;
		}

		/// <summary>
		/// レイヤーウィンドウを開く
		/// </summary>
		private void button_layer_Click(object sender, EventArgs e) {
			// Opens when no layer window exists or it is hidden; otherwise hides it.
			OpenLayerWindow(layerForm == null || !layerForm.Visible);
		}

		/// <summary>
		/// レイヤーウィンドウを開閉して、指定した値をセットする
		/// </summary>
		/// <param name="visible"></param>
		private void OpenLayerWindow(bool visible) {
			// Created on first use as a non-top-level child of this form, anchored bottom-right: 4
			// pixels from the right edge and 90 pixels above the bottom of the client area.
			if (layerForm == null) {
				layerForm = new LayerForm(layerManager);
				layerForm.FormClosed += delegate {
					layerForm = null;
				};
				layerForm.Left = this.ClientSize.Width - layerForm.Width - 4;
				layerForm.Top = this.ClientSize.Height - layerForm.Height - 90;
				layerForm.TopLevel = false;
				layerForm.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
				this.Controls.Add(layerForm);
				layerForm.BringToFront();
			}
			layerForm.Visible = visible;
		}

		private void button_debug_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// PNGを選択したらファイルの拡張子もpngにする
		/// </summary>
		private void radioButton_filetype_png_CheckedChanged(object sender, EventArgs e) {
			// CheckedChanged fires on both radio buttons; only the newly checked one changes the
			// path.
			if (radioButton_filetype_png.Checked) {
				filePath = Path.ChangeExtension(filePath, "png");
				SetTitle(layerManager.HistoryDepth != 0);
			}
		}

		/// <summary>
		/// MDPを選択したらファイルの拡張子もmdpにする
		/// </summary>
		private void radioButton_filetype_mdp_CheckedChanged(object sender, EventArgs e) {
			if (radioButton_filetype_mdp.Checked) {
				filePath = Path.ChangeExtension(filePath, "mdp");
				SetTitle(layerManager.HistoryDepth != 0);
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The components container holds the tooltip; it is disposed only when disposing is
			// true.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.Panel panel_bottom;
		private System.Windows.Forms.Panel panel_main;
		private System.Windows.Forms.Panel panel_left;
		/// <summary>
		/// Displays and edits the layers; every image-to-screen conversion in this form goes
		/// through its GetPoint.
		/// </summary>
		private ControlablePictureBox pictureBox;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_pos;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_size;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_color;
		/// <summary>
		/// Transparency key color; its BackColor is read by erase, paste, copy and text code.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_col2;
		/// <summary>
		/// Drawing color, or a stamp thumbnail as background image while stamp mode is on.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_col1;
		private System.Windows.Forms.RadioButton radioButton_tool_pen;
		private System.Windows.Forms.RadioButton radioButton_tool_rect;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_scale;
		private System.Windows.Forms.Button button_save;
		private System.Windows.Forms.Button button_saveas;
		private System.Windows.Forms.Button button_rotate;
		private System.Windows.Forms.Button button_flip;
		private System.Windows.Forms.Button button_paste;
		private System.Windows.Forms.Button button_loadclipboard;
		private System.Windows.Forms.Panel panel_newfile;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_new_cancel;
		private System.Windows.Forms.Button button_new_ok;
		private System.Windows.Forms.TextBox textBox_newY;
		private System.Windows.Forms.TextBox textBox_newX;
		private System.Windows.Forms.Panel panel_scale;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button_scale_cancel;
		private System.Windows.Forms.Button button_scale_ok;
		private System.Windows.Forms.TextBox textBox_scaleY;
		private System.Windows.Forms.TextBox textBox_scaleX;
		private System.Windows.Forms.Button button_stretch;
		private System.Windows.Forms.Button button_new;
		private System.Windows.Forms.Panel panel_font;
		private System.Windows.Forms.Button button_font_dialog;
		private System.Windows.Forms.Button button_font_cancel;
		private System.Windows.Forms.Button button_font_ok;
		private System.Windows.Forms.TextBox textBox_draw;
		private System.Windows.Forms.Button button_string;
		private System.Windows.Forms.CheckBox checkBox_NearestNeighbor;
		private System.Windows.Forms.RadioButton radioButton_tool_fill;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_undo;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.RadioButton radioButton_scalePX;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_scaleH;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_scaleW;
		private System.Windows.Forms.RadioButton radioButton_scaleP;
		private System.Windows.Forms.Panel panel_clipboard;
		private InterpolatedPictureBox pictureBox_clipboard;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_palette;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_setting;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_paletteSave;
		/// <summary>
		/// Builds the palette from the colors used in the image.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem 自動パレット生成ToolStripMenuItem;
		private System.Windows.Forms.Button button_open;
		private System.Windows.Forms.RadioButton radioButton_tool_replace;
		/// <summary>
		/// Zoom slider whose value indexes scaleList.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBar_zoom;
		private System.Windows.Forms.Panel panel_file;
		private System.Windows.Forms.Button button_file;
		/// <summary>
		/// When checked, a right-drag copy also cuts the area out of the layer.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_hasami;
		private System.Windows.Forms.Button button_anim;
		private System.Windows.Forms.Button button_debug;
		private System.Windows.Forms.RadioButton radioButton_filetype_mdp;
		private System.Windows.Forms.RadioButton radioButton_filetype_png;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button_layer;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel_col1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_col2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_size = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_pos = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_color = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_scale = new System.Windows.Forms.ToolStripStatusLabel();
			this.panel_bottom = new System.Windows.Forms.Panel();
			this.trackBar_zoom = new System.Windows.Forms.TrackBar();
			this.panel_main = new System.Windows.Forms.Panel();
			this.panel_file = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel_clipboard = new System.Windows.Forms.Panel();
			this.panel_font = new System.Windows.Forms.Panel();
			this.button_font_dialog = new System.Windows.Forms.Button();
			this.button_font_cancel = new System.Windows.Forms.Button();
			this.button_font_ok = new System.Windows.Forms.Button();
			this.textBox_draw = new System.Windows.Forms.TextBox();
			this.panel_scale = new System.Windows.Forms.Panel();
			this.radioButton_scalePX = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_scaleH = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_scaleW = new System.Windows.Forms.TextBox();
			this.radioButton_scaleP = new System.Windows.Forms.RadioButton();
			this.checkBox_NearestNeighbor = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button_scale_cancel = new System.Windows.Forms.Button();
			this.button_scale_ok = new System.Windows.Forms.Button();
			this.textBox_scaleY = new System.Windows.Forms.TextBox();
			this.textBox_scaleX = new System.Windows.Forms.TextBox();
			this.panel_newfile = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.button_new_cancel = new System.Windows.Forms.Button();
			this.button_new_ok = new System.Windows.Forms.Button();
			this.textBox_newY = new System.Windows.Forms.TextBox();
			this.textBox_newX = new System.Windows.Forms.TextBox();
			this.panel_left = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.radioButton_filetype_png = new System.Windows.Forms.RadioButton();
			this.radioButton_filetype_mdp = new System.Windows.Forms.RadioButton();
			this.button_open = new System.Windows.Forms.Button();
			this.button_save = new System.Windows.Forms.Button();
			this.button_saveas = new System.Windows.Forms.Button();
			this.button_new = new System.Windows.Forms.Button();
			this.button_layer = new System.Windows.Forms.Button();
			this.button_debug = new System.Windows.Forms.Button();
			this.button_loadclipboard = new System.Windows.Forms.Button();
			this.button_paste = new System.Windows.Forms.Button();
			this.button_anim = new System.Windows.Forms.Button();
			this.checkBox_hasami = new System.Windows.Forms.CheckBox();
			this.button_file = new System.Windows.Forms.Button();
			this.radioButton_tool_replace = new System.Windows.Forms.RadioButton();
			this.radioButton_tool_fill = new System.Windows.Forms.RadioButton();
			this.button_string = new System.Windows.Forms.Button();
			this.button_stretch = new System.Windows.Forms.Button();
			this.button_flip = new System.Windows.Forms.Button();
			this.button_rotate = new System.Windows.Forms.Button();
			this.radioButton_tool_rect = new System.Windows.Forms.RadioButton();
			this.radioButton_tool_pen = new System.Windows.Forms.RadioButton();
			this.toolStripStatusLabel_undo = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_setting = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripDropDownButton_palette = new System.Windows.Forms.ToolStripDropDownButton();
			this.自動パレット生成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripStatusLabel_paletteSave = new System.Windows.Forms.ToolStripStatusLabel();
			this.pictureBox_clipboard = new InterpolatedPictureBox();
			this.pictureBox = new ControlablePictureBox();
			this.statusStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_zoom)).BeginInit();
			this.panel_main.SuspendLayout();
			this.panel_file.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel_clipboard.SuspendLayout();
			this.panel_font.SuspendLayout();
			this.panel_scale.SuspendLayout();
			this.panel_newfile.SuspendLayout();
			this.panel_left.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_clipboard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			//
			// statusStrip
			//
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel_col1,
				this.toolStripStatusLabel_col2,
				this.toolStripStatusLabel1,
				this.toolStripStatusLabel_undo,
				this.toolStripStatusLabel4,
				this.toolStripStatusLabel_setting,
				this.toolStripStatusLabel2,
				this.toolStripStatusLabel_size,
				this.toolStripStatusLabel_pos,
				this.toolStripStatusLabel_color,
				this.toolStripStatusLabel_scale,
				this.toolStripDropDownButton_palette,
				this.toolStripStatusLabel_paletteSave});
			this.statusStrip.Location = new System.Drawing.Point(0, 535);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.ShowItemToolTips = true;
			this.statusStrip.Size = new System.Drawing.Size(784, 27);
			this.statusStrip.TabIndex = 3;
			this.statusStrip.Text = "statusStrip";
			//
			// toolStripStatusLabel_col1
			//
			this.toolStripStatusLabel_col1.AutoSize = false;
			this.toolStripStatusLabel_col1.BackColor = System.Drawing.Color.Black;
			this.toolStripStatusLabel_col1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.toolStripStatusLabel_col1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripStatusLabel_col1.Margin = new System.Windows.Forms.Padding(2, 3, 0, 2);
			this.toolStripStatusLabel_col1.Name = "toolStripStatusLabel_col1";
			this.toolStripStatusLabel_col1.Size = new System.Drawing.Size(34, 22);
			this.toolStripStatusLabel_col1.ToolTipText = "描画する色です。";
			this.toolStripStatusLabel_col1.BackColorChanged += new System.EventHandler(this.toolStripStatusLabel_col1_BackColorChanged);
			this.toolStripStatusLabel_col1.Click += new System.EventHandler(this.toolStripStatusLabel_col1_Click);
			//
			// toolStripStatusLabel_col2
			//
			this.toolStripStatusLabel_col2.AutoSize = false;
			this.toolStripStatusLabel_col2.BackColor = System.Drawing.Color.FromArgb(255, 1, 255);
			this.toolStripStatusLabel_col2.Margin = new System.Windows.Forms.Padding(2, 3, 0, 2);
			this.toolStripStatusLabel_col2.Name = "toolStripStatusLabel_col2";
			this.toolStripStatusLabel_col2.Size = new System.Drawing.Size(34, 22);
			this.toolStripStatusLabel_col2.ToolTipText = "透過させる背景色です。\r\nほとんどの場合変更する必要はありません。";
			this.toolStripStatusLabel_col2.BackColorChanged += new System.EventHandler(this.toolStripStatusLabel_col2_BackColorChanged);
			this.toolStripStatusLabel_col2.Click += new System.EventHandler(this.toolStripStatusLabel_col2_Click);
			//
			// toolStripStatusLabel1
			//
			this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(4, 22);
			//
			// toolStripStatusLabel4
			//
			this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
			this.toolStripStatusLabel4.Size = new System.Drawing.Size(4, 22);
			//
			// toolStripStatusLabel2
			//
			this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(4, 22);
			//
			// toolStripStatusLabel_size
			//
			this.toolStripStatusLabel_size.AutoSize = false;
			this.toolStripStatusLabel_size.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel_size.Margin = new System.Windows.Forms.Padding(2, 3, 0, 2);
			this.toolStripStatusLabel_size.Name = "toolStripStatusLabel_size";
			this.toolStripStatusLabel_size.Size = new System.Drawing.Size(120, 22);
			this.toolStripStatusLabel_size.Text = "size";
			this.toolStripStatusLabel_size.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// toolStripStatusLabel_pos
			//
			this.toolStripStatusLabel_pos.AutoSize = false;
			this.toolStripStatusLabel_pos.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel_pos.Name = "toolStripStatusLabel_pos";
			this.toolStripStatusLabel_pos.Size = new System.Drawing.Size(120, 22);
			this.toolStripStatusLabel_pos.Text = "pos";
			this.toolStripStatusLabel_pos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// toolStripStatusLabel_color
			//
			this.toolStripStatusLabel_color.AutoSize = false;
			this.toolStripStatusLabel_color.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel_color.Name = "toolStripStatusLabel_color";
			this.toolStripStatusLabel_color.Size = new System.Drawing.Size(140, 22);
			this.toolStripStatusLabel_color.Text = "color";
			this.toolStripStatusLabel_color.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// toolStripStatusLabel_scale
			//
			this.toolStripStatusLabel_scale.AutoSize = false;
			this.toolStripStatusLabel_scale.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel_scale.Name = "toolStripStatusLabel_scale";
			this.toolStripStatusLabel_scale.Size = new System.Drawing.Size(84, 22);
			this.toolStripStatusLabel_scale.Text = "scale";
			this.toolStripStatusLabel_scale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripStatusLabel_scale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripStatusLabel_scale_MouseDown);
			this.toolStripStatusLabel_scale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripStatusLabel_scale_MouseUp);
			//
			// panel_bottom
			//
			this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel_bottom.Location = new System.Drawing.Point(0, 477);
			this.panel_bottom.Name = "panel_bottom";
			this.panel_bottom.Size = new System.Drawing.Size(784, 58);
			this.panel_bottom.TabIndex = 4;
			this.panel_bottom.MouseEnter += new System.EventHandler(this.panel_bottom_MouseEnter);
			this.panel_bottom.MouseLeave += new System.EventHandler(this.panel_bottom_MouseLeave);
			//
			// trackBar_zoom
			//
			this.trackBar_zoom.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.trackBar_zoom.AutoSize = false;
			this.trackBar_zoom.LargeChange = 1;
			this.trackBar_zoom.Location = new System.Drawing.Point(99, 416);
			this.trackBar_zoom.Margin = new System.Windows.Forms.Padding(0);
			this.trackBar_zoom.Maximum = 24;
			this.trackBar_zoom.Name = "trackBar_zoom";
			this.trackBar_zoom.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBar_zoom.Size = new System.Drawing.Size(23, 58);
			this.trackBar_zoom.TabIndex = 8;
			this.trackBar_zoom.TabStop = false;
			this.trackBar_zoom.TickFrequency = 0;
			this.trackBar_zoom.TickStyle = System.Windows.Forms.TickStyle.None;
			this.toolTip.SetToolTip(this.trackBar_zoom, "ズーム倍率を設定します。");
			this.trackBar_zoom.Value = 6;
			this.trackBar_zoom.ValueChanged += new System.EventHandler(this.trackBar_zoom_ValueChanged);
			this.trackBar_zoom.MouseLeave += new System.EventHandler(this.trackBar_zoom_MouseLeave);
			//
			// panel_main
			//
			this.panel_main.Controls.Add(this.panel_file);
			this.panel_main.Controls.Add(this.trackBar_zoom);
			this.panel_main.Controls.Add(this.panel_clipboard);
			this.panel_main.Controls.Add(this.panel_font);
			this.panel_main.Controls.Add(this.panel_scale);
			this.panel_main.Controls.Add(this.panel_newfile);
			this.panel_main.Controls.Add(this.pictureBox);
			this.panel_main.Controls.Add(this.panel_left);
			this.panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_main.Location = new System.Drawing.Point(0, 0);
			this.panel_main.Name = "panel_main";
			this.panel_main.Size = new System.Drawing.Size(784, 477);
			this.panel_main.TabIndex = 5;
			//
			// panel_file
			//
			this.panel_file.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel_file.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panel_file.Controls.Add(this.groupBox1);
			this.panel_file.Controls.Add(this.button_open);
			this.panel_file.Controls.Add(this.button_save);
			this.panel_file.Controls.Add(this.button_saveas);
			this.panel_file.Controls.Add(this.button_new);
			this.panel_file.Location = new System.Drawing.Point(102, 3);
			this.panel_file.Name = "panel_file";
			this.panel_file.Size = new System.Drawing.Size(121, 218);
			this.panel_file.TabIndex = 9;
			this.panel_file.Visible = false;
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.radioButton_filetype_png);
			this.groupBox1.Controls.Add(this.radioButton_filetype_mdp);
			this.groupBox1.Location = new System.Drawing.Point(27, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(87, 75);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "File Format";
			//
			// panel_clipboard
			//
			this.panel_clipboard.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel_clipboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panel_clipboard.Controls.Add(this.pictureBox_clipboard);
			this.panel_clipboard.Location = new System.Drawing.Point(689, 20);
			this.panel_clipboard.Name = "panel_clipboard";
			this.panel_clipboard.Size = new System.Drawing.Size(92, 72);
			this.panel_clipboard.TabIndex = 7;
			this.panel_clipboard.Visible = false;
			//
			// panel_font
			//
			this.panel_font.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel_font.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panel_font.Controls.Add(this.button_font_dialog);
			this.panel_font.Controls.Add(this.button_font_cancel);
			this.panel_font.Controls.Add(this.button_font_ok);
			this.panel_font.Controls.Add(this.textBox_draw);
			this.panel_font.Location = new System.Drawing.Point(468, 329);
			this.panel_font.Name = "panel_font";
			this.panel_font.Size = new System.Drawing.Size(313, 145);
			this.panel_font.TabIndex = 6;
			this.panel_font.Visible = false;
			//
			// button_font_dialog
			//
			this.button_font_dialog.Location = new System.Drawing.Point(38, 10);
			this.button_font_dialog.Name = "button_font_dialog";
			this.button_font_dialog.Size = new System.Drawing.Size(139, 24);
			this.button_font_dialog.TabIndex = 4;
			this.button_font_dialog.Text = "Font Setting";
			this.button_font_dialog.UseVisualStyleBackColor = true;
			this.button_font_dialog.Click += new System.EventHandler(this.button_font_dialog_Click);
			//
			// button_font_cancel
			//
			this.button_font_cancel.Location = new System.Drawing.Point(185, 110);
			this.button_font_cancel.Name = "button_font_cancel";
			this.button_font_cancel.Size = new System.Drawing.Size(64, 24);
			this.button_font_cancel.TabIndex = 3;
			this.button_font_cancel.Text = "Cancel";
			this.button_font_cancel.UseVisualStyleBackColor = true;
			this.button_font_cancel.Click += new System.EventHandler(this.button_font_cancel_Click);
			//
			// button_font_ok
			//
			this.button_font_ok.Location = new System.Drawing.Point(255, 110);
			this.button_font_ok.Name = "button_font_ok";
			this.button_font_ok.Size = new System.Drawing.Size(49, 24);
			this.button_font_ok.TabIndex = 2;
			this.button_font_ok.Text = "OK";
			this.button_font_ok.UseVisualStyleBackColor = true;
			this.button_font_ok.Click += new System.EventHandler(this.button_font_ok_Click);
			//
			// textBox_draw
			//
			this.textBox_draw.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBox_draw.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.textBox_draw.Location = new System.Drawing.Point(38, 40);
			this.textBox_draw.Name = "textBox_draw";
			this.textBox_draw.Size = new System.Drawing.Size(268, 23);
			this.textBox_draw.TabIndex = 0;
			this.textBox_draw.Text = "draw string";
			//
			// panel_scale
			//
			this.panel_scale.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel_scale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panel_scale.Controls.Add(this.radioButton_scalePX);
			this.panel_scale.Controls.Add(this.label5);
			this.panel_scale.Controls.Add(this.textBox_scaleH);
			this.panel_scale.Controls.Add(this.label4);
			this.panel_scale.Controls.Add(this.textBox_scaleW);
			this.panel_scale.Controls.Add(this.radioButton_scaleP);
			this.panel_scale.Controls.Add(this.checkBox_NearestNeighbor);
			this.panel_scale.Controls.Add(this.label3);
			this.panel_scale.Controls.Add(this.label2);
			this.panel_scale.Controls.Add(this.button_scale_cancel);
			this.panel_scale.Controls.Add(this.button_scale_ok);
			this.panel_scale.Controls.Add(this.textBox_scaleY);
			this.panel_scale.Controls.Add(this.textBox_scaleX);
			this.panel_scale.Location = new System.Drawing.Point(583, 182);
			this.panel_scale.Name = "panel_scale";
			this.panel_scale.Size = new System.Drawing.Size(198, 143);
			this.panel_scale.TabIndex = 5;
			this.panel_scale.Visible = false;
			//
			// radioButton_scalePX
			//
			this.radioButton_scalePX.AutoSize = true;
			this.radioButton_scalePX.Location = new System.Drawing.Point(41, 44);
			this.radioButton_scalePX.Name = "radioButton_scalePX";
			this.radioButton_scalePX.Size = new System.Drawing.Size(14, 13);
			this.radioButton_scalePX.TabIndex = 12;
			this.radioButton_scalePX.UseVisualStyleBackColor = true;
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(168, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(17, 12);
			this.label5.TabIndex = 11;
			this.label5.Text = "px";
			//
			// textBox_scaleH
			//
			this.textBox_scaleH.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.textBox_scaleH.Location = new System.Drawing.Point(123, 41);
			this.textBox_scaleH.Name = "textBox_scaleH";
			this.textBox_scaleH.Size = new System.Drawing.Size(39, 19);
			this.textBox_scaleH.TabIndex = 10;
			this.textBox_scaleH.Text = "100";
			this.textBox_scaleH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(106, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(11, 12);
			this.label4.TabIndex = 9;
			this.label4.Text = "x";
			//
			// textBox_scaleW
			//
			this.textBox_scaleW.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.textBox_scaleW.Location = new System.Drawing.Point(61, 41);
			this.textBox_scaleW.Name = "textBox_scaleW";
			this.textBox_scaleW.Size = new System.Drawing.Size(39, 19);
			this.textBox_scaleW.TabIndex = 8;
			this.textBox_scaleW.Text = "100";
			this.textBox_scaleW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// radioButton_scaleP
			//
			this.radioButton_scaleP.AutoSize = true;
			this.radioButton_scaleP.Checked = true;
			this.radioButton_scaleP.Location = new System.Drawing.Point(41, 16);
			this.radioButton_scaleP.Name = "radioButton_scaleP";
			this.radioButton_scaleP.Size = new System.Drawing.Size(14, 13);
			this.radioButton_scaleP.TabIndex = 7;
			this.radioButton_scaleP.TabStop = true;
			this.radioButton_scaleP.UseVisualStyleBackColor = true;
			//
			// checkBox_NearestNeighbor
			//
			this.checkBox_NearestNeighbor.AutoSize = true;
			this.checkBox_NearestNeighbor.Checked = true;
			this.checkBox_NearestNeighbor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_NearestNeighbor.Location = new System.Drawing.Point(82, 71);
			this.checkBox_NearestNeighbor.Name = "checkBox_NearestNeighbor";
			this.checkBox_NearestNeighbor.Size = new System.Drawing.Size(109, 16);
			this.checkBox_NearestNeighbor.TabIndex = 6;
			this.checkBox_NearestNeighbor.Text = "NearestNeighbor";
			this.checkBox_NearestNeighbor.UseVisualStyleBackColor = true;
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(106, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(11, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "x";
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(168, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(11, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "%";
			//
			// button_scale_cancel
			//
			this.button_scale_cancel.Location = new System.Drawing.Point(70, 107);
			this.button_scale_cancel.Name = "button_scale_cancel";
			this.button_scale_cancel.Size = new System.Drawing.Size(64, 24);
			this.button_scale_cancel.TabIndex = 3;
			this.button_scale_cancel.Text = "Cancel";
			this.button_scale_cancel.UseVisualStyleBackColor = true;
			this.button_scale_cancel.Click += new System.EventHandler(this.button_scale_cancel_Click);
			//
			// button_scale_ok
			//
			this.button_scale_ok.Location = new System.Drawing.Point(140, 107);
			this.button_scale_ok.Name = "button_scale_ok";
			this.button_scale_ok.Size = new System.Drawing.Size(49, 24);
			this.button_scale_ok.TabIndex = 2;
			this.button_scale_ok.Text = "OK";
			this.button_scale_ok.UseVisualStyleBackColor = true;
			this.button_scale_ok.Click += new System.EventHandler(this.button_scale_ok_Click);
			//
			// textBox_scaleY
			//
			this.textBox_scaleY.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.textBox_scaleY.Location = new System.Drawing.Point(123, 13);
			this.textBox_scaleY.Name = "textBox_scaleY";
			this.textBox_scaleY.Size = new System.Drawing.Size(39, 19);
			this.textBox_scaleY.TabIndex = 1;
			this.textBox_scaleY.Text = "100";
			this.textBox_scaleY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// textBox_scaleX
			//
			this.textBox_scaleX.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.textBox_scaleX.Location = new System.Drawing.Point(61, 13);
			this.textBox_scaleX.Name = "textBox_scaleX";
			this.textBox_scaleX.Size = new System.Drawing.Size(39, 19);
			this.textBox_scaleX.TabIndex = 0;
			this.textBox_scaleX.Text = "100";
			this.textBox_scaleX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// panel_newfile
			//
			this.panel_newfile.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel_newfile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panel_newfile.Controls.Add(this.label1);
			this.panel_newfile.Controls.Add(this.button_new_cancel);
			this.panel_newfile.Controls.Add(this.button_new_ok);
			this.panel_newfile.Controls.Add(this.textBox_newY);
			this.panel_newfile.Controls.Add(this.textBox_newX);
			this.panel_newfile.Location = new System.Drawing.Point(603, 98);
			this.panel_newfile.Name = "panel_newfile";
			this.panel_newfile.Size = new System.Drawing.Size(178, 78);
			this.panel_newfile.TabIndex = 2;
			this.panel_newfile.Visible = false;
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(103, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(11, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "x";
			//
			// button_new_cancel
			//
			this.button_new_cancel.Location = new System.Drawing.Point(50, 43);
			this.button_new_cancel.Name = "button_new_cancel";
			this.button_new_cancel.Size = new System.Drawing.Size(64, 24);
			this.button_new_cancel.TabIndex = 3;
			this.button_new_cancel.Text = "Cancel";
			this.button_new_cancel.UseVisualStyleBackColor = true;
			this.button_new_cancel.Click += new System.EventHandler(this.button_new_cancel_Click);
			//
			// button_new_ok
			//
			this.button_new_ok.Location = new System.Drawing.Point(120, 43);
			this.button_new_ok.Name = "button_new_ok";
			this.button_new_ok.Size = new System.Drawing.Size(49, 24);
			this.button_new_ok.TabIndex = 2;
			this.button_new_ok.Text = "OK";
			this.button_new_ok.UseVisualStyleBackColor = true;
			this.button_new_ok.Click += new System.EventHandler(this.button_new_ok_Click);
			//
			// textBox_newY
			//
			this.textBox_newY.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.textBox_newY.Location = new System.Drawing.Point(118, 12);
			this.textBox_newY.Name = "textBox_newY";
			this.textBox_newY.Size = new System.Drawing.Size(51, 19);
			this.textBox_newY.TabIndex = 1;
			this.textBox_newY.Text = "256";
			this.textBox_newY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// textBox_newX
			//
			this.textBox_newX.ImeMode = System.Windows.Forms.ImeMode.Alpha;
			this.textBox_newX.Location = new System.Drawing.Point(46, 12);
			this.textBox_newX.Name = "textBox_newX";
			this.textBox_newX.Size = new System.Drawing.Size(51, 19);
			this.textBox_newX.TabIndex = 0;
			this.textBox_newX.Text = "256";
			this.textBox_newX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// panel_left
			//
			this.panel_left.Controls.Add(this.button_layer);
			this.panel_left.Controls.Add(this.button_debug);
			this.panel_left.Controls.Add(this.button_loadclipboard);
			this.panel_left.Controls.Add(this.button_paste);
			this.panel_left.Controls.Add(this.button_anim);
			this.panel_left.Controls.Add(this.checkBox_hasami);
			this.panel_left.Controls.Add(this.button_file);
			this.panel_left.Controls.Add(this.radioButton_tool_replace);
			this.panel_left.Controls.Add(this.radioButton_tool_fill);
			this.panel_left.Controls.Add(this.button_string);
			this.panel_left.Controls.Add(this.button_stretch);
			this.panel_left.Controls.Add(this.button_flip);
			this.panel_left.Controls.Add(this.button_rotate);
			this.panel_left.Controls.Add(this.radioButton_tool_rect);
			this.panel_left.Controls.Add(this.radioButton_tool_pen);
			this.panel_left.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel_left.Location = new System.Drawing.Point(0, 0);
			this.panel_left.Name = "panel_left";
			this.panel_left.Size = new System.Drawing.Size(96, 477);
			this.panel_left.TabIndex = 0;
			this.panel_left.Click += new System.EventHandler(this.panel_left_Click);
			//
			// toolTip
			//
			this.toolTip.AutomaticDelay = 100;
			this.toolTip.AutoPopDelay = 7000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 20;
			//
			// radioButton_filetype_png
			//
			this.radioButton_filetype_png.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton_filetype_png.Checked = true;
			this.radioButton_filetype_png.Image = Resources.メモ帳書類のアイコン素材その3;
			this.radioButton_filetype_png.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioButton_filetype_png.Location = new System.Drawing.Point(15, 14);
			this.radioButton_filetype_png.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.radioButton_filetype_png.Name = "radioButton_filetype_png";
			this.radioButton_filetype_png.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.radioButton_filetype_png.Size = new System.Drawing.Size(66, 27);
			this.radioButton_filetype_png.TabIndex = 16;
			this.radioButton_filetype_png.TabStop = true;
			this.radioButton_filetype_png.Text = "PNG";
			this.toolTip.SetToolTip(this.radioButton_filetype_png, "32bit PNG 形式で保存します。");
			this.radioButton_filetype_png.UseVisualStyleBackColor = true;
			this.radioButton_filetype_png.CheckedChanged += new System.EventHandler(this.radioButton_filetype_png_CheckedChanged);
			//
			// radioButton_filetype_mdp
			//
			this.radioButton_filetype_mdp.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton_filetype_mdp.Image = Resources.メモ帳書類のアイコン素材その3;
			this.radioButton_filetype_mdp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioButton_filetype_mdp.Location = new System.Drawing.Point(15, 43);
			this.radioButton_filetype_mdp.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.radioButton_filetype_mdp.Name = "radioButton_filetype_mdp";
			this.radioButton_filetype_mdp.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.radioButton_filetype_mdp.Size = new System.Drawing.Size(66, 27);
			this.radioButton_filetype_mdp.TabIndex = 17;
			this.radioButton_filetype_mdp.Text = "MDP";
			this.toolTip.SetToolTip(this.radioButton_filetype_mdp, "レイヤー構造を維持したまま独自形式で保存します。");
			this.radioButton_filetype_mdp.UseVisualStyleBackColor = true;
			this.radioButton_filetype_mdp.CheckedChanged += new System.EventHandler(this.radioButton_filetype_mdp_CheckedChanged);
			//
			// button_open
			//
			this.button_open.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button_open.Image = Resources.フォルダアイコン14;
			this.button_open.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_open.Location = new System.Drawing.Point(27, 7);
			this.button_open.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_open.Name = "button_open";
			this.button_open.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_open.Size = new System.Drawing.Size(87, 30);
			this.button_open.TabIndex = 15;
			this.button_open.Text = "Open";
			this.button_open.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_open, "画像ファイルを開きます。");
			this.button_open.UseVisualStyleBackColor = true;
			//
			// button_save
			//
			this.button_save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button_save.Image = Resources.絵画アイコン1;
			this.button_save.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_save.Location = new System.Drawing.Point(27, 39);
			this.button_save.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_save.Name = "button_save";
			this.button_save.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_save.Size = new System.Drawing.Size(87, 30);
			this.button_save.TabIndex = 5;
			this.button_save.Text = "Save";
			this.button_save.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_save, "現在の名前で保存します。");
			this.button_save.UseVisualStyleBackColor = true;
			this.button_save.Click += new System.EventHandler(this.buttonSave_Click);
			//
			// button_saveas
			//
			this.button_saveas.Image = Resources.絵画アイコン2;
			this.button_saveas.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_saveas.Location = new System.Drawing.Point(27, 71);
			this.button_saveas.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_saveas.Name = "button_saveas";
			this.button_saveas.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_saveas.Size = new System.Drawing.Size(87, 30);
			this.button_saveas.TabIndex = 6;
			this.button_saveas.Text = "Save As";
			this.button_saveas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_saveas, "名前をつけて保存します。");
			this.button_saveas.UseVisualStyleBackColor = true;
			this.button_saveas.Click += new System.EventHandler(this.button_saveas_Click);
			//
			// button_new
			//
			this.button_new.Image = Resources.枠つきの羽根ペンのアイコン素材;
			this.button_new.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_new.Location = new System.Drawing.Point(27, 103);
			this.button_new.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_new.Name = "button_new";
			this.button_new.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_new.Size = new System.Drawing.Size(87, 30);
			this.button_new.TabIndex = 11;
			this.button_new.Text = "New Img";
			this.button_new.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_new, "新規画像を作成します。");
			this.button_new.UseVisualStyleBackColor = true;
			this.button_new.Click += new System.EventHandler(this.button_new_Click);
			//
			// button_layer
			//
			this.button_layer.Image = Resources.レイヤーアイコン;
			this.button_layer.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_layer.Location = new System.Drawing.Point(4, 286);
			this.button_layer.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_layer.Name = "button_layer";
			this.button_layer.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_layer.Size = new System.Drawing.Size(87, 30);
			this.button_layer.TabIndex = 21;
			this.button_layer.Text = "Layer";
			this.button_layer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_layer, "レイヤーウィンドウを開きます。");
			this.button_layer.UseVisualStyleBackColor = true;
			this.button_layer.Click += new System.EventHandler(this.button_layer_Click);
			//
			// button_debug
			//
			this.button_debug.Image = Resources.num2;
			this.button_debug.Location = new System.Drawing.Point(4, 327);
			this.button_debug.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.button_debug.Name = "button_debug";
			this.button_debug.Size = new System.Drawing.Size(45, 27);
			this.button_debug.TabIndex = 20;
			this.button_debug.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.button_debug.UseVisualStyleBackColor = true;
			this.button_debug.Visible = false;
			this.button_debug.Click += new System.EventHandler(this.button_debug_Click);
			//
			// button_loadclipboard
			//
			this.button_loadclipboard.Image = Resources.トリミング細アイコン;
			this.button_loadclipboard.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_loadclipboard.Location = new System.Drawing.Point(4, 194);
			this.button_loadclipboard.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_loadclipboard.Name = "button_loadclipboard";
			this.button_loadclipboard.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_loadclipboard.Size = new System.Drawing.Size(87, 44);
			this.button_loadclipboard.TabIndex = 10;
			this.button_loadclipboard.Text = "Create from Clipboard";
			this.button_loadclipboard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_loadclipboard.UseVisualStyleBackColor = true;
			this.button_loadclipboard.Click += new System.EventHandler(this.button_loadclipboard_Click);
			//
			// button_paste
			//
			this.button_paste.Image = Resources.写真アイコン8;
			this.button_paste.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_paste.Location = new System.Drawing.Point(4, 240);
			this.button_paste.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_paste.Name = "button_paste";
			this.button_paste.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_paste.Size = new System.Drawing.Size(87, 44);
			this.button_paste.TabIndex = 9;
			this.button_paste.Text = "Paste from Clipboard";
			this.button_paste.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_paste.UseVisualStyleBackColor = true;
			this.button_paste.Click += new System.EventHandler(this.button_paste_Click);
			//
			// button_anim
			//
			this.button_anim.Image = Resources.動画の再生マークのアイコン素材;
			this.button_anim.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_anim.Location = new System.Drawing.Point(4, 35);
			this.button_anim.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_anim.Name = "button_anim";
			this.button_anim.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_anim.Size = new System.Drawing.Size(87, 30);
			this.button_anim.TabIndex = 19;
			this.button_anim.Text = "Animation";
			this.button_anim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_anim, "簡易アニメーション確認を行います。");
			this.button_anim.UseVisualStyleBackColor = true;
			this.button_anim.Click += new System.EventHandler(this.button_anim_Click);
			//
			// checkBox_hasami
			//
			this.checkBox_hasami.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox_hasami.Image = Resources.ハサミアイコン;
			this.checkBox_hasami.Location = new System.Drawing.Point(52, 327);
			this.checkBox_hasami.Name = "checkBox_hasami";
			this.checkBox_hasami.Size = new System.Drawing.Size(38, 27);
			this.checkBox_hasami.TabIndex = 18;
			this.toolTip.SetToolTip(this.checkBox_hasami, "チェックを入れると範囲選択時に切り取りを行います。");
			this.checkBox_hasami.UseVisualStyleBackColor = true;
			//
			// button_file
			//
			this.button_file.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button_file.Image = Resources.線画のフォルダアイコン;
			this.button_file.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_file.Location = new System.Drawing.Point(4, 3);
			this.button_file.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_file.Name = "button_file";
			this.button_file.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_file.Size = new System.Drawing.Size(87, 30);
			this.button_file.TabIndex = 17;
			this.button_file.Text = "File";
			this.button_file.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_file.UseVisualStyleBackColor = true;
			//
			// radioButton_tool_replace
			//
			this.radioButton_tool_replace.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton_tool_replace.Image = Resources.ペンキアイコン3;
			this.radioButton_tool_replace.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioButton_tool_replace.Location = new System.Drawing.Point(14, 450);
			this.radioButton_tool_replace.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.radioButton_tool_replace.Name = "radioButton_tool_replace";
			this.radioButton_tool_replace.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.radioButton_tool_replace.Size = new System.Drawing.Size(76, 27);
			this.radioButton_tool_replace.TabIndex = 16;
			this.radioButton_tool_replace.Text = "Replace";
			this.toolTip.SetToolTip(this.radioButton_tool_replace, "同色をすべて選択色に置換します。");
			this.radioButton_tool_replace.UseVisualStyleBackColor = true;
			//
			// radioButton_tool_fill
			//
			this.radioButton_tool_fill.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton_tool_fill.Image = Resources.ペンキの無料アイコン1;
			this.radioButton_tool_fill.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioButton_tool_fill.Location = new System.Drawing.Point(14, 421);
			this.radioButton_tool_fill.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.radioButton_tool_fill.Name = "radioButton_tool_fill";
			this.radioButton_tool_fill.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.radioButton_tool_fill.Size = new System.Drawing.Size(76, 27);
			this.radioButton_tool_fill.TabIndex = 14;
			this.radioButton_tool_fill.Text = "Fill";
			this.toolTip.SetToolTip(this.radioButton_tool_fill, "選択色で塗りつぶします。");
			this.radioButton_tool_fill.UseVisualStyleBackColor = true;
			//
			// button_string
			//
			this.button_string.Image = Resources.万年筆のペン先アイコン;
			this.button_string.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_string.Location = new System.Drawing.Point(4, 67);
			this.button_string.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_string.Name = "button_string";
			this.button_string.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_string.Size = new System.Drawing.Size(87, 30);
			this.button_string.TabIndex = 13;
			this.button_string.Text = "Text";
			this.button_string.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_string, "文字列を描画します。");
			this.button_string.UseVisualStyleBackColor = true;
			this.button_string.Click += new System.EventHandler(this.button_string_Click);
			//
			// button_stretch
			//
			this.button_stretch.Image = Resources.ウィンドウ画面拡大のアイコン素材;
			this.button_stretch.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_stretch.Location = new System.Drawing.Point(4, 98);
			this.button_stretch.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_stretch.Name = "button_stretch";
			this.button_stretch.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_stretch.Size = new System.Drawing.Size(87, 30);
			this.button_stretch.TabIndex = 12;
			this.button_stretch.Text = "Scaling";
			this.button_stretch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_stretch, "拡大縮小を行います。");
			this.button_stretch.UseVisualStyleBackColor = true;
			this.button_stretch.Click += new System.EventHandler(this.button_stretch_Click);
			//
			// button_flip
			//
			this.button_flip.Image = Resources.Uターン矢印_2;
			this.button_flip.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_flip.Location = new System.Drawing.Point(4, 130);
			this.button_flip.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_flip.Name = "button_flip";
			this.button_flip.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_flip.Size = new System.Drawing.Size(87, 30);
			this.button_flip.TabIndex = 8;
			this.button_flip.Text = "Flip 180°";
			this.button_flip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_flip, "水平方向に反転します。");
			this.button_flip.UseVisualStyleBackColor = true;
			this.button_flip.Click += new System.EventHandler(this.button_flip_Click);
			//
			// button_rotate
			//
			this.button_rotate.Image = ((System.Drawing.Image)(resources.GetObject("button_rotate.Image")));
			this.button_rotate.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_rotate.Location = new System.Drawing.Point(4, 162);
			this.button_rotate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button_rotate.Name = "button_rotate";
			this.button_rotate.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.button_rotate.Size = new System.Drawing.Size(87, 30);
			this.button_rotate.TabIndex = 7;
			this.button_rotate.Text = "Rotate 90°";
			this.button_rotate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.button_rotate, "90度回転します。");
			this.button_rotate.UseVisualStyleBackColor = true;
			this.button_rotate.Click += new System.EventHandler(this.button_rotate_Click);
			//
			// radioButton_tool_rect
			//
			this.radioButton_tool_rect.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton_tool_rect.Checked = true;
			this.radioButton_tool_rect.Image = Resources.ものさしアイコン2;
			this.radioButton_tool_rect.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioButton_tool_rect.Location = new System.Drawing.Point(14, 363);
			this.radioButton_tool_rect.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.radioButton_tool_rect.Name = "radioButton_tool_rect";
			this.radioButton_tool_rect.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.radioButton_tool_rect.Size = new System.Drawing.Size(76, 27);
			this.radioButton_tool_rect.TabIndex = 3;
			this.radioButton_tool_rect.TabStop = true;
			this.radioButton_tool_rect.Text = "Rect";
			this.toolTip.SetToolTip(this.radioButton_tool_rect, "点描と矩形描画を行います。\r\nShiftを押しながら引っ張ると線を引けます。");
			this.radioButton_tool_rect.UseVisualStyleBackColor = true;
			//
			// radioButton_tool_pen
			//
			this.radioButton_tool_pen.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton_tool_pen.Image = Resources.マーカーのライトダウンアイコン素材3;
			this.radioButton_tool_pen.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.radioButton_tool_pen.Location = new System.Drawing.Point(14, 392);
			this.radioButton_tool_pen.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.radioButton_tool_pen.Name = "radioButton_tool_pen";
			this.radioButton_tool_pen.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.radioButton_tool_pen.Size = new System.Drawing.Size(76, 27);
			this.radioButton_tool_pen.TabIndex = 0;
			this.radioButton_tool_pen.Text = "Pen";
			this.toolTip.SetToolTip(this.radioButton_tool_pen, "連続した点描を行います。");
			this.radioButton_tool_pen.UseVisualStyleBackColor = true;
			//
			// toolStripStatusLabel_undo
			//
			this.toolStripStatusLabel_undo.AutoSize = false;
			this.toolStripStatusLabel_undo.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripStatusLabel_undo.Image = Resources.矢印ボタン左1;
			this.toolStripStatusLabel_undo.Name = "toolStripStatusLabel_undo";
			this.toolStripStatusLabel_undo.Size = new System.Drawing.Size(40, 22);
			this.toolStripStatusLabel_undo.ToolTipText = "Undo";
			this.toolStripStatusLabel_undo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripStatusLabel_undo_MouseDown);
			this.toolStripStatusLabel_undo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripStatusLabel_undo_MouseUp);
			//
			// toolStripStatusLabel_setting
			//
			this.toolStripStatusLabel_setting.AutoSize = false;
			this.toolStripStatusLabel_setting.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripStatusLabel_setting.Image = Resources.無料の設定歯車アイコン;
			this.toolStripStatusLabel_setting.Name = "toolStripStatusLabel_setting";
			this.toolStripStatusLabel_setting.Size = new System.Drawing.Size(40, 22);
			this.toolStripStatusLabel_setting.ToolTipText = "Setting";
			//
			// toolStripDropDownButton_palette
			//
			this.toolStripDropDownButton_palette.AutoSize = false;
			this.toolStripDropDownButton_palette.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.toolStripDropDownButton_palette.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.自動パレット生成ToolStripMenuItem});
			this.toolStripDropDownButton_palette.Image = Resources.パレットのアイコン8;
			this.toolStripDropDownButton_palette.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton_palette.Name = "toolStripDropDownButton_palette";
			this.toolStripDropDownButton_palette.Size = new System.Drawing.Size(90, 25);
			this.toolStripDropDownButton_palette.Text = "Palette";
			this.toolStripDropDownButton_palette.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolStripDropDownButton_palette.ToolTipText = "Change Palette";
			//
			// 自動パレット生成ToolStripMenuItem
			//
			this.自動パレット生成ToolStripMenuItem.Image = Resources.スパナのアイコン素材;
			this.自動パレット生成ToolStripMenuItem.Name = "自動パレット生成ToolStripMenuItem";
			this.自動パレット生成ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
			this.自動パレット生成ToolStripMenuItem.Text = "自動パレット生成";
			this.自動パレット生成ToolStripMenuItem.ToolTipText = "現在の画像で使われている色を抽出します。";
			this.自動パレット生成ToolStripMenuItem.Click += new System.EventHandler(this.AutoPaletteToolStripMenuItem_Click);
			//
			// toolStripStatusLabel_paletteSave
			//
			this.toolStripStatusLabel_paletteSave.AutoSize = false;
			this.toolStripStatusLabel_paletteSave.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripStatusLabel_paletteSave.Image = Resources.フロッピーディスクアイコン3;
			this.toolStripStatusLabel_paletteSave.Name = "toolStripStatusLabel_paletteSave";
			this.toolStripStatusLabel_paletteSave.Size = new System.Drawing.Size(32, 22);
			this.toolStripStatusLabel_paletteSave.ToolTipText = "Save Palette";
			//
			// pictureBox_clipboard
			//
			this.pictureBox_clipboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBox_clipboard.Location = new System.Drawing.Point(24, 4);
			this.pictureBox_clipboard.Name = "pictureBox_clipboard";
			this.pictureBox_clipboard.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_clipboard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_clipboard.TabIndex = 0;
			this.pictureBox_clipboard.TabStop = false;
			//
			// pictureBox
			//
			this.pictureBox.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Location = new System.Drawing.Point(96, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(688, 477);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox.TabIndex = 1;
			this.pictureBox.TabStop = false;
			this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
			this.pictureBox.MouseEnter += new System.EventHandler(this.pictureBox_MouseEnter);
			this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
			this.pictureBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
			this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
			this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
			//
			// MainForm
			//
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.panel_main);
			this.Controls.Add(this.panel_bottom);
			this.Controls.Add(this.statusStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(400, 400);
			this.Name = "MainForm";
			this.Text = APPNAME;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_zoom)).EndInit();
			this.panel_main.ResumeLayout(false);
			this.panel_file.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel_clipboard.ResumeLayout(false);
			this.panel_font.ResumeLayout(false);
			this.panel_font.PerformLayout();
			this.panel_scale.ResumeLayout(false);
			this.panel_scale.PerformLayout();
			this.panel_newfile.ResumeLayout(false);
			this.panel_newfile.PerformLayout();
			this.panel_left.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_clipboard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
