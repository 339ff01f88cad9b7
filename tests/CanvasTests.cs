using System.Drawing;
using Xunit;

namespace eAbjed
{
	/// <summary>
	/// Tests of the Canvas control through its public members, as a hosting form uses it.
	/// </summary>
	public class CanvasTests
	{
		#region Helpers
		private static Bitmap Filled(Color color)
		{
			Bitmap bitmap = new Bitmap(32, 32);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(color);
			}
			return bitmap;
		}

		private static Bitmap Render(Canvas canvas)
		{
			Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height);
			canvas.DrawToBitmap(bitmap, new Rectangle(0, 0, canvas.Width, canvas.Height));
			return bitmap;
		}
		#endregion

		#region Tests
		/// <summary>Add stores each image with its value and raises OnAdd; a null image is ignored.</summary>
		[Fact]
		public void AddCountsValuesAndIgnoresNull()
		{
			Canvas canvas = new Canvas();
			int added = 0;
			canvas.OnAdd += delegate { added++; };

			canvas.Add(Filled(Color.Red), 100);
			canvas.Add(Filled(Color.Green), 50);
			canvas.Add(null, 7);

			Assert.Equal(2, canvas.ObjectCount);
			Assert.Equal(150, canvas.TotalCharPower);
			Assert.Equal(2, added);
		}

		/// <summary>Remove takes only the last element, also raises OnRemove when empty; ClearAll empties.</summary>
		[Fact]
		public void RemoveTakesLastAndClearAllEmpties()
		{
			Canvas canvas = new Canvas();
			int removed = 0;
			canvas.OnRemove += delegate { removed++; };
			canvas.Add(Filled(Color.Red), 100);
			canvas.Add(Filled(Color.Green), 50);
			canvas.Add(Filled(Color.Blue), 25);

			canvas.Remove();
			Assert.Equal("100,50", canvas.CharPowerCommaDelimittedStr);
			Assert.Equal(2, canvas.ObjectCount);
			Assert.Equal(1, removed);

			canvas.ClearAll();
			Assert.Equal(0, canvas.ObjectCount);
			Assert.Equal(0, canvas.TotalCharPower);
			Assert.Equal(2, removed);

			canvas.Remove();
			Assert.Equal(0, canvas.ObjectCount);
			Assert.Equal(3, removed);
		}

		/// <summary>The three strings list the values in order added, and their forms when empty.</summary>
		[Fact]
		public void StringsListValuesAndTotal()
		{
			Canvas canvas = new Canvas();
			Assert.Equal("", canvas.CharPowerCommaDelimittedStr);
			Assert.Equal(" = 0", canvas.CharPowerListStr);
			Assert.Equal("0 = ", canvas.CharPowerListStrReverse);

			canvas.Add(Filled(Color.Red), 100);
			canvas.Add(Filled(Color.Green), 50);
			canvas.Add(Filled(Color.Blue), 25);

			Assert.Equal("100,50,25", canvas.CharPowerCommaDelimittedStr);
			Assert.Equal("100 + 50 + 25 = 175", canvas.CharPowerListStr);
			Assert.Equal("175 = 25 + 50 + 100", canvas.CharPowerListStrReverse);
		}

		/// <summary>Images are drawn right to left in 32 px slots, the third wrapping only under WordWrap.</summary>
		[Fact]
		public void PaintPlacesSlotsRightToLeftAndWraps()
		{
			Canvas canvas = new Canvas();
			canvas.Width = 100;
			canvas.Height = 100;
			canvas.Add(Filled(Color.Red), 1);
			canvas.Add(Filled(Color.Green), 2);
			canvas.Add(Filled(Color.Blue), 3);

			Bitmap wrapped = Render(canvas);
			Assert.Equal(Color.Red.ToArgb(), wrapped.GetPixel(68, 1).ToArgb());
			Assert.Equal(Color.Green.ToArgb(), wrapped.GetPixel(35, 1).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), wrapped.GetPixel(68, 34).ToArgb());

			canvas.WordWrap = false;
			Bitmap single = Render(canvas);
			Assert.Equal(Color.Blue.ToArgb(), single.GetPixel(2, 1).ToArgb());
			Assert.Equal(Color.White.ToArgb(), single.GetPixel(68, 34).ToArgb());
		}
		#endregion
	}
}
