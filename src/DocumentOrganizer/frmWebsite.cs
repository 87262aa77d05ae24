namespace DocumentOrganizer
{
	/// <summary>
	/// Asks for a web page address in txtName; the caller uses it as the node's name and path.
	/// </summary>
	public class frmWebsite : frmEditName
	{
		public frmWebsite()
		{
			Text = "Web page";
		}
	}
}
