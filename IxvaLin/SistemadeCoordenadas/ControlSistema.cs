/*
 * A WinForms user control lets the user pick a map projection, a reference ellipsoid and a geoid
 * undulation, and four small option dialogs edit the parameters each projection needs.
 * ControlSistema creates three parameter objects (Ctierra, Csistemas, Celipsoideotro) and hands
 * the same objects to the dialogs, which write into them when the user accepts. Choosing a combo
 * item opens the matching dialog and raises SistemaChanged. Reading the Sistema property then
 * copies the current selection and those parameters into the sis structure. The llamadaSis flag is
 * raised around programmatic combo changes so the selection handlers neither open dialogs nor
 * raise events.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using Globales;
using Basicas;

namespace IxvaLin.SistemadeCoordenadas
{
	//**************************Control de selección del sistema de coordenadas****************

	public class ControlSistema : IdiomaControl, IEntorno, IIdioma, IMessageBoxAT
	{
		/// <summary>
		/// The dialogs report parse errors through Entorno.MessageBox, which is this object; its
		/// caption is set from the localized text tables.
		/// </summary>
		public MessageBoxAT MessageBoxAT;
		public MessageBoxAT MessageBox { get { return MessageBoxAT; } }

		/// <summary>
		/// Rebuilds sis on every read: projection parameters first, then the ellipsoid. For the
		/// generic conformal system set_sis_Elipsoide returns early, so the a and e written from
		/// Ctierra are kept.
		/// </summary>
		public Sistema Sistema
		{
			get
			{
				set_sis_Sistema();
				set_sis_Elipsoide(); 
				return sis;
			}
		}
		/// <summary>
		/// Indexes the fixed name table by combo position, so the user-defined slot gives null.
		/// </summary>
		public string get_elip_name()
		{
			return Comelip_nombres[Comelip.SelectedIndex];
		}
		#region campos

		protected BaseLabel Labelelip, Labelsis, Labelond;
		protected internal ComboBox Comsis;
		protected internal ComboBox Comelip;
		protected internal FloatTextBox TxtOndulacion;
		/// <summary>
		/// indsis is the last accepted projection position, used to restore the combo and to pick
		/// the parameter case; nsis and nelip are the item counts read once in initializeb.
		/// </summary>
		private byte indsis, nsis, nelip; // número de sistemas
		/// <summary>
		/// Set while code changes the combos or item texts, so Comsis_Click, Comelip_Click and
		/// TxtOndulacion_Validated return at once.
		/// </summary>
		private bool llamadaSis;
		protected FormR FormR1;
		protected FormRk FormRk1;
		protected FormLatLong FormLatLong1;
		protected Formsis Formsis1;
		protected Formelip Formelip1;
		// elipsoide definido por el usuario
		// lógica: descartamos N y ρ si N=ρ, con lo que el elipsoide y el geoide coinciden
		// y descartamos k si k=1
		public CElipsoide Celipsoideotro;
		public CTierra Ctierra;
		// parámetros de los sistemas
		public CValoresSistemas Csistemas;
		internal Sistema sis;

		/// <summary>
		/// Indexed by combo position in SetSistemaFromNombre and GetSistemaNombre; the empty entry
		/// matches the blank separator item.
		/// </summary>
		protected static readonly string[] Comsis_nombres = new string[] {"Lambert", "Mercator", "Estereográfica", 
			"UTM", "Geográficas", "Conforme genérico", "", "Rectangular" };
		/// <summary>
		/// The null sits at the position of the user-defined ellipsoid, which has no fixed name.
		/// </summary>
		protected static readonly string[] Comelip_nombres = new string[] {"Hayford (Int 24/29)", "GRS 80 / WGS 84", 
			"Bessel 1841", "Krassovsky", null, "Esfera" };
		#endregion campos

		#region eventos y constructores
		/// <summary>
		/// Raised only after user interaction; the public Set methods change the selection without
		/// raising them.
		/// </summary>
		public event EventHandler SistemaChanged;
		public event EventHandler OndulacionChanged;

		public ControlSistema() // constructor
		{
			initialize(Idioma.Esp);
		}
		public ControlSistema(Idioma _idioma) // constructor: se le puede pasar el idioma
		{
			initialize(_idioma);
		}

		/// <summary>
		/// Controls must exist before initializeb counts the combo items, and update_idioma needs
		/// nsis and nelip from initializeb to overwrite the localized entries.
		/// </summary>
		void initialize(Idioma _idioma)
		{
			InitializeComponent();
			idioma= _idioma;
			initializeb();
			update_idioma();
		}
		protected override System.Drawing.Size DefaultSize
		{
			get 
			{ 
				return new Size(204, 100);
			}
		}

		// asigna el TForm propietario
		public void SetOwner(Form Fowner)
		{
			// All five dialogs are owned by the given form.
			FormR1.Owner=Fowner;
			FormRk1.Owner=Fowner;
			FormLatLong1.Owner=Fowner;
			Formsis1.Owner=Fowner;
			Formelip1.Owner=Fowner;
		}

		#endregion eventos y constructores

		#region initialize

		/// <summary>
		/// Each dialog receives the same parameter object that this control later reads, so
		/// accepting a dialog changes the control's data directly. Phi0Lambert is in milliseconds
		/// of arc: 144000000 / 3600000 = 40°.
		/// </summary>
		void initializeb()
		{
			Celipsoideotro=new CElipsoide();
			Ctierra=new CTierra();
			Csistemas=new CValoresSistemas();
			MessageBoxAT=new MessageBoxAT();
			MessageBoxAT.Caption=get_texto(Textos.Cods.Sistema);
			FormR1=new FormR(this, this.ParentForm, Ctierra);
			FormRk1=new FormRk(this, this.ParentForm, Ctierra);
			FormLatLong1=new FormLatLong(this, this.ParentForm, Csistemas);
			Formsis1=new Formsis(this, this.ParentForm, Csistemas);
			Formelip1=new Formelip(this, this.ParentForm, Celipsoideotro);

			// número de sistemas
			nsis=(byte) Comsis.Items.Count;
			nelip=(byte) Comelip.Items.Count;
			Csistemas.V.LatLong=0; 
			Csistemas.V.kUTM=0.9996;
			Csistemas.V.kLambert= 1.0; 
			Csistemas.V.XUTM= 500e3; 
			Csistemas.V.YUTM= 0; 
			Csistemas.V.XLambert= 600e3; 
			Csistemas.V.YLambert= 600e3; 
			Csistemas.V.Phi0Lambert = 144000000;
			Celipsoideotro.V.a=6378e3; 
			Celipsoideotro.V.ee=0;
			Ctierra.V.N=6376e3;  
			Ctierra.V.ρ=6376e3; 
			Ctierra.V.conv=0; 
			Ctierra.V.k=1.00; 
      // Suppresses the handlers so the default selection opens no dialog.
      llamadaSis=true;
			// With eight items this is position 5, the generic conformal system; the default
			// radius comes from Ctierra.
			Comsis.SelectedIndex=indsis=(byte) (nsis-3);
			// Position 5 is the sphere; the combo is disabled because the conformal system does
			// not use it.
			Comelip.SelectedIndex=(byte)(nelip-1);
			Comelip.Enabled=false;
			llamadaSis=false;			
			// The sis.infor fields start empty or with unit values before any system is chosen.
			sis.infor.P_datum_and_projection_name = IntPtr.Zero; 
			sis.infor.linear_units = 1; 
			sis.infor.P_linear_units_abr = IntPtr.Zero; 
			sis.infor.P_elip = IntPtr.Zero; 
			sis.infor.lambda0 = 0;
			sis.sis.ond=0;
			// Ondulacion
			TxtOndulacion.Text= "0";
		}
		/// <summary>
		/// The item order fixes the positions that the index arithmetic depends on: eight systems
		/// with a blank separator at position 6, and six ellipsoids with the user-defined one at 4
		/// and the sphere at 5.
		/// </summary>
		private void InitializeComponent()
		{
			Labelelip=new BaseLabel();
			Labelsis=new BaseLabel();
			Labelond= new BaseLabel();
			Comsis=new ComboBox();
			Comelip=new ComboBox();
			TxtOndulacion= new FloatTextBox();
			Controls.AddRange(new Control[] { Labelsis, Comsis, Labelelip, Comelip, Labelond, TxtOndulacion});

			// datos del cuadro combo de sistemas
			Comsis.DropDownStyle=ComboBoxStyle.DropDownList;
			Comsis.Items.Add("Lambert");
			Comsis.Items.Add("Mercator");
			Comsis.Items.Add("Estereográfica");
			Comsis.Items.Add("UTM");
			Comsis.Items.Add("Conforme genérico");
			Comsis.Items.Add("Geográficas");
			Comsis.Items.Add("");
			Comsis.Items.Add("Rectangular");
			Comsis.Location=new Point(4,4);
			Comsis.Size=new Size(120,21);
			Comsis.TabIndex=0;
			Comsis.SelectedIndexChanged+=new EventHandler(Comsis_Click);
			// datos del cuadro combo de elipsoides
			Comelip.DropDownStyle=ComboBoxStyle.DropDownList;
			Comelip.Items.Add("Hayford (Int 24/29)");
			Comelip.Items.Add("GRS 80 / WGS 84");
			Comelip.Items.Add("Bessel 1841");
			Comelip.Items.Add("Krassovsky");
			Comelip.Items.Add("Otro");
			Comelip.Items.Add("Esfera");
			Comelip.Location=new Point(4,40);
			Comelip.Size=new Size(132,21);
			Comelip.TabIndex=1;
			Comelip.SelectedIndexChanged+=new EventHandler(Comelip_Click);
			// datos del cuadro de texto de ondulación
			TxtOndulacion.Location=new Point(4,76);
			TxtOndulacion.Width=72;
			TxtOndulacion.TabIndex=4;
			TxtOndulacion.Validated+=new EventHandler(TxtOndulacion_Validated);
			// -- etiquetas --
			Labelsis.PositionModeY=PositionModeY.MidLine;
			Labelsis.TextAlign=new TwoDimAlignment(0, 0.5f);
			Labelsis.MaxWidth=64;
			Labelelip.Copy(Labelsis);
			Labelelip.MaxWidth=52;
			Labelond.Copy(Labelsis);
			Labelond.MaxWidth=76;
			Labelsis.RefLocation=new Point(128,18);
			Labelsis.TabIndex=3;
			Labelelip.RefLocation=new Point(140,54);
			Labelelip.TabIndex=2;
			Labelond.RefLocation=new Point(80,81);
			Labelond.TabIndex=5;
		}
		/// <summary>
		/// Maps a projection code to a combo position. With nsis = 8: Rectangular → 7, Conforme →
		/// 5, Geograficas → 4, and other codes subtract 2, so code 2 → 0 (Lambert). Codes below 2
		/// wrap in the byte cast, for example 0 − 2 → 254.
		/// </summary>
		protected byte sistema_code_a_index(Proyeccion k)
		{
			byte ind;

			if(k==Proyeccion.Rectangular)
				ind=(byte) (nsis-1); // el sistema rectangular siempre es el último
			else if(k==Proyeccion.Conforme)
				ind=(byte)(nsis-3); // el conforme siempre es el 3º empezando por el final
			else if(k==Proyeccion.Geograficas)
				ind=(byte)(nsis-4);// geográficas siempre es el 4º empezando por el final
			else
				ind= (byte)((byte) k - 2);
			return ind;
		}
		/// <summary>
		/// Inverse of sistema_code_a_index: positions 7, 5 and 4 are the special systems, and
		/// positions 0–3 give codes 2–5.
		/// </summary>
		protected Proyeccion sistema_index_a_code(byte k)
		{
			if (k == nsis-1) // rectangular
				return Proyeccion.Rectangular;
			if (k == nsis-3) // conforme
				return Proyeccion.Conforme;
			if (k == nsis-4) // geográfica (es el 4º empezando por el final)
				return Proyeccion.Geograficas;
			return (Proyeccion)(k+2);
		}
		#endregion initialize

		/// <summary>
		/// Runs when the user changes the projection. It opens the dialog for the chosen system and
		/// then raises SistemaChanged.
		/// </summary>
		private void Comsis_Click(object sender, EventArgs e)
		{
			if(llamadaSis) return;
			// si algún FormOpcionesAlgo está visible, salimos
			if(Formsis1.Visible || FormLatLong1.Visible) return;
			// Position nsis−2 is the blank separator. The combo is put back to indsis under the
			// flag so the reentrant change event is ignored.
			if(Comsis.SelectedIndex==nsis-2)	// hemos pinchado en la etiqueta
			{
				llamadaSis=true;
				Comsis.SelectedIndex=indsis;
				llamadaSis=false;
				return;
			}
			indsis=(byte) Comsis.SelectedIndex;
			Proyeccion proyindsis = sistema_index_a_code(indsis);
			// Rectangular disables both the ellipsoid and the undulation, and the conformal system
			// takes its radii from FormRk instead of the ellipsoid.
			TxtOndulacion.Enabled=true;
			if(proyindsis==Proyeccion.Rectangular || proyindsis==Proyeccion.Conforme)
			{
				Comelip.Enabled=false;
				if(proyindsis==Proyeccion.Rectangular)
					TxtOndulacion.Enabled=false;
				else
					Methods.ShowDialogAboveOf(Comsis, FormRk1);
			}
			else
			{
				Comelip.Enabled=true;
				// Geographic coordinates only need the axis order; Lambert, Mercator,
				// stereographic and UTM use Formsis.
				if(proyindsis==Proyeccion.Geograficas)
					Methods.ShowDialogAboveOf(Comsis, FormLatLong1);
				else
					Methods.ShowDialogAboveOf(Comsis, Formsis1);
			}
			// Formsis changes SelectedIndex before hiding itself. The nested change event returns
			// early because Formsis1 is still visible then, so this line is what records the new
			// position.
			indsis=(byte) Comsis.SelectedIndex; // Formsis pasa Lambert con φ0 de 0º o ±90º a Mercator o estereográfica
			if(SistemaChanged != null) SistemaChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Fills sis.sis from the current selection; Rectangular needs nothing more. The conformal
		/// system stores the radius N in a and ρ in e.
		/// </summary>
		private unsafe void set_sis_Sistema()
		{
			sis.sis.proy=sistema_index_a_code((byte) Comsis.SelectedIndex);
			if (sis.sis.proy == Proyeccion.Rectangular)
				return;
			if (sis.sis.proy == Proyeccion.Conforme)
			{
				sis.sis.a=Ctierra.V.N;
				sis.sis.e=Ctierra.V.ρ;
				sis.sis.param1.par1=Ctierra.V.conv;
				sis.sis.k0=Ctierra.V.k;
			}
			else if (sis.sis.proy == Proyeccion.Geograficas)
			{
				// error: éste es el único caso en que falta poner sis.infor
				// y en el que sis.sis.param1cont=1 (quiere decir 
				// que en sis.sis.param1.par1 hay un uint (1: long/lat, 0: lat/long)
				if(Csistemas.V.LatLong==0)
					sis.sis.param1.par1=0;
				else
					fixed (double* par1 = &sis.sis.param1.par1)
						*(long*)par1=1;
			}
			else
			{
				// en los tres sistemas anteriores la información adicional
				// (llamada inf.infor en el resto de las llamadas en que es necesaria) 
				// se puede obtener por sí sola
				switch(indsis){
					// Milliseconds become seconds of arc, for example 144000000 → 144000 (40°).
					case  0:	// Lambert
						sis.sis.param1.par1=Csistemas.V.Phi0Lambert/1e3;
						break;
					case 1:	// Mercator
						sis.sis.param1.par1=0;
						break;
					case 2:	// Estereográfica
						sis.sis.param1.par1=90;
						break;
					// UTM keeps its own scale and offsets and returns before the shared values
					// below.
					case 3:	// UTM
						sis.sis.k0=Csistemas.V.kUTM;
						sis.sis.xO=Csistemas.V.XUTM;
						sis.sis.yS=Csistemas.V.YUTM;
						return;
					// Any other position leaves the parameters as they are.
					default:
						return;
				}
				// Lambert, Mercator and stereographic share one set of scale and false-origin
				// values.
				sis.sis.k0=Csistemas.V.kLambert;
				sis.sis.xO=Csistemas.V.XLambert;
				sis.sis.yS=Csistemas.V.YLambert;
			}
			return;
		}
		/// <summary>
		/// Only the sphere and the user-defined ellipsoid need input; the named ellipsoids have
		/// fixed values.
		/// </summary>
		private void Comelip_Click(object sender, EventArgs e)
		{
			if(llamadaSis) return;
			if(Comelip.SelectedIndex==nelip-1)
				Methods.ShowDialogAboveOf(Comelip, FormR1);
			else if(Comelip.SelectedIndex==nelip-2)
				Methods.ShowDialogAboveOf(Comelip, Formelip1);
		}
		/// <summary>
		/// Positions nsis−3 and above (conformal, separator, rectangular) use no ellipsoid. The
		/// sphere radius is the mean of N and ρ, so the defaults give (6376e3 + 6376e3) / 2 =
		/// 6376e3.
		/// </summary>
		private void set_sis_Elipsoide()
		{
			if(indsis>=nsis-3) return;
			// el elipsoide esférico (nelip-1) y el definido por el usuario tienen cálculos sencillos
			if(Comelip.SelectedIndex==nelip-1)
			{
				sis.sis.a=(Ctierra.V.N+Ctierra.V.ρ)*0.5;
				sis.sis.e=0;
			}
			else if(Comelip.SelectedIndex==nelip-2)
			{
				sis.sis.a=Celipsoideotro.V.a;
				sis.sis.e=Celipsoideotro.V.ee;
			}
			else
			{
				// Positions 0–3 index the table of known ellipsoids directly.
				sis.sis.a=Elipsoide.conocidos[Comelip.SelectedIndex].a;
				sis.sis.e=Elipsoide.conocidos[Comelip.SelectedIndex].e;
			}
			return;
		}

		/// <summary>
		/// An empty box and text that cannot be parsed both give 0. The text is then rewritten from
		/// the stored value in invariant culture, so the box shows exactly what sis holds.
		/// </summary>
		private void TxtOndulacion_Validated(object sender, EventArgs e)
		{
			if(llamadaSis) return;
			if(TxtOndulacion.Text=="")
			{
				TxtOndulacion.Text="0";
				sis.sis.ond=0;
				if(OndulacionChanged != null) OndulacionChanged(this, EventArgs.Empty);
				return;
			}
			try
			{
				sis.sis.ond=Basicas._gcVarios.atofl(TxtOndulacion.Text.ToCharArray());
			}
			catch(SystemException)
			{
				sis.sis.ond=0;
			}
			TxtOndulacion.Text=sis.sis.ond.ToString(CultureInfo.InvariantCulture);
			if(OndulacionChanged != null) OndulacionChanged(this, EventArgs.Empty);
		}
		#region métodos públicos


		// fija el sistema a partir del código interno del sistema (según Compute.h en Rigcoord)
		// por defecto será el último posible
		public int SetSistema(Proyeccion n)
		{
			// Selects the position for code n and returns it, or −1 when the position is beyond
			// the list. In that case SelectIndexSistema has already ignored it.
			byte ind = sistema_code_a_index(n);
			SelectIndexSistema(ind);
			if (ind >= nsis)
				return -1;
			return ind;
		}
		// palabra: trozo del texto del sistema
		public int SetSistemaFromNombre(string nombre_sistema)
		{
			// Splits the name into words and matches them against the system names.
			string[] palabras_nombre = Basicas._gcVarios.split(nombre_sistema);
			return SetSistemaFromNombre(palabras_nombre);
		}
		/// <summary>
		/// For each system, counts how many leading words agree, up to the shorter word list, and
		/// keeps the first system with the highest count. For example, ["Conforme"] against
		/// "Conforme genérico" gives 1. When no system matches even its first word, nothing changes
		/// and −1 is returned.
		/// </summary>
		public int SetSistemaFromNombre(string[] palabras_nombre)
		{
			byte i;
			byte n=(byte)palabras_nombre.Length;
			int found = -1;
			int found_palabra = 0;
			for (i = 0; i < Comsis.Items.Count; i++)
			{
				int j, m;
				string[] nombre_cur = Basicas._gcVarios.split(Comsis_nombres[i]);
				if (nombre_cur.Length<n)
					m = nombre_cur.Length;
				else
					m=n;
				for(j = 0; j < m ; j++)
					if (palabras_nombre[j] != nombre_cur[j])
						break;
				if (j > found_palabra)
				{
					found_palabra = j;
					found = i;
				}
			}
			if (found == -1)
				return -1;
			SelectIndexSistema((byte)found);
			return found;
		}
		/// <summary>
		/// Selects a projection without opening a dialog or raising SistemaChanged, and enables the
		/// ellipsoid and undulation controls under the same rules as Comsis_Click. Out-of-range
		/// positions are ignored.
		/// </summary>
		private void SelectIndexSistema(byte indsis_new)
		{
			if (indsis_new >= nsis)
				return;
			llamadaSis = true;
			Comsis.SelectedIndex=indsis=indsis_new;
			if(indsis_new >= nsis-3)
				Comelip.Enabled=false;
			else
				Comelip.Enabled=true;
			if(indsis_new==nsis-1)
				TxtOndulacion.Enabled=false;
			else
				TxtOndulacion.Enabled=true;
			llamadaSis = false;
		}
		// 0=esférico, 1=definido por el usuario n=0 para elipsoide
		// por defecto es el último posible
		public int SetElipsoide(byte n)
		{
			llamadaSis=true;
			// los casos normales (exceptuando esférico y el definido por el usuario)
			switch(n)
			{
				case 0: 
					// esférico
					Comelip.SelectedIndex=(byte)(nelip-1);
					break;
				case 1:
					// definido por el usuario
					Comelip.SelectedIndex=(byte)(nelip-2);
					break;
				default:
					if (n >= 2 && n < nelip)
						Comelip.SelectedIndex=(byte)(n-2);
					break;
			}
			llamadaSis=false;
			if (n < nelip)
				return n;
			return -1;
		}
		/// <summary>
		/// Sets the text and the stored value together under the flag; OndulacionChanged is not
		/// raised.
		/// </summary>
		public void SetOndulacion(float fl)
		{
			llamadaSis=true;
			TxtOndulacion.Text=fl.ToString(CultureInfo.InvariantCulture);
			sis.sis.ond=fl;
			llamadaSis=false;
		}

		/// <summary>
		/// Derived from the live combo selection rather than from indsis.
		/// </summary>
		public byte GetSistema()
		{
			return (byte) sistema_index_a_code((byte) Comsis.SelectedIndex);
		}
		// devuelve el texto del nombre del sistema actual
		public string GetSistemaNombre()
		{
			return Comsis_nombres[indsis];
		}


		// observación: inf.abrev como exactamente al código n del elipsoide 
		// según la convención de Utils.h (en Rigcoord)
		public byte GetElipsoide()
		{
			// Inverse of SetElipsoide: position 5 → 0, position 4 → 1, and positions 0–3 → codes
			// 2–5.
			if(Comelip.SelectedIndex==nelip-1)
				return 0; // esférico
			if(Comelip.SelectedIndex==nelip-2)
				return 1;
			return (byte) (Comelip.SelectedIndex+2);
		}
		// el valor de sis.sis.ond se accede directamente con el miembro de la clase sis
		public string GetOndulacionText()
		{
			return TxtOndulacion.Text;
		}

		#endregion métodos públicos

		/// <summary>
		/// The caption is skipped while MessageBoxAT has not yet been created.
		/// </summary>
		protected override void update_idioma()
		{
			if (MessageBoxAT != null)
				MessageBoxAT.Caption=get_texto(Textos.Cods.Sistema);
			Labelelip.Text=get_texto(Textos.Cods.Elipsoide);
			Labelsis.Text=get_texto(Textos.Cods.Sistema);
			Labelond.Text=get_texto(Textos.Cods.Ondulación);
			// Replaces the texts at positions 4, 5 and 7 with the localized names for geographic,
			// generic conformal and rectangular, with the handlers suppressed. This makes the
			// shown names line up with the index mapping.
			llamadaSis=true;
			Comsis.Items[nsis-4]=get_texto(Textos.Cods.Geográficas);
			Comsis.Items[nsis-3]=get_texto(Textos.Cods.Conforme_genérico);
			Comsis.Items[nsis-1]=get_texto(Textos.Cods.Rectangular);
			Comelip.Items[nelip-2]=get_texto(Textos.Cods.Otro);
			Comelip.Items[nelip-1]=get_texto(Textos.Cods.Esfera);
			llamadaSis=false;
		}
		private string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod, idioma);
		}
	}

	//**************************FormLatLong protected

	/// <summary> Formulario para los parámetros de coordenadas geodésicas </summary>
	public class FormLatLong : FormOpcionesAlgo
	{
		internal RadioButton LatLong;
		internal RadioButton LongLat;

		public FormLatLong(IEntorno _Entorno, Control _Where, CValoresSistemas _c_) : 
			base(_Entorno, _Where, _c_)
		{
		}

		protected override void InitializeComponent()
		{
			// Instantiate the dialog box and set its properties. 
			LatLong=new RadioButton(); // radio button lat-long
			LongLat=new RadioButton(); // radio button long-lat
			// define las características de LatLong
			LatLong.Location=new Point(12,20);
			LatLong.Width=92;
			// define las características de LongLat
			LongLat.TabIndex=3;
			LongLat.Location=new Point(104,20);
			LongLat.Width=92;
			LongLat.TabIndex=4;
			// agrega los RadioButtons a los controles
			Controls.Add(LatLong);
			Controls.Add(LongLat);
		}
		/// <summary>
		/// LatLong 0 checks the latitude-first button; any other value checks longitude-first.
		/// </summary>
		protected override void set_data(object obj)
		{
			CValoresSistemas k;
			k=(CValoresSistemas) obj;
			if(k.V.LatLong==0)
				LatLong.Checked=true;
			else
				LongLat.Checked=true;
		}

		/// <summary>
		/// Stores 1 for longitude-first and 0 otherwise. set_sis_Sistema reads this value the next
		/// time Sistema is read. The form is hidden rather than closed so it can be shown again.
		/// </summary>
		protected override void Aceptar_Click(object sender, System.EventArgs e)
		{
			CValoresSistemas k = (CValoresSistemas) ref_to_Data;
			if (LongLat.Checked)
				k.V.LatLong=1;
			else
				k.V.LatLong=0;
			this.Hide();
		}
		protected override void update_idioma()
		{
			base.update_idioma();
			LatLong.Text = Textos.get_texto(Textos.Cods.LatLong, idioma);
			LongLat.Text = Textos.get_texto(Textos.Cods.LongLat, idioma);
		}
	}

	//**************************FormR protected

	/// <summary> Formulario para el radio de la esfera </summary>
	public class FormR : FormOpcionesAlgo
	{
		internal LTFloatPos LTxtR;

		public FormR(IEntorno _Entorno, Control _Where, CTierra _c_) : 
			base(_Entorno, _Where, _c_)
		{
		}
		protected override void InitializeComponent()
		{
			LTxtR=new LTFloatPos();
			LTxtR.TextLocation=new Point(88,20);
			LTxtR.TabIndex=3;
			Controls.Add(LTxtR);
		}
		/// <summary>
		/// The single radius shown is the mean of N and ρ.
		/// </summary>
		protected override void set_data(object obj)
		{
			CTierra k;
			k=(CTierra) obj;
			LTxtR.T.Text = Convert.ToString((k.V.N+k.V.ρ)*0.5, CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// If parsing fails, the message is shown and the dialog stays open.
		/// </summary>
		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			CTierra k = (CTierra) ref_to_Data;
			double radio;

			try
			{
				radio=Basicas._gcVarios.atodbl(LTxtR.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_R_erróneo,idioma));
				return;
			}
			// N and ρ are overwritten only when the radius differs from their mean. With N =
			// 6378e3 and ρ = 6356e3, accepting the unchanged 6367e3 keeps the two radii distinct.
			if (2*radio != k.V.N+k.V.ρ)
				k.V.ρ = k.V.N = radio;

			this.Hide();
		}
		protected override void update_idioma()
		{
			base.update_idioma();
			LTxtR.L.Text=Textos.get_texto(Textos.Cods.Radio,idioma);
		}
	}

	//**************************FormRk protected

	/// <summary> Formulario para los parámetros del sistema conforme genérico </summary>
	public class FormRk : FormOpcionesAlgo
	{
		/// <summary>
		/// LTxta (single radius) and LTxtN share a location; only one of them is visible, depending
		/// on Masmenos.
		/// </summary>
		internal LTFloatPos LTxta, LTxtN, LTxtρ, LTxtk;
		internal LTFloat	LTxtconv;
		MasMenos Masmenos;

		public FormRk(IEntorno _Entorno, Control _Where, CTierra _c_) : 
			base(_Entorno, _Where, _c_)
		{
			Masmenos.State=false;
		}
		protected override void InitializeComponent()
		{
			LTxta=new LTFloatPos();
			LTxtN=new LTFloatPos();
			LTxtρ=new LTFloatPos();
			LTxtconv=new LTFloat();
			LTxtk=new LTFloatPos();
			Masmenos=new MasMenos();
			Masmenos.Location=new Point(6,25);
			Masmenos.Click+=new EventHandler(Masmenos_Click);

			LTxta.TextLocation=new Point(132,20);
			LTxta.TabIndex=3;

			LTxtN.TextLocation=new Point(132,20);
			LTxtN.TabIndex=4;
			LTxtρ.TextLocation=new Point(132,50);
			LTxtρ.TabIndex=5;
			LTxtconv.TextLocation=new Point(132,80);
			LTxtconv.TabIndex=6;
			LTxtk.TextLocation=new Point(132,116);
			LTxtk.TabIndex=7;
			Aceptar.Location=new Point(30,126);
			Cancelar.Location=new Point(138,126);
			Controls.AddRange(new Control[] {Masmenos, LTxta, LTxtN, LTxtρ, LTxtconv, LTxtk});
		}
		protected override System.Drawing.Size DefaultSize
		{
			get 
			{ 
				return new Size(232, 170);
			}
		}
		/// <summary>
		/// Extended mode is chosen when N ≠ ρ or k ≠ 1; the convergence alone does not select it.
		/// </summary>
		protected override void set_data(object obj)
		{
			CTierra k;
			k=(CTierra) obj;
			LTxtN.T.Text = Convert.ToString(k.V.N, CultureInfo.InvariantCulture);
			LTxtρ.T.Text = Convert.ToString(k.V.ρ, CultureInfo.InvariantCulture);
			LTxta.T.Text = Convert.ToString((k.V.N+k.V.ρ)/2, CultureInfo.InvariantCulture);
			LTxtconv.T.Text = Convert.ToString(k.V.conv, CultureInfo.InvariantCulture);
			LTxtk.T.Text = Convert.ToString(k.V.k, CultureInfo.InvariantCulture);
			if(k.V.N!=k.V.ρ || k.V.k!=1)
				Masmenos.State=true;
			else
				Masmenos.State=false;
			// Calls the toggle handler directly to apply visibility and layout for the chosen
			// state.
			Masmenos_Click(this, EventArgs.Empty); // para que se elija la opción correcta
		}
		/// <summary>
		/// Shows either the single radius or the four extended fields, then places the buttons 40
		/// pixels below the last visible field and resizes the form to fit.
		/// </summary>
		private void Masmenos_Click(object sender, EventArgs e)
		{
			bool masmenos = Masmenos.State;
			// ocultamos los que procedan
			LTxta.Visible=!masmenos;
			LTxtN.Visible=masmenos;
			LTxtρ.Visible=masmenos;
			LTxtconv.Visible=masmenos;
			LTxtk.Visible=masmenos;
			int desplazamiento;
			if(masmenos)
				desplazamiento = LTxtk.Top;
			else
				desplazamiento = LTxta.Top;
			//  movemos los boton Aceptar y Cancelar
			Aceptar.Top=Cancelar.Top=desplazamiento+40;
			ClientSize=new Size(228, Aceptar.Top+44);
		}
		/// <summary>
		/// In simple mode one radius sets both N and ρ, with convergence 0 and scale 1.
		/// </summary>
		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			CTierra k = (CTierra) ref_to_Data;

			if(!Masmenos.State)
			{	
				// leemos los datos de los textbox
				try
				{
					k.V.N=Basicas._gcVarios.atodbl(LTxta.T.Text.ToCharArray());
				}
				catch(SystemException)
				{
					Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_a_erróneo,idioma));
					return;
				}
				k.V.ρ=k.V.N;
				k.V.conv=0;
				k.V.k=1;
				this.Hide();
				return;
			}
			// else
			// leemos los datos de los textbox
			try
			{
				// Fields are parsed in order. The first failure shows its message and keeps the
				// dialog open, but fields parsed before it have already been stored in k.
				k.V.N=Basicas._gcVarios.atodbl(LTxtN.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_N_erróneo,idioma));
				return;
			}
			try
			{
				k.V.ρ=Basicas._gcVarios.atodbl(LTxtρ.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_ρ_erróneo,idioma));
				return;
			}
			try
			{
				k.V.conv=Basicas._gcVarios.atodbl(LTxtconv.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_convergencia_erróneo,idioma));
				return;
			}
			try
			{
				k.V.k=Basicas._gcVarios.atodbl(LTxtk.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_k_erróneo,idioma));
				return;
			}
			this.Hide();
		}
		protected override void update_idioma()
		{
			base.update_idioma();
			LTxta.L.Text=Textos.get_texto(Textos.Cods.Radio,idioma);
			LTxtN.L.Text=Textos.get_texto(Textos.Cods.Radio_mayor,idioma);
			LTxtρ.L.Text=Textos.get_texto(Textos.Cods.Radio_menor,idioma);
			LTxtconv.L.Text=Textos.get_texto(Textos.Cods.Conv_meridianos,idioma);
			LTxtk.L.Text=Textos.get_texto(Textos.Cods.Factor_de_escala,idioma);
		}
	}

	/// <summary> Formulario para los parámetros de cónicas y estereográficas: k, X1 e Y1 (fi0 sólo en Lambert) </summary>
	public class Formsis : FormOpcionesAlgo
	{
		private LabelTextoGrado LTxtFi0;
		private ContainerControl PanelFijo;
		private LTFloat LTxtk, LTxtX, LTxtY;
		/// <summary>
		/// The combo position when the dialog opened: 0 Lambert, 1 Mercator, 2 stereographic, 3
		/// UTM.
		/// </summary>
		short caso;

		public Formsis(IEntorno _Entorno, Control _Where, CValoresSistemas _c_) : 
			base(_Entorno, _Where, _c_)
		{
		}
		protected override void InitializeComponent()
		{
			// creamos el contenedor
			PanelFijo=new ContainerControl();
			LTxtFi0=new LabelTextoGrado();
			LTxtk=new LTFloat();
			LTxtX=new LTFloat();
			LTxtY=new LTFloat();
			LTxtFi0.TextLocation=new Point(124,20);
			LTxtFi0.TabIndex=3;

			PanelFijo.Location=new Point(24,52);
			PanelFijo.Size=new Size(188,100);
			PanelFijo.TabIndex=4;
			PanelFijo.Controls.AddRange(new Control[] {LTxtk, LTxtX, LTxtY});
			LTxtk.TextLocation=new Point(100,4);
			LTxtk.TabIndex=0;
			LTxtX.TextLocation=new Point(100,40);
			LTxtX.TabIndex=1;
			LTxtY.TextLocation=new Point(100,76);
			LTxtY.TabIndex=2;

			Aceptar.Location=new Point(28,158);
			Cancelar.Location=new Point(128,158);
			ClientSize=new Size(224,212);
			Controls.Add(PanelFijo);
			Controls.Add(LTxtFi0);
		}
		/// <summary>
		/// UTM shows its own values; every other case shows the shared Lambert values. The latitude
		/// of origin panel is shown in full only for Lambert.
		/// </summary>
		protected override void set_data(object obj)
		{
			CValoresSistemas k = (CValoresSistemas) obj;
			caso=(short) ((ControlSistema) Entorno).Comsis.SelectedIndex;
			switch(caso)
			{
				case 0:// lambert
					LTxtk.Text = Convert.ToString(k.V.kLambert, CultureInfo.InvariantCulture);
					LTxtX.Text = Convert.ToString(k.V.XLambert, CultureInfo.InvariantCulture);
					LTxtY.Text = Convert.ToString(k.V.YLambert, CultureInfo.InvariantCulture);
					LTxtFi0.Valor = Grados.ToGrados(k.V.Phi0Lambert);
					break;
				case 3:// utm
					LTxtk.Text = Convert.ToString(k.V.kUTM, CultureInfo.InvariantCulture);
					LTxtX.Text = Convert.ToString(k.V.XUTM, CultureInfo.InvariantCulture);
					LTxtY.Text = Convert.ToString(k.V.YUTM, CultureInfo.InvariantCulture);
					break;
				default:// el resto
					LTxtk.Text = Convert.ToString(k.V.kLambert, CultureInfo.InvariantCulture);
					LTxtX.Text = Convert.ToString(k.V.XLambert, CultureInfo.InvariantCulture);
					LTxtY.Text = Convert.ToString(k.V.YLambert, CultureInfo.InvariantCulture);
					LTxtFi0.Valor = Grados.ToGrados(k.V.Phi0Lambert);
					break;
			}
			// situamos el panel según haya o no latitud de origen
			if(caso==0)
				PanelFijo.Top=52;
			else
				PanelFijo.Top=16;
			// Mercator takes no X offset, so the field is cleared and disabled, and Aceptar_Click
			// does not store it.
			if(caso==1)
			{
				LTxtX.Text="";
				LTxtX.Enabled=false;
			}
			else
			{
				LTxtX.Enabled=true;
			}
			Aceptar.Top=Cancelar.Top=PanelFijo.Top+116;
			ClientSize=new Size(224, Aceptar.Top+44);
		}
		/// <summary>
		/// Parses k, X (except for Mercator) and Y. The first failure shows a message and keeps the
		/// dialog open.
		/// </summary>
		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			double k, x, y;
			CValoresSistemas cs;
			cs = (CValoresSistemas) ref_to_Data;
			x=0;
			try
			{
				k=Basicas._gcVarios.atodbl(LTxtk.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_k_erróneo,idioma));
				return;
			}
			if(caso!=1) 
				try
				{
					x=Basicas._gcVarios.atodbl(LTxtX.T.Text.ToCharArray());
				}
				catch(SystemException)
				{
					Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_X_erróneo,idioma));
					return;
				}
			try
			{
				y=Basicas._gcVarios.atodbl(LTxtY.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_Y_erróneo,idioma));
				return;
			}
			if(caso==3) // utm
			{	
				cs.V.kUTM=k;
				cs.V.XUTM=x;
				cs.V.YUTM=y;
			}
			else
			{
				if(caso==0)// lambert
				{
					int i;
					try
					{
						// Minutes or seconds above 60 are rejected, as is any latitude beyond
						// ±324000000 ms (±90°).
						if (LTxtFi0.Valor.i > 60 || LTxtFi0.Valor.ii > 60)
							throw new OverflowException();
						i=LTxtFi0.Valor.ToMilliseconds();
						if(i> 324000000 || 
							i< -324000000)
							throw new OverflowException();
					}
					catch(SystemException)
					{
						Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_lat_origen_erróneo,idioma));
						return;
					}
					cs.V.Phi0Lambert=i;
					// A latitude of ±90° or 0° switches the owner's combo to stereographic or
					// Mercator while this form is still visible, so Comsis_Click ignores the
					// change. The values below are still stored in the shared set.
					if(i == 324000000 || i == -324000000)
						// fi0 es 90ºo -90º: el sistema se convierte en estereográfico
						((ControlSistema) Entorno).Comsis.SelectedIndex=2;
					else
						if(i == 0)
						// fi0 es 0º: el sistema se convierte en Mercator
						((ControlSistema) Entorno).Comsis.SelectedIndex=1;
				}
				cs.V.kLambert=k;
				if (caso!=1)
					cs.V.XLambert=x;
				cs.V.YLambert=y;
			}
			this.Hide();
		}
		protected override void update_idioma()
		{
			base.update_idioma();
			LTxtFi0.L.Text=Textos.get_texto(Textos.Cods.Latitud_origen,idioma);
			LTxtk.L.Text=Textos.get_texto(Textos.Cods.Escala_central,idioma);
			LTxtX.L.Text=Textos.get_texto(Textos.Cods.Desplazamiento_X,idioma);
			LTxtY.L.Text=Textos.get_texto(Textos.Cods.Desplazamiento_Y,idioma);
		}			
	}
}
