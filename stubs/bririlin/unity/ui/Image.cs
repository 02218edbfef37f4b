// Stand-in for the porting framework's image: a blank placeholder of a given size (no art ships).
namespace bririlin.unity.ui
{
	public class Image
	{
		private int width_, height_;

		public Image(int w, int h)
		{
			width_ = w;
			height_ = h;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}
	}
}
