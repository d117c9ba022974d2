using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Control de pestañas con varias filas de selectores.
	/// </summary>
	public class SuperTabControl : System.Windows.Forms.ContainerControl
	{
		/// <summary>
		/// Panel interno
		/// </summary>
		protected System.Windows.Forms.ContainerControl PanelPage;
		// Delegados para los métodos

		protected IxvaLin.TabRowTabSelectorDelegate del_TabSelectorAdded;

		protected EventHandler del_ChangePage;

		protected EventHandler del_RowSizeChanged;


		public TabRowCollection Rows;

		public DockStyle RowsDock;

		public TabSelector CurrentSelector, PreviousSelector;

		public TabSelectorTabSelector PageChanged;

		protected SelectorWithStyles[] RegisteredClasses;

		protected int nclases;

		/// <summary>
		/// Estilo por defecto de los botones normales
		/// </summary>
		public ButtonTabStyle DefaultNormalButton;

		/// <summary>
		/// Estilo por defecto de los botones activos
		/// </summary>
		public ButtonTabStyle DefaultActiveButton;

		/// <summary>
		/// Estilo por defecto de los Labels normales
		/// </summary>
		public LabelTabStyle DefaultNormalLabel;

		/// <summary>
		/// Estilo por defecto del los Labels activos
		/// </summary>
		public LabelTabStyle DefaultActiveLabel;

		private bool adjustheight;

		/// <summary>
		/// Ajustar o no el alto del superTabControl a la página activa
		/// </summary>
		[DefaultValue(true)]
		public bool AdjustHeight
		{
			get
			{ return adjustheight; }
			set
			{
				adjustheight = value;
				if (value && CurrentSelector != null)
					UserHeight = CurrentSelector.AssociatedPanel.Height;
			}
		}

		private bool adjustwidth;

		/// <summary>
		/// Ajustar o no el ancho del superTabControl a la página activa
		/// </summary>
		[DefaultValue(false)]
		public bool AdjustWidth
		{
			get
			{ return adjustwidth; }
			set
			{
				adjustwidth = value;
				// Turning AdjustWidth off leaves the width as it is.
				if (value)
					SeekandSetWidth();
			}
		}

		/// <summary>
		/// Llenar o no el control con la página
		/// </summary>
		[DefaultValue(true)]
		public bool DockFill;

		protected DockStyle SavedDock;

		protected int MinimumWidth;


		private int baseheight;

		// **************************************************| Propiedad BaseHeight
		/// <summary>
		/// Propiedad que define el alto de las partes no 
		/// provenientes del usuario
		/// </summary>
		protected int BaseHeight
		{
			get
			{ return baseheight; }
			set
			{
				baseheight = value;
				// Height is always baseheight + userheight. For example, two 24-pixel rows and a
				// 100-pixel page give 148.
				Height = baseheight + userheight;
			}
		}

		private int userheight;

		/// <summary>
		/// Propiedad que define el alto de las partes provenientes del usuario
		/// </summary>
		public int UserHeight
		{
			get
			{	return userheight;}
			set
			{
				userheight=value;
				Height = baseheight + userheight;
			}
		}

		// *********************************************| Constructor por defecto
		public SuperTabControl()
		{
			PanelPage = new System.Windows.Forms.ContainerControl();
			PanelPage.Dock = System.Windows.Forms.DockStyle.Fill;
			PanelPage.TabIndex = 0;

			del_TabSelectorAdded = new TabRowTabSelectorDelegate(First_TabSelectorAdded);
			del_ChangePage = new EventHandler(ChangePage);
			del_RowSizeChanged = new EventHandler(RowSizeChanged);
			RegisteredClasses = new SelectorWithStyles[0];
			nclases = 0;

			PreviousSelector = null;
			CurrentSelector = null;

			DockFill = true;
			adjustheight = true;
			adjustwidth = false;
			MinimumWidth = 20;
			baseheight = 0;
			// baseheight is set first, so going through the property gives Height = 0 + 100.
			UserHeight = 100;
			Width = 100;
			
			Rows = new TabRowCollection();
			RowsDock = System.Windows.Forms.DockStyle.Top;
			
			Controls.Add(PanelPage);

			DefaultNormalButton = new ButtonTabStyle();
			DefaultActiveButton = new ButtonTabStyle();
			DefaultNormalLabel = new LabelTabStyle();
			DefaultActiveLabel = new LabelTabStyle();
				
			DefaultNormalButton.active = false;
			DefaultNormalButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			DefaultNormalButton.BackColor = Color.FromArgb(0);
			DefaultActiveButton.active = true;
			DefaultActiveButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			DefaultActiveButton.BackColor = Globales.Colores.NETColor(Globales.Colores.cForm);
			
			DefaultNormalLabel.active = false;
			DefaultNormalLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			DefaultNormalLabel.BackColor = Color.FromArgb(0);
			DefaultActiveLabel.active = true;
			DefaultActiveLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			DefaultActiveLabel.BackColor = Globales.Colores.NETColor(Globales.Colores.cForm);
			
			RegisterClass(new ButtonTab().GetType(), DefaultNormalButton, DefaultActiveButton);
			RegisterClass(new LabelTab().GetType(), DefaultNormalLabel, DefaultActiveLabel);
		}

		// *****************************************| Método RegisterClass 
		// Para registrar clases TabSelector y sus estilos 
		/// <summary>
		/// Método para registrar tipos de selector con sus estilos normal y activo.
		/// </summary>
		/// <param name="SelectorType">
		/// Tipo de selector a registrar.
		/// </param>
		/// <param name="NormalStyle">
		/// Estilo que se aplica cuando el selector no está activo.
		/// </param>
		/// <param name="ActiveStyle">
		/// Estilo que se aplica cuando el selector está activo.
		/// </param>
		public void RegisterClass(Type SelectorType, object NormalStyle, object ActiveStyle)
		{
			// si no es el tipo correcto, lanza una excepción.
			if (!typeof(IxvaLin.TabSelector).IsAssignableFrom(SelectorType))
				throw new System.SystemException("El tipo " + SelectorType.ToString() + " no es un TabSelector");

			// En otro caso, se registra
			SelectorWithStyles[] TmpSelectorWithStyles;
			int j;
			// The array grows by one per registration, copying through a temporary.
			TmpSelectorWithStyles = new SelectorWithStyles[nclases];
			for (j=0;j<nclases;j++)
			{
				TmpSelectorWithStyles[j] = RegisteredClasses[j];
			}
			// Volver a dimensionar los estilos
			RegisteredClasses = new SelectorWithStyles[nclases+1];
			// Vuelve a copiar lo que tenía a la posiciones más bajas
			for (j=0;j<nclases;j++)
			{
				RegisteredClasses[j] = TmpSelectorWithStyles[j];
			}
			// Agrega el estilo a las posiciones necesarias
			RegisteredClasses[nclases] = new SelectorWithStyles();
			RegisteredClasses[nclases].SelectorType = SelectorType;
			RegisteredClasses[nclases].NormalStyle = NormalStyle;
			RegisteredClasses[nclases].ActiveStyle = ActiveStyle;
			// Aumenta el número de estilos
			nclases++;
		}

		// ************************************************| Método AddRow
		/// <summary>
		/// Añade una fila vacía al SuperTabControl
		/// </summary>
		public void AddRow()
		{
			AddRow(null);
		}

		// ************************************************| Método AddRow
		/// <summary>
		/// Añade una fila con el TabRow escogido
		/// </summary>
		/// <param name="row">
		/// Fila a añadir, null si se quiere una fila en blanco.
		/// </param>
		public void AddRow(TabRow row)
		{
			/************************ inicio *****************************/
			int nfilasactual = Rows.Count;
			Rows.Add(row);
			Rows[nfilasactual].Dock = RowsDock;
			Rows[nfilasactual].TabIndex = nfilasactual;
			
			// The lambda reads del_TabSelectorAdded at call time. This lets rows added before the
			// first selector see the later swap to TabSelectorAdded. Subscribing the delegate
			// itself would keep First_TabSelectorAdded forever.
			Rows[nfilasactual].TabSelectorAdded += (r, b) => del_TabSelectorAdded(r, b);
			
			Controls.Add(Rows[nfilasactual]);
			// PanelPage stays at child index 0 and so is docked last, filling only the space the
			// rows leave. Index 1 places each new row after the earlier rows in docking order.
			Controls.SetChildIndex(Rows[nfilasactual],1);
			
	
			// Además, añadir los estilos de este nuevo row
			if (row != null)
				foreach (Control C in row.Controls)
				{
					if (C is TabSelector)
					{
						del_TabSelectorAdded(row,(TabSelector)C);
					}	
				}
		
			/************************ fin *****************************/

			BaseHeight += Rows[nfilasactual].Height;
			
			if (AdjustWidth && MinimumWidth < Rows[nfilasactual].Width)
			{
				MinimumWidth = Rows[nfilasactual].Width;
				if (Width < MinimumWidth)
					Width = MinimumWidth;
			}
			
			// Subscribed after its height was added above, so later resizes arrive only as
			// differences.
			Rows[nfilasactual].SizeChanged += del_RowSizeChanged;
		}

		// ************************************************| Método RowSizeChanged
		protected void RowSizeChanged(Object sender, EventArgs e)
		{
			TabRow r = ((TabRow)sender);
			// Only the change is added. For example, a row going from 24 to 48 adds 24 to
			// BaseHeight.
			int d = r.Height - r.PreviousHeight;
			if (d != 0)
				BaseHeight += d;
			
			// Widths are tracked only while AdjustWidth is on. MinimumWidth may be stale when it
			// is switched on, which is why its setter rescans.
			if (!AdjustWidth) return;
			
			
			d = r.Width - r.PreviousWidth;
			if (d == 0)
				return;
			
			if (d > 0)
			{
				if (MinimumWidth < r.Width)
				{
					MinimumWidth = r.Width;
					if (AdjustWidth && Width < MinimumWidth)
					{
						Width = MinimumWidth;
						return;
					}
				}
			}
			else
			{
				// If MinimumWidth is above this row's old width, another row was wider and the
				// minimum still holds. Otherwise rescan all rows. For example, with rows of 120
				// and 80, shrinking the 80 row changes nothing. Shrinking the 120 row to 90
				// rescans and gets 90.
				if (MinimumWidth > r.PreviousWidth)
					return;
				
				SeekandSetWidth();
			}
		}



		// ******************************************************| Método SeekandSetWidth
		protected void SeekandSetWidth()
		{
			// The floor of 20 matches the constructor, so MinimumWidth never drops below 20.
			MinimumWidth = 20;
			int nfilasactual = this.Rows.Count;
			for(int r=0;r<nfilasactual;r++)
			{
				if (Rows[r].Width > MinimumWidth)
					MinimumWidth = Rows[r].Width;
			}
			// Width takes the larger of the active panel and the widest row.
			if (CurrentSelector != null && CurrentSelector.AssociatedPanel.Width > MinimumWidth)
				Width = CurrentSelector.AssociatedPanel.Width;
			else
				Width = MinimumWidth;
		}


		// *************************************| Método First_TabSelectorAdded
		/// <summary>
		/// Esto sólo se ejecuta la primera vez que se agrega un TabSelector al SuperTabControl
		/// </summary>
		protected void First_TabSelectorAdded(TabRow C, TabSelector B)
		{
			// Only the first selector starts with its panel visible and becomes current.
			B.AssociatedPanel.Visible = true;
			
			PanelPage.Controls.Add(B.AssociatedPanel);
			B.C.Click += del_ChangePage;
			ChangePage(B, EventArgs.Empty);
			// Delegates compare equal by target and method, so the new instance removes the
			// existing one. Removing before adding leaves only TabSelectorAdded in the field.
			this.del_TabSelectorAdded -= new TabRowTabSelectorDelegate(First_TabSelectorAdded);
			this.del_TabSelectorAdded += new TabRowTabSelectorDelegate(TabSelectorAdded);
		}

		// *************************************| Método TabSelectorAdded
		/// <summary>
		/// Esto se ejecuta cada vez que se agrega un TabSelector al SuperTabControl
		/// </summary>
		protected void TabSelectorAdded(TabRow C, TabSelector B)
		{
			// Aquí esconde todos los paneles agregados. como si alguien acabar de añadirlos
			// ocurre cuando hay varias filas con varios selectores. También le asigan los estilos
			// y luego añade lo de cambiar a page.

			B.AssociatedPanel.Visible = false;
			
			PanelPage.Controls.Add(B.AssociatedPanel);
			
			int j;
			int ncol = nclases;
			for(j=0; j<ncol; j++)
			{
				if(RegisteredClasses[j].SelectorType == B.GetType())
					break;
			}
			// A selector of an unregistered type keeps whatever style it had.
			if(j<ncol)
				B.SetStyle(RegisteredClasses[j].NormalStyle);
			
			B.C.Click += del_ChangePage;
		}

		// **************************************| Método ChangePage
		// se ejecuta al hacer clic en un botón de cambiar página
		protected void ChangePage(Object sender, EventArgs e)
		{
			
			// Clicking the active selector again makes it its own PreviousSelector. Its panel is
			// hidden and then shown again.
			PreviousSelector = CurrentSelector;
			CurrentSelector = (TabSelector)sender;
			
			int j;
			int ncol;
			
			// Aquí para el selector anterior se cambia a no activo si procede
			if (PreviousSelector != null)
			{
				PreviousSelector.AssociatedPanel.Visible = false;
				ncol = nclases;
				for(j=0;j<ncol;j++)
				{
					if (RegisteredClasses[j].SelectorType == PreviousSelector.GetType())
						break;
				}
				if (j<ncol)
					PreviousSelector.SetStyle(RegisteredClasses[j].NormalStyle);
			}
			
			// Aquí se cambia al actual, para el activo se cambia a activo el estilo si conviene
			if (CurrentSelector != null)
			{
				CurrentSelector.AssociatedPanel.Visible = true;
				
				ncol = nclases;
				for(j=0;j<ncol;j++)
				{
					if (RegisteredClasses[j].SelectorType == CurrentSelector.GetType())
						break;
				}
				if (j<ncol)
					CurrentSelector.SetStyle(RegisteredClasses[j].ActiveStyle);
				
				if (AdjustHeight)
					UserHeight = CurrentSelector.AssociatedPanel.Height;
				
				if (AdjustWidth)
				{
					if (CurrentSelector.AssociatedPanel.Width > MinimumWidth)
						Width = CurrentSelector.AssociatedPanel.Width;
					else
						Width = MinimumWidth;
				}
			}
			else 
			{
				// Reached through SetActiveSelector(null). The page area collapses to zero height.
				if (AdjustHeight)
					UserHeight = 0;
				if (AdjustWidth)
					Width = MinimumWidth;
			}
			// Raised even when the selector did not change.
			if (PageChanged != null)
				PageChanged(PreviousSelector, CurrentSelector);
		}

		// **************************************| Método SetActiveSelector
		public void SetActiveSelector(TabSelector B)
		{
			ChangePage(B, EventArgs.Empty);
		}

		// ********************************************| Método SelectAny
		public TabSelector SelectAny()
		{
			// Returning the current selector here raises no PageChanged.
			if (CurrentSelector != null && CurrentSelector.C.Visible == true)
				return CurrentSelector;
			
			// si no, se sigue el camino de siempre
			
			TabRow R;
			
			// Rows are scanned in order, and the first visible selector becomes active. If none is
			// found, null is returned and CurrentSelector is left as it was.
			for (int i=0; i<Rows.Count ;i++ )
			{
				R = Rows[i];
			
				if (R!=null)
					foreach (Control C in R.Controls)
						if (C is IxvaLin.TabSelector && C.Visible == true)
					{
						ChangePage(C, EventArgs.Empty);
						return (IxvaLin.TabSelector)C;
					}
			}
			return null;
		}
	}
}
