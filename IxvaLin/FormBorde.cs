/*
 * A borderless form that draws its own beveled frame from strips and four 4x4 corner panels, and
 * can switch between native window borders and this drawn frame through BorderMode. In the drawn
 * modes the frame takes a fixed margin around PanelTotal, and the ClientSize override subtracts
 * that margin so callers deal only with the inner area. When the mode is sizable, the strips and
 * corner panels become drag handles. A left-button press records the grab point and sets a drag
 * flag. Each move then resizes, or moves and resizes, the form by the pointer's offset. A release
 * or deactivation clears the flag.
 */
namespace IxvaLin {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class FormBorde : FormAerotri {
		/// <summary>
		/// label1 to label12 are the edge strips of three nested rings (1px, 1px, 2px per side).
		/// label13 to label26 are the pixel pieces that make up the corner grips.
		/// </summary>
		private NoControl label1;
		private NoControl label2;
		private NoControl label3;
		private NoControl label4;
		private NoControl label5;
		private NoControl label6;
		private NoControl label7;
		private NoControl label8;
		private NoControl label9;
		private NoControl label10;
		private NoControl label11;
		private NoControl label12;
		private NoControl label13;
		private NoControl label14;
		private NoControl label15;
		private NoControl label16;
		private NoControl label17;
		private NoControl label18;
		private NoControl label19;
		private NoControl label20;
		private NoControl label21;
		private NoControl label22;
		private NoControl label23;
		private NoControl label24;
		private NoControl label25;
		private NoControl label26;
		/// <summary>
		/// Holds the form's content; it fills whatever space the docked rings leave.
		/// </summary>
		protected Panel PanelTotal;
		private Panel PanelNW;
		private Panel PanelNE;
		private Panel PanelSW;
		private Panel PanelSE;

		/// <summary>
		/// Hides the base property so callers see only the area inside the drawn frame. With an 8x8
		/// extrasize, a base client size of 292x276 reads as 284x268, which is PanelTotal's
		/// designer size.
		/// </summary>
		public new Size ClientSize
		{
			get { return base.ClientSize - new Size(extrasize.Width, extrasize.Height); }
			set { base.ClientSize = value + new Size(extrasize.Width, extrasize.Height); }
		}

