// Stand-in of the Android host (Mono.Android): Android.Graphics — colours, bitmaps held as ARGB pixels (decoded and encoded
// as PNG/JPEG), a canvas that draws lines, circles, paths, rectangles and bitmaps into a bitmap.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		int argb;

		public Color(int argb)
		{
			this.argb = argb;
		}

		public Color(int r, int g, int b)
			: this(r, g, b, 255)
		{
		}

		public Color(int r, int g, int b, int a)
		{
			argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff);
		}

		public byte A
		{
			get => (byte)(argb >> 24);
			set => argb = (argb & 0x00ffffff) | value << 24;
		}

		public byte R
		{
			get => (byte)(argb >> 16);
			set => argb = (int)(argb & 0xff00ffff) | value << 16;
		}

		public byte G
		{
			get => (byte)(argb >> 8);
			set => argb = (int)(argb & 0xffff00ff) | value << 8;
		}

		public byte B
		{
			get => (byte)argb;
			set => argb = (int)(argb & 0xffffff00) | value;
		}

		public int ToArgb() => argb;

		public static implicit operator int(Color color) => color.argb;

		internal static Color ParseColor(string colorString)
		{
			string hex = colorString.TrimStart('#');
			uint value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			if (hex.Length == 6)
				value |= 0xff000000;
			return new Color(unchecked((int)value));
		}

		public static int GetAlphaComponent(int color) => (color >> 24) & 0xff;

		public float GetHue() => System.Drawing.Color.FromArgb(argb).GetHue();

		public float GetSaturation() => System.Drawing.Color.FromArgb(argb).GetSaturation();

		public float GetBrightness() => System.Drawing.Color.FromArgb(argb).GetBrightness();

		public override string ToString() => "#" + argb.ToString("x8");

		public static Color Transparent => new Color(0);
		public static Color Black => new Color(unchecked((int)0xff000000));
		public static Color White => new Color(unchecked((int)0xffffffff));
		public static Color Red => new Color(unchecked((int)0xffff0000));
		public static Color Blue => new Color(unchecked((int)0xff0000ff));
		public static Color Gray => new Color(unchecked((int)0xff808080));
		public static Color DarkGray => new Color(unchecked((int)0xffa9a9a9));
		public static Color LightGray => new Color(unchecked((int)0xffd3d3d3));
		public static Color LightSkyBlue => new Color(unchecked((int)0xff87cefa));
		public static Color DodgerBlue => new Color(unchecked((int)0xff1e90ff));
		public static Color Azure => new Color(unchecked((int)0xfff0ffff));
		public static Color WhiteSmoke => new Color(unchecked((int)0xfff5f5f5));
		public static Color DarkGreen => new Color(unchecked((int)0xff006400));
		public static Color GreenYellow => new Color(unchecked((int)0xffadff2f));
		public static Color LightSteelBlue => new Color(unchecked((int)0xffb0c4de));
		public static Color DarkOrange => new Color(unchecked((int)0xffff8c00));
		public static Color LightBlue => new Color(unchecked((int)0xffadd8e6));
		public static Color DarkBlue => new Color(unchecked((int)0xff00008b));
		public static Color Crimson => new Color(unchecked((int)0xffdc143c));
		public static Color DarkRed => new Color(unchecked((int)0xff8b0000));
		public static Color LightGreen => new Color(unchecked((int)0xff90ee90));
	}

	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}

	public class Typeface : Java.Lang.Object
	{
		public static Typeface Default { get; } = new Typeface();
	}

	[Flags]
	public enum PaintFlags
	{
		None = 0,
		AntiAlias = 1,
		Dither = 4,
		UnderlineText = 8,
	}

	public enum ImageFormatType
	{
		Nv21 = 17,
		Jpeg = 256,
	}

	public class ImageFormat : Java.Lang.Object
	{
		public static int GetBitsPerPixel(ImageFormatType format) => format == ImageFormatType.Nv21 ? 12 : -1;
	}

	public class SurfaceTexture : Java.Lang.Object
	{
	}

	// A camera frame in NV21 (a plane of Y, then interleaved V/U at half resolution).
	public class YuvImage : Java.Lang.Object
	{
		readonly byte[] data;
		readonly int width, height;

		public YuvImage(byte[] yuv, ImageFormatType format, int width, int height, int[] strides)
		{
			if (format != ImageFormatType.Nv21)
				throw new Java.Lang.IllegalArgumentException("only support ImageFormat.NV21 and ImageFormat.YUY2 for now");
			data = yuv;
			this.width = width;
			this.height = height;
		}

		public bool CompressToJpeg(Rect rectangle, int quality, Stream stream)
		{
			var bitmap = Bitmap.CreateBitmap(rectangle.Width(), rectangle.Height(), Bitmap.Config.Argb8888);
			for (int y = 0; y < bitmap.Height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					int sx = rectangle.Left + x, sy = rectangle.Top + y;
					int luma = data[sy * width + sx] & 0xff;
					int uv = width * height + (sy / 2) * width + (sx & ~1);
					int v = (data[uv] & 0xff) - 128, u = (data[uv + 1] & 0xff) - 128;
					int r = Math.Clamp((int)(luma + 1.402 * v), 0, 255);
					int g = Math.Clamp((int)(luma - 0.344 * u - 0.714 * v), 0, 255);
					int b = Math.Clamp((int)(luma + 1.772 * u), 0, 255);
					bitmap.SetPixel(x, y, new Color(r, g, b));
				}
			}
			return bitmap.Compress(Bitmap.CompressFormat.Jpeg, quality, stream);
		}
	}

	public class Paint : Java.Lang.Object
	{
		public Paint()
		{
		}

		public Paint(PaintFlags flags)
		{
			Dither = flags.HasFlag(PaintFlags.Dither);
		}
		public Color Color { get; set; } = Color.Black;
		public bool AntiAlias { get; set; }
		public bool Dither { get; set; }
		public float StrokeWidth { get; set; }
		public float TextSize { get; set; } = 12;
		public Join StrokeJoin { get; set; }
		public Cap StrokeCap { get; set; }
		public Style PaintStyle { get; private set; } = Style.Fill;

		public int Alpha
		{
			get => Color.A;
			set => Color = new Color(Color.R, Color.G, Color.B, value);
		}

		public void SetStyle(Style style) => PaintStyle = style;

		public sealed class Style : Java.Lang.Object
		{
			Style()
			{
			}

			public static Style Fill { get; } = new Style();
			public static Style Stroke { get; } = new Style();
		}

		public sealed class Join : Java.Lang.Object
		{
			Join()
			{
			}

			public static Join Round { get; } = new Join();
			public static Join Miter { get; } = new Join();
		}

		public sealed class Cap : Java.Lang.Object
		{
			Cap()
			{
			}

			public static Cap Round { get; } = new Cap();
			public static Cap Butt { get; } = new Cap();
		}
	}

	// A path kept as polylines (curves flattened), for the canvas to stroke.
	public class Path : Java.Lang.Object
	{
		internal readonly List<List<(float X, float Y)>> Lines = new List<List<(float, float)>>();
		(float X, float Y) last;

		public void Reset()
		{
			Lines.Clear();
			last = (0, 0);
		}

		public void MoveTo(float x, float y)
		{
			last = (x, y);
			Lines.Add(new List<(float, float)> { last });
		}

		public void LineTo(float x, float y)
		{
			if (Lines.Count == 0)
				Lines.Add(new List<(float, float)> { last });
			last = (x, y);
			Lines[Lines.Count - 1].Add(last);
		}

		public void QuadTo(float x1, float y1, float x2, float y2)
		{
			(float X, float Y) start = last;
			for (int i = 1; i <= 8; i++)
			{
				float t = i / 8f, u = 1 - t;
				LineTo(u * u * start.X + 2 * u * t * x1 + t * t * x2, u * u * start.Y + 2 * u * t * y1 + t * t * y2);
			}
		}
	}

	public class Rect : Java.Lang.Object
	{
		public Rect()
		{
		}

		public Rect(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width() => Right - Left;
		public int Height() => Bottom - Top;
	}

	// A 2D affine transform: x' = a x + b y + c, y' = d x + e y + f.
	public class Matrix : Java.Lang.Object
	{
		internal double A = 1, B, C, D, E = 1, F;

		public bool PostScale(float sx, float sy)
		{
			A *= sx;
			B *= sx;
			C *= sx;
			D *= sy;
			E *= sy;
			F *= sy;
			return true;
		}

		public bool PostRotate(float degrees)
		{
			double r = degrees * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
			(A, B, C, D, E, F) = (cos * A - sin * D, cos * B - sin * E, cos * C - sin * F, sin * A + cos * D, sin * B + cos * E, sin * C + cos * F);
			return true;
		}

		internal (double X, double Y) Map(double x, double y) => (A * x + B * y + C, D * x + E * y + F);

		internal Matrix Invert()
		{
			double det = A * E - B * D;
			var inverse = new Matrix { A = E / det, B = -B / det, D = -D / det, E = A / det };
			inverse.C = -(inverse.A * C + inverse.B * F);
			inverse.F = -(inverse.D * C + inverse.E * F);
			return inverse;
		}
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		internal readonly int[] Pixels;

		Bitmap(int width, int height, Config config)
		{
			Width = width;
			Height = height;
			BitmapConfig = config;
			Pixels = new int[width * height];
		}

		public int Width { get; }
		public int Height { get; }
		internal Config BitmapConfig { get; }
		public bool IsRecycled => false;

		public Config GetConfig() => BitmapConfig;

		public int GetPixel(int x, int y) => Pixels[y * Width + x];

		public void SetPixel(int x, int y, int color) => Pixels[y * Width + x] = color;

		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, config ?? Config.Argb8888);

		public static Bitmap CreateBitmap(int width, int height, Config config, bool hasAlpha) => CreateBitmap(width, height, config);

		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => CreateBitmap(source, x, y, width, height, null, false);

		// A part of a bitmap through a matrix (scale, rotation), into a new bitmap just large enough.
		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			m ??= new Matrix();
			var corners = new[] { m.Map(0, 0), m.Map(width, 0), m.Map(0, height), m.Map(width, height) };
			double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
			foreach (var c in corners)
			{
				minX = Math.Min(minX, c.X);
				minY = Math.Min(minY, c.Y);
				maxX = Math.Max(maxX, c.X);
				maxY = Math.Max(maxY, c.Y);
			}
			var result = new Bitmap(Math.Max(1, (int)Math.Round(maxX - minX)), Math.Max(1, (int)Math.Round(maxY - minY)), source.BitmapConfig);
			Matrix inverse = m.Invert();
			for (int ty = 0; ty < result.Height; ty++)
			{
				for (int tx = 0; tx < result.Width; tx++)
				{
					var s = inverse.Map(tx + minX + 0.5, ty + minY + 0.5);
					int sx = (int)Math.Floor(s.X), sy = (int)Math.Floor(s.Y);
					if (sx >= 0 && sy >= 0 && sx < width && sy < height)
						result.Pixels[ty * result.Width + tx] = source.GetPixel(x + sx, y + sy);
				}
			}
			return result;
		}

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			byte[] rgba = new byte[Width * Height * 4];
			for (int i = 0; i < Pixels.Length; i++)
			{
				int p = Pixels[i];
				rgba[i * 4] = (byte)(p >> 16);
				rgba[i * 4 + 1] = (byte)(p >> 8);
				rgba[i * 4 + 2] = (byte)p;
				rgba[i * 4 + 3] = (byte)(p >> 24);
			}
			var writer = new StbImageWriteSharp.ImageWriter();
			if (format == CompressFormat.Png)
				writer.WritePng(rgba, Width, Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
			else
				writer.WriteJpg(rgba, Width, Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, quality);
			return true;
		}

		internal static Bitmap FromRgba(byte[] rgba, int width, int height)
		{
			var bitmap = new Bitmap(width, height, Config.Argb8888);
			for (int i = 0; i < bitmap.Pixels.Length; i++)
				bitmap.Pixels[i] = rgba[i * 4 + 3] << 24 | rgba[i * 4] << 16 | rgba[i * 4 + 1] << 8 | rgba[i * 4 + 2];
			return bitmap;
		}

		public sealed class Config : Java.Lang.Object
		{
			Config()
			{
			}

			public static Config Argb8888 { get; } = new Config();
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			CompressFormat()
			{
			}

			public static CompressFormat Png { get; } = new CompressFormat();
			public static CompressFormat Jpeg { get; } = new CompressFormat();
		}
	}

	public static class BitmapFactory
	{
		public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

		public static Bitmap DecodeFile(string pathName, Options opts)
		{
			if (!File.Exists(pathName))
				return null;
			return Decode(File.ReadAllBytes(pathName), opts);
		}

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
		{
			byte[] bytes = new byte[length];
			Array.Copy(data, offset, bytes, 0, length);
			return Decode(bytes, opts);
		}

		// An image the decoder cannot read gives null, as on Android; InJustDecodeBounds only fills the size.
		static Bitmap Decode(byte[] bytes, Options opts)
		{
			try
			{
				if (opts != null && opts.InJustDecodeBounds)
				{
					StbImageSharp.ImageInfo? info = StbImageSharp.ImageInfo.FromStream(new MemoryStream(bytes));
					if (info == null)
						return null;
					opts.OutWidth = info.Value.Width;
					opts.OutHeight = info.Value.Height;
					return null;
				}
				StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(bytes, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				Bitmap bitmap = Bitmap.FromRgba(image.Data, image.Width, image.Height);
				int sample = Math.Max(1, opts?.InSampleSize ?? 1);
				if (sample > 1)
				{
					var m = new Matrix();
					m.PostScale(1f / sample, 1f / sample);
					bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, m, true);
				}
				if (opts != null)
				{
					opts.OutWidth = bitmap.Width;
					opts.OutHeight = bitmap.Height;
				}
				return bitmap;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}
	}

	// Draws into a bitmap (a canvas with no bitmap, a view's on-screen one, only keeps its size).
	public class Canvas : Java.Lang.Object
	{
		readonly Bitmap bitmap;

		public Canvas()
		{
		}

		public Canvas(Bitmap bitmap)
		{
			this.bitmap = bitmap;
		}

		public int Width => bitmap?.Width ?? Android.Views.View.ScreenWidth;
		public int Height => bitmap?.Height ?? Android.Views.View.ScreenHeight;

		void Plot(int x, int y, Color color)
		{
			if (bitmap == null || x < 0 || y < 0 || x >= bitmap.Width || y >= bitmap.Height)
				return;
			int a = color.A;
			if (a == 255)
			{
				bitmap.Pixels[y * bitmap.Width + x] = color;
				return;
			}
			var under = new Color(bitmap.Pixels[y * bitmap.Width + x]);
			bitmap.Pixels[y * bitmap.Width + x] = new Color(
				(color.R * a + under.R * (255 - a)) / 255,
				(color.G * a + under.G * (255 - a)) / 255,
				(color.B * a + under.B * (255 - a)) / 255,
				Math.Max(a, (int)under.A));
		}

		void Disc(float cx, float cy, float radius, Color color)
		{
			int r = (int)Math.Ceiling(radius);
			for (int y = -r; y <= r; y++)
				for (int x = -r; x <= r; x++)
					if (x * x + y * y <= radius * radius)
						Plot((int)cx + x, (int)cy + y, color);
		}

		public void DrawColor(Color color)
		{
			if (bitmap != null)
				Array.Fill(bitmap.Pixels, (int)color);
		}

		public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
		{
			float half = Math.Max(paint.StrokeWidth, 1) / 2;
			float length = Math.Max(Math.Abs(stopX - startX), Math.Abs(stopY - startY));
			int steps = Math.Max(1, (int)Math.Ceiling(length));
			for (int i = 0; i <= steps; i++)
			{
				float x = startX + (stopX - startX) * i / steps, y = startY + (stopY - startY) * i / steps;
				if (half <= 0.5f)
					Plot((int)x, (int)y, paint.Color);
				else
					Disc(x, y, half, paint.Color);
			}
		}

		public void DrawCircle(float cx, float cy, float radius, Paint paint)
		{
			if (paint.PaintStyle == Paint.Style.Stroke)
			{
				int steps = Math.Max(8, (int)(radius * 6));
				for (int i = 0; i < steps; i++)
				{
					double a0 = 2 * Math.PI * i / steps, a1 = 2 * Math.PI * (i + 1) / steps;
					DrawLine(cx + (float)(radius * Math.Cos(a0)), cy + (float)(radius * Math.Sin(a0)), cx + (float)(radius * Math.Cos(a1)), cy + (float)(radius * Math.Sin(a1)), paint);
				}
			}
			else
				Disc(cx, cy, radius, paint.Color);
		}

		public void DrawRect(float left, float top, float right, float bottom, Paint paint)
		{
			if (paint.PaintStyle == Paint.Style.Stroke)
			{
				DrawLine(left, top, right, top, paint);
				DrawLine(right, top, right, bottom, paint);
				DrawLine(right, bottom, left, bottom, paint);
				DrawLine(left, bottom, left, top, paint);
				return;
			}
			for (int y = (int)top; y < (int)bottom; y++)
				for (int x = (int)left; x < (int)right; x++)
					Plot(x, y, paint.Color);
		}

		public void DrawRect(Rect r, Paint paint) => DrawRect(r.Left, r.Top, r.Right, r.Bottom, paint);

		public void DrawPath(Path path, Paint paint)
		{
			foreach (var line in path.Lines)
			{
				if (line.Count == 1)
					DrawLine(line[0].X, line[0].Y, line[0].X, line[0].Y, paint);
				for (int i = 1; i < line.Count; i++)
					DrawLine(line[i - 1].X, line[i - 1].Y, line[i].X, line[i].Y, paint);
			}
		}

		public void DrawBitmap(Bitmap source, float left, float top, Paint paint)
		{
			for (int y = 0; y < source.Height; y++)
				for (int x = 0; x < source.Width; x++)
					Plot((int)left + x, (int)top + y, new Color(source.Pixels[y * source.Width + x]));
		}

		public void DrawBitmap(Bitmap source, Rect src, Rect dst, Paint paint)
		{
			src ??= new Rect(0, 0, source.Width, source.Height);
			for (int y = 0; y < dst.Height(); y++)
				for (int x = 0; x < dst.Width(); x++)
					Plot(dst.Left + x, dst.Top + y, new Color(source.GetPixel(src.Left + x * src.Width() / dst.Width(), src.Top + y * src.Height() / dst.Height())));
		}

		// No font here: a text is drawn as a bar of its length, in the paint's colour.
		public void DrawText(string text, float x, float y, Paint paint) =>
			DrawRect(x, y - paint.TextSize / 2, x + (text?.Length ?? 0) * paint.TextSize / 2, y, paint);
	}
}

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		public Rect Bounds { get; } = new Rect();

		public void SetBounds(int left, int top, int right, int bottom)
		{
			Bounds.Left = left;
			Bounds.Top = top;
			Bounds.Right = right;
			Bounds.Bottom = bottom;
		}
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable()
		{
		}

		public ColorDrawable(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap)
			: this(bitmap)
		{
		}

		public Bitmap Bitmap { get; }
	}

	// A drawable of the app's resources, known by its id.
	public sealed class ResourceDrawable : Drawable
	{
		internal ResourceDrawable(int id)
		{
			Id = id;
		}

		public int Id { get; }
	}

	public class GradientDrawable : Drawable
	{
		public GradientDrawable()
		{
		}

		public GradientDrawable(Orientation orientation, int[] colors)
		{
			GradientOrientation = orientation;
			Colors = colors;
		}

		public Orientation GradientOrientation { get; private set; }
		public int[] Colors { get; private set; }
		public int Color { get; private set; }
		public int StrokeWidth { get; private set; }
		public int StrokeColor { get; private set; }
		public float CornerRadius { get; private set; }

		public void SetColor(int argb) => Color = argb;

		public void SetColors(int[] colors) => Colors = colors;

		public void SetStroke(int width, int color)
		{
			StrokeWidth = width;
			StrokeColor = color;
		}

		public void SetOrientation(Orientation orientation) => GradientOrientation = orientation;

		public void SetCornerRadius(float radius) => CornerRadius = radius;

		public sealed class Orientation : Java.Lang.Object
		{
			Orientation()
			{
			}

			public static Orientation TopBottom { get; } = new Orientation();
			public static Orientation LeftRight { get; } = new Orientation();
		}
	}
}
