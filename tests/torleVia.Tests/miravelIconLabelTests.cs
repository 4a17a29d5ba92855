/*
 * Tests miravelIconLabel by drawing it into a bitmap and checking pixel colours, alpha and the
 * columns that colours occupy. NewLabel builds a label whose background, text and shadow colours
 * differ widely. Render draws the label at its own size, Near matches a pixel against a colour
 * with a tolerance, and Columns reduces a colour to its leftmost and rightmost column. Most tests
 * change one property on the same label and render it again, so each comparison reflects that one
 * change.
 */
namespace torleVia.Tests
{
	using System;
	using System.Drawing;
	using Xunit;

	/// <summary>
	/// Renders miravelIconLabel with DrawToBitmap, as a form would paint it, and reads the pixels.
	/// Unpainted pixels stay transparent.
	/// </summary>
	public class miravelIconLabelTests
	{
		/// <summary>
		/// Each pair of these colours differs by 255 in at least one channel, far beyond Near's
		/// tolerance of 60, so a pixel never matches two of them.
		/// </summary>
		private static readonly Color Back = Color.Blue;
		private static readonly Color Fore = Color.Red;
		private static readonly Color Shadow = Color.Lime;

		/// <summary>
		/// A label with a plain blue background, red text, a lime shadow and no text.
		/// </summary>
		private static miravelIconLabel NewLabel(int width, int height)
		{
			miravelIconLabel label = new miravelIconLabel();
			label.Width = width;
			label.Height = height;
			label.BackgroundGradientMode = miravelIconLabel.GroupBoxGradientMode.None;
			label.BackgroundColor = Back;
			label.ForeColor = Fore;
			label.ShadowColor = Shadow;
			// Tests that need text set it themselves, so the text colour is absent unless a test
			// asks for it.
			label.LabelText = "";
			return label;
		}

		private static Bitmap Render(miravelIconLabel label)
		{
			// The bitmap matches the control's size, so bitmap coordinates are the label's own
			// pixel coordinates.
			Bitmap bitmap = new Bitmap(label.Width, label.Height);
			label.DrawToBitmap(bitmap, new Rectangle(0, 0, label.Width, label.Height));
			return bitmap;
		}

		/// <summary>
		/// True for an opaque pixel close to the colour, which allows for anti-aliasing.
		/// </summary>
		private static bool Near(Color pixel, Color color)
		{
			// The alpha test rejects half-transparent edge pixels, and each channel may be off by
			// up to 59. For example, (255, 200, 40, 40) is near Red, because |200 - 255| = 55.
			return pixel.A > 200 && Math.Abs(pixel.R - color.R) < 60
				&& Math.Abs(pixel.G - color.G) < 60 && Math.Abs(pixel.B - color.B) < 60;
		}

		/// <summary>
		/// The smallest and largest x of the pixels close to the colour; (int.MaxValue, -1) when
		/// there is none.
		/// </summary>
		private static int[] Columns(Bitmap bitmap, Color color)
		{
			// Any match sets the second entry to at least 0, so callers read -1 in that entry as
			// "colour not found".
			int[] columns = new int[] { int.MaxValue, -1 };
			for (int x = 0; x < bitmap.Width; x++)
			{
				for (int y = 0; y < bitmap.Height; y++)
				{
					if (Near(bitmap.GetPixel(x, y), color))
					{
						columns[0] = Math.Min(columns[0], x);
						columns[1] = Math.Max(columns[1], x);
					}
				}
			}
			return columns;
		}

		[Fact]
		public void TextIsDrawnInForeColorInsideTheShape()
		{
			using (miravelIconLabel label = NewLabel(200, 34))
			{
				label.ShadowThickness = 10;
				label.LabelText = "HHHH";
				using (Bitmap bitmap = Render(label))
				{
					int[] text = Columns(bitmap, Fore);
					// With width 200, the text must lie between column 4 and column 188 (200 -
					// 11), which keeps it clear of the 10-pixel shadow and the edges. The text
					// must also span more than one column.
					Assert.True(3 < text[0] && text[0] < text[1] && text[1] < 200 - 11, "text at " + text[0] + ".." + text[1]);
				}
				label.LabelText = "";
				using (Bitmap bitmap = Render(label))
				{
					// Clearing the text on the same label must remove every text-coloured pixel.
					Assert.Equal(-1, Columns(bitmap, Fore)[1]);
				}
			}
		}

