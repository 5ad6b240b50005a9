/*
 * Carries disclaimer text and its stamp as two plain settable strings.
 */
namespace NordeRo.GlobalBooker.Models {
    public class Disclaimer {
        public string Data { get; set; }
        public string DataStamp { get; set; }
    }
}
