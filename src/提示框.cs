/*
 * Shows a modal transfer dialog whose OK button opens the main form's serial port and runs the
 * subclass's Transfer. It then closes the port whether or not the transfer failed, reports the
 * outcome and closes itself. Reading sends READ and gathers lines until END for Image_Load;
 * writing sends WRITE, every Image_Lines line and END, and treats any reply but OK as failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace SMP328U04
{
	public abstract class 提示框 : Form
	{
		internal Button 确定 = new Button { Text = "确定", Location = new Point(50, 80) };

		protected 提示框(string title)
		{
			var 取消 = new Button { Text = "取消", Location = new Point(150, 80), DialogResult = DialogResult.Cancel };
			确定.Click += 确定_Click;
			Controls.AddRange(new Control[] { new Label { Text = "请连接并打开对讲机.\nConnect the radio and switch it on.", Location = new Point(20, 20), AutoSize = true }, 确定, 取消 });
			AcceptButton = 确定;
			CancelButton = 取消;
			ClientSize = new Size(280, 120);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = title;
		}

		protected abstract void Transfer(Form1 form, SerialPort port);

		private void 确定_Click(object sender, EventArgs e)
		{
			var form = My.MyProject.Forms.Form1;
			bool done = true;
			try
			{
				form.SerialPort1.Open();
				Transfer(form, form.SerialPort1);
			}
			catch (Exception)
			{
				done = false;
			}
			form.SerialPort1.Close();
			if (done)
				publicva.Msg("Done.", Text + "成功.");
			else
				publicva.Msg("Failed: check the port, the cable and the radio.", Text + "失败: 请检查端口, 数据线和对讲机.");
			Close();
		}
	}

	public class 读频提示框 : 提示框
	{
		public 读频提示框() : base("读频") { }

		protected override void Transfer(Form1 form, SerialPort port)
		{
			port.WriteLine("READ");
			var lines = new List<string>();
			for (string line; (line = port.ReadLine()) != "END";)
				lines.Add(line);
			form.Image_Load(lines.ToArray());
		}
	}

	public class 写频提示框 : 提示框
	{
		public 写频提示框() : base("写频") { }

		protected override void Transfer(Form1 form, SerialPort port)
		{
			port.WriteLine("WRITE");
			foreach (string line in form.Image_Lines())
				port.WriteLine(line);
			port.WriteLine("END");
			if (port.ReadLine() != "OK")
				throw new IOException();
		}
	}
}
