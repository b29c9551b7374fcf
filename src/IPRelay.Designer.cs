namespace IPRelay {
    partial class IPRelay {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPRelay));
            this.tbFromData = new System.Windows.Forms.TextBox();
            this.gbListen = new System.Windows.Forms.GroupBox();
            this.tbFromPort = new System.Windows.Forms.TextBox();
            this.tbFromServer = new System.Windows.Forms.TextBox();
            this.gbForward = new System.Windows.Forms.GroupBox();
            this.tbToPort = new System.Windows.Forms.TextBox();
            this.tbToServer = new System.Windows.Forms.TextBox();
            this.buStart = new System.Windows.Forms.Button();
            this.buClear = new System.Windows.Forms.Button();
            this.cbTrace = new System.Windows.Forms.CheckBox();
            this.tbToData = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbListen.SuspendLayout();
            this.gbForward.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbFromData
            // 
            this.tbFromData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFromData.Location = new System.Drawing.Point(3, 49);
            this.tbFromData.Multiline = true;
            this.tbFromData.Name = "tbFromData";
            this.tbFromData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbFromData.Size = new System.Drawing.Size(225, 22);
            this.tbFromData.TabIndex = 0;
            // 
            // gbListen
            // 
            this.gbListen.Controls.Add(this.tbFromPort);
            this.gbListen.Controls.Add(this.tbFromServer);
            this.gbListen.Location = new System.Drawing.Point(3, 3);
            this.gbListen.Name = "gbListen";
            this.gbListen.Size = new System.Drawing.Size(222, 40);
            this.gbListen.TabIndex = 3;
            this.gbListen.TabStop = false;
            this.gbListen.Text = "Listen";
            // 
            // tbFromPort
            // 
            this.tbFromPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::IPRelay.Properties.Settings.Default, "FromPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFromPort.Location = new System.Drawing.Point(159, 12);
            this.tbFromPort.Name = "tbFromPort";
            this.tbFromPort.Size = new System.Drawing.Size(57, 20);
            this.tbFromPort.TabIndex = 1;
            this.tbFromPort.Text = "51150";
            // 
            // tbFromServer
            // 
            this.tbFromServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::IPRelay.Properties.Settings.Default, "FromServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFromServer.Location = new System.Drawing.Point(6, 12);
            this.tbFromServer.Name = "tbFromServer";
            this.tbFromServer.Size = new System.Drawing.Size(147, 20);
            this.tbFromServer.TabIndex = 0;
            this.tbFromServer.Text = global::IPRelay.Properties.Settings.Default.FromServer;
            // 
            // gbForward
            // 
            this.gbForward.Controls.Add(this.tbToPort);
            this.gbForward.Controls.Add(this.tbToServer);
            this.gbForward.Location = new System.Drawing.Point(3, 3);
            this.gbForward.Name = "gbForward";
            this.gbForward.Size = new System.Drawing.Size(222, 40);
            this.gbForward.TabIndex = 4;
            this.gbForward.TabStop = false;
            this.gbForward.Text = "Forward to";
            // 
            // tbToPort
            // 
            this.tbToPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::IPRelay.Properties.Settings.Default, "ToPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbToPort.Location = new System.Drawing.Point(159, 12);
            this.tbToPort.Name = "tbToPort";
            this.tbToPort.Size = new System.Drawing.Size(57, 20);
            this.tbToPort.TabIndex = 1;
            this.tbToPort.Text = "51150";
            // 
            // tbToServer
            // 
            this.tbToServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::IPRelay.Properties.Settings.Default, "ToServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbToServer.Location = new System.Drawing.Point(6, 12);
            this.tbToServer.Name = "tbToServer";
            this.tbToServer.Size = new System.Drawing.Size(147, 20);
            this.tbToServer.TabIndex = 0;
            this.tbToServer.Text = global::IPRelay.Properties.Settings.Default.ToServer;
            // 
            // buStart
            // 
            this.buStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buStart.Location = new System.Drawing.Point(362, 84);
            this.buStart.Name = "buStart";
            this.buStart.Size = new System.Drawing.Size(92, 23);
            this.buStart.TabIndex = 0;
            this.buStart.Text = "&Start";
            this.buStart.UseVisualStyleBackColor = true;
            this.buStart.Click += new System.EventHandler(this.buStart_Click);
            // 
            // buClear
            // 
            this.buClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buClear.Location = new System.Drawing.Point(177, 84);
            this.buClear.Name = "buClear";
            this.buClear.Size = new System.Drawing.Size(92, 23);
            this.buClear.TabIndex = 1;
            this.buClear.Text = "&Clear";
            this.buClear.UseVisualStyleBackColor = true;
            this.buClear.Click += new System.EventHandler(this.buClear_Click);
            // 
            // cbTrace
            // 
            this.cbTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTrace.AutoSize = true;
            this.cbTrace.Checked = global::IPRelay.Properties.Settings.Default.Trace;
            this.cbTrace.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::IPRelay.Properties.Settings.Default, "Trace", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbTrace.Location = new System.Drawing.Point(13, 88);
            this.cbTrace.Name = "cbTrace";
            this.cbTrace.Size = new System.Drawing.Size(54, 17);
            this.cbTrace.TabIndex = 2;
            this.cbTrace.Text = "&Trace";
            this.cbTrace.UseVisualStyleBackColor = true;
            // 
            // tbToData
            // 
            this.tbToData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbToData.Location = new System.Drawing.Point(3, 49);
            this.tbToData.Multiline = true;
            this.tbToData.Name = "tbToData";
            this.tbToData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbToData.Size = new System.Drawing.Size(224, 22);
            this.tbToData.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tbFromData);
            this.splitContainer1.Panel1.Controls.Add(this.gbListen);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbForward);
            this.splitContainer1.Panel2.Controls.Add(this.tbToData);
            this.splitContainer1.Size = new System.Drawing.Size(465, 74);
            this.splitContainer1.SplitterDistance = 231;
            this.splitContainer1.TabIndex = 7;
            // 
            // IPRelay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 117);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.cbTrace);
            this.Controls.Add(this.buClear);
            this.Controls.Add(this.buStart);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IPRelay";
            this.Text = "IPRelay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IPRelay_FormClosing);
            this.gbListen.ResumeLayout(false);
            this.gbListen.PerformLayout();
            this.gbForward.ResumeLayout(false);
            this.gbForward.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox tbFromData;
        private System.Windows.Forms.GroupBox gbListen;
        private System.Windows.Forms.TextBox tbFromPort;
        private System.Windows.Forms.TextBox tbFromServer;
        private System.Windows.Forms.GroupBox gbForward;
        private System.Windows.Forms.Button buStart;
        private System.Windows.Forms.Button buClear;
        private System.Windows.Forms.TextBox tbToPort;
        private System.Windows.Forms.TextBox tbToServer;
        private System.Windows.Forms.CheckBox cbTrace;
        private System.Windows.Forms.TextBox tbToData;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