		[Fact]
		public void BackgroundIsSolidOrRunsFromGradientColorOnItsOwnSide()
		{
			using (miravelIconLabel label = NewLabel(100, 100))
			{
				using (Bitmap bitmap = Render(label))
				{
					// With the mode None set by NewLabel, the centre must be plain
					// BackgroundColor.
					Assert.True(Near(bitmap.GetPixel(50, 50), Back));
				}
				// GradientColor must show at the side where a mode starts, and BackgroundColor at
				// the opposite side.
				label.GradientColor = Fore;
				// For each mode: a pixel on the side it starts from and one on the opposite side.
				object[][] modes = new object[][]
				{
					new object[] { miravelIconLabel.GroupBoxGradientMode.LeftToRight, new Point(1, 50), new Point(97, 50) },
					new object[] { miravelIconLabel.GroupBoxGradientMode.TopToBottom, new Point(50, 1), new Point(50, 97) },
					new object[] { miravelIconLabel.GroupBoxGradientMode.RightToLeft, new Point(97, 50), new Point(1, 50) },
					new object[] { miravelIconLabel.GroupBoxGradientMode.BottomToTop, new Point(50, 97), new Point(50, 1) },
				};
				// The same label is rendered again for each mode, so only the mode differs between
				// renders.
				foreach (object[] mode in modes)
				{
					label.BackgroundGradientMode = (miravelIconLabel.GroupBoxGradientMode)mode[0];
					using (Bitmap bitmap = Render(label))
					{
						Point start = (Point)mode[1];
						Point end = (Point)mode[2];
						Assert.True(Near(bitmap.GetPixel(start.X, start.Y), Fore), mode[0] + " starts with " + bitmap.GetPixel(start.X, start.Y));
						Assert.True(Near(bitmap.GetPixel(end.X, end.Y), Back), mode[0] + " ends with " + bitmap.GetPixel(end.X, end.Y));
					}
				}
			}
		}

		[Fact]
		public void ShapesLeaveTheirCornersUnpainted()
		{
			using (miravelIconLabel label = NewLabel(100, 60))
			{
				label.RoundCorners = 20;
				using (Bitmap bitmap = Render(label))
				{
					// RoundCorners 20 must leave pixels one to three pixels in from each corner
					// outside the outline, so their alpha stays 0.
					Assert.Equal(0, bitmap.GetPixel(1, 1).A);
					Assert.Equal(0, bitmap.GetPixel(97, 1).A);
					Assert.Equal(0, bitmap.GetPixel(1, 57).A);
					Assert.Equal(0, bitmap.GetPixel(97, 57).A);
					Assert.True(Near(bitmap.GetPixel(50, 30), Back));
				}
				// RoundCorners stays 20, so only the top corners should stay unpainted and the
				// bottom corners should be filled.
				label.Shape = miravelIconLabel.ShapeType.TopRound;
				using (Bitmap bitmap = Render(label))
				{
					Assert.Equal(0, bitmap.GetPixel(1, 1).A);
					Assert.Equal(0, bitmap.GetPixel(97, 1).A);
					Assert.True(Near(bitmap.GetPixel(1, 57), Back));
					Assert.True(Near(bitmap.GetPixel(97, 57), Back));
				}
			}
		}

		[Fact]
		public void CircleWithRoundCornersIsARing()
		{
			using (miravelIconLabel label = NewLabel(100, 100))
			{
				label.Shape = miravelIconLabel.ShapeType.Circle;
				label.RoundCorners = 10;
				using (Bitmap bitmap = Render(label))
				{
					// Ellipses at 0, 10 and 20 pixels in: painted, unpainted over the shadow, painted.
					Assert.Equal(0, bitmap.GetPixel(3, 3).A);
					// In a 100x100 circle centred at 50, the pixel (96,96) lies about 65 pixels
					// from the centre (46 * √2), outside the radius of 50. The pixel (3,3) lies
					// about 66 pixels out.
					Assert.Equal(0, bitmap.GetPixel(96, 96).A);
					Assert.True(Near(bitmap.GetPixel(5, 50), Back));
					Assert.True(Near(bitmap.GetPixel(15, 50), Shadow));
					Assert.True(Near(bitmap.GetPixel(50, 50), Back));
				}
			}
		}

