using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Globales;
using IxvaLin;
using IxvaLin.SistemadeCoordenadas;
using Xunit;

namespace Tests
{
	public class IxvaLinTests
	{
		// Guion para los diálogos modales: cada paso espera a que esté visible un
		// formulario que cumpla la condición y hace con él lo que diga (como el usuario).
		class Guion
		{
			readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> pasos = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
			/// <summary>
			/// This is a Windows Forms timer, so Tick runs on the UI thread inside the modal loop
			/// while the test thread is blocked in Show or ShowDialog.
			/// </summary>
			readonly Timer timer = new Timer { Interval = 50 };

			public Guion()
			{
				int ticks = 0;
				timer.Tick += (s, e) =>
				{
					// With no steps left the timer stops, so each Guion ends once its steps are
					// used.
					if (pasos.Count == 0) { timer.Stop(); return; }
					if (++ticks > 200)	// 10 s sin el diálogo esperado: se ocultan los modales para que la prueba falle y no se quede colgada
					{
						timer.Stop();
						foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
							if (f.Visible && f.Modal && !f.InvokeRequired) f.Hide();
						return;
					}
					// Only the front step is tried, so steps run strictly in queue order.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
						if (f.Visible && !f.InvokeRequired && pasos.Peek().Key(f))
						{
							// fuera del Tick, que no vuelve a saltar mientras dura
							Action<Form> accion = pasos.Dequeue().Value;
							f.BeginInvoke((MethodInvoker)(() => accion(f)));
							return;
						}
				};
				timer.Start();
			}

			public Guion Con(Func<Form, bool> cual, Action<Form> accion)
			{
				// Con returns this so steps chain. All steps must be queued before the modal call,
				// because the test thread blocks there.
				pasos.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(cual, accion));
				return this;
			}

			// el mensaje de MessageBoxAT: guarda su texto y pulsa el botón indicado (null: el de por defecto)
			public Guion Mensaje(List<string> textos, string boton)
			{
				return Con(f => f.GetType().Name == "FormMessageBox", f =>
				{
					// The first BaseLabel found is taken as the message text.
					textos.Add(Todos(f).OfType<BaseLabel>().First().Text);
					if (boton == null) f.AcceptButton.PerformClick();
					else Todos(f).OfType<BotAceptar>().First(b => b.Text == boton).PerformClick();
				});
			}

			public int Pendientes { get { return pasos.Count; } }
		}

		static IEnumerable<Control> Todos(Control c)
		{
			// The walk is depth-first with the parent before its children, so First picks the
			// outermost match.
			foreach (Control h in c.Controls)
			{
				yield return h;
				foreach (Control n in Todos(h)) yield return n;
			}
		}

		// escribe en la caja de la pareja etiqueta-texto cuya etiqueta empieza por etiqueta
		static void Escribe(Form f, string etiqueta, string texto)
		{
			// First throws if no label starts with the given text, so a step on the wrong form
			// fails loudly.
			Todos(f).OfType<LabelTexto>().First(l => l.L.Text.StartsWith(etiqueta)).T.Text = texto;
		}

		static void Acepta(Form f) { f.AcceptButton.PerformClick(); }

		[Fact]
		public void MessageBoxAT_devuelve_el_boton_pulsado_y_deja_libre_al_propietario()
		{
			var owner = new Form { ShowInTaskbar = false };
			owner.Show();
			var m = new MessageBoxAT();
			m.Owner = owner;
			var textos = new List<string>();
			// There are three messages and three steps in the same order: 'No' for the first, and
			// the default button for the other two.
			var g = new Guion().Mensaje(textos, "No").Mensaje(textos, null).Mensaje(textos, null);

			m.Show("¿Desea guardar los cambios?", Globales.Textos.YesNo(Idioma.Esp), 1);
			// 'No' is the second of Sí/No and comes back as 2.
			Assert.Equal(2, m.returnedButton);
			Assert.True(owner.Enabled);
			// Intro pulsa el botón por defecto
			m.Show("¿Seguro?", Globales.Textos.YesNo(Idioma.Esp), 2);
			Assert.Equal(2, m.returnedButton);
			// sin botones se cierra con el de la barra y no devuelve ninguno
			m.Show("Fin del cálculo");
			Assert.Equal(0, m.returnedButton);
			Assert.Equal(new[] { "¿Desea guardar los cambios?", "¿Seguro?", "Fin del cálculo" }, textos);
			// No step may be left over; a pending step means its dialog never appeared.
			Assert.Equal(0, g.Pendientes);
			Assert.True(owner.Enabled);
			owner.Dispose();
		}

