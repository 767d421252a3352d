/*
 * Modal dialog for entering a file name: the caller sets fileName first, the box starts with that
 * value, and OK writes back the trimmed text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoReport
{
    public class FrmFileName : Form
    {
        public string fileName = string.Empty;
        private TextBox textBox1;
        private Button button_ok;
        private Button button_cancel;

        public FrmFileName()
        {
            InitializeComponent();
        }

        private void FrmFileName_Load(object sender, EventArgs e)
        {
            textBox1.Text = fileName;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input keeps the dialog open and leaves fileName unchanged.
            if (textBox1.Text.Trim() == string.Empty)
            {
                MessageBox.Show("파일명을 입력하세요.", "파일명");
                return;
            }
            fileName = textBox1.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            textBox1 = new TextBox();
            button_ok = new Button();
            button_cancel = new Button();
            SuspendLayout();

            textBox1.Location = new Point(12, 12);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(400, 21);
            textBox1.TabIndex = 0;

            button_ok.Location = new Point(256, 44);
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(75, 23);
            button_ok.TabIndex = 1;
            button_ok.Text = "확인";
            button_ok.Click += new EventHandler(button_ok_Click);

            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.Location = new Point(337, 44);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(75, 23);
            button_cancel.TabIndex = 2;
            button_cancel.Text = "취소";

            AcceptButton = button_ok;
            CancelButton = button_cancel;
            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(424, 79);
            Controls.Add(textBox1);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmFileName";
            StartPosition = FormStartPosition.CenterParent;
            Text = "파일명";
            Load += new EventHandler(FrmFileName_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
