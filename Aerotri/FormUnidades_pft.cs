/*
 * Edits three short unit symbols, for image, photo and terrain, held in a ThreeStrings. set_data
 * copies them into the boxes and Aceptar_Click copies them back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;

namespace Aerotri
{
	// Símbolos de las unidades de imagen, foto y terreno (a lo sumo 5 caracteres cada uno)
	public class FormUnidades_pft : FormOpcionesAlgo
	{
		public FormUnidades_pft(IEntorno _Entorno, Control _Where, ThreeStrings _c_)
			: base(_Entorno, _Where, _c_)
		{
		}

		#region variables Form
		private BaseLabel Label1;
		private Label Lblp;
		private Label Lblf;
		private Label Lblt;
		private TextBox Txtp;
		private TextBox Txtf;
		private TextBox Txtt;
		#endregion

		/// <summary>
		/// Labels are placed in three 24 px rows, then Top is moved back 72 px so each text box
		/// lines up with its label.
		/// </summary>
		protected override void InitializeComponent()
		{
			Label1 = new BaseLabel();
			Lblp = new Label(); Lblf = new Label(); Lblt = new Label();
			Txtp = new TextBox(); Txtf = new TextBox(); Txtt = new TextBox();

			int Top = 12, t_idx = 2;

			Label1.RefLocation = new Point(9, Top);
			Label1.TabIndex = t_idx++;
			Top += 24;
			foreach (Label L in new Label[] { Lblp, Lblf, Lblt }) {
				L.Location = new Point(16, Top + 3);
				L.Size = new Size(100, 17);
				L.FlatStyle = FlatStyle.System;
				Top += 24;
			}
			Top -= 72;
			foreach (TextBox T in new TextBox[] { Txtp, Txtf, Txtt }) {
				T.Location = new Point(124, Top);
				T.Width = 56;
				T.MaxLength = 5;
				T.TabIndex = t_idx++;
				Top += 24;
			}
			Top += 14;

			Aceptar.Location = new Point(28, Top);
			Cancelar.Location = new Point(136, Top);
			AcceptButton = null;
			CancelButton = null;
			ClientSize = new Size(224, Top + 44);
			Controls.AddRange(new Control[] { Label1, Lblp, Txtp, Lblf, Txtf, Lblt, Txtt });
		}

		protected override void set_data(Object obj)
		{
			ThreeStrings s = (ThreeStrings)obj;
			Txtp.Text = s.p == null ? "" : s.p;
			Txtf.Text = s.f == null ? "" : s.f;
			Txtt.Text = s.t == null ? "" : s.t;
		}

		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			ThreeStrings s = (ThreeStrings)ref_to_Data;
			// Empty boxes are stored as empty strings, not as null, whereas set_data shows a null
			// as an empty box.
			s.p = Txtp.Text;
			s.f = Txtf.Text;
			s.t = Txtt.Text;
			Hide();
		}

		protected override void update_idioma()
		{
			base.update_idioma();
			Label1.Text = get_texto(Textos.Cods.Símbolos_unidades);
			Lblp.Text = get_texto(Textos.Cods.Imagen) + ":";
			Lblf.Text = get_texto(Textos.Cods.Foto) + ":";
			Lblt.Text = get_texto(Textos.Cods.Terreno) + ":";
		}

		string get_texto(Textos.Cods cod) { return Textos.get_texto(cod, idioma); }
	}
}