		[Fact]
		public void CheckExtension_pregunta_si_la_extension_es_de_otro_formato()
		{
			var m = new MessageBoxAT();
			var textos = new List<string>();
			new Guion().Mensaje(textos, "No").Mensaje(textos, "Sí");

			// The same call is refused when answered 'No' and accepted when answered 'Sí'.
			Assert.False(Methods.CheckExtension(m, "/datos/vuelo.f", FileTypes.TipoFichero.AerotriFotos, FileTypes.TipoFiltro.FotogramasLeer, Idioma.Esp));
			Assert.True(Methods.CheckExtension(m, "/datos/vuelo.f", FileTypes.TipoFichero.AerotriFotos, FileTypes.TipoFiltro.FotogramasLeer, Idioma.Esp));
			Assert.Equal(2, textos.Count);
			Assert.Contains("(.f)", textos[0]);
			// la suya o una desconocida no preguntan
			Assert.True(Methods.CheckExtension(m, "/datos/vuelo.ftm", FileTypes.TipoFichero.AerotriFotos, FileTypes.TipoFiltro.FotogramasLeer, Idioma.Esp));
			Assert.True(Methods.CheckExtension(m, "/datos/vuelo.dat", FileTypes.TipoFichero.AerotriFotos, FileTypes.TipoFiltro.FotogramasLeer, Idioma.Esp));
			Assert.Equal(2, textos.Count);
		}

		// ControlSistema como lo pone PanelAerotri: en un GroupBox del formulario, con sus eventos
		static ControlSistema NuevoControlSistema(Form host, List<string> eventos)
		{
			var cs = new ControlSistema();
			var gb = new GroupBox();
			gb.Controls.Add(cs);
			host.Controls.Add(gb);
			cs.SetOwner(host);
			cs.SistemaChanged += (s, e) => eventos.Add("sistema");
			cs.OndulacionChanged += (s, e) => eventos.Add("ondulacion");
			return cs;
		}

		static ComboBox Combo(ControlSistema cs, int i) { return cs.Controls.OfType<ComboBox>().ElementAt(i); }

