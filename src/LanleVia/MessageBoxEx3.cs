/*
 * Shows a dialog with a message and one or two skinned buttons, choosing the button layout at load
 * time from the MessageBoxButtons value passed to the constructor. The constructor stores the text
 * and button set and places the window either at a point supplied by Program.ScreenConfig or at
 * the middle of the screen. The Load handler then restyles the buttons, and for OK alone it hides
 * the second button and resizes the panel and window. A click on the first button, the second
 * button or the picture box sets DialogResult to OK, Cancel or Abort and closes the form, so the
 * caller reads the outcome from DialogResult.
 */
#pragma warning disable CA1303
using CCWin;
using CCWin.SkinClass;
using CCWin.SkinControl;
using LanleVia.Common;

using System.Drawing;
using System.Windows.Forms;

namespace LanleVia
{
    /// <summary>
    /// Dialog form built on BaseDpiHandler whose controls are created in InitializeComponent and
    /// adjusted in MessageBoxEx_Load.
    /// </summary>
    public class MessageBoxEx3 : BaseDpiHandler
    {
        /// <summary>
        /// Read only in MessageBoxEx_Load, so a change made after the form has loaded does not
        /// alter the buttons.
        /// </summary>
        private MessageBoxButtons button;
        private string auq;

        /// <summary>
        /// InitializeComponent has to run first, because label1 is null until it creates the
        /// controls.
        /// </summary>
        public MessageBoxEx3(string context, MessageBoxButtons _button, bool centerScreen = false)
        {
            InitializeComponent();
            label1.Text = context;
            button = _button;

            // Manual placement lets the Location assigned below take effect instead of the default
            // start position.
            this.StartPosition = FormStartPosition.Manual;
            //在屏幕a,b坐标处显示窗口
            if (centerScreen == false)
            {
                Location = Program.ScreenConfig.GetPoint(this);
            }
            else
            {
                // Only the width and height of the screen bounds are used; for example, a 1920 by
                // 1080 screen and a 600 by 250 window give (960 - 300, 540 - 125) = (660, 415).
                var scr = Screen.GetBounds(this);
                Location = new Point(scr.Width / 2 - Size.Width / 2, scr.Height / 2 - Size.Height / 2);
            }
        }

        /// <summary>
        /// Reads and writes the message label directly, so the text can be changed after
        /// construction.
        /// </summary>
        public string ContentText
        {
            get => label1.Text;
            set => label1.Text = value;
        }

