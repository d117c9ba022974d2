/*
 * Checks the static text and file-type tables in Globales. It covers localized strings in the
 * three languages and an out-of-range text code that yields an empty string. It also covers the
 * filter strings for file dialogs, the mapping from a filter index to a file type with a fallback,
 * and the extension check messages.
 */
using Globales;
using Xunit;

namespace Tests
{
    public class GlobalesTests
    {
        [Fact]
        public void Textos_en_los_tres_idiomas_y_codigo_fuera_de_rango()
        {
            Assert.Equal("Guardando un fichero", Textos.get_texto(Textos.Cods.Guardando_un_fichero, Idioma.Esp));
            Assert.Equal("Saving a file", Textos.get_texto(Textos.Cods.Guardando_un_fichero, Idioma.Eng));
            Assert.Equal("Salvando un file", Textos.get_texto(Textos.Cods.Guardando_un_fichero, Idioma.It));
            Assert.Equal("El fichero 'a.txt' no existe", Textos.get_texto(16, "a.txt", Idioma.Esp));
            // Code 99 is outside the table and returns an empty string instead of throwing.
            Assert.Equal("", Textos.get_texto(99, "a.txt", Idioma.Eng));
            Assert.Equal(new[] { "Sí", "No" }, Textos.YesNo(Idioma.Esp));
        }

        [Fact]
        public void Filtros_de_ficheros()
        {
            string f = FileTypes.buildfiltro(FileTypes.TipoFiltro.Apoyo, Idioma.Esp);
            // Each filter entry is "description (*.ext)|pattern", with several patterns joined by
            // ';', and the list ends with the all-files entry.
            Assert.StartsWith("Ficheros de apoyo de Aerotri (*.pym)|*.pym|", f);
            Assert.Contains("(*.XYZ, *.txt)|*.XYZ;*.txt|", f);
            Assert.EndsWith("(*.*)|*.*", f);
            // Index 2 of FotogramasLeer maps to ImasterFotos; index 9 is out of range, so the
            // supplied default AllFiles comes back.
            Assert.Equal(FileTypes.TipoFichero.ImasterFotos, FileTypes.tipofichero___aerotri(FileTypes.TipoFiltro.FotogramasLeer, 2, FileTypes.TipoFichero.AllFiles));
            Assert.Equal(FileTypes.TipoFichero.AllFiles, FileTypes.tipofichero___aerotri(FileTypes.TipoFiltro.FotogramasLeer, 9, FileTypes.TipoFichero.AllFiles));
        }

        [Fact]
        public void CheckExtension_misma_otra_y_desconocida()
        {
            var ap = FileTypes.TipoFiltro.Apoyo;
            // A matching extension gives an empty string, and another known extension gives a
            // message naming it. An extension unknown to the filter also gives an empty string.
            Assert.Equal("", FileTypes.CheckExtension(ap, FileTypes.TipoFichero.AerotriApoyo, ".pym", Idioma.Esp));
            Assert.Contains("(.txt)", FileTypes.CheckExtension(ap, FileTypes.TipoFichero.AerotriApoyo, ".txt", Idioma.Esp));
            Assert.Equal("", FileTypes.CheckExtension(ap, FileTypes.TipoFichero.AerotriApoyo, ".zzz", Idioma.Esp));
        }
    }
}
