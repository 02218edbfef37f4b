// Stand-in for the porting framework's build configuration (a trial build without debug commands).
namespace bririlin.common.cfg{
	public static class Config{
		// The trial check stays in force; nothing changes it.
		public const bool TRIAL_VERSION = true;
		public const bool DEBUG_CMD = false;
		public const bool PRINT = false;
	}
}