		public FormBorde() {
			// Indexed by the BorderMode value cast to byte, so it needs 256 entries; slots not set
			// here stay 0x0.
			this.extrasizes = new Size[0x100];
			// Seed for the initial bordermode of 0xFF, so the first BorderMode assignment measures
			// its size change against a zero-width frame.
			this.extrasizes[0xFF] = new Size(0, 0);
			this.extrasizes[0x00] = new Size(0, 0);
			this.extrasizes[0x01] = new Size(0, 0);
			// 8 = 4 pixels per side: outer ring 1, middle ring 1, inner ring 2.
			this.extrasizes[0x02] = new Size(8, 8);
			this.extrasizes[0x03] = new Size(8, 8);
			this.extrasizes[0x04] = new Size(8, 8);
			this.extrasize = this.extrasizes[0x00];
			this.mouseDown = new MouseEventHandler(this.LabelsBorde_MouseDown);
			this.mouseUp = new MouseEventHandler(this.LabelsBorde_MouseUp);
			this.InitializeComponent();
			// Edge strips get MouseUp for the form's whole life, but MouseDown and MouseMove only
			// while Labels_cursores has hooked them.
			this.label1.MouseUp += this.mouseUp;
			this.label8.MouseUp += this.mouseUp;
			this.label10.MouseUp += this.mouseUp;
			this.label3.MouseUp += this.mouseUp;
			this.label4.MouseUp += this.mouseUp;
			this.label11.MouseUp += this.mouseUp;
			this.label6.MouseUp += this.mouseUp;
			this.label7.MouseUp += this.mouseUp;
			this.label12.MouseUp += this.mouseUp;
			// Corner labels are wired permanently; they can only be reached while their panel is
			// visible.
			this.label13.MouseDown += this.mouseDown;
			this.label14.MouseDown += this.mouseDown;
			this.label15.MouseDown += this.mouseDown;
			this.label13.MouseMove += new MouseEventHandler(this.PanelSE_MouseMove);
			this.label14.MouseMove += new MouseEventHandler(this.PanelSE_MouseMove);
			this.label15.MouseMove += new MouseEventHandler(this.PanelSE_MouseMove);
			this.label13.MouseUp += this.mouseUp;
			this.label14.MouseUp += this.mouseUp;
			this.label15.MouseUp += this.mouseUp;
			this.label16.MouseDown += this.mouseDown;
			this.label17.MouseDown += this.mouseDown;
			this.label18.MouseDown += this.mouseDown;
			this.label19.MouseDown += this.mouseDown;
			this.label16.MouseMove += new MouseEventHandler(this.PanelSW_MouseMove);
			this.label17.MouseMove += new MouseEventHandler(this.PanelSW_MouseMove);
			this.label18.MouseMove += new MouseEventHandler(this.PanelSW_MouseMove);
			this.label19.MouseMove += new MouseEventHandler(this.PanelSW_MouseMove);
			this.label16.MouseUp += this.mouseUp;
			this.label17.MouseUp += this.mouseUp;
			this.label18.MouseUp += this.mouseUp;
			this.label19.MouseUp += this.mouseUp;
			this.label20.MouseDown += this.mouseDown;
			this.label21.MouseDown += this.mouseDown;
			this.label22.MouseDown += this.mouseDown;
			this.label20.MouseMove += new MouseEventHandler(this.PanelNW_MouseMove);
			this.label21.MouseMove += new MouseEventHandler(this.PanelNW_MouseMove);
			this.label22.MouseMove += new MouseEventHandler(this.PanelNW_MouseMove);
			this.label20.MouseUp += this.mouseUp;
			this.label21.MouseUp += this.mouseUp;
			this.label22.MouseUp += this.mouseUp;
			this.label23.MouseDown += this.mouseDown;
			this.label24.MouseDown += this.mouseDown;
			this.label25.MouseDown += this.mouseDown;
			this.label26.MouseDown += this.mouseDown;
			this.label23.MouseMove += new MouseEventHandler(this.PanelNE_MouseMove);
			this.label24.MouseMove += new MouseEventHandler(this.PanelNE_MouseMove);
			this.label25.MouseMove += new MouseEventHandler(this.PanelNE_MouseMove);
			this.label26.MouseMove += new MouseEventHandler(this.PanelNE_MouseMove);
			this.label23.MouseUp += this.mouseUp;
			this.label24.MouseUp += this.mouseUp;
			this.label25.MouseUp += this.mouseUp;
			this.label26.MouseUp += this.mouseUp;
			// Must run after InitializeComponent, because the BorderMode setter toggles the labels
			// it creates.
			this.eventson = false;
			this.bordermode = 0xFF;
			this.BorderMode = BorderMode.FormFixed;
		}

