namespace sf220pxa
{
    partial class FormEditOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditOption));
            this.btnTargetReference = new System.Windows.Forms.Button();
            this.txtTargetFolder = new System.Windows.Forms.TextBox();
            this.lblTargetPathSetting = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnTargetReference
            // 
            this.btnTargetReference.AccessibleDescription = null;
            this.btnTargetReference.AccessibleName = null;
            resources.ApplyResources(this.btnTargetReference, "btnTargetReference");
            this.btnTargetReference.BackgroundImage = null;
            this.btnTargetReference.Font = null;
            this.btnTargetReference.Name = "btnTargetReference";
            this.btnTargetReference.UseVisualStyleBackColor = true;
            this.btnTargetReference.Click += new System.EventHandler(this.btnTargetReference_Click);
            // 
            // txtTargetFolder
            // 
            this.txtTargetFolder.AccessibleDescription = null;
            this.txtTargetFolder.AccessibleName = null;
            resources.ApplyResources(this.txtTargetFolder, "txtTargetFolder");
            this.txtTargetFolder.BackgroundImage = null;
            this.txtTargetFolder.Name = "txtTargetFolder";
            this.txtTargetFolder.TextChanged += new System.EventHandler(this.txtTargetFolder_TextChanged);
            // 
            // lblTargetPathSetting
            // 
            this.lblTargetPathSetting.AccessibleDescription = null;
            this.lblTargetPathSetting.AccessibleName = null;
            resources.ApplyResources(this.lblTargetPathSetting, "lblTargetPathSetting");
            this.lblTargetPathSetting.Font = null;
            this.lblTargetPathSetting.Name = "lblTargetPathSetting";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            // FormEditOption
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnTargetReference);
            this.Controls.Add(this.txtTargetFolder);
            this.Controls.Add(this.lblTargetPathSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "FormEditOption";
            this.Load += new System.EventHandler(this.FormEditOption_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnTargetReference;
        private System.Windows.Forms.TextBox txtTargetFolder;
        private System.Windows.Forms.Label lblTargetPathSetting;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
