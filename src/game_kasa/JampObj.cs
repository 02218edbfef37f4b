/*
 * Moves one integer coordinate through repeating cycles of a wait followed by TIME * 2 frames of
 * motion. Update advances one frame and returns true when a cycle ends, which resets the state.
 * ChAir tells whether the cycle is past its wait, and Serialize/Deserialize save and restore every
 * field. Set the data through the four-argument constructor or SetInitData before calling Update;
 * the empty constructor suits Deserialize.
 */
using UnityEngine;
using game_kasa;

namespace game_kasa
	{
	public class JampObj
		{
		public int py;
		public int init_py;
		public int vy;
		public int ay;
		public int DIS;
		public int TIME;
		public int frame;
		public int wait;
		public JampObj(int in_initPy, int in_DIS, int in_TIME, int in_wait)
			{
			init_py = in_initPy;
			DIS = in_DIS;
			TIME= in_TIME;
			wait = in_wait;
			Init();
			}

		public JampObj()
			{
			}

		public void SetInitData(int in_initPy, int in_DIS, int in_TIME, int in_wait)
			{
			init_py = in_initPy;
			DIS = in_DIS;
			TIME= in_TIME;
			wait = in_wait;
			Init();
			}
		/// <summary>
		/// Resets the position and takes the start velocity and acceleration from GameUtil for DIS
		/// and TIME. A negative frame marks the wait.
		/// </summary>
		void Init()
			{
			py =init_py;
			vy = GameUtil.SetVStop(DIS,TIME);
			ay = GameUtil.SetAStop(DIS,TIME);
			frame = -wait;
			}
		/// <summary>
		/// With wait 3 and TIME 5, the first three calls return false without moving. Frames 1 to
		/// 10 then move the coordinate, and the tenth call returns true, 13 calls in all, matching
		/// GetAllTime.
		/// </summary>
		public  bool  Update()
			{
			frame++;
			if(frame <= 0)
				{
				return false;
				}
			// Velocity is updated before position.
			vy += ay;
			py +=vy;
			if(frame >= TIME * 2)
				{
				Init();
				return true;
				}
			return false;
			}
		public int GetAllTime()
			{
			return wait+TIME * 2;
			}

		public bool ChAir()
			{

			// frame starts at minus wait, so adding wait counts from the start of the cycle.
			int cycle_frame = (frame + wait) % (wait+TIME * 2);
			if(cycle_frame< wait)
				return false;
			else 
				return true;
			}
		public void Serialize(java.io.OutputStream os)
			{
			bririlin.unity.util.StreamUtil.WriteInt(os, py);
			bririlin.unity.util.StreamUtil.WriteInt(os, init_py);
			bririlin.unity.util.StreamUtil.WriteInt(os, vy);
			bririlin.unity.util.StreamUtil.WriteInt(os, ay);
			bririlin.unity.util.StreamUtil.WriteInt(os, DIS);

			// These three fields are written as shorts. Deserialize must read the fields in this
			// same order.
			bririlin.unity.util.StreamUtil.WriteShort(os, (short)TIME);
			bririlin.unity.util.StreamUtil.WriteShort(os, (short)frame);
			bririlin.unity.util.StreamUtil.WriteShort(os, (short)wait);
			}
		public void Deserialize(java.io.InputStream stream)
			{
			py = bririlin.unity.util.StreamUtil.ReadInt(stream);
			init_py = bririlin.unity.util.StreamUtil.ReadInt(stream);
			vy = bririlin.unity.util.StreamUtil.ReadInt(stream);
			ay = bririlin.unity.util.StreamUtil.ReadInt(stream);
			DIS = bririlin.unity.util.StreamUtil.ReadInt(stream);
			TIME = bririlin.unity.util.StreamUtil.ReadShort(stream);
			frame = bririlin.unity.util.StreamUtil.ReadShort(stream);
			wait = bririlin.unity.util.StreamUtil.ReadShort(stream);
			}
		}
	}
