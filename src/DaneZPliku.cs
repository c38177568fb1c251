/*
 * Holds what MainWindow saves as JSON and Odszyfrowane loads back: method index, result text, and
 * Base64 AES key and IV.
 */
namespace SzyfrowanieTXT
{
    internal class DaneZPliku
    {
        public int PlikRodzajSzyfru { get; set; }
        public string PlikHashedText { get; set; }
        public string PlikHashedTextAES { get; set; }
        public string PlikKluczAES { get; set; }
        public string PlikKluczIV { get; set; }
    }
}
