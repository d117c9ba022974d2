namespace EditorT
{
 public sealed class TextoFicheroUtils
 {

 ///<summary>Verifica la validez del formato utf8 de //chars//.</summary>
 public static bool isvalid_utf8 (byte[] chars) 
  { 
   int length=chars.Length;
   uint ch = 0;
   uint bytes_left = 0;
   uint codepoint_length = 1;

   // Scanning stops at the first zero byte, so bytes after it are never checked.
   for(int i=0; i<length && chars[i]!=0; i++)
    {
    if(bytes_left==0)
      {
      if((chars[i] & 0x80)==0) continue;
      else if(((chars[i] & 0x40))==0) return false; //primer byte tiene bit 7 activado y bit 6 desactivado
      else if((chars[i] & 0xE0)==0xC0)  {codepoint_length=2;  ch=chars[i] & 0x1fu; } 
      else if((chars[i] & 0xF0)==0xE0)  {codepoint_length=3;  ch=chars[i] & 0xfu; }  
      else if((chars[i] & 0xF8)==0xF0)  {codepoint_length=4;  ch=chars[i] & 0x7u; } 
      else return false;
      bytes_left=codepoint_length-1;
      // Moves onto the first continuation byte within this same pass. Input that ends here leaves
      // bytes_left above zero, so the method returns false.
      if(++i>=length || chars[i]==0)break;
      }
     if((chars[i] & 0xc0)!=0x80) return false;  //debe empezar por 10 
     ch <<= 6; ch |= chars[i] & (0x3fu); //000000 000000 111111 //renueva los 6 bits más a la dch de ch tras añadirle los 6 bits más a la dcha del byte actual de chars
     if( --bytes_left==0)
      {
       // For example, C3 A9 gives 0x03<<6 | 0x29 = 0xE9 (233), which is accepted. C0 80 gives 0,
       // which is rejected as overlong.
       if (ch < 128) return false;  //para k no sobren bytes en total quedarán 000000 xxxxxx xxxxxx, o sea no hay bits más significativos que la 7ª posición
       if(codepoint_length>=3)  //si es más largo habrá al menos otros 11 bits a la izqda, total: 00000xxxxxxxx xxxxxx
        {
         if(ch<2048) return false; //en este rango no hace falta añadir código ascii
         if(codepoint_length>=4)  //si es más largo aún habrá 5 bits los más significativos
          { 
          if(ch<65536 || ch>=0x110000) return false;  //en este rango solo los 2 bits más sign. del byte actual serían significativos
          }
         }
      }
    }

   return bytes_left==0;
 }
 
}

}
