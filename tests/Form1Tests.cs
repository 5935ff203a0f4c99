/*
 * Drives the one shared Form1 as a user would, so tests that depend on the grid start with 新建.
 * Edit types into a cell and ends the edit. Refused runs the protected OnKeyPress by reflection
 * and reports whether the key was swallowed. Boxes runs an action while a 200 ms timer clicks OK
 * in transfer dialogs and closes and counts message boxes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SMP328U04;
using SMP328U04.My;
using Xunit;

public class Form1Tests
{
	static readonly Form1 F = MyProject.Forms.Form1;
	const string Empty = ",,,,,,,,,,";

	static Form1Tests()
	{
		F.Show();
	}

	// Runs act as a user would: clicks 确定 in a read/write dialog, closes each message box and counts them.
	static int Boxes(Action act)
	{
		int boxes = 0;
		var timer = new System.Windows.Forms.Timer { Interval = 200, Enabled = true };
		// Ticks run inside the modal loop of whatever dialog act opened, so the last open form is
		// the one blocking act; BeginInvoke lets the click happen after the tick returns.
		timer.Tick += (s, e) =>
		{
			var form = Application.OpenForms.Cast<Form>().Last();
			if (form is 提示框 dialog)
				dialog.BeginInvoke((Action)dialog.确定.PerformClick);
			else if (form.GetType().Name == "MessageBoxForm")
			{
				boxes++;
				form.Close();
			}
		};
		act();
		timer.Dispose();
		return boxes;
	}

	static int Edit(int row, int column, string text)
	{
		F.DataGridView1.CurrentCell = F.DataGridView1.Rows[row].Cells[column];
		F.DataGridView1.BeginEdit(true);
		F.DataGridView1.EditingControl.Text = text;
		return Boxes(() => F.DataGridView1.EndEdit());
	}

	static bool Refused(Control control, char key)
	{
		var e = new KeyPressEventArgs(key);
		typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		return e.Handled;
	}

	static string Row(int row) => F.Image_Lines()[row + 1];

	[Fact]
	public void Form1_loads_channel_rows_columns_and_port()
	{
		Assert.Equal(16, F.DataGridView1.Rows.Count);
		Assert.Equal(11, F.DataGridView1.Columns.Count);
		Assert.Equal(0, F.COMToolStripMenuItem.ComboBox.SelectedIndex);
		Assert.NotEmpty(F.ToolStripStatusLabel端口.Text);
		Assert.Equal(F.COMToolStripMenuItem.ComboBox.Text, F.ToolStripStatusLabel端口.Text);
		var combo = F.COMToolStripMenuItem.ComboBox;
		// A stale first entry and a last-item choice show that a click rebuilds the list yet keeps
		// the port by name; no selection then falls back to index 0.
		combo.Items.Insert(0, "gone");
		combo.SelectedIndex = combo.Items.Count - 1;
		string port = combo.Text;
		F.COMToolStripMenuItem.PerformClick();
		Assert.Equal(port, combo.Text);
		combo.SelectedIndex = -1;
		F.COMToolStripMenuItem.PerformClick();
		Assert.Equal(0, combo.SelectedIndex);
	}

	[Fact]
	public void Channel_entered_in_the_grid_gets_tx_and_defaults()
	{
		F.新建NToolStripMenuItem.PerformClick();
		Assert.Equal(0, Edit(0, 0, "430.1"));
		Assert.Equal("430.10000,430.10000,OFF,OFF,OFF,宽带,OFF,高,OFF,OFF,", Row(0));
	}

	[Fact]
	public void Frequency_out_of_range_or_emptied_clears_the_row()
	{
		F.新建NToolStripMenuItem.PerformClick();
		// 480 lies outside 400 to 470, so one warning appears and the row is emptied; emptying a
		// valid frequency clears it as well.
		Assert.Equal(1, Edit(1, 0, "480"));
		Assert.Equal(Empty, Row(1));
		Edit(1, 0, "400");
		Edit(1, 0, "");
		Assert.Equal(Empty, Row(1));
	}

	[Fact]
	public void Decode_tone_goes_to_an_unset_encode_and_a_dcs_code_stays()
	{
		F.新建NToolStripMenuItem.PerformClick();
		Edit(2, 0, "430.1");
		Edit(2, 2, "88.5");
		Edit(2, 2, "D023N");
		Assert.StartsWith("430.10000,430.10000,D023N,88.5,", Row(2));
	}

	[Fact]
	public void Alias_is_upper_case_and_a_comma_is_refused_with_one_message()
	{
		F.DataGridView1.CurrentCell = F.DataGridView1.Rows[0].Cells[10];
		F.DataGridView1.BeginEdit(true);
		var alias = (TextBox)F.DataGridView1.EditingControl;
		Assert.Equal(CharacterCasing.Upper, alias.CharacterCasing);
		Assert.False(Refused(alias, 'a'));
		// Two refused commas give one message, as F_KeyPress is set by the first; the single &
		// makes both calls run.
		Assert.Equal(1, Boxes(() => Assert.True(Refused(alias, ',') & Refused(alias, ','))));
		F.DataGridView1.EndEdit();
	}

	[Fact]
	public void Option_boxes_take_digits_and_one_point()
	{
		foreach (var box in new[] { F.TextBox接收频率, F.TextBox发射频率, F.TextBox差频值 })
		{
			box.Text = "1.5";
			Assert.True(Refused(box, 'a'));
			Assert.True(Refused(box, '.'));
			Assert.False(Refused(box, '5'));
		}
	}

	[Fact]
	public void Save_new_and_open_bring_the_table_back_and_a_short_file_empties_the_rest()
	{
		string file = Path.GetTempFileName();
		F.新建NToolStripMenuItem.PerformClick();
		Edit(0, 0, "430.1");
		Edit(5, 0, "470");
		F.TextBox接收频率.Text = "400";
		F.TextBox差频值.Text = "5";
		F.WriteLine_Text(file);
		string[] saved = File.ReadAllLines(file);
		Assert.Equal(new[] { "400,,5", Row(0) }, saved.Take(2));
		// One option line plus 16 rows; reading back only two lines empties the other 15 rows.
		Assert.Equal(17, saved.Length);
		F.新建NToolStripMenuItem.PerformClick();
		Assert.Equal(new[] { ",," }.Concat(Enumerable.Repeat(Empty, 16)), F.Image_Lines());
		F.ReadLine_Text(file);
		Assert.Equal(saved, F.Image_Lines());
		File.WriteAllLines(file, saved.Take(2));
		F.ReadLine_Text(file);
		Assert.Equal(saved.Take(2).Concat(Enumerable.Repeat(Empty, 15)), F.Image_Lines());
	}

	[Fact]
	public void Write_then_read_the_radio_and_fail_when_it_is_stopped()
	{
		string memory = Path.GetTempFileName();
		// radio.py answers on /dev/ttyUSB9 and keeps the written lines in the memory file, which
		// the asserts compare.
		var radio = Process.Start("python3", "../../../../stubs/radio.py /dev/ttyUSB9 " + memory);
		string[] written;
		try
		{
			SpinWait.SpinUntil(() => File.Exists("/dev/ttyUSB9"), 5000);
			F.SerialPort1.PortName = "/dev/ttyUSB9";
			F.新建NToolStripMenuItem.PerformClick();
			Edit(0, 0, "430.1");
			Edit(1, 0, "440");
			written = F.Image_Lines();
			Assert.Equal(1, Boxes(() => F.写频WToolStripMenuItem.PerformClick()));
			Assert.Equal(written, File.ReadAllLines(memory));
			F.新建NToolStripMenuItem.PerformClick();
			Assert.Equal(1, Boxes(() => F.读频RToolStripMenuItem.PerformClick()));
			Assert.Equal(written, F.Image_Lines());
		}
		finally
		{
			radio.Kill();
			radio.WaitForExit();
		}
		// With the script stopped, the read fails with one message and the grid keeps what the
		// last read loaded.
		Assert.Equal(1, Boxes(() => F.读频RToolStripMenuItem.PerformClick()));
		Assert.Equal(written, F.Image_Lines());
	}
}
