using System;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace SMP328U04
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		internal ToolStripMenuItem 新建NToolStripMenuItem, 打开OToolStripMenuItem, 保存SToolStripMenuItem, 读频RToolStripMenuItem, 写频WToolStripMenuItem;
		internal ToolStripComboBox COMToolStripMenuItem = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		internal ToolStripStatusLabel ToolStripStatusLabel端口 = new ToolStripStatusLabel();
		internal GroupBox GroupBox1 = new GroupBox { Text = "选项", Dock = DockStyle.Top, Height = 55 };
		internal GroupBox GroupBox4 = new GroupBox { Text = "信道", Dock = DockStyle.Fill };
		internal DataGridView DataGridView1 = new DataGridView { AllowUserToAddRows = false, Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
		internal TextBox TextBox接收频率 = new TextBox(), TextBox发射频率 = new TextBox(), TextBox差频值 = new TextBox();
		internal DataGridViewComboBoxColumn Column亚音频编码;
		internal SerialPort SerialPort1 = new SerialPort { ReadTimeout = 3000, WriteTimeout = 3000, Encoding = Encoding.UTF8 };
		internal OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
		internal SaveFileDialog SaveFileDialog1 = new SaveFileDialog();

		public Form1()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			var MenuStrip1 = new MenuStrip();
			MenuStrip1.Items.AddRange(new ToolStripItem[] {
				new ToolStripMenuItem("文件(&F)", null,
					新建NToolStripMenuItem = new ToolStripMenuItem("新建(&N)", null, 新建NToolStripMenuItem_Click),
					打开OToolStripMenuItem = new ToolStripMenuItem("打开(&O)", null, 打开OToolStripMenuItem_Click),
					保存SToolStripMenuItem = new ToolStripMenuItem("保存(&S)", null, 保存SToolStripMenuItem_Click),
					new ToolStripMenuItem("退出(&X)", null, 退出XToolStripMenuItem_Click)),
				new ToolStripMenuItem("编程(&P)", null,
					读频RToolStripMenuItem = new ToolStripMenuItem("读频(&R)", null, 读频RToolStripMenuItem_Click),
					写频WToolStripMenuItem = new ToolStripMenuItem("写频(&W)", null, 写频WToolStripMenuItem_Click)),
				COMToolStripMenuItem,
				new ToolStripMenuItem("帮助(&H)", null, new ToolStripMenuItem("关于(&A)", null, 关于TCToolStripMenuItem_Click))});
			COMToolStripMenuItem.Click += COMToolStripMenuItem_Click;
			COMToolStripMenuItem.MouseLeave += COMToolStripMenuItem_MouseLeave;
			var ToolStrip1 = new ToolStrip();
			ToolStrip1.Items.AddRange(new ToolStripItem[] {
				new ToolStripButton("新建", null, ToolStripButton1_Click), new ToolStripButton("打开", null, ToolStripButton2_Click),
				new ToolStripButton("保存", null, ToolStripButton3_Click), new ToolStripButton("写频", null, ToolStripButton4_Click),
				new ToolStripButton("读频", null, ToolStripButton5_Click)});
			var StatusStrip1 = new StatusStrip();
			StatusStrip1.Items.Add(ToolStripStatusLabel端口);

			string[] tones = "OFF 67.0 69.3 71.9 74.4 77.0 79.7 82.5 85.4 88.5 91.5 94.8 97.4 100.0 103.5 107.2 110.9 114.8 118.8 123.0 127.3 131.8 136.5 141.3 146.2 151.4 156.7 159.8 162.2 165.5 167.9 171.3 173.8 177.3 179.9 183.5 186.2 189.9 192.8 196.6 199.5 203.5 206.5 210.7 218.1 225.7 229.1 233.6 241.8 250.3 254.1".Split(' ');
			DataGridView1.Columns.AddRange(TextColumn("Column接收频率"), TextColumn("Column发射频率"), ComboColumn("Column亚音频解码", tones),
				Column亚音频编码 = ComboColumn("Column亚音频编码", tones), ComboColumn("Column繁忙禁发", "OFF", "ON"), ComboColumn("Column宽窄带", "宽带", "窄带"),
				ComboColumn("Column扫描添加", "OFF", "ON"), ComboColumn("Column发射功率", "高", "低"), ComboColumn("Column倒频", "OFF", "ON"),
				ComboColumn("ColumnDTMF", "OFF", "ON"), TextColumn("Column信道别名"));
			DataGridView1.CellEndEdit += DataGridView1_CellEndEdit;
			DataGridView1.CellClick += DataGridView1_CellClick;
			DataGridView1.EditingControlShowing += DataGridView1_EditingControlShowing;
			DataGridView1.RowPostPaint += DataGridView1_RowPostPaint;
			GroupBox4.Controls.Add(DataGridView1);
			GroupBox4.Paint += GroupBox4_Paint;

			Box(TextBox接收频率, "接收频率", 10, TextBox接收频率_KeyPress);
			Box(TextBox发射频率, "发射频率", 220, TextBox发射频率_KeyPress);
			Box(TextBox差频值, "差频值", 430, TextBox差频值_KeyPress);
			GroupBox1.Paint += GroupBox1_Paint;

			Controls.AddRange(new Control[] { GroupBox4, GroupBox1, ToolStrip1, MenuStrip1, StatusStrip1 });
			MainMenuStrip = MenuStrip1;
			ClientSize = new Size(1000, 560);
			Text = "SMP328U04";
			Load += Form1_Load;
		}

		static DataGridViewTextBoxColumn TextColumn(string name)
		{
			return new DataGridViewTextBoxColumn { Name = name, HeaderText = name.Substring(6) };
		}

		static DataGridViewComboBoxColumn ComboColumn(string name, params string[] items)
		{
			var column = new DataGridViewComboBoxColumn { Name = name, HeaderText = name.Substring(6) };
			column.Items.AddRange(items);
			return column;
		}

		void Box(TextBox box, string label, int x, KeyPressEventHandler keyPress)
		{
			GroupBox1.Controls.Add(new Label { Text = label, Location = new Point(x, 24), AutoSize = true });
			box.Location = new Point(x + 70, 20);
			box.KeyPress += keyPress;
			GroupBox1.Controls.Add(box);
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			DataGridView1.Rows.Add(CHSUM);
			GetSerialPortNames();
			COMToolStripMenuItem.ComboBox.SelectedIndex = (int)publicva.COM_SelectIndex;
			COMToolStripMenuItem_MouseLeave(sender, e);
		}
	}
}
