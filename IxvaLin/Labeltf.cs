using System;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Selector del tipo de fichero entre los de un filtro (los mismos, en el mismo orden,
	/// que los del filtro del diálogo de abrir: tipof es su índice).
	/// </summary>
	public class Labeltf : DomainUpDownFixed
	{
		/// <summary>
		/// Tipos de fichero que se pueden elegir.
		/// </summary>
		protected FileTypes.TipoFichero[] tipos;
		/// <summary>
		/// Índice del tipo elegido.
		/// </summary>
		public byte tipof;
		/// <summary>
		/// Número de tipos.
		/// </summary>
		public int n;
		/// <summary>
		/// Nombres cortos de los tipos en el idioma actual.
		/// </summary>
		public string[] textos;
		/// <summary>
		/// Se produce cuando el usuario cambia el tipo.
		/// </summary>
		public event EventVoid IndexChanged;
		private bool actualizando;

		public Labeltf(FileTypes.TipoFichero[] _tipos)
		{
			tipos = _tipos;
			n = tipos.Length;
			tipof = 0;
			textos = new string[n];
			for (int k = 0; k < n; k++)
				textos[k] = FileTypes.GetName(tipos[k], Idioma.Esp);
			L.ReadOnly = true;
			L.SelectedItemChanged += new EventHandler(L_SelectedItemChanged);
			actualiza();
		}

		/// <summary>
		/// Tipo de fichero elegido.
		/// </summary>
		public FileTypes.TipoFichero Indice
		{
			get { return tipos[tipof]; }
			set
			{
				// A type that is not in the list is ignored and the selection stays as it was.
				int k = Array.IndexOf(tipos, value);
				if (k < 0) return;
				tipof = (byte)k;
				actualiza();
			}
		}

		/// <summary>
		/// Muestra los textos y el tipo elegido.
		/// </summary>
		public void actualiza()
		{
			// Stops IndexChanged from firing while the selection is set from code.
			actualizando = true;
			// se sustituyen los textos uno a uno (n no cambia)
			for (int k = 0; k < n; k++)
			{
				string s = textos != null && k < textos.Length ? textos[k] : tipos[k].ToString();
				if (k < L.Items.Count)
					L.Items[k] = s;
				else
					L.Items.Add(s);
			}
			if (n > 0)
				L.SelectedIndex = tipof < n ? tipof : 0;
			actualizando = false;
		}

		void L_SelectedItemChanged(object sender, EventArgs e)
		{
			// SelectedIndex -1 means nothing is selected, so no change is reported.
			if (actualizando || L.SelectedIndex < 0) return;
			tipof = (byte)L.SelectedIndex;
			if (IndexChanged != null) IndexChanged();
		}
	}
}
