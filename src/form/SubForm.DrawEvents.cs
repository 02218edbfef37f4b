/*
 * Draws the popup window for the current event or for the advertising policy list, choosing the
 * layout from type_ on each frame. Each event branch draws a window frame, a box and its artwork,
 * then text that shows through a clip rectangle whose height comes from GameUtil.RateConvert
 * applied to the frame counter. The branches read frame_ or tempAnime_cnt and the other shared
 * fields (p_data, customer_select, customer_v, value1_, select_) but never change them, so the
 * caller must advance the counters and set the fields before each call. Most event branches end by
 * showing a blinking confirm button once the counter passes a threshold and calling
 * GameView.AddTouch(2).
 */
using System;
using game_kasa;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using main;
using surface;
using data_kasa;
using java;
using MyModel.Enum;
using GameView = surface.GameView;

namespace form
{		
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Draws one event or advertising popup per frame, chosen by type_. Every type not matched
		/// here goes to DrawRankUp.
		/// </summary>
		private void  DrawEvents(Graphics g)
		{
			// The font is fetched once here because the bonus branch uses its StringWidth to
			// centre an item name next to a fixed-width suffix.
			Font font = g.GetFont();

            //SaleRankUpイベント時の表示
			if (type_ == TYPE_SALE_RESULT_RANKUP)
			{
				// The sale rank-up branch times every part from tempAnime_cnt, not frame_, and
				// compares it with the saleRankUp_animeTime thresholds.
				apdat_.DrawWindow(g, 204, 176, 0, "イベント");	
				apdat_.DrawBox(g, 26, 52, 215, 202);


				int drawX, drawY;

				int imgY = 62;
				// The event banner is drawn first so the stars, heart and characters drawn later
				// in this branch appear on top of it.
				g.DrawImage(apdat_.resEvent_.img[9], 30, imgY);
				drawY = 155;
				g.SetColor(SC_WINDOW_BLACK);
                string buf = StringUtil.Replace(LT("<0>は"), java.lang.JString.ValueOf((object)apdat_.save_.strs[0]));
				g.DrawString(buf, 120, drawY, 2);
				
				drawY += 20;
				g.SetColor(SC_WINDOW_BLACK);
                //<0>つ星にランクアップ!
                string buf2 = StringUtil.Replace(LT("<0>つ星にランクアップ!"), java.lang.JString.ValueOf(p_data.depart_lv));
				g.DrawString(buf2, 120, drawY, 2);

				// Stars follow one after another: star i starts 5 counts after star i-1, and the
				// loop stops at depart_lv, so at most five stars are drawn.
				int waitTime = 0;
                //星を5フレームずつずらして描画させる
				int animeTime = tempAnime_cnt;
				for(int i = 0; i < 5; i++)
				{
                    // With depart_lv of 3, only stars 0, 1 and 2 are drawn, and the loop ends on i
                    // = 3.
                    if (i >= p_data.depart_lv)
                    {
                        break;
                    }

					waitTime = 0 + i * 5;
					animeTime = tempAnime_cnt - waitTime;
					// A star whose delay has not yet passed is skipped, not drawn at frame 0. With
					// tempAnime_cnt = 12, stars 0, 1 and 2 get animeTime 12, 7 and 2, and star 3
					// gets -3 and is skipped.
					if(animeTime < 0)
					{
						continue;
					}
					
					// Stars sit 13 px apart, starting at x 94. Their y comes from RateConvert with
					// animeTime over 0..45 and output 64..82.
					drawX = 94 + 13 * i;
					drawY = GameUtil.RateConvert(animeTime, 0, 45, 64, 82, true);
					// Folds animeTime into a step from 0 to 7 that changes every 2 counts. The
					// branches below map that step to frames 0,2,3,4,4,3,2,0, so the frame rises
					// and falls over a 16-count cycle. For example, animeTime 20 gives 20 % 16 / 2
					// = 2, which becomes frame 3.
					int animeCnt = (animeTime) % 16 / 2;
					if(animeCnt == 0 || animeCnt == 7)
					{
						animeCnt = 0;
					}
					else if(animeCnt == 1 || animeCnt == 6)
					{
						animeCnt = 2;
					}
					else if(animeCnt == 2 || animeCnt == 5)
					{
						animeCnt = 3;
					}
					else if(animeCnt == 3 || animeCnt == 4)
					{
						animeCnt = 4;
					}
					// The 16-count cycle only runs while animeTime is below 45. After that the
					// star holds frame 0, except for counts 58 to 60, which show frame 5 once.
					if(animeTime >= 58 && animeTime < 61)
					{
						animeCnt = 5;
					}
					else if(animeTime >= 45)
					{
						animeCnt = 0;
					}
					else if(animeTime >= 61)
					{
						animeCnt = 0;
					}

					apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[18], animeCnt);				
				}

                //ハート描画
				drawX = 87;
				drawY = 103;
				// The heart has three stages. Before threshold 0 only the base sprite is drawn. Up
				// to threshold 1 the img[10] overlay is added at offset (-15, -14). After that the
				// overlay stays and the heart switches to frame 1. The if order assumes threshold
				// 0 is smaller than threshold 1.
				if(tempAnime_cnt < saleRankUp_animeTime[0])
				{
					apdat_.DrawSeb(g, drawX, drawY, apdat_.resEvent_.seb[0], apdat_.resEvent_.img[8], 0);
				}
				else if(tempAnime_cnt < saleRankUp_animeTime[1])
				{
					apdat_.DrawSeb(g, drawX, drawY, apdat_.resEvent_.seb[0], apdat_.resEvent_.img[8], 0);
					g.DrawImage(apdat_.resEvent_.img[10], drawX - 15, drawY - 14);
				}
				else
				{
					apdat_.DrawSeb(g, drawX, drawY, apdat_.resEvent_.seb[0], apdat_.resEvent_.img[8], 1);
					g.DrawImage(apdat_.resEvent_.img[10], drawX - 15, drawY - 14);
				}

                //noobと見習い描画
				if(tempAnime_cnt < saleRankUp_animeTime[2])
				{
					drawX = 141;
					drawY = 131;
					apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[44], apdat_.resCom2_.img[100], 0);
					drawX = 170;
					drawY = 134;
					apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[45], apdat_.resCom2_.img[101], 0);
				}
				else
				{
					// After threshold 2 the first character alternates between frame 0 and frame 7
					// every 8 counts, and frame 7 is drawn 1 px further left. For example,
					// tempAnime_cnt 3 gives (3 + 5) % 16 / 8 = 1, which is frame 7 at x 140.
					int animeCnt = (tempAnime_cnt + 5) % 16 / 8;
					animeCnt = 0 + animeCnt * 7;
					drawX = 141;
					if(animeCnt == 7)drawX--;
					drawY = 131;
					apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[44], apdat_.resCom2_.img[100], animeCnt);

					// The second character alternates between frames 3 and 4 every 3 counts.
					animeCnt = (tempAnime_cnt) % 6 / 3 + 3;
					drawX = 170;
					drawY = 134;
					apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom2_.seb[45], apdat_.resCom2_.img[101], animeCnt);			
				}
				// The confirm button blinks after threshold 2. It is visible on counts 21 to 39 of
				// each 40-count cycle and hidden on the rest.
				if(tempAnime_cnt >= saleRankUp_animeTime[2] && tempAnime_cnt % 40 > 20)
				{
					//該当箇所を越えたらボタン表示
					apdat_.DrawSeb(g, 203, 192, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47],0);
				}

				
				GameView.AddTouch(2);
			}
			else if (type_ == TYPE_ADVERTISE)
			{
                // Subtracting addY moves the policy list up from the y values written in the code,
                // so it fits inside the box drawn below.
                int addY = 41;
				apdat_.DrawWindow(g, 222, 200, 0, "広告宣伝の方針");
				apdat_.DrawBox(g, 17, 54, 224, 205);

				//宣伝広告
				int drawY;
				// Counts the policies whose required level, column 6, is at most depart_lv. Rows
				// 0..unlockedCount-1 are listed, so this count matches the unlocked set only while
				// ADVER_VALUE is ordered by that level.
				int unlockedCount = 0;
				for(int i = 0 ; i < data_kasa.PlayerData.ADVER_VALUE.Length ; i++)
				{
					if(p_data.depart_lv >= data_kasa.PlayerData.ADVER_VALUE[i][6])
					{
						unlockedCount++;
					}
				}
				// The total label and the rows below start from nearly the same y. Rows are offset
				// by +24 to +26 inside the loop, so they draw below the total.
				drawY = 80 - addY;
				g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("合計広告費", 40, drawY, 1);
				// Sums column 5 over every enabled flag, including flags on rows beyond unlockedCount. For
				// example, two enabled rows costing 3 and 5 show 8.
				int total = 0;
				for(int i = 0 ; i < data_kasa.PlayerData.ADVER_VALUE.Length ; i++)
				{
					if(p_data.flg_adverUse[i] == true)
					{
						total += data_kasa.PlayerData.ADVER_VALUE[i][5];
					}
				}
                // The total is formatted by YEN with the 万円 unit and drawn right-aligned at x 201.
                g.DrawString(YEN("万円", total), 201, drawY, Graphics.RIGHT);
				
				drawY = 81 - addY;
				for(int i = 0; i < unlockedCount; i++)
				{
					// dis is always 6, so (dis - 6) * i is zero, and each row's spacing comes only
					// from the 28 px drawY step at the end of the loop.
					int dis = 6;
					if(i == select_)		//広告種類
					{
						g.SetColor(SC_WINDOW_SELECT);
						// Highlights the on/off cell of the selected row, 24 px below the row's
						// drawY, which is level with the row's text.
						g.FillRect(172F, drawY + 5 + (dis - 6) * i + 8 + 11, 44, 17);
					}

					// These are the left and right touch arrows of each row. Their x moves 0 to 3
					// px outward in a 20-frame cycle from frame_ % 20 / 5. The row index is ORed
					// into 131072, whose low 17 bits are zero, so the touch value carries i
					// unchanged.
					GameView.AddTouch(g, 27, 151 - frame_ % 20 / 5, drawY + 5 + (dis - 6) * i + 8,
                        60, 36, 131072 | i, 
                        TouchOption.Create(4).ExtendValues(65552)
                            .Margin(50,-10,0,0));
					GameView.AddTouch(g, 28, 203 + frame_ % 20 / 5, drawY + 5 + (dis - 6) * i + 8,
                        60, 36, 131072 | i, 
                        TouchOption.Create(4).ExtendValues(65554)
                            .Margin(10,50,0,0));
					if(i < unlockedCount)
					{
						apdat_.DrawSeb(g, 23, drawY + 24, apdat_.resCom2_.seb[49], apdat_.resCom2_.img[109], i);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(data_kasa.PlayerData.ADVER_NAME[i], 41, drawY + 26);

						// Japanese and other layouts use different x positions for the 月 label and
						// the right-aligned monthly cost, so the cost text has room in each
						// language.
						if(MyFormBase.Jp())
						{
							g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString("月", 108, drawY + 26);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(LF("11"), YEN("万", data_kasa.PlayerData.ADVER_VALUE[i][5]), 162, drawY + 26, Graphics.RIGHT);
						}
						else
						{
							g.SetColor(SC_WINDOW_BLUE);
                            g.DrawString("月", 146, drawY + 26);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(LF("11"), YEN("万", data_kasa.PlayerData.ADVER_VALUE[i][5]), 143, drawY + 26, Graphics.RIGHT);
						}
						// The on/off text comes from flg_adverUse: black する when the flag is set,
						// gray しない when it is not.
						if(p_data.flg_adverUse[i] == true)
						{
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString("する", 194, drawY + 26, Graphics.HCENTER);
						}
						else
						{
							g.SetColor(SC_WINDOW_GRAY);
							g.DrawString("しない", 194, drawY + 26, Graphics.HCENTER);
						}
					}
					drawY += 28;
				}
				// The description line at the bottom is drawn only when select_ indexes a listed
				// row.
				if(select_ < unlockedCount)
				{
					//選択中の広告の説明を描く
					drawY = 205;

					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(data_kasa.PlayerData.ADVER_EXPLAIN[select_],120, drawY, 2);
				}
			}
			//Expandイベント用表示
			else if(type_ == TYPE_EVENT_EXPAND)
			{
				// The expansion event uses value1_ to choose the icon frame (0→1, 1→2, 2→3) and
				// the message. Any other value1_ draws no icon and empty text.
				apdat_.DrawWindow(g, 204, 176, 0, "イベント");	
				apdat_.DrawBox(g, 26, 52, 215, 202);

				int drawY = 61;
				g.DrawImage(apdat_.resEvent_.img[7], 30, drawY);
				drawY += 24;

                //アイコン
				if(value1_ == 0)
				{
					apdat_.DrawSeb(g, 108, 81, apdat_.resCom2_.seb[37], apdat_.resCom2_.img[69], 1);
				}
				else if(value1_ == 1)
				{
					apdat_.DrawSeb(g, 108, 81, apdat_.resCom2_.seb[37], apdat_.resCom2_.img[69], 2);
				}
				else if(value1_ == 2)
				{
					apdat_.DrawSeb(g, 108, 81, apdat_.resCom2_.seb[37], apdat_.resCom2_.img[69], 3);
				}
                //拡張権利取得!!
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("拡張権利", 120, 111, Graphics.HCENTER);

				// These four calls are shared by the event branches. Each passes an index from 0
				// to 3 and an x of 45, 65, 175 or 195.
				Draw_miniC(g, 0, 45);
				Draw_miniC(g, 1, 65);
				Draw_miniC(g, 2, 175);
				Draw_miniC(g, 3, 195);

                //下から湧いてくる
				drawY = 147;
				// The text is uncovered from the top as the clip height grows. RateConvert is
				// given frames 5..40 and output 0..44, and its result is the height of the clip
				// starting at y 147.
				int drawHeight = GameUtil.RateConvert(frame_, 5, 40, 0, 44, true);
				g.SetClip(0, drawY, 240, drawHeight);

				string buf = string.Empty;
				string buf2 = string.Empty;
				drawY += 16;
				if(value1_ == 0)
				{
					// The message depends on now_FNum: a value of 4 or less shows the 8-floor
					// message, and any larger value shows the 12-floor message.
					if(data_kasa.PlayerData.now_FNum <= 4)
					{
						//8Fまで建てられるようになりました
						buf = "8階までの建築が";
					}
					else
					{
						//12Fまで建てられるようになりました
						buf = "12階までの建築が";
					}
					buf2 = "可能になりました!!";
				}
				else if(value1_ == 1)
				{
					buf = "地下3階までの建築が";
					buf2 = "可能になりました!!";
				}
				else if(value1_ == 2)
				{
					buf = "横幅が広くなりました!!";
				}
				g.SetColor(SC_WINDOW_BLACK);
				// The one-line message (value1_ 2) sits at drawY. The two-line messages start 8 px
				// higher, and their second line is 18 px below the first.
				if(value1_ == 2)
				{
					g.DrawString(buf, 120, drawY, Graphics.HCENTER);
				}
				else
				{
					g.DrawString(buf, 120, drawY - 8, Graphics.HCENTER);
					g.DrawString(buf2, 120, drawY - 8 + 12 + 6, Graphics.HCENTER);
				}
				// The clip is cleared before the button, so the button is never cut off by the
				// text reveal.
				g.ClearClip();

				if(frame_ >= 40 && frame_ % 40 > 20)
				{
					apdat_.DrawSeb(g, 203, 192, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47],0);
				}

				GameView.AddTouch(2);
			}
			//NewCustomerイベント用表示
			else if(type_ == TYPE_EVENT_NEWCUSTOMER)
			{
				apdat_.DrawWindow(g, 204, 176, 0, "イベント");	
				apdat_.DrawBox(g, 26, 52, 215, 202);

                //オフィスビル描画
				int drawY = 61;
				g.DrawImage(apdat_.resEvent_.img[0], 30, drawY);

                //利用客全員
				int drawX = 0;
				// Each customer's walk starts 17 px further right than the one before, from x 216.
				// It slides 118 px left as frame_ goes from 0 to eventComeCustomer_animeTime[1].
				int walkX = 0;
				int walkY = 133;
				int firstX = 216;
				int slideDistance = 118;
				for(int i = 0 ; i < customer_v.Size() ; i++)
				{
					//利用客を、指定イベントから指定ディレイずらしている
					drawX = firstX + i * 17;
					walkX = GameUtil.RateConvert(frame_, 0, eventComeCustomer_animeTime[1], drawX, drawX - slideDistance, true);
					// Customers are ordered by start x. Once one is still right of x 226, later
					// ones are at least as far right when RateConvert returns the same fraction of
					// the slide for each, so the loop stops.
					if(walkX > firstX + 10)
					{
						//綺麗なのは画面外には出ません
						break;
					}
					
					Customer customer = (Customer)customer_v.ElementAt(i);
						
						// The clip keeps walking sprites inside the rectangle from (77, 64) to
						// (210, 143), so they appear to come out of the frame's edge.
						g.SetClip(77, 64, 133, 79);

						// The walk cycle has four frames, each held for 4 frames of frame_.
						int animeCnt = (frame_) % 16;
						animeCnt /= 4;
						apdat_.DrawSeb(g, walkX, walkY, apdat_.resHuman_.seb[0], apdat_.resHuman_.img[customer.imgId_], animeCnt);

						g.ClearClip();

					// Only the first customer gets the marker, once the walk has finished. Its y
					// moves by 1 px with the walk frame's parity.
					if(i == 0 && frame_ > eventComeCustomer_animeTime[1])
					{
						//新キャラクタ時に出るﾋﾟｺﾝ
						g.DrawImage(apdat_.resEvent_.img[1], walkX - 17, walkY - 21 - 17 - 1 + animeCnt % 2);
					}
				}

                //xxx.に来れるように～描画
				drawY = 158;
				// This text reveal runs over frames 5 to eventComeCustomer_animeTime[0] and grows
				// to 28 px, which is enough for the two 16 px lines.
				int drawHeight = GameUtil.RateConvert(frame_, 5, eventComeCustomer_animeTime[0], 0, 28, true);
				g.SetClip(0, drawY, 240, drawHeight);
				
					string buf = string.Empty;
					string buf2 = string.Empty;
					buf = StringUtil.Replace(LT("<0>から新しい利用客が"), java.lang.JString.ValueOf((object)apart_area.name_));
					buf2 = "来れるようになりました。";
					
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("10"), buf, 120, drawY, Graphics.HCENTER);
					
					drawY += 16;
					g.DrawString(LF("10"), buf2, 120, drawY, Graphics.HCENTER);
				g.ClearClip();

				// The button blinks only after the walk has ended, so it cannot be seen before
				// every customer has arrived.
				if(frame_ >= eventComeCustomer_animeTime[1] && frame_ % 40 > 20)
				{
					//該当箇所を越えたらボタン表示
					apdat_.DrawSeb(g, 203, 192, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47],0);
				}
				
				GameView.AddTouch(2);

			}
			//NewRegularイベント時の表示
			else if(type_ == TYPE_EVENT_NEWREGULAR)
			{
				apdat_.DrawWindow(g, 204, 176, 0, "イベント");	
				apdat_.DrawBox(g, 26, 52, 215, 202);

                //現在地ビル描画
				int drawY = 61;
				g.DrawImage(apdat_.resCom2_.img[31], 30, drawY);
				drawY += 57;

                //新キャラ画像
				int animeCnt = (frame_) % 16;
				animeCnt /= 4;
				apdat_.DrawSeb(g, 120, drawY, apdat_.resHuman_.seb[0], apdat_.resHuman_.img[customer_select.imgId_], animeCnt);

                //雇用キャラ
				g.DrawImage(apdat_.resCom2_.img[68], 112, drawY - 24);

                //ピコン
				g.DrawImage(apdat_.resEvent_.img[6], 103, drawY - 21 - 17 - 1 + animeCnt % 2);

                //利用客追加ボーナス
				Draw_miniC(g, 0, 45);
				Draw_miniC(g, 1, 65);
				Draw_miniC(g, 2, 175);
				Draw_miniC(g, 3, 195);

                //常連になりました。描画
				drawY = 149;
				int drawHeight = GameUtil.RateConvert(frame_, 5, 60, 0, 44, true);
				g.SetClip(0, drawY, 240, drawHeight);

				string buf = string.Empty;
				// Japanese puts the number, name and さん into one string. Other languages pass the
				// number and name through the LT template.
				if(MyFormBase.Jp())
				{
					buf = "No." + customer_select.id_ + " " + customer_select.name_ + "さん";
				}
				else
				{
					buf = LT("No.<0>", customer_select.id_ + " " + customer_select.name_);
				}
				// The name of the item the customer was satisfied with is looked up in
				// chipModels_K_ by the customer's regular_chipModelId.
				ChipModel dialog_model = apdat_.chipModels_K_[customer_select.regular_chipModelId];

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LF("10"), buf, 120, drawY, 2);
				drawY += 16;
                buf = StringUtil.Replace(LT("<0>に満足して"), java.lang.JString.ValueOf((object)dialog_model.name_));
				g.DrawString(LF("10"), buf, 120, drawY, 2);
				drawY += 16;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(LF("10"), "ごひいきの常連になりました!!", 120, drawY, 2);
				g.ClearClip();
				
				// The reveal here runs over frames 5 to 60, so the button waits until frame 60,
				// when the text is fully shown.
				if(frame_ >= 60 && frame_ % 40 > 20)
				{
					//該当箇所を越えたらボタン表示
					apdat_.DrawSeb(g, 203, 192, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47],0);
				}

				GameView.AddTouch(2);
			}
			//NewRegularボーナス獲得時の表示
			else if(type_ == TYPE_EVENT_NEWREGULAR_BONUS)
			{
				apdat_.DrawWindow(g, 204, 176, 0, "イベント");	
				apdat_.DrawBox(g, 26, 52, 215, 202);

				int drawY = 61;
				g.DrawImage(apdat_.resEvent_.img[7], 30, drawY - 1);
				drawY += 57;

				Draw_miniC(g, 0, 45);
				Draw_miniC(g, 1, 65);
				Draw_miniC(g, 2, 175);
				Draw_miniC(g, 3, 195);

				drawY = 149;
				int drawHeight = GameUtil.RateConvert(frame_, 5, 60, 0, 44, true);
				g.SetClip(0, drawY, 240, drawHeight);

				int drawBufY = drawY;
				// regularBonus_id_ selects the bonus message, 1 to 6. Any other id draws no text
				// and, further down, no icon.
				if(customer_select.regularBonus_id_ == 1)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("<0>さんに"), java.lang.JString.ValueOf((object)customer_select.name_)), 120, drawBufY, Graphics.HCENTER);
					drawBufY += 16;
					ChipModel addItem = apdat_.chipModels_K_[customer_select.regularBonus_param_];
					g.SetColor(SC_WINDOW_BLUE);
					// The item name and the を after it are centred as one unit, with を counted as
					// 12 px. For example, a 40 px name starts at 120 - 52 / 2 = 94, and を is drawn
					// at 134.
					g.DrawString(LF("11"), addItem.name_,  120 - (font.StringWidth(addItem.name_) + 12) / 2, drawBufY);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), "を", 120 - (font.StringWidth(addItem.name_) + 12) / 2 + font.StringWidth(addItem.name_), drawBufY);
					drawBufY += 16;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), "紹介してもらいました。", 120, drawBufY, Graphics.HCENTER);
				} 
				else if(customer_select.regularBonus_id_ == 2)
				{
					// Two-line messages start 8 px lower than the three-line item message, so they
					// sit in the middle of the same clip.
					drawBufY += 8;
					Customer newCustomer = apdat_.customer[customer_select.regularBonus_param_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("<0>さんが"), java.lang.JString.ValueOf((object)newCustomer.name_)), 120, drawBufY, Graphics.HCENTER);
					drawBufY += 16;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), "お店に来るようになりました。", 120, drawBufY, Graphics.HCENTER);
				} 
				else if (customer_select.regularBonus_id_ == 3)
				{
					drawBufY += 8;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("<0>さんから"), java.lang.JString.ValueOf((object)customer_select.name_)), 120, drawBufY, Graphics.HCENTER);
					drawBufY += 16;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("ﾊｰﾄを <0> もらいました。"), java.lang.JString.ValueOf(customer_select.regularBonus_param_)), 120, drawBufY, Graphics.HCENTER);
				}
				else if (customer_select.regularBonus_id_ == 4)
				{
					drawBufY += 8;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("<0>さんから"), java.lang.JString.ValueOf((object)customer_select.name_)), 120, drawBufY, Graphics.HCENTER);
					drawBufY += 16;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("人気を <0> もらいました。"), java.lang.JString.ValueOf(customer_select.regularBonus_param_)), 120, drawBufY, Graphics.HCENTER);
				}
				else if(customer_select.regularBonus_id_ == 5)
				{
					drawBufY += 8;
					Clerk clerk = apdat_.clerk[customer_select.regularBonus_param_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("<0>さんを"), java.lang.JString.ValueOf((object)clerk.name_)), 120, drawBufY, Graphics.HCENTER);
					drawBufY += 16;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), "雇用できるようになりました。", 120, drawBufY, Graphics.HCENTER);
				}
				else if(customer_select.regularBonus_id_ == 6)
				{
					drawBufY += 8;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("<0>さんから"), java.lang.JString.ValueOf((object)customer_select.name_)), 120, drawBufY, Graphics.HCENTER);
					drawBufY += 16;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("11"), StringUtil.Replace(LT("<0> もらいました。"), java.lang.JString.ValueOf((object)YEN("万円", customer_select.regularBonus_param_))), 120, drawBufY, Graphics.HCENTER);
				}
				g.ClearClip();

				// Bonus icons appear only after frame 30, while the text is still being uncovered.
				if(frame_ > 30)
				{
					if(customer_select.regularBonus_id_ == 1)
					{
						ChipModel addItem = apdat_.chipModels_K_[customer_select.regularBonus_param_];
						drawBufY = 84;
						// Items with id 3 and 4 are drawn as sprite sequences with fixed positions
						// and frames. Other items are centred by width, size_yoko_ times 32 px.
						// For example, size_yoko_ 2 gives x = 120 - 32 = 88.
						if(addItem.id_ == 3)
						{
							apdat_.DrawSeb(g, 92, drawBufY, apdat_.resCom_.seb[addItem.seb_], apdat_.resCom_.img[addItem.img_], 0);
						}
						else if(addItem.id_ == 4)
						{
							apdat_.DrawSeb(g, 104, drawBufY, apdat_.resCom_.seb[addItem.seb_], apdat_.resCom_.img[addItem.img_], 1);
						}
						else
						{
							g.DrawImage(apdat_.resCom_.img[addItem.img_], 120 - addItem.size_yoko_ * 32 / 2, drawBufY);
						}
					} 
					else if(customer_select.regularBonus_id_ == 2)
					{
						drawBufY = 116;
						Customer newCustomer = apdat_.customer[customer_select.regularBonus_param_];
						apdat_.DrawSeb(g, 120, drawBufY, apdat_.resHuman_.seb[0], apdat_.resHuman_.img[newCustomer.imgId_], 0);
						g.DrawImage(apdat_.resEvent_.img[1], 102, drawBufY - 39);
					} 
					else if(customer_select.regularBonus_id_ == 3)
					{
						drawBufY = 83;
						g.DrawImage(apdat_.resCom2_.img[14], 84, drawBufY, 0, 0, 15, 15); //ハートマーク
						apdat_.DrawNumImage(g, 6, customer_select.regularBonus_param_, 114, drawBufY + 3, 0, Graphics.HCENTER);
						g.DrawImage(apdat_.resCom2_.img[97], 129, drawBufY + 4); //"ﾊｰﾄ"
					}
					else if(customer_select.regularBonus_id_ == 4)
					{
						drawBufY = 83;
						g.DrawImage(apdat_.resCom2_.img[98], 81, drawBufY + 1); //"Popular"
						apdat_.DrawNumImage(g, 6, customer_select.regularBonus_param_, 114, drawBufY + 3, 0, Graphics.HCENTER);
						g.DrawImage(apdat_.resCom2_.img[97], 129, drawBufY + 4); //"ﾊｰﾄ"
					}
					else if(customer_select.regularBonus_id_ == 5)
					{
						drawBufY = 116;
						Clerk clerk = apdat_.clerk[customer_select.regularBonus_param_];
						apdat_.DrawSeb(g, 120, drawBufY, apdat_.resCom2_.seb[29], apdat_.resCom2_.img[clerk.imgId_], 0);
						g.DrawImage(apdat_.resCom2_.img[99], 97, drawBufY - 40);//"スカウトしました"
					}
					else if(customer_select.regularBonus_id_ == 6)
					{
						drawBufY = 83;
						int moneyFixX = 0;
						// In Japanese layout the number moves 8 px left and the label moves 8 px
						// right, which leaves a wider gap between them.
						if (MyFormBase.Jp())
						{
							moneyFixX = 8;
						}
						int veluToUse = customer_select.regularBonus_param_;
						// When the layout is not Japanese and the UsdConvertRate system setting is
						// 0, the displayed amount is multiplied by 10 before drawing. The text
						// line above still uses the raw parameter.
						if (!MyFormBase.Jp() && AppData.GetInstance().sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
						{
							veluToUse *= 10; //レートが1円で固定だったので。暫定対処Ver2.8.0
						}
						apdat_.DrawMoneyNumImage(g, 6, veluToUse, 114 - moneyFixX, drawBufY + 3, 0, Graphics.RIGHT);
						g.DrawImage(apdat_.resCom2_.img[97], 134 + moneyFixX, drawBufY + 4); //"ﾊｰﾄ"
					}
				}

				//新キャラ
				drawY = 138;
				int poseFrame = 0;
				int sebIndex = 0;
				// After frame 20 the regular switches from sequence 0, frame 0, to sequence 11,
				// frame 1, and img[96] is drawn above it.
				if(frame_ > 20)
				{
					poseFrame = 1;
					sebIndex = 11;
					
					g.DrawImage(apdat_.resCom2_.img[96], 148, drawY - 38);
				}
				else
				{
					poseFrame = 0;
					sebIndex = 0;
				}
				
				apdat_.DrawSeb(g, 167, drawY, apdat_.resHuman_.seb[sebIndex], apdat_.resHuman_.img[customer_select.imgId_], poseFrame);
				g.DrawImage(apdat_.resCom2_.img[68], 159, drawY - 24);

				if(frame_ >= 60 && frame_ % 40 > 20)
				{
					//該当箇所を越えたらボタン表示
					apdat_.DrawSeb(g, 203, 192, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47],0);
				}

				GameView.AddTouch(2);
			}
			//ライバル登場か退散イベント時
			else if(type_ == TYPE_EVENT_RIVALAPPEAR || type_ == TYPE_EVENT_RIVALESCAPE)
			{
				// Both rival events, arrival and departure, share one drawing routine,
				// Draw_areaRivalInfo.
				Draw_areaRivalInfo(g);
			}
			//DepartRankUpイベント時の表示
			else if(type_ == TYPE_EVENT_DEPART_RANKUP)
			{
			}
			//Projectイベント用表示
			else if(type_ == TYPE_EVENT_PROJECT_WEATHER || type_ == TYPE_EVENT_PROJECT_BUSINESS)
			{
				apdat_.DrawWindow(g, 204, 176, 0, "イベント");	
				apdat_.DrawBox(g, 26, 52, 215, 202);

				int drawY = 61;
				g.DrawImage(apdat_.resEvent_.img[7], 30, drawY);

                //アイコン
				if(type_ == TYPE_EVENT_PROJECT_WEATHER)
				{
					apdat_.DrawSeb(g, 108, 81, apdat_.resCom2_.seb[37], apdat_.resCom2_.img[69], 4);
				}
				else if(type_ == TYPE_EVENT_PROJECT_BUSINESS)
				{
					apdat_.DrawSeb(g, 108, 81, apdat_.resCom2_.seb[37], apdat_.resCom2_.img[69], 5);
				}

				drawY += 24;

				g.SetColor(SC_WINDOW_BLACK);

				Draw_miniC(g, 0, 45);
				Draw_miniC(g, 1, 65);
				Draw_miniC(g, 2, 175);
				Draw_miniC(g, 3, 195);

                //下から湧いてくる
				drawY = 147;
				int drawHeight = GameUtil.RateConvert(frame_, 5, 40, 0, 44, true);
				g.SetClip(0, drawY, 240, drawHeight);

				string buf = string.Empty;
				string buf2 = string.Empty;
				drawY += 16;
				if(type_ == TYPE_EVENT_PROJECT_WEATHER)
				{
					buf = "悪天候でもお客さんが";
					buf2 = "来やすくなりました!!";
				}
				else if(type_ == TYPE_EVENT_PROJECT_BUSINESS)
				{
					buf = "お客さんが不景気に";
					buf2 = "影響されにくくなりました!!";
				}
				g.SetColor(SC_WINDOW_BLACK);
				// The two message lines sit 10 px above and below drawY, which places them inside
				// the 44 px clip starting at y 147.
				g.DrawString(buf, 120, drawY - 10, Graphics.HCENTER);
				g.DrawString(buf2, 120, drawY + 10, Graphics.HCENTER);
				g.ClearClip();

				if(frame_ >= 40 && frame_ % 40 > 20)
				{
					//該当箇所を越えたらボタン表示
					apdat_.DrawSeb(g, 203, 192, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47],0);
				}

				GameView.AddTouch(2);
			}
			else 
			{
				// Types not handled in this method are drawn by DrawRankUp.
				DrawRankUp(g);
			}
		}
	}
}