        /// <summary>
        /// Applies the same look to the buttons as the designer does, plus the caption for the
        /// chosen button set; any value not listed in the switch leaves the designer settings as
        /// they are.
        /// </summary>
        private void MessageBoxEx_Load(object sender, System.EventArgs e)
        {
            switch (button)
            {
                // skinButton2 keeps its designer caption and style here, so OKCancel shows both
                // buttons.
                case MessageBoxButtons.OK:
                case MessageBoxButtons.OKCancel:
                    skinButton1.ArtTextStyle = ArtTextStyle.Custom;
                    skinButton1.ColorCustom = Color.FromArgb(64, 64, 64);
                    skinButton1.BackColor = Color.WhiteSmoke;
                    skinButton1.Dock = DockStyle.Fill;
                    skinButton1.Location = new Point(0, 0);
                    skinButton1.Size = new Size(46, 32);
                    skinButton1.BorderColor = Color.FromArgb(205, 205, 205);
                    skinButton1.Font = new Font("微软雅黑", 10);
                    skinButton1.TextAlign = ContentAlignment.MiddleCenter;
                    skinButton1.DrawType = DrawStyle.Rect;
                    skinButton1.Text = "确定";
                    skinButton1.MouseEnterBackColor2 = Color.FromArgb(181, 217, 232);
                    skinButton1.MouseDownBackColor2 = Color.FromArgb(19, 161, 14);
                    skinButton1.MouseDownBackColor = Color.FromArgb(19, 161, 14);
                    skinButton1.MouseDownBackColor2 = Color.FromArgb(19, 161, 14);
                    skinButton1.ControlState = ControlState.Normal;
                    skinButton1.MouseEnterBackColor = Color.FromArgb(239, 249, 251);
                    skinButton1.DownBack = null;
                    skinButton1.MouseBack = null;
                    skinButton1.NormlBack = null;
                    skinButton1.InheritedReduceSize = false;
                    skinButton1.SelectedBackColor = Color.FromArgb(239, 249, 251);
                    skinButton1.SelectedBackColor2 = Color.FromArgb(181, 217, 232);
                    skinButton1.UseCustomBackColor = true;
                    skinButton1.UseVisualStyleBackColor = false;

                    // For OK alone the second button is hidden, the first button is docked right,
                    // the panel is set to 59 by 38 (46 + 13) and the client area becomes 587 by
                    // 225.
                    if (button == MessageBoxButtons.OK)
                    {
                        skinButton2.Visible = false;
                        skinButton1.Dock = DockStyle.Right;
                        panel1.Size = new Size(skinButton1.Size.Width + 13, 38);
                        ClientSize = new Size(587, 225);
                    }
                    break;
                // Every set in this group shows only two buttons, even those with three choices,
                // and the click handlers still return OK and Cancel rather than Yes, No, Retry or
                // Abort.
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.YesNoCancel:
                case MessageBoxButtons.RetryCancel:
                case MessageBoxButtons.AbortRetryIgnore:
                    skinButton1.ArtTextStyle = ArtTextStyle.Custom;
                    skinButton1.ColorCustom = Color.FromArgb(64, 64, 64);
                    skinButton1.BackColor = Color.WhiteSmoke;
                    skinButton1.Dock = DockStyle.Fill;
                    skinButton1.Location = new Point(351, 0);
                    skinButton1.Size = new Size(46, 32);
                    skinButton1.BorderColor = Color.FromArgb(205, 205, 205);
                    skinButton1.Font = new Font("微软雅黑", 10);
                    skinButton1.TextAlign = ContentAlignment.MiddleCenter;
                    skinButton1.DrawType = DrawStyle.Rect;
                    skinButton1.Text = "是";
                    skinButton1.MouseEnterBackColor2 = Color.FromArgb(181, 217, 232);
                    skinButton1.MouseDownBackColor2 = Color.FromArgb(19, 161, 14);
                    skinButton1.MouseDownBackColor = Color.FromArgb(19, 161, 14);
                    skinButton1.MouseDownBackColor2 = Color.FromArgb(19, 161, 14);
                    skinButton1.ControlState = ControlState.Normal;
                    skinButton1.MouseEnterBackColor = Color.FromArgb(239, 249, 251);
                    skinButton1.DownBack = null;
                    skinButton1.MouseBack = null;
                    skinButton1.NormlBack = null;
                    skinButton1.InheritedReduceSize = false;
                    skinButton1.SelectedBackColor = Color.FromArgb(239, 249, 251);
                    skinButton1.SelectedBackColor2 = Color.FromArgb(181, 217, 232);
                    skinButton1.UseCustomBackColor = true;
                    skinButton1.UseVisualStyleBackColor = false;

                    // The second button is docked right and gets its own caption; the first button
                    // is docked Fill, so it takes the rest of the panel.
                    skinButton2.ArtTextStyle = ArtTextStyle.Custom;
                    skinButton2.ColorCustom = Color.FromArgb(64, 64, 64);
                    skinButton2.BackColor = Color.WhiteSmoke;
                    skinButton2.Dock = DockStyle.Right;
                    skinButton2.Location = new Point(53, 0);
                    skinButton2.Size = new Size(46, 32);
                    skinButton2.BorderColor = Color.FromArgb(205, 205, 205);
                    skinButton2.Font = new Font("微软雅黑", 10);
                    skinButton2.TextAlign = ContentAlignment.MiddleCenter;
                    skinButton2.DrawType = DrawStyle.Rect;
                    skinButton2.Text = "否";
                    skinButton2.MouseEnterBackColor2 = Color.FromArgb(181, 217, 232);
                    skinButton2.MouseDownBackColor2 = Color.FromArgb(19, 161, 14);
                    skinButton2.MouseDownBackColor = Color.FromArgb(19, 161, 14);
                    skinButton2.MouseDownBackColor2 = Color.FromArgb(19, 161, 14);
                    skinButton2.MouseEnterBackColor = Color.FromArgb(239, 249, 251);
                    skinButton2.DownBack = null;
                    skinButton2.MouseBack = null;
                    skinButton2.NormlBack = null;
                    skinButton2.InheritedReduceSize = false;
                    skinButton2.SelectedBackColor = Color.FromArgb(239, 249, 251);
                    skinButton2.SelectedBackColor2 = Color.FromArgb(181, 217, 232);
                    skinButton2.UseCustomBackColor = true;
                    break;
            }
        }