		/// <summary>
		/// Strips are added innermost-first. Docking places later-added controls further out, so
		/// label3 (added last) takes the full 276px height at x=291. The corner panels are added
		/// first, which keeps them on top of the strips they overlap.
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new IxvaLin.NoControl();
			this.label2 = new IxvaLin.NoControl();
			this.label3 = new IxvaLin.NoControl();
			this.label4 = new IxvaLin.NoControl();
			this.label5 = new IxvaLin.NoControl();
			this.label6 = new IxvaLin.NoControl();
			this.label7 = new IxvaLin.NoControl();
			this.label8 = new IxvaLin.NoControl();
			this.label10 = new IxvaLin.NoControl();
			this.label9 = new IxvaLin.NoControl();
			this.label11 = new IxvaLin.NoControl();
			this.label12 = new IxvaLin.NoControl();
			this.PanelTotal = new System.Windows.Forms.Panel();
			this.PanelSE = new System.Windows.Forms.Panel();
			this.label13 = new IxvaLin.NoControl();
			this.label14 = new IxvaLin.NoControl();
			this.label15 = new IxvaLin.NoControl();
			this.PanelSW = new System.Windows.Forms.Panel();
			this.label16 = new IxvaLin.NoControl();
			this.label17 = new IxvaLin.NoControl();
			this.label18 = new IxvaLin.NoControl();
			this.label19 = new IxvaLin.NoControl();
			this.PanelNW = new System.Windows.Forms.Panel();
			this.label20 = new IxvaLin.NoControl();
			this.label21 = new IxvaLin.NoControl();
			this.label22 = new IxvaLin.NoControl();
			this.PanelNE = new System.Windows.Forms.Panel();
			this.label23 = new IxvaLin.NoControl();
			this.label24 = new IxvaLin.NoControl();
			this.label25 = new IxvaLin.NoControl();
			this.label26 = new IxvaLin.NoControl();
			
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Dock = DockStyle.Left;
			this.label1.Location = new Point(0, 0);
			this.label1.Size = new Size(1, 275);
			this.label1.TabIndex = 2;
			this.label2.BackColor = System.Drawing.SystemColors.Control;
			this.label2.Dock = DockStyle.Top;
			this.label2.Location = new Point(1, 0);
			this.label2.Size = new Size(290, 1);
			this.label2.TabIndex = 3;
			this.label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label3.Dock = DockStyle.Right;
			this.label3.Location = new Point(291, 0);
			this.label3.Size = new Size(1, 276);
			this.label3.TabIndex = 4;
			this.label4.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label4.Dock = DockStyle.Right;
			this.label4.Location = new Point(290, 1);
			this.label4.Size = new Size(1, 274);
			this.label4.TabIndex = 5;
			this.label5.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label5.Dock = DockStyle.Top;
			this.label5.Location = new Point(2, 1);
			this.label5.Size = new Size(288, 1);
			this.label5.TabIndex = 6;
			this.label6.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label6.Dock = DockStyle.Bottom;
			this.label6.Location = new Point(0, 275);
			this.label6.Size = new Size(291, 1);
			this.label6.TabIndex = 7;
			this.label7.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label7.Dock = DockStyle.Bottom;
			this.label7.Location = new Point(1, 274);
			this.label7.Size = new Size(289, 1);
			this.label7.TabIndex = 8;
			this.label8.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label8.Dock = DockStyle.Left;
			this.label8.Location = new Point(1, 1);
			this.label8.Size = new Size(1, 273);
			this.label8.TabIndex = 9;
			this.label10.BackColor = System.Drawing.SystemColors.Control;
			this.label10.Dock = DockStyle.Left;
			this.label10.Location = new Point(2, 2);
			this.label10.Size = new Size(2, 270);
			this.label10.TabIndex = 11;
			this.label9.BackColor = System.Drawing.SystemColors.Control;
			this.label9.Dock = DockStyle.Top;
			this.label9.Location = new Point(4, 2);
			this.label9.Size = new Size(284, 2);
			this.label9.TabIndex = 10;
			this.label11.BackColor = System.Drawing.SystemColors.Control;
			this.label11.Dock = DockStyle.Right;
			this.label11.Location = new Point(288, 2);
			this.label11.Size = new Size(2, 270);
			this.label11.TabIndex = 12;
			this.label12.BackColor = System.Drawing.SystemColors.Control;
			this.label12.Dock = DockStyle.Bottom;
			this.label12.Location = new Point(2, 272);
			this.label12.Size = new Size(288, 2);
			this.label12.TabIndex = 13;
			this.PanelTotal.Dock = DockStyle.Fill;
			this.PanelTotal.Location = new Point(4, 4);
			this.PanelTotal.Size = new Size(284, 268);
			this.PanelTotal.TabIndex = 14;
			this.PanelTotal.ControlAdded += new ControlEventHandler(this.PanelTotal_ControlAdded);
			this.label13.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label13.Cursor = Cursors.SizeNWSE;
			this.label13.Location = new Point(0, 0);
			this.label13.Size = new Size(4, 4);
			this.label13.TabIndex = 0;
			this.label14.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label14.Cursor = Cursors.SizeNWSE;
			this.label14.Location = new Point(0, 0);
			this.label14.Size = new Size(3, 3);
			this.label14.TabIndex = 1;
			this.label15.BackColor = System.Drawing.SystemColors.Control;
			this.label15.Cursor = Cursors.SizeNWSE;
			this.label15.Location = new Point(0, 0);
			this.label15.Size = new Size(2, 2);
			this.label15.TabIndex = 2;
			this.label16.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label16.Cursor = Cursors.SizeNESW;
			this.label16.Location = new Point(0, 3);
			this.label16.Size = new Size(4, 1);
			this.label16.TabIndex = 0;
			this.label17.BackColor = System.Drawing.SystemColors.Control;
			this.label17.Cursor = Cursors.SizeNESW;
			this.label17.Location = new Point(0, 0);
			this.label17.Size = new Size(4, 3);
			this.label17.TabIndex = 1;
			this.label18.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label18.Cursor = Cursors.SizeNESW;
			this.label18.Location = new Point(1, 2);
			this.label18.Size = new Size(3, 1);
			this.label18.TabIndex = 2;
			this.label19.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label19.Cursor = Cursors.SizeNESW;
			this.label19.Location = new Point(1, 0);
			this.label19.Size = new Size(1, 2);
			this.label19.TabIndex = 3;
			this.label20.BackColor = System.Drawing.SystemColors.Control;
			this.label20.Cursor = Cursors.SizeNWSE;
			this.label20.Location = new Point(0, 0);
			this.label20.Size = new Size(4, 4);
			this.label20.TabIndex = 0;
			this.label21.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label21.Cursor = Cursors.SizeNWSE;
			this.label21.Location = new Point(1, 1);
			this.label21.Size = new Size(3, 3);
			this.label21.TabIndex = 1;
			this.label22.BackColor = System.Drawing.SystemColors.Control;
			this.label22.Cursor = Cursors.SizeNWSE;
			this.label22.Location = new Point(2, 2);
			this.label22.Size = new Size(2, 2);
			this.label22.TabIndex = 2;
			this.label23.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label23.Cursor = Cursors.SizeNESW;
			this.label23.Location = new Point(3, 0);
			this.label23.Size = new Size(1, 4);
			this.label23.TabIndex = 0;
			this.label24.BackColor = System.Drawing.SystemColors.Control;
			this.label24.Cursor = Cursors.SizeNESW;
			this.label24.Location = new Point(0, 0);
			this.label24.Size = new Size(3, 4);
			this.label24.TabIndex = 1;
			this.label25.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label25.Cursor = Cursors.SizeNESW;
			this.label25.Location = new Point(2, 1);
			this.label25.Size = new Size(1, 3);
			this.label25.TabIndex = 2;
			this.label26.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label26.Cursor = Cursors.SizeNESW;
			this.label26.Location = new Point(0, 1);
			this.label26.Size = new Size(2, 1);
			this.label26.TabIndex = 3;
			
