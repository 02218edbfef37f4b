// Stand-in for the porting framework's key input: the host sets the held keys once per frame.
namespace bririlin.unity.ui
{
	public class Canvas
	{
		public const int KEY_LEFT = 1 << 16;
		public const int KEY_UP = 1 << 17;
		public const int KEY_RIGHT = 1 << 18;
		public const int KEY_DOWN = 1 << 19;
		public const int KEY_SELECT = 1 << 20;
		public const int KEY_SOFT1 = 1 << 21;
		public const int KEY_SOFT2 = 1 << 22;

		private static Canvas instance_;

		private int key_;      // held this frame
		private int lastKey_;  // held last frame
		private int pressed_;  // pressed by a tap, merged into the next frame
		private int held_;     // frames the current state has been held unchanged

		public static Canvas GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Canvas();
			}
			return instance_;
		}

		// Called by the host at the start of every frame.
		public void SetKeyState(int mask)
		{
			lastKey_ = key_;
			key_ = mask | pressed_;
			pressed_ = 0;
			held_ = (key_ != 0 && key_ == lastKey_) ? held_ + 1 : 0;
		}

		public void PressKey(int mask)
		{
			pressed_ |= mask;
		}

		public bool CheckKeyState(int mask)
		{
			return (key_ & mask) != 0;
		}

		public bool CheckKeyPulse(int mask)
		{
			return (key_ & ~lastKey_ & mask) != 0;
		}

		// The press itself, then after 15 frames held every 4th frame.
		public bool CheckKeyRepeat(int mask)
		{
			return CheckKeyPulse(mask) || (CheckKeyState(mask) && held_ >= 15 && (held_ - 15) % 4 == 0);
		}

		public void ClearKeyBuffer()
		{
			key_ = 0;
		}

		// Keys held now count as seen: no pulse until they are released.
		public void DecideKeyState()
		{
			lastKey_ |= key_;
		}

		public static void OpenBrowser(string url)
		{
			System.Console.WriteLine("OPEN URL " + url);
		}
	}
}
