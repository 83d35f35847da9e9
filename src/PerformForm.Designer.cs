namespace WorshipTime
{
    partial class PerformForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btNextSong = new System.Windows.Forms.Button();
            this.btPreviousSong = new System.Windows.Forms.Button();
            this.lbRTC = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cbScrollDelay = new System.Windows.Forms.ComboBox();
            this.btMenu = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.btScrollDown = new System.Windows.Forms.Button();
            this.btScrollTop = new System.Windows.Forms.Button();
            this.panSongsList = new System.Windows.Forms.Panel();
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.tmScrollDelay = new System.Windows.Forms.Timer(this.components);
            this.timerRTC = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Panel1.Controls.Add(this.btNextSong);
            this.splitContainer1.Panel1.Controls.Add(this.btPreviousSong);
            this.splitContainer1.Panel1.Controls.Add(this.lbRTC);
            this.splitContainer1.Panel1.Controls.Add(this.textBox1);
            this.splitContainer1.Panel1.Controls.Add(this.cbScrollDelay);
            this.splitContainer1.Panel1.Controls.Add(this.btMenu);
            this.splitContainer1.Panel1.Controls.Add(this.btDelete);
            this.splitContainer1.Panel1.Controls.Add(this.btClose);
            this.splitContainer1.Panel1.Controls.Add(this.btScrollDown);
            this.splitContainer1.Panel1.Controls.Add(this.btScrollTop);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panSongsList);
            this.splitContainer1.Panel2.Controls.Add(this.webView21);
            this.splitContainer1.Size = new System.Drawing.Size(1201, 450);
            this.splitContainer1.SplitterDistance = 225;
            this.splitContainer1.TabIndex = 0;
            // 
            // btNextSong
            // 
            this.btNextSong.BackgroundImage = global::WorshipTime.Properties.Resources.Play;
            this.btNextSong.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btNextSong.Location = new System.Drawing.Point(827, 2);
            this.btNextSong.Name = "btNextSong";
            this.btNextSong.Size = new System.Drawing.Size(77, 46);
            this.btNextSong.TabIndex = 9;
            this.btNextSong.UseVisualStyleBackColor = true;
            this.btNextSong.Click += new System.EventHandler(this.btNextSong_Click);
            // 
            // btPreviousSong
            // 
            this.btPreviousSong.BackgroundImage = global::WorshipTime.Properties.Resources.Previous;
            this.btPreviousSong.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btPreviousSong.Location = new System.Drawing.Point(728, 0);
            this.btPreviousSong.Name = "btPreviousSong";
            this.btPreviousSong.Size = new System.Drawing.Size(77, 48);
            this.btPreviousSong.TabIndex = 8;
            this.btPreviousSong.UseVisualStyleBackColor = true;
            this.btPreviousSong.Visible = false;
            this.btPreviousSong.Click += new System.EventHandler(this.btPreviousSong_Click);
            // 
            // lbRTC
            // 
            this.lbRTC.AutoSize = true;
            this.lbRTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRTC.Location = new System.Drawing.Point(956, 12);
            this.lbRTC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbRTC.Name = "lbRTC";
            this.lbRTC.Size = new System.Drawing.Size(71, 29);
            this.lbRTC.TabIndex = 7;
            this.lbRTC.Text = "00:00";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(328, 6);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(59, 42);
            this.textBox1.TabIndex = 6;
            this.textBox1.Text = "Scroll delay";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbScrollDelay
            // 
            this.cbScrollDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScrollDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.cbScrollDelay.FormattingEnabled = true;
            this.cbScrollDelay.Items.AddRange(new object[] {
            "0",
            "5",
            "10",
            "15",
            "20",
            "25",
            "30"});
            this.cbScrollDelay.Location = new System.Drawing.Point(387, 6);
            this.cbScrollDelay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbScrollDelay.Name = "cbScrollDelay";
            this.cbScrollDelay.Size = new System.Drawing.Size(121, 37);
            this.cbScrollDelay.TabIndex = 5;
            this.cbScrollDelay.SelectedIndexChanged += new System.EventHandler(this.cbScrollDelay_SelectedIndexChanged);
            this.cbScrollDelay.DropDownClosed += new System.EventHandler(this.cbScrollDelay_DropDownClosed);
            // 
            // btMenu
            // 
            this.btMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMenu.Location = new System.Drawing.Point(537, 2);
            this.btMenu.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btMenu.Name = "btMenu";
            this.btMenu.Size = new System.Drawing.Size(161, 46);
            this.btMenu.TabIndex = 4;
            this.btMenu.Text = "Hide song list";
            this.btMenu.UseVisualStyleBackColor = true;
            this.btMenu.Click += new System.EventHandler(this.btMenu_Click);
            // 
            // btDelete
            // 
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDelete.BackgroundImage = global::WorshipTime.Properties.Resources.dustbin;
            this.btDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btDelete.Location = new System.Drawing.Point(1049, 4);
            this.btDelete.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(80, 44);
            this.btDelete.TabIndex = 3;
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.AutoSize = true;
            this.btClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btClose.Location = new System.Drawing.Point(1153, 2);
            this.btClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(45, 44);
            this.btClose.TabIndex = 2;
            this.btClose.Text = "X";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btScrollDown
            // 
            this.btScrollDown.BackgroundImage = global::WorshipTime.Properties.Resources.scrollDownButton;
            this.btScrollDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btScrollDown.Location = new System.Drawing.Point(167, 2);
            this.btScrollDown.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btScrollDown.Name = "btScrollDown";
            this.btScrollDown.Size = new System.Drawing.Size(101, 46);
            this.btScrollDown.TabIndex = 1;
            this.btScrollDown.UseVisualStyleBackColor = true;
            this.btScrollDown.Click += new System.EventHandler(this.btScrollDown_Click);
            // 
            // btScrollTop
            // 
            this.btScrollTop.BackgroundImage = global::WorshipTime.Properties.Resources.buttonTop;
            this.btScrollTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btScrollTop.Location = new System.Drawing.Point(33, 2);
            this.btScrollTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btScrollTop.Name = "btScrollTop";
            this.btScrollTop.Size = new System.Drawing.Size(100, 46);
            this.btScrollTop.TabIndex = 0;
            this.btScrollTop.UseVisualStyleBackColor = true;
            this.btScrollTop.Click += new System.EventHandler(this.btScrollTop_Click);
            // 
            // panSongsList
            // 
            this.panSongsList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panSongsList.AutoSize = true;
            this.panSongsList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panSongsList.BackColor = System.Drawing.Color.Transparent;
            this.panSongsList.Location = new System.Drawing.Point(1110, 157);
            this.panSongsList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panSongsList.MinimumSize = new System.Drawing.Size(69, 50);
            this.panSongsList.Name = "panSongsList";
            this.panSongsList.Size = new System.Drawing.Size(69, 50);
            this.panSongsList.TabIndex = 1;
            // 
            // webView21
            // 
            this.webView21.AllowExternalDrop = true;
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView21.Location = new System.Drawing.Point(0, 0);
            this.webView21.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(1201, 221);
            this.webView21.TabIndex = 0;
            this.webView21.ZoomFactor = 1D;
            this.webView21.CoreWebView2InitializationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs>(this.webView21_CoreWebView2InitializationCompleted);
            this.webView21.NavigationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>(this.webView21_NavigationCompleted);
            // 
            // tmScrollDelay
            // 
            this.tmScrollDelay.Interval = 1000;
            this.tmScrollDelay.Tick += new System.EventHandler(this.tmScrollDelay_Tick);
            // 
            // timerRTC
            // 
            this.timerRTC.Enabled = true;
            this.timerRTC.Interval = 1000;
            this.timerRTC.Tick += new System.EventHandler(this.timerRTC_Tick);
            // 
            // PerformForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1201, 450);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "PerformForm";
            this.Text = "PerformForm";
            this.Shown += new System.EventHandler(this.PerformForm_Resize);
            this.Resize += new System.EventHandler(this.PerformForm_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btMenu;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btScrollDown;
        private System.Windows.Forms.Button btScrollTop;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private System.Windows.Forms.Panel panSongsList;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox cbScrollDelay;
        private System.Windows.Forms.Timer tmScrollDelay;
        private System.Windows.Forms.Label lbRTC;
        private System.Windows.Forms.Timer timerRTC;
        private System.Windows.Forms.Button btNextSong;
        private System.Windows.Forms.Button btPreviousSong;
    }
}
