/*
 * Dialog that edits a CConfigInterna: whether focal length, principal point and distortion are
 * computed, and which distortion terms are active. set_data copies the object's byte flags and bit
 * masks into checkboxes and into six sub-forms, each holding a list of term checkboxes.
 * Aceptar_Click packs those back into the same object and hides the dialog. Term masks map
 * checkbox i to bit i-1, with five bits for each symmetric series and twelve for each asymmetric
 * one. Both asymmetric masks are shared by two sub-form pairs chosen by CBoxasim: index 0 uses the
 * radial/tangential forms and index 1 the series forms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using Calibracion;

namespace Aerotri
{
	public class FormAutoCalib: FormOpcionesAlgo
	{
		//Controles
		private IxvaLin.BaseLabel Label2;
		private IxvaLin.LabelCheck Chkf;
		private IxvaLin.LabelCheck Chkpp;
		private CheckBox Chkdistorsion;
		private GroupBox GBoxdistorsion;
		private LabelRight Labelpoli;
		internal ComboBox CBoxpoli;
		private Panel Paneldistorsion;
		private IxvaLin.ChkSalida Chkradial;
		private IxvaLin.ChkSalida Chktangencial;
		private IxvaLin.LabelCheck Chkasim;
		internal ComboBox CBoxasim;
		private ContainerControl PanelAsim;
		private Calibracion.LblParametros lbl_radsim;
		private Calibracion.LblParametros lbl_tansim;
		private Calibracion.LblParametros lbl_radasim;
		private Calibracion.LblParametros lbl_tanasim;
		private Calibracion.LblParametros lbl_uvserie1;
		private Calibracion.LblParametros lbl_uvserie2;
		public FormSimetrica FRadial1;
		public FormSimetrica FTangencial1;
		public FormAsimetricaRadTan FAsimetricaRad1;
		public FormAsimetricaRadTan FAsimetricaTan1;
		public FormAsimetricauv FAsimetricauvserie1;
		public FormAsimetricauv FAsimetricauvserie2;

		/// <summary>
		/// Backing field for Simple; the setter acts only when the value actually changes.
		/// </summary>
		private bool simple;
		/// <summary>
		/// Switches between a compact layout and the full layout. The compact one forces both combo
		/// boxes to their first item and hides them, while the full one shows the model selectors.
		/// Either way it re-anchors the symmetric controls and calls heights(), so the group box,
		/// buttons and client area follow the new panel position.
		/// </summary>
		internal bool Simple
		{
			get { return simple; }
			set
			{
				if(simple!=value)
				{
					simple=value;
					this.SuspendLayout();
					if(value)
					{
						this.CBoxpoli.SelectedIndex=0;
						this.CBoxpoli.Visible=false;
						// When the index changes, this raises CBoxasim_SelectedIndexChanged, which
						// shows the radial/tangential count labels and hides the series labels.
						this.CBoxasim.SelectedIndex=0;
						this.CBoxasim.Visible=false;
						this.Paneldistorsion.Top=12;
						this.lbl_radsim.TextLocation=new System.Drawing.Point(110,18);
					}
					else
					{
						this.CBoxpoli.Visible=true;
						this.CBoxasim.Visible=true;
						this.Paneldistorsion.Top=60;
						this.lbl_radsim.TextLocation=new System.Drawing.Point(110,10);
					}
					// Recomputed after lbl_radsim's text location changes, so both checkboxes and
					// lbl_tansim follow it.
					this.Chkradial.Location = new System.Drawing.Point(2, lbl_radsim.Location.Y + 1);
					this.Chktangencial.Location = new System.Drawing.Point(138, Chkradial.Top);
					this.lbl_tansim.TextLocation=new System.Drawing.Point(242,lbl_radsim.Top);
					this.Labelpoli.Visible=this.CBoxpoli.Visible;
					heights();
					this.ResumeLayout(true);
				}
			}
		}
		
		//Constructor
		public FormAutoCalib(IxvaLin.IEntorno _Entorno, Control _Where, CConfigInterna _c_)
			:base(_Entorno,_Where,_c_)
		{
			//inicializar formularios con los datos y desactivar los controles innecesarios
			FRadial1 = new FormSimetrica(_Entorno,1,"a",true);
			FTangencial1 = new FormSimetrica(_Entorno,2,"b",true);
			FAsimetricaRad1 = new FormAsimetricaRadTan(_Entorno,1,"c",true);
			FAsimetricaTan1 = new FormAsimetricaRadTan(_Entorno,2,"d",true);
			FAsimetricauvserie1 = new FormAsimetricauv(_Entorno,1,"c",true);
			FAsimetricauvserie2 = new FormAsimetricauv(_Entorno,2,"d",true);


			// Preselects terms 1 and 2 in the second asymmetric series of both models. These stay
			// until set_data overwrites enabled boxes of the pair matching the stored model.
			FAsimetricaTan1.checkboxes[1].Checked=true;
			FAsimetricaTan1.checkboxes[2].Checked=true;
			FAsimetricauvserie2.checkboxes[1].Checked=true;
			FAsimetricauvserie2.checkboxes[2].Checked=true;
			// The count labels already exist here because they are created in InitializeComponent;
			// they show each form's npar after the defaults above.
			lbl_radasim.T.Text=Convert.ToString(FAsimetricaRad1.npar);
			lbl_tanasim.T.Text=Convert.ToString(FAsimetricaTan1.npar);
			lbl_uvserie1.T.Text=Convert.ToString(FAsimetricauvserie1.npar);
			lbl_uvserie2.T.Text=Convert.ToString(FAsimetricauvserie2.npar);
			// Setting Owner ties the sub-forms to this dialog so they close and minimize with it;
			// they are shown modally from the label click handlers.
			FRadial1.Owner=this;
			FTangencial1.Owner=this;
			FAsimetricaRad1.Owner=this;
			FAsimetricaTan1.Owner=this;
			FAsimetricauvserie1.Owner=this;
			FAsimetricauvserie2.Owner=this;
		}

		/// <summary>
		/// Builds the controls, placing several relative to earlier ones (Chkradial from
		/// lbl_radsim, CBoxasim and PanelAsim from Chkasim), so statement order matters.
		/// Paneldistorsion is sized to end at PanelAsim's bottom. simple is first set false so that
		/// assigning Simple = true takes the setter's change branch, applying the compact layout
		/// and calling heights(); otherwise the setter would see no change and do nothing. The
		/// buttons are then placed only horizontally, since heights() sets their vertical position.
		/// </summary>
		protected override void InitializeComponent()
		{
			#region Declaraciones
			
			this.Label2 = new IxvaLin.BaseLabel();
			this.Chkf = new IxvaLin.LabelCheck();
			this.Chkpp = new IxvaLin.LabelCheck();
			this.Chkdistorsion = new System.Windows.Forms.CheckBox();
			this.GBoxdistorsion = new System.Windows.Forms.GroupBox();
			this.Labelpoli = new IxvaLin.LabelRight();
			this.CBoxpoli = new System.Windows.Forms.ComboBox();
			this.Paneldistorsion = new System.Windows.Forms.Panel();
			this.Chkradial = new IxvaLin.ChkSalida();
			this.lbl_radsim = new Calibracion.LblParametros();
			this.Chktangencial = new IxvaLin.ChkSalida();
			this.lbl_tansim = new Calibracion.LblParametros();
			this.lbl_radsim.TextWidth = 16;
			this.lbl_tansim.TextWidth = 16;
			this.Chkasim = new IxvaLin.LabelCheck();
			this.CBoxasim = new System.Windows.Forms.ComboBox();
			this.PanelAsim = new System.Windows.Forms.ContainerControl();
			this.lbl_radasim = new Calibracion.LblParametros();
			this.lbl_tanasim = new Calibracion.LblParametros();
			this.lbl_uvserie1 = new Calibracion.LblParametros();
			this.lbl_uvserie2 = new Calibracion.LblParametros();

			#endregion

			#region Label2
			this.Label2.TextAlign = new TwoDimAlignment(0.5f, 0.0f);
			this.Label2.RefLocation = new System.Drawing.Point(137,20);
			this.Label2.Font=new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular);
			this.Label2.TabIndex = 3;
			#endregion
			
			#region Chkf
			this.Chkf.TextLocation = new System.Drawing.Point(84,50);
			this.Chkf.TabIndex = 8;
			#endregion
			
			#region Chkpp
			this.Chkpp.TextLocation = new System.Drawing.Point(220,50);
			this.Chkpp.TabIndex = 6;
			#endregion
			
			#region Chkdistorsion
			this.Chkdistorsion.Checked=true;
			this.Chkdistorsion.Location = new System.Drawing.Point(44,82);
			this.Chkdistorsion.Size = new System.Drawing.Size(16,16);
			this.Chkdistorsion.TabIndex = 15;
			this.Chkdistorsion.CheckedChanged += new System.EventHandler(this.Chkdistorsion_CheckedChanged);
			#endregion
			
			#region GBoxdistorsion
			this.GBoxdistorsion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.GBoxdistorsion.Location = new System.Drawing.Point(4,82);
			this.GBoxdistorsion.Width = 264;
			this.GBoxdistorsion.Controls.AddRange(new Control[]{this.Labelpoli,this.CBoxpoli,this.Paneldistorsion});
			this.GBoxdistorsion.TabIndex = 16;
			#endregion
			
			#region Labelpoli
			this.Labelpoli.RefLocation=new System.Drawing.Point(114,40);
			this.Labelpoli.TabIndex = 1;
			#endregion
			
			#region CBoxpoli
			this.CBoxpoli.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CBoxpoli.Items.AddRange(new object[]{"Impar","Completo"});
			this.CBoxpoli.Location = new System.Drawing.Point(120,26);
			this.CBoxpoli.Size = new System.Drawing.Size(124,21);
			this.CBoxpoli.TabIndex = 2;
			#endregion
			
			#region Paneldistorsion
			this.Paneldistorsion.Controls.AddRange(new Control[]{this.Chkradial,this.lbl_radsim,this.Chktangencial,this.lbl_tansim,this.Chkasim,this.CBoxasim,this.PanelAsim});
			this.Paneldistorsion.Location = new System.Drawing.Point(2,60);
			this.Paneldistorsion.Width = 260;
			this.Paneldistorsion.TabIndex = 4;
			#endregion
			
			#region Chkradial
			this.Chkradial.BorderStyle = IxvaLin.ChkSalida.ExtendedBorderStyle.Points;
			this.Chkradial.Location = new System.Drawing.Point(2, lbl_radsim.Location.Y + 1);
			this.Chkradial.CheckedChanged += new System.EventHandler(this.Chkradial_CheckedChanged);
			this.Chkradial.TabIndex = 0;
			#endregion
			
			#region Chktangencial
			this.Chktangencial.BorderStyle = IxvaLin.ChkSalida.ExtendedBorderStyle.Points;
			this.Chktangencial.Location = new System.Drawing.Point(138, Chkradial.Top);
			this.Chktangencial.CheckedChanged += new System.EventHandler(Chktangencial_CheckedChanged);
			this.Chktangencial.TabIndex = 2;
			#endregion
			
			#region Lblsim
			this.lbl_radsim.TextLocation=new System.Drawing.Point(110,10);
			this.lbl_radsim.TabIndex=1;
			this.lbl_radsim.T.Text="3";
			this.lbl_radsim.Enabled=false;
			this.lbl_radsim.Click+=new System.EventHandler(this.Lblradsim_Click);
			
			this.lbl_tansim.TextLocation=new System.Drawing.Point(242,lbl_radsim.Top);
			this.lbl_tansim.TabIndex=3;
			this.lbl_tansim.T.Text="3";
			this.lbl_tansim.Enabled=false;
			this.lbl_tansim.Click+=new System.EventHandler(this.Lbltansim_Click);
			#endregion
			
			#region Chkasim
			this.Chkasim.CheckedChanged += new System.EventHandler(this.Chkasim_CheckedChanged);
			this.Chkasim.TextLocation = new System.Drawing.Point(90,lbl_radsim.TextLocation.Y + 38);
			this.Chkasim.TabIndex = 4;
			#endregion
			
			#region CBoxasim
			this.CBoxasim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CBoxasim.Items.AddRange(new object[]{"Radial / tangencial","Vector giratorio"});
			this.CBoxasim.Location = new System.Drawing.Point(130,Chkasim.Top);
			this.CBoxasim.Size = new System.Drawing.Size(120,21);
			this.CBoxasim.DropDownWidth=120;
			this.CBoxasim.TabIndex = 5;
			this.CBoxasim.Enabled = false;
			this.CBoxasim.SelectedIndexChanged += new System.EventHandler(this.CBoxasim_SelectedIndexChanged);
			#endregion
			
			#region PanelAsim
			this.PanelAsim.Location =  new System.Drawing.Point(2, Chkasim.Top + 20);
			this.PanelAsim.Size = new System.Drawing.Size(GBoxdistorsion.Width - 8,32);
			this.PanelAsim.Enabled = false;
			this.PanelAsim.Controls.AddRange(new Control[]{this.lbl_radasim,this.lbl_tanasim,this.lbl_uvserie1,this.lbl_uvserie2});
			this.PanelAsim.TabIndex = 6;

			this.lbl_radasim.TextLocation = new System.Drawing.Point(80, 8);
			this.lbl_radasim.TabIndex = 0;
			this.lbl_radasim.Click+=new System.EventHandler(this.Lblradasim_Click);

			this.lbl_tanasim.TextLocation = new System.Drawing.Point(216, 8);
			this.lbl_tanasim.TabIndex = 1;
			this.lbl_tanasim.Click+=new System.EventHandler(this.Lbltanasim_Click);

			this.lbl_uvserie1.TextLocation = new System.Drawing.Point(80, 8);
			this.lbl_uvserie1.TabIndex = 0;
			this.lbl_uvserie1.Click+=new System.EventHandler(this.Lbluvserie1_Click);
			
			this.lbl_uvserie2.TextLocation = new System.Drawing.Point(216, 8);
			this.lbl_uvserie2.TabIndex = 1;
			this.lbl_uvserie2.Click+=new System.EventHandler(this.Lbluvserie2_Click);
			#endregion;

			this.Paneldistorsion.Height = this.PanelAsim.Bottom;

			#region Simple(Shows)
			this.simple=false;
            this.Simple = true;	
			#endregion;

			this.Aceptar.Left=40;
			this.Cancelar.Left=168;
			this.ClientSize = new System.Drawing.Size(273,Aceptar.Bottom + 16);
			this.Controls.AddRange(new Control[]{this.Label2,this.Chkf,this.Chkpp,this.Chkdistorsion,this.GBoxdistorsion});
		}
		
		/// <summary>
		/// Recomputes the vertical layout from the panel downward. The group box ends 8 pixels
		/// below Paneldistorsion (in group box coordinates), both buttons sit 14 below the group
		/// box, and the client area ends 16 below them. Must run after any change to
		/// Paneldistorsion's position or height.
		/// </summary>
		private void heights()
		{
			this.GBoxdistorsion.Height=this.Paneldistorsion.Bottom+8;
			this.Cancelar.Top=this.Aceptar.Top=GBoxdistorsion.Bottom+14;
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width,Aceptar.Bottom + 16);
		}

		/// <summary>
		/// Byte flags become checks by a nonzero test. Model numbers are 1-based, so modelo_poli 1
		/// selects index 0; a stored 0 gives index -1 (no selection), and values above 2 are out of
		/// range for the two items.
		/// </summary>
		protected override void set_data(Object obj)
		{
			CConfigInterna c=(CConfigInterna)obj;
			this.Chkf.Checked=c.DChk.f!=0;
			this.Chkpp.Checked=c.DChk.pp!=0;
			this.Chkdistorsion.Checked=c.DChk.distorsion!=0;
			this.Chkradial.Checked=c.DChk.componentes.radsim!=0;
			this.Chktangencial.Checked=c.DChk.componentes.tansim!=0;
			this.Chkasim.Checked=c.DChk.componentes.asimetricas!=0;
			
			this.CBoxpoli.SelectedIndex=c.S.modelo_poli-1;
			// Assigning this index also runs its change handler, which updates which asymmetric
			// count labels are visible before the masks below are loaded.
			this.CBoxasim.SelectedIndex=c.S.modelo_asim-1;
			
			ushort i=1;
			uint mascara=1;
			// Checkbox i takes bit i-1. For example, param_radsim = 5 (binary 101) checks boxes 1
			// and 3 and clears 2, 4 and 5. Disabled boxes keep their previous state.
			while(i<=5)
			{
				if(FRadial1.checkboxes[i].Enabled)
					FRadial1.checkboxes[i].Checked=((c.S.param_radsim & mascara) != 0);
				i++;mascara = mascara << 1;
			}
			lbl_radsim.T.Text=Convert.ToString(FRadial1.npar);
			i=1;mascara=1;
			while(i<=5)
			{
				if(FTangencial1.checkboxes[i].Enabled)
					FTangencial1.checkboxes[i].Checked=((c.S.param_tansim & mascara) != 0);
				i++;mascara = mascara << 1;
			}
			lbl_tansim.T.Text=Convert.ToString(FTangencial1.npar);
			// Only the form pair matching the selected model is loaded, and the other pair keeps
			// its previous checks; with index -1 neither pair is touched.
			if(this.CBoxasim.SelectedIndex == 0)
			{
				i = 1; mascara = 1;
				// Twelve terms per asymmetric series, so only the low 12 bits of param_asim1 and
				// param_asim2 are read.
				while(i <= 12  )
				{
					if(FAsimetricaRad1.checkboxes[i].Enabled)
						FAsimetricaRad1.checkboxes[i].Checked=((c.S.param_asim1 & mascara) != 0);
					i++; mascara <<=1;
				}
				i = 1; mascara = 1;
				while(i <= 12  )
				{
					if(FAsimetricaTan1.checkboxes[i].Enabled)
						FAsimetricaTan1.checkboxes[i].Checked=((c.S.param_asim2 & mascara) != 0);
					i++; mascara <<=1;
				}

				lbl_radasim.T.Text=Convert.ToString(FAsimetricaRad1.npar);
				lbl_tanasim.T.Text=Convert.ToString(FAsimetricaTan1.npar);
			}
			else if (CBoxasim.SelectedIndex == 1)
			{
				i = 1; mascara = 1;
				while(i <= 12  )
				{
					if(FAsimetricauvserie1.checkboxes[i].Enabled)
						FAsimetricauvserie1.checkboxes[i].Checked=((c.S.param_asim1 & mascara) != 0);
					i++; mascara <<=1;
				}
				i = 1; mascara = 1;
				while(i <= 12  )
				{
					if(FAsimetricauvserie2.checkboxes[i].Enabled)
						FAsimetricauvserie2.checkboxes[i].Checked=((c.S.param_asim2 & mascara) != 0);
					i++; mascara <<=1;
				}

				lbl_uvserie1.T.Text=Convert.ToString(FAsimetricauvserie1.npar);
				lbl_uvserie2.T.Text=Convert.ToString(FAsimetricauvserie2.npar);
			}
        }

		/// <summary>
		/// Writes the controls back into the object given to set_data and hides the dialog. Each
		/// mask is rebuilt from zero, so unchecked boxes clear their bits.
		/// </summary>
		protected override void Aceptar_Click(object sender,EventArgs e)
		{
			CConfigInterna c=(CConfigInterna)ref_to_Data;

			if(this.Chkf.Checked) c.DChk.f=1; else c.DChk.f=0;
			if(this.Chkpp.Checked) c.DChk.pp=1; else c.DChk.pp=0;
			
			// Convert.ToByte turns true into 1 and false into 0, the same values the explicit
			// branches above produce.
			c.DChk.distorsion=Convert.ToByte(this.Chkdistorsion.Checked);
			c.DChk.componentes.radsim=Convert.ToByte(this.Chkradial.Checked);
			c.DChk.componentes.tansim=Convert.ToByte(this.Chktangencial.Checked);
			c.DChk.componentes.asimetricas=Convert.ToByte(this.Chkasim.Checked);

			// Stored 1-based; with no selection (index -1) this writes 0.
			c.S.modelo_poli=(byte)(CBoxpoli.SelectedIndex+1);
			c.S.modelo_asim=(byte)(CBoxasim.SelectedIndex+1);
			
			c.S.param_radsim=0;
            ushort i=1;uint mascara=1;
            // Inverse of set_data's loop: boxes 2 and 5 checked set bits 2 and 16, so param_radsim
            // = 18. Unlike loading, disabled boxes are read here too.
            while(i<=5 )
			{
				if(FRadial1.checkboxes[i].Checked)
					c.S.param_radsim |=  mascara ;
				i++;mascara = mascara << 1;
			}
			c.S.condicion=0x00;
			
			c.S.param_tansim=0;
			i=1;mascara = 1;
			while(i<=5 )
			{
				if(FTangencial1.checkboxes[i].Checked)
					c.S.param_tansim |=  mascara ;
				i++;mascara = mascara << 1;
			}
			byte nmax1, nmax2;
			ParameterBox[] checkboxes1,checkboxes2;
			// The uv series forms supply the masks for index 1, and the radial/tangential forms
			// for every other index, including -1; both series hold 12 terms.
			if(CBoxasim.SelectedIndex == 1)
			{
				checkboxes1=FAsimetricauvserie1.checkboxes;
				checkboxes2=FAsimetricauvserie2.checkboxes;
				nmax1=12;nmax2=12;
			}
			else
			{
				checkboxes1=FAsimetricaRad1.checkboxes;
				checkboxes2=FAsimetricaTan1.checkboxes;
				nmax1=12;nmax2=12;
			}
			c.S.param_asim1=0;
			i=1;mascara = 1;
			while(i<=nmax1 )
			{

				if(checkboxes1[i].Checked)
					c.S.param_asim1 |= mascara;
				i++;mascara <<= 1;
			}
			c.S.param_asim2=0;
			i=1;mascara = 1;
			while(i<=nmax2 )
			{
				if(checkboxes2[i].Checked)
					c.S.param_asim2 |= mascara;
				i++;mascara <<= 1;
			}
			this.Hide();
		}
		
		#region Métodos auxiliares
        /// <summary>
        /// Enables or disables the whole group box, including the polynomial combo and the term
        /// panel.
        /// </summary>
        private void Chkdistorsion_CheckedChanged(object sender, System.EventArgs e)
		{
			this.GBoxdistorsion.Enabled=Chkdistorsion.Checked;
		}
		private void Chkradial_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lbl_radsim.Enabled=this.Chkradial.Checked;
		}
				
		private void Chktangencial_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lbl_tansim.Enabled=this.Chktangencial.Checked;
		}
		
		/// <summary>
		/// One checkbox gates both the asymmetric model selector and its count labels.
		/// </summary>
		private void Chkasim_CheckedChanged(object sender, System.EventArgs e)
		{
			bool b=Chkasim.Checked;
			this.CBoxasim.Enabled=b;
			this.PanelAsim.Enabled=b;
		}
		
		/// <summary>
		/// Index 0 shows the radial/tangential count labels, and any other index shows the two
		/// series labels. Both pairs share the same text positions in PanelAsim, so only one pair
		/// may be visible at a time.
		/// </summary>
		private void CBoxasim_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(CBoxasim.SelectedIndex == 0)
			{
				lbl_radasim.Visible=true;
				lbl_tanasim.Visible=true;
				lbl_uvserie1.Visible=false;
				lbl_uvserie2.Visible=false;
			}
			else
			{
				lbl_radasim.Visible=false;
				lbl_tanasim.Visible=false;
				lbl_uvserie1.Visible=true;
				lbl_uvserie2.Visible=true;
			}
		}
		
		/// <summary>
		/// Passes the 1-based polynomial model to the sub-form, shows it modally, then refreshes
		/// the count from npar. The other five label handlers follow this same pattern with their
		/// own form and label.
		/// </summary>
		private void Lblradsim_Click(object sender, EventArgs e)
		{
			FRadial1.modelo=(byte)(this.CBoxpoli.SelectedIndex+1);
			FRadial1.ShowDialog();
			lbl_radsim.T.Text=Convert.ToString(FRadial1.npar);
		}

		private void Lbltansim_Click(object sender, EventArgs e)
		{
			FTangencial1.modelo=(byte)(this.CBoxpoli.SelectedIndex+1);
			FTangencial1.ShowDialog();
			lbl_tansim.T.Text=Convert.ToString(FTangencial1.npar);
		}
		private void Lblradasim_Click(object sender, EventArgs e)
		{
			FAsimetricaRad1.modelo=(byte)(this.CBoxpoli.SelectedIndex+1);
			FAsimetricaRad1.ShowDialog();
			lbl_radasim.T.Text=Convert.ToString(FAsimetricaRad1.npar);
		}
		private void Lbltanasim_Click(object sender, EventArgs e)
		{
			FAsimetricaTan1.modelo=(byte)(this.CBoxpoli.SelectedIndex+1);
			FAsimetricaTan1.ShowDialog();
			lbl_tanasim.T.Text=Convert.ToString(FAsimetricaTan1.npar);
		}
		private void Lbluvserie1_Click(object sender, EventArgs e)
		{
			FAsimetricauvserie1.modelo=(byte)(this.CBoxpoli.SelectedIndex+1);
			FAsimetricauvserie1.ShowDialog();
			lbl_uvserie1.T.Text=Convert.ToString(FAsimetricauvserie1.npar);
		}
		private void Lbluvserie2_Click(object sender, EventArgs e)
		{
			FAsimetricauvserie2.modelo=(byte)(this.CBoxpoli.SelectedIndex+1);
			FAsimetricauvserie2.ShowDialog();
			lbl_uvserie2.T.Text=Convert.ToString(FAsimetricauvserie2.npar);
		}

		#endregion

		/// <summary>
		/// Relabels every control and combo item in the current language.
		/// </summary>
		protected override void update_idioma()
		{
			base.update_idioma();
			Label2.Text=get_texto(Textos.Cods.Parámetros_a_calcular);
			Chkf.Text=get_texto(Textos.Cods.Focal);
			Chkpp.Text=get_texto(Textos.Cods.Punto_principal);
			Labelpoli.Text=get_texto(Textos.Cods.Modelo_polinómico);
			CBoxpoli.Items[0]=get_texto(Textos.Cods.Impar);
			CBoxpoli.Items[1]=get_texto(Textos.Cods.Completo);
			CBoxasim.Items[0]=get_texto(Textos.Cods.Radial_tangencial);
			CBoxasim.Items[1]=get_texto(Textos.Cods.Vector_giratorio);
			GBoxdistorsion.Text=get_texto(Textos.Cods.Función_de_distorsión);
			lbl_radsim.L.Text=get_texto(Textos.Cods.Radial_simétrica)+":";
			lbl_tansim.L.Text=get_texto(Textos.Cods.Tangencial_sim) +":";
			Chkasim.L.Text=get_texto(Textos.Cods.Asimétricas);
			lbl_radasim.L.Text=get_texto(Textos.Cods.Radial)+":";
			lbl_tanasim.L.Text=get_texto(Textos.Cods.Tangencial)+":";
			lbl_uvserie1.L.Text=get_texto(Textos.Cods.Serie1)+":";
			lbl_uvserie2.L.Text=get_texto(Textos.Cods.Serie2)+":";
			// Chkdistorsion sits on the group box's top edge (both at y 82), so its left position
			// is set per language.
			if (idioma==Globales.Idioma.Eng)
				this.Chkdistorsion.Left=128;
			else
				this.Chkdistorsion.Left=120;
		}

		/// <summary>
		/// Looks up a text code in the form's current language.
		/// </summary>
		string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod,idioma);
		}
	}
}
