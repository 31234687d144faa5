// Stand-in for ImageProcessor's ImageFactory (the library is not served here), written from the
// site's one caller (DocumentManagement): load image bytes, turn the image upright by its EXIF
// orientation, resize it, choose the output format and save it, all on System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ImageProcessor.Imaging;
using ImageProcessor.Imaging.Formats;

namespace ImageProcessor
{
    public class ImageFactory : IDisposable
    {
        private const int ExifOrientation = 0x0112;
        private readonly bool preserveExifData;
        private Image image;
        private ISupportedImageFormat format = new JpegFormat();

        public ImageFactory(bool preserveExifData)
        {
            this.preserveExifData = preserveExifData;
        }

        public ImageFactory Load(byte[] bytes)
        {
            image?.Dispose();
            using (MemoryStream stream = new MemoryStream(bytes))
            using (Image loaded = Image.FromStream(stream))
            {
                image = new Bitmap(loaded);
                foreach (PropertyItem item in loaded.PropertyItems)
                {
                    image.SetPropertyItem(item);
                }
            }
            return this;
        }

        /// <summary>Rotates/flips the image as its EXIF orientation tag says, then drops the tag.</summary>
        public ImageFactory AutoRotate()
        {
            if (image.PropertyIdList.Contains(ExifOrientation))
            {
                RotateFlipType flip;
                switch (image.GetPropertyItem(ExifOrientation).Value[0])
                {
                    case 2: flip = RotateFlipType.RotateNoneFlipX; break;
                    case 3: flip = RotateFlipType.Rotate180FlipNone; break;
                    case 4: flip = RotateFlipType.Rotate180FlipX; break;
                    case 5: flip = RotateFlipType.Rotate90FlipX; break;
                    case 6: flip = RotateFlipType.Rotate90FlipNone; break;
                    case 7: flip = RotateFlipType.Rotate270FlipX; break;
                    case 8: flip = RotateFlipType.Rotate270FlipNone; break;
                    default: flip = RotateFlipType.RotateNoneFlipNone; break;
                }
                image.RotateFlip(flip);
                image.RemovePropertyItem(ExifOrientation);
            }
            return this;
        }

        /// <summary>
        /// Resizes to the layer's size. ResizeMode.Min keeps the aspect ratio and fits the image
        /// inside the size without enlarging it; Stretch takes the size as it is.
        /// </summary>
        public ImageFactory Resize(ResizeLayer layer)
        {
            int width = layer.Size.Width, height = layer.Size.Height;
            if (layer.ResizeMode == ResizeMode.Min)
            {
                double ratio = Math.Min(1.0, Math.Min(
                    width > 0 ? (double)width / image.Width : double.MaxValue,
                    height > 0 ? (double)height / image.Height : double.MaxValue));
                width = Math.Max(1, (int)Math.Round(image.Width * ratio));
                height = Math.Max(1, (int)Math.Round(image.Height * ratio));
            }
            if (width == image.Width && height == image.Height) return this;
            Bitmap resized = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(resized))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, width, height);
            }
            if (preserveExifData)
            {
                foreach (PropertyItem item in image.PropertyItems) resized.SetPropertyItem(item);
            }
            image.Dispose();
            image = resized;
            return this;
        }

        public ImageFactory Format(ISupportedImageFormat format)
        {
            this.format = format;
            return this;
        }

        public ImageFactory Save(Stream stream)
        {
            format.Save(stream, image);
            return this;
        }

        public void Dispose()
        {
            image?.Dispose();
            image = null;
        }
    }
}
