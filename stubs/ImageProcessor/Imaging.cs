// Stand-in for ImageProcessor's ResizeLayer, ResizeMode, ISupportedImageFormat and JpegFormat
// (the library is not served here): only what the site's ImageFactory call uses.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace ImageProcessor.Imaging
{
    /// <summary>
    /// This stub declares only Stretch and Min, unlike ImageProcessor, whose ResizeMode also offers
    /// Pad, BoxPad, Crop and Max.
    /// </summary>
    public enum ResizeMode
    {
        Stretch,
        Min
    }

    public class ResizeLayer
    {
        public ResizeLayer(Size size, ResizeMode resizeMode)
        {
            Size = size;
            ResizeMode = resizeMode;
        }

        public Size Size { get; }

        public ResizeMode ResizeMode { get; }
    }
}

namespace ImageProcessor.Imaging.Formats
{
    public interface ISupportedImageFormat
    {
        void Save(Stream stream, Image image);
    }

    public class JpegFormat : ISupportedImageFormat
    {
        /// <summary>JPEG quality, 1-100.</summary>
        public int Quality { get; set; } = 90;

        public void Save(Stream stream, Image image)
        {
            ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)Quality);
                image.Save(stream, codec, parameters);
            }
        }
    }
}