        /// <summary>
        /// The picture box acts as a third way to close, and it reports Abort.
        /// </summary>
        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// The first button always reports OK, whatever caption Load gave it.
        /// </summary>
        private void skinButton1_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The second button always reports Cancel, whatever caption Load gave it.
        /// </summary>
        private void skinButton2_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Frees the designer container when disposing is true, then lets the base form release the
        /// rest.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:验证公共方法的参数", Justification = "<挂起>")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Bold italic heading text, fixed in the designer and not changed by the constructor.
        /// </summary>
        private SkinLabel skinLabel1;
        /// <summary>
        /// Top-docked white panel that holds the message label, the picture box and the heading.
        /// </summary>
        private SkinPanel skinPanel1;
        private PictureBox pictureBox1;
        private SkinButton skinButton1;
        private SkinButton skinButton2;
        /// <summary>
        /// Holds the message passed to the constructor or set through ContentText.
        /// </summary>
        private Label label1;
        /// <summary>
        /// Bottom-docked strip that holds both buttons; Load changes its size for OK.
        /// </summary>
        private Panel panel1;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.skinLabel1 = new CCWin.SkinControl.SkinLabel();
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.skinButton1 = new CCWin.SkinControl.SkinButton();
            this.skinButton2 = new CCWin.SkinControl.SkinButton();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            skinLabel1.SuspendLayout();
            label1.SuspendLayout();
            skinPanel1.SuspendLayout();
            panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // skinLabel1
            //
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Location = new System.Drawing.Point(25, 32);
            this.skinLabel1.Text = "你确定要删除选中的角色？";
            //
            // skinPanel1
            //
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.Controls.Add(this.label1);
            this.skinPanel1.Controls.Add(this.pictureBox1);
            this.skinPanel1.Controls.Add(this.skinLabel1);
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.Size = new System.Drawing.Size(587, 184);
            //
            // label1
            //
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label1.Location = new System.Drawing.Point(30, 73);
            this.label1.Size = new System.Drawing.Size(483, 87);
            this.label1.Text = "label1";
            //
            // pictureBox1
            //
            this.pictureBox1.Location = new System.Drawing.Point(37, 70);
            this.pictureBox1.Size = new System.Drawing.Size(68, 63);
            this.pictureBox1.Click += this.pictureBox1_Click;
            //
            // skinButton1
            //
            this.skinButton1.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.Custom;
            this.skinButton1.ColorCustom = System.Drawing.Color.FromArgb(64, 64, 64);
            this.skinButton1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.skinButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinButton1.Location = new System.Drawing.Point(0, 0);
            this.skinButton1.Size = new System.Drawing.Size(46, 32);
            this.skinButton1.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.skinButton1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.skinButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.skinButton1.DrawType = CCWin.SkinControl.DrawStyle.Rect;
            this.skinButton1.Text = "确定";
            this.skinButton1.MouseEnterBackColor2 = System.Drawing.Color.FromArgb(181, 217, 232);
            this.skinButton1.MouseDownBackColor2 = System.Drawing.Color.FromArgb(19, 161, 14);
            this.skinButton1.MouseDownBackColor = System.Drawing.Color.FromArgb(19, 161, 14);
            this.skinButton1.MouseDownBackColor2 = System.Drawing.Color.FromArgb(19, 161, 14);
            this.skinButton1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton1.MouseEnterBackColor = System.Drawing.Color.FromArgb(239, 249, 251);
            this.skinButton1.DownBack = null;
            this.skinButton1.MouseBack = null;
            this.skinButton1.NormlBack = null;
            this.skinButton1.InheritedReduceSize = false;
            this.skinButton1.SelectedBackColor = System.Drawing.Color.FromArgb(239, 249, 251);
            this.skinButton1.SelectedBackColor2 = System.Drawing.Color.FromArgb(181, 217, 232);
            this.skinButton1.UseCustomBackColor = true;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += this.skinButton1_Click;
            //
            // skinButton2
            //
            this.skinButton2.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.Custom;
            this.skinButton2.ColorCustom = System.Drawing.Color.FromArgb(64, 64, 64);
            this.skinButton2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.skinButton2.Dock = System.Windows.Forms.DockStyle.Right;
            this.skinButton2.Location = new System.Drawing.Point(53, 0);
            this.skinButton2.Size = new System.Drawing.Size(46, 32);
            this.skinButton2.BorderColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.skinButton2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.skinButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.skinButton2.DrawType = CCWin.SkinControl.DrawStyle.Rect;
            this.skinButton2.Text = "取消";
            this.skinButton2.MouseEnterBackColor2 = System.Drawing.Color.FromArgb(181, 217, 232);
            this.skinButton2.MouseDownBackColor2 = System.Drawing.Color.FromArgb(19, 161, 14);
            this.skinButton2.MouseDownBackColor = System.Drawing.Color.FromArgb(19, 161, 14);
            this.skinButton2.MouseDownBackColor2 = System.Drawing.Color.FromArgb(19, 161, 14);
            this.skinButton2.MouseEnterBackColor = System.Drawing.Color.FromArgb(239, 249, 251);
            this.skinButton2.DownBack = null;
            this.skinButton2.MouseBack = null;
            this.skinButton2.NormlBack = null;
            this.skinButton2.InheritedReduceSize = false;
            this.skinButton2.SelectedBackColor = System.Drawing.Color.FromArgb(239, 249, 251);
            this.skinButton2.SelectedBackColor2 = System.Drawing.Color.FromArgb(181, 217, 232);
            this.skinButton2.UseCustomBackColor = true;
            this.skinButton2.Click += this.skinButton2_Click;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.skinButton1);
            this.panel1.Controls.Add(this.skinButton2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Size = new System.Drawing.Size(587, 38);
            //
            // MessageBoxEx3
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 221);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.skinPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "礼库-客户端";
            this.Load += new System.EventHandler(this.MessageBoxEx_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            skinLabel1.ResumeLayout(false);
            label1.ResumeLayout(false);
            skinPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
