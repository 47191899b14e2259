/*
 * Shows the layer manager's layers as a scrollable list of rows, with the top layer first, and
 * lets the user select a layer, toggle its visibility, add, remove or merge layers, and drag a row
 * to a new position. The form subscribes to the manager's events: any list change rebuilds every
 * row, and any modification reloads every thumbnail. While the left button is held, moves over a
 * row or its thumbnail show an insertion bar at the nearest gap between rows. Releasing the button
 * turns that gap into a new index for the selected layer.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace MaDotPaint
{
    public partial class LayerForm : Form
    {
        /// <summary>
        /// The plus button does nothing once the list holds this many rows.
        /// </summary>
        private const int MAX_LAYER = 32;

        private MaLayerManager layerManager;
        List<LayerListItemPanel> layerItemsList = new List<LayerListItemPanel>();
        Panel pInsert;

        /// <summary>
        /// Together with itemInterval this gives a row pitch of 37 px, which all position and
        /// drop-slot arithmetic below relies on.
        /// </summary>
        private const int pHeight = 36; // 画像にあわせて調整
        private const int itemInterval = 1;

        public LayerListItemPanel selectedPanel;

        Color listBackColor = Color.FromArgb(250, 250, 250);

        public LayerForm(MaLayerManager m)
        {
            layerManager = m;
            layerManager.LayerListChanged += layer =>
            {
                RefreshLayerList();
            };

            layerManager.LayerModified += layer =>
            {
                foreach (var item in layerItemsList)
                {
                    item.UpdateThumbnail();
                }
            };

            InitializeComponent();

            // The drop marker is hidden until a drag starts. RefreshLayerList adds it back to the
            // list after the rows on every rebuild.
            pInsert = new Panel()
            {
                Height = 5,
                Left = 0,
                Top = 0,
                Visible = false,
                BackColor = Color.DodgerBlue,
            };

            // Runs before the first RefreshLayerList. With the designer panel at (5,30) and
            // 120x140, the client area becomes 129x174.
            SetSize();

            RefreshLayerList();
        }

        public void SetSize()
        {
            // ここで指定したいのはクライアントサイズ
            this.ClientSize = new Size(panel_itemList.Right + 4, panel_itemList.Bottom + 4);
        }

        private void RefreshLayerList()
        {
            // The old rows are rebuilt, not reused, so they are disposed with their controls.
            foreach (var old in layerItemsList)
            {
                old.Dispose();
            }
            layerItemsList.Clear();
            // Inserting at index 0 reverses the order, so manager layer 0 ends up in the last
            // (bottom) row. Three layers 0,1,2 become rows [2,1,0].
            for (int i = 0; i < layerManager.Count; i++)
            {
                var panel = createLayerItem(layerManager.GetLayer(i));
                
                // SelectItem highlights the row and also passes its layer to layerManager.Select.
                if (layerManager.SelectedIndex == i)
                {
                    SelectItem(panel);
                }
                layerItemsList.Insert(0, panel);
            }
            
            // The scrollbar is created only to read its default width. Past 3 rows (4 × 37 = 148 >
            // 140 px), the panel shows a vertical scrollbar, so rows are narrowed by that width.
            var vsb = new VScrollBar();
            int vsbWidth = vsb.Width;
            int itemWidth = panel_itemList.Width - ((layerItemsList.Count > 3 ? (4 + vsbWidth) : 4));

            // Redrawing is switched off while all rows are replaced, to avoid flicker.
            // EndControlUpdate switches it back on and repaints.
            LayerForm.BeginControlUpdate(panel_itemList);
            panel_itemList.SuspendLayout();

            panel_itemList.Controls.Clear();
            for (int i = 0; i < layerItemsList.Count; i++)
            {
                var p = layerItemsList[i];
                p.Width = itemWidth;
                p.Height = pHeight;
                p.Left = 1;
                // In an auto-scrolling panel, Top is relative to the visible area, so the scroll
                // offset is subtracted. Row 2 with scroll 0 gets Top 2 × 37 + 1 = 75.
                p.Top = i * (pHeight + itemInterval) + 1 - panel_itemList.VerticalScroll.Value;

                panel_itemList.Controls.Add(p);
            }
            pInsert.Width = itemWidth + 2;
            panel_itemList.Controls.Add(pInsert);

            LayerForm.EndControlUpdate(panel_itemList);
            panel_itemList.ResumeLayout(false);
            panel_itemList.PerformLayout();

            foreach (var p in layerItemsList)
            {
                p.Refresh();
            }
        }

        /// <summary>
        /// Clears every row's highlight, then selects the pressed row. The sender is either the row
        /// itself or its thumbnail, whose parent is the row.
        /// </summary>
        private void item_MouseDown(object sender, MouseEventArgs e)
        {
            foreach (var p in layerItemsList)
            {
                p.BackColor = listBackColor;
            }
            LayerListItemPanel p0 = sender is LayerListItemPanel ? (sender as LayerListItemPanel) : (sender as PictureBox).Parent as LayerListItemPanel;
            SelectItem(p0);
        }

        private void SelectItem(LayerListItemPanel p)
        {
            p.BackColor = Color.LightBlue;
            selectedPanel = p;
            
            layerManager.Select(p.layer);
        }

        private void button_pin_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void button_plus_Click(object sender, EventArgs ea)
        {
            if (layerItemsList.Count == MAX_LAYER)
            {
                return;
            }
            layerManager.AddNewLayer();
        }

        private void button_minus_Click(object sender, EventArgs e)
        {
            layerManager.RemoveLayer();
        }

        LayerListItemPanel createLayerItem(MaLayer layer)
        {
            
            LayerListItemPanel p = new LayerListItemPanel(layer);
            p.BorderStyle = BorderStyle.None;
            p.BackColor = listBackColor;
            p.MouseDown += item_MouseDown;
            p.MouseMove += ListMouseMove;
            // The thumbnail's coordinates are mapped through the screen into row coordinates, so
            // ListMouseMove and ListMouseUp see the same space as events raised by the row.
            p.pictureBox.MouseMove += (o, e) =>
            {
                Point p0 = p.PointToClient(p.pictureBox.PointToScreen(new Point(e.X, e.Y)));
                MouseEventArgs e0 = new MouseEventArgs(e.Button, e.Clicks, p0.X, p0.Y, e.Delta);

                ListMouseMove(p, e0);
            };
            p.MouseUp += ListMouseUp;
            p.pictureBox.MouseUp += (o, e) =>
            {
                Point p0 = p.PointToClient(p.pictureBox.PointToScreen(new Point(e.X, e.Y)));
                MouseEventArgs e0 = new MouseEventArgs(e.Button, e.Clicks, p0.X, p0.Y, e.Delta);

                ListMouseUp(p, e0);
            };
            p.pictureBox.MouseDown += item_MouseDown;

            p.checkBox.Cursor = Cursors.Default;
            p.pictureBox.Cursor = Cursors.Hand;
            // Rows start checked. For a hidden layer this assignment fires CheckedChanged, which
            // removes the check icon.
            p.checkBox.Checked = layer.Visible;

            p.Cursor = Cursors.Hand;
            
            return p;
        }

        void ListMouseMove(object o, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Panel panel = o as Panel;
                // The control that got the mouse down keeps receiving moves, so e.Y can lie
                // outside the row. Adding panel.Top and the scroll offset gives a position in the
                // whole list. Adding 18 (about half a pitch) rounds to the nearest gap: e.Y 30 on
                // row Top 1 gives (31 + 18) / 37 = 1, the gap below the first row.
                int k = (panel_itemList.VerticalScroll.Value + (e.Y + panel.Top) + 18) / (pHeight + itemInterval);
                k = Math.Max(Math.Min(k, layerItemsList.Count), 0);

                // The bar sits 3 px above the top edge of slot k so that it straddles the gap. For
                // k = 1 and scroll 0, that is 37 + 1 − 3 = 35.
                pInsert.Top = k * (pHeight + itemInterval) + 1 - 3 - panel_itemList.VerticalScroll.Value;

                // In the gap below the last row the bar is drawn 3 px high instead of 5.
                if (k == layerManager.Count)
                {
                    pInsert.Height = 3;
                }
                else
                {
                    pInsert.Height = 5;
                }
                pInsert.Visible = true;
            }
        }
        void ListMouseUp(object o, MouseEventArgs e)
        {
            pInsert.Visible = false;
            if (e.Button == MouseButtons.Left)
            {
                Panel panel = o as Panel;
                int k = (panel_itemList.VerticalScroll.Value + (e.Y + panel.Top) + 18) / (pHeight + itemInterval);
                k = Math.Max(Math.Min(k, layerItemsList.Count), 0);

                int y = k * (pHeight + itemInterval) - panel_itemList.VerticalScroll.Value + 1;

                // selectedPanel is the row pressed at drag start. Dropping in the gap directly
                // above or below it leaves the order unchanged, so no call is made.
                if (selectedPanel.Top != y && selectedPanel.Top + (pHeight + itemInterval) != y)
                {
                    // Converts the top-based gap number into the manager's bottom-based numbering.
                    // With 3 layers, the top gap k = 0 passes 3 and the bottom gap k = 3 passes 0.
                    layerManager.ChangeLayerOrder(selectedPanel.layer, layerManager.Count - k);

                    Console.WriteLine("[Layer] Selected Panel Change to " + (layerManager.Count - k));
                }
            }
        }

        private void button_mix_Click(object sender, EventArgs e)
        {
            layerManager.JoinToUnderLayer();
        }

        /// <summary>
        /// Hovering gives the list focus, so mouse-wheel input goes to its scrolling.
        /// </summary>
        private void LayerForm_MouseEnter(object sender, EventArgs e)
        {
            panel_itemList.Focus();
        }

        private void panel_itemList_MouseEnter(object sender, EventArgs e)
        {
            panel_itemList.Focus();
        }

        #region ちらつき防止
        // API関数SendMessage
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(System.Runtime.InteropServices.HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// With WM_SETREDRAW, wParam 0 stops the window from repainting and 1 resumes it.
        /// </summary>
        const int WM_SETREDRAW = 0x000B;

        // コントロールの再描画OFF
        public static void BeginControlUpdate(Control control)
        {
            SendMessage(new System.Runtime.InteropServices.HandleRef(control, control.Handle), WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        // コントロールの再描画ON
        public static void EndControlUpdate(Control control)
        {
            SendMessage(new System.Runtime.InteropServices.HandleRef(control, control.Handle), WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            // Changes made while redraw was off are not painted until the control is invalidated.
            control.Invalidate();
        }
        #endregion
    }




    
    /// <summary>
    /// One list row: a visibility toggle button and a zoomed thumbnail of the layer's image.
    /// </summary>
    public class LayerListItemPanel : Panel
    {
        public InterpolatedPictureBox pictureBox;
        public CheckBox checkBox;
        
        public MaLayer layer;

        public LayerListItemPanel(MaLayer layer)
        {
            this.layer = layer;

            this.checkBox = new CheckBox()
            {
                Left = 6,
                Top = 6,
                Width = 24,
                Height = 24,
                Appearance = Appearance.Button,
                UseVisualStyleBackColor = true,
                Text = "",
                Checked = true,
                Image = MaDotPaint.Properties.Resources.チェックボックスのフリーアイコン
            };
            // Toggling writes straight to layer.Visible and shows the check icon only while
            // checked.
            this.checkBox.CheckedChanged += (object sender, EventArgs e) => {
                this.checkBox.Image = checkBox.Checked ? MaDotPaint.Properties.Resources.チェックボックスのフリーアイコン : null;
                this.layer.Visible = checkBox.Checked;
            };

            this.pictureBox = new InterpolatedPictureBox()
            {
                Left = 42,
                Top = 2,
                Width = 32,
                Height = 32,
                BorderStyle = BorderStyle.None,
                SizeMode = PictureBoxSizeMode.Zoom,
                Image = layer == null ? MaDotPaint.Properties.Resources.絵画アイコン1 : layer.Image,
            };

            this.Controls.Add(this.checkBox);
            this.Controls.Add(this.pictureBox);
        }

        public void UpdateThumbnail()
        {
            // Re-reads layer.Image, so the thumbnail follows the layer's current image object.
            pictureBox.Image = layer.Image;
        }
    }

}
