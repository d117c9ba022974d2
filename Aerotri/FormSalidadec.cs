/*
 * A dialog for editing the output precision settings of a CConfigSalida. It covers how residuals
 * are written and how many decimals adjusted values use, for photo coordinates, support points,
 * GPS and INS, plus the decimals for rotation matrices. set_data copies the stored values into the
 * radio buttons and text boxes, Aceptar_Click writes them back and hides the form, and
 * update_idioma fills the localized captions. An explicit decimal count is stored as its bitwise
 * complement, so a stored 0 can mean "deduce". The file also holds small string and bool holder
 * classes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using IxvaLin;
using Globales;
using Calibracion;
using PanelesSub;
using Basicas;
using static Aerotri.InterComAerotri;

namespace Aerotri
{
   // Opciones de salida
   public class FormSalidadec: FormOpcionesAlgo
   {
      #region Componentes del diseñador

      private BaseLabel Labelresiduos;
      private BaseLabel Lblres2;
      private BaseLabel Lblresigual;
      private ContainerControl Panelf;
      private ContainerControl Panelp;
      private ContainerControl Panelgps;
      private ContainerControl Panelins;
      private Label Lblresf;
      private Label Lblresp;
      private Label Lblresgps;
      private Label Lblresins;
      private RadioButton Optf2;
      private RadioButton Optf0;
      private RadioButton Optp2;
      private RadioButton Optp0;
      private RadioButton Optgps2;
      private RadioButton Optgps0;
      private RadioButton Optins2;
      private RadioButton Optins0;
      private BaseLabel Labelajs;
      private Label Lblajsdeducir;
      private Label Lblajsvalor;
      private ContainerControl Paneljf;
      private ContainerControl Paneljp;
      private ContainerControl Paneljgps;
      private ContainerControl Paneljins;
      private ContainerControl Paneljrot;
      private Label Lblajsf;
      private Label Lblajsp;
      private Label Lblajsgps;
      private Label Lblajsins;
      private Label Lblajsrot;
      private RadioButton Optjf0;
      private RadioButton Optjfx;
      private RadioButton Optjp0;
      private RadioButton Optjpx;
      private RadioButton Optjgps0;
      private RadioButton Optjgpsx;
      private RadioButton Optjins0;
      private RadioButton Optjinsx;
      private IntegerTextSingle Txtfx;
      private IntegerTextSingle Txtpx;
      private IntegerTextSingle Txtgpsx;
      private IntegerTextSingle Txtinsx;
      private NumericUpDown Listdec_rot;
      private TextBox Lblrotx;

      /// <summary>
      /// Lays out the controls top to bottom. Tp is the running vertical offset and Tabi hands out
      /// consecutive tab indexes, so ClientSize follows the final Tp.
      /// </summary>
      protected override void InitializeComponent()
      {
         Labelresiduos = new BaseLabel(); Lblres2 = new BaseLabel(); Lblresigual = new BaseLabel();
         Panelf = new ContainerControl(); Panelp = new ContainerControl(); Panelgps = new ContainerControl(); Panelins = new ContainerControl();
         Lblresf = new Label(); Lblresp = new Label(); Lblresgps = new Label(); Lblresins = new Label(); Optf2 = new RadioButton(); Optf0 = new RadioButton();
         Optp2 = new RadioButton(); Optp0 = new RadioButton(); Optgps2 = new RadioButton(); Optgps0 = new RadioButton(); Optins2 = new RadioButton(); Optins0 = new RadioButton();
         Labelajs = new BaseLabel();
         Lblajsdeducir = new Label(); Lblajsvalor = new Label();
         Paneljf = new ContainerControl(); Paneljp = new ContainerControl(); Paneljgps = new ContainerControl(); Paneljins = new ContainerControl(); Paneljrot = new ContainerControl();
         Lblajsf = new Label(); Lblajsp = new Label(); Lblajsgps = new Label(); Lblajsins = new Label(); Lblajsrot = new Label(); Optjf0 = new RadioButton(); Optjfx = new RadioButton();
         Optjp0 = new RadioButton(); Optjpx = new RadioButton(); Optjgps0 = new RadioButton(); Optjgpsx = new RadioButton(); Optjins0 = new RadioButton(); Optjinsx = new RadioButton();
         Txtfx = new IntegerTextSingle(); Txtpx = new IntegerTextSingle(); Txtgpsx = new IntegerTextSingle(); Txtinsx = new IntegerTextSingle(); Lblrotx = new System.Windows.Forms.TextBox();
         Listdec_rot = new NumericUpDown();
         //
         System.Drawing.Font F = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
         int Tp = 12;
         int Tabi = 2;
         //
         Labelresiduos.Font = F;
         Labelresiduos.RefLocation = new System.Drawing.Point(7, Tp);
         Labelresiduos.TabIndex = Tabi++;
         Tp += 18;
         Lblres2.RefLocation = new System.Drawing.Point(138 + 4, Tp + 30);
         Lblres2.MaxWidth = 84;
         Lblres2.TabIndex = Tabi++;
         Lblresigual.RefLocation = new System.Drawing.Point(224+0, Tp + 30);
         Lblresigual.MaxWidth = 96;
         Lblresigual.TabIndex = Tabi++;
         Lblres2.TextAlign = TwoDimAlignment.BCent; 
         Lblresigual.TextAlign = TwoDimAlignment.BCent;
         Tp += 40;
         //
         Lblresf.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Lblresp.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Lblresgps.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Lblresins.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Optf2.Width = 20; Optf0.Width = 20;
         Optp2.Width =20; Optp0.Width = 20;
         Optgps2.Width = 20; Optgps0.Width = 20;
         Optins2.Width = 20; Optins0.Width = 20;
         //
         Panelf.Location = new System.Drawing.Point(4, Tp);
         Panelf.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 20;
         Panelp.Location = new System.Drawing.Point(4, Tp);
         Panelp.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 20;
         Panelgps.Location = new System.Drawing.Point(4, Tp);
         Panelgps.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 20;
         Panelins.Location = new System.Drawing.Point(4, Tp);
         Panelins.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 20;

         Lblresf.Location = new System.Drawing.Point(12, 0);
         Lblresf.Size = new System.Drawing.Size(84, 17);
         Optf2.Location = new System.Drawing.Point(132, 0);
         Optf0.Location = new System.Drawing.Point(132 + 82, 0);
         Panelf.Controls.AddRange(new Control[] { Lblresf, Optf2, Optf0 });
         Lblresp.Location = new System.Drawing.Point(12, 0);
         Lblresp.Size = new System.Drawing.Size(83 - 19, 17);
         Optp2.Location = new System.Drawing.Point(132, 0);
         Optp0.Location = new System.Drawing.Point(132 + 82, 0);
         Panelp.Controls.AddRange(new Control[] { Lblresp, Optp2, Optp0 });
         Lblresgps.Location = new System.Drawing.Point(12, 0);
         Lblresgps.Size = new System.Drawing.Size(83 - 19, 17);
         Optgps2.Location = new System.Drawing.Point(132, 0);
         Optgps0.Location = new System.Drawing.Point(132 + 82, 0);
         Panelgps.Controls.AddRange(new Control[] { Lblresgps, Optgps2, Optgps0 });
         Lblresins.Location = new System.Drawing.Point(12, 0);
         Lblresins.Size = new System.Drawing.Size(83 - 19, 17);
         Optins2.Location = new System.Drawing.Point(132, 0);
         Optins0.Location = new System.Drawing.Point(132 + 82, 0);
         Panelins.Controls.AddRange(new Control[] { Lblresins, Optins2, Optins0 });

         Lblresgps.Text = "GPS"; Lblresins.Text = "INS";

         Tp += 12;
         Labelajs.Font = F;
         Labelajs.RefLocation = new System.Drawing.Point(7, Tp);
         Labelajs.TabIndex = Tabi++;
         Tp += 18;
         Lblajsdeducir.Location = new System.Drawing.Point(100, Tp);
         Lblajsdeducir.Size = new System.Drawing.Size(84, 17);
         Lblajsdeducir.TabIndex = Tabi++;
         Lblajsvalor.Location = new System.Drawing.Point(176, Tp);
         Lblajsvalor.Size = new System.Drawing.Size(96, 17);
         Lblajsvalor.TabIndex = Tabi++;
         Lblajsdeducir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         Lblajsvalor.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         Tp += 24;

         Lblajsf.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Lblajsp.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Lblajsgps.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Lblajsins.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Lblajsrot.FlatStyle = System.Windows.Forms.FlatStyle.System;
         Optjf0.Width = 20; Optjfx.Width = 20;
         Optjp0.Width = 20; Optjpx.Width = 20;
         Optjgps0.Width = 20; Optjgpsx.Width = 20;
         Optjins0.Width = 20; Optjinsx.Width = 20;
         Txtfx.Size = new System.Drawing.Size(25, 18);
         Txtpx.Size = new System.Drawing.Size(25, 18);
         Txtgpsx.Size = new System.Drawing.Size(25, 18);
         Txtinsx.Size = new System.Drawing.Size(25, 18);
         Lblrotx.AutoSize = false;
         Lblrotx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         Lblrotx.Size = new System.Drawing.Size(29, 16);
         Listdec_rot.BorderStyle = System.Windows.Forms.BorderStyle.None;
         Listdec_rot.Size = new System.Drawing.Size(27, 12);
         //
         Paneljf.Location = new System.Drawing.Point(4, Tp);
         Paneljf.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 20;
         Paneljp.Location = new System.Drawing.Point(4, Tp);
         Paneljp.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 20;
         Paneljgps.Location = new System.Drawing.Point(4, Tp);
         Paneljgps.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 20;
         Paneljins.Location = new System.Drawing.Point(4, Tp);
         Paneljins.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 24;
         Paneljrot.Location = new System.Drawing.Point(4, Tp);
         Paneljrot.Size = new System.Drawing.Size(270 - 10, 20);
         Tp += 20;

         Lblajsf.Location = new System.Drawing.Point(12, 0);
         Lblajsf.Size = new System.Drawing.Size(84, 17);
         Optjf0.Location = new System.Drawing.Point(132, 0);
         Optjfx.Location = new System.Drawing.Point(132+68, 0);
         Txtfx.Location = new System.Drawing.Point(132+88, 0);
         Paneljf.Controls.AddRange(new Control[] { Lblajsf, Optjf0, Txtfx, Optjfx });
         Lblajsp.Location = new System.Drawing.Point(12, 0);
         Lblajsp.Size = new System.Drawing.Size(64, 17);
         Optjp0.Location = new System.Drawing.Point(132, 0);
         Optjpx.Location = new System.Drawing.Point(132+68, 0);
         Txtpx.Location = new System.Drawing.Point(132+88, 0);
         Paneljp.Controls.AddRange(new Control[] { Lblajsp, Optjp0, Txtpx, Optjpx });
         Lblajsgps.Location = new System.Drawing.Point(12, 0);
         Lblajsgps.Size = new System.Drawing.Size(68, 17);
         Optjgps0.Location = new System.Drawing.Point(132, 0);
         Optjgpsx.Location = new System.Drawing.Point(132 + 68, 0);
         Txtgpsx.Location = new System.Drawing.Point(132+88, 0);
         Paneljgps.Controls.AddRange(new Control[] { Lblajsgps, Optjgps0, Txtgpsx, Optjgpsx });
         Lblajsins.Location = new System.Drawing.Point(12, 0);
         Lblajsins.Size = new System.Drawing.Size(80, 17);
         Optjins0.Location = new System.Drawing.Point(132, 0);
         Optjinsx.Location = new System.Drawing.Point(132 + 68, 0);
         Txtinsx.Location = new System.Drawing.Point(132+88, 0);
         Paneljins.Controls.AddRange(new Control[] { Lblajsins, Optjins0, Txtinsx, Optjinsx });
         //
         Lblajsrot.Location = new System.Drawing.Point(12, 0);
         Lblajsrot.Size = new System.Drawing.Size(100, 17);
         Lblrotx.Location = new System.Drawing.Point(132 + 84, 0);
         Listdec_rot.Location = new System.Drawing.Point(132 + 84 + 1, 2);
         Paneljrot.Controls.AddRange(new Control[] { Lblajsrot, Listdec_rot, Lblrotx });
         Lblajsgps.Text = "cc.pp.,  X,Y,Z";
         Lblajsins.Text = "cc.pp.,  Ω,Φ,Κ";
         Listdec_rot.BackColor = System.Drawing.SystemColors.Window;
         Listdec_rot.Minimum = 3;
         Listdec_rot.Maximum = 7;
         Listdec_rot.ReadOnly = true;
         Listdec_rot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         Listdec_rot.Value = 6;
         Tp += 20;
         //
         Aceptar.Location = new System.Drawing.Point(56, Tp);
         Cancelar.Location = new System.Drawing.Point(172, Tp);
         //
         AcceptButton = null;
         CancelButton = null;
         ClientSize = new System.Drawing.Size(274, Tp + 44);
         Controls.Add(Paneljrot);
         Controls.Add(Paneljins);
         Controls.Add(Paneljgps);
         Controls.Add(Paneljp);
         Controls.Add(Paneljf);
         Controls.Add(Lblajsvalor);
         Controls.Add(Lblajsdeducir);
         Controls.Add(Labelajs);
         Controls.Add(Panelins);
         Controls.Add(Panelgps);
         Controls.Add(Panelp);
         Controls.Add(Panelf);
         Controls.Add(Lblresigual);
         Controls.Add(Lblres2);
         Controls.Add(Labelresiduos);
      }

      #endregion
   
      /// <summary>
      /// Passes the environment, host control and configuration to the base form, which supplies
      /// Aceptar, Cancelar, idioma and ref_to_Data.
      /// </summary>
      public FormSalidadec(IEntorno _Entorno, Control _Where, CConfigSalida _c_): base(_Entorno, _Where, _c_)
      {}

      protected override void set_data(Object obj)
      {
         CConfigSalida c = (CConfigSalida)obj;

         // A positive residual setting selects "two significant figures", and anything else
         // selects "fixed number of decimals". The four categories follow the same rule.
         if (c.S.General.decres.f > 0)
            Optf2.Checked = true;
         else
            Optf0.Checked = true;

         if (c.S.General.decres.p > 0)
            Optp2.Checked = true;
         else
            Optp0.Checked = true;

         if (c.S.General.decres.gps > 0)
            Optgps2.Checked = true;
         else
            Optgps0.Checked = true;

         if (c.S.General.decres.ins > 0)
            Optins2.Checked = true;
         else
            Optins0.Checked = true;

         // A zero decajs value selects "deduce". Otherwise the count is recovered by complementing
         // the stored value, so a stored -4 shows as 3.
         if (c.S.General.decajs.f == 0)
            Optjf0.Checked = true;
         else
         {
            Optjfx.Checked = true;
            Txtfx.Text = (~c.S.General.decajs.f).ToString();
         }

         if (c.S.General.decajs.p == 0)
            Optjp0.Checked = true;
         else
         {
            Optjpx.Checked = true;
            Txtpx.Text = (~c.S.General.decajs.p).ToString();
         }

         if (c.S.General.decajs.gps == 0)
            Optjgps0.Checked = true;
         else
         {
            Optjgpsx.Checked = true;
            Txtgpsx.Text = (~c.S.General.decajs.gps).ToString();
         }

         if (c.S.General.decajs.ins == 0)
            Optjins0.Checked = true;
         else
         {
            Optjinsx.Checked = true;
            Txtinsx.Text = (~c.S.General.decajs.ins).ToString();
         }

         // ~decrot must fall within Listdec_rot's 3–7 range. Otherwise setting Value throws, the
         // exception is swallowed, and the spinner keeps its current value.
         try
         {
            Listdec_rot.Value = (~c.S.General.decrot);
         }
         catch (Exception) { }
      }

      /// <summary>
      /// Writes the dialog state into the configuration object passed to the base form. It stops at
      /// the first invalid count, without hiding the form, and the fields already assigned in this
      /// method keep their new values.
      /// </summary>
      protected override void Aceptar_Click(Object sender, EventArgs e)
      {
         CConfigSalida c = (CConfigSalida)ref_to_Data;

         // Checking the "two significant figures" option stores 2, and the fixed option stores 0.
         if (Optf2.Checked)
            c.S.General.decres.f = 2;
         else
            c.S.General.decres.f = 0;

         if (Optp2.Checked)
            c.S.General.decres.p = 2;
         else
            c.S.General.decres.p = 0;

         if (Optgps2.Checked)
            c.S.General.decres.gps = 2;
         else
            c.S.General.decres.gps = 0;

         if (Optins2.Checked)
            c.S.General.decres.ins = 2;
         else
            c.S.General.decres.ins = 0;

         if (Optjf0.Checked)
            c.S.General.decajs.f = 0;
         else
            try
            {
               // Text that is not a number in the sbyte range makes Convert.ToSByte throw, which
               // shows the error message. A typed 3 becomes ~3 = -4, so set_data can tell it apart
               // from 0, which means "deduce".
               c.S.General.decajs.f = (sbyte)(~Convert.ToSByte(Txtfx.Text)); 
            }
            catch (Exception)
            {
               MessagePadre.Show(get_texto(Textos.Cods.Valor_decimales_fotocoordenadas_erróneo));
               return;
            }


         if (Optjp0.Checked)
            c.S.General.decajs.p = 0;
         else
            try
            {
               c.S.General.decajs.p = (sbyte)(~Convert.ToSByte(Txtpx.Text));
            }
            catch (Exception)
            {
               MessagePadre.Show(get_texto(Textos.Cods.Valor_decimales_puntos_erróneo));
               return;
            }

         if (Optjgps0.Checked)
            c.S.General.decajs.gps = 0;
         else
            try
            {
               c.S.General.decajs.gps = (sbyte)(~Convert.ToSByte(Txtgpsx.Text)); ;
            }
            catch (Exception)
            {
               MessagePadre.Show(get_texto(Textos.Cods.Valor_decimales_GPS_erróneo));
               return;
            }

         if (Optjins0.Checked)
            c.S.General.decajs.ins = 0;
         else
            try
            {
               c.S.General.decajs.ins = (sbyte)(~Convert.ToSByte(Txtinsx.Text)); ;
            }
            catch (Exception)
            {
               MessagePadre.Show(get_texto(Textos.Cods.Valor_decimales_INS_erróneo));
               return;
            }
      
         // Listdec_rot is read-only, so its value can only come from the arrows, within 3–7. A
         // value of 6 is stored as ~6 = -7.
         c.S.General.decrot = (sbyte)~(Byte)Listdec_rot.Value;

         Hide();
      }

      /// <summary>
      /// Refreshes the base captions, then the captions of this form in the current language. The
      /// GPS and INS labels are set once in InitializeComponent.
      /// </summary>
      protected override void update_idioma()
      {
         base.update_idioma();
         Labelresiduos.Text = get_texto(Textos.Cods.Escritura_de_los_residuos);
         Lblres2.Text = get_texto(Textos.Cods.dos_cifras_significativas);
         Lblresigual.Text = get_texto(Textos.Cods.Número_de_decimales_fijo);
         Lblresf.Text = get_texto(Textos.Cods.Fotocoordenadas_breve);
         Lblresp.Text = get_texto(Textos.Cods.Apoyo);
         Labelajs.Text = get_texto(Textos.Cods.Valores_ajustados);
         Lblajsdeducir.Text = get_texto(Textos.Cods.Deducir);
         Lblajsvalor.Text = get_texto(Textos.Cods.Este_valor) + ":";
         Lblajsf.Text = get_texto(Textos.Cods.Fotocoordenadas_breve); 
         Lblajsp.Text = get_texto(Textos.Cods.Apoyo);
         Lblajsrot.Text = get_texto(Textos.Cods.Matrices_de_rotación);
      }

      /// <summary>
      /// Looks up a localized caption for the form's current idioma.
      /// </summary>
      private String get_texto(Textos.Cods cod)
      {
         return Textos.get_texto(cod, idioma);
      }
   }

   /// <summary>
   /// Holds a pair of strings.
   /// </summary>
   public class TwoStrings
   {
      public String s1, s2;
   }

   // unidades de imagen, foto y terreno
   public class ThreeStrings
   {
      public String p, f, t;
   }

   /// <summary>
   /// Wraps a bool in a reference type, so several holders can share one flag.
   /// </summary>
   public class Cbool
   {
      public bool b;
   }
}
