// Compatibility file for iTextSharp 5.x (not served): adds the 5.x names the code uses, handing on to the served iTextSharp.LGPLv2.Core.
using iTextSharp.text;

namespace iTextSharp.text
{
    public sealed class FontFamilyCompat
    {
        public int COURIER => Font.COURIER;
        public int HELVETICA => Font.HELVETICA;
        public int TIMES_ROMAN => Font.TIMES_ROMAN;
    }

    public static class ITextCompat
    {
        extension(BaseColor)
        {
            public static BaseColor BLACK => BaseColor.Black;
            public static BaseColor WHITE => BaseColor.White;
        }

        extension(PageSize)
        {
            public static Rectangle LETTER => PageSize.Letter;
        }

        extension(Chunk)
        {
            public static Chunk NEWLINE => Chunk.Newline;
        }

        extension(Font)
        {
            public static FontFamilyCompat FontFamily => new FontFamilyCompat();
        }

        public static bool Add(this Phrase phrase, string text) => phrase.Add(new Chunk(text));
    }
}
