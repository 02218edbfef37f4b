// Stand-in for the audio device: records what is played so the host can print it.
using System.Collections.Generic;

namespace bririlin.unity.sound{
	public static class Sound{
		// One entry per request, e.g. "SE 3 VOLUME 4", "JINGLE 1", "BGM VOLUME 5".
		public static List<string> played = new List<string>();

		public static void PlaySe(int id, int volume){
			played.Add("SE " + id + " VOLUME " + volume);
		}

		public static void PlayJingle(int id){
			played.Add("JINGLE " + id);
		}

		public static void SetBgmVolume(int volume){
			played.Add("BGM VOLUME " + volume);
		}
	}
}
