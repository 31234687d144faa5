// Stand-in for NReco.VideoConverter (the library is not served here), written from its callers
// (017 DocumentManagement: ConvertMedia; 009 DocumentControl: GetVideoThumbnail). It runs the
// ffmpeg program found on the PATH (Debian's package ffmpeg) as a process.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace NReco.VideoConverter
{
    public class ConvertSettings
    {
        /// <summary>ffmpeg video codec name, e.g. "h264" (-c:v).</summary>
        public string VideoCodec { get; set; }

        /// <summary>ffmpeg frame size, e.g. "hd720" or "640x480" (-s).</summary>
        public string VideoFrameSize { get; set; }
    }

    public class FFMpegConverter
    {
        private const string FFMpegProgram = "ffmpeg";

        /// <summary>Converts inputFile (format inputFormat) into outputFile (format outputFormat).</summary>
        public void ConvertMedia(string inputFile, string inputFormat, string outputFile, string outputFormat, ConvertSettings settings)
        {
            StringBuilder args = new StringBuilder("-y -loglevel error");
            if (!string.IsNullOrEmpty(inputFormat)) args.Append(" -f ").Append(Quote(inputFormat));
            args.Append(" -i ").Append(Quote(inputFile));
            if (!string.IsNullOrEmpty(settings?.VideoCodec)) args.Append(" -c:v ").Append(Quote(settings.VideoCodec));
            if (!string.IsNullOrEmpty(settings?.VideoFrameSize)) args.Append(" -s ").Append(Quote(settings.VideoFrameSize));
            if (!string.IsNullOrEmpty(outputFormat)) args.Append(" -f ").Append(Quote(outputFormat));
            args.Append(' ').Append(Quote(outputFile));
            Run(args.ToString(), null);
        }

        /// <summary>Writes the first frame of the video inputFile to outputJpegStream as a JPEG image.</summary>
        public void GetVideoThumbnail(string inputFile, Stream outputJpegStream)
        {
            Run("-loglevel error -i " + Quote(inputFile) + " -vframes 1 -f image2 -c:v mjpeg pipe:1", outputJpegStream);
        }

        private static void Run(string arguments, Stream output)
        {
            ProcessStartInfo info = new ProcessStartInfo(FFMpegProgram, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = output != null,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Close();
                System.Threading.Tasks.Task<string> errors = process.StandardError.ReadToEndAsync();
                if (output != null) process.StandardOutput.BaseStream.CopyTo(output);
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("ffmpeg failed (exit code " + process.ExitCode + "): " + errors.Result.Trim());
                }
            }
        }

        private static string Quote(string value)
        {
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
