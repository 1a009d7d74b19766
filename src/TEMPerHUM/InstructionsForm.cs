/*
 * Shows instruction text in a fixed-size dialog. The constructor builds a RichTextBox and a close
 * button from the form's resources. On Load, an RTF file from under the application's startup
 * folder is read and shown, and the utils setting picks which file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace TEMPerHUM
{
	public class InstructionsForm : Form
	{
		private IContainer components;

		private RichTextBox RichTextBox1;

		private Button button1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InstructionsForm));
			this.RichTextBox1 = new System.Windows.Forms.RichTextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.RichTextBox1, "RichTextBox1");
			this.RichTextBox1.Name = "RichTextBox1";
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.button1);
			base.Controls.Add(this.RichTextBox1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "InstructionForm";
			base.Load += new System.EventHandler(this.InstructionsForm_Load);
			this.ResumeLayout(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstructionsForm()
		{
			this.components = null;
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InstructionsForm_Load(object sender, EventArgs e)
		{
			try
			{
				string path = Application.StartupPath;
				// Any nonzero utils value picks InstH\InstructCN.rtf; zero picks
				// InstF\InstructEN.rtf.
				if (TEMPerV21.Properties.Settings.Default.utils != 0)
				{
					path = string.Concat(path, "\\InstH\\InstructCN.rtf");
				}
				else
				{
					path = string.Concat(path, "\\InstF\\InstructEN.rtf");
				}
				FileStream fileStream = new FileStream(path, FileMode.Open);
				// The file is decoded with Encoding.Default, and the whole text is then assigned
				// as RTF.
				StreamReader streamReader = new StreamReader(fileStream, Encoding.Default);
				string rtf = streamReader.ReadToEnd();
				streamReader.Close();
				fileStream.Close();
				this.RichTextBox1.Rtf = rtf;
			}
			catch (Exception exception)
			{
				// If the file is missing or the RTF is invalid, only the exception message is
				// shown, and the text box keeps its initial content.
				MessageBox.Show(exception.Message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button1_Click(object sender, EventArgs e)
		{
			base.Close();
		}
	}
}