		// la caja pierde el foco tras escribir en ella
		static void Valida(Control c) { typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty }); }

		[Fact]
		public void ControlSistema_UTM_con_elipsoide_conocido_y_ondulacion()
		{
			var host = new Form { ShowInTaskbar = false };
			var eventos = new List<string>();
			var cs = NuevoControlSistema(host, eventos);
			host.Show();
			var textos = new List<string>();
			// UTM abre los parámetros: k mal escrito se rechaza con su mensaje, luego se corrige
			new Guion()
				.Con(f => f is Formsis, f => { Escribe(f, "Escala", "1e"); Acepta(f); })
				.Mensaje(textos, null)
				.Con(f => f is Formsis, f => { Escribe(f, "Escala", "0.9995"); Escribe(f, "Desplazamiento X", "400000"); Acepta(f); });
			// Combo index 3 opens Formsis modally, so the Guion is queued before it.
			Combo(cs, 0).SelectedIndex = 3;
			Assert.Equal(new[] { "Valor de k erróneo" }, textos);
			Combo(cs, 1).SelectedIndex = 1;	// GRS 80 / WGS 84
			cs.SetOndulacion(48.5f);

			Sistema s = cs.Sistema;
			Assert.Equal(Proyeccion.utm, s.sis.proy);
			// GetSistema uses its own numbering: 5 here, against combo index 3.
			Assert.Equal(5, cs.GetSistema());
			Assert.Equal(0.9995, s.sis.k0);
			Assert.Equal(400000, s.sis.xO);
			Assert.Equal(6378137.0, s.sis.a);
			Assert.Equal(0.006694380022900787, s.sis.e);
			// GetElipsoide gives 3 for combo index 1.
			Assert.Equal(3, cs.GetElipsoide());
			Assert.Equal(48.5, s.sis.ond);
			// SetOndulacion from code raises no event; only the system change is reported.
			Assert.Equal(new[] { "sistema" }, eventos);

			// la ondulación escrita por el usuario; si no es un número queda en 0
			var txt = cs.Controls.OfType<FloatTextBox>().Single();
			txt.Text = "-12.25";
			Valida(txt);
			Assert.Equal(-12.25, cs.Sistema.sis.ond);
			txt.Text = "1e";
			Valida(txt);
			// A non-number resets ond to 0 and rewrites the box, yet the event is still raised.
			Assert.Equal(0, cs.Sistema.sis.ond);
			Assert.Equal("0", txt.Text);
			Assert.Equal(new[] { "sistema", "ondulacion", "ondulacion" }, eventos);
			host.Dispose();
		}

		[Fact]
		public void ControlSistema_elipsoide_del_usuario_esfera_y_geograficas()
		{
			var host = new Form { ShowInTaskbar = false };
			var cs = NuevoControlSistema(host, new List<string>());
			host.Show();
			var textos = new List<string>();
			new Guion()
				.Con(f => f is Formsis, Acepta)	// Lambert con sus valores
				.Con(f => f is Formelip, f => { Escribe(f, "Semieje", "6378388"); Escribe(f, "Excentricidad", "0,0067"); Acepta(f); })
				.Mensaje(textos, null)
				.Con(f => f is Formelip, f => { Escribe(f, "Excentricidad", "0.00672267"); Acepta(f); });
			Combo(cs, 0).SelectedIndex = 0;
			Combo(cs, 1).SelectedIndex = 4;	// Otro
			Assert.Equal(new[] { "Valor de e erróneo" }, textos);
			Sistema s = cs.Sistema;
			Assert.Equal(Proyeccion.Lambert, s.sis.proy);
			Assert.Equal(144000, s.sis.param1.par1);	// 40º en segundos
			Assert.Equal(6378388, s.sis.a);
			Assert.Equal(0.00672267, s.sis.e);
			Assert.Equal(1, cs.GetElipsoide());

			// esfera: el radio
			new Guion().Con(f => f is FormR, f => { Escribe(f, "Radio", "6371000"); Acepta(f); });
			Combo(cs, 1).SelectedIndex = 5;
			s = cs.Sistema;
			Assert.Equal(6371000, s.sis.a);
			Assert.Equal(0, s.sis.e);
			Assert.Equal(0, cs.GetElipsoide());
			Assert.Equal("Esfera", cs.get_elip_name());

			// con coma decimal en el sistema, el elipsoide del usuario se muestra como se lee, con punto
			var elip = (Formelip)typeof(ControlSistema).GetField("Formelip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cs);
			// The culture is restored right after update_data so that only the formatting runs
			// under es-ES; the text must still show a point.
			var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
			elip.update_data();
			System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
			Assert.Equal("0.00672267", Todos(elip).OfType<LabelTexto>().First(l => l.L.Text.StartsWith("Excentricidad")).T.Text);

			// geográficas en orden longitud-latitud
			new Guion().Con(f => f is FormLatLong, f => { Todos(f).OfType<RadioButton>().Last().Checked = true; Acepta(f); });
			Combo(cs, 0).SelectedIndex = 4;
			Assert.Equal(Proyeccion.Geograficas, cs.Sistema.sis.proy);
			Assert.Equal(1, cs.Csistemas.V.LatLong);
			// The bit pattern is compared because the double holds a raw integer, which a numeric
			// comparison with 1 would not match.
			Assert.Equal(1L, BitConverter.DoubleToInt64Bits(cs.Sistema.sis.param1.par1));	// el entero 1, no el 1 sobre la latitud de Lambert
			host.Dispose();
		}

		[Fact]
		public void ControlSistema_sin_suscriptores_y_Lambert_de_origen_en_el_polo()
		{
			var host = new Form { ShowInTaskbar = false };
			var cs = new ControlSistema();
			host.Controls.Add(cs);
			cs.SetOwner(host);
			host.Show();
			// φ0 de 90º: el sistema pasa a ser la estereográfica
			new Guion().Con(f => f is Formsis, f => { Escribe(f, "Latitud", "90"); Acepta(f); });
			Combo(cs, 0).SelectedIndex = 0;
			Assert.Equal("Estereográfica", cs.GetSistemaNombre());
			Assert.Equal(90, cs.Sistema.sis.param1.par1);

			var txt = cs.Controls.OfType<FloatTextBox>().Single();
			txt.Text = "";
			Valida(txt);
			// An empty box reads as 0, and this must not throw when SistemaChanged and
			// OndulacionChanged have no subscribers.
			Assert.Equal("0", txt.Text);
			host.Dispose();
		}

		[Fact]
		public void TresOpciones_devuelve_la_opcion_elegida()
		{
			var t = new TresOpciones(2, Idioma.Esp);
			string titulo = null;
			new Guion().Con(f => f == t, f =>
			{
				titulo = Todos(f).OfType<Label>().First().Text;
				// The value 2 passed to the constructor preselects 'INS'.
				Assert.True(Todos(f).OfType<RadioButton>().Single(r => r.Text == "INS").Checked);
				Todos(f).OfType<RadioButton>().Single(r => r.Text == "GPS e INS").Checked = true;
				Todos(f).OfType<BotAceptar>().Single(b => b.Text == "Aceptar").PerformClick();
			});
			// The chosen option comes back as the DialogResult: 'GPS e INS' gives Abort.
			Assert.Equal(DialogResult.Abort, t.ShowDialog());
			Assert.Equal("Tipo de grupo", titulo);
			t.Dispose();
		}

		[Fact]
		public void FormAcercade_muestra_titulo_version_y_fecha()
		{
			var f = new FormAcercade(typeof(MessageBoxAT), Idioma.Eng);
			f.titulo = "About Aerotri";
			f.cabecera = "Aerotri Manager";
			f.fecha = "26th August, 2016";
			f.ShowInTaskbar = false;
			f.Show();
			Version v = typeof(MessageBoxAT).Assembly.GetName().Version;
			string[] textos = f.Controls.OfType<Label>().Select(l => l.Text).ToArray();
			Assert.Equal("About Aerotri", f.Text);
			Assert.Contains("Aerotri Manager", textos);
			Assert.Contains("26th August, 2016", textos);
			// The version line shows Major.Minor.Build, without Revision.
			Assert.Contains("Version " + v.Major + "." + v.Minor + "." + v.Build, textos);
			f.Dispose();
		}
	}
}
