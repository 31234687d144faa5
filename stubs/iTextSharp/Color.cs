// Stands in for iTextSharp 4.1's iTextSharp.text.Color, which the package iTextSharp.LGPLv2.Core
// (the same API otherwise) names BaseColor, with its colours in other casing. Only the members
// part 016 calls: the colours it fills cells, borders and fonts with.
namespace iTextSharp.text
{
    public static class Color
    {
        public static readonly BaseColor WHITE = BaseColor.White;

        public static readonly BaseColor LIGHT_GRAY = BaseColor.LightGray;
    }
}
