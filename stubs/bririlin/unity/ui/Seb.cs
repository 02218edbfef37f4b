// Stand-in for the porting framework's sprite sheet: every frame is a blank 16x16 cut of image 0.
namespace bririlin.unity.ui
{
	public class Seb
	{
		private int frame_;  // animation frame, advanced by Frame()

		public void Frame()
		{
			frame_++;
		}

		// {0, image index, source x, source y, width, height, draw offset x, draw offset y}
		public int[] GetSprite(int anime, int frame)
		{
			return new int[] { 0, 0, 0, 0, 16, 16, 0, 0 };
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame, int flag)
		{
			int[] sp = GetSprite(0, frame);
			g.DrawImage(imgs == null ? null : imgs[sp[1]], x + sp[6], y + sp[7], sp[2], sp[3], sp[4], sp[5]);
		}

		// Draws the current animation frame.
		public void Draw(Graphics g, float x, float y, Image[] imgs, int flag = -1)
		{
			DrawFrame(g, x, y, imgs, frame_, flag);
		}
	}
}
