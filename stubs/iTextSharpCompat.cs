// Compatibility file for iTextSharp: the code is written against the iTextSharp 5.x API, which is not served here.
// The served iTextSharp.LGPLv2.Core does the work; this file only adds the 5.x names it lacks, handing on to it.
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
