/*
 * Thin wrappers over MessageBox.Show with no owner window. Error uses a stop icon and Information
 * an information icon, both with only an OK button. Question uses a question icon, lets the caller
 * choose the buttons and returns the one pressed.
 */
namespace IXTEREN.WareHouse.Common
{
	public class Messages
	{
		public static void Error(string Msg, string Caption)
		{
			System.Windows.Forms.MessageBox.Show(null, 
				Msg,
				Caption,
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Stop);
		}

		public static void Information(string Msg, string Caption)
		{
			System.Windows.Forms.MessageBox.Show(null, 
				Msg,
				Caption,
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Information);
		}

		public static System.Windows.Forms.DialogResult Question(string Msg, string Caption, System.Windows.Forms.MessageBoxButtons buttons)
		{
			return System.Windows.Forms.MessageBox.Show(null, 
				Msg,
				Caption,
				buttons,
				System.Windows.Forms.MessageBoxIcon.Question);
		}
	}
}
