namespace MaDotPaint
{
    partial class LayerForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerForm));
            this.panel_itemList = new System.Windows.Forms.Panel();
            this.button_pin = new System.Windows.Forms.Button();
            this.button_mix = new System.Windows.Forms.Button();
            this.button_minus = new System.Windows.Forms.Button();
            this.button_plus = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // panel_itemList
            // 
            this.panel_itemList.AutoScroll = true;
            this.panel_itemList.AutoScrollMargin = new System.Drawing.Size(0, 1);
            this.panel_itemList.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel_itemList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_itemList.Location = new System.Drawing.Point(5, 30);
            this.panel_itemList.Name = "panel_itemList";
            this.panel_itemList.Size = new System.Drawing.Size(120, 140);
            this.panel_itemList.TabIndex = 2;
            this.toolTip.SetToolTip(this.panel_itemList, "表示の切替と描画対象の選択を行います。\r\nドラッグ＆ドロップで順番を入れ替えることができます。");
            this.panel_itemList.MouseEnter += new System.EventHandler(this.panel_itemList_MouseEnter);
            // 
            // button_pin
            // 
            this.button_pin.BackgroundImage = global::MaDotPaint.Properties.Resources.細いバツのアイコン;
            this.button_pin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_pin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_pin.Location = new System.Drawing.Point(4, 4);
            this.button_pin.Margin = new System.Windows.Forms.Padding(0);
            this.button_pin.Name = "button_pin";
            this.button_pin.Size = new System.Drawing.Size(16, 16);
            this.button_pin.TabIndex = 3;
            this.toolTip.SetToolTip(this.button_pin, "ウィンドウを閉じます。");
            this.button_pin.UseVisualStyleBackColor = true;
            this.button_pin.Click += new System.EventHandler(this.button_pin_Click);
            // 
            // button_mix
            // 
            this.button_mix.Image = global::MaDotPaint.Properties.Resources.縮小ボタン3;
            this.button_mix.Location = new System.Drawing.Point(102, 5);
            this.button_mix.Margin = new System.Windows.Forms.Padding(0);
            this.button_mix.Name = "button_mix";
            this.button_mix.Size = new System.Drawing.Size(24, 24);
            this.button_mix.TabIndex = 6;
            this.toolTip.SetToolTip(this.button_mix, "下のレイヤーと結合します。");
            this.button_mix.UseVisualStyleBackColor = true;
            this.button_mix.Click += new System.EventHandler(this.button_mix_Click);
            // 
            // button_minus
            // 
            this.button_minus.Image = global::MaDotPaint.Properties.Resources.マイナスのアイコン素材;
            this.button_minus.Location = new System.Drawing.Point(78, 5);
            this.button_minus.Margin = new System.Windows.Forms.Padding(0);
            this.button_minus.Name = "button_minus";
            this.button_minus.Size = new System.Drawing.Size(24, 24);
            this.button_minus.TabIndex = 5;
            this.toolTip.SetToolTip(this.button_minus, "レイヤーを削除します。");
            this.button_minus.UseVisualStyleBackColor = true;
            this.button_minus.Click += new System.EventHandler(this.button_minus_Click);
            // 
            // button_plus
            // 
            this.button_plus.Image = global::MaDotPaint.Properties.Resources.プラスのアイコン素材;
            this.button_plus.Location = new System.Drawing.Point(54, 5);
            this.button_plus.Margin = new System.Windows.Forms.Padding(0);
            this.button_plus.Name = "button_plus";
            this.button_plus.Size = new System.Drawing.Size(24, 24);
            this.button_plus.TabIndex = 4;
            this.toolTip.SetToolTip(this.button_plus, "レイヤーを追加します。");
            this.button_plus.UseVisualStyleBackColor = true;
            this.button_plus.Click += new System.EventHandler(this.button_plus_Click);
            // 
            // LayerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(130, 174);
            this.Controls.Add(this.button_pin);
            this.Controls.Add(this.button_mix);
            this.Controls.Add(this.button_minus);
            this.Controls.Add(this.button_plus);
            this.Controls.Add(this.panel_itemList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayerForm";
            this.ShowInTaskbar = false;
            this.Text = "Layer";
            this.TopMost = true;
            this.MouseEnter += new System.EventHandler(this.LayerForm_MouseEnter);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Panel panel_itemList;
        private System.Windows.Forms.Button button_pin;
        private System.Windows.Forms.Button button_plus;
        private System.Windows.Forms.Button button_minus;
        private System.Windows.Forms.Button button_mix;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
