// Stand-in for the porting framework's resource bundle: blank images and sprite sheets (no art ships).
namespace bririlin.unity.ui
{
	public class ResourceManager
	{
		public Image[] img;
		public Seb[] seb;

		public ResourceManager(int numImg, int numSeb)
		{
			img = new Image[numImg];
			for (int i = 0; i < numImg; i++)
			{
				img[i] = new Image(16, 16);
			}
			seb = new Seb[numSeb];
			for (int i = 0; i < numSeb; i++)
			{
				seb[i] = new Seb();
			}
		}

		public void DrawSeb(Graphics g, int x, int y, int sebIndex, int frame)
		{
			seb[sebIndex].DrawFrame(g, x, y, img, frame, -1);
		}
	}
}
