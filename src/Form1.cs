/*
 * Handles the main form's events: grid editing rules, key filters, serial port choice, painting
 * and the file and radio commands. A grid edit goes from EditingControlShowing, which hooks
 * Cells_KeyPress onto the editor, through that filter to CellEndEdit, which validates and fills
 * defaults with the Form1.Channel helpers. Menu commands first call EndEdit so a half-typed value
 * reaches the table before it is cleared, saved or sent. Toolbar buttons just click the menu
 * items.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SMP328U04
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Empties every cell of one row; an empty receive frequency is what the other handlers
		/// treat as an unused channel.
		/// </summary>
		public void Channel_Nop(int Ch_No)
		{
			DataGridView1.Rows[Ch_No].Cells["Column接收频率"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["Column发射频率"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["Column亚音频解码"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["Column亚音频编码"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["Column繁忙禁发"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["Column宽窄带"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["Column扫描添加"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["Column发射功率"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["Column倒频"].Value = "";
			DataGridView1.Rows[Ch_No].Cells["ColumnDTMF"].Value = "";
			 DataGridView1.Rows[Ch_No].Cells["Column信道别名"].Value = "";
		}
		private void DataGridView1_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			int Ch_No = DataGridView1.CurrentCell.RowIndex;
			int Index = DataGridView1.CurrentCell.ColumnIndex;
			// An emptied receive frequency clears the whole row, whatever column was edited; the
			// values are compared as strings, so a null cell in a fresh row counts as empty.
			if (Operators.ConditionalCompareObjectEqual(DataGridView1.Rows[Ch_No].Cells["Column接收频率"].Value, "", false))
			{
				Channel_CLR();
			}
			else
			{
				switch (Index)
				{
					// Receive column: with no transmit yet, a valid entry gets defaults and an
					// invalid one clears the row. For example, 430.1 copies 430.10000 to transmit
					// and sets every combo to its first item. With transmit already set, only the
					// receive cell changes.
					case 0:
						Input_Freq_culi("Column接收频率");
						if (Operators.ConditionalCompareObjectEqual(DataGridView1.Rows[Ch_No].Cells["Column发射频率"].Value, "", false))
						{
							if (F_Freq)
							{
								Channel_Reset();
							}
							else
							{
								Channel_CLR();
							}
						}
						break;
					case 1:
						Input_Freq_culi("Column发射频率");
						break;
					// Decode column: while encode still holds its first item OFF it copies the
					// decode value, so 88.5 fills both; once encode differs, later decode changes
					// leave it alone.
					case 2:
						if (Operators.ConditionalCompareObjectEqual(Column亚音频编码.Items[0], DataGridView1.Rows[Ch_No].Cells["Column亚音频编码"].Value, false))
						{
							DataGridView1.Rows[Ch_No].Cells["Column亚音频编码"].Value = DataGridView1.Rows[Ch_No].Cells["Column亚音频解码"].Value;
						}
						break;
					case 8:
						if (Operators.ConditionalCompareObjectEqual(DataGridView1.Rows[Ch_No].Cells["Column信道别名"].Value, "", false))
						{
							DataGridView1.Rows[Ch_No].Cells["Column信道别名"].Value = "";
						}
						break;
				}
			}
		}
		/// <summary>
		/// A click anywhere in an unused row moves to its receive cell and opens it for editing.
		/// </summary>
		private void DataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			int Ch_No = DataGridView1.CurrentCell.RowIndex;
			if (Operators.ConditionalCompareObjectEqual(DataGridView1.Rows[Ch_No].Cells["Column接收频率"].Value, "", false))
			{
				DataGridView1.CurrentCell = DataGridView1.Rows[Ch_No].Cells[0];
				DataGridView1.BeginEdit(true);
			}
		}
		private void DataGridView1_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control == null)
				return;
			if (DataGridView1.CurrentCell.ColumnIndex < 2)
			{
				DataGridViewTextBoxEditingControl e1;
				e1 = (DataGridViewTextBoxEditingControl)e.Control;
				// The grid reuses editing controls across cells, so removing before adding keeps
				// one Cells_KeyPress subscription per control.
				e1.KeyPress -= this.Cells_KeyPress;
				e1.KeyPress += this.Cells_KeyPress;
			}
			else if (DataGridView1.CurrentCell.ColumnIndex == 2 || DataGridView1.CurrentCell.ColumnIndex == 3)
			{
				// Tone columns get a typeable combo of at most five characters, so codes like
				// D023N can go in beside the listed tones.
				publicva.EditCellComboBox = (ComboBox)e.Control;
				ComboBox e2;
				e2 = (ComboBox)e.Control;
				e2.DropDownStyle = ComboBoxStyle.DropDown;
				e2.MaxLength = 5;
				e2.AutoCompleteCustomSource.Clear();
				e2.KeyPress -= this.Cells_KeyPress;
				e2.KeyPress += this.Cells_KeyPress;
			}
			else if (DataGridView1.CurrentCell.ColumnIndex == 10)
			{
				DataGridViewTextBoxEditingControl e3;
				e3 = (DataGridViewTextBoxEditingControl)e.Control;
				// Alias text is upper-cased and F_KeyPress is reset, allowing one refusal message
				// per alias edit.
				e3.CharacterCasing = CharacterCasing.Upper;
				publicva.F_KeyPress = false;
				e3.KeyPress -= this.Cells_KeyPress;
				e3.KeyPress += this.Cells_KeyPress;
			}
		}
		private void Cells_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (DataGridView1.CurrentCell.ColumnIndex == 10)
			{
                // Alias column: backspace, letters, digits and . + - * / # ? pass; any other key
                // is swallowed.
                if (e.KeyChar == (char)Keys.Back || char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '+' || e.KeyChar == '-' || e.KeyChar == '*' || e.KeyChar == '/' || e.KeyChar == '#' || e.KeyChar == '?')
				{
					e.Handled = false;
				}
				else
				{
					e.Handled = true;
					// Only the first refused key after the editor appeared shows a message; later
					// ones are dropped silently.
					if (publicva.F_KeyPress)
					{
					}
					else
					{
						if (publicva.Language == "en")
						{
							Interaction.MsgBox("Please enter the numbers and letters, special symbols + - * /?.", MsgBoxStyle.Information, publicva.Type);
						}
						else if (publicva.Language == "zh-CHS")
						{
							Interaction.MsgBox("请输入数字和字母,特殊符号+-*/?.", MsgBoxStyle.Information, publicva.Type);
						}
						publicva.F_KeyPress = true;
					}
				}
			}
			else if (char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
			{
				// Other editing columns take digits, backspace and the point.
				e.Handled = false;
			}
			else if (DataGridView1.CurrentCellAddress.X == 2 || DataGridView1.CurrentCellAddress.X == 3)
			{
				// Tone columns also take D, N and I, in upper case only; every other key there and
				// in the remaining columns is refused.
				if (e.KeyChar == 'D' || e.KeyChar == 'N' || e.KeyChar == 'I')
				{
					e.Handled = false;
				}
				else
				{
					e.Handled = true;
				}
			}
			else
			{
				e.Handled = true;
			}
		}
		private void TextBox发射频率_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
			{
				// A second point is refused: with "1.5" in the box, '.' is swallowed while '5'
				// passes. Letters never pass.
				if (e.KeyChar == '.' && TextBox发射频率.Text.Contains("."))
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
			}
			else
			{
				e.Handled = true;
			}
		}
		private void TextBox接收频率_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
			{
				if (e.KeyChar == '.' && TextBox接收频率.Text.Contains("."))
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
			}
			else
			{
				e.Handled = true;
			}
		}
		private void TextBox差频值_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
			{
				if (e.KeyChar == '.' && TextBox差频值.Text.Contains("."))
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
			}
			else
			{
				e.Handled = true;
			}
		}
		/// <summary>
		/// Appends port names without clearing the list; with none found it lists COM1, so index 0
		/// always exists.
		/// </summary>
		public void GetSerialPortNames()
		{
			foreach (string item in My.MyProject.Computer.Ports.SerialPortNames)
				COMToolStripMenuItem.ComboBox.Items.Add(item);
			if (COMToolStripMenuItem.ComboBox.Items.Count < 1)
				COMToolStripMenuItem.ComboBox.Items.Add("COM1");
		}
		private void COMToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            // Rebuilds the list on each click and keeps the earlier choice when its exact name is
            // still there, otherwise selects the first entry.
            string CO = COMToolStripMenuItem.ComboBox.Text;
			COMToolStripMenuItem.ComboBox.Items.Clear();
			 GetSerialPortNames();
			if ((-1 == COMToolStripMenuItem.ComboBox.FindStringExact(CO)))
			{
                COMToolStripMenuItem.ComboBox.SelectedIndex = 0;
			}
			else
			{
				COMToolStripMenuItem.ComboBox.SelectedIndex = COMToolStripMenuItem.ComboBox.FindStringExact(CO);
			}
			// The list is never empty and an index is always set above, so the checked cast never
			// sees -1.
			publicva.COM_SelectIndex = checked((uint)COMToolStripMenuItem.ComboBox.SelectedIndex);
        }
		 /// <summary>
		 /// SerialPort1 gets the chosen name only here, when the pointer leaves the combo, and once
		 /// from Form1_Load.
		 /// </summary>
		 private void COMToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
		{
			ToolStripStatusLabel端口.Text = COMToolStripMenuItem.ComboBox.Text;
			this.SerialPort1.PortName = COMToolStripMenuItem.ComboBox.Text;
		}
		private void GroupBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawLine(Pens.Black, 1, 7, 8, 7);
			// The top edge is drawn in two pieces, leaving a gap from x 8 to the caption width
			// plus 8 so the title is not crossed.
			e.Graphics.DrawLine(Pens.Black, e.Graphics.MeasureString(GroupBox1.Text, GroupBox1.Font).Width + 8.0f, 7, GroupBox1.Width - 2, 7);
			e.Graphics.DrawLine(Pens.Black, 1, 7, 1, GroupBox1.Height - 2);
			e.Graphics.DrawLine(Pens.Black, 1, GroupBox1.Height - 2, GroupBox1.Width - 2, GroupBox1.Height - 2);
			e.Graphics.DrawLine(Pens.Black, GroupBox1.Width - 2, 7, GroupBox1.Width - 2, GroupBox1.Height - 2);
		}
		/// <summary>
		/// Same frame as GroupBox1_Paint, sized to the channel group.
		/// </summary>
		private void GroupBox4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawLine(Pens.Black, 1, 7, 8, 7);
			e.Graphics.DrawLine(Pens.Black, e.Graphics.MeasureString(GroupBox4.Text, GroupBox4.Font).Width + 8.0f, 7, GroupBox4.Width - 2, 7);
			e.Graphics.DrawLine(Pens.Black, 1, 7, 1, GroupBox4.Height - 2);
			e.Graphics.DrawLine(Pens.Black, 1, GroupBox4.Height - 2, GroupBox4.Width - 2, GroupBox4.Height - 2);
			e.Graphics.DrawLine(Pens.Black, GroupBox4.Width - 2, 7, GroupBox4.Width - 2, GroupBox4.Height - 2);
		}
		private void DataGridView1_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
		{
			var B = new SolidBrush(DataGridView1.RowHeadersDefaultCellStyle.ForeColor);
			// Writes the one-based channel number into each row header, so row 0 shows 1.
			e.Graphics.DrawString((e.RowIndex + 1).ToString(), DataGridView1.DefaultCellStyle.Font, B, e.RowBounds.Location.X + 10.0f, e.RowBounds.Location.Y + 5.0f);
			B.Dispose();
        }
		 private void 读频RToolStripMenuItem_Click(object sender, System.EventArgs e)
		  {
            		   // EndEdit commits a cell still being typed. The flags are then cleared, and
            		   // the modal read dialog starts the transfer on OK.
            		   DataGridView1.EndEdit();
                        publicva.F_Debugging_Type = false;
			            publicva.F_Debugging = false;
     		
                        publicva.F_WriteParrword = false;
			            publicva.F_ReadParrword = false;
                        My.MyProject.Forms.读频提示框.ShowDialog(); 
          }

		private void 关于TCToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			My.MyProject.Forms.AboutBox关于.ShowDialog();
		}
		private void 写频WToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Ending the edit here is what gets an unfinished cell into the lines the write dialog
			// sends.
			DataGridView1.EndEdit();
			publicva.F_Debugging_Type = false;
			publicva.F_Debugging = false;
			 
			publicva.F_WriteParrword = false;
			publicva.F_ReadParrword = false;
			My.MyProject.Forms.写频提示框.ShowDialog();
		}
		 private void 新建NToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Rows stay in place; only the option boxes and the values of all CHSUM rows are
			// cleared.
			DataGridView1.EndEdit();
			Type_Option_Reset();
			for (int i = 0; i < CHSUM; i++)
				Channel_Nop(i);
		}
		 private void 打开OToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DataGridView1.EndEdit();
			 OpenFileDialog1.FileName = "";
			OpenFileDialog1.Filter = "f_save files (*.dac)|*.dac";
			OpenFileDialog1.InitialDirectory = "C:\\";
			OpenFileDialog1.RestoreDirectory = true;

			SaveFileDialog1.CreatePrompt = true;
			SaveFileDialog1.OverwritePrompt = true;

			// Cancelling leaves the table untouched; otherwise the file replaces options and rows
			// through Image_Load.
			if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				 ReadLine_Text(OpenFileDialog1.FileName);  
         }
		 private void 保存SToolStripMenuItem_Click(object sender, System.EventArgs e)
		  {
			DataGridView1.EndEdit();

			SaveFileDialog1.FileName = "";
			SaveFileDialog1.Title = "保存";
			SaveFileDialog1.Filter = "f_save files (*.dac)|*.dac";
			SaveFileDialog1.InitialDirectory = "C:\\";
			SaveFileDialog1.FilterIndex = 1;
			// OverwritePrompt asks before replacing a file and CreatePrompt before creating a new
			// one.
			SaveFileDialog1.CreatePrompt = true;
			SaveFileDialog1.OverwritePrompt = true;

			if (SaveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				WriteLine_Text(SaveFileDialog1.FileName);  
         }
         private void 退出XToolStripMenuItem_Click(object sender, System.EventArgs e)
		  {
            Close();
          }
		 private void ToolStripButton1_Click(object sender, System.EventArgs e)
		   {
                新建NToolStripMenuItem.PerformClick();
          }
		 private void ToolStripButton2_Click(object sender, System.EventArgs e)
		   {
                打开OToolStripMenuItem.PerformClick();
          }
		 private void ToolStripButton3_Click(object sender, System.EventArgs e)
		 { 
                保存SToolStripMenuItem.PerformClick();  
          }
		 private void ToolStripButton4_Click(object sender, System.EventArgs e)
		   {
             写频WToolStripMenuItem.PerformClick();
          }
		 private void ToolStripButton5_Click(object sender, System.EventArgs e)
		  {
             读频RToolStripMenuItem.PerformClick();
          }
    }
}