			this.PanelSE.Controls.Add(this.label15);
			this.PanelSE.Controls.Add(this.label14);
			this.PanelSE.Controls.Add(this.label13);
			this.PanelSE.Location = new Point(288, 272);
			this.PanelSE.Size = new Size(4, 4);
			this.PanelSE.TabIndex = 15;
			this.PanelSW.Controls.Add(this.label19);
			this.PanelSW.Controls.Add(this.label18);
			this.PanelSW.Controls.Add(this.label17);
			this.PanelSW.Controls.Add(this.label16);
			this.PanelSW.Location = new Point(0, 272);
			this.PanelSW.Size = new Size(4, 4);
			this.PanelSW.TabIndex = 16;
			this.PanelNW.Controls.Add(this.label22);
			this.PanelNW.Controls.Add(this.label21);
			this.PanelNW.Controls.Add(this.label20);
			this.PanelNW.Location = new Point(0, 0);
			this.PanelNW.Size = new Size(4, 4);
			this.PanelNW.TabIndex = 17;
			this.PanelNE.Controls.Add(this.label26);
			this.PanelNE.Controls.Add(this.label25);
			this.PanelNE.Controls.Add(this.label24);
			this.PanelNE.Controls.Add(this.label23);
			this.PanelNE.Location = new Point(288, 0);
			this.PanelNE.Size = new Size(4, 4);
			this.PanelNE.TabIndex = 18;
			this.BackColor = System.Drawing.Color.FromArgb(0xE8, 0xE5, 0xDE);
			base.ClientSize = new Size(292, 276);
			this.Controls.Add(this.PanelNW);
			this.Controls.Add(this.PanelNE);
			this.Controls.Add(this.PanelSW);
			this.Controls.Add(this.PanelSE);
			this.Controls.Add(this.PanelTotal);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Deactivate += new EventHandler(this.FormBorde_Deactivate);
		}