		[Fact]
		public void ShadowShowsAlongTheRightAndBottomEdges()
		{
			using (miravelIconLabel label = NewLabel(100, 40))
			{
				label.ShadowThickness = 5;
				using (Bitmap bitmap = Render(label))
				{
					// A shadow of 5 on a 100x40 label covers x = 97 and y = 37, which are 3 pixels
					// in from the right and bottom edges. The centre (50,20) keeps the background.
					Assert.True(Near(bitmap.GetPixel(97, 20), Shadow));
					Assert.True(Near(bitmap.GetPixel(50, 37), Shadow));
					Assert.True(Near(bitmap.GetPixel(50, 20), Back));
				}
				label.ShadowThickness = 0;
				using (Bitmap bitmap = Render(label))
				{
					// With a thickness of 0, no lime pixel may appear anywhere.
					Assert.Equal(-1, Columns(bitmap, Shadow)[1]);
				}
			}
		}

		[Fact]
		public void TextShadowShowsOnlyWithText3D()
		{
			using (miravelIconLabel label = NewLabel(200, 34))
			{
				label.LabelText = "HHHH";
				label.TextShadowColor = Color.Yellow;
				using (Bitmap bitmap = Render(label))
				{
					// Yellow matches none of the other colours, so any yellow pixel can only come
					// from the text shadow.
					Assert.Equal(-1, Columns(bitmap, Color.Yellow)[1]);
				}
				label.Text3D = true;
				using (Bitmap bitmap = Render(label))
				{
					Assert.NotEqual(-1, Columns(bitmap, Color.Yellow)[1]);
				}
			}
		}

		[Fact]
		public void ImageIsDrawnOnItsSideClearOfTheText()
		{
			// A lime frame with a transparent inside, so text under the image would show through.
			using (Bitmap image = new Bitmap(16, 16))
			using (Graphics g = Graphics.FromImage(image))
			using (miravelIconLabel label = NewLabel(300, 34))
			{
				g.DrawRectangle(Pens.Lime, 0, 0, 15, 15);
				label.LabelText = "Img right";
				label.LabelImage = image;
				using (Bitmap bitmap = Render(label))
				{
					int[] drawn = Columns(bitmap, Color.Lime);
					// The left image must begin within the first 10 columns and end before the
					// first text pixel.
					Assert.True(drawn[0] < 10, "left image at " + drawn[0]);
					Assert.True(drawn[1] < Columns(bitmap, Fore)[0], "left image ends at " + drawn[1]);
				}
				label.ImageAlign = miravelIconLabel.ImageAlignMode.Right;
				// Far alignment pushes the text toward the right, so the test checks that the text
				// still stops short of the right-hand image.
				label.TextAlign = StringAlignment.Far;
				using (Bitmap bitmap = Render(label))
				{
					int[] drawn = Columns(bitmap, Color.Lime);
					int[] text = Columns(bitmap, Fore);
					// The image's last column must be past 290, that is, within 10 pixels of the
					// right edge of the 300-wide label.
					Assert.True(drawn[1] > 300 - 10, "right image ends at " + drawn[1]);
					Assert.True(drawn[0] > text[1], "right image at " + drawn[0] + ", text ends at " + text[1]);
				}
				// A left image moves the start of the text, not its far end.
				label.ImageAlign = miravelIconLabel.ImageAlignMode.Left;
				label.LabelImage = null;
				label.RoundCorners = 20;
				int end;
				using (Bitmap bitmap = Render(label))
				{
					// This is the text's rightmost column without an image, used as the baseline
					// for the next render.
					end = Columns(bitmap, Fore)[1];
				}
				label.LabelImage = image;
				using (Bitmap bitmap = Render(label))
				{
					// Restoring the image must leave the text's far end in the same column.
					Assert.Equal(end, Columns(bitmap, Fore)[1]);
				}
			}
		}

		[Fact]
		public void SettersClampRoundCornersAndShadowThickness()
		{
			using (miravelIconLabel label = new miravelIconLabel())
			{
				// The checks show RoundCorners held to 1..25 and ShadowThickness held to 0..10.
				// Values inside those ranges are kept unchanged.
				label.RoundCorners = 26;
				Assert.Equal(25, label.RoundCorners);
				label.RoundCorners = 0;
				Assert.Equal(1, label.RoundCorners);
				label.RoundCorners = 12;
				Assert.Equal(12, label.RoundCorners);
				label.ShadowThickness = 11;
				Assert.Equal(10, label.ShadowThickness);
				label.ShadowThickness = -1;
				Assert.Equal(0, label.ShadowThickness);
				label.ShadowThickness = 4;
				Assert.Equal(4, label.ShadowThickness);
			}
		}
	}
}
