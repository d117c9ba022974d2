/*
 * Keeps an ordered, growable list of named TextoFichero groups. Add appends a group under a given
 * name or an auto-numbered one, the indexers find groups by position or by name, and Remove shifts
 * later groups down one slot.
 */
using System.Drawing;
using System;
using System.Windows.Forms;
using PanelesSub;
namespace EditorT
{

  ///<summary>Conjunto de pestañas de ficheros, con un grupo de nombre predeterminado.</summary>
  public class TextoFicheroCollection
   {
   private TextoFichero[] tf;
   /// <summary>
   /// Counter for generated names that only grows: after 'Sin nombre 1' and 'Sin nombre 2', the
   /// next empty-name Add tries 3 even if 2 was removed.
   /// </summary>
   private int i_sinnombre;
   private int ngrupos;
   public string grupo_default;
   public TextoFicheroCollection() { grupo_default="Sin nombre"; tf=new TextoFichero[0]; ngrupos=0; i_sinnombre=0; }

   public int Count { get { return ngrupos; } }
   public TextoFichero this[int i]
    { get { return tf[i]; } }

   public TextoFichero this[string s]
    { get 
        { 
           for(int a=0; a<ngrupos;a++)
            {
             if(tf[a].nombre==s) return tf[a];
            }
           throw new IndexOutOfRangeException("No existe ningún grupo de fichas con nombre '"+s+"'");
        }
    }

   ///<summary>Añade un nuevo grupo de TextoFicheros</summary>
   public void Add(string nombre,Globales.Idioma idioma,PanelEditorT Form1, Font font, bool ajustelinea)
   {
   int i,j;
   if(nombre=="")
    {
     do{ 
        i_sinnombre++;
        nombre="Sin nombre "+i_sinnombre.ToString();
        j=0;i=0;
        for(;i<ngrupos;i++)
         {
         if(tf[i].nombre==nombre) {j=1; break; }
         } 
       }
     while(j!=0);
    }
   else
    {
     i=0;
     for(;i<ngrupos;i++)
        if(tf[i].nombre==nombre) throw new System.ArgumentException("El grupo '"+nombre+"' ya existe");
    }

   // Every Add rebuilds tf one slot larger through a temporary copy, so the new group lands at
   // index ngrupos.
   TextoFichero[] tf2=new TextoFichero[ngrupos];  //método para ampliar tf[]
   i=0;
   for(;i<ngrupos;i++) 
     tf2[i]=tf[i];
   
   tf=new TextoFichero[ngrupos+1];
   i=0;
   for(;i<ngrupos;i++)
     tf[i]=tf2[i];

   tf[ngrupos]=new TextoFichero(nombre,idioma,Form1, font, ajustelinea);
   ngrupos++;
   }

   ///<summary>Elimina el grupo //i// de TextoFicheros</summary>
   public void Remove(int i)
    {
     if(i>=ngrupos)
      throw new IndexOutOfRangeException();
     i++; //empieza desplazando una posición tras i
     for(;i<ngrupos;i++)
      {
       tf[i-1]=tf[i];
      }
     ngrupos--;
     // Count, not tf.Length, bounds the valid entries.
     tf[ngrupos]=null;
    }
}

}
