/*
 * Draws one frame of SubForm's service, customer and area pop-ups by branching on type_. It reads
 * shared form state rather than arguments: tenant and its tenantData for the service panels,
 * customer_v, scrollValue_ and select_ for the lists, customer_select for the detail panels, and
 * tempAnime_cnt or frame_ as the clock for the animated panels. Each branch draws its window and
 * box first, then its content, and calls surface.GameView.AddTouch while drawing, so touch areas
 * match what this frame shows and are registered again on every frame. Row touches carry 131072
 * OR'd with the row's list index, the same index that select_ holds. The animated panels keep no
 * timer of their own; they compare the counters against the thresholds in equipChange_animeTime
 * and serviceDevelop_animeTime.
 */
using System;
using game_kasa;
using data_kasa;
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;
using main;
using MyModel.Enum;


namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Draws the pop-up panel chosen by type_ for the current frame and registers its touch
		/// areas as it draws. Types not handled here go to DrawAreasClerks, except TYPE_AREA_INVEST_INFO,
		/// which draws nothing in this method.
		/// </summary>
		private void DrawServicesCustomers(Graphics g)
		{
			// Font taken from the graphics context, used only to measure service_change.name_ when
			// centring text in the change and develop panels.
			Font font = g.GetFont(null);

			if (type_ == TYPE_SERVICE_ONOFF)
			{
				apdat_.DrawWindow(g, 222, 170, 0, "ｻｰﾋﾞｽ導入");
				apdat_.DrawBox(g, 17, 74, 224, 185);

				var tenantData = tenant.tenantData;
				var posY = 59;

				g.SetColor(SC_WINDOW_BLACK);
				String floorText = string.Empty;

				// Floor indices 5 and up are above ground and lower ones are basements: floor 5
				// gives 1F, floor 7 gives 3F, floor 4 gives B1F and floor 0 gives B5F.
				// Non-Japanese builds pass the number through LT templates instead of fixed
				// suffixes.
				if (MyFormBase.Jp())
				{
					if (tenant.floor >= 5)
					{
						floorText = java.lang.JString.ValueOf(tenant.floor - 5 + 1) + "F";
					}
					else
					{
						floorText = "B" + java.lang.JString.ValueOf(5 - tenant.floor) + "F";
					}
				}
				else
				{
					if (tenant.floor >= 5)
					{
						floorText = MyFormBase.LT("<0>階", java.lang.JString.ValueOf(tenant.floor - 5 + 1));
					}
					else
					{
						floorText = MyFormBase.LT("B<0>F", java.lang.JString.ValueOf(5 - tenant.floor));
					}
				}

				// A fresh Font is used so its default size can be restored afterwards; only zh-CN
				// shrinks the floor text to size 7 and moves it down 3 pixels.
				Font floorFont = new Font();
				int defaultSize = floorFont.GetSize();
				int offsetY = 0;
				if (Language.GetLanguageCode() == "zh-CN")
				{
					floorFont.SetSize(7, true);
					g.SetFont(floorFont);
					offsetY = 3;
				}
				g.DrawString(LF(",-7,"), floorText, 29, posY + offsetY);
				if (Language.GetLanguageCode() == "zh-CN")
				{
					floorFont.SetSize(defaultSize, true);
					g.SetFont(floorFont);
				}
				floorFont.Dispose();
				g.DrawString(string.Empty + tenant.chip_tenant.name_, 53, posY);
				g.DrawImage(apdat_.resCom2_.img[17], 143, posY - 1);
				// tenant_lv counts from 0, so level 0 is drawn as 1; number_shop is likewise shown
				// plus one in the shop label.
				apdat_.DrawNumImage(g, 6, (tenantData.tenant_lv + 1), 160, posY, 0, 17);
				g.DrawString(LF(",+8"), StringUtil.Replace(MyFormBase.LT("<0>号店"), java.lang.JString.ValueOf(tenant.tenantData.number_shop + 1)), 215, posY, 4);
				posY = 101;

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("ｻｰﾋﾞｽ", 68, 81);
				g.DrawString("維持費", 155, 81);
				g.SetColor(Graphics.GetColorOfRGB(197, 227, 243));
				g.DrawLine(19, 94, 221, 94, 1);

				Service service = null;
				{
					// One row per equipped slot, up to num_serviceEquip, 16 pixels apart from y
					// 101; the loop's slot numbers are the values select_ holds for this panel.
					for (int slot = 0; slot < tenant.tenantData.num_serviceEquip; slot++)
					{
						int serviceId = tenant.chip_tenant.service_id[slot];
						service = apdat_.service[serviceId];

						// A slot is on unless service_onOff is false, and released when bit slot
						// of slot_release is set, e.g. slot 2 tests mask 4.
						bool isOn = true;
						if (tenant.tenantData.service_onOff[slot] == false)
						{
							isOn = false;
						}
						bool isReleased = false;
						if (BitUtil.Check(tenant.tenantData.slot_release, 1 << slot))
						{
							isReleased = true;
						}

						if (slot == select_)
						{
							g.SetColor(SC_WINDOW_SELECT);
							g.FillRect(40, posY - 2, 168, 16);
							apdat_.resCom2_.seb[0].Draw(g, 209, posY + 6, apdat_.resCom2_.img, -1);
						}

						// Only released slots get a state icon: frame 0 when off, frame 2 when on
						// with service id 0, and frame 1 when on with any other id.
						if (isReleased)
						{
							if (isOn)
							{
								if (serviceId == 0)
								{
									apdat_.DrawSeb(g, 23, posY - 2, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[24], 2);
								}
								else
								{
									apdat_.DrawSeb(g, 23, posY - 2, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[24], 1);
								}
							}
							else
							{
								apdat_.DrawSeb(g, 23, posY - 2, apdat_.resCom2_.seb[48], apdat_.resCom2_.img[24], 0);
							}
						}

						// Unreleased slots hide the service name behind a placeholder; released
						// slots that are switched off are drawn in grey.
						if (isReleased)
						{
							if (isOn)
							{
								g.SetColor(SC_WINDOW_BLACK);
							}
							else
							{
								g.SetColor(SC_WINDOW_GRAY);
							}
							g.DrawString(service.name_, 45, posY);
						}
						else
						{
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString("？？？？", 45, posY);
						}


						// Upkeep is drawn whenever the slot is on, whether or not it is released.
						if (isOn)
						{
							if (MyFormBase.Jp() == false)
							{
								// Outside Japanese, a zero in SysPropies.UsdConvertRate shows upkeep ten
								// times larger. Upkeep 50 is drawn as 500.
								if (apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
								{
									apdat_.DrawMoneyNumImage(g, 6, service.upkeep_ * 10, 177, posY + 1, 0, 20);
								}
								else
								{
									apdat_.DrawMoneyNumImage(g, 6, service.upkeep_, 177, posY + 1, 0, 20);
								}
							}
							else
							{
								apdat_.DrawMoneyNumImage(g, 6, service.upkeep_, 177, posY + 1, 0, 20);
							}
						}

						// The selected row gets an extra image only while its slot is still
						// unreleased, which matches the footer prompt drawn below.
						if (slot == select_ && isReleased == false)
						{
							g.DrawImage(apdat_.resCom_.img[132], 20, posY - 4);
						}

						posY += 16;
						// Touch rows start at y 99, two pixels above the text row at 101 + 16 *
						// slot, and are 17 high so neighbouring rows meet. Because + binds tighter
						// than |, the value is 131072 | (scrollValue_ * 2 + slot); scrollValue_ 0
						// and slot 3 give 131075. The margin is 0 for every slot.
						surface.GameView.AddTouch(g, 11, 39, 99 + 16 * slot, 170, 17, 131072 | scrollValue_ * 2 + slot, TouchOption.Create(16).Margin((slot == 0) ? 0 : 0, 0, 0, 0));
					}
				}

				posY = 188;
				// select_ is used directly as a slot index here, so it must be within service_id;
				// the footer shows the selected service's explanation if its slot is released and
				// an instruction text otherwise.
				int selectedId = tenant.chip_tenant.service_id[select_];
				Service selectedService = apdat_.service[selectedId];

				bool selectedReleased = false;
				if (BitUtil.Check(tenant.tenantData.slot_release, 1 << select_))
				{
					selectedReleased = true;
				}

				g.SetColor(SC_WINDOW_BLACK);
				if (selectedReleased)
				{
					g.DrawString(selectedService.explain_, 120, posY, 2);
				}
				else
				{
					g.DrawString("決定キーで習得に挑戦します", 120, posY, 2);
				}

			}
			else if (type_ == TYPE_SERVICE_CHANGE)
			{
				apdat_.DrawWindow(g, 222, 145, 0, "ｻｰﾋﾞｽ導入");
				apdat_.DrawBox(g, 17, 68, 224, 189);

				int posY = 73;
				int posX;

				// The name and its 19-pixel icon lead are centred 50 pixels left of x 120; the
				// icon's source x is 16 * (kind_ + 1), so kind 0 takes the 16x16 cell at x 16.
				int nameWidth = font.StringWidth(service_change.name_);
				posX = 120 - nameWidth / 2 - 50;
				g.DrawImage(apdat_.resCom2_.img[24], posX, posY - 2, 16 * (service_change.kind_ + 1), 0, 16, 16);
				posX += 19;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(StringUtil.Replace(MyFormBase.LT("<0>を導入しました。"), java.lang.JString.ValueOf((object)service_change.name_)), posX, posY);

				int tenantX = 88;
				int tenantY = 93;
				// Shifts the tenant image left by half its width in units of 32, so
				// wider tenants stay centred.
				posX = 32 - 32 * tenant.size_yoko[0] / 2;
				g.DrawImage(apdat_.resCom_.img[tenant.chip_tenant.img_], tenantX + posX, tenantY);

				g.SetColor(SC_WINDOW_BLUE);
				posX = 68;
				posY = 132;
				// Three stat labels from seb[42], frames 1, 3 and 5, 17 pixels apart; the middle
				// one sits 5 pixels further left except in Korean, where koOffset cancels that
				// shift.
				apdat_.DrawSeb(g, posX, posY, apdat_.resCom2_.seb[42], apdat_.resCom2_.img[80], 1);

				posY += 17;
				int koOffset = 0;
				if (Language.GetLanguageCode() == "ko")
				{
					koOffset = 5;
				}
				apdat_.DrawSeb(g, posX - 5 + koOffset, posY, apdat_.resCom2_.seb[42], apdat_.resCom2_.img[80], 3);

				posY += 17;
				apdat_.DrawSeb(g, posX, posY, apdat_.resCom2_.seb[42], apdat_.resCom2_.img[80], 5);

				posY = 132;
				int currentX = 132;
				// The current-value column follows the counter: before equipChange_animeTime[2] it
				// shows the present quality, topic and stock values, between [2] and [3] COUNTER
				// mode gets elapsed, duration and target, and from [3] on it shows the target
				// itself.
				if (tempAnime_cnt < equipChange_animeTime[2])
				{
					Draw_paramEffect(g, currentX, posY, ANIME_DISP_MODE_NORMAL, tenant.tenantData.GetQuality(), null);

					Draw_paramEffect(g, currentX, posY + 17, ANIME_DISP_MODE_NORMAL, tenant.tenantData.GetTopic(), null);

					Draw_paramEffect(g, currentX, posY + 34, ANIME_DISP_MODE_NORMAL, tenant.tenantData.GetStock_max(), null);
				}
				else if (tempAnime_cnt < equipChange_animeTime[3])
				{
					int elapsed = tempAnime_cnt - equipChange_animeTime[2];
					int duration = equipChange_animeTime[3] - equipChange_animeTime[2];

					// Each target adds the service's bonus to the GetQuality(false),
					// GetTopic(false) or GetStock_max(false) value and caps it at 999, so a base
					// of 990 with a bonus of 20 counts toward 999, not 1010.
					Draw_paramEffect(g, currentX, posY, ANIME_DISP_MODE_COUNTER, tenant.tenantData.GetQuality(), new int[] { elapsed, duration, AppData.ClampMax(tenant.tenantData.GetQuality(false) + service_change.quality_, 999) });

					Draw_paramEffect(g, currentX, posY + 17, ANIME_DISP_MODE_COUNTER, tenant.tenantData.GetTopic(), new int[] { elapsed, duration, AppData.ClampMax(tenant.tenantData.GetTopic(false) + service_change.topic_, 999) });

					Draw_paramEffect(g, currentX, posY + 34, ANIME_DISP_MODE_COUNTER, tenant.tenantData.GetStock_max(), new int[] { elapsed, duration, AppData.ClampMax(tenant.tenantData.GetStock_max(false) + service_change.stockMax_, 999) });
				}
				else
				{
					Draw_paramEffect(g, currentX, posY, ANIME_DISP_MODE_NORMAL, AppData.ClampMax(tenant.tenantData.GetQuality(false) + service_change.quality_, 999), null);

					Draw_paramEffect(g, currentX, posY + 17, ANIME_DISP_MODE_NORMAL, AppData.ClampMax(tenant.tenantData.GetTopic(false) + service_change.topic_, 999), null);

					Draw_paramEffect(g, currentX, posY + 34, ANIME_DISP_MODE_NORMAL, AppData.ClampMax(tenant.tenantData.GetStock_max(false) + service_change.stockMax_, 999), null);
				}

				posY = 132;
				int addX = 170;

				// The bonus column is hidden before equipChange_animeTime[0]. Between [0] and [1]
				// it follows tempAnime_jampObj, whose py is scaled by 10000, so py 80000 puts the
				// first row at 140 - 8 = 132, and CLIPLINE mode gets each row's posY + 10 line.
				// From [1] on, every branch draws the bonuses at rest at y 132, 149 and 166.
				if (tempAnime_cnt >= equipChange_animeTime[0])
				{
					if (tempAnime_cnt < equipChange_animeTime[1])
					{
						int jumpY = 140 - tempAnime_jampObj.py / 10000;

						// In the second half of the jump, jumpY is capped at 132 so the falling
						// numbers stop at their resting row instead of passing it.
						if (tempAnime_cnt - equipChange_animeTime[0] > (equipChange_animeTime[1] - equipChange_animeTime[0]) / 2)
						{
							if (jumpY > 132)
							{
								jumpY = 132;
							}
						}

						Draw_paramEffect(g, addX, jumpY, ANIME_DISP_MODE_CLIPLINE, service_change.quality_, new int[] { posY + 10 }, true, 21);

						Draw_paramEffect(g, addX, jumpY + 17, ANIME_DISP_MODE_CLIPLINE, service_change.topic_, new int[] { posY + 10 + 17 }, true, 21);

						Draw_paramEffect(g, addX, jumpY + 34, ANIME_DISP_MODE_CLIPLINE, service_change.stockMax_, new int[] { posY + 10 + 34 }, true, 21);
					}
					else if (tempAnime_cnt < equipChange_animeTime[2])
					{
						Draw_paramEffect(g, addX, posY, ANIME_DISP_MODE_NORMAL, service_change.quality_, null, true, 21);

						Draw_paramEffect(g, addX, posY + 17, ANIME_DISP_MODE_NORMAL, service_change.topic_, null, true, 21);

						Draw_paramEffect(g, addX, posY + 34, ANIME_DISP_MODE_NORMAL, service_change.stockMax_, null, true, 21);
					}
					else if (tempAnime_cnt < equipChange_animeTime[3])
					{
						Draw_paramEffect(g, addX, posY, ANIME_DISP_MODE_NORMAL, service_change.quality_, null, true, 21);

						Draw_paramEffect(g, addX, posY + 17, ANIME_DISP_MODE_NORMAL, service_change.topic_, null, true, 21);

						Draw_paramEffect(g, addX, posY + 34, ANIME_DISP_MODE_NORMAL, service_change.stockMax_, null, true, 21);
					}
					else
					{
						Draw_paramEffect(g, addX, posY, ANIME_DISP_MODE_NORMAL, service_change.quality_, null, true, 21);

						Draw_paramEffect(g, addX, posY + 17, ANIME_DISP_MODE_NORMAL, service_change.topic_, null, true, 21);

						Draw_paramEffect(g, addX, posY + 34, ANIME_DISP_MODE_NORMAL, service_change.stockMax_, null, true, 21);
					}
				}

				// From equipChange_animeTime[4] the prompt blinks: frame_ % 40 > 20 holds for 19
				// of every 40 frames, 21 to 39.
				if (tempAnime_cnt >= equipChange_animeTime[4])
				{
					if (frame_ % 40 > 20)
					{
						apdat_.DrawSeb(g, 211, 181, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47], 0);
					}
				}

				surface.GameView.AddTouch(2);

			}
			else if (type_ == TYPE_SERVICE_DEVELOP)
			{
				apdat_.DrawWindow(g, 222, 155, 0, "ｻｰﾋﾞｽ導入");
				apdat_.DrawBox(g, 17, 81, 224, 195);

				int posY = 68;

				g.SetColor(SC_WINDOW_BLACK);

				int offsetX;
				String floorText = string.Empty;

				if (MyFormBase.Jp())
				{
					if (tenant.floor >= 5)
					{
						floorText = java.lang.JString.ValueOf(tenant.floor - 5 + 1) + "F";
					}
					else
					{
						floorText = "B" + java.lang.JString.ValueOf(5 - tenant.floor) + "F";
					}
				}
				else
				{
					if (tenant.floor >= 5)
					{
						floorText = MyFormBase.LT("<0>階", java.lang.JString.ValueOf(tenant.floor - 5 + 1));
					}
					else
					{
						floorText = MyFormBase.LT("B<0>F", java.lang.JString.ValueOf(5 - tenant.floor));
					}
				}

				Font floorFont = new Font();
				int defaultSize = floorFont.GetSize();
				int offsetY = 0;
				if (Language.GetLanguageCode() == "zh-CN")
				{
					floorFont.SetSize(7, true);
					g.SetFont(floorFont);
					offsetY = 3;
				}
				g.DrawString(LF(",-7,"), floorText, 29, posY + offsetY);
				if (Language.GetLanguageCode() == "zh-CN")
				{
					floorFont.SetSize(defaultSize, true);
					g.SetFont(floorFont);
				}
				floorFont.Dispose();
				g.DrawString(string.Empty + tenant.chip_tenant.name_, 53, posY);
				g.DrawImage(apdat_.resCom2_.img[17], 143, posY - 1);
				apdat_.DrawNumImage(g, 6, (tenant.tenantData.tenant_lv + 1), 160, posY, 0, 17);
				g.DrawString(LF(",+8"), StringUtil.Replace(MyFormBase.LT("<0>号店"), java.lang.JString.ValueOf(tenant.tenantData.number_shop + 1)), 215, posY, 4);

				posY = 86;

				g.DrawImage(apdat_.resEvent_.img[7], 30, posY);

				int tenantX = 88;
				int tenantY = 109;
				// Same centring as the change panel: size_yoko[0] of 1 shifts the image by 16
				// pixels, and 2 shifts it by 0.
				offsetX = 32 - 32 * tenant.size_yoko[0] / 2;
				g.DrawImage(apdat_.resCom_.img[tenant.chip_tenant.img_], tenantX + offsetX, tenantY);

				posY = 151;
				// The gauge frame is 102 pixels wide at x 69, and the 8-high fill starts 1 pixel
				// in at x 70. Its width comes from RateConvert over the counter range 0 to
				// serviceDevelop_animeTime[0] - 1, with output bounds 0 and 100.
				g.DrawImage(apdat_.resCom2_.img[33], 69, posY, 0, 0, 102, 10);
				int gaugeWidth = GameUtil.RateConvert(tempAnime_cnt, 0, serviceDevelop_animeTime[0] - 1, 0, 100, true);
				g.DrawImage(apdat_.resCom2_.img[33], 70, posY + 1, 1, 10, gaugeWidth, 8);

				posY = 173;
				// Text timeline: progress text before serviceDevelop_animeTime[1], nothing from
				// [1] until [2], the bare result from [2] until [3], nothing from [3] until [4],
				// and the full result line from [4]. p_data.flg_serviceDevelopSuccess chooses
				// success or failure.
				if (tempAnime_cnt < serviceDevelop_animeTime[1])
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("新サービスを開発中...", 120, posY, 2);
				}
				else if (tempAnime_cnt >= serviceDevelop_animeTime[2])
				{
					if (tempAnime_cnt < serviceDevelop_animeTime[3])
					{
						g.SetColor(SC_WINDOW_BLACK);
						if (p_data.flg_serviceDevelopSuccess)
						{
							g.DrawString("成功", 120, posY, 2);
						}
						else
						{
							g.DrawString("失敗…", 120, posY, 2);
						}
					}
					else if (tempAnime_cnt >= serviceDevelop_animeTime[4])
					{
						g.SetColor(SC_WINDOW_BLACK);
						if (p_data.flg_serviceDevelopSuccess)
						{
							// Centres the 18-pixel icon step, the name, a 12-pixel gap and 30
							// pixels for the trailing word on x 120; a 60-pixel name gives 120 -
							// 120 / 2 = 60. The trailing word is then placed 24 pixels after the
							// name.
							offsetX = 120 - (18 + font.StringWidth(service_change.name_) + 12 + 30) / 2;

							g.DrawImage(apdat_.resCom2_.img[24], offsetX, posY - 2, 16 * (service_change.kind_ + 1), 0, 16, 16);

							offsetX += 18;

							g.DrawString(service_change.name_, offsetX, posY);

							offsetX += font.StringWidth(service_change.name_) + 24;


							// Only en-US gets the literal English word; every other language code
							// draws the Japanese text.
							if (Language.GetLanguageCode() != "en-US")
							{
								g.DrawString("習得!", offsetX, posY);
							}
							else
							{
								g.DrawString("added!", offsetX, posY);
							}
						}
						else
						{
							g.DrawString("失敗…", 120, posY, 2);
						}

						// The blinking prompt waits for the last entry of
						// serviceDevelop_animeTime, whatever the array's length.
						if (tempAnime_cnt >= serviceDevelop_animeTime[serviceDevelop_animeTime.Length - 1])
						{
							if (frame_ % 40 > 20)
							{
								apdat_.DrawSeb(g, 212, 186, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47], 0);
							}
						}
					}
				}

				surface.GameView.AddTouch(2);

			}
			else if (type_ == TYPE_CUSTOMER_LIST)
			{
				String title = Language.TranslateText("お客リスト", true);
				// The title shows page_ + 1 out of a fixed 3; page_ values 0 to 2 choose the
				// heading and footer label, and any other value draws neither.
				apdat_.DrawWindow(g, 222, 206, 0, title + " " + (page_ + 1) + "/3");
				apdat_.DrawBox(g, 17, 53, 224, 203);

				int posY = 0;

				posY = 40;
				g.SetColor(SC_WINDOW_BLACK);
				if (page_ == 0)
				{
					g.DrawString("滞在中一覧", 120, posY, 2);
				}
				else if (page_ == 1)
				{
					g.DrawString("全地域お客数一覧", 120, posY, 2);
				}
				else if (page_ == 2)
				{
					g.DrawString("常連一覧", 120, posY, 2);
				}

				posY = 56;

				Customer customer = null;

				// Eight cells in two columns and four rows; index = scrollValue_ * 2 + i, so one
				// scroll step moves a whole row. scrollValue_ 3 and i 5 give index 11, column 1,
				// row 2, a cell at x 120, y 128. Cells past the end of customer_v stay empty.
				for (int i = 0; i < 8; i++)
				{	//	8人

					int col = i % 2;
					int row = i / 2;

					int index = scrollValue_ * 2 + i;

					if (index < customer_v.Size())
					{
						customer = (Customer)customer_v.ElementAt(index);
					}
					else
					{
						customer = null;
					}

					g.SetColor(Graphics.GetColorOfRGB(206, 208, 232));
					g.DrawRect(20 + col * 100, posY + row * 36, 99, 35);

					// Left strip colour: empty cells and regulars share one colour, the selected
					// customer gets another, and regular_info 0 a third; any other regular_info
					// value keeps the outline colour set just above.
					if (customer == null)
					{
						g.SetColor(Graphics.GetColorOfRGB(177, 226, 244));
					}
					else if (select_ == scrollValue_ * 2 + i)
					{		//	アクティブ
						g.SetColor(Graphics.GetColorOfRGB(255, 149, 87));
					}
					else if (customer.regular_info == 0)
					{		//	一見
						g.SetColor(Graphics.GetColorOfRGB(110, 141, 152));
					}
					else if (customer.regular_info == 1)
					{		//	常連
						g.SetColor(Graphics.GetColorOfRGB(177, 226, 244));
					}

					g.FillRect(20 + col * 100 + 2, posY + row * 36 + 2, 18, 33);
					if (customer != null)
					{
						int sebIndex = 0;

						if (select_ == scrollValue_ * 2 + i)
						{
							// frame_ % 12 / 3 cycles 0 to 3, changing every 3 frames; customers
							// that are not selected stay on frame 0.
							int animFrame = frame_ % 12 / 3;
							apdat_.DrawSeb(g, 20 + col * 100 + 3 + 7, posY + row * 36 + 6 + 23, apdat_.resHuman_.seb[sebIndex], apdat_.resHuman_.img[customer.imgId_], animFrame);
							if (customer.regular_info == 1)
							{
								g.DrawImage(apdat_.resCom2_.img[68], 20 + col * 100 + 3 + 7 - 8 + 7 * sebIndex, posY + row * 36 + 6 + 23 - 24);

							}
						}
						else
						{
							apdat_.DrawSeb(g, 20 + col * 100 + 3 + 7, posY + row * 36 + 6 + 23, apdat_.resHuman_.seb[sebIndex], apdat_.resHuman_.img[customer.imgId_], 0);
							if (customer.regular_info == 1)
							{
								g.DrawImage(apdat_.resCom2_.img[68], 20 + col * 100 + 3 + 7 - 8 + 7 * sebIndex, posY + row * 36 + 6 + 23 - 24);
							}
						}
						// In this list only filled cells get a touch area, and cell 0 gets a
						// 10-pixel left margin; the apartment list below registers all eight
						// cells, empty or not.
						surface.GameView.AddTouch(g, 2, 20 + col * 100, posY + row * 36, 99, 35, 131072 | scrollValue_ * 2 + i, TouchOption.Create(16).Margin((i == 0) ? 10 : 0, 0, 0, 0));

					}

					if (select_ == scrollValue_ * 2 + i)
					{		//	アクティブ
						g.SetColor(Graphics.GetColorOfRGB(255, 217, 194));
					}
					else
					{
						g.SetColor(Graphics.GetColorOfRGB(240, 242, 251));
					}
					g.FillRect(20 + col * 100 + 2 + 18, posY + row * 36 + 2, 79, 33);
					if (select_ == scrollValue_ * 2 + i)
					{
						apdat_.resCom2_.seb[0].Draw(g, col * 100 + 111, posY + row * 36 + 10, apdat_.resCom2_.img, -1);
					}

					// This is the same test that made customer non-null above, so customer is set
					// inside this block.
					if (index < customer_v.Size())
					{
						g.SetColor(SC_WINDOW_GRAY);
						g.DrawString(MyFormBase.LT("No.<0>", customer.id_), 20 + col * 100 + 23, posY + row * 36 + 4);
						if (customer.regular_info == 1)
						{
							g.DrawString(customer.name_, 20 + col * 100 + 23, posY + row * 36 + 20);
						}
					}
					if (customer != null)
					{
						if (customer.flg_inRivalDepart == true)
						{	//ライバル店の人である。
							g.DrawImage(apdat_.resCom2_.img[106], 20 + col * 100 + 24, posY + row * 36 + 11);
						}

					}
				}

				//スクロール表示のための背景
				int barX = 224;
				int barY = 55;
				int barWidth = 4;
				int barHeight = 148;
				int scrollPos = scrollValue_;
				// scrollMax is the last row index, ceil(Size / 2) - 1: 11 customers give 5 and an
				// empty list gives -1. It is then raised to visibleRows - 1 = 3, so short lists
				// count as four rows.
				int scrollMax = (customer_v.Size() + 2 - 1) / 2 - 1;
				int visibleRows = 4;

				g.SetColor(Graphics.GetColorOfRGB(52, 109, 163));
				g.FillRect(barX, barY + 1, barWidth, barHeight - 2);

				if (scrollMax < visibleRows - 1)
				{
					scrollMax = visibleRows - 1;
				}
				if (scrollMax < 0)
				{
					scrollMax = 0;
				}
				// thumbY and thumbHeight only decide whether the scroll touch is registered;
				// scrollMax 5 gives thumbHeight 4 * 148 / 6 = 98, and scrollPos 2 gives thumbY 55
				// + 296 / 6 = 104.
				int thumbY = barY + scrollPos * barHeight / (scrollMax + 1);
				int thumbHeight = visibleRows * barHeight / (scrollMax + 1);
				if (thumbY + thumbHeight > barY + barHeight)
				{
					thumbHeight = barHeight - thumbY;
				}
				if (thumbHeight > 0)
				{
					// The scroll touch strip is 146 pixels high (148 - 2 + 4 - 4) and passes the
					// row count scrollMax + 1, the four visible rows and the row touch base
					// 131072.
					surface.GameView.AddTouch(g, 14, barX - 3 + 3, barY + 1, 4, ((barY + barHeight) - barY) - 2 + visibleRows - 4, 262144, TouchOption.Create(new int[] { scrollMax + 1, visibleRows, 131072 }));
				}

				g.SetColor(Graphics.GetColorOfRGB(158, 163, 187));

				// posY is still 56 here, so the horizontal lines fall at 56, 92, 128 and 164, with
				// the column divider at x 120.
				g.DrawLine(20, posY, 20, 190, 1);

				g.DrawLine(120, posY, 120, 190, 1);

				for (int line = 0; line < 4; line++)
				{

					g.DrawLine(20, posY + line * 36, 219, posY + line * 36, 1);
				}

				posY = 207;

				g.SetColor(SC_WINDOW_BLUE);
				if (page_ == 0)
				{
					g.DrawString(LF(",-30"), "滞在人数", 62, posY);
				}
				else if (page_ == 1)
				{
					g.DrawString(LF(",-30"), "全地域お客数", 62, posY);
				}
				else if (page_ == 2)
				{
					g.DrawString(LF(",-30"), "常連数 ", 62, posY);
				}
				// The count is customer_v.Size(), since the - 1 + 1 cancels, so it matches the
				// list being paged.
				g.DrawString(StringUtil.Replace(MyFormBase.LT("<0>人"), java.lang.JString.ValueOf( customer_v.Size() - 1 + 1)), 172, posY, 4);

				// The page arrows sit on either side of the title and drift 0 to 3 pixels outward
				// as frame_ % 20 / 5 steps every 5 frames.
				surface.GameView.AddTouch(g, 1, 120 - ARROW_WIDTH - 6 - (frame_ % 20 / 5), 25, apdat_.resCom2_.seb[11], 3, 16);
				surface.GameView.AddTouch(g, 1, 120 + ARROW_WIDTH + 3 + (frame_ % 20 / 5), 25, apdat_.resCom2_.seb[11], 2, 18);

			}
			else if (type_ == TYPE_CUSTOMER_APART_LIST)
			{			//アパート滞在者一覧

				apdat_.DrawWindow(g, 222, 189, 0, "利用者一覧");
				apdat_.DrawBox(g, 17, 44, 224, 194);

				// Same cell grid as the customer list, but starting at y 47, while the scroll bar
				// keeps barY 55 and the same line and thumb arithmetic.
				int posY = 47;


				Customer customer = null;

				for (int i = 0; i < 8; i++)
				{	//	8人

					int col = i % 2;
					int row = i / 2;

					int index = scrollValue_ * 2 + i;

					if (index < customer_v.Size())
					{
						customer = (Customer)customer_v.ElementAt(index);
					}
					else
					{
						customer = null;
					}

					g.SetColor(Graphics.GetColorOfRGB(206, 208, 232));
					g.DrawRect(20 + col * 100, posY + row * 36, 99, 35);

					if (customer == null)
					{
						g.SetColor(Graphics.GetColorOfRGB(177, 226, 244));
					}
					else if (select_ == scrollValue_ * 2 + i)
					{		//	アクティブ
						g.SetColor(Graphics.GetColorOfRGB(255, 149, 87));
					}
					else if (customer.regular_info == 0)
					{		//	一見
						g.SetColor(Graphics.GetColorOfRGB(110, 141, 152));
					}
					else if (customer.regular_info == 1)
					{		//	常連
						g.SetColor(Graphics.GetColorOfRGB(177, 226, 244));
					}

					g.FillRect(20 + col * 100 + 2, posY + row * 36 + 2, 18, 33);
					if (customer != null)
					{
						int sebIndex = 0;

						if (select_ == scrollValue_ * 2 + i)
						{
							int animFrame = frame_ % 12 / 3;
							apdat_.DrawSeb(g, 20 + col * 100 + 3 + 7, posY + row * 36 + 6 + 23, apdat_.resHuman_.seb[sebIndex], apdat_.resHuman_.img[customer.imgId_], animFrame);
							if (customer.regular_info == 1)
							{
								g.DrawImage(apdat_.resCom2_.img[68], 20 + col * 100 + 3 + 7 - 8 + 7 * sebIndex, posY + row * 36 + 6 + 23 - 24);

							}
						}
						else
						{
							apdat_.DrawSeb(g, 20 + col * 100 + 3 + 7, posY + row * 36 + 6 + 23, apdat_.resHuman_.seb[sebIndex], apdat_.resHuman_.img[customer.imgId_], 0);
							if (customer.regular_info == 1)
							{
								g.DrawImage(apdat_.resCom2_.img[68], 20 + col * 100 + 3 + 7 - 8 + 7 * sebIndex, posY + row * 36 + 6 + 23 - 24);
							}
						}
					}

					if (select_ == scrollValue_ * 2 + i)
					{		//	アクティブ
						g.SetColor(Graphics.GetColorOfRGB(255, 217, 194));
					}
					else
					{
						g.SetColor(Graphics.GetColorOfRGB(240, 242, 251));
					}
					g.FillRect(20 + col * 100 + 2 + 18, posY + row * 36 + 2, 79, 33);
					if (select_ == scrollValue_ * 2 + i)
					{
						apdat_.resCom2_.seb[0].Draw(g, col * 100 + 111, posY + row * 36 + 10, apdat_.resCom2_.img, -1);
					}

					if (index < customer_v.Size())
					{
						g.SetColor(SC_WINDOW_GRAY);
						g.DrawString(MyFormBase.LT("No.<0>", customer.id_), 20 + col * 100 + 23, posY + row * 36 + 4);
						if (customer.regular_info == 1)
						{
							g.DrawString(customer.name_, 20 + col * 100 + 23, posY + row * 36 + 20);
						}
					}
					if (customer != null)
					{
						if (customer.flg_inRivalDepart == true)
						{	//ライバル店の人である。
							g.DrawImage(apdat_.resCom2_.img[106], 20 + col * 100 + 24, posY + row * 36 + 11);
						}
					}
					// Every cell is touchable here, including empty ones past the end of
					// customer_v, with the same value scheme as the rows above.
					surface.GameView.AddTouch(g, 2, 20 + col * 100, posY + row * 36, 99, 35, 131072 | scrollValue_ * 2 + i, TouchOption.Create(16).Margin((i == 0) ? 10 : 0, 0, 0, 0));
				}

				//スクロール表示のための背景
				int barX = 224;
				int barY = 55 ;
				int barWidth = 4;
				int barHeight = 148;
				int scrollPos = scrollValue_;
				int scrollMax = (customer_v.Size() + 2 - 1) / 2 - 1;
				int visibleRows = 4;


				g.SetColor(Graphics.GetColorOfRGB(52, 109, 163));
				g.FillRect(barX, barY + 1, barWidth, barHeight - 2);
				if (scrollMax < visibleRows - 1)
				{
					scrollMax = visibleRows - 1;
				}
				if (scrollMax < 0)
				{
					scrollMax = 0;
				}
				int thumbY = barY + scrollPos * barHeight / (scrollMax + 1);
				int thumbHeight = visibleRows * barHeight / (scrollMax + 1);
				if (thumbY + thumbHeight > barY + barHeight)
				{
					thumbHeight = barHeight - thumbY;
				}
				if (thumbHeight > 0)
				{
					surface.GameView.AddTouch(g, 14, barX - 3 + 3, barY + 1, 4, ((barY + barHeight) - barY) - 2 + visibleRows - 4, 262144, TouchOption.Create(new int[] { scrollMax + 1, visibleRows, 131072 }));
				}

				g.SetColor(Graphics.GetColorOfRGB(158, 163, 187));

				g.DrawLine(20, posY, 20, 190, 1);

				g.DrawLine(120, posY, 120, 190, 1);

				for (int line = 0; line < 4; line++)
				{

					g.DrawLine(20, posY + line * 36, 219, posY + line * 36, 1);
				}

				posY = 198;

				g.SetColor(SC_WINDOW_BLUE);
				// The footer shows apart_area.num_regular rather than the list size, so the shared
				// apart_area field must already point at an area, such as one set by the attract
				// branch.
				g.DrawString(LF(",-80"), "常連数 ", 138, posY);
				g.DrawString(StringUtil.Replace(MyFormBase.LT("<0>人"), java.lang.JString.ValueOf(apart_area.num_regular)), 209, posY, 4);

			}
			else if (type_ == TYPE_CUSTOMER_REGULAR_INFO || type_ == TYPE_CUSTOMER_REGULAR_INFO_DEPART)
			{

				apdat_.DrawWindow(g, 222, 151, 0, "常連情報");
				apdat_.DrawBox(g, 17, 65, 224, 175);

				int posY = 63;
				posY += 10;
				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString(MyFormBase.LT("No.<0>", customer_select.id_), 140, posY);
				posY += 16;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(string.Empty + customer_select.name_, 140, posY);

				posY += 16;
				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString("好きな系統", 39, posY);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(string.Empty + customer_select.job_, 140, posY);

				posY += 17;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("1位", 27, posY);

				g.SetColor(SC_WINDOW_BLACK);
				// customer_select.apartArea_id_ indexes apdat_.apart_area and hobby_[0] to
				// hobby_[2] index TenantData.KIND_NAME, so all must be in range.
				ApartArea area = apdat_.apart_area[customer_select.apartArea_id_];
				g.DrawString(LF("11,-20"), " " + area.name_, 122, posY + 7);

				g.SetColor(SC_WINDOW_BLACK);

				g.DrawString(TenantData.KIND_NAME[customer_select.hobby_[0]], 51, posY);

				g.DrawString(LF("11,+5"), "在住", 212, posY + 7, 4);

				posY += 16;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("2位", 27, posY);
				g.DrawString("来店数", 122, posY + 9);

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(TenantData.KIND_NAME[customer_select.hobby_[1]], 51, posY);
				g.DrawString(StringUtil.Replace(MyFormBase.LT("<0>回"), java.lang.JString.ValueOf( customer_select.num_comeDepart)), 212, posY + 9, 4);

				posY += 16;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("3位", 27, posY);


				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(TenantData.KIND_NAME[customer_select.hobby_[2]], 51, posY);

				g.DrawImage(apdat_.resHuman_.img[customer_select.imgId_], 61, 75, 0, 0, 14, 23);
				g.DrawImage(apdat_.resCom2_.img[68], 60, 74);

				posY = 178;
				// The plain variant has one close command with touch value 131072. The DEPART
				// variant has two commands, 131072 for select_ 0 and 131073 for select_ 1, and
				// highlights the one select_ names.
				if (type_ == TYPE_CUSTOMER_REGULAR_INFO)
				{
					String closeLabel;
					int buttonWidth = 50;
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(120 - (buttonWidth / 2), posY, buttonWidth, 17);
					closeLabel = "閉じる";

					// The four values DrawCommand returns are passed straight on as the touch
					// rectangle, so the touch area follows the drawn label.
					int[] rect = DrawCommand(g, closeLabel, 120, posY + 3, 2, false, 1, true);
					surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 131072, TouchOption.Create(2));
				}
				else if (type_ == TYPE_CUSTOMER_REGULAR_INFO_DEPART)
				{

					if (select_ == 0)
					{		//アクティブ
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(53, posY - 2, 120 - 7 - 53, 16);

						apdat_.resCom2_.seb[0].Draw(g, 120 - 2, posY + 5, apdat_.resCom2_.img, -1);
					}

					String label;

					label = "追跡する";

					int[] rect = DrawCommand(g, label, 83, posY, 2, false, 1, true);
					surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 131072, TouchOption.Create(2));

					if (select_ == 1)
					{		//アクティブ
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(120 + 13, posY - 2, 60, 16);

						apdat_.resCom2_.seb[0].Draw(g, 198, posY + 5, apdat_.resCom2_.img, -1);
					}

					label = "話を聞く";

					rect = DrawCommand(g, label, 163, posY, 2, false, 1, true);
					surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 131073, TouchOption.Create(2));
				}

			}
			else if (type_ == TYPE_CUSTOMER_ITIGEN_INFO || type_ == TYPE_CUSTOMER_ITIGEN_INFO_DEPART)
			{

				apdat_.DrawWindow(g, 222, 151, 0, "一見情報");
				apdat_.DrawBox(g, 17, 65, 224, 175);
				apdat_.DrawBox2(g, 24, 91, 219, 140, 0);

				int posY = 75;

				int numCome = 0;

				// Only the first entry of toRegular_numCome is shown.
				numCome = customer_select.toRegular_numCome[0];

				// Width estimate for centring: the hint text width, 8 pixels per digit of numCome,
				// then 8 + 6 + 72 for gaps and trailing text; numCome 12 adds 16. Drawing then
				// advances by hint width + 7 and by digits * 8 + 7.
				int textWidth = GetStringLength(g, customer_select.toRegular_hintParam) + java.lang.StringEx.Length(java.lang.JString.ValueOf(numCome)) * 8 + 8 + 6 + 72;
				int posX = 120 - textWidth / 2;

				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString(LF("11,+3"), customer_select.toRegular_hintParam, posX, posY - 1);

				posX += GetStringLength(g, customer_select.toRegular_hintParam) + 7;
				apdat_.DrawNumImage(g, 6, numCome, posX, posY, 0, 17);

				posX += java.lang.StringEx.Length(java.lang.JString.ValueOf(numCome)) * 8 + 7;
				g.DrawString(LF("11,-3"), "で常連に変化", posX, posY - 1);

				textLay_.Draw(g, 32, 101);

				g.DrawImage(apdat_.resHuman_.img[customer_select.imgId_], 161, 141, 0, 0, 14, 23);
				g.DrawString(customer_select.job_, 65, 150);

				apdat_.resCom2_.seb[16].DrawFrame(g, 120 + 39, 150 - 13, apdat_.resCom2_.img, 4, -1);

				String label;
				label = "閉じる";
				if (type_ == TYPE_CUSTOMER_ITIGEN_INFO_DEPART)
				{
					label = "追跡する";
				}
				posY = 178;
				// Button width is 6 pixels per byte that StringEx.GetBytes returns for the label,
				// plus 14, and the box is centred on x 120.
				int buttonWidth = java.lang.StringEx.GetBytes(label).Length * 6 + 14;


				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(120 - buttonWidth / 2, posY + 0, buttonWidth, 17);

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(label, 120, posY + 3, 2);

				surface.GameView.AddTouch(2);

			}
			else if (type_ == TYPE_AREA_TOP)
			{
				Draw_areaTop2(g);
			}
			else if (type_ == TYPE_AREA_TOP2)
			{
				// Only TYPE_AREA_TOP2 swallows exceptions from Draw_areaTop2, which leaves a
				// partly drawn frame; TYPE_AREA_TOP lets them propagate.
				try
				{
					Draw_areaTop2(g);
				}
				catch (System.Exception)
				{
				}
			}
			else if (type_ == TYPE_AREA_ATTRACT)
			{
				// This assigns the shared apart_area field, not a local, so the chosen area stays
				// set after this frame and is seen by other branches.
				apart_area = apdat_.apart_area[value1_];

				apdat_.DrawWindow(g, 222, 151, 0, "施設を誘致");
				apdat_.DrawBox(g, 17, 65, 224, 175);

				int posY = 141;

				// The clip grows as frame_ moves from 5 to 50, so the message is
				// revealed from the top down.
				int clipHeight = GameUtil.RateConvert(frame_, 5, 50, 0, 28, true);

				g.SetClip(0, posY, 240, clipHeight);

				g.SetColor(SC_WINDOW_BLACK);

				g.DrawString(apart_area.name_, 120, posY, 2);
				posY += 16;
				g.DrawString("を誘致しました。", 120, posY, 2);

				g.ClearClip();


				// The close box appears only from frame_ 60, after the clip range that ends at 50.
				if (frame_ >= 60)
				{
					posY = 176;
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(93, posY, 54, 17);

					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("閉じる", 120, posY + 3, 2);

				}

				// Four Draw_miniC calls at x 45, 65, 175 and 195 flank the area image drawn from x
				// 94 to 146.
				Draw_miniC(g, 0, 45);
				Draw_miniC(g, 1, 65);
				Draw_miniC(g, 2, 175);
				Draw_miniC(g, 3, 195);
				g.DrawImage(apdat_.resArea_.img[0], 94, 70, 0, 8, 52, 67);
			}
			else if (type_ != TYPE_AREA_INVEST_INFO)
			{
				// TYPE_AREA_INVEST_ADD shows the extra-investment message. Every other type that is not
				// TYPE_AREA_INVEST_INFO goes to DrawAreasClerks.
				if (type_ == TYPE_AREA_INVEST_ADD)
				{
					apdat_.DrawWindow(g, 221, 99, 0, "追加投資");

					apdat_.DrawBox(g, 18, 90, 224, 149);

					// The message sits 24 pixels below the box top at 90.
					int posY = 90 + 24;

					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("500万追加で投資しました。", 120, posY, 2);
				}
				else
				{
					DrawAreasClerks(g);
				}
			}


		}
	}
}
