// Stand-in for the porting framework's font: a size, and widths measured from it.
namespace bririlin.unity.ui
{
	public class Font
	{
		private int size_ = 12;

		public int GetSize()
		{
			return size_;
		}

		public void SetSize(int size, bool apply)
		{
			size_ = size;
		}

		public void Dispose()
		{
		}

		public int StringWidth(string s)
		{
			int w = 0;
			foreach (char c in s)
			{
				w += CharWidth(c, size_);
			}
			return w;
		}

		// ASCII and half-width kana take half the size, every other character the full size.
		internal static int CharWidth(char c, int size)
		{
			return (c < 0x80 || (c >= 0xFF61 && c <= 0xFF9F)) ? size / 2 : size;
		}
	}
}
