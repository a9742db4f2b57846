// Stand-in for Emgu CV (a .NET wrapper of OpenCV), which can't be had here: the same few calls that
// FaceDetector makes, handed on to OpenCvSharp4 (NuGet; its native runtime package is linux-x64 only,
// and needs Debian's libgtk-3-0). The enum values are OpenCV's own codes, so they pass through as they are.
// Only the members that src/ calls (FaceDetector).
using System.Drawing;
using System.Drawing.Imaging;

namespace Emgu.CV
{
	public class Mat
	{
		internal readonly OpenCvSharp.Mat Native;

		public Mat()
		{
			this.Native = new OpenCvSharp.Mat();
		}

		public Mat(int rows, int cols, CvEnum.DepthType type, int channels)
		{
			this.Native = new OpenCvSharp.Mat(rows, cols, OpenCvSharp.MatType.MakeType((int)type, channels));
		}

		internal Mat(OpenCvSharp.Mat native)
		{
			this.Native = native;
		}

		public System.IntPtr DataPointer
		{
			get
			{
				return this.Native.Data;
			}
		}
	}

	public class Image<TColor, TDepth> where TColor : struct
	{
		// The bitmap's pixels as an 8-bit BGR matrix (GDI+'s 24-bit layout is B, G, R).
		public Image(Bitmap bitmap)
		{
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			try
			{
				using (OpenCvSharp.Mat view = OpenCvSharp.Mat.FromPixelData(bitmap.Height, bitmap.Width, OpenCvSharp.MatType.CV_8UC3, data.Scan0, data.Stride))
				{
					this.Mat = new Mat(view.Clone());
				}
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
		}

		public Mat Mat { get; }
	}

	public class CascadeClassifier
	{
		private readonly OpenCvSharp.CascadeClassifier classifier;

		public CascadeClassifier(string fileName)
		{
			if (!System.IO.File.Exists(fileName))
			{
				throw new System.IO.FileNotFoundException("Cascade file not found", fileName);
			}
			this.classifier = new OpenCvSharp.CascadeClassifier(fileName);
		}

		public Rectangle[] DetectMultiScale(Mat image, double scaleFactor = 1.1, int minNeighbors = 3)
		{
			OpenCvSharp.Rect[] found = this.classifier.DetectMultiScale(image.Native, scaleFactor, minNeighbors);
			Rectangle[] result = new Rectangle[found.Length];
			for (int index = 0; index < found.Length; index++)
			{
				result[index] = new Rectangle(found[index].X, found[index].Y, found[index].Width, found[index].Height);
			}
			return result;
		}
	}

	public static class CvInvoke
	{
		public static void Resize(Mat src, Mat dst, Size dsize, double fx = 0, double fy = 0, CvEnum.Inter interpolation = CvEnum.Inter.Linear)
		{
			OpenCvSharp.Cv2.Resize(src.Native, dst.Native, new OpenCvSharp.Size(dsize.Width, dsize.Height), fx, fy, (OpenCvSharp.InterpolationFlags)interpolation);
		}

		public static void CvtColor(Mat src, Mat dst, CvEnum.ColorConversion code)
		{
			OpenCvSharp.Cv2.CvtColor(src.Native, dst.Native, (OpenCvSharp.ColorConversionCodes)code);
		}

		public static void Flip(Mat src, Mat dst, CvEnum.FlipType flipType)
		{
			OpenCvSharp.Cv2.Flip(src.Native, dst.Native, (OpenCvSharp.FlipMode)flipType);
		}

		public static Mat Imread(string filename, CvEnum.ImreadModes loadType)
		{
			return new Mat(OpenCvSharp.Cv2.ImRead(filename, (OpenCvSharp.ImreadModes)loadType));
		}
	}
}

namespace Emgu.CV.Structure
{
	public struct Bgr
	{
	}
}

namespace Emgu.CV.CvEnum
{
	public enum DepthType
	{
		Cv8U = 0
	}

	public enum Inter
	{
		Linear = 1
	}

	public enum ColorConversion
	{
		Bgr2Gray = 6
	}

	// OpenCV's flip codes: 0 flips around the x axis (upside down)
	public enum FlipType
	{
		Vertical = 0
	}

	public enum ImreadModes
	{
		AnyColor = 4
	}
}
