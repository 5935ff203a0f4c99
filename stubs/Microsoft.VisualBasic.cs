// Stand-in for the members of the Microsoft.VisualBasic runtime that SMP328U04 calls:
// Debian's Mono ships no runtime of that assembly, only its reference.
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
	public enum MsgBoxStyle { Information = 64 }
	public enum MsgBoxResult { Ok = 1 }

	public static class Interaction
	{
		public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons, object Title)
		{
			return (MsgBoxResult)MessageBox.Show(Convert.ToString(Prompt), Convert.ToString(Title), (MessageBoxButtons)((int)Buttons & 7), (MessageBoxIcon)((int)Buttons & 0x70));
		}
	}
}

namespace Microsoft.VisualBasic.CompilerServices
{
	public static class Operators
	{
		public static bool ConditionalCompareObjectEqual(object Left, object Right, bool TextCompare)
		{
			// Always compares string forms, unlike the Visual Basic runtime, which compares
			// numerically when either operand is a number.
			return string.Compare(Convert.ToString(Left), Convert.ToString(Right), TextCompare ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal) == 0;
		}
	}
}

namespace Microsoft.VisualBasic.Devices
{
	public class Computer
	{
		public Ports Ports = new Ports();
	}

	public class Ports
	{
		public string[] SerialPortNames => SerialPort.GetPortNames();
	}
}
