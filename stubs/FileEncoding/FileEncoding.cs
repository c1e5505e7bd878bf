// REPLACEMENT for the source-only package SimpleHelpers.FileEncoding (no registry serves it),
// written from its callers in 007 and 010: the file's encoding is detected by the served package
// Ude.NetStandard; the default given is returned when nothing is detected. The callers import it
// into two namespaces, so the one detector is offered in both.
namespace Garvedex.PathoLibrary.SimpleHelpers
{
    using System.IO;
    using System.Text;

    public static class FileEncoding
    {
        public static Encoding DetectFileEncoding(string inputFilename, Encoding defaultIfNotDetected = null)
        {
            using (var stream = File.OpenRead(inputFilename))
            {
                var detector = new Ude.CharsetDetector();
                detector.Feed(stream);
                detector.DataEnd();
                if (detector.Charset == null)
                    return defaultIfNotDetected;
                try
                {
                    return Encoding.GetEncoding(detector.Charset);
                }
                catch (System.ArgumentException)
                {
                    return defaultIfNotDetected;
                }
            }
        }
    }
}

namespace Garvedex.NortaDor.SimpleHelpers
{
    using System.Text;

    public static class FileEncoding
    {
        public static Encoding DetectFileEncoding(string inputFilename, Encoding defaultIfNotDetected = null) =>
            Garvedex.PathoLibrary.SimpleHelpers.FileEncoding.DetectFileEncoding(inputFilename, defaultIfNotDetected);
    }
}
