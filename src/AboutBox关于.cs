/*
 * Shows a fixed-size dialog with the product name and assembly version; its only button closes it
 * with OK and also answers Enter, being the AcceptButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SMP328U04
{
	public class AboutBox关于 : Form
	{
		public AboutBox关于()
		{
			var OKButton = new Button { Text = "确定", Location = new Point(100, 60), DialogResult = DialogResult.OK };
			Controls.AddRange(new Control[] { new Label { Text = Application.ProductName + " " + GetType().Assembly.GetName().Version, Location = new Point(20, 20), AutoSize = true }, OKButton });
			AcceptButton = OKButton;
			ClientSize = new Size(280, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "关于";
		}
	}
}
