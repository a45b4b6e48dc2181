/*
 * Edits one transfer target's settings (destination path, user, password, retry count and
 * interval), which are stored as XML values keyed by a target folder path. On load, the form reads
 * each value through XmlUtil, decrypts the password, keeps the loaded values in fields and fills
 * the controls. After that, every text change compares the controls with those values and enables
 * OK only when something differs. OK asks for confirmation, runs the validation chain, then writes
 * each value back with the password encrypted. If anything in that save throws, it tries to write
 * the loaded values back and shows an error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using sf220pxa.Util;
using System.Diagnostics;

namespace sf220pxa
{
  public class FormEditData : Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblPath;
    private System.Windows.Forms.Label lblUser;
    private System.Windows.Forms.Label lblPassword;
    private System.Windows.Forms.TextBox txtPath;
    private System.Windows.Forms.TextBox txtUser;
    private System.Windows.Forms.MaskedTextBox mtxtPassword;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button btnReference;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblTargetPath;
    private System.Windows.Forms.TextBox txtTargetFolder;
    private System.Windows.Forms.TextBox txtInterval;
    private System.Windows.Forms.TextBox txtRetry;
    private System.Windows.Forms.Label lblInterval;
    private System.Windows.Forms.Label lblRetry;

    /// <summary>
    /// Key used by the Load handler for every XML read; saving instead writes to whatever
    /// txtTargetFolder holds, which Load sets to this value.
    /// </summary>
    private string SelectTargetPath;
    /// <summary>
    /// Values as loaded. IsEdit compares the controls with them, and the failure path of
    /// btnOK_Click writes them back; the password is kept both decrypted, for comparison, and
    /// encrypted, so it can be restored without encrypting it again.
    /// </summary>
    private string m_Path;
    private string m_User;
    private string m_Password;
    private string m_EncPassword;
    private string m_Retry;
    private string m_Interval;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region コンポーネント デザイナで生成されたコード

    /// <summary>
    /// デザイナサポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditData));
      this.lblPath = new System.Windows.Forms.Label();
      this.lblUser = new System.Windows.Forms.Label();
      this.lblPassword = new System.Windows.Forms.Label();
      this.txtPath = new System.Windows.Forms.TextBox();
      this.txtUser = new System.Windows.Forms.TextBox();
      this.mtxtPassword = new System.Windows.Forms.MaskedTextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.txtInterval = new System.Windows.Forms.TextBox();
      this.txtRetry = new System.Windows.Forms.TextBox();
      this.lblInterval = new System.Windows.Forms.Label();
      this.lblRetry = new System.Windows.Forms.Label();
      this.btnReference = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblTargetPath = new System.Windows.Forms.Label();
      this.txtTargetFolder = new System.Windows.Forms.TextBox();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblPath
      // 
      this.lblPath.AccessibleDescription = null;
      this.lblPath.AccessibleName = null;
      resources.ApplyResources(this.lblPath, "lblPath");
      this.lblPath.Font = null;
      this.lblPath.Name = "lblPath";
      // 
      // lblUser
      // 
      this.lblUser.AccessibleDescription = null;
      this.lblUser.AccessibleName = null;
      resources.ApplyResources(this.lblUser, "lblUser");
      this.lblUser.Font = null;
      this.lblUser.Name = "lblUser";
      this.lblUser.Click += new System.EventHandler(this.lblUser_Click);
      // 
      // lblPassword
      // 
      this.lblPassword.AccessibleDescription = null;
      this.lblPassword.AccessibleName = null;
      resources.ApplyResources(this.lblPassword, "lblPassword");
      this.lblPassword.Font = null;
      this.lblPassword.Name = "lblPassword";
      // 
      // txtPath
      // 
      this.txtPath.AccessibleDescription = null;
      this.txtPath.AccessibleName = null;
      resources.ApplyResources(this.txtPath, "txtPath");
      this.txtPath.BackgroundImage = null;
      this.txtPath.Name = "txtPath";
      this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
      // 
      // txtUser
      // 
      this.txtUser.AccessibleDescription = null;
      this.txtUser.AccessibleName = null;
      resources.ApplyResources(this.txtUser, "txtUser");
      this.txtUser.BackgroundImage = null;
      this.txtUser.Name = "txtUser";
      this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
      // 
      // mtxtPassword
      // 
      this.mtxtPassword.AccessibleDescription = null;
      this.mtxtPassword.AccessibleName = null;
      resources.ApplyResources(this.mtxtPassword, "mtxtPassword");
      this.mtxtPassword.BackgroundImage = null;
      this.mtxtPassword.Name = "mtxtPassword";
      this.mtxtPassword.PasswordChar = '*';
      this.mtxtPassword.TextChanged += new System.EventHandler(this.mtxtPassword_TextChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.AccessibleDescription = null;
      this.groupBox1.AccessibleName = null;
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.BackgroundImage = null;
      this.groupBox1.Controls.Add(this.txtInterval);
      this.groupBox1.Controls.Add(this.txtRetry);
      this.groupBox1.Controls.Add(this.lblInterval);
      this.groupBox1.Controls.Add(this.lblRetry);
      this.groupBox1.Controls.Add(this.btnReference);
      this.groupBox1.Controls.Add(this.mtxtPassword);
      this.groupBox1.Controls.Add(this.txtUser);
      this.groupBox1.Controls.Add(this.txtPath);
      this.groupBox1.Controls.Add(this.lblPassword);
      this.groupBox1.Controls.Add(this.lblUser);
      this.groupBox1.Controls.Add(this.lblPath);
      this.groupBox1.Font = null;
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // txtInterval
      // 
      this.txtInterval.AccessibleDescription = null;
      this.txtInterval.AccessibleName = null;
      resources.ApplyResources(this.txtInterval, "txtInterval");
      this.txtInterval.BackgroundImage = null;
      this.txtInterval.Name = "txtInterval";
      this.txtInterval.TextChanged += new System.EventHandler(this.txtInterval_TextChanged);
      // 
      // txtRetry
      // 
      this.txtRetry.AccessibleDescription = null;
      this.txtRetry.AccessibleName = null;
      resources.ApplyResources(this.txtRetry, "txtRetry");
      this.txtRetry.BackgroundImage = null;
      this.txtRetry.Name = "txtRetry";
      this.txtRetry.TextChanged += new System.EventHandler(this.txtRetry_TextChanged);
      // 
      // lblInterval
      // 
      this.lblInterval.AccessibleDescription = null;
      this.lblInterval.AccessibleName = null;
      resources.ApplyResources(this.lblInterval, "lblInterval");
      this.lblInterval.Font = null;
      this.lblInterval.Name = "lblInterval";
      // 
      // lblRetry
      // 
      this.lblRetry.AccessibleDescription = null;
      this.lblRetry.AccessibleName = null;
      resources.ApplyResources(this.lblRetry, "lblRetry");
      this.lblRetry.Font = null;
      this.lblRetry.Name = "lblRetry";
      // 
      // btnReference
      // 
      this.btnReference.AccessibleDescription = null;
      this.btnReference.AccessibleName = null;
      resources.ApplyResources(this.btnReference, "btnReference");
      this.btnReference.BackgroundImage = null;
      this.btnReference.Font = null;
      this.btnReference.Name = "btnReference";
      this.btnReference.UseVisualStyleBackColor = true;
      this.btnReference.Click += new System.EventHandler(this.btnReference_Click);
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
      // lblTargetPath
      // 
      this.lblTargetPath.AccessibleDescription = null;
      this.lblTargetPath.AccessibleName = null;
      resources.ApplyResources(this.lblTargetPath, "lblTargetPath");
      this.lblTargetPath.Font = null;
      this.lblTargetPath.Name = "lblTargetPath";
      // 
      // txtTargetFolder
      // 
      this.txtTargetFolder.AccessibleDescription = null;
      this.txtTargetFolder.AccessibleName = null;
      resources.ApplyResources(this.txtTargetFolder, "txtTargetFolder");
      this.txtTargetFolder.BackgroundImage = null;
      this.txtTargetFolder.Name = "txtTargetFolder";
      // 
      // FormEditData
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.txtTargetFolder);
      this.Controls.Add(this.lblTargetPath);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = null;
      this.MaximizeBox = false;
      this.Name = "FormEditData";
      this.Load += new System.EventHandler(this.FormEditData_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    /// <summary>
    /// The target path must be stored before the form loads, because the Load handler reads it;
    /// InitForm then replaces the designer captions with resource strings.
    /// </summary>
    public FormEditData(string targetPath)
    {
      SelectTargetPath = targetPath;
      InitializeComponent();
      InitForm();
    }

    /// <summary>
    /// The browser opens at the C:\ root; txtPath changes only when OK returns a non-empty path,
    /// and that change raises TextChanged, which re-evaluates the OK button.
    /// </summary>
    private void btnReference_Click(object sender, EventArgs e)
    {
      string folder = "";
      FolderBrowserDialog dlg = new FolderBrowserDialog();
      dlg.SelectedPath = @"C:\";
      dlg.Description = Properties.Resources.Message17;
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        folder = dlg.SelectedPath;
      }
      if (!string.IsNullOrEmpty(folder))
      {
        this.txtPath.Text = folder;
      }
      dlg.Dispose();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Declining the confirmation or failing validation resets DialogResult to None, so the dialog
    /// stays open and the user can correct the input.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      EncryptionUtil enc = new EncryptionUtil();
      try
      {
        if (!MessageBoxUtil.ShowMessageBoxYN("ScanFront Transfer Service Administrator", Properties.Resources.Message02))
        {
          DialogResult = DialogResult.None;
          return;
        }
        // Validation can rewrite empty retry and interval fields to "0", so the values are read
        // only after this check and the saved data picks up those defaults.
        if (!IsInputCheck())
        {
          MessageBoxUtil.ShowErrorMessageBox("ScanFront Transfer Service Administrator", Properties.Resources.Message06, "2001001");
          DialogResult = DialogResult.None;
          return;
        }
        string targetPath = txtTargetFolder.Text;
        string path = txtPath.Text;
        string user = txtUser.Text;
        string password = mtxtPassword.Text;
        string retry = txtRetry.Text;
        string interval = txtInterval.Text;
        // Each key is written in a separate call, so a failure part way leaves some keys already
        // changed; the catch below handles that by writing the loaded values back.
        XmlUtil.EditWriteTargetXML(targetPath, "path", path);
        XmlUtil.EditWriteTargetXML(targetPath, "user", user);
        string encPass = enc.EncryptionString(password);
        XmlUtil.EditWriteTargetXML(targetPath, "password", encPass);
        XmlUtil.EditWriteTargetXML(targetPath, "retry", retry);
        XmlUtil.EditWriteTargetXML(targetPath, "interval", interval);
        this.Close();
      }
      catch (Exception)
      {
        // The restore runs whatever step threw, even before any write. Errors in the restore
        // itself are swallowed, and the finally always shows the save-failure message and keeps
        // the dialog open.
        try
        {
          XmlUtil.EditWriteTargetXML(this.txtTargetFolder.Text, "path", m_Path);
          XmlUtil.EditWriteTargetXML(this.txtTargetFolder.Text, "user", m_User);
          XmlUtil.EditWriteTargetXML(this.txtTargetFolder.Text, "password", m_EncPassword);
          XmlUtil.EditWriteTargetXML(this.txtTargetFolder.Text, "retry", m_Retry);
          XmlUtil.EditWriteTargetXML(this.txtTargetFolder.Text, "interval", m_Interval);
        }
        catch
        {
        }
        finally
        {
          MessageBoxUtil.ShowErrorMessageBox("ScanFront Transfer Service Administrator", Properties.Resources.Message08, "2001003");
          DialogResult = DialogResult.None;
        }
      }
    }

    /// <summary>
    /// Runs the checks in a fixed order and stops at the first that fails; each failing check moves
    /// focus to the offending field. The first check must run first, because it fills empty retry
    /// and interval with "0" so that the numeric checks pass.
    /// </summary>
    private bool IsInputCheck()
    {
      if (!IsExistInputField())
      {
        return false;
      }
      if (!IsNumCountCheck())
      {
        return false;
      }
      if (!IsNumField())
      {
        return false;
      }

      if (!IsHankakuCheck())
      {
        return false;
      }
      return true;
    }
    private bool IsExistInputField()
    {
      string path = txtPath.Text;
      string user = txtUser.Text;
      string password = mtxtPassword.Text;
      string retry = txtRetry.Text;
      string interval = txtInterval.Text;

      //入力チェック
      if (string.IsNullOrEmpty(path))
      {
        this.txtPath.Focus();
        return false;
      }
      // An index of 0 means the path starts with two backslashes, as in a UNC share path such as
      // \\server\share; only then is a password required, while a path like D:\scan needs none.
      int n = path.IndexOf(@"\\");
      if (n == 0)
      {
        if (string.IsNullOrEmpty(password))
        {
          this.mtxtPassword.Focus();
          return false;
        }
      }

      if (string.IsNullOrEmpty(retry))
      {
        this.txtRetry.Text = "0";
      }
      if (string.IsNullOrEmpty(interval))
      {
        this.txtInterval.Text = "0";
      }
      return true;
    }
    /// <summary>
    /// Passes each field to StringUtil.IsInRange with its limit: 256 for the path, 128 each for
    /// user and password (only for UNC paths), 1 for retry and 3 for interval.
    /// </summary>
    private bool IsNumCountCheck()
    {
      string path = txtPath.Text;
      string user = txtUser.Text;
      string password = mtxtPassword.Text;
      string retry = txtRetry.Text;
      string interval = txtInterval.Text;

      //入力上限チェック
      if (!StringUtil.IsInRange(path, 256))
      {
        this.txtPath.Focus();
        return false;
      }
      int n = path.IndexOf(@"\\");
      if (n == 0)
      {
        if (!StringUtil.IsInRange(user, 128))
        {
          this.txtUser.Focus();
          return false;
        }

        if (!StringUtil.IsInRange(password, 128))
        {
          this.mtxtPassword.Focus();
          return false;
        }
      }

      if (!StringUtil.IsInRange(retry, 1))
      {
        this.txtRetry.Focus();
        return false;
      }

      if (!StringUtil.IsInRange(interval, 3))
      {
        this.txtInterval.Focus();
        return false;
      }
      return true;
    }

    /// <summary>
    /// Both fields are non-empty by now, because IsExistInputField replaces empty ones with "0".
    /// </summary>
    private bool IsNumField()
    {
      string retry = txtRetry.Text;
      string interval = txtInterval.Text;

      if (!StringUtil.IsNum(retry))
      {
        this.txtRetry.Focus();
        return false;
      }
      if (!StringUtil.IsNum(interval))
      {
        this.txtInterval.Focus();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Applies StringUtil.isRegHan only to UNC paths. An empty user is accepted even when the check
    /// fails; the password gets no such exemption, but it is already known to be non-empty for UNC
    /// paths.
    /// </summary>
    private bool IsHankakuCheck()
    {
      string user = txtUser.Text;
      string password = mtxtPassword.Text;
      string path = txtPath.Text;

      int n = path.IndexOf(@"\\");
      if (n == 0)
      {
        if (!StringUtil.isRegHan(user))
        {
          if (!string.IsNullOrEmpty(user))
          {
            this.txtUser.Focus();
            return false;
          }
        }

        if (!StringUtil.isRegHan(password))
        {
          this.mtxtPassword.Focus();
          return false;
        }
      }
      return true;
    }


    /// <summary>
    /// Any exception during loading is swallowed. In that case the loaded-value fields stay null,
    /// IsEdit then finds every comparison false, and OK becomes enabled on the first edit.
    /// </summary>
    private void FormEditData_Load(object sender, EventArgs e)
    {
      EncryptionUtil enc = new EncryptionUtil();
      try
      {
        string user = XmlUtil.ReadXML(this.SelectTargetPath, "user");
        string encpassword = XmlUtil.ReadXML(this.SelectTargetPath, "password");
        string password = enc.DecryptionString(encpassword);
        string path = XmlUtil.ReadXML(this.SelectTargetPath, "path");
        string retry = XmlUtil.ReadXML(this.SelectTargetPath, "retry");
        string interval = XmlUtil.ReadXML(this.SelectTargetPath, "interval");

        // The loaded values are stored before the controls are filled, so the TextChanged events
        // raised by the assignments below compare against the loaded data.
        m_Path = path;
        m_User = user;
        m_Password = password;
        m_EncPassword = encpassword;
        m_Retry = retry;
        m_Interval = interval;

        txtTargetFolder.Text = this.SelectTargetPath;
        this.txtPath.Text = path;
        this.txtUser.Text = user;
        this.txtRetry.Text = retry;
        this.txtInterval.Text = interval;
        this.mtxtPassword.Text = password;

        // Disabled explicitly after all assignments, because each assignment has just run IsEdit.
        this.btnOK.Enabled = false;
      }
      catch (Exception ex)
      {
        string err = ex.StackTrace;
      }
    }

    private void txtPath_TextChanged(object sender, EventArgs e)
    {
      IsEdit();
    }

    private void txtUser_TextChanged(object sender, EventArgs e)
    {
      IsEdit();
    }

    /// <summary>
    /// Truncates the password to 128 characters, so 130 typed characters keep the first 128. The
    /// assignment raises TextChanged again, but the shorter text stops the recursion after one
    /// level.
    /// </summary>
    private void mtxtPassword_TextChanged(object sender, EventArgs e)
    {
      string text = mtxtPassword.Text;
      int length = mtxtPassword.Text.Length;

      if (length > 128)
      {
        text = text.Substring(0, 128);
        mtxtPassword.Text = text;
      }
      IsEdit();
    }

    private void txtRetry_TextChanged(object sender, EventArgs e)
    {
      IsEdit();
    }

    private void txtInterval_TextChanged(object sender, EventArgs e)
    {
      IsEdit();
    }

    /// <summary>
    /// Uses ordinal, case-sensitive comparison of the five editable fields; the target folder is
    /// not compared, so changing it alone leaves OK disabled.
    /// </summary>
    private void IsEdit()
    {
      if (txtPath.Text.Equals(m_Path) &&
          txtUser.Text.Equals(m_User) &&
          txtRetry.Text.Equals(m_Retry) &&
          txtInterval.Text.Equals(m_Interval) &&
          mtxtPassword.Text.Equals(m_Password)
          )
      {
        this.btnOK.Enabled = false;
      }
      else
      {
        this.btnOK.Enabled = true;
      }
    }
    /// <summary>
    /// Setting AcceptButton and CancelButton makes Enter run the OK handler and Escape run the
    /// Cancel handler.
    /// </summary>
    private void InitForm()
    {
      this.Text = Properties.Resources.FormLabel23;
      this.lblTargetPath.Text = Properties.Resources.FormLabel24;
      this.groupBox1.Text = Properties.Resources.FormLabel13;
      this.lblPath.Text = Properties.Resources.FormLabel15;
      this.btnReference.Text = Properties.Resources.FormLabel16;
      this.lblUser.Text = Properties.Resources.FormLabel17;
      this.lblPassword.Text = Properties.Resources.FormLabel18;
      this.lblRetry.Text = Properties.Resources.FormLabel19;
      this.lblInterval.Text = Properties.Resources.FormLabel20;
      this.btnOK.Text = Properties.Resources.FormLabel21;
      this.btnCancel.Text = Properties.Resources.FormLabel22;

      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
    }

    private void lblUser_Click(object sender, EventArgs e)
    {

    }


  }
}
