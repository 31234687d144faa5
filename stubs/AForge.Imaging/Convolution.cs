// Stand-in for AForge.Imaging's Convolution filter (the library is not served here), written from
// its one caller (009 DocumentControl: thumbnails of images and video frames get a 3x3 kernel
// applied in place). Each colour channel of a pixel becomes the kernel-weighted sum of its
// neighbourhood (neighbours outside the image are left out), divided by the sum of the kernel
// weights (1 when they sum to 0) and clamped to 0..255; alpha stays as it is.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging.Filters
{
    public class Convolution
    {
        private readonly int[,] kernel;
        private readonly int divisor;

        public Convolution(int[,] kernel)
        {
            if (kernel == null) throw new ArgumentNullException(nameof(kernel));
            int rows = kernel.GetLength(0), cols = kernel.GetLength(1);
            if (rows != cols || rows < 3 || rows % 2 == 0)
                throw new ArgumentException("The kernel must be square with an odd size of 3 or more.", nameof(kernel));
            this.kernel = (int[,])kernel.Clone();
            int sum = 0;
            foreach (int k in kernel) sum += k;
            divisor = sum == 0 ? 1 : sum;
        }

        /// <summary>Applies the kernel to the image's colour channels (24 or 32 bits a pixel).</summary>
        public void ApplyInPlace(Bitmap image)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            int bytesPerPixel = Image.GetPixelFormatSize(image.PixelFormat) / 8;
            if ((image.PixelFormat & PixelFormat.Indexed) != 0 || (bytesPerPixel != 3 && bytesPerPixel != 4))
                throw new ArgumentException("Only 24 and 32 bits per pixel images are supported.", nameof(image));

            Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
            BitmapData data = image.LockBits(rect, ImageLockMode.ReadWrite, image.PixelFormat);
            try
            {
                int stride = Math.Abs(data.Stride);
                byte[] source = new byte[stride * image.Height];
                Marshal.Copy(data.Scan0, source, 0, source.Length);
                byte[] target = (byte[])source.Clone();
                int radius = kernel.GetLength(0) / 2;

                for (int y = 0; y < image.Height; y++)
                {
                    for (int x = 0; x < image.Width; x++)
                    {
                        int offset = y * stride + x * bytesPerPixel;
                        for (int channel = 0; channel < 3; channel++)
                        {
                            int sum = 0;
                            for (int ky = -radius; ky <= radius; ky++)
                            {
                                int sy = y + ky;
                                if (sy < 0 || sy >= image.Height) continue;
                                for (int kx = -radius; kx <= radius; kx++)
                                {
                                    int sx = x + kx;
                                    if (sx < 0 || sx >= image.Width) continue;
                                    sum += kernel[ky + radius, kx + radius] * source[sy * stride + sx * bytesPerPixel + channel];
                                }
                            }
                            int value = sum / divisor;
                            target[offset + channel] = (byte)(value < 0 ? 0 : value > 255 ? 255 : value);
                        }
                    }
                }
                Marshal.Copy(target, 0, data.Scan0, target.Length);
            }
            finally
            {
                image.UnlockBits(data);
            }
        }
    }
}
