/*
 * Exercises controls and helpers from IxvaLin and Basicas on their own, mostly without a host
 * form. It covers number parsing under a comma-decimal culture, splitting of configuration lines,
 * and angles stored as milliseconds of arc. It also covers key filtering in the numeric boxes, and
 * label-and-control pairs that raise events with themselves as sender. The rest covers placement
 * by TextLocation and RefLocation, tab rows, form border modes and a color panel. Key checks go
 * through Admite, which invokes the protected OnKeyPress by reflection.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Basicas;
using Globales;
using IxvaLin;
using Xunit;

namespace Tests
{
	public class IxvaLinControlesTests
	{
		// pulsa una tecla en un control como lo haría el teclado y dice si la admite
		static bool Admite(Control c, char k)
		{
			// Handled starts false; a control that refuses the key sets it true, so the result is
			// its negation.
			var e = new KeyPressEventArgs(k);
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
			return !e.Handled;
		}

		[Fact]
		public void Conversiones_con_punto_decimal_en_cualquier_idioma_y_error_en_texto_malo()
		{
			var anterior = Thread.CurrentThread.CurrentCulture;
			// es-ES uses a comma as its decimal separator, so these parses must not depend on the
			// current culture; finally restores the old culture for later tests.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
			try
			{
				Assert.Equal(9.75f, _gcVarios.atofl("9.75".ToCharArray()));
				Assert.Equal(6378e3, _gcVarios.atodbl("6378e3".ToCharArray()));
				Assert.Equal(-0.5, _gcVarios.atodbl(" -0.5 ".ToCharArray()));
				// ControlSistema y los formularios capturan SystemException para dar su mensaje
				Assert.ThrowsAny<SystemException>(() => _gcVarios.atodbl("abc".ToCharArray()));
				Assert.ThrowsAny<SystemException>(() => _gcVarios.atodbl("".ToCharArray()));
				// 1e99 is beyond the range of float, and the parse throws instead of giving
				// infinity.
				Assert.ThrowsAny<SystemException>(() => _gcVarios.atofl("1e99".ToCharArray()));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = anterior;
			}
		}

		[Fact]
		public void Lineas_de_configuracion_respetan_las_comillas()
		{
			// A quoted token keeps its inner space and loses its quotes, and backslashes inside
			// quotes are not escapes. Spaces and tabs separate tokens and are trimmed at the ends,
			// and an empty line yields no tokens.
			Assert.Equal(new[] { "Font", "Segoe UI", "9.75" }, _gcVarios.split_cmdline("Font \"Segoe UI\" 9.75"));
			Assert.Equal(new[] { "Medidas", "C:\\mis datos\\m.txt" }, _gcVarios.split_cmdline("Medidas \"C:\\mis datos\\m.txt\""));
			Assert.Equal(new[] { "AjusteLinea", "1" }, _gcVarios.split_cmdline("  AjusteLinea\t1  "));
			Assert.Empty(_gcVarios.split_cmdline(""));
			Assert.Equal(new[] { "Conforme", "genérico" }, _gcVarios.split("Conforme  genérico"));
		}

		[Fact]
		public void Grados_en_milesimas_de_segundo_y_en_la_caja_de_latitud()
		{
			// 40 × 3 600 000 = 144 000 000 ms, so g is 40 degrees and i, the minutes, is 0.
			Grados g = Grados.ToGrados(144000000);	// latitud de origen Lambert por defecto
			Assert.Equal(40, g.g);
			Assert.Equal(0, g.i);
			Assert.Equal(144000000, g.ToMilliseconds());
			// -1 800 000 ms is -30 minutes; the sign survives the round trip even though the
			// degree part is 0.
			Assert.Equal(-1800000, Grados.ToGrados(-1800000).ToMilliseconds());	// -0º 30'

			var LTxtFi0 = new LabelTextoGrado();
			// 40 × 3 600 000 + 30 × 60 000 + 15 500 = 145 815 500, negated, so i is 30 and ii is
			// 15.5 seconds.
			LTxtFi0.Valor = Grados.ToGrados(-145815500);	// -40º 30' 15.5"
			Assert.Equal(30, LTxtFi0.Valor.i);
			Assert.Equal(15.5, LTxtFi0.Valor.ii);
			Assert.Equal(-145815500, LTxtFi0.Valor.ToMilliseconds());
			LTxtFi0.T.Text = "40 30";
			// Typed as degrees and minutes: 144 000 000 + 1 800 000 = 145 800 000 ms.
			Assert.Equal(40 * 3600000 + 30 * 60000, LTxtFi0.Valor.ToMilliseconds());
			LTxtFi0.T.Text = "cuarenta";
			// Text that is not numeric throws when Valor is read.
			Assert.ThrowsAny<SystemException>(() => LTxtFi0.Valor);
		}

		[Fact]
		public void Las_cajas_filtran_las_teclas_segun_su_tipo()
		{
			var entero = new IntegerTextBox();
			// The integer box accepts digits, minus and backspace, and refuses '.' and letters.
			Assert.True(Admite(entero, '7'));
			Assert.True(Admite(entero, '-'));
			Assert.True(Admite(entero, '\b'));
			Assert.False(Admite(entero, '.'));
			Assert.False(Admite(entero, 'a'));

			var real = new FloatTextBox();
			// The real box accepts every character of "-1.5e+3": sign, digits, point and exponent.
			foreach (char k in "-1.5e+3")
				Assert.True(Admite(real, k));
			Assert.False(Admite(real, 'x'));

			var positivo = new LTFloatPos();
			Assert.True(Admite(positivo.T, '5'));
			Assert.False(Admite(positivo.T, '-'));

			var texto = new TextBoxFocus('T');
			Assert.True(Admite(texto, 'x'));
		}

		[Fact]
		public void Las_parejas_avisan_con_ellas_mismas_como_sender()
		{
			// como FormCal1: el índice del parámetro sale del TabIndex del LabelCheck
			var Chk = new LabelCheck();
			// With TabIndex 5, the parameter index worked out from the sender is 5 - 2 = 3.
			Chk.TabIndex = 5;
			object sender = null;
			Chk.CheckedChanged += (s, e) => sender = s;
			// Checking the inner box raises CheckedChanged on the pair, with the pair as sender.
			Chk.T.Checked = true;
			Assert.Same(Chk, sender);
			Assert.Equal(3, ((LabelCheck)sender).TabIndex - 2);
			Chk.Text = "Giro";
			Assert.Equal("Giro", Chk.L.Text);

			var radio = new LabelRadio();
			sender = null;
			radio.CheckedChanged += (s, e) => sender = s;
			radio.Checked = true;
			Assert.Same(radio, sender);

			var caja = new LabelTxtBotAbrir();
			sender = null;
			caja.TextChanged += (s, e) => sender = s;
			// Typing into the nested Text1 raises TextChanged on the outer control, which also
			// reads back through Text.
			caja.T.Text1.Text = "fotos.ftm";
			Assert.Same(caja, sender);
			Assert.Equal("fotos.ftm", caja.Text);

			var lt = new LTIntegerSingle();
			lt.Text = "12";
			Assert.Equal("12", lt.T.Text);
		}

		[Fact]
		public void La_pareja_queda_con_su_control_en_TextLocation()
		{
			var f = new Form();
			var Chk = new LabelCheck();
			// TextLocation is where the inner control's top-left corner ends up in the parent's
			// coordinates, with the label kept to its left.
			Chk.TextLocation = new Point(84, 56);
			Chk.Text = "Traslación x";
			f.Controls.Add(Chk);
			Assert.Equal(new Point(84, 56), new Point(Chk.Left + Chk.T.Left, Chk.Top + Chk.T.Top));
			Assert.True(Chk.L.Right <= Chk.T.Left);

			// DefaultSep returns the previous gap and is restored right after txt is built, so
			// only txt gets the 4-pixel gap between label and box.
			int anterior = LabelTexto.DefaultSep(4);
			var txt = new LTFloatPos();
			LabelTexto.DefaultSep(anterior);
			txt.L.Text = "Altimetría";
			txt.TextLocation = new Point(224, 12);
			Assert.Equal(224, txt.Left + txt.T.Left);
			Assert.Equal(4, txt.T.Left - txt.L.Right);
			f.Dispose();
		}

		[Fact]
		public void El_tipo_de_fichero_elegido_por_el_usuario_avisa_y_cambia_el_indice()
		{
			var tipos = FileTypes.Filtros[FileTypes.TipoFiltro.FotogramasLeer];
			var Tf = new Labeltf(tipos);
			int avisos = 0;
			Tf.IndexChanged += () => avisos++;
			// Setting Indice from code to ImasterFotos gives tipof 2 and raises no IndexChanged.
			Tf.Indice = FileTypes.TipoFichero.ImasterFotos;
			Assert.Equal(2, Tf.tipof);
			Assert.Equal(0, avisos);	// desde el código no avisa
			Tf.textos = FileTypes.GetShortNames(FileTypes.TipoFiltro.FotogramasLeer, Idioma.Eng);
			// New short names show only after actualiza is called.
			Tf.actualiza();
			Assert.Equal("Image Master", Tf.L.Text);
			// DownButton acts like the user and raises IndexChanged once, moving to the next type,
			// EMosaicFotos.
			Tf.L.DownButton();	// el usuario pasa al siguiente
			Assert.Equal(1, avisos);
			Assert.Equal(FileTypes.TipoFichero.EMosaicFotos, Tf.Indice);
		}

		[Fact]
		public void La_etiqueta_se_parte_en_lineas_y_se_ancla_a_su_referencia()
		{
			var f = new Form();
			var L = new BaseLabel();
			f.Controls.Add(L);
			// A MaxWidth of 120 wraps the text onto several lines; 0 removes the limit, leaving
			// one shorter line.
			L.MaxWidth = 120;
			L.Text = "Un mensaje bastante largo que no cabe en una sola línea de ciento veinte píxeles";
			Assert.True(L.Lines > 1);
			Assert.True(L.Width <= 120);
			int alto = L.Height;
			L.MaxWidth = 0;
			Assert.Equal(1, L.Lines);
			Assert.True(L.Height < alto);

			// las cabeceras de columna (BCent) quedan encima y centradas en su referencia
			L.TextAlign = TwoDimAlignment.BCent;
			// With BCent, the bottom edge sits at the reference y and the centre at the reference
			// x, within a pixel of integer halving.
			L.RefLocation = new Point(142, 58);
			Assert.Equal(58, L.Bottom);
			Assert.InRange(L.Left + L.Width / 2 - 142, -1, 1);

			// la etiqueta de la derecha acaba en su referencia, con la línea base a su altura
			var R = new LabelRight();
			f.Controls.Add(R);
			R.Text = "Relación pixel x/y";
			R.RefLocation = new Point(192, 30);
			// LabelRight ends at the reference x, and its top lies between 30 minus the font
			// height and 29.
			Assert.Equal(192, R.Right);
			Assert.InRange(R.Top, 30 - R.Font.Height, 30 - 1);

			// sin Autoref se queda en RefLocation aunque se fije su ancho (MessageBoxAT)
			L.Autoref = false;
			// With Autoref and AutoSizex off, the bounds keep the reference origin and the width
			// set by hand.
			L.RefLocation = new Point(0, 0);
			L.AutoSizex = false;
			L.Width = 300;
			Assert.Equal(new Rectangle(0, 0, 300, L.Height), L.Bounds);
			f.Dispose();
		}

		[Fact]
		public void Pestannas_de_una_fila_la_primera_activa_y_el_borde_de_panel_se_ve()
		{
			var s = new SuperTabControl();
			s.AddRow();
			var a = new ButtonTab { AssociatedPanel = new ContainerControl() };
			var b = new ButtonTab { AssociatedPanel = new ContainerControl() };
			// The first selector added to a row becomes the current one.
			s.Rows[0].AddTabSelector(a);
			s.Rows[0].AddTabSelector(b);
			Assert.Same(a, s.CurrentSelector);

			// de un modo de formulario al de panel redimensionable por todos los lados: se ven los bordes
			var f = new FormBorde { ShowInTaskbar = false };
			f.BorderMode = BorderMode.FormSizable;
			// The border mode changes from FormSizable to PanelSizableAll; after Show, the private
			// label1 is visible.
			f.BorderMode = BorderMode.PanelSizableAll;
			f.Show();
			Assert.True(((Control)typeof(FormBorde).GetField("label1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Visible);
			f.Dispose();
		}

		[Fact]
		public void El_color_fijado_desde_el_codigo_llega_a_sus_componentes()
		{
			// PanelColor solo recalcula su color cuando los ByteUpDown avisan de su cambio
			var P = new PanelColor();
			// As the assertions show, the low byte is red (0x10), the next is green (0x20) and the
			// third is blue (0x30); reading Color gives back the same value as a uint.
			P.Color = 0x00302010;
			Assert.Equal(0x10, P.Red);
			Assert.Equal(0x20, P.Green);
			Assert.Equal(0x30, P.Blue);
			Assert.Equal(0x00302010u, P.Color);
		}
	}
}
