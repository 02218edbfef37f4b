namespace game_kasa{
/// <summary>
/// Random numbers, linear range conversion and the speeds of a move that stops at its goal.
/// </summary>
public class GameUtil{
	static System.Random random_ = new System.Random();

	/// <summary>
	/// 0 to n-1; 0 when n is 0 or less.
	/// </summary>
	public static int Random(int n){
		if(n <= 0){
			return 0;
		}
		return random_.Next(n);
	}

	/// <summary>
	/// Maps v linearly from inA..inB onto outA..outB. Either range may run downwards. With clamp, v
	/// is first held inside the input range, so the result stays inside the output range. An empty
	/// input range (inA == inB) gives outA.
	/// </summary>
	public static int RateConvert(int v, int inA, int inB, int outA, int outB, bool clamp){
		if(inA == inB){
			return outA;
		}
		if(clamp){
			int lo = inA < inB ? inA : inB;
			int hi = inA < inB ? inB : inA;
			if(v < lo){
				v = lo;
			}
			if(v > hi){
				v = hi;
			}
		}
		return outA + (int)(((long)v - inA) * ((long)outB - outA) / ((long)inB - inA));
	}

	/// <summary>
	/// Unclamped: a value outside inA..inB lands outside outA..outB.
	/// </summary>
	public static int RateConvert(int v, int inA, int inB, int outA, int outB){
		return RateConvert(v, inA, inB, outA, outB, false);
	}

	public static float RateConvert(float v, float inA, float inB, float outA, float outB){
		if(inA == inB){
			return outA;
		}
		return outA + (v - inA) * (outB - outA) / (inB - inA);
	}

	/// <summary>
	/// Start speed of a move over dis in time steps, each step doing v += a; p += v with the a of
	/// SetAStop. After time steps v is 0 and p is dis, give or take the rounding of a. dis 80000 over
	/// 10 steps gives 17780.
	/// </summary>
	public static int SetVStop(int dis, int time){
		if(time < 2){
			return dis;
		}
		return -SetAStop(dis, time) * time;
	}

	/// <summary>
	/// The constant acceleration of that move, against its direction. The steps add up to
	/// v0*time + a*time*(time+1)/2 with v0 = -a*time, which is dis when a = -2*dis/(time*(time-1)).
	/// One step or none has no deceleration: the move is done in one step.
	/// </summary>
	public static int SetAStop(int dis, int time){
		if(time < 2){
			return 0;
		}
		double a = -2.0 * dis / ((double)time * (time - 1));
		return (int)System.Math.Round(a, System.MidpointRounding.AwayFromZero);
	}
}
}
