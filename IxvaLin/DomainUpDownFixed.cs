/*
 * Wraps a borderless DomainUpDown in a panel that draws the Fixed3D border, keeping the panel 17
 * pixels high and stretching the inner control across the client width. The constructor calls the
 * enabled and size handlers itself, so the background colour and inner width are set before any
 * such event arrives.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IxvaLin
{
	/// <summary>
	/// Panel que simula un DomainUpDown pero en la versión 2003 sin borde.
	/// </summary>
	public class DomainUpDownFixed : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Miembro que contiene el DomainUpdown.
		/// </summary>
		public System.Windows.Forms.DomainUpDown L;

		/// <summary>
		/// Constructor por defecto.
		/// </summary>
		public DomainUpDownFixed()
		{
			L = new System.Windows.Forms.DomainUpDown();
            L.BorderStyle = BorderStyle.None;
            L.Location = new Point(2, 0);
            L.Wrap = true;
            this.Controls.Add(L);
            BorderStyle = BorderStyle.Fixed3D;
            OnEnabledChanged (EventArgs.Empty);
            OnSizeChanged(EventArgs.Empty);
		}

        protected override Size DefaultSize
        {
            get
            {
                return new Size(108, 17);
            }
        }

        protected override void OnResize(EventArgs e)
        {
			// Reassigning Height raises another resize; on that pass the height is already 17, so
			// it stops there.
			if (Height != 17)
				Height = 17;
			base.OnResize(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The 2 pixels match the inner control's left offset, so it ends at the panel's client
            // edge.
            L.Width = ClientSize.Width - 2;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled)
                BackColor = System.Drawing.SystemColors.Window;
            else
                BackColor = System.Drawing.SystemColors.Control;
        }
	}
}
