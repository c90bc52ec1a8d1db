/*
 * A dialog that lets the signed-in user change their password. Save first validates the input,
 * then writes the new password. Validation checks, in order, that a current password was typed,
 * that the new one meets a minimum length read from the database for the user's partner, that the
 * current password matches the session user, and that the new and retyped values agree. The write
 * loads the user record by upper-cased user name, stores the new password, clears the
 * temporary-password expiry and copies the new password into the session user. Static helpers cast
 * object arguments to concrete control, data and DotNetBar types and forward a single call or
 * property access.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace ChangePassword
{
  /// <summary>
  /// Change Password form.
  /// </summary>
  public class ChangePasswordForm : ModuleBaseX2Form
  {
    /// <summary>
    /// Error message.
    /// </summary>
    [Translatable]
    public string Msg_Error;

    /// <summary>
    /// Please enter current password to complete according to your setting message.
    /// </summary>
    [Translatable]
    public string Msg_CurrentPasswordNeeded;

    /// <summary>
    /// Your specified current password value did not match with your database value message.
    /// </summary>
    [Translatable]
    public string Msg_CurrentPasswordMismatch;

    /// <summary>
    /// Your new password value must at least {0} character(s) according to your setting message.
    /// </summary>
    [Translatable]
    public string Msg_PasswordTooShort;

    /// <summary>
    /// Your new password and re-typed new password value should be identical message.
    /// </summary>
    [Translatable]
    public string Msg_PasswordsMismatch;

    /// <summary>
    /// Unable to connect to the server. Please check your server connection and try again. Server says: {0} message.
    /// </summary>
    [Translatable]
    public string Msg_UnableToConnect;

    /// <summary>
    /// Password change message.
    /// </summary>
    [Translatable]
    public string Msg_PasswordChanged;

    /// <summary>
    /// Your new password has not saved message.
    /// </summary>
    [Translatable]
    public string Msg_PasswordNotChanged;

    /// <summary>
    /// Password
    /// </summary>
    [Translatable]
    public string Msg_Password;

    /// <summary>
    /// Your current password.
    /// </summary>
    [Translatable]
    public string Hint_txtCurrentPassword;

    /// <summary>
    /// Your new password.
    /// </summary>
    [Translatable]
    public string Hint_txtNewPassword;

    /// <summary>
    /// Please re-type your new password.
    /// </summary>
    [Translatable]
    public string Hint_txtReNewPassword;

    /// <summary>
    /// Disposed in Dispose only when non-null.
    /// </summary>
    private IContainer components;
    private PictureBox pbLocker;
    private Panel pnlTopLine;
    /// <summary>
    /// The three text boxes are masked with '*', limited to 32 characters, and take tab order 0 to
    /// 2 (current, new, retyped), ahead of Save (3) and Cancel (4).
    /// </summary>
    private TextBox txtReNewPassword;
    private Label lblReNewPassword;
    private TextBox txtNewPassword;
    private Label lblNewPassword;
    private Panel pnlBottomLine;
    private Label lblCurrentPassword;
    private TextBox txtCurrentPassword;

    /// <summary>
    /// Saves new password.
    /// </summary>
    /// <param name="sender">Object that sends the event</param>
    /// <param name="e">Event parameters</param>
    protected override void btnSave_Click(object sender, EventArgs e)
    {
      // The && short-circuits, so SavePassword runs only after every validation step passes, and a
      // failed save leaves the form open for another try.
      if (ValidateInput() && SavePassword())
      {
        // The form is hidden before the confirmation box appears, so the dialog is gone while the
        // success message is shown, and then it is closed.
        Hide();
        MessageBox.Show(Msg_PasswordChanged, Msg_Password, MessageBoxButtons.OK, MessageBoxIcon.Information);
        Close();
      }
    }

    /// <summary>
    /// Saves the new password.
    /// </summary>
    /// <returns>True for success and vice versa</returns>
    private bool SavePassword()
    {
      // The single lookup parameter is the session user name, trimmed and upper-cased, so the
      // record is found regardless of the case stored in the session.
      AvilysDbParam parameter = new AvilysDbParam(ResourceLookup.ResourceStrings.PlLbzrj1S9(2760), AvilysDbType.VarChar, (object)((IModuleUserParams) GetUserParams(module.ModuleExecParam)).User.UserName_Value.ToUpper().Trim());
      List<AvilysDbParam> paramList = new List<AvilysDbParam>();
      paramList.Add(parameter);
      try
      {
        User user = new User(dataManager);
        user.Load(paramList);
        // Setting the expiry to DateTime.MinValue clears any temporary-password deadline together
        // with the password change.
        user.UTC_Temppassexpires = DateTime.MinValue;
        // The password is trimmed here, matching the trimmed comparisons in ValidateInput, so
        // leading or trailing spaces never become part of the stored password.
        user.PasswordString = txtNewPassword.Text.Trim();
        user.Save();
        // The in-memory session user gets the new password only after Save returns. A later
        // IsValidPassword check in this session then compares against the new value, and a failed
        // save leaves the session value unchanged.
        module.ModuleExecParam.UserParams.User.PasswordString = (string) TrimString(txtNewPassword.Text);

        return true;
      }
      catch (Exception ex)
      {
        // Show error message
        MessageBox.Show(string.Concat(Msg_PasswordNotChanged, Environment.NewLine, Environment.NewLine, ex.Message), Msg_Error,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
        // Any exception from Load or Save ends up here. The server's message is appended after a
        // blank line, and false keeps btnSave_Click from closing the form.
        return false;
      }
    }

    /// <summary>
    /// Cancel button click event.
    /// </summary>
    /// <param name="sender">Object that sends the event</param>
    /// <param name="e">Event parameters</param>
    protected override void btnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// KeyPress
    /// </summary>
    /// <param name="sender">Object that sends the event</param>
    /// <param name="e">Event parameters</param>
    private void ChangePasswordForm_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Character 27 is Escape and 13 is Enter. Escape cancels, Enter saves, and every other key
      // falls through with no effect.
      if (e.KeyChar != (char) 27)
      {
        if (e.KeyChar == (char) 13)
        {
          btnSave_Click(sender, e);
          
          return;
        }
      }
      else
      {
        btnCancel_Click(sender, e);
        
        return;
      }
    }

    /// <summary>
    /// Validates user input.
    /// </summary>
    /// <returns>True if okay</returns>
    private bool ValidateInput()
    {
      // Whitespace-only input counts as empty because the text is trimmed first.
      if (txtCurrentPassword.Text.Trim() == "")
      {
        ShowMessage(Msg_CurrentPasswordNeeded, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

        if (txtCurrentPassword.CanFocus)
          txtCurrentPassword.Focus();

        return false;
      }

      // The length check runs before the current-password match. It queries the database, so a
      // connection failure is reported before a wrong current password would be.
      if (!ValidatePasswordLength())
        return false;

      // The match is checked against the user object in the session, not against a fresh database
      // read.
      if (!module.ModuleExecParam.UserParams.User.IsValidPassword(txtCurrentPassword.Text.Trim()))
      {
        MessageBox.Show(Msg_CurrentPasswordMismatch, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

        if (txtCurrentPassword.CanFocus)
          txtCurrentPassword.Focus();

        return false;
      }

      // Both sides are trimmed. For example, "abc12 " and "abc12" are treated as identical.
      if (txtNewPassword.Text.Trim() != ((string) GetControlText(txtReNewPassword)).Trim())
      {
        MessageBox.Show(Msg_PasswordsMismatch, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

        if (txtNewPassword.CanFocus)
          txtNewPassword.Focus();

        return false;
      }

      return true;
    }

    /// <summary>
    /// Validates password.
    /// </summary>
    /// <returns>True if okay</returns>
    private bool ValidatePasswordLength()
    {
      // Get minimum length...
      int minLength = 4;
      // The query takes the user's partner id as its one integer parameter.
      List<AvilysDbParam> paramList = new List<AvilysDbParam>();
      paramList.Add(new AvilysDbParam(ResourceLookup.ResourceStrings.PlLbzrj1S9(2780), AvilysDbType.Int, (object)((IModuleUserParams) GetUserParams(module.ModuleExecParam)).User.PartnerId_Value));

      DataSet resultSet = dataManager.Execute(ResourceLookup.ResourceStrings.PlLbzrj1S9(2802), DataCommandType.QueryByGuid, paramList, 0);
      // A failed call, a null result or a result with no tables is treated as a connection error,
      // and false is returned. A table with no rows instead keeps the default of 4.
      if (dataManager.Result && resultSet != null && resultSet.Tables.Count > 0)
      {
        if (resultSet.Tables[0].Rows.Count > 0)
        {
          try
          {
            // The first row's column is read as a string and converted. If the cast or conversion
            // throws, minLength stays at 4. A null value converts to 0, so any length then passes.
            // For example, a stored "8" sets minLength to 8, and a new password "abc12" (length 5)
            // is rejected with a message formatted with "8".
            minLength = Convert.ToInt32(((DataTable) GetTable(GetTables(resultSet), 0)).Rows[0].Field<string>(ResourceLookup.ResourceStrings.PlLbzrj1S9(2878)));
          }
          catch
          {
          }
        }
      }
      else
      {
        // Show error message...
        MessageBox.Show(string.Format(Msg_UnableToConnect, dataManager.ErrMsg), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

        if (txtNewPassword.CanFocus)
          txtNewPassword.Focus();

        return false;
      }

      // Length is measured after trimming, so surrounding spaces do not count toward the minimum.
      if (txtNewPassword.Text.Trim().Length < minLength)
      {
        MessageBox.Show(string.Format(Msg_PasswordTooShort, minLength.ToString()), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

        if (txtNewPassword.CanFocus)
          txtNewPassword.Focus();

        return false;
      }

      return true;
    }

    /// <summary>
    /// Translator language changed.
    /// </summary>
    /// <param name="Language">Language</param>
    protected override void Translator_LanguageChanged(string Language)
    {
      // The base handler runs first. The tooltips are then rebuilt with an empty title and the
      // current Hint_ text for each password box.
      base.Translator_LanguageChanged(Language);

      AddSuperTooltip(txtCurrentPassword, "", Hint_txtCurrentPassword);
      AddSuperTooltip(txtNewPassword, "", Hint_txtNewPassword);
      AddSuperTooltip(txtReNewPassword, "", Hint_txtReNewPassword);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">Disposing</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      pnlBottomLine = new global::System.Windows.Forms.Panel();
      pbLocker = new global::System.Windows.Forms.PictureBox();
      txtReNewPassword = new global::System.Windows.Forms.TextBox();
      lblReNewPassword = new global::System.Windows.Forms.Label();
      txtNewPassword = new global::System.Windows.Forms.TextBox();
      lblNewPassword = new global::System.Windows.Forms.Label();
      txtCurrentPassword = new global::System.Windows.Forms.TextBox();
      pnlTopLine = new global::System.Windows.Forms.Panel();
      lblCurrentPassword = new global::System.Windows.Forms.Label();
      SuspendControlLayout(pnlButtonsRight);
      ((global::System.ComponentModel.ISupportInitialize)pbModuleImage).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)pbLocker).BeginInit();
      SuspendLayout();
      pnlButtonsRight.Controls.Add(pnlBottomLine);
      pnlButtonsRight.Controls.Add(pbLocker);
      pnlButtonsRight.Controls.Add(pnlTopLine);
      pnlButtonsRight.Controls.Add(txtReNewPassword);
      pnlButtonsRight.Controls.Add(lblReNewPassword);
      pnlButtonsRight.Controls.Add(txtNewPassword);
      pnlButtonsRight.Controls.Add(lblNewPassword);
      pnlButtonsRight.Controls.Add(txtCurrentPassword);
      pnlButtonsRight.Controls.Add(lblCurrentPassword);
      pnlButtonsRight.Location = new System.Drawing.Point(-113, 0);
      pnlButtonsRight.Size = new global::System.Drawing.Size(496, 251);
      pnlButtonsRight.Style.Alignment = global::System.Drawing.StringAlignment.Center;
      pnlButtonsRight.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      pnlButtonsRight.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      pnlButtonsRight.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
      SetColorSchemePart(pnlButtonsRight.Style.BorderColor, global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder);
      ((global::DevComponents.DotNetBar.ColorEx)GetForeColor(pnlButtonsRight.Style)).ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
      pnlButtonsRight.Style.GradientAngle = 90;
      pnlButtonsRight.Controls.SetChildIndex(lblToolTipLabel, 0);
      pnlButtonsRight.Controls.SetChildIndex(btnGetLicense, 0);
      pnlButtonsRight.Controls.SetChildIndex(pbModuleImage, 0);
      ((global::System.Windows.Forms.Control.ControlCollection)GetControls(pnlButtonsRight)).SetChildIndex(btnCancel, 0);
      pnlButtonsRight.Controls.SetChildIndex(btnSave, 0);
      pnlButtonsRight.Controls.SetChildIndex(btnClose, 0);
      pnlButtonsRight.Controls.SetChildIndex(lblCurrentPassword, 0);
      pnlButtonsRight.Controls.SetChildIndex(txtCurrentPassword, 0);
      pnlButtonsRight.Controls.SetChildIndex(lblNewPassword, 0);
      ((global::System.Windows.Forms.Control.ControlCollection)GetControls(pnlButtonsRight)).SetChildIndex(txtNewPassword, 0);
      pnlButtonsRight.Controls.SetChildIndex(lblReNewPassword, 0);
      pnlButtonsRight.Controls.SetChildIndex(txtReNewPassword, 0);
      pnlButtonsRight.Controls.SetChildIndex(pnlTopLine, 0);
      pnlButtonsRight.Controls.SetChildIndex(pbLocker, 0);
      pnlButtonsRight.Controls.SetChildIndex(pnlBottomLine, 0);
      btnClose.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      btnClose.Location = new System.Drawing.Point(125, 215);
      btnClose.Visible = false;
      pbModuleImage.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      pbModuleImage.Location = new System.Drawing.Point(138, 206);
      pbModuleImage.Visible = false;
      btnSave.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      btnSave.Enabled = true;
      btnSave.Location = new global::System.Drawing.Point(305, 215);
      btnSave.TabIndex = 3;
      btnSave.Text = ResourceLookup.ResourceStrings.PlLbzrj1S9(2892);
      btnCancel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      btnCancel.Enabled = true;
      btnCancel.Location = new global::System.Drawing.Point(393, 215);
      btnCancel.TabIndex = 4;
      SetCornerType(lblToolTipLabel.BackgroundStyle, global::DevComponents.DotNetBar.eCornerType.Square);
      pbLocker.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      pbLocker.Image = UserMgmt.Properties.Resources.Locker128;
      pbLocker.Location = new System.Drawing.Point(138, 32);
      pbLocker.Name = ResourceLookup.ResourceStrings.PlLbzrj1S9(2900);
      SetControlSize(pbLocker, new global::System.Drawing.Size(128, 128));
      pbLocker.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      pbLocker.TabIndex = 31;
      pbLocker.TabStop = false;
      pnlTopLine.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      pnlTopLine.BorderStyle = BorderStyle.FixedSingle;
      pnlTopLine.Location = new System.Drawing.Point(285, 70);
      pnlTopLine.Name = ResourceLookup.ResourceStrings.PlLbzrj1S9(2926);
      pnlTopLine.Size = new System.Drawing.Size(185, 1);
      pnlTopLine.TabIndex = 30;
      txtReNewPassword.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      txtReNewPassword.Location = new System.Drawing.Point(288, 163);
      SetMaxLength(txtReNewPassword, 32);
      txtReNewPassword.Name = ResourceLookup.ResourceStrings.PlLbzrj1S9(2942);
      txtReNewPassword.PasswordChar = '*';
      txtReNewPassword.Size = new System.Drawing.Size(180, 20);
      txtReNewPassword.TabIndex = 2;
      lblReNewPassword.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      lblReNewPassword.AutoSize = true;
      SetForeColor(lblReNewPassword, global::System.Drawing.Color.MidnightBlue);
      lblReNewPassword.Location = new System.Drawing.Point(285, 147);
      lblReNewPassword.Name = ResourceLookup.ResourceStrings.PlLbzrj1S9(2978);
      lblReNewPassword.Size = new System.Drawing.Size(122, 13);
      SetTabIndex(lblReNewPassword, 28);
      lblReNewPassword.Text = ResourceLookup.ResourceStrings.PlLbzrj1S9(3014);
      txtNewPassword.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      txtNewPassword.Location = new System.Drawing.Point(288, 113);
      txtNewPassword.MaxLength = 32;
      txtNewPassword.Name = ResourceLookup.ResourceStrings.PlLbzrj1S9(3060);
      txtNewPassword.PasswordChar = '*';
      txtNewPassword.Size = new System.Drawing.Size(180, 20);
      txtNewPassword.TabIndex = 1;
      lblNewPassword.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      SetAutoSize(lblNewPassword, true);
      lblNewPassword.ForeColor = global::System.Drawing.Color.MidnightBlue;
      lblNewPassword.Location = new System.Drawing.Point(285, 97);
      lblNewPassword.Name = ResourceLookup.ResourceStrings.PlLbzrj1S9(3092);
      lblNewPassword.Size = new System.Drawing.Size(106, 13);
      lblNewPassword.TabIndex = 26;
      lblNewPassword.Text = ResourceLookup.ResourceStrings.PlLbzrj1S9(3124);
      txtCurrentPassword.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      SetLocation(txtCurrentPassword, new global::System.Drawing.Point(288, 37));
      txtCurrentPassword.MaxLength = 32;
      SetControlName(txtCurrentPassword, ResourceLookup.ResourceStrings.PlLbzrj1S9(3164));
      SetPasswordChar(txtCurrentPassword, '*');
      txtCurrentPassword.Size = new System.Drawing.Size(180, 20);
      txtCurrentPassword.TabIndex = 0;
      lblCurrentPassword.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      lblCurrentPassword.AutoSize = true;
      lblCurrentPassword.ForeColor = global::System.Drawing.Color.MidnightBlue;
      lblCurrentPassword.Location = new System.Drawing.Point(285, 21);
      lblCurrentPassword.Name = ResourceLookup.ResourceStrings.PlLbzrj1S9(3204);
      lblCurrentPassword.Size = new System.Drawing.Size(118, 13);
      lblCurrentPassword.TabIndex = 24;
      lblCurrentPassword.Text = ResourceLookup.ResourceStrings.PlLbzrj1S9(3244);
      pnlBottomLine.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
      pnlBottomLine.BorderStyle = BorderStyle.FixedSingle;
      pnlBottomLine.Location = new System.Drawing.Point(135, 197);
      pnlBottomLine.Name = ResourceLookup.ResourceStrings.PlLbzrj1S9(3292);
      pnlBottomLine.Size = new System.Drawing.Size(333, 1);
      pnlBottomLine.TabIndex = 32;
      SetAutoScaleDimensions(this, new global::System.Drawing.SizeF(6f, 13f));
      ClientSize = new System.Drawing.Size(383, 251);
      FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      SetFormName(this, ResourceLookup.ResourceStrings.PlLbzrj1S9(3308));
      SetStartPosition(this, global::System.Windows.Forms.FormStartPosition.CenterScreen);
      Text = ResourceLookup.ResourceStrings.PlLbzrj1S9(3348);
      pnlButtonsRight.ResumeLayout(false);
      pnlButtonsRight.PerformLayout();
      EndInitialize(pbModuleImage);
      ((global::System.ComponentModel.ISupportInitialize)pbLocker).EndInit();
      ResumeLayout(false);
    }

    /// <summary>
    /// The argument must be an IAvilysModuleExecParam. Any other type throws
    /// InvalidCastException.
    /// </summary>
    internal static object GetUserParams(object execParam)
    {
      // Used by SavePassword and ValidatePasswordLength, which cast the result to
      // IModuleUserParams to reach the user name and partner id.
      return ((IAvilysModuleExecParam) execParam).UserParams;
    }

    /// <summary>
    /// Casts to string and trims. A null argument makes the Trim call throw NullReferenceException.
    /// </summary>
    internal static object TrimString(object text)
    {
      return ((string) text).Trim();
    }

    /// <summary>
    /// Returns the button the user pressed. Both text and caption must be strings, or the cast
    /// throws.
    /// </summary>
    internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show((string) text, (string) caption, buttons, icon);
    }

    /// <summary>
    /// Reads Text from any Control. ValidateInput uses it for the retyped password box.
    /// </summary>
    internal static object GetControlText(object control)
    {
      return ((Control) control).Text;
    }

    internal static bool AreDifferent(object first, object second)
    {
      return (string) first != (string) second;
    }

    /// <summary>
    /// Returns the DataTableCollection of a DataSet, which GetTable then indexes.
    /// </summary>
    internal static object GetTables(object dataSet)
    {
      return ((DataSet) dataSet).Tables;
    }

    internal static int GetCount(object collection)
    {
      return ((InternalDataCollectionBase) collection).Count;
    }

    /// <summary>
    /// Indexes by position. An index past the last table throws.
    /// </summary>
    internal static object GetTable(object tables, int index)
    {
      return ((DataTableCollection) tables)[index];
    }

    /// <summary>
    /// Pairs with the ResumeLayout and PerformLayout calls at the end of InitializeComponent, which
    /// batch the panel's layout changes.
    /// </summary>
    internal static void SuspendControlLayout(object control)
    {
      ((Control) control).SuspendLayout();
    }

    /// <summary>
    /// Binds a ColorEx to a color-scheme part instead of a fixed color, so the panel border follows
    /// the active scheme.
    /// </summary>
    internal static void SetColorSchemePart(object color, global::DevComponents.DotNetBar.eColorSchemePart value)
    {
      ((global::DevComponents.DotNetBar.ColorEx) color).ColorSchemePart = value;
    }

    /// <summary>
    /// Returns the style's ForeColor as an object. InitializeComponent casts it back to ColorEx to
    /// assign a scheme part.
    /// </summary>
    internal static object GetForeColor(object style)
    {
      return ((global::DevComponents.DotNetBar.ItemStyle) style).ForeColor;
    }

    internal static object GetControls(object control)
    {
      return ((Control) control).Controls;
    }

    internal static void SetCornerType(object style, global::DevComponents.DotNetBar.eCornerType cornerType)
    {
      ((global::DevComponents.DotNetBar.ElementStyle) style).CornerType = cornerType;
    }

    internal static void SetControlSize(object control, Size size)
    {
      ((Control) control).Size = size;
    }

    /// <summary>
    /// Casts to TextBoxBase, so it works for any text box type.
    /// </summary>
    internal static void SetMaxLength(object textBox, int value)
    {
      ((TextBoxBase) textBox).MaxLength = value;
    }

    internal static void SetForeColor(object control, Color color)
    {
      ((Control) control).ForeColor = color;
    }

    internal static void SetTabIndex(object control, int value)
    {
      ((Control) control).TabIndex = value;
    }

    internal static void SetAutoSize(object control, bool value)
    {
      ((Control) control).AutoSize = value;
    }

    internal static void SetLocation(object control, Point location)
    {
      ((Control) control).Location = location;
    }

    internal static void SetControlName(object control, object name)
    {
      ((Control) control).Name = (string) name;
    }

    /// <summary>
    /// Casts to TextBox, so the argument must be a TextBox or a subclass.
    /// </summary>
    internal static void SetPasswordChar(object textBox, char value)
    {
      ((TextBox) textBox).PasswordChar = value;
    }

    /// <summary>
    /// Casts to ContainerControl, so it accepts the form itself.
    /// </summary>
    internal static void SetAutoScaleDimensions(object container, global::System.Drawing.SizeF autoScaleDimensions)
    {
      ((ContainerControl) container).AutoScaleDimensions = autoScaleDimensions;
    }

    /// <summary>
    /// Same effect as SetControlName. InitializeComponent uses it to name the form.
    /// </summary>
    internal static void SetFormName(object control, object name)
    {
      ((Control) control).Name = (string) name;
    }

    internal static void SetStartPosition(object form, FormStartPosition startPosition)
    {
      ((Form) form).StartPosition = startPosition;
    }

    /// <summary>
    /// Completes the BeginInit call made on the same component at the start of InitializeComponent.
    /// </summary>
    internal static void EndInitialize(object component)
    {
      ((global::System.ComponentModel.ISupportInitialize) component).EndInit();
    }
  }
}
