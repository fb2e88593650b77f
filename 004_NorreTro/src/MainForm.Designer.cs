namespace NorreTro
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.MenuStrip MenuStripMain;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDisclaimer = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseAdminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.externalSpurToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.externalSpurToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.externalHelicalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.internalSpurToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.internalHelicalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripGearShortcuts = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonExternalSpur = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonExternalHelical = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonInternalSpur = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonInternalHelical = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSpline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonRack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWorm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelLicenseType = new System.Windows.Forms.ToolStripLabel();
            this.maximizeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minimizeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            MenuStripMain = new System.Windows.Forms.MenuStrip();
            MenuStripMain.SuspendLayout();
            this.toolStripGearShortcuts.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStripMain
            // 
            MenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.externalSpurToolStripMenuItem});
            MenuStripMain.Location = new System.Drawing.Point(0, 0);
            MenuStripMain.MdiWindowListItem = this.windowToolStripMenuItem;
            MenuStripMain.Name = "MenuStripMain";
            MenuStripMain.Size = new System.Drawing.Size(970, 24);
            MenuStripMain.Stretch = false;
            MenuStripMain.TabIndex = 0;
            MenuStripMain.Text = "menuStrip1";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.preferencesToolStripMenuItem,
            this.activateToolStripMenuItem,
            this.toolStripMenuItemDisclaimer,
            this.licenseAdminToolStripMenuItem});
            this.helpToolStripMenuItem.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.PreferencesToolStripMenuItem_Click);
            // 
            // activateToolStripMenuItem
            // 
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            this.activateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.activateToolStripMenuItem.Text = "&Software Activation";
            this.activateToolStripMenuItem.Click += new System.EventHandler(this.ActivateToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDisclaimer
            // 
            this.toolStripMenuItemDisclaimer.Name = "toolStripMenuItemDisclaimer";
            this.toolStripMenuItemDisclaimer.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItemDisclaimer.Text = "Disclaimer";
            this.toolStripMenuItemDisclaimer.Click += new System.EventHandler(this.ToolStripMenuItem1_Click);
            // 
            // licenseAdminToolStripMenuItem
            // 
            this.licenseAdminToolStripMenuItem.Name = "licenseAdminToolStripMenuItem";
            this.licenseAdminToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.licenseAdminToolStripMenuItem.Text = "&License Admin";
            this.licenseAdminToolStripMenuItem.Visible = false;
            this.licenseAdminToolStripMenuItem.Click += new System.EventHandler(this.LicenseAdminToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arrangeIconToolStripMenuItem,
            this.cascadeToolStripMenuItem,
            this.toolStripSeparator10,
            this.tileHorizontalToolStripMenuItem,
            this.tileVerticalToolStripMenuItem,
            this.toolStripSeparator9,
            this.maximizeAllToolStripMenuItem,
            this.minimizeAllToolStripMenuItem,
            this.toolStripSeparator11,
            this.closeAllToolStripMenuItem});
            this.windowToolStripMenuItem.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.windowToolStripMenuItem.Text = "&Window";
            // 
            // arrangeIconToolStripMenuItem
            // 
            this.arrangeIconToolStripMenuItem.Name = "arrangeIconToolStripMenuItem";
            this.arrangeIconToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.arrangeIconToolStripMenuItem.Text = "Arrange Icon";
            this.arrangeIconToolStripMenuItem.Click += new System.EventHandler(this.ArrangeIconToolStripMenuItem_Click);
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.cascadeToolStripMenuItem.Text = "Cascade";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
            // 
            // tileHorizontalToolStripMenuItem
            // 
            this.tileHorizontalToolStripMenuItem.Name = "tileHorizontalToolStripMenuItem";
            this.tileHorizontalToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.tileHorizontalToolStripMenuItem.Text = "Tile Horizontal";
            this.tileHorizontalToolStripMenuItem.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
            // 
            // tileVerticalToolStripMenuItem
            // 
            this.tileVerticalToolStripMenuItem.Name = "tileVerticalToolStripMenuItem";
            this.tileVerticalToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.tileVerticalToolStripMenuItem.Text = "Tile Vertical";
            this.tileVerticalToolStripMenuItem.Click += new System.EventHandler(this.TileVerticalToolStripMenuItem_Click);
            // 
            // externalSpurToolStripMenuItem
            // 
            this.externalSpurToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.externalSpurToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.externalSpurToolStripMenuItem1,
            this.externalHelicalToolStripMenuItem,
            this.internalSpurToolStripMenuItem,
            this.internalHelicalToolStripMenuItem,
            this.splineToolStripMenuItem,
            this.rackToolStripMenuItem,
            this.wormToolStripMenuItem,
            this.toolStripSeparator8,
            this.quitToolStripMenuItem});
            this.externalSpurToolStripMenuItem.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.externalSpurToolStripMenuItem.Name = "externalSpurToolStripMenuItem";
            this.externalSpurToolStripMenuItem.ShowShortcutKeys = false;
            this.externalSpurToolStripMenuItem.Size = new System.Drawing.Size(80, 20);
            this.externalSpurToolStripMenuItem.Text = "&Main Menu";
            // 
            // externalSpurToolStripMenuItem1
            // 
            this.externalSpurToolStripMenuItem1.Name = "externalSpurToolStripMenuItem1";
            this.externalSpurToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            this.externalSpurToolStripMenuItem1.Text = "&1 External Spur";
            this.externalSpurToolStripMenuItem1.Click += new System.EventHandler(this.externalSpurToolStripMenuItem1_Click);
            // 
            // externalHelicalToolStripMenuItem
            // 
            this.externalHelicalToolStripMenuItem.Name = "externalHelicalToolStripMenuItem";
            this.externalHelicalToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.externalHelicalToolStripMenuItem.Text = "&2 External Helical";
            this.externalHelicalToolStripMenuItem.Click += new System.EventHandler(this.externalHelicalToolStripMenuItem_Click);
            // 
            // internalSpurToolStripMenuItem
            // 
            this.internalSpurToolStripMenuItem.Name = "internalSpurToolStripMenuItem";
            this.internalSpurToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.internalSpurToolStripMenuItem.Text = "&3 Internal Spur";
            this.internalSpurToolStripMenuItem.Click += new System.EventHandler(this.internalSpurToolStripMenuItem_Click);
            // 
            // internalHelicalToolStripMenuItem
            // 
            this.internalHelicalToolStripMenuItem.Name = "internalHelicalToolStripMenuItem";
            this.internalHelicalToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.internalHelicalToolStripMenuItem.Text = "&4 Internal Helical";
            this.internalHelicalToolStripMenuItem.Click += new System.EventHandler(this.internalHelicalToolStripMenuItem_Click);
            // 
            // splineToolStripMenuItem
            // 
            this.splineToolStripMenuItem.Name = "splineToolStripMenuItem";
            this.splineToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.splineToolStripMenuItem.Text = "&5 Spline";
            this.splineToolStripMenuItem.Click += new System.EventHandler(this.splineToolStripMenuItem_Click);
            // 
            // rackToolStripMenuItem
            // 
            this.rackToolStripMenuItem.Name = "rackToolStripMenuItem";
            this.rackToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.rackToolStripMenuItem.Text = "&6 Rack";
            this.rackToolStripMenuItem.Click += new System.EventHandler(this.rackToolStripMenuItem_Click);
            // 
            // wormToolStripMenuItem
            // 
            this.wormToolStripMenuItem.Name = "wormToolStripMenuItem";
            this.wormToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.wormToolStripMenuItem.Text = "&7 Worm";
            this.wormToolStripMenuItem.Visible = false;
            this.wormToolStripMenuItem.Click += new System.EventHandler(this.wormToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(161, 6);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.quitToolStripMenuItem.Text = "&Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // toolStripGearShortcuts
            // 
            this.toolStripGearShortcuts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExternalSpur,
            this.toolStripSeparator1,
            this.toolStripButtonExternalHelical,
            this.toolStripSeparator2,
            this.toolStripButtonInternalSpur,
            this.toolStripSeparator3,
            this.toolStripButtonInternalHelical,
            this.toolStripSeparator4,
            this.toolStripButtonSpline,
            this.toolStripSeparator6,
            this.toolStripButtonRack,
            this.toolStripSeparator7,
            this.toolStripButtonWorm,
            this.toolStripSeparator5,
            this.toolStripLabelLicenseType});
            this.toolStripGearShortcuts.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripGearShortcuts.Location = new System.Drawing.Point(0, 24);
            this.toolStripGearShortcuts.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripGearShortcuts.Name = "toolStripGearShortcuts";
            this.toolStripGearShortcuts.Size = new System.Drawing.Size(970, 25);
            this.toolStripGearShortcuts.TabIndex = 2;
            this.toolStripGearShortcuts.Text = "toolStripPrograms";
            // 
            // toolStripButtonExternalSpur
            // 
            this.toolStripButtonExternalSpur.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExternalSpur.Image")));
            this.toolStripButtonExternalSpur.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExternalSpur.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripButtonExternalSpur.Name = "toolStripButtonExternalSpur";
            this.toolStripButtonExternalSpur.Size = new System.Drawing.Size(96, 25);
            this.toolStripButtonExternalSpur.Text = "External Spur";
            this.toolStripButtonExternalSpur.ToolTipText = "External Spur";
            this.toolStripButtonExternalSpur.Click += new System.EventHandler(this.ToolStripButtonExternalSpur_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonExternalHelical
            // 
            this.toolStripButtonExternalHelical.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExternalHelical.Image")));
            this.toolStripButtonExternalHelical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExternalHelical.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripButtonExternalHelical.Name = "toolStripButtonExternalHelical";
            this.toolStripButtonExternalHelical.Size = new System.Drawing.Size(108, 25);
            this.toolStripButtonExternalHelical.Text = "External Helical";
            this.toolStripButtonExternalHelical.ToolTipText = "External Helical";
            this.toolStripButtonExternalHelical.Click += new System.EventHandler(this.ToolStripButtonExternalHelical_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonInternalSpur
            // 
            this.toolStripButtonInternalSpur.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInternalSpur.Image")));
            this.toolStripButtonInternalSpur.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInternalSpur.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripButtonInternalSpur.Name = "toolStripButtonInternalSpur";
            this.toolStripButtonInternalSpur.Size = new System.Drawing.Size(94, 25);
            this.toolStripButtonInternalSpur.Text = "Internal Spur";
            this.toolStripButtonInternalSpur.Click += new System.EventHandler(this.ToolStripButtonInternalSpur_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonInternalHelical
            // 
            this.toolStripButtonInternalHelical.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInternalHelical.Image")));
            this.toolStripButtonInternalHelical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInternalHelical.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripButtonInternalHelical.Name = "toolStripButtonInternalHelical";
            this.toolStripButtonInternalHelical.Size = new System.Drawing.Size(106, 25);
            this.toolStripButtonInternalHelical.Text = "Internal Helical";
            this.toolStripButtonInternalHelical.Click += new System.EventHandler(this.ToolStripButtonInternalHelical_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSpline
            // 
            this.toolStripButtonSpline.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSpline.Image")));
            this.toolStripButtonSpline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSpline.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripButtonSpline.Name = "toolStripButtonSpline";
            this.toolStripButtonSpline.Size = new System.Drawing.Size(59, 25);
            this.toolStripButtonSpline.Text = "Spline";
            this.toolStripButtonSpline.Click += new System.EventHandler(this.ToolStripButtonSpline_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonRack
            // 
            this.toolStripButtonRack.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRack.Image")));
            this.toolStripButtonRack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRack.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripButtonRack.Name = "toolStripButtonRack";
            this.toolStripButtonRack.Size = new System.Drawing.Size(52, 25);
            this.toolStripButtonRack.Text = "Rack";
            this.toolStripButtonRack.Click += new System.EventHandler(this.ToolStripButtonRack_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonWorm
            // 
            this.toolStripButtonWorm.Name = "toolStripButtonWorm";
            this.toolStripButtonWorm.Size = new System.Drawing.Size(44, 22);
            this.toolStripButtonWorm.Text = "Worm";
            this.toolStripButtonWorm.Click += new System.EventHandler(this.ToolStripButtonWorm_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelLicenseType
            // 
            this.toolStripLabelLicenseType.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabelLicenseType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.toolStripLabelLicenseType.Margin = new System.Windows.Forms.Padding(40, 2, 0, 2);
            this.toolStripLabelLicenseType.Name = "toolStripLabelLicenseType";
            this.toolStripLabelLicenseType.Size = new System.Drawing.Size(89, 21);
            this.toolStripLabelLicenseType.Text = "Demo License";
            // 
            // maximizeAllToolStripMenuItem
            // 
            this.maximizeAllToolStripMenuItem.Name = "maximizeAllToolStripMenuItem";
            this.maximizeAllToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.maximizeAllToolStripMenuItem.Text = "&Maximize All";
            this.maximizeAllToolStripMenuItem.Click += new System.EventHandler(this.maximizeAllToolStripMenuItem_Click);
            // 
            // minimizeAllToolStripMenuItem
            // 
            this.minimizeAllToolStripMenuItem.Name = "minimizeAllToolStripMenuItem";
            this.minimizeAllToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.minimizeAllToolStripMenuItem.Text = "Minimize All";
            this.minimizeAllToolStripMenuItem.Click += new System.EventHandler(this.minimizeAllToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            this.closeAllToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.closeAllToolStripMenuItem.Text = "Close All";
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(177, 6);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::NorreTro.Properties.Resources.Background_gcp4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(970, 744);
            this.Controls.Add(this.toolStripGearShortcuts);
            this.Controls.Add(MenuStripMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = MenuStripMain;
            this.MinimumSize = new System.Drawing.Size(986, 783);
            this.Name = "MainForm";
            this.Text = "Gear Calculation Program";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            MenuStripMain.ResumeLayout(false);
            MenuStripMain.PerformLayout();
            this.toolStripGearShortcuts.ResumeLayout(false);
            this.toolStripGearShortcuts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem externalSpurToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem externalSpurToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem externalHelicalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem internalSpurToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem internalHelicalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripGearShortcuts;
        private System.Windows.Forms.ToolStripButton toolStripButtonExternalSpur;
        private System.Windows.Forms.ToolStripButton toolStripButtonExternalHelical;
        private System.Windows.Forms.ToolStripButton toolStripButtonInternalSpur;
        private System.Windows.Forms.ToolStripButton toolStripButtonInternalHelical;
        private System.Windows.Forms.ToolStripButton toolStripButtonSpline;
        private System.Windows.Forms.ToolStripButton toolStripButtonRack;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arrangeIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileHorizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileVerticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licenseAdminToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripLabel toolStripLabelLicenseType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDisclaimer;
        private System.Windows.Forms.ToolStripMenuItem wormToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonWorm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem maximizeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minimizeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    }
}