		/// <summary>
		/// Clears any drag flag left from before the form was shown.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			this.ss = false;
			base.OnLoad(e);
		}

		/// <summary>
		/// Corner panels are not docked, so they are repositioned in raw base client coordinates on
		/// every resize; with 292x276, PanelSE lands at (288,272).
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			this.PanelSE.Location = new Point(base.ClientSize - this.PanelSE.Size);
			this.PanelSW.Location = new Point(0, base.ClientSize.Height - this.PanelSW.Height);
			this.PanelNW.Location = new Point(0, 0);
			this.PanelNE.Location = new Point(base.ClientSize.Width - this.PanelNE.Width, 0);
		}

		private FormBorderStyle FormBorderSytle;

		/// <summary>
		/// The getter casts the stored byte back, so it can return the 0xFF seed if it is read
		/// before any assignment.
		/// </summary>
		public BorderMode BorderMode
		{
			get { return (BorderMode) this.bordermode; }
			set {
				switch (value) {
					// FormBorderStyle is reapplied before the equality check, so assigning the
					// current mode again still restores the native style without touching the
					// labels or the size.
					case BorderMode.FormFixed:
						this.FormBorderStyle = FormBorderStyle.FixedSingle;
						this.MaximizeBox = false;
						if (this.bordermode == (byte) value) {
							return;
						}
						this.Labels_visiblefalse();
						break;
					case BorderMode.FormSizable:
						this.FormBorderStyle = FormBorderStyle.Sizable;
						this.MaximizeBox = true;
						if (this.bordermode == (byte) value) {
							return;
						}
						this.Labels_visiblefalse();
						break;
					case BorderMode.PanelFixed:
						this.FormBorderStyle = FormBorderStyle.None;
						if (this.bordermode == (byte) value) {
							return;
						}
						this.Labels_visibletrue();
						this.Labels_cursores_default();
						break;
					case BorderMode.PanelSizable:
						this.FormBorderStyle = FormBorderStyle.None;
						if (this.bordermode == (byte) value) {
							return;
						}
						this.Labels_visibletrue();
						this.Labels_cursores();
						break;
					case BorderMode.PanelSizableAll:
						this.FormBorderStyle = FormBorderStyle.None;
						if (this.bordermode == (byte) value) {
							return;
						}
						this.Labels_visibletrue();
						this.Labels_cursores_all();
						break;
				}
				// Keeps the inner area constant across a mode change: going from a 0x0 entry to an
				// 8x8 one grows the base client size by 8x8. Values with no case skip the style
				// changes but still reach this bookkeeping.
				base.ClientSize = base.ClientSize + (this.extrasizes[(byte) value] - this.extrasizes[this.bordermode]);
				this.extrasize = this.extrasizes[(byte) value];
				this.bordermode = (byte) value;
			}
		}

		/// <summary>
		/// Also hides the corner panels, which Labels_visibletrue does not show; the
		/// Labels_cursores methods decide those.
		/// </summary>
		private void Labels_visiblefalse() {
			this.label1.Visible = false;
			this.label2.Visible = false;
			this.label3.Visible = false;
			this.label4.Visible = false;
			this.label5.Visible = false;
			this.label6.Visible = false;
			this.label7.Visible = false;
			this.label8.Visible = false;
			this.label9.Visible = false;
			this.label10.Visible = false;
			this.label11.Visible = false;
			this.label12.Visible = false;
			this.PanelSE.Visible = false;
			this.PanelSW.Visible = false;
			this.PanelNW.Visible = false;
			this.PanelNE.Visible = false;
		}

		private void Labels_visibletrue() {
			this.label9.Visible = true;
			this.label10.Visible = true;
			this.label11.Visible = true;
			this.label12.Visible = true;
			this.label4.Visible = true;
			this.label5.Visible = true;
			this.label7.Visible = true;
			this.label8.Visible = true;
			this.label3.Visible = true;
			this.label6.Visible = true;
			this.label1.Visible = true;
			this.label2.Visible = true;
		}

		/// <summary>
		/// Shows only the bottom grips; Labels_cursores_all adds the top ones afterwards.
		/// </summary>
		private void Labels_cursores() {
			this.PanelNW.Visible = false;
			this.PanelNE.Visible = false;
			this.PanelSE.Visible = true;
			this.PanelSW.Visible = true;
			this.label1.Cursor = this.label8.Cursor = this.label10.Cursor = Cursors.SizeWE;
			this.label3.Cursor = this.label4.Cursor = this.label11.Cursor = Cursors.SizeWE;
			this.label6.Cursor = this.label7.Cursor = this.label12.Cursor = Cursors.SizeNS;
			// eventson stops repeated calls from subscribing the edge handlers twice, which would
			// double each resize step.
			if (this.eventson) {
				return;
			}
			this.label1.MouseDown += this.mouseDown;
			this.label8.MouseDown += this.mouseDown;
			this.label10.MouseDown += this.mouseDown;
			this.label1.MouseMove += new MouseEventHandler(this.LabelIzquierda_MouseMove);
			this.label8.MouseMove += new MouseEventHandler(this.LabelIzquierda_MouseMove);
			this.label10.MouseMove += new MouseEventHandler(this.LabelIzquierda_MouseMove);
			this.label3.MouseDown += this.mouseDown;
			this.label4.MouseDown += this.mouseDown;
			this.label11.MouseDown += this.mouseDown;
			this.label3.MouseMove += new MouseEventHandler(this.LabelDerecha_MouseMove);
			this.label4.MouseMove += new MouseEventHandler(this.LabelDerecha_MouseMove);
			this.label11.MouseMove += new MouseEventHandler(this.LabelDerecha_MouseMove);
			this.label6.MouseDown += this.mouseDown;
			this.label7.MouseDown += this.mouseDown;
			this.label12.MouseDown += this.mouseDown;
			this.label6.MouseMove += new MouseEventHandler(this.LabelAbajo_MouseMove);
			this.label7.MouseMove += new MouseEventHandler(this.LabelAbajo_MouseMove);
			this.label12.MouseMove += new MouseEventHandler(this.LabelAbajo_MouseMove);
			this.eventson = true;
		}

		private void Labels_cursores_all() {
			this.Labels_cursores();
			this.PanelNW.Visible = true;
			this.PanelNE.Visible = true;
		}

		/// <summary>
		/// Reverses Labels_cursores, so a fixed drawn frame shows the bevel but cannot be dragged.
		/// </summary>
		private void Labels_cursores_default() {
			this.PanelSE.Visible = false;
			this.PanelSW.Visible = false;
			this.PanelNW.Visible = false;
			this.PanelNE.Visible = false;
			this.label1.Cursor = this.label8.Cursor = this.label10.Cursor = Cursors.Default;
			this.label3.Cursor = this.label4.Cursor = this.label11.Cursor = Cursors.Default;
			this.label6.Cursor = this.label7.Cursor = this.label12.Cursor = Cursors.Default;
			if (!this.eventson) {
				return;
			}
			this.label1.MouseDown -= this.mouseDown;
			this.label8.MouseDown -= this.mouseDown;
			this.label10.MouseDown -= this.mouseDown;
			this.label1.MouseMove -= new MouseEventHandler(this.LabelIzquierda_MouseMove);
			this.label8.MouseMove -= new MouseEventHandler(this.LabelIzquierda_MouseMove);
			this.label10.MouseMove -= new MouseEventHandler(this.LabelIzquierda_MouseMove);
			this.label3.MouseDown -= this.mouseDown;
			this.label4.MouseDown -= this.mouseDown;
			this.label11.MouseDown -= this.mouseDown;
			this.label3.MouseMove -= new MouseEventHandler(this.LabelDerecha_MouseMove);
			this.label4.MouseMove -= new MouseEventHandler(this.LabelDerecha_MouseMove);
			this.label11.MouseMove -= new MouseEventHandler(this.LabelDerecha_MouseMove);
			this.label6.MouseDown -= this.mouseDown;
			this.label7.MouseDown -= this.mouseDown;
			this.label12.MouseDown -= this.mouseDown;
			this.label6.MouseMove -= new MouseEventHandler(this.LabelAbajo_MouseMove);
			this.label7.MouseMove -= new MouseEventHandler(this.LabelAbajo_MouseMove);
			this.label12.MouseMove -= new MouseEventHandler(this.LabelAbajo_MouseMove);
			this.eventson = false;
		}

		/// <summary>
		/// The chained assignment sizes PanelTotal to the added control, then sets the overriding
		/// ClientSize. With an 8x8 extrasize, a 200x100 child gives a base client size of 208x108.
		/// </summary>
		private void PanelTotal_ControlAdded(object sender, ControlEventArgs e) {
			this.ClientSize = this.PanelTotal.Size = e.Control.Size;
		}

		/// <summary>
		/// X0 and Y0 are in the pressed control's own coordinates; later MouseMove events from that
		/// control share the same origin.
		/// </summary>
		private void LabelsBorde_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button != MouseButtons.Left) {
				return;
			}
			this.X0 = e.X;
			this.Y0 = e.Y;
			this.ss = true;
		}

		private void LabelDerecha_MouseMove(object sender, MouseEventArgs e) {
			if (!this.ss) {
				return;
			}
			// The right strip moves with the form's edge, so e.X - X0 is how far the pointer is
			// from its original grab point within the strip.
			this.DX = e.X - this.X0;
			base.Size += new Size(this.DX, 0);
		}

		private void LabelIzquierda_MouseMove(object sender, MouseEventArgs e) {
			if (!this.ss) {
				return;
			}
			this.DX = e.X - this.X0;
			// Without this clamp, the minimum-size limit would stop the shrink but not the move,
			// dragging the right edge along. Example: Width 300, minimum 250 and DX 70 clamp DX to
			// 50, giving Left += 50 and a width of 250.
			if (this.Width - this.DX < this.MinimumSize.Width) {
				this.DX = this.Width - this.MinimumSize.Width;
			}
			this.Left += this.DX;
			base.Size += new Size(-this.DX, 0);
		}

		/// <summary>
		/// Growing from the bottom keeps the top edge in place, so no clamp or move is needed.
		/// </summary>
		private void LabelAbajo_MouseMove(object sender, MouseEventArgs e) {
			if (!this.ss) {
				return;
			}
			this.DY = e.Y - this.Y0;
			base.Size += new Size(0, this.DY);
		}

		/// <summary>
		/// Mirror of the left-edge handler on the vertical axis: it moves Top and shrinks Height by
		/// the clamped offset.
		/// </summary>
		private void LabelArriba_MouseMove(object sender, MouseEventArgs e) {
			if (!this.ss) {
				return;
			}
			this.DY = e.Y - this.Y0;
			if (this.Height - this.DY < this.MinimumSize.Height) {
				this.DY = this.Height - this.MinimumSize.Height;
			}
			this.Top += this.DY;
			base.Size += new Size(0, -this.DY);
		}

		/// <summary>
		/// Both grown edges stay anchored at the top-left, so no position change is made.
		/// </summary>
		private void PanelSE_MouseMove(object sender, MouseEventArgs e) {
			if (!this.ss) {
				return;
			}
			this.DX = e.X - this.X0;
			this.DY = e.Y - this.Y0;
			base.Size += new Size(this.DX, this.DY);
		}

		/// <summary>
		/// Width is clamped and shifts Left as for the left edge; height grows downward unclamped.
		/// </summary>
		private void PanelSW_MouseMove(object sender, MouseEventArgs e) {
			if (!this.ss) {
				return;
			}
			this.DX = e.X - this.X0;
			this.DY = e.Y - this.Y0;
			if (this.Width - this.DX < this.MinimumSize.Width) {
				this.DX = this.Width - this.MinimumSize.Width;
			}
			this.Left += this.DX;
			base.Size += new Size(-this.DX, this.DY);
		}

		/// <summary>
		/// Height is clamped and shifts Top; width grows to the right.
		/// </summary>
		private void PanelNE_MouseMove(object sender, MouseEventArgs e) {
			if (!this.ss) {
				return;
			}
			this.DX = e.X - this.X0;
			this.DY = e.Y - this.Y0;
			if (this.Height - this.DY < this.MinimumSize.Height) {
				this.DY = this.Height - this.MinimumSize.Height;
			}
			this.Top += this.DY;
			base.Size += new Size(this.DX, -this.DY);
		}

		/// <summary>
		/// Clamps both axes before moving, so the bottom-right corner stays put until the minimum
		/// size is reached.
		/// </summary>
		private void PanelNW_MouseMove(object sender, MouseEventArgs e) {
			if (!this.ss) {
				return;
			}
			this.DX = e.X - this.X0;
			this.DY = e.Y - this.Y0;
			if (this.Width - this.DX < this.MinimumSize.Width) {
				this.DX = this.Width - this.MinimumSize.Width;
			}
			if (this.Height - this.DY < this.MinimumSize.Height) {
				this.DY = this.Height - this.MinimumSize.Height;
			}
			this.Left += this.DX;
			this.Top += this.DY;
			base.Size += new Size(-this.DX, -this.DY);
		}

		/// <summary>
		/// Virtual so subclasses can add work on release; overrides should keep clearing ss.
		/// </summary>
		protected virtual void LabelsBorde_MouseUp(object sender, MouseEventArgs e) {
			this.ss = false;
		}

		/// <summary>
		/// A focus loss mid-drag could otherwise leave ss set, so the next plain hover would resize
		/// the form.
		/// </summary>
		private void FormBorde_Deactivate(object sender, EventArgs e) {
			this.ss = false;
		}
		
		/// <summary>
		/// Stored once so the same delegate instances can be added and removed across mode changes.
		/// </summary>
		private readonly MouseEventHandler mouseDown;
		private readonly MouseEventHandler mouseUp;
		/// <summary>
		/// Margin taken by the current mode's frame; read by the ClientSize override.
		/// </summary>
		private Size extrasize;
		private Size[] extrasizes;
		private byte bordermode;
		/// <summary>
		/// True while the edge strips have their MouseDown and MouseMove handlers attached.
		/// </summary>
		private bool eventson;
		/// <summary>
		/// Drag-in-progress flag. It is set only by a left-button press and read by every MouseMove
		/// handler.
		/// </summary>
		private bool ss;
		private int X0;
		private int Y0;
		/// <summary>
		/// Last offsets computed by a move handler, after clamping.
		/// </summary>
		private int DX;
		private int DY;
	}
}
