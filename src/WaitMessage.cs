/*
 * Shows a message centered in a small modeless box with no control box. The caller calls Show and
 * then Refresh, whose override pumps pending messages so the text is painted before the UI thread
 * becomes busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraiDiary
{
    /// <summary>
    /// 検索中に出すモードレスのメッセージ。検索が UI スレッドをふさぐので、
    /// Show の後の Refresh でその場で描く。
    /// </summary>
    public class WaitMessage : System.Windows.Forms.Form
    {
        private string message;

        public WaitMessage(string msg)
        {
            message = msg;
            InitializeComponent();
        }

        //Mono は表示と描画をイベントで行うので、ここで処理させる（このあと UI スレッドはふさがる）
        public override void Refresh()
        {
            base.Refresh();
            // DoEvents handles the queued show and paint messages now.
            Application.DoEvents();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, message, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WaitMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 70);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WaitMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "検索";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
