/*
 * These are parts of SubForm that draw and drive several sub-screens: tenant bonus rows,
 * construction progress, the odds of a new service, the service on/off labels, the clear-point
 * results sequence, customer lists, the manual animation, a star glint and a glow frame.
 * Update_clearPoint advances a small state machine in clearPoint_mode and clearPoint_cnt once per
 * frame, and Draw_clearPoint reads the same fields to choose what to render. The touch code shares
 * select_, page_, value1_, scrollValue_ and buildCategory_ with the drawing code. GetTouchValue
 * and SetTouchValue reach those fields through the high 16 bits of a touch type. OnTouchEvent
 * changes them directly and returns false when it has handled the event itself.
 */
using UnityEngine;
using System.Threading;
using bririlin.unity.graph;
using bririlin.unity.io;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using game_kasa;
using data_kasa;
using cfg = bririlin.common.cfg;
using java;
using main;
using Object = System.Object;
using Random = System.Random;
using Graphics = bririlin.unity.ui.Graphics;
using Font = bririlin.unity.ui.Font;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		#region *** ﾃﾅﾝﾄ情報補正値の閲覧 ***

		/// <summary>
		/// Draws one bonus row: the label in blue at x 145, then the value in black. Mode 0 writes
		/// "+p1" at x 173, and mode 1 writes "+p1%" at x 170 to leave room for the percent sign, so
		/// p1 = 5 in mode 1 shows "+5%". Any other add_mode draws nothing.
		/// </summary>
		private void Draw_tenantBonusInfoParam1(Graphics g, int oy,
		                                        int add_mode, string str1, int p1)
		{
			if (add_mode == 0) 
			{ //加算ﾀｲﾌﾟ
				
				g.SetColor(MyFormBase.SC_WINDOW_BLUE);
				g.DrawString(str1, 145f, oy);
				g.SetColor(MyFormBase.SC_WINDOW_BLACK);
				g.DrawString("+" + p1, 173f, oy);
			}
			else if(add_mode == 1)
			{ //%ﾀｲﾌﾟ
				
				g.SetColor(MyFormBase.SC_WINDOW_BLUE);
				g.DrawString(str1, 145f, oy);
				g.SetColor(MyFormBase.SC_WINDOW_BLACK);
				g.DrawString("+" + p1 + "%", 170f, oy);
			}
		}

		#endregion

		#region *** 建設中ｱﾊﾟｰﾄ情報 ***

		public void SetApartAreaProject_pp()
		{
			// -1 stays as the result when no area is under construction, and text_ then keeps its
			// previous value.
			value1_ = -1;
			
			int n = -1;
			// Only the first area with task_state 1 is used, even if several match.
			for (int i1 = 0; i1 < apdat_.apart_area.Length; ++i1)
			{
				if (apdat_.apart_area[i1].task_state == 1)
				{
					n = i1;
					break;
				}
			}
			
			if (n != -1)
			{
				ApartArea area = apdat_.apart_area[n];
				// The active project is the task_data element at task_index, cast to
				// ApartProject2.
				ApartProject2 proj = (ApartProject2) area.task_data.ElementAt(area.task_index);
				// develop_term_ is rescaled from the 0–100 range onto 0–43200 to get the full
				// count max_t for this project.
				int max_t = GameUtil.RateConvert(proj.develop_term_, 0, 100, 0, 43200, false);
				// The from-range runs from max_t down to 0, so a full rest count gives 0 and a
				// rest count of 0 gives 100. With max_t 43200 and task_restCnt 21600, value1_
				// comes out near 50.
				value1_ = GameUtil.RateConvert(area.task_restCnt, max_t, 0, 0, 100, true);
				
				text_ = proj.name_;
			}
		}

		#endregion

		#region *** 新規ｻｰﾋﾞｽの挑戦確認 ***

		/// <summary>
		/// Scores a tenant against a service and maps the result to a success chance. Know-how
		/// (0–15) and level (0 to LV_MAX-1) are each rescaled to 0–100, weighted 70/30 and reduced
		/// by challenge_difficult_. For example, know-how 50 and level 100 give (3500 + 3000) / 100
		/// = 65, and a difficulty of 70 leaves -5, which returns 60.
		/// </summary>
		public int GetRateServiceIntroduce(Service service, TenantData t_data)
		{
			int n = GameUtil.RateConvert(t_data.service_knowhow, 0, 15, 0, 100, true);
			int n2 = GameUtil.RateConvert(t_data.tenant_lv, 0, TenantData.LV_MAX - 1, 0, 100, true);
			
			int n3 = (n * 70 + n2 * 30) / 100 - service.challenge_difficult_;
			
			// Each step of 3 points below zero costs 20%, and any score under -12 gives 0.
			if (n3 >= 0)
			{
				return 100;
			}
			else if (n3 >= -3)
			{
				return 80;
			}
			else if (n3 >= -6)
			{
				return 60;
			}
			else if (n3 >= -9)
			{
				return 40;
			}
			else if (n3 >= -12)
			{
				return 20;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Uses the same score and the same thresholds as GetRateServiceIntroduce, but returns a
		/// DIFFICULT_MESSAGE entry. Index 0 matches the 100% case and index 5 matches the 0% case,
		/// so the two methods must be changed together.
		/// </summary>
		public string GetStrServiceIntroduce(Service service, TenantData t_data)
		{
			int n = GameUtil.RateConvert(t_data.service_knowhow, 0, 15, 0, 100, true);
			int n2 = GameUtil.RateConvert(t_data.tenant_lv, 0, TenantData.LV_MAX - 1, 0, 100, true);
			
			int n3 = (n * 70 + n2 * 30) / 100 - service.challenge_difficult_;
			
			if (n3 >= 0)
			{
				n3 = 0;
			}
			else if (n3 >= -3)
			{
				n3 = 1;
			}
			else if (n3 >= -6)
			{
				n3 = 2;
			}
			else if (n3 >= -9)
			{
				n3 = 3;
			}
			else if (n3 >= -12)
			{
				n3 = 4;
			}
			else
			{
				n3 = 5;
			}

			// DIFFICULT_MESSAGE needs at least six entries, because indexes 0–5 are all reachable.
			return DIFFICULT_MESSAGE[n3];
		}

		#endregion

		#region *** ｻｰﾋﾞｽのOn/Offｿﾌﾄ選択肢 ***
		
		/// <summary>
		/// Chooses the left soft label for the service slot select_. Label 0 is used while bit
		/// select_ of slot_release is clear. A released slot gets label 2 when its service is on
		/// and label 1 when it is off.
		/// </summary>
		public void SetSoftLabel_serviceOnOff(TenantData t_data, int select_)
		{
			if (!BitUtil.Check(t_data.slot_release, 1 << select_))
			{
				SetSoftLabel(main.AppData.softLabels_[0], GetRightSoftLabel(), null, null);
			}
			else
			{
				if (t_data.service_onOff[select_])
				{
					SetSoftLabel(main.AppData.softLabels_[2], GetRightSoftLabel(), null, null);
				}
				else
				{
					SetSoftLabel(main.AppData.softLabels_[1], GetRightSoftLabel(), null, null);
				}
			}
		}

		#endregion

		#region *** ｸﾘｱﾎﾟｲﾝﾄ ***
		
		/// <summary>
		/// Runs once per frame for the clear-point screen. Modes 1 and 2 move on by themselves,
		/// while modes 0 and 3 wait for key pulse 1048576. After mode 3, mode 5 loops back to 1 for
		/// the next item, and after the last item the flow goes to 4 (new high score) or straight
		/// to 6. Mode 6 hands over to talk forms and sets mode 7.
		/// </summary>
		public void Update_clearPoint()
		{
			// The modulo turns frame_ back to 0 at int.MaxValue instead of overflowing to a
			// negative value.
			frame_ = (frame_ + 1) % int.MaxValue;
			
			// The counter stops at the length for the current mode, so the equality check below
			// fires on one frame only.
			if (clearPoint_cnt < CLEARPOINT_ANIMETIME[clearPoint_mode])
			{
				clearPoint_cnt++;
				
				// While the debug command flag is on and key state 16384 is held, the animation
				// skips to its end. The points are still added, because the equality check comes
				// after this jump.
				if (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(16384))
				{ //@DEBUG
					clearPoint_cnt = CLEARPOINT_ANIMETIME[clearPoint_mode];
				}
				
				if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode])
				{
					if (clearPoint_mode == 3)
					{ //ﾎﾟｲﾝﾄの合算
					}
					
					// clear_point[i][1] holds the points added for item i, and clear_point[i][0]
					// holds the raw figure shown in mode 1. An index above 4 adds nothing.
					if (clearPoint_mode == 3)
					{
						if (clearPoint_index == 0)
						{
							clearPoint_score += p_data.clear_point[0][1];
						}
						else if (clearPoint_index == 1)
						{
							clearPoint_score += p_data.clear_point[1][1];
						}
						else if (clearPoint_index == 2)
						{
							clearPoint_score += p_data.clear_point[2][1];
						}
						else if (clearPoint_index == 3)
						{
							clearPoint_score += p_data.clear_point[3][1];
						}
						else if (clearPoint_index == 4)
						{
							clearPoint_score += p_data.clear_point[4][1];
						}
					}
				}
			}
			
			// This is a separate check from the one above, so a mode that has finished waits here
			// on every later frame until its condition is met.
			if (clearPoint_cnt >= CLEARPOINT_ANIMETIME[clearPoint_mode])
			{
				if (clearPoint_mode == 0)
				{
					if (canvas_.CheckKeyPulse(1048576))
					{
						clearPoint_cnt = 0;
						clearPoint_mode = 1;
					}
				}
				else if (clearPoint_mode == 1)
				{
					clearPoint_cnt = 0;
					clearPoint_mode = 2;
				}
				else if (clearPoint_mode == 2)
				{
					clearPoint_cnt = 0;
					clearPoint_mode = 3;
				}
				else if (clearPoint_mode == 3)
				{
					if (canvas_.CheckKeyPulse(1048576))
					{
						clearPoint_cnt = 0;
						clearPoint_index++;
						clearPoint_mode = 5;
						
						// Each item passes through modes 1, 2, 3 and 5 in turn until
						// CLEARPOINT_ELEMENT_MAX items have been shown.
						if (clearPoint_index < CLEARPOINT_ELEMENT_MAX)
						{ //ｲﾝﾃﾞｯｸｽ継続
							clearPoint_mode = 5;
						}
						else
						{
							// The comparison is strict, so a score that only ties the high score
							// goes to mode 6 with no high-score display.
							if (clearPoint_score > clearPoint_highScore)
							{
								clearPoint_mode = 4;
							}
							else
							{
								clearPoint_mode = 6;
							}
						}
					}
				}
				else if (clearPoint_mode == 4)
				{
					clearPoint_cnt = 0;
					clearPoint_mode = 6;
				}
				else if (clearPoint_mode == 5)
				{
					clearPoint_cnt = 0;
					clearPoint_mode = 1;
				}
				else if (clearPoint_mode == 6)
				{
					// Removes this form and then pushes the result talks: talk 2 with the
					// formatted score for a new high score, otherwise talk 3, and after either
					// one, talk 4.
					Pop();
					
					if (clearPoint_score > clearPoint_highScore)
					{
						Push(MakeTalkForm(2, main.AppData.CommaSeparate(clearPoint_score)));
						
						// Store high score locally
						apdat_.sysSave_.lngs[0] = clearPoint_score;
						// Assign username
						apdat_.sysSave_.strs[0] = apdat_.save_.strs[0];
					}
					else
					{
						Push(MakeTalkForm(3, main.AppData.CommaSeparate(clearPoint_score)));
					}
					
					Push(MakeTalkForm(4, (string)null));
					
					clearPoint_cnt = 0;
					// Mode 7 matches no branch, so later calls only advance the counters.
					// CLEARPOINT_ANIMETIME therefore needs an entry at index 7.
					clearPoint_mode = 7;
				}
			}
		}

		/// <summary>
		/// Renders the clear-point window for the current mode. In most modes the text appears once
		/// the counter reaches 15, and a second line is added at the midpoint (length + 15) / 2.
		/// For a length of 45 that midpoint is 30. The current score and the high score are always
		/// drawn at the bottom.
		/// </summary>
		public void Draw_clearPoint(Graphics g)
		{
			Font font = g.GetFont();
			
			apdat_.DrawWindow(g, 222, 155, 0, "ｸﾘｱﾎﾟｲﾝﾄ発表");
			apdat_.DrawBox(g, 17, 65, 224, 177);
			
			// Trophy asset
			int n2 = 93;
			g.DrawImage(apdat_.resCom2_.img[36], 30f, n2);
			
			apdat_.DrawBox2(g, 21, 85, 218, 137, 0);
			apdat_.resCom2_.seb[16].DrawFrame(g, 176f, 134f, apdat_.resCom2_.img, 4, -1);
			
			n2 = 169;
			if (clearPoint_mode == 4)
			{
				// frame_ % 6 / 3 is 0 for frames 0–2 and 1 for frames 3–5, so the high-score
				// sprites flip between frames 3 and 4 every three frames.
				int frame_2 = frame_ % 6 / 3 + 3;
				
				// Hiscore
				apdat_.DrawSeb(g, 190, n2, apdat_.resCom2_.seb[114], apdat_.resCom2_.img[101], frame_2);
				// Left arrow
				apdat_.DrawSeb(g, 90, n2, apdat_.resCom2_.seb[96], apdat_.resCom2_.img[100], frame_2);
				// Star
				g.DrawImage(apdat_.resEvent_.img[11], 56f, n2 - 9);
			}
			else
			{
				// Hiscore
				apdat_.DrawSeb(g, 190, n2, apdat_.resCom2_.seb[114], apdat_.resCom2_.img[101], 0);
				// Left arrow
				apdat_.DrawSeb(g, 90, n2, apdat_.resCom2_.seb[96], apdat_.resCom2_.img[100], 1);
			}
			
			if (clearPoint_mode == 0)
			{
				if (clearPoint_cnt >= 15)
				{
					n2 = 93;
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString("それではさっそく", 120f, n2, 2);
					
					if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
					{
						n2 += 22;
						g.DrawString("ｸﾘｱﾎﾟｲﾝﾄの計算に入ります。", 120f, n2, 2);
					}
				}
				
				// The prompt blinks only after the animation has ended. frame_ % 40 > 20 is true
				// for 19 of every 40 frames.
				if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode] &&
				    frame_ % 40 > 20)
				{ //点滅
					apdat_.DrawSeb(g, 213, 167, 
					               apdat_.resCom2_.seb[18], apdat_.resCom2_.img[2], 0);
				}
			}
			else if (clearPoint_mode == 1)
			{
				if (clearPoint_cnt >= 15)
				{
					n2 = 93;
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					
					if (clearPoint_index == 0)
					{
						g.DrawString("最終資金額は…", 120f, n2, 2);
					}
					else if (clearPoint_index == 1)
					{
						g.DrawString("常連人数は…", 120f, n2, 2);
					}
					else if (clearPoint_index == 2)
					{
						g.DrawString("総来客数は…", 120f, n2, 2);
					}
					else if (clearPoint_index == 3)
					{
						g.DrawString("総ﾊｰﾄ取得数は…", 120f, n2, 2);
					}
					else if (clearPoint_index == 4)
					{
						g.DrawString("店舗の発見数は…", 120f, n2, 2);
					}
					
					// Outside en-US, the figure is placed into the LT template. In en-US, the
					// number comes first and the template is called with an empty argument, so
					// only its unit text follows.
					if (Language.GetLanguageCode () != "en-US")
					{
						if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
						{
							n2 += 22;
							if (clearPoint_index == 0)
							{
								g.DrawString(MyFormBase.YEN("万円", p_data.clear_point[0][0]), 120f, n2, 2);
							}
							else if (clearPoint_index == 1)
							{
								g.DrawString(MyFormBase.LT("<0>人", 
									 main.AppData.CommaSeparate(p_data.clear_point[1][0])), 120f, n2, 2);
							}
							else if (clearPoint_index == 2)
							{
								g.DrawString(MyFormBase.LT("<0>人", 
									 main.AppData.CommaSeparate(p_data.clear_point[2][0])), 120f, n2, 2);
							}
							else if (clearPoint_index == 3)
							{
								g.DrawString(MyFormBase.LT("<0>個", 
									 main.AppData.CommaSeparate(p_data.clear_point[3][0])), 120f, n2, 2);
							}
							else if (clearPoint_index == 4)
							{
								g.DrawString(MyFormBase.LT("<0>種", 
									 main.AppData.CommaSeparate(p_data.clear_point[4][0])), 120f, n2, 2);
							}
						}
					}
					else
					{
						if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
						{
							n2 += 22;
							if (clearPoint_index == 0)
							{
								g.DrawString(MyFormBase.YEN("万円",
								                            p_data.clear_point[0][0]), 120f, n2, 2);
							}
							else if (clearPoint_index == 1)
							{
								g.DrawString(main.AppData.CommaSeparate(p_data.clear_point[1][0]) + " " + main.AppData.LT("<0>人", ""), 120f, n2, 2);
							}
							else if (clearPoint_index == 2)
							{
								g.DrawString(main.AppData.CommaSeparate(p_data.clear_point[2][0]) + " " + main.AppData.LT("<0>人", ""), 120f, n2, 2);
							}
							else if (clearPoint_index == 3)
							{
								g.DrawString(main.AppData.CommaSeparate(p_data.clear_point[3][0]) + " " + main.AppData.LT("<0>個", ""), 120f, n2, 2);
							}
							else if (clearPoint_index == 4)
							{
								g.DrawString(main.AppData.CommaSeparate(p_data.clear_point[4][0]) + " " + main.AppData.LT("<0>種", ""), 120f, n2, 2);
							}
						}
					}
				}
			}
			else if (clearPoint_mode == 2)
			{
				if (clearPoint_cnt >= 15)
				{
					n2 = 105;
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString("ｸﾘｱﾎﾟｲﾝﾄに…", 120f, n2, 2);
				}
			}
			else if (clearPoint_mode == 3)
			{
				if (clearPoint_cnt >= 15)
				{
					string str2 = "";
					
					if (clearPoint_index == 0)
					{
						str2 = main.AppData.CommaSeparate(p_data.clear_point[0][1]);
					}
					else if (clearPoint_index == 1)
					{
						str2 = main.AppData.CommaSeparate(p_data.clear_point[1][1]);
					}
					else if (clearPoint_index == 2)
					{
						str2 = main.AppData.CommaSeparate(p_data.clear_point[2][1]);
					}
					else if (clearPoint_index == 3)
					{
						str2 = main.AppData.CommaSeparate(p_data.clear_point[3][1]);
					}
					else if (clearPoint_index == 4)
					{
						str2 = main.AppData.CommaSeparate(p_data.clear_point[4][1]);
					}
					
					// Centres the value and its suffix on x 120, with the suffix taken as 48 wide.
					// A value 30 wide starts at 120 - (30 + 48) / 2 = 81.
					int n3 = 120 - (font.StringWidth(str2) + 48) / 2;
					n2 = 105;
					g.SetColor(MyFormBase.SC_WINDOW_BLUE);
					g.DrawString(str2, n3, n2);
					// The suffix starts right where the value text ends.
					n3 += font.StringWidth(str2);
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString("点追加!!", n3, n2);
				}
				
				if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode] &&
				    frame_ % 40 > 20)
				{ //点滅
					apdat_.DrawSeb(g, 213, 167, 
					               apdat_.resCom2_.seb[18], apdat_.resCom2_.img[2], 0);
				}
			}
			else if (clearPoint_mode == 4)
			{
				
			}
			else if (clearPoint_mode == 5)
			{
				if (clearPoint_cnt >= 15)
				{
					n2 = 105;
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString("つづきまして…", 120f, n2, 2);
				}
			}
			else if (clearPoint_mode == 6)
			{
				if (clearPoint_cnt >= 15)
				{
					n2 = 93;
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString("ｸﾘｱﾎﾟｲﾝﾄの計算は", 120f, n2, 2);
					
					if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
					{
						n2 += 22;
						g.DrawString("以上となります。", 120f, n2, 2);
					}
				}
				
				if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode] &&
				    frame_ % 40 > 20)
				{ //点滅
					apdat_.DrawSeb(g, 213, 167, 
					               apdat_.resCom2_.seb[18], apdat_.resCom2_.img[2], 0);
				}
			}
			
			n2 = 153;
			g.SetColor(MyFormBase.SC_WINDOW_BLACK);
			g.DrawString("現在ﾎﾟｲﾝﾄ:", 93f, n2, 4);
			
			// The score footer uses the same en-US split, with a plain " pts" suffix in English.
			if (Language.GetLanguageCode () != "en-US")
			{
				g.DrawString(MyFormBase.LT("<0>点", 
				                           main.AppData.CommaSeparate(clearPoint_score)), 213f, n2, 4);
			}
			else
			{
				g.DrawString(main.AppData.CommaSeparate(clearPoint_score) + " pts", 213f, n2, 4);
			}
			
			n2 = 180;
			g.SetColor(MyFormBase.SC_WINDOW_BLUE);
			g.DrawString("ﾊｲｽｺｱ  :", 93f, n2, 4);
		
			if (Language.GetLanguageCode () != "en-US")
			{
				g.DrawString(MyFormBase.LT("<0>点", 
				                           main.AppData.CommaSeparate(clearPoint_highScore)), 213f, n2, 4);
			}
			else
			{
				g.DrawString(main.AppData.CommaSeparate(clearPoint_highScore) + " pts", 213f, n2, 4);
			}
		}

		#endregion

		#region *** etc cmd ***

		///Static
		public static void CreateCustomerList(int set_mode)
		{
			// Rebuilds the shared static customer_v list. Mode 0 keeps customers with flg_inDepart
			// set, mode 1 keeps the customers marked in customer_find, and mode 2 keeps found
			// customers whose regular_info is 1. Any other mode leaves the list empty.
			// customer_find is indexed in the same order as data.customer.
			if (customer_v.Size() > 0)
			{
				customer_v.RemoveAllElements();
			}
			var data = main.AppData.GetInstance();
			var playerData = PlayerData.GetInstance();

			if (set_mode == 0)
			{
				for (int n = 0; n < data.customer.Length; ++n)
				{
					if (!data.customer[n].flg_inDepart)
					{
						continue;
					}

					customer_v.AddElement(data.customer[n]);
				}
			}
			else if (set_mode == 1)
			{
				for (int n = 0; n < data.customer.Length; ++n)
				{
					if (!playerData.customer_find[n])
					{
						continue;
					}
					
					customer_v.AddElement(data.customer[n]);
				}
			}
			else if (set_mode == 2)
			{
				for (int n = 0; n < data.customer.Length; ++n)
				{
					if (!playerData.customer_find[n])
					{
						continue;
					}
					
					if (data.customer[n].regular_info == 1)
					{
						//常連のみ
						customer_v.AddElement(data.customer[n]);
					}
				}
			}
		}

		public int GetHumanId(int c_id)
		{
			// Slots in human_k are scanned up to apdat_.customer.Length, so that array must have
			// at least that many entries.
			Human_K[] humans = HumanManager.GetInstance().human_k;
			
			// Returns the first human slot whose customer is in the department and has the id
			// c_id. Empty slots and customers outside the department are skipped, and -1 means
			// there is no match.
			for (var i = 0; i < apdat_.customer.Length; ++i)
			{
				if (humans[i].c_data == null)
				{
					continue;
				}
				
				if (!humans[i].c_data.flg_inDepart)
				{
					continue;
				}
				
				if (humans[i].c_data.id_ == c_id)
				{
					return i;
				}
			}
			
			return -1;
		}

		/// <summary>
		/// Fills nextCustomer_v with the customers who belong to this apartment area, whose appear
		/// task id equals the area's task_lv, and who have not been found yet. area_number must be
		/// a valid index into apart_area.
		/// </summary>
		public void SetNextComeCustomer(int area_number)
		{
			var area = apdat_.apart_area[area_number];
			
			if (nextCustomer_v.Size() > 0)
			{
				nextCustomer_v.RemoveAllElements();
			}

			for (int n = 0; n < apdat_.customer.Length; ++n)
			{
				if (area.id_ != apdat_.customer[n].apartArea_id_)
				{
					continue;
				}
				if (area.task_lv == apdat_.customer[n].appearApart_taskId_)
				{
					if (!p_data.customer_find[n])
					{
						nextCustomer_v.AddElement(apdat_.customer[n]);
					}
				}
			}
		}

		#endregion

		#region *** ﾏﾆｭｱﾙ庫演出 ***

		/// <summary>
		/// Draws the scrolling manual scene inside a 160×47 clip at (40, 99). manual_bus_px is
		/// rescaled onto 0–2080 (16 × 130) to get the scroll offset n6. The 22 ground tiles, each
		/// 30 wide, and the walking people all shift left by that offset.
		/// </summary>
		public void Draw_manual(Graphics g)
		{
			
			int n6 = GameUtil.RateConvert(manual_bus_px, 0, MyFormBase.MANUAL_DIS, 0, 16 * 130, true);
			int n2 = 99;
			
			g.ClipRect(40, n2, 160, 47, true);
			int set_y = n2 + 30;
			
			int pos_x;
			int n3;
			for (int n4 = 0; n4 < 22; ++n4)
			{
				pos_x = 30 * n4;
				n3 = pos_x - n6 + 120 - 30;
				
				if (n3 + 30 >= 40 || n3 <= 200)
				{
					g.DrawImage(apdat_.resArea_.img[0], n3, n2, 0, 22, 30, 22);
				}
			}
			
			int n7 = 0;
			for (int n4 = 0; n4 < MyFormBase.MANUAL_PERSON_POS.Length; ++n4)
			{
				// Each MANUAL_PERSON_POS row holds a start x, a travel distance, an image index
				// and a seb index. Over the 0–1199 range of frame2_, the person moves from the
				// start x to the start x plus the distance.
				pos_x = GameUtil.RateConvert(frame2_, 0, 20 * 60 - 1, MyFormBase.MANUAL_PERSON_POS[n4][0], MyFormBase.MANUAL_PERSON_POS[n4][0] + MyFormBase.MANUAL_PERSON_POS[n4][1], true);
				n3 = pos_x - n6 + 120;
				if (n3 >= 40 || n3 <= 200)
				{
					// frame2_ % 36 / 6 steps through walk frames 0–5, holding each frame for 6
					// steps.
					n7 = frame2_ % 36 / 6;
					apdat_.DrawSeb(g, n3, set_y, apdat_.resHuman_.seb[MyFormBase.MANUAL_PERSON_POS[n4][3]], apdat_.resHuman_.img[MyFormBase.MANUAL_PERSON_POS[n4][2]], n7);
				}
			}
			
			// n7 is 0 or 1, switching every 6 steps of frame2_, so the two central figures and the
			// upper strip bob by one pixel.
			n7 = frame2_ % 12 / 6;
			apdat_.DrawSeb(g, 128, n2 + 29 + n7, apdat_.resHuman_.seb[1], apdat_.resHuman_.img[86], 0);
			apdat_.DrawSeb(g, 112, n2 + 29 + n7, apdat_.resHuman_.seb[1], apdat_.resHuman_.img[85], 0);
			
			// Image 107 is cut into 20×10 rows: row 0 bobs with the figures, and row 1 stays fixed
			// 30 pixels lower.
			g.DrawImage(apdat_.resCom2_.img[107], 100, n2 + 22 + n7, 0, 0 * 10, 20, 10);
			
			g.DrawImage(apdat_.resCom2_.img[107], 100, n2 + 52, 0, 1 * 10, 20, 10);
			
			// Closes the clip opened by ClipRect above, and must stay paired with it.
			g.PopClip();
		}

		#endregion

		#region *** 星表示エフェクト ***

		/// <summary>
		/// Draws the star.
		/// </summary>
		/// <param name="g">G.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="subform_frame">Subform_frame.</param>
		public void DrawStar(Graphics g, int x, int y, int subform_frame)
		{
			// Draws the star sprite, then two glint passes across it. The sprite arrays are read
			// as [1] image, [2] source x, [3] source y, [4] width, [6] and [7] draw offsets, and
			// [5] of frame 2 gives the glint height. subform_frame % 5 - 2 gives a shift from -2
			// to 2.
			int n = subform_frame % 5;
			
			apdat_.resCom2_.DrawSeb(g, x, y, 1, 0);
			
			int[] sprite1;
			sprite1 = apdat_.resCom2_.seb[1].GetSprite(0, 2);
			int n2 = sprite1[5];
			sprite1 = apdat_.resCom2_.seb[1].GetSprite(0, 0);
			
			// Each row holds the start width, the middle width, the number of draws and the alpha.
			int[][] pats = new int[][]{
				new int[]{1, 4, 1, 128}, 
				new int[]{1, 2, 5, 255},
			};

			int num2 = 1;
			int n3 = n - 2;
			for (int j2 = 0; j2 < pats.Length; ++j2)
			{
				int[] pat = pats[j2];
				
				int n4 = n3 * num2;
				int n5 = 0;
				// The glint width eases from pat[0] to pat[1] over the first half of the sprite
				// width, then back again. When n4 is exactly at the half, the second branch
				// overrides the first.
				if (n4 <= sprite1[4] / 2)
				{
					n5 = Graph.Easing(pat[0], pat[1], sprite1[4] / 2, n4, 0);
				}
				
				if (n4 >= sprite1[4] / 2)
				{
					n5 = Graph.Easing(pat[1], pat[0], sprite1[4] / 2, n4 - sprite1[4] / 2, 0);
				}
				
				int n6 = x + sprite1[6] + n4 - n5 / 2;
				int n7 = y + sprite1[7];
				
				int n8 = sprite1[2] + n4 - n5 / 2;
				int n9 = sprite1[3];
				int n10 = n5;
				int n11 = n2;
				
				// The source rectangle is clipped to the sprite's own columns. If n8 is 3 to the
				// left of sprite1[2], it moves right by 3, its width shrinks by 3, and the screen
				// x moves with it.
				if (n8 < sprite1[2])
				{
					int n12 = sprite1[2] - n8;
					n8 += n12;
					n10 -= n12;
					n6 += n12;
				}
				
				if (n8 + n10 > sprite1[2] + sprite1[4])
				{
					n10 = sprite1[2] + sprite1[4] - n8;
				}
				
				if (n10 > 0)
				{
					// Each glint is drawn pat[2] times in render mode 1 with alpha pat[3], and the
					// mode is then set back to 0.
					g.SetRenderMode(1, pat[3], 255);
					
					for (int n13 = 0; n13 < pat[2]; ++n13)
					{
						g.DrawImage(apdat_.resCom2_.img[sprite1[1]], n6, n7, n8, n9, n10, n11);
					}
					
					g.SetRenderMode(0, 255, 255);
				}
			}
		}
		#endregion

		public override int GetTouchValue(int type, int index)
		{
			// Only the high 16 bits choose the field, so 0x00050002 reads buildCategory_. Types
			// 0x0002 and 0x000d both map to select_, and unknown types go to the base class.
			type &= unchecked((int) 0xffff0000);
			switch (type)
			{
			case 0x00020000:
				return select_;
			case 0x000d0000:
				return select_;
			case 0x000c0000:
				return page_;
			case 0x000e0000:
				return value1_;
			case 0x00040000:
				return scrollValue_;
			case 0x00050000:
				return buildCategory_;
			}
			
			return base.GetTouchValue(type, index);
		}

		public override void SetTouchValue(int type, int value)
		{
			// Uses the same mask as GetTouchValue. Beyond the plain field writes, 0x000f sets the
			// QR and click flags and, if the orientation is not 0, saves it in nowScreen before
			// forcing it to 0.
			type &= unchecked((int) 0xffff0000);
			switch (type)
			{
			case 0x00020000:
				select_ = value;
				break;
			case 0x000d0000:
				select_ = value;
				break;
			case 0x000c0000:
				page_ = value;
				break;
			case 0x000e0000:
				value1_ = value;
				break;
			case 0x00040000:
				scrollValue_ = value;
				break;
			case 0x00050000:
				buildCategory_ = value;
				break;
			case 0x000f0000:
				main.Main.QRCode = true;
				GameDefines.canclickbutton = true;
				if (app_.GetOrientation() != 0)
				{
					GameDefines.nowScreen = app_.GetOrientation();
					app_.SetOrientation(0);
				}
				break;
			case 0x00110000:
				TalkingDataGA.IsTapTapInstalled();
				break;
			case 0x00100000:
				int isClick = 0;
				// PlayerPrefs is for the main thread only, so the key is read and stored here. It
				// is stored on the first click, so the first report sends isclick=0 and every
				// later one sends 1.
				if (PlayerPrefs.HasKey("isclick"))
				{
					isClick = 1;
				}
				else
				{
					PlayerPrefs.SetInt("isclick", 1);
				}
				// The report runs on its own thread with isClick captured, and OpenURL on the next
				// line does not wait for it.
				java.lang.JThread thread = new java.lang.JThread(() => OnClick(isClick));
				thread.Start();
				Application.OpenURL(GameDefines.ButtonsURL_SeltSite);
				break;
			default:
				base.SetTouchValue(type, value);
				break;
			}
		}

		/// <summary>
		/// Builds the click-report query (pid, channel, player id, button 0 and isclick) and sends
		/// it to URL_SITECLICK. Any exception is only logged as a warning, so a failed report stays
		/// on this worker thread.
		/// </summary>
		private void OnClick(int isClick)
		{
			try
			{
				string channel = "&channel=" + ThirdPartyPlatform.ChannelId;
				string pid = "&pid=" + GameDefines.GAME_ID;
				string roleId = "&roleid=" + Singleton<Globals>.Instance.MGameDataManager.MActorData.PlayerID;
				string buttonId = "&buttonid=" + 0;
				string clicked = "&isclick=" + isClick;
				bririlin.unity.io.Http.Connect(cfg.MyConfig.URL_SITECLICK + pid + channel + roleId + buttonId + clicked, (byte[])null, false);
			}
			catch (System.Exception ex)
			{
				Debug.LogWarning(ex);
			}
		}

		/// <summary>
		/// Returning true lets the view handle the event as usual, and false means this form has
		/// handled it. The build form uses component 3 for its category tabs and component 18 for
		/// its arrows, where value 16 moves left and any other value moves right. The customer list
		/// and department screens page with component 1.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e)
		{
			var component = e.component;

			if (type_ == TYPE_BUILD)
			{
				bool leftToView = true;
				int step = 0;
				switch (component.id)
				{
				case 3:
				{
					// Only tab components whose high 16 bits are 0x0005 take part. The low 16 bits
					// hold the tapped category, and step is the move from the current one.
					if ((component.value & unchecked((int) 0xffff0000)) != 0x00050000)
					{
						break;
					}
					if (e.type == 1 || e.type == 2)
					{
						step = (component.value & 0xffff) - buildCategory_;
					}
					// Once a tab matches, the event is kept from the view even when its type is
					// not 1 or 2 and step stays 0.
					leftToView = false;
				}
					break;
				case 18:
				{
					if (e.type == 5)
					{
						var effect = MyFormBase.view_.AddEffect(0, component.paintX, component.paintY, component.value == 16 ? 2 : 3, component);
						if (component.value == 16)
						{
							effect.vx_ = -10f;
							step = -1;
						}
						else
						{
							effect.vx_ = 10f;
							step = 1;
						}

						leftToView = false;
					}
				}
					break;
				}
				if (step != 0)
				{
					// Adding 3 keeps the sum non-negative before the modulo. Example: from
					// category 0 with step = -1, (0 - 1 + 3) % 3 = 2, so the categories wrap around.
					buildCategory_ = (buildCategory_ + step + 3) % 3;
					
					// The build list is shown two items per row, so the maximum scroll is the row
					// count minus 1. Five items give (5 + 1) / 2 - 1 = 2, and an empty list gives
					// -1.
					scrollMaximum_ = (buildList_[buildCategory_].Length + 2 - 1) / 2 - 1;
					scrollValue_ = 0;
					select_ = 0;
					// The first time category 2 is opened, event flag bit 65536 is set and talk 66
					// is pushed. The bit keeps it from showing again.
					if (buildCategory_ == 2 && !BitUtil.Check(p_data.flg_eventAct, 65536))
					{
						p_data.flg_eventAct = BitUtil.On(p_data.flg_eventAct, 65536);
						
						Push(MakeTalkForm(66, (string)null));
					}
					
					// 327680 equals 0x00050000, so this finds the tab for the new category and
					// plays effect 1 on it.
					TouchComponent component2 = view_.GetComponent(3, 327680 | buildCategory_);
					if (component2 != null)
					{
						view_.AddEffect(1, component2.paintX, component2.paintY, -1, component2);
					}
				}
				return leftToView;
			}

			if (type_ == TYPE_CUSTOMER_LIST)
			{
				bool flag2 = true;
				switch (component.id)
				{
				case 1:
				{
					if (e.type == 0)
					{
						// page_ cycles through 0–2, and those values are the set_mode values that
						// CreateCustomerList accepts.
						int n3 = 3;
						if (component.value == 16)
						{
							page_ = (page_ + n3 - 1) % n3;
							flag2 = false;
						}
						else if (component.value == 18)
						{
							page_ = (page_ + n3 + 1) % n3;
							flag2 = false;
						}
						if (!flag2)
						{
							// The arrow effect uses kind 2 when paintFrame is 3 and kind 3
							// otherwise, and it moves at 10, or at -10 for value 16.
							TouchEffect effect = MyFormBase.view_.AddEffect(0, component.paintX, component.paintY, component.paintFrame == 3 ? 2 : 3, component);
							effect.vx_ = 10f;
							if (component.value == 16)
							{
								effect.vx_ *= -1f;
							}
						}
					}
					// Every event on component 1 rebuilds the list and is consumed, even when the
					// page has not changed.
					SubForm.CreateCustomerList(page_);
					return false;
				}
				}
			}
			else if (type_ == TYPE_DEPART_INFO || type_ == TYPE_SPFLOOR_DICTIONARY_TBUY)
			{
				bool flag3 = true;
				switch (component.id)
				{
				case 1:
				{
					if (e.type != 0)
					{
					}
					else
					{
						// These screens switch between two views, so select_ changes between 0 and
						// 1.
						int n5 = 2;
						if (component.value == 16)
						{
							select_ = (select_ + n5 - 1) % n5;
							flag3 = false;
						}
						else if (component.value == 18)
						{
							select_ = (select_ + n5 + 1) % n5;
							flag3 = false;
						}
						if (!flag3)
						{
							TouchEffect effect = MyFormBase.view_.AddEffect(0, component.paintX, component.paintY, component.paintFrame == 3 ? 2 : 3, component);
							effect.vx_ = 10f;
							if (component.value == 16)
							{
								effect.vx_ *= -1f;
							}
						}
					}
					return false;
				}
				}
			}
			return true;
		}

		//How_Light
		///static
		public static void DrawHowaLight(Graphics g, int x, int y, int width, int height)
		{
			SubForm.touchHowaLightFrame_++;
			int trans = 160;
			if (SubForm.touchHowaLightFrame_ > 0)
			{
				trans = Graph.Easing(160, 0, 16, SubForm.touchHowaLightFrame_, 0);
				if (trans <= 0)
				{
					trans = 160;
					SubForm.touchHowaLightFrame_ = 0;
				}
			}

			int n2 = 0;
			// For counter values 0–15, n2 is half the counter, so the outline grows outward one
			// pixel every two calls. At counter 7, n2 is 3 and n3 is 6.
			if (SubForm.touchHowaLightFrame_ >= 0 && SubForm.touchHowaLightFrame_ <= 1)
			{
				n2 = 0;
			}
			if (SubForm.touchHowaLightFrame_ >= 2 && SubForm.touchHowaLightFrame_ <= 3)
			{
				n2 = 1;
			}
			if (SubForm.touchHowaLightFrame_ >= 4 && SubForm.touchHowaLightFrame_ <= 5)
			{
				n2 = 2;
			}
			if (SubForm.touchHowaLightFrame_ >= 6 && SubForm.touchHowaLightFrame_ <= 7)
			{
				n2 = 3;
			}
			if (SubForm.touchHowaLightFrame_ >= 8 && SubForm.touchHowaLightFrame_ <= 9)
			{
				n2 = 4;
			}
			if (SubForm.touchHowaLightFrame_ >= 10 && SubForm.touchHowaLightFrame_ <= 11)
			{
				n2 = 5;
			}
			if (SubForm.touchHowaLightFrame_ >= 12 && SubForm.touchHowaLightFrame_ <= 13)
			{
				n2 = 6;
			}
			if (SubForm.touchHowaLightFrame_ >= 14 && SubForm.touchHowaLightFrame_ <= 15)
			{
				n2 = 7;
			}

			int n3 = n2 * 2;

			if (trans > 0)
			{
				g.SetRenderMode(1, trans);
				g.SetColor(Graphics.GetColorOfRGB(248, 193, 108));
				// Five nested rectangles, each one pixel further out, build up the soft edge
				// around the area grown by n2 on each side.
				AppData.DrawRect3(g, x - 1 - n2, y - 1 - n2, width + 3 + n3, height + n3);
				AppData.DrawRect3(g, x - 2 - n2, y - 2 - n2, width + 5 + n3, height + 2 + n3);
				AppData.DrawRect3(g, x - 3 - n2, y - 3 - n2, width + 7 + n3, height + 4 + n3);
				AppData.DrawRect3(g, x - 4 - n2, y - 4 - n2, width + 9 + n3, height + 6 + n3);
				AppData.DrawRect3(g, x - 5 - n2, y - 5 - n2, width + 11 + n3, height + 8 + n3);
				
				g.SetRenderMode();
			}
		}

		/// <summary>
		/// 文字列の長さを取得
		/// </summary>
		/// <returns>The string length.</returns>
		/// <param name="g">G.</param>
		/// <param name="name">Name.</param> 
		public int GetStringLength(Graphics g, string name)
		{
			Font font_ = g.GetFont();
			return font_.StringWidth(name);
		}

		/// <summary>
		/// キーパッドの初期値を設定する
		/// </summary>
		/// <param name="no">No.</param> 
		public void SetSelect(int no)
		{
			select_ = no;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
