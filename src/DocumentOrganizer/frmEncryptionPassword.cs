namespace DocumentOrganizer
{
	/// <summary>
	/// Asks for the encryption password; the typed characters are masked.
	/// </summary>
	public class frmEncryptionPassword : frmEditName
	{
		public System.Windows.Forms.TextBox txtEncryptionPassword;

		public frmEncryptionPassword()
		{
			Text = "Password";
			txtEncryptionPassword = txtName;
			txtEncryptionPassword.PasswordChar = '*';
		}
	}
}
