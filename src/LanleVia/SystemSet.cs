/*
 * Shows a borderless system-settings dialog that copies the shared ClientRun.SystemConfig into its
 * controls on Load. On confirmation it writes the controls back into that same object, persists it
 * through SystemConfigSQL and closes. Save (button1) and skinButton1 both run one
 * validate-store-close path, while Cancel (button2) and the top close image only close. Load reads
 * the model field, which each constructor sets before the form can load. The window is dragged by
 * handing a press on its surface to Windows as a title-bar grab through two user32 calls.
 */
using CCWin;
using CCWin.SkinControl;
using Common.Data;
using Common.Model;
using LanleVia.Common;
using LanleVia.Controls;
using LanleVia.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LanleVia
{
    /// <summary>
    /// The caption properties set at the end of InitializeComponent (CaptionFont, CaptionHeight and
    /// others) come from this base class chain.
    /// </summary>
    public class SystemSet : BaseDpiHandler
    {
        private Action closeAction;
        /// <summary>
        /// Set by a press on the form surface and cleared by MouseUp or by the start of a drag.
        /// </summary>
        private bool IsMove;
        /// <summary>
        /// Persists the model; its only call is Update in button3_Click.
        /// </summary>
        private SystemConfigSQL bll;
        private SystemConfigModel model;

        /// <summary>
        /// Owns designer components and is released in Dispose.
        /// </summary>
        private IContainer components;

        private Label label1;

        private Button button1;

        private Label label2;

        private Label labelTopTitle;

        private PictureBox pictureBoxTopClose;

        private Button button2;

        private Label label8;

        private SkinComboBox comboBox2;

        private SkinCheckBox checkBox1;

        private SkinCheckBox checkBox2;

        private SkinButton skinButton1;

        private Label label3;

        private Label label5;

        private Label label6;

        private SkinComboBox comboBox1;

        private Label label7;

        private SkinCheckBox skinCheckBox1;

        private Label label9;

        private Label label10;

        private Label label11;

        private SkinRadioButton GpuAndOpenglButton;

        private SkinRadioButton Driect3dButton;

        private SkinRadioButton FFmepgButton;

        private SkinButton button3;

        private TextBoxUI textBox3;

        private TextBoxUI textBox2;

        private Label label12;

        private Label label13;

        private Label label14;

        private Label TipLabel;

        private PictureBox pictureBox1;

        private Panel TipPanel;

		[DllImport("user32", EntryPoint = "ReleaseCapture")]
		public static extern int ReleaseCapture();

		[DllImport("user32", EntryPoint = "SendMessage")]
		public static extern int SendMessage(IntPtr hwnd, int msg, int wp, int lp);

		/// <summary>
		/// First-time setup hides the Save button and relabels Cancel as "next step".
		/// </summary>
		public SystemSet(bool isfirstSeting = false)
		{
			this.InitializeComponent();
			this.MouseDown += new MouseEventHandler(this.SystemSet_MouseDown);
			this.MouseMove += new MouseEventHandler(this.SystemSet_MouseMove);
			this.MouseUp += new MouseEventHandler(this.SystemSet_MouseUp);
			this.bll = new SystemConfigSQL();
			// Edits go straight into the shared ClientRun.SystemConfig object rather than a copy,
			// so other readers of it see them.
			this.model = ClientRun.SystemConfig;
			// In this mode button2 still only calls close(), so going to the next step stores
			// nothing.
			if (isfirstSeting)
			{
				this.button1.Visible = false;
				this.button2.Text = "下一步";
			}
		}

		/// <summary>
		/// The supplied close callback is only stored here.
		/// </summary>
		public SystemSet(Action _closeAction)
		{
			this.InitializeComponent();
			this.MouseDown += new MouseEventHandler(this.SystemSet_MouseDown);
			this.MouseMove += new MouseEventHandler(this.SystemSet_MouseMove);
			this.MouseUp += new MouseEventHandler(this.SystemSet_MouseUp);
			this.bll = new SystemConfigSQL();
			this.model = ClientRun.SystemConfig;
			this.closeAction = _closeAction;
		}

		/// <summary>
		/// Only arms the drag; the drag itself begins on the next MouseMove.
		/// </summary>
		private void SystemSet_MouseDown(object sender, MouseEventArgs e)
		{
			this.IsMove = true;
		}

		private void SystemSet_MouseUp(object sender, MouseEventArgs e)
		{
			this.IsMove = false;
		}

		/// <summary>
		/// Drag starts only on a move after a press on the form's own surface. Child controls raise
		/// their own mouse events, so pressing on them does not drag.
		/// </summary>
		private void SystemSet_MouseMove(object sender, MouseEventArgs e)
		{
			// On a non-NT platform nothing happens and the flag stays set until MouseUp.
			if (this.IsMove && Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				// The move loop takes the button's release, so no MouseUp comes to clear the flag.
				this.IsMove = false;
				SystemSet.ReleaseCapture();
				// Sending 161 (WM_NCLBUTTONDOWN) with 2 (HTCAPTION) makes Windows treat the press
				// as a title-bar grab, so the borderless dialog moves with the mouse.
				// ReleaseCapture must run first, or the form keeps the mouse capture and the
				// system move loop never starts.
				SystemSet.SendMessage(base.Handle, 161, 2, 0);
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Save reuses the confirm path, so the same six-character checks apply.
			this.button3_Click(sender, e);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			this.close();
		}

		/// <summary>
		/// The control field named button3 is wired to the empty button3_Click_1; this method is
		/// reached through skinButton1 and button1.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			// The timing boxes keep their loaded text while disabled, so with click capture off a
			// stored value such as "12345" (five characters) still makes confirm return silently.
			if (this.textBox2.Text.Equals(string.Empty) || this.textBox3.Text.Equals(string.Empty))
			{
				return;
			}
			// Both click timing values must be exactly six characters. Otherwise the handler
			// returns without storing anything and the dialog stays open.
			if (this.textBox2.Text.Length != 6 || this.textBox3.Text.Length != 6)
			{
				return;
			}
			// textBox3 sits beside the double-click label, textBox2 beside the single-click label.
			this.model.DoubleClickZoom = this.textBox3.Text;
			this.model.ClickPotin = this.textBox2.Text;
			// Fields are written into the shared model before Update runs, so if Update throws,
			// the in-memory config already holds the new values and the dialog stays open.
			this.model.IsStartGpuAndOpengl = this.GpuAndOpenglButton.Checked;
			this.model.IsStartDriect3d = this.Driect3dButton.Checked;
			this.model.IsStartFFmepg = this.FFmepgButton.Checked;
			// Index 0 stores Stage and index 1 stores Stage + 1.
			this.model.BitRate = this.comboBox1.SelectedIndex + (int)LanleVia.Model.VideoDownLoadBitRateEnum.Stage;
			this.bll.Update(this.model);
			this.close();
		}

		private void SystemSet_Load(object sender, EventArgs e)
		{
			this.GpuAndOpenglButton.Checked = this.model.IsStartGpuAndOpengl;
			this.Driect3dButton.Checked = this.model.IsStartDriect3d;
			this.FFmepgButton.Checked = this.model.IsStartFFmepg;
			this.textBox3.Text = this.model.DoubleClickZoom;
			this.textBox2.Text = this.model.ClickPotin;
			// 视频画质：清晰度 VideoDownLoadBitRateEnum（流畅、高清），同 WPF 设置的下载清晰度
			this.comboBox1.Items.AddRange(new object[] { "流畅", "高清" });
			// Only a stored value equal to High selects index 1; any other value shows index 0.
			// Because Load runs once per form, the two items are added only once.
			this.comboBox1.SelectedIndex = this.model.BitRate == (int)LanleVia.Model.VideoDownLoadBitRateEnum.High ? 1 : 0;
		}

		/// <summary>
		/// Despite its name, this handler is attached to pictureBoxTopClose.Click.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			this.close();
		}

		/// <summary>
		/// Every close path goes through here; the return value is always true.
		/// </summary>
		public bool close()
		{
			base.Close();
			return true;
		}

		private void SystemSet_Paint(object sender, PaintEventArgs e)
		{
		}

		/// <summary>
		/// These empty handlers are subscribed in InitializeComponent, sometimes for other controls
		/// (label1 uses label7_Click, label7 uses label5_Click), so removing one means removing its
		/// subscription too.
		/// </summary>
		private void label3_Click(object sender, EventArgs e)
		{
		}

		private void label5_Click(object sender, EventArgs e)
		{
		}

		private void label7_Click(object sender, EventArgs e)
		{
		}

		private void SystemSet_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void button3_Click_1(object sender, EventArgs e)
		{
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Both timing boxes start disabled in the designer and become editable only while click
		/// capture is checked.
		/// </summary>
		private void skinCheckBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.skinCheckBox1.Checked)
			{
				this.textBox3.Enabled = true;
				this.textBox2.Enabled = true;
			}
			else
			{
				this.textBox3.Enabled = false;
				this.textBox2.Enabled = false;
			}
		}

		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void GpuAndOpenglButton_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void Driect3dButton_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void FFmepgButton_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void label12_Click(object sender, EventArgs e)
		{
		}

		private void label13_Click(object sender, EventArgs e)
		{
		}

		private void label14_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// TipLabel and TipPanel are shown on hover, but nothing shown here hides them again.
		/// </summary>
		private void checkBox1_MouseEnter(object sender, EventArgs e)
		{
			// TipPanel is a 2-pixel-wide strip placed just left of TipLabel, so the two appear
			// together as one tip.
			this.TipPanel.Visible = true;
			this.TipLabel.Visible = true;
			this.TipLabel.Text = "启用后,录屏如果出现问题再关闭";
		}

		protected override void Dispose(bool disposing)
		{
			// components is created at the start of InitializeComponent, so null means
			// initialization did not get that far.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places every control, subscribes the handlers above and sets the form
		/// borderless at a 900x640 client size. Layout is suspended until all controls are added,
		/// so it is computed once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SystemSet));
			this.label1 = new Label();
			this.button1 = new Button();
			this.label2 = new Label();
			this.labelTopTitle = new Label();
			this.pictureBoxTopClose = new PictureBox();
			this.button2 = new Button();
			this.label8 = new Label();
			this.comboBox2 = new SkinComboBox();
			this.checkBox1 = new SkinCheckBox();
			this.checkBox2 = new SkinCheckBox();
			this.skinButton1 = new SkinButton();
			this.label3 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.comboBox1 = new SkinComboBox();
			this.label7 = new Label();
			this.skinCheckBox1 = new SkinCheckBox();
			this.label9 = new Label();
			this.label10 = new Label();
			this.label11 = new Label();
			this.GpuAndOpenglButton = new SkinRadioButton();
			this.Driect3dButton = new SkinRadioButton();
			this.FFmepgButton = new SkinRadioButton();
			this.button3 = new SkinButton();
			this.textBox3 = new TextBoxUI();
			this.textBox2 = new TextBoxUI();
			this.label12 = new Label();
			this.label13 = new Label();
			this.label14 = new Label();
			this.TipLabel = new Label();
			this.pictureBox1 = new PictureBox();
			this.TipPanel = new Panel();
			((ISupportInitialize)this.pictureBoxTopClose).BeginInit();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft YaHei UI", 10f);
			this.label1.ForeColor = System.Drawing.Color.FromArgb(30, 29, 69);
			this.label1.Location = new Point(431, 211);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(189, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "影响地面问题的解决";
			this.label1.Click += new EventHandler(this.label7_Click);
			this.button1.BackColor = System.Drawing.Color.FromArgb(107, 103, 249);
			this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(107, 103, 249);
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatStyle = FlatStyle.Flat;
			this.button1.Font = new System.Drawing.Font("Microsoft YaHei UI", 11f, FontStyle.Bold);
			this.button1.ForeColor = System.Drawing.Color.White;
			this.button1.Location = new Point(761, 562);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 30);
			this.button1.TabIndex = 184;
			this.button1.Text = "保存";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft YaHei UI", 23.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.label2.ForeColor = System.Drawing.Color.FromArgb(29, 29, 68);
			this.label2.Location = new Point(27, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(126, 47);
			this.label2.TabIndex = 187;
			this.label2.Text = "设置";
			this.labelTopTitle.AutoSize = true;
			this.labelTopTitle.Font = new System.Drawing.Font("Microsoft YaHei UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.labelTopTitle.ForeColor = System.Drawing.Color.FromArgb(34, 30, 72);
			this.labelTopTitle.Location = new Point(350, 11);
			this.labelTopTitle.Name = "labelTopTitle";
			this.labelTopTitle.Size = new System.Drawing.Size(63, 21);
			this.labelTopTitle.TabIndex = 45;
			this.labelTopTitle.Text = "系统设置";
			this.pictureBoxTopClose.BackColor = System.Drawing.Color.FromArgb(242, 243, 245);
			this.pictureBoxTopClose.Cursor = Cursors.Hand;
			this.pictureBoxTopClose.Image = Resources.close;
			this.pictureBoxTopClose.Location = new Point(873, 10);
			this.pictureBoxTopClose.Name = "pictureBoxTopClose";
			this.pictureBoxTopClose.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxTopClose.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBoxTopClose.TabIndex = 46;
			this.pictureBoxTopClose.TabStop = false;
			this.pictureBoxTopClose.Click += new EventHandler(this.pictureBox1_Click);
			this.button2.BackColor = System.Drawing.Color.White;
			this.button2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(216, 217, 223);
			this.button2.FlatStyle = FlatStyle.Flat;
			this.button2.Font = new System.Drawing.Font("Microsoft YaHei UI", 11f, FontStyle.Bold);
			this.button2.ForeColor = System.Drawing.Color.FromArgb(30, 30, 69);
			this.button2.Location = new Point(639, 562);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(88, 31);
			this.button2.TabIndex = 189;
			this.button2.Text = "取消";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft YaHei UI", 12f, FontStyle.Bold);
			this.label8.ForeColor = System.Drawing.Color.FromArgb(30, 30, 69);
			this.label8.Location = new Point(25, 62);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(84, 23);
			this.label8.TabIndex = 190;
			this.label8.Text = "系统设置";
			this.comboBox2.BackColor = System.Drawing.Color.FromArgb(243, 243, 245);
			this.comboBox2.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Location = new Point(215, 142);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(179, 29);
			this.comboBox2.TabIndex = 191;
			this.checkBox1.AutoSize = true;
			this.checkBox1.DrawMotion = true;
			this.checkBox1.ForeColor = System.Drawing.Color.FromArgb(11, 5, 5);
			this.checkBox1.Location = new Point(662, 211);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(75, 21);
			this.checkBox1.SkinTxtColor = System.Drawing.Color.FromArgb(11, 5, 5);
			this.checkBox1.TabIndex = 192;
			this.checkBox1.Text = "原始录屏";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
			this.checkBox1.MouseEnter += new EventHandler(this.checkBox1_MouseEnter);
			this.checkBox2.AutoSize = true;
			this.checkBox2.DrawMotion = true;
			this.checkBox2.Enabled = false;
			this.checkBox2.ForeColor = System.Drawing.Color.FromArgb(11, 5, 5);
			this.checkBox2.Location = new Point(662, 161);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(63, 21);
			this.checkBox2.SkinTxtColor = System.Drawing.Color.FromArgb(11, 5, 5);
			this.checkBox2.TabIndex = 193;
			this.checkBox2.Text = "自动播放";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
			this.skinButton1.BaseColor = System.Drawing.Color.FromArgb(107, 103, 249);
			this.skinButton1.BorderColor = System.Drawing.Color.FromArgb(107, 103, 249);
			this.skinButton1.DownBack = null;
			this.skinButton1.Font = new System.Drawing.Font("微软雅黑", 9f);
			this.skinButton1.InnerBorderColor = System.Drawing.Color.FromArgb(107, 103, 249);
			this.skinButton1.Location = new Point(986, 734);
			this.skinButton1.Margin = new Padding(0);
			this.skinButton1.MouseBack = null;
			this.skinButton1.Name = "skinButton1";
			this.skinButton1.NormlBack = null;
			this.skinButton1.Palace = true;
			this.skinButton1.Size = new System.Drawing.Size(92, 31);
			this.skinButton1.TabIndex = 137;
			this.skinButton1.Text = "确定";
			this.skinButton1.Click += new EventHandler(this.button3_Click);
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft YaHei UI", 10f);
			this.label3.ForeColor = System.Drawing.Color.FromArgb(30, 29, 69);
			this.label3.Location = new Point(27, 141);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(126, 23);
			this.label3.TabIndex = 194;
			this.label3.Text = "添加二维码水印";
			this.label3.Click += new EventHandler(this.label3_Click);
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft YaHei UI", 10f);
			this.label5.ForeColor = System.Drawing.Color.FromArgb(30, 29, 69);
			this.label5.Location = new Point(27, 211);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(126, 23);
			this.label5.TabIndex = 196;
			this.label5.Text = "视频画质";
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft YaHei UI", 12f, FontStyle.Bold);
			this.label6.ForeColor = System.Drawing.Color.FromArgb(30, 30, 69);
			this.label6.Location = new Point(25, 276);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(84, 23);
			this.label6.TabIndex = 197;
			this.label6.Text = "录屏设置";
			this.comboBox1.BackColor = System.Drawing.Color.FromArgb(243, 243, 245);
			this.comboBox1.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new Point(215, 208);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(179, 29);
			this.comboBox1.TabIndex = 198;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Microsoft YaHei UI", 10f);
			this.label7.ForeColor = System.Drawing.Color.Gray;
			this.label7.Location = new Point(29, 173);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 23);
			this.label7.TabIndex = 199;
			this.label7.Text = "无";
			this.label7.Click += new EventHandler(this.label5_Click);
			this.skinCheckBox1.AutoSize = true;
			this.skinCheckBox1.DrawMotion = true;
			this.skinCheckBox1.ForeColor = System.Drawing.Color.FromArgb(11, 5, 5);
			this.skinCheckBox1.Location = new Point(28, 500);
			this.skinCheckBox1.Name = "skinCheckBox1";
			this.skinCheckBox1.Size = new System.Drawing.Size(93, 21);
			this.skinCheckBox1.SkinTxtColor = System.Drawing.Color.FromArgb(11, 5, 5);
			this.skinCheckBox1.TabIndex = 200;
			this.skinCheckBox1.Text = "启用点击捕获";
			this.skinCheckBox1.UseVisualStyleBackColor = true;
			this.skinCheckBox1.CheckedChanged += new EventHandler(this.skinCheckBox1_CheckedChanged);
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft YaHei UI", 10f);
			this.label9.ForeColor = System.Drawing.Color.FromArgb(30, 29, 69);
			this.label9.Location = new Point(26, 562);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(126, 23);
			this.label9.TabIndex = 202;
			this.label9.Text = " 双击时间段 :";
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft YaHei UI", 10f);
			this.label10.ForeColor = System.Drawing.Color.FromArgb(30, 29, 69);
			this.label10.Location = new Point(29, 607);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(126, 23);
			this.label10.TabIndex = 203;
			this.label10.Text = " 单击时间段 :";
			this.label10.Click += new EventHandler(this.label13_Click);
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Microsoft YaHei UI", 10f);
			this.label11.ForeColor = System.Drawing.Color.FromArgb(30, 29, 69);
			this.label11.Location = new Point(29, 459);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(63, 23);
			this.label11.TabIndex = 204;
			this.label11.Text = "点击设置";
			this.GpuAndOpenglButton.AutoSize = true;
			this.GpuAndOpenglButton.DrawMotion = true;
			this.GpuAndOpenglButton.ForeColor = System.Drawing.Color.FromArgb(10, 10, 10);
			this.GpuAndOpenglButton.Location = new Point(120, 42);
			this.GpuAndOpenglButton.Name = "GpuAndOpenglButton";
			this.GpuAndOpenglButton.Size = new System.Drawing.Size(103, 21);
			this.GpuAndOpenglButton.SkinTxtColor = System.Drawing.Color.FromArgb(10, 10, 10);
			this.GpuAndOpenglButton.TabIndex = 205;
			this.GpuAndOpenglButton.TabStop = true;
			this.GpuAndOpenglButton.Text = "GPU和OpenGl";
			this.GpuAndOpenglButton.UseVisualStyleBackColor = true;
			this.GpuAndOpenglButton.CheckedChanged += new EventHandler(this.GpuAndOpenglButton_CheckedChanged);
			this.Driect3dButton.AutoSize = true;
			this.Driect3dButton.DrawMotion = true;
			this.Driect3dButton.ForeColor = System.Drawing.Color.FromArgb(10, 10, 10);
			this.Driect3dButton.Location = new Point(121, 71);
			this.Driect3dButton.Name = "Driect3dButton";
			this.Driect3dButton.Size = new System.Drawing.Size(83, 21);
			this.Driect3dButton.SkinTxtColor = System.Drawing.Color.FromArgb(10, 10, 10);
			this.Driect3dButton.TabIndex = 206;
			this.Driect3dButton.TabStop = true;
			this.Driect3dButton.Text = "DX12录制";
			this.Driect3dButton.UseVisualStyleBackColor = true;
			this.Driect3dButton.CheckedChanged += new EventHandler(this.Driect3dButton_CheckedChanged);
			this.FFmepgButton.AutoSize = true;
			this.FFmepgButton.DrawMotion = true;
			this.FFmepgButton.ForeColor = System.Drawing.Color.FromArgb(10, 10, 10);
			this.FFmepgButton.Location = new Point(261, 71);
			this.FFmepgButton.Name = "FFmepgButton";
			this.FFmepgButton.Size = new System.Drawing.Size(83, 21);
			this.FFmepgButton.SkinTxtColor = System.Drawing.Color.FromArgb(10, 10, 10);
			this.FFmepgButton.TabIndex = 207;
			this.FFmepgButton.TabStop = true;
			this.FFmepgButton.Text = "FFmepg软件录制";
			this.FFmepgButton.UseVisualStyleBackColor = true;
			this.FFmepgButton.CheckedChanged += new EventHandler(this.FFmepgButton_CheckedChanged);
			this.button3.BackColor = System.Drawing.Color.White;
			this.button3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(216, 217, 223);
			this.button3.FlatStyle = FlatStyle.Flat;
			this.button3.Font = new System.Drawing.Font("Microsoft YaHei UI", 11f, FontStyle.Bold);
			this.button3.ForeColor = System.Drawing.Color.FromArgb(30, 30, 69);
			this.button3.Location = new Point(173, 650);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(183, 31);
			this.button3.TabIndex = 210;
			this.button3.Text = "修改快捷键";
			this.button3.UseVisualStyleBackColor = false;
			this.button3.Click += new EventHandler(this.button3_Click_1);
			this.textBox3.Background = System.Drawing.Color.FromArgb(246, 246, 248);
			this.textBox3.BorderColor = System.Drawing.Color.Transparent;
			this.textBox3.Enabled = false;
			this.textBox3.Font = new System.Drawing.Font("Microsoft YaHei UI", 11f, FontStyle.Italic);
			this.textBox3.ForeColor = System.Drawing.Color.FromArgb(107, 103, 249);
			this.textBox3.Location = new Point(189, 540);
			this.textBox3.Margin = new Padding(1);
			this.textBox3.Name = "textBox3";
			this.textBox3.Padding = new Padding(2);
			this.textBox3.PasswordChar = '\0';
			this.textBox3.Radius = 5;
			this.textBox3.Size = new System.Drawing.Size(167, 28);
			this.textBox3.TabIndex = 212;
			this.textBox3.TextMargin = new Padding(10, 2, 2, 2);
			this.textBox2.Background = System.Drawing.Color.FromArgb(246, 246, 248);
			this.textBox2.BorderColor = System.Drawing.Color.Transparent;
			this.textBox2.Enabled = false;
			this.textBox2.Font = new System.Drawing.Font("Microsoft YaHei UI", 11f, FontStyle.Italic);
			this.textBox2.ForeColor = System.Drawing.Color.FromArgb(107, 103, 249);
			this.textBox2.Location = new Point(189, 600);
			this.textBox2.Margin = new Padding(1);
			this.textBox2.Name = "textBox2";
			this.textBox2.Padding = new Padding(2);
			this.textBox2.PasswordChar = '\0';
			this.textBox2.Radius = 5;
			this.textBox2.Size = new System.Drawing.Size(167, 28);
			this.textBox2.TabIndex = 213;
			this.textBox2.TextMargin = new Padding(10, 2, 2, 2);
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f);
			this.label12.ForeColor = System.Drawing.Color.Gray;
			this.label12.Location = new Point(396, 241);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(235, 23);
			this.label12.TabIndex = 214;
			this.label12.Text = "启用后,录屏出现问题再关闭";
			this.label12.Visible = false;
			this.label12.Click += new EventHandler(this.label12_Click);
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f);
			this.label13.ForeColor = System.Drawing.Color.Gray;
			this.label13.Location = new Point(366, 175);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(392, 23);
			this.label13.TabIndex = 215;
			this.label13.Text = "任一程序需要捕获直播内容与本程序同步(微信,windows相机需要开启)";
			this.label13.Visible = false;
			this.label13.Click += new EventHandler(this.label13_Click);
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f);
			this.label14.ForeColor = System.Drawing.Color.Gray;
			this.label14.Location = new Point(291, 107);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(560, 23);
			this.label14.TabIndex = 216;
			this.label14.Text = "如果用微信测试,保持微信相机开着,用OpenGl录制模式,选择unity窗口录制,直播会被隐藏,观众仍可见";
			this.label14.Visible = false;
			this.TipLabel.AutoSize = true;
			this.TipLabel.BackColor = System.Drawing.Color.SlateGray;
			this.TipLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9f);
			this.TipLabel.ForeColor = System.Drawing.Color.White;
			this.TipLabel.Location = new Point(640, 376);
			this.TipLabel.Name = "TipLabel";
			this.TipLabel.Size = new System.Drawing.Size(234, 23);
			this.TipLabel.TabIndex = 217;
			this.TipLabel.Text = " 启用后,录屏出现问题再关闭 ";
			this.TipLabel.Visible = false;
			this.pictureBox1.AccessibleRole = AccessibleRole.None;
			this.pictureBox1.Image = Resources.QrCodePdf;
			this.pictureBox1.Location = new Point(430, 131);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(109, 80);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 219;
			this.pictureBox1.TabStop = false;
			this.TipPanel.AutoSize = true;
			this.TipPanel.BackColor = System.Drawing.Color.SlateGray;
			this.TipPanel.ForeColor = System.Drawing.Color.White;
			this.TipPanel.Location = new Point(636, 300);
			this.TipPanel.Name = "TipPanel";
			this.TipPanel.Size = new System.Drawing.Size(2, 125);
			this.TipPanel.TabIndex = 220;
			this.TipPanel.Visible = false;
			base.AcceptButton = this.button1;
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 18f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(242, 243, 245);
			this.CaptionFont = new System.Drawing.Font("黑体", 8.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.CaptionGradient = true;
			this.CaptionGradientColor = System.Drawing.Color.FromArgb(91, 122, 166);
			this.CaptionHeight = 32;
			this.ClientSize = new System.Drawing.Size(900, 640);
			base.ControlBox = false;
			base.Controls.Add(this.TipPanel);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.TipLabel);
			base.Controls.Add(this.label14);
			base.Controls.Add(this.label13);
			base.Controls.Add(this.label12);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.textBox3);
			base.Controls.Add(this.button3);
			base.Controls.Add(this.Driect3dButton);
			base.Controls.Add(this.FFmepgButton);
			base.Controls.Add(this.GpuAndOpenglButton);
			base.Controls.Add(this.label11);
			base.Controls.Add(this.label10);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.checkBox2);
			base.Controls.Add(this.skinCheckBox1);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.comboBox1);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.comboBox2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.labelTopTitle);
			base.Controls.Add(this.pictureBoxTopClose);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.label8);
			base.Controls.Add(this.checkBox1);
			this.Font = new System.Drawing.Font("微软雅黑", 12f);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Location = new Point(255, 22);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(900, 600);
			base.Name = "SystemSet";
			this.ShowDrawIcon = false;
			this.Text = "系统设置";
			base.FormClosing += new FormClosingEventHandler(this.SystemSet_FormClosing);
			base.Load += new EventHandler(this.SystemSet_Load);
			base.Paint += new PaintEventHandler(this.SystemSet_Paint);
			((ISupportInitialize)this.pictureBoxTopClose).EndInit();
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
