/*
 * Draws one sub-form screen, chosen by type_: a paged tenant list, an income report, a level-up
 * animation, a bonus-allocation panel or a skill list; any other type_ goes to DrawSkillEquip.
 * Each branch paints its window and also registers its touch areas through GameView.AddTouch, so
 * touch targets exist only for what this call drew. The branches read shared form state: page_
 * picks columns or report period, scrollValue_ and select_ set the visible rows and the highlight,
 * frame_ drives arrow bounce, and tempAnime_cnt and temp_paramArray drive the level-up and bonus
 * displays. Drawing also changes state: the tenant list clamps select_ and writes
 * TestForm.tenantAllNow. Money values are rescaled by language and by the UsdConvertRate setting.
 */
namespace form {
	using data_kasa;
	using java.lang;
	using java.util;
	using bririlin.unity;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using surface;
	using MyModel.Enum;
	using GameView = bririlin.unity.surface.GameView;
	using Graphics = bririlin.unity.ui.Graphics;
	using StringBuffer = java.lang.StringBuffer;
	using StringEx = java.lang.StringEx;
	using TouchOption = bririlin.unity.surface.TouchOption;
	using Vector = java.util.Vector;

    public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Each branch builds a full screen from fixed pixel coordinates. Rows are 16 pixels apart
		/// in both list screens, and the same spacing is used for highlights, touch areas and the
		/// cursor.
		/// </summary>
		private void DrawTenantLists(Graphics g)
		{
			if (type_ == TYPE_TENANT_ALL)
			{
				// This static is set to 10 every time the tenant list is drawn.
				TestForm.tenantAllNow = 10;
				string title = LT("施設一覧");
				// The title shows page_+1 out of 7, so page_ is expected to be 0 to 6. That
				// matches the seven column layouts below.
				apdat_.DrawWindow(g, 230, 192, 0, title + " " + (page_ + 1) + "/7");
				apdat_.DrawBox(g, 13, 65, 228, 199);
				TenantData data = null;
				// スクロールボタン
				surface.GameView.AddTouch(g, 1, 120 - ARROW_WIDTH - 6 - (frame_ % 20 / 5), 31, apdat_.resCom2_.seb[11], 3, 16);
				// The bounce offset frame_ % 20 / 5 cycles through 0, 1, 2 and 3. For example,
				// frame_ 47 gives 7/5 = 1. The left arrow moves further left by that amount and
				// the right arrow further right.
				surface.GameView.AddTouch(g, 1, 120 + ARROW_WIDTH + 3 + (frame_ % 20 / 5), 31, apdat_.resCom2_.seb[11], 2, 18);
				int y = 0;
				y = 49;
				g.DrawImage(apdat_.resCom2_.img[101], 28, y - 4, 16, 0, 16, 20);
				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString(LF("11,-6,"), "店舗名", 69, y);

				// The header labels for each page sit above the matching value columns drawn in
				// the row loop.
				if (page_ == 0)
				{
					g.DrawString(LF("11,,"), "Lv", 144, y);
					g.DrawString(LF("11,-5,"), "最大在庫", 174, y);
				}
				else if (page_ == 1)
				{
					g.DrawString(LF("11,-6,"), "次のﾚﾍﾞﾙまで", 144, y);
				}
				else if (page_ == 2)
				{
					g.DrawString(LF("11,,"), "品質", 138, y);
					g.DrawString(LF("11,,"), "評判", 186, y);
				}
				else if (page_ == 3)
				{
					g.DrawString(LF("11,,"), "価格", 138, y);
					g.DrawString(LF("11,,"), "維持", 186, y);
				}
				else if (page_ == 4)
				{
					g.DrawString(LF("11,,"), "ｻｰﾋﾞｽ数", 130, y);
					g.DrawString(LF("11,,"), "ﾎﾞｰﾅｽ数", 178, y);
				}
				else if (page_ == 5)
				{
					g.DrawString(LF("11,,"), "月間利益", 146, y);
				}
				else if (page_ == 6)
				{
					g.DrawString(LF("11,,"), "年間利益", 146, y);
				}

				// Footer totals. The escalator and elevator counts appear only when
				// chipModel_find[3] or [4] is set, and the labels and numbers use the same checks.
				y = 202;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("店舗", 14, y);
				g.DrawString("階段", 68, y);
				if (p_data.chipModel_find[3])
				{
					g.DrawString("ｴｽｶﾚｰﾀ", 116, y);
				}
				if (p_data.chipModel_find[4])
				{
					g.DrawString("ｴﾚﾍﾞｰﾀ", 176, y);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("" + p_data.tenantData_v.Size(), 62, y, 4);
				g.DrawString("" + p_data.num_stair, 110, y, 4);
				if (p_data.chipModel_find[3])
				{
					g.DrawString("" + p_data.num_escalator, 170, y, 4);
				}
				if (p_data.chipModel_find[4])
				{
					g.DrawString("" + p_data.num_elevator, 230, y, 4);
				}
				y = 69;
				// Up to 8 rows are drawn, starting at scrollValue_. Row i is at y = 69 + 16i. The
				// loop stops early when the list runs out.
				for (int i = 0; i < 8; i++)
				{
					if (scrollValue_ + i >= tenant_v.Size())
					{
						break;
					}
					data = ((TenantData)tenant_v.ElementAt(scrollValue_ + i));
					// The highlight goes on the visible row whose offset from scrollValue_ equals
					// select_.
					if (i == select_ - scrollValue_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(23, y + i * 16 + 1 - 2, 191, 16);
					}
					// There are two status icons, and the first wins. If the customer count has
					// reached the next-level threshold, icon 44 is shown. Only otherwise is
					// ChSlotRelease checked, which shows icon 93.
					int next_lv = data.parent.chip_tenant.GetNumNextLvUp(data.tenant_lv);
					if (data.tenant_numCustomer >= next_lv)
					{
						g.DrawImage(apdat_.resCom2_.img[44], 17, y + i * 16, 0, 0, 14, 14);
					}
					else if (data.ChSlotRelease())
					{
						g.DrawImage(apdat_.resCom2_.img[93], 17, y + i * 16 + 3, 2, 2, 12, 8);
					}
					g.SetColor(SC_WINDOW_BLACK);

					string tenant_name = string.Empty;
					// Floor index 5 is the ground floor. Floor 3 gives B2F, floor 5 gives 1F and
					// floor 7 gives 3F. Japanese builds the text directly; other languages use the
					// translated templates.
					if (data.parent.floor < 5)
					{
						if (Jp())
						{
							tenant_name = tenant_name + "B" + (5 - data.parent.floor) + "F";
						}
						else
						{
							tenant_name += LT("B<0>F", 5 - data.parent.floor);
						}
					}
					else
					{
						if (Jp())
						{
							tenant_name = tenant_name + (data.parent.floor - 5 + 1) + "F";
						}
						else
						{
							tenant_name += LT("<0>階", data.parent.floor - 5 + 1);
						}
					}
					bririlin.unity.ui.Font font = new bririlin.unity.ui.Font();
					int default_size = font.GetSize();
					int yoffset = 0;
					// For zh-CN the floor label uses font size 7 and moves down 3 pixels. The size
					// is set back to the default before the tenant name is drawn, and the
					// temporary Font is disposed afterwards.
					if (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
					{
						font.SetSize(7, true);
						g.SetFont(font);
						yoffset = 3;
					}
					g.DrawString(tenant_name, 53, y + i * 16 + 1 + yoffset, 4);
					if (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
					{
						font.SetSize(default_size, true);
						g.SetFont(font);
					}
					font.Dispose();
					g.DrawString(LF("10,-4"), data.parent.chip_tenant.name_, 63, y + i * 16 + 2);

					// ステータスを右寄せ
					int base_x = 199;
					// Value columns: the right column is at base_x + wid = 209 and the left column
					// at base_x - 47 + wid = 162.
					int wid = 10;
					if (page_ == 0)
					{
						apdat_.DrawNumImage(g, 6, (long)(data.tenant_lv + 1), base_x - 47 + wid, y + i * 16 + 1);
						apdat_.DrawNumImage(g, 6, (long)(data.GetStock_max()), base_x + wid, y + i * 16 + 1);
					}
					else if (page_ == 1)
					{
						// Customers still needed for the next level. This is 0 or negative once
						// the level-up icon above is shown.
						int num = data.parent.chip_tenant.GetNumNextLvUp(data.tenant_lv) - data.tenant_numCustomer;
						apdat_.DrawNumImage(g, 6, (long)num, base_x + wid, y + i * 16 + 1);
					}
					else if (page_ == 2)
					{
						apdat_.DrawNumImage(g, 6, (long)(data.GetQuality()), base_x - 47 + wid, y + i * 16 + 1);
						apdat_.DrawNumImage(g, 6, (long)(data.GetTopic()), base_x + wid, y + i * 16 + 1);
					}
					else if (page_ == 3)
					{
						// Outside Japanese, money is ×10 unless the currency setting is nonzero
						// (income 35 draws as 350). The columns also move 6 pixels right.
						if (!Jp())
						{
							if (apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
							{
								apdat_.DrawMoneyNumImage2(g, 6, (long)(data.GetIncome() * 10), base_x - 47 + 6, y + i * 16 + 1);
								apdat_.DrawMoneyNumImage2(g, 6, (long)(data.GetUpkeep() * 10), base_x + 6, y + i * 16 + 1);
							}
							else
							{
								apdat_.DrawMoneyNumImage2(g, 6, (long)(data.GetIncome()), base_x - 47 + 6, y + i * 16 + 1);
								apdat_.DrawMoneyNumImage2(g, 6, (long)(data.GetUpkeep()), base_x + 6, y + i * 16 + 1);
							}
						}
						else
						{
							apdat_.DrawMoneyNumImage2(g, 6, data.GetIncome(), base_x - 47, y + i * 16 + 1);
							apdat_.DrawMoneyNumImage2(g, 6, data.GetUpkeep(), base_x, y + i * 16 + 1);
						}
					}
					else if (page_ == 4)
					{
						int on_off_num = 0;
						// Counts the services that are switched on, meaning the true entries in
						// service_onOff.
						for (int idx = 0; idx < data.service_onOff.Length; idx++)
						{
							if (data.service_onOff[idx])
							{
								on_off_num += 1;
							}
						}
						apdat_.DrawNumImage(g, 6, (long)(on_off_num), base_x - 47 + wid, y + i * 16 + 1);
						apdat_.DrawNumImage(g, 6, (long)(data.bonus_num), base_x + wid, y + i * 16 + 1);
					}
					else if (page_ == 5)
					{
						if (!Jp())
						{
							// Monthly profit is plus minus minus in row 0, indexed by
							// apdat_.save_.ints[2] as the month. It is scaled ×10 under the same
							// rule as page 3.
							if (apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
							{
								apdat_.DrawMoneyNumImage(g, 6, (long)((data.report_month_plus[0][apdat_.save_.ints[2]] - data.report_month_minus[0][apdat_.save_.ints[2]]) * 10), base_x, y + i * 16 + 1);
							}
							else
							{
								apdat_.DrawMoneyNumImage(g, 6, (long)(data.report_month_plus[0][apdat_.save_.ints[2]] - data.report_month_minus[0][apdat_.save_.ints[2]]), base_x, y + i * 16 + 1);
							}
						}
						else
						{
							apdat_.DrawMoneyNumImage(g, 6, data.report_month_plus[0][apdat_.save_.ints[2]] - data.report_month_minus[0][apdat_.save_.ints[2]], base_x, y + i * 16 + 1);
						}
					}
					else if (page_ == 6)
					{
						int num = 0;
						// The yearly figure sums profit over all 12 month slots. For example, +30
						// and -10 every month gives 240, which is shown as 2400 outside Japanese
						// when the setting is 0.
						for (int j = 0; j < 12; j++)
						{
							num += data.report_month_plus[0][j] - data.report_month_minus[0][j];
						}
						if (!Jp())
						{
							if (apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
							{
								apdat_.DrawMoneyNumImage(g, 6, (long)(num * 10), base_x, y + i * 16 + 1);
							}
							else
							{
								apdat_.DrawMoneyNumImage(g, 6, (long)(num), base_x, y + i * 16 + 1);
							}
						}
						else
						{
							apdat_.DrawMoneyNumImage(g, 6, num, base_x, y + i * 16 + 1);
						}
					}

					int gap = 16;
					// Each row's touch area is 206×16, and its value is 0x20000 OR'd with the
					// absolute list index. For example, visible row 2 at scroll 5 gives 0x20007.
					GameView.AddTouch(g, 11, 18, y + gap * i, 206, gap, 0x20000 | (scrollValue_ + i));
					// If the list has shrunk, this pulls select_ back to the last tenant. It runs
					// only when at least one row was drawn, so an empty list leaves select_
					// unchanged.
					if (select_ >= tenant_v.Size())
					{
						select_ = tenant_v.Size() - 1;
					}
				}
				// スクロールバー
				int scroll_x = 229;
				int scroll_y = 67;
				// The scroll bar is drawn only for a non-empty list. It uses maximum Size-1 and a
				// window of 8 rows.
				if (tenant_v != null && tenant_v.Size() > 0)
				{
					apdat_.DrawVerticalScroll2(g, scroll_x, scroll_y, 4, 127, scrollValue_, tenant_v.Size() - 1, 8);
				}
				// 選択カーソル
				int select_line = select_ - scrollValue_;
				apdat_.resCom2_.seb[0].Draw(g, 220, 77 + select_line * 16, apdat_.resCom2_.img);
			}
			else if (type_ == TYPE_TENANT_INCOME)
			{
				//収支報告用
				string title = Language.TranslateText("収支一覧", true);// translator
				// The title shows page_+1 of 2. Page 0 is the monthly report, and any other page
				// is treated as yearly.
				apdat_.DrawWindow(g, 221, 161, 0, title + " " + (page_ + 1) + "/2");
				apdat_.DrawBox(g, 18, 75, 224, 180);
				// スクロールボタン
				GameView.AddTouch(g, 1, 120 - ARROW_WIDTH - 6 - (frame_ % 20 / 5), 47, apdat_.resCom2_.seb[11], 3, 16);
				GameView.AddTouch(g, 1, 120 + ARROW_WIDTH + 3 + (frame_ % 20 / 5), 47, apdat_.resCom2_.seb[11], 2, 18);

				int y = 61;
				g.SetColor(SC_WINDOW_BLACK);
				if (page_ == 0)
				{
					g.DrawString("月間", 29, y);
				}
				else if (page_ == 1)
				{
					g.DrawString("年間", 29, y);
				}
				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString(LF(",+8"), "収入", 98, y);
				g.DrawString(LF(",-8"), "支出", 174, y);
				y = 82;
				// There are five categories followed by a total row. The five separator lines are
				// drawn under the first five rows.
				string[] str_item = new string[] { "建設費", "店舗", "店員", "投資", "その他", "合計" };
				int num1 = 0;
				int total_p = 0, total_m = 0;
				g.SetColor(Graphics.GetColorOfRGB(200, 200, 245));
				for (int i = 0; i < str_item.Length - 1; i++)
				{
					g.DrawLine(24, y + (i + 1) * 16 - 2, 216, y + (i + 1) * 16 - 2);
				}
				// Monthly values come from player_income[0][category][month][INPUT or OUTPUT],
				// with the month taken from save_.ints[2]. The total row is last in the loop, so
				// total_p and total_m already hold the sum of the five categories when it is
				// drawn.
				if (page_ == 0)
				{
					#region 月間
					for (int idx = 0; idx < str_item.Length; idx++)
					{
						if (idx == str_item.Length - 1)
						{
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(LF("11"), str_item[idx], 29, y + idx * 16);
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(YEN("万", total_p), 148, y + idx * 16, 4);
							g.SetColor(SC_WINDOW_RED);
							g.DrawString(YEN("万", total_m), 220, y + idx * 16, 4);
						}
						else
						{
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(LF("11"), str_item[idx], 29, y + idx * 16);
							g.SetColor(SC_WINDOW_BLUE);
							// The value is added to the int totals after being narrowed from long.
							long num = p_data.player_income[0][idx][apdat_.save_.ints[2]][(int)income_.INPUT];// equal:0
							g.DrawString(YEN("万", num), 148, y + idx * 16, 4);
							total_p += (int)num;
							g.SetColor(SC_WINDOW_RED);
							num = p_data.player_income[0][idx][apdat_.save_.ints[2]][(int)income_.OUTPUT];//equal:1
							g.DrawString(YEN("万", num), 220, y + idx * 16, 4);
							total_m += (int)num;
						}
					}
					y = 184;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("来客数", 48, y);
					g.DrawString(StringUtil.Replace(LT("<0>人"), JString.ValueOf(p_data.depart_month_numCustomer[apdat_.save_.ints[2]])), 194, y, 4);
					#endregion
				}
				else
				{
					#region 年間
					// Yearly mode sums each category over 12 months for income and expense
					// separately. num1 is reset before each sum so the two columns stay separate.
					for (int idx = 0; idx < str_item.Length; idx++)
					{
						if (idx == str_item.Length - 1)
						{
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(LF("11"), str_item[idx], 29, y + idx * 16);
							g.SetColor(SC_WINDOW_BLUE);
							for (int j = 0; j < 12; j++)
							{
								num1 += p_data.player_income[0][idx][j][(int)income_.INPUT];//equal:0
							}
							g.DrawString(YEN("万", total_p), 148, y + idx * 16, 4);
							g.SetColor(SC_WINDOW_RED);
							num1 = 0;
							for (int j = 0; j < 12; j++)
							{
								num1 += p_data.player_income[0][idx][j][(int)income_.OUTPUT];//equal:1
							}
							g.DrawString(YEN("万", total_m), 220, y + idx * 16, 4);
						}
						else
						{
							num1 = 0;
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(LF("11"), str_item[idx], 29, y + idx * 16);
							g.SetColor(SC_WINDOW_BLUE);
							for (int j = 0; j < 12; j++)
							{
								num1 += p_data.player_income[0][idx][j][(int)income_.INPUT];//equal:0
							}
							g.DrawString(YEN("万", num1), 148, y + idx * 16, 4);
							total_p += num1;
							num1 = 0;
							g.SetColor(SC_WINDOW_RED);
							for (int j = 0; j < 12; j++)
							{
								num1 += p_data.player_income[0][idx][j][(int)income_.OUTPUT];//equal:1
							}
							g.DrawString(YEN("万", num1), 220, y + idx * 16, 4);
							total_m += num1;
						}
					}
					num1 = 0;
					y = 184;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("来客数", 48, y);
					// The yearly customer count comes from numCustomer_year. The monthly page
					// reads depart_month_numCustomer for the current month instead.
					g.DrawString(StringUtil.Replace(LT("<0>人"), JString.ValueOf(p_data.numCustomer_year)), 194, y, 4);
					#endregion
				}
			}
			else if (type_ == TYPE_TENANT_LVUP)
			{
				apdat_.DrawWindow(g, 222, 155, 0, "レベルアップ");
				apdat_.DrawBox(g, 19, 63, 224, 176);
				apdat_.DrawBox2(g, 25, 114, 217, 167, 0);
				#region 表示
				TenantData data = tenant.tenantData;
				int x = -1;
				int y = 73;
				int lv = data.tenant_lv;
				// Parameters at the current level and at the level before it. Indexes 2 and 1 feed
				// the two animated rows, and their differences are the gains shown on the right.
				int[] param = GetTenantParamLv(data, lv);
				int[] param_pre = GetTenantParamLv(data, lv - 1);
				// 建物
				int view_x = 44;
				int view_y = 74;
				g.SetClip(view_x, view_y, 64, 32);
				// Centres the model in the 64-pixel clip: x = 32 - 16 × size_yoko_. Width 1 gives
				// 16 and width 2 gives 0. Width 3 would give -16, which is clamped to 0, so the
				// image is left-aligned and cut by the clip.
				x = 32 - 32 * temp_model.size_yoko_ / 2;
				if (x < 0)
				{
					x = 0;
				}
				g.DrawImage(apdat_.resCom_.img[temp_model.img_], view_x + x, view_y);
				g.ClearClip();
				g.DrawImage(apdat_.resCom2_.img[27], view_x + 32 - 25, view_y - 6);
				// 店名
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(temp_model.name_, 167, 77, 2);
				// レベル
				g.DrawImage(apdat_.resCom2_.img[17], 154, 93);
				apdat_.DrawNumImage(g, 6, (data.tenant_lv + 1), 171, 94, 0, 17);
				// 品質話題
				x = 60;
				y = 124;
				apdat_.DrawSeb(g, x, y,
						apdat_.resCom2_.seb[42],
						apdat_.resCom2_.img[80], 2);
				y += 23;
				int add = 0;
				// The second label is drawn 5 pixels further right for Korean.
				if (Language.GetLanguageCode() == "ko")
				{
					add = 5;
				}
				apdat_.DrawSeb(g, x - 5 + add, y,
						apdat_.resCom2_.seb[42],
						apdat_.resCom2_.img[80], 3);
				// 月間コスト
				if (apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
				{
					AppData.GetInstance().DrawSeb(g, 130, 124,
						AppData.GetInstance().resCom2_.seb[6],
						AppData.GetInstance().resCom2_.img[5], 16);
				}
				// 数値描写
				int clamp = 999;
				int prev_lv = param_pre[2];
				int next_lv = param[2];
				// For en-US and ja-JP the shown value is scaled. When the currency setting is 1 it is
				// ×100 (param 12 shows 1200, clamp 99900). Otherwise, outside Japanese, it is ×10
				// (120, clamp 9990). The delta below uses the same scaled, unclamped values.
				if (Language.GetLanguageCode() == "en-US" || Language.GetLanguageCode() == "ja-JP")
				{
					if (apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 1)
					{
						prev_lv *= 100;
						clamp *= 100;
					}
					else if (!Language.Japanese())
					{
						prev_lv *= 10;
						clamp *= 10;
					}
					if (apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 1)
					{
						next_lv *= 100;
					}
					else if (!Language.Japanese())
					{
						next_lv *= 10;
					}
				}
				y = 124;
				int xp = x + 67;
				// Phases by tempAnime_cnt. Before animeTime[2] the old values show. Between [2]
				// and [3] mode 3 animates toward the clamped new value, using the progress now out
				// of move. After that the clamped new values stay. The second row always clamps at
				// an unscaled 999.
				if (tempAnime_cnt < equipChange_animeTime[2])
				{
					Draw_paramEffect(g, xp, y, 0, prev_lv);
					Draw_paramEffect(g, xp, y + 23, 0, param_pre[1]);
				}
				else if (tempAnime_cnt < equipChange_animeTime[3])
				{
					int now = tempAnime_cnt - equipChange_animeTime[2];
					int move = equipChange_animeTime[3] - equipChange_animeTime[2];
					Draw_paramEffect(g, xp, y, 3, prev_lv, new int[] { now, move, AppData.ClampMax(next_lv, clamp) });
					Draw_paramEffect(g, xp, y + 23, 3, param_pre[1], new int[] { now, move, AppData.ClampMax(param[1], 999) });
				}
				else
				{
					Draw_paramEffect(g, xp, y, 0, AppData.ClampMax(next_lv, clamp));
					Draw_paramEffect(g, xp, y + 23, 0, AppData.ClampMax(param[1], 999));
				}
				y = 124;
				int num_xp = x + 118;
				// Gain numbers are hidden before animeTime[0]. Between [0] and [1] they bounce
				// using tempAnime_jampObj.py/10000 as height. From [1] on they rest at y.
				if (tempAnime_cnt < equipChange_animeTime[0])
				{
					// 何も表示しない
				}
				else if (tempAnime_cnt < equipChange_animeTime[1])
				{
					int by = 132 - tempAnime_jampObj.py / 10000;
					// In the second half of the bounce, the number is not allowed below its
					// resting line. For example, py 50000 gives by 127, which becomes 124.
					if (tempAnime_cnt - equipChange_animeTime[0] > (equipChange_animeTime[1] - equipChange_animeTime[0]) / 2 && by > 124)
					{
						by = 124;
					}
					// Gains use the scaled but unclamped values. For example, 1200 - 1000 shows
					// 200.
					Draw_paramEffect(g, num_xp, by, 2, next_lv - prev_lv, new int[] { y + 10 }, true, 21);
					Draw_paramEffect(g, num_xp, by + 23, 2, param[1] - param_pre[1], new int[] { y + 10 + 23 }, true, 21);
				}
				else
				{
					Draw_paramEffect(g, num_xp, y, 0, next_lv - prev_lv, null, true, 21);
					Draw_paramEffect(g, num_xp, y + 23, 0, param[1] - param_pre[1], null, true, 21);
				}
				#endregion
				// The next button and its touch area appear only after animeTime[4]. The touch
				// rectangle is the area returned by DrawCommand.
				if (tempAnime_cnt >= equipChange_animeTime[4])
				{
					y = 178;
					g.SetColor(SC_WINDOW_SELECT);
					g.SetColor(SC_WINDOW_BLACK);
					string name = "次へ";
					int[] area = DrawCommand(g, name, 120, y + 3, 2, true, 1);
					GameView.AddTouch(g, 2, area[0], area[1], area[2], area[3], 0, TouchOption.Create(2));
					apdat_.resCom2_.seb[0].Draw(g, 145, y + 8, apdat_.resCom2_.img);
				}
			}
			else if (type_ == TYPE_TENANT_BONUS)
			{
				apdat_.DrawWindow(g, 222, 172, 0, "ボーナス配分");
				apdat_.DrawBox(g, 17, 70, 224, 188);
				apdat_.DrawBox2(g, 96, 74, 220, 163, 0);
				#region 表示
				// Shows the base parameters at the current level plus the pending bonus points in
				// temp_paramArray. Index 5 of that array holds the points left.
				TenantData data = tenant.tenantData;
				int[] param = GetTenantParamLv(data, data.tenant_lv);
				int x = 80;
				int y = 28;
				// Uses the same centring as the level-up view. Here the variable y holds the
				// horizontal clip origin, 28.
				int view_x = 32 - 32 * temp_model.size_yoko_ / 2;
				int view_y = 105;
				g.SetClip(y, view_y, 64, 32);
				if (view_x < 0)
				{
					view_x = 0;
				}
				g.DrawImage(apdat_.resCom_.img[temp_model.img_], y + view_x, view_y);
				g.ClearClip();
				g.DrawImage(apdat_.resCom2_.img[44], y + 32 - 27, view_y - 10);
				x = 51;
				int point = -1;
				#region 残り
				string str = "ﾎﾞｰﾅｽﾎﾟｲﾝﾄを割り振れます";
				int str_length = GetStringLength(g, str);
				point = 36;
				g.DrawImage(apdat_.resCom2_.img[101], point, x, 16, 0, 16, 19);
				point += 16 + 7;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(str, point, x + 5);
				g.SetColor(SC_WINDOW_BLUE);
				// 残りの数値
				g.DrawString("残り", 135, 80);
				apdat_.DrawNumImage(g, 6, (temp_paramArray[5]), 186, 81);
				#endregion
				#region 区切り線
				x = 96;
				g.SetColor(Graphics.GetColorOfRGB(197, 227, 243));
				g.DrawLine(98, x, 217, x);
				#endregion
				#region ボーナス一覧
				x = 112;
				// Each bonus element has an icon, a box, a highlight when selected, and two side
				// touch areas. Both areas carry 0x20000 OR'd with the row index, and they differ
				// only by their extend values.
				for (int i = 0; i < TBONUS_ELEMENT_ID.Length; i++)
				{
					int tbonus = TBONUS_ELEMENT_ID[i];
					apdat_.DrawSeb(g, 108, x + 24 * i,
							apdat_.resCom2_.seb[42],
							apdat_.resCom2_.img[80],
							TBONUS_IMG_ID[tbonus]);
					g.SetColor(SC_WINDOW_SELECT);
					g.DrawRect(140, x - 3 + 24 * i,
							40, 16);
					if (i == select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(140, x - 3 + 24
								* i, 40, 16);
					}
					int height = 30;
					GameView.AddTouch(g, 27, 119 - (frame_ % 20 / 5), x + 4
							+ 24 * i - 15, 60, height,
							0x20000 | i, TouchOption.Create()
									.ExtendValues(0x10010)
									.Margin(50, -10, 0, 0));
					GameView.AddTouch(g, 28, 168 + (frame_ % 20 / 5), x + 4
							+ 24 * i - 15, 60, height,
							0x20000 | i, TouchOption.Create()
									.ExtendValues(0x10012)
									.Margin(10, 50, 0, 0));
					// The displayed value is base plus pending points, capped at 999.
					apdat_.DrawNumImage(g, 6, main.AppData.ClampMax(param[tbonus] + temp_paramArray[tbonus], 999), 172,
							x + 24 * i);
					if (temp_paramArray[tbonus] > 0)
					{
						str = string.Empty + temp_paramArray[tbonus];
						// The pending-points badge moves left 8 pixels per digit. "5" places it at
						// 196 and "12" at 188.
						point = 204 - StringEx.Length(str) * 8;
						apdat_.DrawSeb(g, point, x + 24 * i,
								apdat_.resCom2_.seb[21], apdat_.resCom2_.img[43],
								10);
						apdat_.DrawNumImage(g, 21, (temp_paramArray[tbonus]),
								215, x + 24 * i);
					}
				}
				#endregion
				#region 縦線で3つのボーナスの説明の区切り
				x = 165;
				int type = 0;
				// A select_ at or beyond the element count means the completion row, shown as type
				// -1. Only types 0, 1, 4 and -1 have a description, so other types leave the line
				// empty.
				if (select_ < TBONUS_ELEMENT_ID.Length)
				{
					type = TBONUS_ELEMENT_ID[select_];
				}
				else
				{
					type = -1;
				}
				g.SetColor(Graphics.GetColorOfRGB(197, 227, 243));
				g.DrawLine(19, x, 221, x);
				{
					StringBuffer sb = new StringBuffer();
					if (type == 0)
					{
						sb.Append("多くの商品が売れやすくなります");
					}
					else if (type == 1)
					{
						sb.Append("来客数に影響します");
					}
					else if (type == 4)
					{
						sb.Append("在庫があると品切れになりにくい");
					}
					else if (type == -1)
					{
						sb.Append("ﾎﾞｰﾅｽ配分を終了します");
					}
					g.SetColor(SC_WINDOW_GRAY);
					g.DrawString(sb.ToString(), 120, x + 5, 2);
				}
				#endregion
				#region 完了
				x = 188;
				g.SetColor(SC_WINDOW_SELECT);
				// Length + 1 - 1 equals the element count, so this is the completion row, one past
				// the last bonus row.
				if (select_ == TBONUS_ELEMENT_ID.Length + 1 - 1)
				{
					g.FillRect(101, x, 40, 16);
				}
				GameView.AddTouch(g, 11, 80, x - 2, (90 - 10) + (10), (16 + 4),
						0x20002);
				g.DrawRect(101, x, 40, 16);
				g.SetColor(0, 0, 0);
				str = "完了";

				// en-US draws the completion label with the ",-4" format.
				if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
				{
					g.DrawString(LF(",-4"), str, 120 - 10, x + 3);
				}
				else
				{
					g.DrawString(str, 120 - 10, x + 3);
				}
				if (select_ == TBONUS_ELEMENT_ID.Length + 1 - 1)
				{
					apdat_.resCom2_.seb[0].Draw(g, 145, x + 8,
							apdat_.resCom2_.img);
				}
				#endregion
				#endregion
			}
			else if (type_ == TYPE_SKILL_ALL)
			{
				apdat_.DrawWindow(g, 222, 170, 0, "ｽｷﾙ一覧");
				apdat_.DrawBox(g, 17, 55, 224, 168);
				#region 表示
				int y = 65;
				Service info = null;
				// Up to 6 skills are shown from scrollValue_. Names and counts turn gray when
				// item_numHave for that id is 0.
				for (int i = 0; i < 6; i++)
				{
					int now_sel = scrollValue_ + i;
					if (now_sel >= service_v.Size())
					{
						break;
					}
					info = ((Service)service_v.ElementAt(now_sel));
					g.SetColor(SC_WINDOW_GRAY);
					g.DrawString("No," + (info.id_ + 1), 30, y + i * 16 + 1);
					// The icon frame is picked by kind_: the source x is 16 × (kind_ + 1).
					g.DrawImage(apdat_.resCom2_.img[24], 66, y + i
							* 16 - 2, 16 * (info.kind_ + 1), 0, 16, 16);
					if (i == select_ - scrollValue_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(82, y + i * 16 - 2, 137, 16);
					}
					int service_id = info.id_;
					if (p_data.item_numHave[service_id] != 0)
					{
						g.SetColor(SC_WINDOW_BLACK);
					}
					else
					{
						g.SetColor(SC_WINDOW_GRAY);
					}
					g.DrawString(info.name_, 88, y + i * 16);
					g.DrawString(p_data.item_numHave[service_id] + "個", 212, y + i
							* 16 + 1, 4);
				}
				// Details are drawn only when select_ points inside the list. GetItemSub compares
				// the selected skill with serviceSelect_equip and returns the three values drawn
				// in the bottom columns.
				if (select_ < service_v.Size())
				{

					info = ((Service)service_v.ElementAt(select_));
					Service equip = serviceSelect_equip;
					int[] param = GetItemSub(info, equip);
					y = 172;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(info.explain_, 120, y, 2);
					y += 17;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("品質", 14, y);
					g.DrawString("話題", 85, y);
					g.DrawString("在庫", 156, y);
					g.SetColor(SC_WINDOW_BLACK);
					Draw_equipParam(g, 73, y + 1, param[0]);
					Draw_equipParam(g, 144, y + 1, param[1]);
					Draw_equipParam(g, 227, y + 1, param[2]);
				}
				// スクロールバー
				int view_x = 225;
				int view_y = 57;
				// The scroll bar uses maximum Size-1 with 6 visible rows, matching the row loop
				// above.
				apdat_.DrawVerticalScroll2(g, view_x, view_y, 4, 110, scrollValue_,
						service_v.Size() - 1, 6);
				// 選択カーソル
				int select_line = select_ - scrollValue_;
				apdat_.resCom2_.seb[0].Draw(g, 220, 71 + select_line * 16,
						apdat_.resCom2_.img);
				#endregion
			}
			else
			{
				// Any type_ not handled here is passed on to DrawSkillEquip.
				DrawSkillEquip(g);
			}
		}
	}
}
