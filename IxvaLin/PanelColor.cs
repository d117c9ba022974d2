/*
 * An RGB editor in which three up-downs edit the red, green and blue bytes and a label previews
 * the colour. Color packs the bytes as blue << 16 | green << 8 | red.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Win32;

namespace IxvaLin
{
	/// <summary>
	/// Descripción breve de PanelColor.
	/// </summary>
	public class PanelColor : ContainerControl
	{
		private Label R, G, B;
		private ByteUpDown UpDownRed, UpDownGreen, UpDownBlue;
		private Label LabelColor;
		/// <summary>
		/// Recomputed only in UpDown_Changed; the Color setter writes the up-downs and relies on
		/// their ValueChanged events.
		/// </summary>
		private uint color;
		public uint Color
		{
			get
			{
				return color;
			} 
			set{
				// For example, 0x00FF8040 sets blue 0xFF, green 0x80 and red 0x40, and the top
				// byte is dropped.
				UpDownBlue.Value = (byte)(value >> 16);
				UpDownGreen.Value = (byte)(value >> 8);
				UpDownRed.Value = (byte)value;
			}
		}
		public byte Red
		{
			get
			{
				return UpDownRed.Value;
			} 
			set{
				UpDownRed.Value = value;
			}
		}
		public byte Green
		{
			get
			{
				return UpDownGreen.Value;
			} 
			set{
				UpDownGreen.Value = value;
			}
		}
		public byte Blue
		{
			get
			{
				return UpDownBlue.Value;
			} 
			set{
				UpDownBlue.Value = value;
			}
		}
		public PanelColor() : base()
		{
			InitializeComponent();
			// InitializeComponent sets the starting 200 values before attaching the handlers, so
			// this call fills color and the swatch.
			UpDown_Changed(this, EventArgs.Empty);
		}
		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.LabelColor = new System.Windows.Forms.Label();
			this.UpDownRed = new ByteUpDown();
			this.UpDownGreen = new ByteUpDown();
			this.UpDownBlue = new ByteUpDown();
			this.R = new System.Windows.Forms.Label();
			this.G = new System.Windows.Forms.Label();
			this.B = new System.Windows.Forms.Label();
			LabelColor.Location = new Point(0, 20);
			LabelColor.Size = new Size(24, 24);
			LabelColor.TabIndex = 0;
			UpDownRed.Location = new Point(52, 0);
			UpDownRed.Value = 200;
			UpDownRed.TabIndex = 1;
			UpDownRed.ValueChanged += new EventHandler(UpDown_Changed);
			UpDownGreen.Location = new Point(52, 24);
			UpDownGreen.Value = 200;
			UpDownGreen.TabIndex = 2;
			UpDownGreen.ValueChanged += new EventHandler(UpDown_Changed);
			UpDownBlue.Location = new Point(52, 48);
			UpDownBlue.Value = 200;
			UpDownBlue.TabIndex = 3;
			UpDownBlue.ValueChanged += new EventHandler(UpDown_Changed);
			R.Location = new Point(36, 0);
			R.Size = new Size(16, 20);
			R.Text = "R:";
			R.TextAlign = ContentAlignment.MiddleRight;
			G.Location = new Point(36, 24);
			G.Size = new Size(16, 20);
			G.Text = "G:";
			G.TextAlign = ContentAlignment.MiddleRight;
			B.Location = new Point(36, 48);
			B.Size = new Size(16, 20);
			B.Text = "B:";
			B.TextAlign = ContentAlignment.MiddleRight;
			Controls.Add(LabelColor);
			Controls.Add(UpDownRed);
			Controls.Add(UpDownGreen);
			Controls.Add(UpDownBlue);
			Controls.Add(R);
			Controls.Add(G);
			Controls.Add(B);
		}

		#region Code added to the control
		protected override Size DefaultSize
		{
			get
			{
				return new Size(100, 68);
			}
		}

		private void UpDown_Changed(object o, EventArgs e)
		{
			color = (uint)UpDownBlue.Value << 16 | (uint)UpDownGreen.Value << 8 | UpDownRed.Value;
			LabelColor.BackColor = System.Drawing.Color.FromArgb(UpDownRed.Value, UpDownGreen.Value, UpDownBlue.Value);
		}
		#endregion
	}
}
