/*
 * Validates grid frequencies and turns the table into text lines and back. Input_Freq_culi leaves
 * its verdict in F_Freq for the edit handler. Image_Lines writes the three option boxes as line
 * one and each row as comma-joined cells, and Image_Load reverses this for both .dac files and the
 * radio link.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SMP328U04
{
	public partial class Form1
	{
		public const int CHSUM = 16;
		public bool F_Freq;

		public void Input_Freq_culi(string column)
		{
			var cell = DataGridView1.CurrentRow.Cells[column];
			// Accepts 400 to 470 inclusive, parsed in invariant culture: "430.1" becomes
			// "430.10000", while "480" or text empties the cell and warns.
			F_Freq = double.TryParse(System.Convert.ToString(cell.Value), NumberStyles.Float, CultureInfo.InvariantCulture, out double freq) && freq >= 400 && freq <= 470;
			if (F_Freq)
			{
				cell.Value = freq.ToString("0.00000", CultureInfo.InvariantCulture);
			}
			else
			{
				cell.Value = "";
				publicva.Msg("Please enter a frequency from 400 to 470 MHz.", "请输入400-470MHz之间的频率.");
			}
		}

		public void Channel_Reset()
		{
			var row = DataGridView1.CurrentRow;
			row.Cells[1].Value = row.Cells[0].Value;
			// Columns 2 to 9 are the combo columns; each gets its first item, such as OFF, 宽带 or
			// 高.
			for (int i = 2; i < 10; i++)
				row.Cells[i].Value = ((DataGridViewComboBoxColumn)DataGridView1.Columns[i]).Items[0];
			row.Cells[10].Value = "";
		}

		public void Channel_CLR()
		{
			Channel_Nop(DataGridView1.CurrentCell.RowIndex);
		}

		public void Type_Option_Reset()
		{
			TextBox接收频率.Text = TextBox发射频率.Text = TextBox差频值.Text = "";
		}

		public string[] Image_Lines()
		{
			var lines = new List<string> { string.Join(",", TextBox接收频率.Text, TextBox发射频率.Text, TextBox差频值.Text) };
			foreach (DataGridViewRow row in DataGridView1.Rows)
				lines.Add(string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value)));
			return lines.ToArray();
		}

		public void Image_Load(string[] lines)
		{
			string[] options = lines[0].Split(',');
			TextBox接收频率.Text = options[0];
			TextBox发射频率.Text = options[1];
			TextBox差频值.Text = options[2];
			for (int i = 0; i < CHSUM; i++)
			{
				// Split stops at the column count, so extra commas stay in the alias cell; rows
				// past the last line are emptied.
				if (i + 1 < lines.Length)
					DataGridView1.Rows[i].SetValues(lines[i + 1].Split(new[] { ',' }, DataGridView1.ColumnCount));
				else
					Channel_Nop(i);
			}
		}

		public void WriteLine_Text(string FileName)
		{
			File.WriteAllLines(FileName, Image_Lines());
		}

		public void ReadLine_Text(string FileName)
		{
			Image_Load(File.ReadAllLines(FileName));
		}
	}
}
