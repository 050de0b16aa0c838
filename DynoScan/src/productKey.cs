namespace DynoScan
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Microsoft;
    using Microsoft.Win32;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using DynoScanStrings;

    /// <summary>
    /// This dialog takes a product key prompts the user to enter in the product key.
    /// Additional functionality for product registration by module:
    /// Constructor takes a type as a parameter which registers the type.
    /// After the registration the product key is entered into the registry in the software lorralia keys
    /// folder, the Key is the GUID of the type and the data is the product key.
    /// </summary>
    public class ProductKey : System.Windows.Forms.Form
    {
        private Infragistics.Win.UltraWinEditors.UltraTextEditor productKeyPart1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraButton ok;
        private Infragistics.Win.Misc.UltraButton cancel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor productKeyPart2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor productKeyPart3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor productKeyPart4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor productKeyPart5;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Type registerType = null;

        public ProductKey(Type type)
        {
            InitializeComponent();

            // This is for product registration, the RegisterType
            // allows us to create the registry entry that is specified by the type GUID
            // and is test when the program is started up.
            registerType = type;
        }


        /// <summary>
        /// Without a type the OK button always takes the manufacturer-key path.
        /// </summary>
        public ProductKey()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductKey));
            this.productKeyPart1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.productKeyPart2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.productKeyPart3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.productKeyPart4 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.productKeyPart5 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ok = new Infragistics.Win.Misc.UltraButton();
            this.cancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart5)).BeginInit();
            this.SuspendLayout();
            // 
            // productKeyPart1
            // 
            this.productKeyPart1.AccessibleDescription = resources.GetString("productKeyPart1.AccessibleDescription");
            this.productKeyPart1.AccessibleName = resources.GetString("productKeyPart1.AccessibleName");
            this.productKeyPart1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("productKeyPart1.Anchor")));
            this.productKeyPart1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("productKeyPart1.BackgroundImage")));
            this.productKeyPart1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("productKeyPart1.Dock")));
            this.productKeyPart1.Enabled = ((bool)(resources.GetObject("productKeyPart1.Enabled")));
            this.productKeyPart1.Font = ((System.Drawing.Font)(resources.GetObject("productKeyPart1.Font")));
            this.productKeyPart1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("productKeyPart1.ImeMode")));
            this.productKeyPart1.Location = ((System.Drawing.Point)(resources.GetObject("productKeyPart1.Location")));
            this.productKeyPart1.MaxLength = 4;
            this.productKeyPart1.Name = "productKeyPart1";
            this.productKeyPart1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("productKeyPart1.RightToLeft")));
            this.productKeyPart1.Size = ((System.Drawing.Size)(resources.GetObject("productKeyPart1.Size")));
            this.productKeyPart1.TabIndex = ((int)(resources.GetObject("productKeyPart1.TabIndex")));
            this.productKeyPart1.Text = resources.GetString("productKeyPart1.Text");
            this.productKeyPart1.Visible = ((bool)(resources.GetObject("productKeyPart1.Visible")));
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AccessibleDescription = resources.GetString("ultraLabel1.AccessibleDescription");
            this.ultraLabel1.AccessibleName = resources.GetString("ultraLabel1.AccessibleName");
            this.ultraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel1.Anchor")));
            this.ultraLabel1.AutoSize = ((bool)(resources.GetObject("ultraLabel1.AutoSize")));
            this.ultraLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel1.BackgroundImage")));
            this.ultraLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel1.Dock")));
            this.ultraLabel1.Enabled = ((bool)(resources.GetObject("ultraLabel1.Enabled")));
            this.ultraLabel1.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel1.Font")));
            this.ultraLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel1.ImeMode")));
            this.ultraLabel1.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel1.Location")));
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel1.RightToLeft")));
            this.ultraLabel1.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel1.Size")));
            this.ultraLabel1.TabIndex = ((int)(resources.GetObject("ultraLabel1.TabIndex")));
            this.ultraLabel1.Text = resources.GetString("ultraLabel1.Text");
            this.ultraLabel1.Visible = ((bool)(resources.GetObject("ultraLabel1.Visible")));
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AccessibleDescription = resources.GetString("ultraLabel2.AccessibleDescription");
            this.ultraLabel2.AccessibleName = resources.GetString("ultraLabel2.AccessibleName");
            this.ultraLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel2.Anchor")));
            this.ultraLabel2.AutoSize = ((bool)(resources.GetObject("ultraLabel2.AutoSize")));
            this.ultraLabel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel2.BackgroundImage")));
            this.ultraLabel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel2.Dock")));
            this.ultraLabel2.Enabled = ((bool)(resources.GetObject("ultraLabel2.Enabled")));
            this.ultraLabel2.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel2.Font")));
            this.ultraLabel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel2.ImeMode")));
            this.ultraLabel2.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel2.Location")));
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel2.RightToLeft")));
            this.ultraLabel2.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel2.Size")));
            this.ultraLabel2.TabIndex = ((int)(resources.GetObject("ultraLabel2.TabIndex")));
            this.ultraLabel2.Text = resources.GetString("ultraLabel2.Text");
            this.ultraLabel2.Visible = ((bool)(resources.GetObject("ultraLabel2.Visible")));
            // 
            // productKeyPart2
            // 
            this.productKeyPart2.AccessibleDescription = resources.GetString("productKeyPart2.AccessibleDescription");
            this.productKeyPart2.AccessibleName = resources.GetString("productKeyPart2.AccessibleName");
            this.productKeyPart2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("productKeyPart2.Anchor")));
            this.productKeyPart2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("productKeyPart2.BackgroundImage")));
            this.productKeyPart2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("productKeyPart2.Dock")));
            this.productKeyPart2.Enabled = ((bool)(resources.GetObject("productKeyPart2.Enabled")));
            this.productKeyPart2.Font = ((System.Drawing.Font)(resources.GetObject("productKeyPart2.Font")));
            this.productKeyPart2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("productKeyPart2.ImeMode")));
            this.productKeyPart2.Location = ((System.Drawing.Point)(resources.GetObject("productKeyPart2.Location")));
            this.productKeyPart2.MaxLength = 4;
            this.productKeyPart2.Name = "productKeyPart2";
            this.productKeyPart2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("productKeyPart2.RightToLeft")));
            this.productKeyPart2.Size = ((System.Drawing.Size)(resources.GetObject("productKeyPart2.Size")));
            this.productKeyPart2.TabIndex = ((int)(resources.GetObject("productKeyPart2.TabIndex")));
            this.productKeyPart2.Text = resources.GetString("productKeyPart2.Text");
            this.productKeyPart2.Visible = ((bool)(resources.GetObject("productKeyPart2.Visible")));
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AccessibleDescription = resources.GetString("ultraLabel3.AccessibleDescription");
            this.ultraLabel3.AccessibleName = resources.GetString("ultraLabel3.AccessibleName");
            this.ultraLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel3.Anchor")));
            this.ultraLabel3.AutoSize = ((bool)(resources.GetObject("ultraLabel3.AutoSize")));
            this.ultraLabel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel3.BackgroundImage")));
            this.ultraLabel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel3.Dock")));
            this.ultraLabel3.Enabled = ((bool)(resources.GetObject("ultraLabel3.Enabled")));
            this.ultraLabel3.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel3.Font")));
            this.ultraLabel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel3.ImeMode")));
            this.ultraLabel3.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel3.Location")));
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel3.RightToLeft")));
            this.ultraLabel3.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel3.Size")));
            this.ultraLabel3.TabIndex = ((int)(resources.GetObject("ultraLabel3.TabIndex")));
            this.ultraLabel3.Text = resources.GetString("ultraLabel3.Text");
            this.ultraLabel3.Visible = ((bool)(resources.GetObject("ultraLabel3.Visible")));
            // 
            // productKeyPart3
            // 
            this.productKeyPart3.AccessibleDescription = resources.GetString("productKeyPart3.AccessibleDescription");
            this.productKeyPart3.AccessibleName = resources.GetString("productKeyPart3.AccessibleName");
            this.productKeyPart3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("productKeyPart3.Anchor")));
            this.productKeyPart3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("productKeyPart3.BackgroundImage")));
            this.productKeyPart3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("productKeyPart3.Dock")));
            this.productKeyPart3.Enabled = ((bool)(resources.GetObject("productKeyPart3.Enabled")));
            this.productKeyPart3.Font = ((System.Drawing.Font)(resources.GetObject("productKeyPart3.Font")));
            this.productKeyPart3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("productKeyPart3.ImeMode")));
            this.productKeyPart3.Location = ((System.Drawing.Point)(resources.GetObject("productKeyPart3.Location")));
            this.productKeyPart3.MaxLength = 4;
            this.productKeyPart3.Name = "productKeyPart3";
            this.productKeyPart3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("productKeyPart3.RightToLeft")));
            this.productKeyPart3.Size = ((System.Drawing.Size)(resources.GetObject("productKeyPart3.Size")));
            this.productKeyPart3.TabIndex = ((int)(resources.GetObject("productKeyPart3.TabIndex")));
            this.productKeyPart3.Text = resources.GetString("productKeyPart3.Text");
            this.productKeyPart3.Visible = ((bool)(resources.GetObject("productKeyPart3.Visible")));
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.AccessibleDescription = resources.GetString("ultraLabel4.AccessibleDescription");
            this.ultraLabel4.AccessibleName = resources.GetString("ultraLabel4.AccessibleName");
            this.ultraLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel4.Anchor")));
            this.ultraLabel4.AutoSize = ((bool)(resources.GetObject("ultraLabel4.AutoSize")));
            this.ultraLabel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel4.BackgroundImage")));
            this.ultraLabel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel4.Dock")));
            this.ultraLabel4.Enabled = ((bool)(resources.GetObject("ultraLabel4.Enabled")));
            this.ultraLabel4.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel4.Font")));
            this.ultraLabel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel4.ImeMode")));
            this.ultraLabel4.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel4.Location")));
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel4.RightToLeft")));
            this.ultraLabel4.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel4.Size")));
            this.ultraLabel4.TabIndex = ((int)(resources.GetObject("ultraLabel4.TabIndex")));
            this.ultraLabel4.Text = resources.GetString("ultraLabel4.Text");
            this.ultraLabel4.Visible = ((bool)(resources.GetObject("ultraLabel4.Visible")));
            // 
            // productKeyPart4
            // 
            this.productKeyPart4.AccessibleDescription = resources.GetString("productKeyPart4.AccessibleDescription");
            this.productKeyPart4.AccessibleName = resources.GetString("productKeyPart4.AccessibleName");
            this.productKeyPart4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("productKeyPart4.Anchor")));
            this.productKeyPart4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("productKeyPart4.BackgroundImage")));
            this.productKeyPart4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("productKeyPart4.Dock")));
            this.productKeyPart4.Enabled = ((bool)(resources.GetObject("productKeyPart4.Enabled")));
            this.productKeyPart4.Font = ((System.Drawing.Font)(resources.GetObject("productKeyPart4.Font")));
            this.productKeyPart4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("productKeyPart4.ImeMode")));
            this.productKeyPart4.Location = ((System.Drawing.Point)(resources.GetObject("productKeyPart4.Location")));
            this.productKeyPart4.MaxLength = 4;
            this.productKeyPart4.Name = "productKeyPart4";
            this.productKeyPart4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("productKeyPart4.RightToLeft")));
            this.productKeyPart4.Size = ((System.Drawing.Size)(resources.GetObject("productKeyPart4.Size")));
            this.productKeyPart4.TabIndex = ((int)(resources.GetObject("productKeyPart4.TabIndex")));
            this.productKeyPart4.Text = resources.GetString("productKeyPart4.Text");
            this.productKeyPart4.Visible = ((bool)(resources.GetObject("productKeyPart4.Visible")));
            // 
            // productKeyPart5
            // 
            this.productKeyPart5.AccessibleDescription = resources.GetString("productKeyPart5.AccessibleDescription");
            this.productKeyPart5.AccessibleName = resources.GetString("productKeyPart5.AccessibleName");
            this.productKeyPart5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("productKeyPart5.Anchor")));
            this.productKeyPart5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("productKeyPart5.BackgroundImage")));
            this.productKeyPart5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("productKeyPart5.Dock")));
            this.productKeyPart5.Enabled = ((bool)(resources.GetObject("productKeyPart5.Enabled")));
            this.productKeyPart5.Font = ((System.Drawing.Font)(resources.GetObject("productKeyPart5.Font")));
            this.productKeyPart5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("productKeyPart5.ImeMode")));
            this.productKeyPart5.Location = ((System.Drawing.Point)(resources.GetObject("productKeyPart5.Location")));
            this.productKeyPart5.MaxLength = 4;
            this.productKeyPart5.Name = "productKeyPart5";
            this.productKeyPart5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("productKeyPart5.RightToLeft")));
            this.productKeyPart5.Size = ((System.Drawing.Size)(resources.GetObject("productKeyPart5.Size")));
            this.productKeyPart5.TabIndex = ((int)(resources.GetObject("productKeyPart5.TabIndex")));
            this.productKeyPart5.Text = resources.GetString("productKeyPart5.Text");
            this.productKeyPart5.Visible = ((bool)(resources.GetObject("productKeyPart5.Visible")));
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.AccessibleDescription = resources.GetString("ultraLabel5.AccessibleDescription");
            this.ultraLabel5.AccessibleName = resources.GetString("ultraLabel5.AccessibleName");
            this.ultraLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel5.Anchor")));
            this.ultraLabel5.AutoSize = ((bool)(resources.GetObject("ultraLabel5.AutoSize")));
            this.ultraLabel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel5.BackgroundImage")));
            this.ultraLabel5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel5.Dock")));
            this.ultraLabel5.Enabled = ((bool)(resources.GetObject("ultraLabel5.Enabled")));
            this.ultraLabel5.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel5.Font")));
            this.ultraLabel5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel5.ImeMode")));
            this.ultraLabel5.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel5.Location")));
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel5.RightToLeft")));
            this.ultraLabel5.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel5.Size")));
            this.ultraLabel5.TabIndex = ((int)(resources.GetObject("ultraLabel5.TabIndex")));
            this.ultraLabel5.Text = resources.GetString("ultraLabel5.Text");
            this.ultraLabel5.Visible = ((bool)(resources.GetObject("ultraLabel5.Visible")));
            // 
            // ok
            // 
            this.ok.AccessibleDescription = resources.GetString("ok.AccessibleDescription");
            this.ok.AccessibleName = resources.GetString("ok.AccessibleName");
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ok.Anchor")));
            this.ok.AutoSize = ((bool)(resources.GetObject("ok.AutoSize")));
            this.ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ok.BackgroundImage")));
            this.ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ok.Dock")));
            this.ok.Enabled = ((bool)(resources.GetObject("ok.Enabled")));
            this.ok.Font = ((System.Drawing.Font)(resources.GetObject("ok.Font")));
            this.ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ok.ImeMode")));
            this.ok.Location = ((System.Drawing.Point)(resources.GetObject("ok.Location")));
            this.ok.Name = "ok";
            this.ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ok.RightToLeft")));
            this.ok.Size = ((System.Drawing.Size)(resources.GetObject("ok.Size")));
            this.ok.TabIndex = ((int)(resources.GetObject("ok.TabIndex")));
            this.ok.Text = resources.GetString("ok.Text");
            this.ok.Visible = ((bool)(resources.GetObject("ok.Visible")));
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // cancel
            // 
            this.cancel.AccessibleDescription = resources.GetString("cancel.AccessibleDescription");
            this.cancel.AccessibleName = resources.GetString("cancel.AccessibleName");
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancel.Anchor")));
            this.cancel.AutoSize = ((bool)(resources.GetObject("cancel.AutoSize")));
            this.cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancel.BackgroundImage")));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancel.Dock")));
            this.cancel.Enabled = ((bool)(resources.GetObject("cancel.Enabled")));
            this.cancel.Font = ((System.Drawing.Font)(resources.GetObject("cancel.Font")));
            this.cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancel.ImeMode")));
            this.cancel.Location = ((System.Drawing.Point)(resources.GetObject("cancel.Location")));
            this.cancel.Name = "cancel";
            this.cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancel.RightToLeft")));
            this.cancel.Size = ((System.Drawing.Size)(resources.GetObject("cancel.Size")));
            this.cancel.TabIndex = ((int)(resources.GetObject("cancel.TabIndex")));
            this.cancel.Text = resources.GetString("cancel.Text");
            this.cancel.Visible = ((bool)(resources.GetObject("cancel.Visible")));
            // 
            // ProductKey
            // 
            this.AcceptButton = this.ok;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.cancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.productKeyPart5);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.productKeyPart4);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.productKeyPart3);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.productKeyPart2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.productKeyPart1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ProductKey";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.ProductKey_Load);
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productKeyPart5)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        //*****************************************************************************
        // void LocalizationInitialization()
        // Load strings locally from the resource file, this uses the localization format
        // defined by the localization plug-in Strings.dll
        //*****************************************************************************
        public void LocalizationInitialization()
        {
            // This runs from the Load handler after InitializeComponent, so these texts replace
            // the ones read from the form's resources.
            Text					= Strings.GetString("IDS_ENTER_PRODUCT_KEY");
            ok.Text					= Strings.GetString("IDS_OK");
            cancel.Text				= Strings.GetString("IDS_CANCEL");
            ultraLabel5.Text		= Strings.GetString("IDS_PLEASE_ENTER_THE_PRODUCT_KEY") + ":";
        }
        //*****************************************************************************
        // void ok_Click()
        // The user has entered product key, we will now use the license validation scheme
        // to validate the product key and store the product key
        // within the registry.
        //*****************************************************************************
        private void ok_Click(object sender, System.EventArgs e)
        {
            // Each part box has MaxLength 4, so a full key is 5 × 4 = 20 characters; an empty or
            // short part gives a shorter string that both store methods reject on length.
            string productKey = productKeyPart1.Text + productKeyPart2.Text +
                productKeyPart3.Text + productKeyPart4.Text + productKeyPart5.Text;
            // registerType is non-null only when the dialog was built with ProductKey(Type) and a
            // non-null type; otherwise the key is treated as a manufacturer key.
            if (registerType != null)
            {
                // StoreBaseKey will go to the registry
                StoreBaseKey(productKey);
            }
            else
            {
                // Enhanced Product registration
                StoreEnhancedKey(productKey);
            }
            // This runs after either store method returns, including after it showed a warning, so
            // a result of OK does not by itself mean a key was saved.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        //*****************************************************************************
        // private void StoreBaseKey(string productKey)
        // 
        // This takes the productKey and Stores it in the machine registry under the Keys
        // section of the Lorralia parameters.
        //*****************************************************************************
        private void StoreBaseKey(string productKey)
        {
            ushort minorVersion = 0, majorVersion = 0;
            DynoScanCommon.LorraliaLicense license = new DynoScanCommon.LorraliaLicense();
            // The length test comes before the call, so the validator is only ever given
            // 20-character strings.
            if (registerType == null || productKey.Length != 20 ||
                !license.ValidateProductKeyWin(productKey, ref minorVersion, ref majorVersion))
            {
                MessageBox.Show(Strings.GetString("IDS_PRODUCT_KEY_ERROR_MESSAGE"),
                    Strings.GetString("IDS_PRODUCT_KEY_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Create the registry entry for this module
            // The value of the GUID will determine which module is registered
            try
            {
                // CreateSubKey opens the Keys subkey or creates it; writing under LocalMachine can
                // throw when the process lacks the rights, which the catch below turns into a
                // warning.
                RegistryKey machineKey = Registry.LocalMachine.CreateSubKey(@"Software\Lorralia\Keys");
                if (registerType != null)
                {
                    // The value name is the registered type's GUID string and the data is the raw
                    // key, so registering the same module again overwrites its earlier key.
                    machineKey.SetValue(registerType.GUID.ToString(), productKey);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Strings.GetString("IDS_WINDOWS_REGISTRY_ERROR_MESSAGE"),
                    Strings.GetString("IDS_PRODUCT_KEY_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //*****************************************************************************
        // private void StoreEnhancedKey(string productKey)
        // 
        // This takes the productKey and Stores it in the machine registry under the Keys
        // section of the Lorralia parameters, named after the manufacturer it unlocks.
        //*****************************************************************************
        private void StoreEnhancedKey(string productKey)
        {
            ushort minorVersion = 0, majorVersion = 0;
            // A namespace-qualified name without an assembly is resolved only in the calling
            // assembly or mscorlib, so MainForm must stay in this assembly.
            Type productKeyType = Type.GetType("DynoScan.MainForm");
            string customId = ProductRegistrationKeys.GetProductKey(productKeyType.GUID.ToString());
            string manufacturer = null;
            DynoScanCommon.LorraliaLicense license = new DynoScanCommon.LorraliaLicense();
            // With no value stored for MainForm's GUID there is no customId, and every enhanced
            // key is rejected.
            if (customId == null || productKey.Length != 20)
            {
                MessageBox.Show(Strings.GetString("IDS_PRODUCT_KEY_ERROR_MESSAGE"),
                    Strings.GetString("IDS_PRODUCT_KEY_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The makes are tried in this order and the first match wins; a key that validates for
            // more than one make is saved only under the first, so reordering changes the stored
            // name.
            if (license.ValidateProductKeyToyota(productKey, customId, ref minorVersion, ref majorVersion))
            {
                manufacturer = "Toyota";
            }
            else if (license.ValidateProductKeyGm(productKey, customId, ref minorVersion, ref majorVersion))
            {
                manufacturer = "GM";
            }
            else if (license.ValidateProductKeyNissan(productKey, customId, ref minorVersion, ref majorVersion))
            {
                manufacturer = "Nissan";
            }
            else if (license.ValidateProductKeyHonda(productKey, customId, ref minorVersion, ref majorVersion))
            {
                manufacturer = "Honda";
            }
            else if (license.ValidateProductKeyFord(productKey, customId, ref minorVersion, ref majorVersion))
            {
                manufacturer = "Ford";
            }
            else if (license.ValidateProductKeyMazda(productKey, customId, ref minorVersion, ref majorVersion))
            {
                manufacturer = "Mazda";
            }
            else
            {
                MessageBox.Show(Strings.GetString("IDS_PRODUCT_KEY_ERROR_MESSAGE"),
                    Strings.GetString("IDS_PRODUCT_KEY_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Create the registry entry for this manufacturer
            try
            {
                RegistryKey machineKey = Registry.LocalMachine.CreateSubKey(@"Software\Lorralia\Keys");
                if (manufacturer != null)
                {
                    // The make name is the value name, so a new key for the same make replaces the
                    // old one.
                    machineKey.SetValue(manufacturer, productKey);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Strings.GetString("IDS_WINDOWS_REGISTRY_ERROR_MESSAGE"),
                    Strings.GetString("IDS_PRODUCT_KEY_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //*****************************************************************************
        // void ProductKey_Load()
        // Loads strings dynamically from the localization plugin.
        //*****************************************************************************
        private void ProductKey_Load(object sender, EventArgs e)
        {
            LocalizationInitialization();
        }
    }
}
