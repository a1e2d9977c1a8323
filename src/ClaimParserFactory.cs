namespace InternetOrder
{
    using System.IO;

    using InternetOrder;

    /// <summary>
    /// Generates parser depending on the type of input file
    /// </summary>
    public class ClaimParserFactory
    {
        public static IClaimParser CreateParser(string filename)
        {
            // The comparison is exact and case-sensitive, so a file ending in ".ZAK" goes to the
            // CSV parser.
            if (Path.GetExtension(filename) == ".zak")
            {
                return new ZAKClaimParser(filename);
            }

            // Every other extension, including none, is read as tab-separated text.
            return new CSVCliamParser(filename);
        }
    }
}
