/*
 * Starts the app on the shared Form1. Each MyForms property returns its cached form, building a
 * new one when none exists or the last was disposed, so closed dialogs are rebuilt on next use.
 */
using System;
using System.Windows.Forms;

namespace SMP328U04.My
{
	static class MyProject
	{
		public static readonly Microsoft.VisualBasic.Devices.Computer Computer = new Microsoft.VisualBasic.Devices.Computer();
		public static readonly MyForms Forms = new MyForms();

		[STAThread]
		static void Main()
		{
			Application.Run(Forms.Form1);
		}

		internal class MyForms
		{
			Form1 form1;
			读频提示框 read;
			写频提示框 write;
			AboutBox关于 about;

			static T Get<T>(ref T form) where T : Form, new()
			{
				return form == null || form.IsDisposed ? (form = new T()) : form;
			}

			public Form1 Form1 => Get(ref form1);
			public 读频提示框 读频提示框 => Get(ref read);
			public 写频提示框 写频提示框 => Get(ref write);
			public AboutBox关于 AboutBox关于 => Get(ref about);
		}
	}
}
