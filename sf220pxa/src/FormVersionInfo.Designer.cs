namespace sf220pxa
{
    partial class FormVersionInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVersionInfo));
            this.btnOK = new System.Windows.Forms.Button();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblProductVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblProductNameValue = new System.Windows.Forms.Label();
            this.lblProductVersionValue = new System.Windows.Forms.Label();
            this.lblCopyrightValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblProductName
            // 
            this.lblProductName.AccessibleDescription = null;
            this.lblProductName.AccessibleName = null;
            resources.ApplyResources(this.lblProductName, "lblProductName");
            this.lblProductName.Font = null;
            this.lblProductName.Name = "lblProductName";
            // 
            // lblProductVersion
            // 
            this.lblProductVersion.AccessibleDescription = null;
            this.lblProductVersion.AccessibleName = null;
            resources.ApplyResources(this.lblProductVersion, "lblProductVersion");
            this.lblProductVersion.Font = null;
            this.lblProductVersion.Name = "lblProductVersion";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AccessibleDescription = null;
            this.lblCopyright.AccessibleName = null;
            resources.ApplyResources(this.lblCopyright, "lblCopyright");
            this.lblCopyright.Font = null;
            this.lblCopyright.Name = "lblCopyright";
            // 
            // lblProductNameValue
            // 
            this.lblProductNameValue.AccessibleDescription = null;
            this.lblProductNameValue.AccessibleName = null;
            resources.ApplyResources(this.lblProductNameValue, "lblProductNameValue");
            this.lblProductNameValue.Font = null;
            this.lblProductNameValue.Name = "lblProductNameValue";
            // 
            // lblProductVersionValue
            // 
            this.lblProductVersionValue.AccessibleDescription = null;
            this.lblProductVersionValue.AccessibleName = null;
            resources.ApplyResources(this.lblProductVersionValue, "lblProductVersionValue");
            this.lblProductVersionValue.Font = null;
            this.lblProductVersionValue.Name = "lblProductVersionValue";
            // 
            // lblCopyrightValue
            // 
            this.lblCopyrightValue.AccessibleDescription = null;
            this.lblCopyrightValue.AccessibleName = null;
            resources.ApplyResources(this.lblCopyrightValue, "lblCopyrightValue");
            this.lblCopyrightValue.Font = null;
            this.lblCopyrightValue.Name = "lblCopyrightValue";
            // 
            // FormVersionInfo
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lblCopyrightValue);
            this.Controls.Add(this.lblProductVersionValue);
            this.Controls.Add(this.lblProductNameValue);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblProductVersion);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "FormVersionInfo";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblProductVersion;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblProductNameValue;
        private System.Windows.Forms.Label lblProductVersionValue;
        private System.Windows.Forms.Label lblCopyrightValue;
    }
}
