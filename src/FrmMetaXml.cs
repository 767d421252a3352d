/*
 * Read-only viewer for clsDef.metaXml, copied into the box once at construction; the close button
 * also answers Esc.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AutoReport
{
    public class FrmMetaXml : Form
    {
        private TextBox textBox1;
        private Button button_close;

        public FrmMetaXml()
        {
            InitializeComponent();
            textBox1.Text = clsDef.metaXml;
        }

        private void InitializeComponent()
        {
            textBox1 = new TextBox();
            button_close = new Button();
            SuspendLayout();

            textBox1.Dock = DockStyle.Fill;
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Both;
            textBox1.TabIndex = 1;
            textBox1.WordWrap = false;

            button_close.DialogResult = DialogResult.Cancel;
            button_close.Dock = DockStyle.Bottom;
            button_close.Name = "button_close";
            button_close.Size = new Size(784, 27);
            button_close.TabIndex = 0;
            button_close.Text = "닫기";

            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_close;
            ClientSize = new Size(784, 561);
            Controls.Add(textBox1);
            Controls.Add(button_close);
            Name = "FrmMetaXml";
            StartPosition = FormStartPosition.CenterParent;
            Text = "메타XML";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
