/*
 * Draws the tenant information window for SubForm, with the layout chosen by type_.
 * TYPE_TENANT_INFO draws nothing here. TYPE_TENANT_INFO_2 shows a paged view of the placed tenant
 * in SubForm.tenant. TYPE_TENANT_INFO_BUILD previews SubForm.temp_model before it is placed, and
 * any other type is passed to DrawTenantLists. In the paged view, page_ 0 shows stats and the last
 * page shows a monthly profit graph, where select_ picks the report year and value1_ the month.
 * The pages between them are drawn by Draw_tenantBonusInfo. frame_ drives the small bobbing
 * animations.
 */
using main;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.util;
using MyModel.Enum;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		private void DrawTenantInfo(Graphics g)
		{
			if (this.type_ == TYPE_TENANT_INFO)
			{
			}
			else if (this.type_ == TYPE_TENANT_INFO_2)
			{
				// One stats page, one graph page, plus one bonus page per six entries, and never
				// fewer than one bonus page. For example, 7 entries give (6)/6+1+2 = 4 pages,
				// while 0 entries give (-1)/6 = 0 under C# truncation, so 3 pages.
				int pageCount = (SubForm.tBonusInfo_v.Size() - 1) / 6 + 1 + 2;
				this.apdat_.DrawWindow(g, 222, 183, 0, MyFormBase.LT("ﾃﾅﾝﾄ情報") + " " + (this.page_ + 1) + "/" + pageCount);
				this.apdat_.DrawBox(g, 17, 68, 224, 191);
				if (this.page_ == 0)
				{
					this.apdat_.DrawBox2(g, 20, 116, 221, 173, 0);
				}
				data_kasa.TenantData tenantData = SubForm.tenant.tenantData;
				// The two arrow touch areas appear only on the graph page. They sit either side of
				// x = 120, and frame_ % 20 / 5 cycles 0..3, so both arrows drift outward and snap
				// back every 20 frames.
				if (this.page_ == pageCount - 1)
				{
					surface.GameView.AddTouch(g, 1, 120 - SubForm.ARROW_WIDTH - 6 - this.frame_ % 20 / 5, 35, this.apdat_.resCom2_.seb[11], 3, 16);
					surface.GameView.AddTouch(g, 1, 120 + SubForm.ARROW_WIDTH + 3 + this.frame_ % 20 / 5, 35, this.apdat_.resCom2_.seb[11], 2, 18);
				}
				if (this.page_ == 0)
				{
					this.SetSoftLabel(string.Empty, main.AppData.softLabels_[3], null, null);
				}
				// These soft-label checks use fixed page numbers rather than pageCount. Page 2 is
				// therefore the graph page when there are 3 pages, and a bonus page otherwise.
				if (this.page_ == 1)
				{
					this.SetSoftLabel(string.Empty, main.AppData.softLabels_[3], null, null);
				}
				if (this.page_ == 2)
				{
					this.SetSoftLabel(main.AppData.softLabels_[49], main.AppData.softLabels_[3], null, null);
				}
				// num2 is the y of the header row shared by all page layouts.
				int num2 = 52;
				int num4;
				if (this.page_ == 0)
				{
					// Stats header: floor, tenant name, level icon and number, and shop number at
					// the right.
					num2 = 52;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					string text = string.Empty;
					// Floors at 5 and above are above ground. Floor 7 gives 7-5+1 = "3F", and
					// floor 3 gives 5-3 = "B2F". Only the non-Japanese branch goes through LT for
					// the above-ground pattern.
					if (SubForm.tenant.floor >= 5)
					{
						text = StringUtil.Replace((!MyFormBase.Jp()) ? MyFormBase.LT("<0>階") : "<0>F", java.lang.JString.ValueOf(SubForm.tenant.floor - 5 + 1));
					}
					else
					{
						text = StringUtil.Replace((!MyFormBase.Jp()) ? MyFormBase.LT("B<0>F") : "B<0>F", java.lang.JString.ValueOf(5 - SubForm.tenant.floor));
					}
					int size = 0;
					int yOffset = 0;
					Font font = new Font();
					// For zh-CN the floor label is drawn with a 7-size font, 3 px lower. The old
					// size is saved first so it can be restored at the next check, before the name
					// is drawn.
					if (Language.GetLanguageCode() == "zh-CN")
					{
						size = font.GetSize();
						font.SetSize(7, true);
						g.SetFont(font);
						yOffset = 3;
					}
					g.DrawString(this.LF(",-7,"), text, 28f, (float)(num2 + yOffset));
					if (Language.GetLanguageCode() == "zh-CN")
					{
						font.SetSize(size, true);
						g.SetFont(font);
					}
					g.DrawString(string.Empty + SubForm.tenant.chip_tenant.name_, 47f, (float)num2);
					g.DrawImage(this.apdat_.resCom2_.img[17], 137f, (float)(num2 - 1));
					// tenant_lv is zero-based, so it is shown plus one, as is number_shop below.
					this.apdat_.DrawNumImage(g, 6, (long)(tenantData.tenant_lv + 1), 154, num2, 0, 17);
					g.DrawString(this.LF(",+8"), StringUtil.Replace(MyFormBase.LT("<0>号店"), java.lang.JString.ValueOf(SubForm.tenant.tenantData.number_shop + 1)), 214f, (float)num2, 4);
				}
				else if (this.page_ == 0 || this.page_ == pageCount - 1)
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					string[] array = new string[]
					{
						"今年",
						"去年",
						"2年前"
					};
					// select_ indexes both this year label and the first dimension of the report
					// arrays. It must stay within 0..2.
					g.DrawString(this.LF(",-10"), array[this.select_], 29f, (float)num2);
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					g.DrawString("月間利益", 81f, (float)num2);
					// The selected month's profit is income minus expenses for that year and
					// month. A negative value switches the pen to red.
					int monthProfit = tenantData.report_month_plus[this.select_][this.value1_] - tenantData.report_month_minus[this.select_][this.value1_];
					if (monthProfit >= 0)
					{
						g.SetColor(SubForm.SC_WINDOW_BLACK);
					}
					else
					{
						g.SetColor(SubForm.SC_WINDOW_RED);
					}
					g.DrawString(MyFormBase.YEN("万", (long)monthProfit), 220f, (float)num2, 4);
				}
				else
				{
					// Bonus pages only get this column header here. Their rows come from
					// Draw_tenantBonusInfo further down.
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					g.DrawString("ﾎﾞｰﾅｽ名", 39f, (float)num2);
					g.DrawString("効果", 159f, (float)num2);
				}
				int num7 = 0;
				if (this.page_ == 0)
				{
					// The tenant image is clipped to a 64x32 box at (33,79) and centred by its
					// width in cells. A width of 1 gives a 16 px offset and 2 gives 0. A width of
					// 3 gives -16, clamped to 0, so wide images start at the left and are cut off
					// by the clip.
					int num8 = 33;
					int num9 = 79;
					g.SetClip(num8, num9, 64f, 32f);
					num7 = 32 - 32 * SubForm.tenant.size_yoko[0] / 2;
					if (num7 < 0)
					{
						num7 = 0;
					}
					g.DrawImage(this.apdat_.resCom_.img[SubForm.tenant.chip_tenant.img_], (float)(num8 + num7), (float)num9);
					g.ClearClip();
					num7 = 129;
					num4 = 97;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					this.apdat_.DrawSeb(g, num7, num4 - 9, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 2);
					// Outside Japanese, a zero UsdConvertRate setting draws the income multiplied
					// by ten. In that case the number's x offset is 65 instead of 57.
					if (!MyFormBase.Jp())
					{
						if (this.apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
						{
							this.apdat_.DrawMoneyNumImage(g, 6, (long)(tenantData.GetIncome() * 10), num7 + 65, num4 - 9, 0, 20);
						}
						else
						{
							this.apdat_.DrawMoneyNumImage(g, 6, (long)tenantData.GetIncome(), num7 + 65, num4 - 9, 0, 20);
						}
					}
					else
					{
						this.apdat_.DrawMoneyNumImage(g, 6, (long)tenantData.GetIncome(), num7 + 57, num4 - 9, 0, 20);
					}
					// ChTenantBonus marks a stat with the same badge sprite when its index
					// applies: 2 for income here, then 0 for quality, 4 for stock and 3 for
					// upkeep.
					if (this.ChTenantBonus(tenantData, 2))
					{
						this.apdat_.DrawSeb(g, num7 + 77, num4 - 9, this.apdat_.resCom2_.seb[23], this.apdat_.resCom2_.img[46], 0);
					}
					num4 = 125;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					this.apdat_.DrawSeb(g, 29, num4 + 2, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 1);
					this.apdat_.DrawNumImage(g, 6, (long)tenantData.GetQuality(), 94, num4 + 2, 0, 20);
					if (this.ChTenantBonus(tenantData, 0))
					{
						this.apdat_.DrawSeb(g, 96, num4 + 2, this.apdat_.resCom2_.seb[23], this.apdat_.resCom2_.img[46], 0);
					}
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					this.apdat_.DrawSeb(g, 123, num4 + 2, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 3);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(this.p_data.GetTopicStr(tenantData.GetTopic()), 186f, (float)(num4 + 1), 2);
					num7 = 29;
					num4 = 160;
					this.apdat_.DrawSeb(g, num7, num4 - 9, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 5);
					// The stock numbers are drawn 11 px above the gauge row, and the following +=
					// 11 returns to that row for the gauge.
					num4 -= 11;
					this.apdat_.DrawNumImage(g, 6, (long)tenantData.stock, num7 + 54, num4, 0, 20);
					this.apdat_.DrawSeb(g, num7 + 54, num4 + 1, this.apdat_.resCom2_.seb[6], this.apdat_.resCom2_.img[5], 15);
					this.apdat_.DrawNumImage(g, 6, (long)tenantData.GetStock_max(), num7 + 85, num4, 0, 20);
					if (this.ChTenantBonus(tenantData, 4))
					{
						this.apdat_.DrawSeb(g, num7 + 87, num4, this.apdat_.resCom2_.seb[23], this.apdat_.resCom2_.img[46], 0);
					}
					num4 += 11;
					this.apdat_.DrawSeb(g, num7 + 25, num4, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 8);
					// The gauge fill width is the current stock scaled into 0..60 px against
					// GetStock_max, drawn from a 2 px high strip of img[80].
					int width = game_kasa.GameUtil.RateConvert(tenantData.stock, 0, tenantData.GetStock_max(), 0, 60, true);
					g.DrawImage(this.apdat_.resCom2_.img[80], (float)(num7 + 25), (float)num4, 1, 22, width, 2);
					num4 = 160;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					this.apdat_.DrawSeb(g, 123, num4 - 9, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 4);
					if (!MyFormBase.Jp())
					{
						if (this.apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
						{
							this.apdat_.DrawMoneyNumImage(g, 6, (long)(tenantData.GetUpkeep() * 10), 191, num4 - 9, 0, 20);
						}
						else
						{
							this.apdat_.DrawMoneyNumImage(g, 6, (long)tenantData.GetUpkeep(), 191, num4 - 9, 0, 20);
						}
					}
					else
					{
						this.apdat_.DrawMoneyNumImage(g, 6, (long)tenantData.GetUpkeep(), 191, num4 - 9, 0, 20);
					}
					if (this.ChTenantBonus(tenantData, 3))
					{
						this.apdat_.DrawSeb(g, 211, num4 - 9, this.apdat_.resCom2_.seb[23], this.apdat_.resCom2_.img[46], 0);
					}
					// At the last level a fixed message replaces the next-level counter.
					if (tenantData.tenant_lv + 1 == data_kasa.TenantData.LV_MAX)
					{
						num4 = 176;
						g.SetColor(SubForm.SC_WINDOW_BLACK);
						g.DrawString("最大Lvです", 120f, (float)num4, 2);
					}
					else
					{
						int id_ = SubForm.tenant.chip_tenant.id_;
						// Customers still needed is the threshold for the current level minus
						// customers served so far.
						int customersLeft = SubForm.tenant.chip_tenant.GetNumNextLvUp(tenantData.tenant_lv) - tenantData.tenant_numCustomer;
						num4 = 176;
						// num9 is reused here as an x shift of 30 px for Korean. en-US omits the
						// leading label sprite and keeps only the number and trailing label.
						num9 = 0;
						if (Language.GetLanguageCode() == "ko")
						{
							num9 = 30;
						}
						if (Language.GetLanguageCode() != "en-US")
						{
							this.apdat_.DrawSeb(g, 72 + num9, num4, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 6);
						}
						g.SetColor(SubForm.SC_WINDOW_BLACK);
						g.DrawString(string.Empty + customersLeft, (float)(118 + num9), (float)(num4 - 1), 4);
						this.apdat_.DrawSeb(g, 120 + num9, num4, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 7);
					}
				}
				else if (this.page_ == 0 || this.page_ == pageCount - 1)
				{
					// Graph frame: the plot area spans y 78..158, and the strip image sits under
					// the line at y 159.
					num7 = 27;
					num4 = 77;
					g.SetColor(Graphics.GetColorOfRGB(142, 204, 206));
					g.DrawRect(23f, 77f, 193f, 103f);
					g.DrawLine(23f, 159f, 216f, 159f, 1f);
					g.DrawImage(this.apdat_.resCom2_.img[23], 24f, 160f);
					g.SetColor(Graphics.GetColorOfRGB(241, 241, 241));
					g.FillRect(24f, 78f, 192f, 81f);
					int num11 = 0;
					// This loop writes each month's profit for the selected year into
					// tenantData.report_benefit_month. The tenant's array is therefore overwritten
					// on every draw of this page.
					for (int i = 0; i < tenantData.report_benefit_month.Length; i++)
					{
						tenantData.report_benefit_month[i] = tenantData.report_month_plus[this.select_][i] - tenantData.report_month_minus[this.select_][i];
						num11 += tenantData.report_benefit_month[i];
					}
					int num12 = 0;
					// num12 is the largest absolute monthly profit. It is the full scale for every
					// bar and line point, so the biggest month fills the sprite height.
					for (int j = 0; j < tenantData.report_benefit_month.Length; j++)
					{
						if (num12 < java.lang.JMath.Abs(tenantData.report_benefit_month[j]))
						{
							num12 = java.lang.JMath.Abs(tenantData.report_benefit_month[j]);
						}
					}
					int num14 = 0;
					int num13 = 0;
					int num15 = 0;
					Image image = this.apdat_.resCom2_.img[22];
					int height = image.GetHeight();
					g.SetColor(Graphics.GetColorOfRGB(34, 93, 170));
					// Each month takes a 16 px column. Profit uses the sprite's first 9 px column
					// and loss the next (num14 * 9). Bar height is the scaled absolute value,
					// drawn bottom-aligned at num4 + 2 + height, with a 3x3 dot marking the top.
					for (int k = 0; k < tenantData.report_benefit_month.Length; k++)
					{
						if (tenantData.report_benefit_month[k] >= 0)
						{
							num14 = 0;
						}
						else
						{
							num14 = 1;
						}
						num13 = game_kasa.GameUtil.RateConvert(java.lang.JMath.Abs(tenantData.report_benefit_month[k]), 0, num12, 0, height, true);
						g.DrawImage(image, (float)(num7 + 16 * k), (float)(num4 + 2 + height - num13), num14 * 9, 0, 9, num13);
						g.FillRect((float)(num7 + 16 * k + 3), (float)(num4 + 2 + height - num13 - 1), 3f, 3f);
						// Each column is also a touch area whose id carries the month index k in
						// its low bits, so a tap can select that month.
						surface.GameView.AddTouch(g, 29, num7 + 16 * k, num4 + 2, 16, height, 917504 | k);
					}
					g.SetColor(Graphics.GetColorOfRGB(167, 205, 255));
					// A line joins the tops of consecutive bars, one segment fewer than months.
					// Absolute values are used, so losses rise like profits and differ only in bar
					// sprite.
					for (int l = 0; l < tenantData.report_benefit_month.Length - 1; l++)
					{
						num13 = game_kasa.GameUtil.RateConvert(java.lang.JMath.Abs(tenantData.report_benefit_month[l]), 0, num12, 0, height, true);
						num15 = game_kasa.GameUtil.RateConvert(java.lang.JMath.Abs(tenantData.report_benefit_month[l + 1]), 0, num12, 0, height, true);
						g.DrawLine((float)(num7 + 3 + 16 * l), (float)(num4 + 2 + height - num13), (float)(num7 + 3 + 16 * (l + 1)), (float)(num4 + 2 + height - num15), 1f);
					}
					int num16 = 70;
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
					// num17 cycles 0..6 over 12 frames, bobbing the marker above the selected
					// month value1_ at x = 29 + 16 * value1_.
					int num17 = 7 * (this.frame_ % 12) / 12;
					g.DrawImage(this.apdat_.resCom2_.img[26], (float)(29 + this.value1_ * 16), (float)(num16 + num17));
				}
				else
				{
					this.Draw_tenantBonusInfo(g);
				}
				// Footer row y, shared by the stats command button and the yearly total.
				num4 = 194;
				if (this.page_ == 0)
				{
					string text2 = "ｻｰﾋﾞｽの導入";
					// DrawCommand returns the drawn button's x, y, width and height, which become
					// its touch rectangle.
					int[] array2 = this.DrawCommand(g, text2, 120, num4 + 1, 2, true, 1, true);
					surface.GameView.AddTouch(g, 2, array2[0], array2[1], array2[2], array2[3], 0, bririlin.unity.surface.TouchOption.Create(2));
				}
				else if (this.page_ == 0 || this.page_ == pageCount - 1)
				{
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString("年間利益", 81f, (float)num4);
					// The yearly total for select_ turns red when negative, like the monthly
					// value.
					if (tenantData.GetReportYear(this.select_) >= 0)
					{
						g.SetColor(SubForm.SC_WINDOW_BLACK);
					}
					else
					{
						g.SetColor(SubForm.SC_WINDOW_RED);
					}
					g.DrawString(MyFormBase.YEN("万", (long)tenantData.GetReportYear(this.select_)), 220f, (float)num4, 4);
				}
				int x = 226;
				int y = 70;
				// The scroll indicator shows page_ out of pageCount - 1, so the last page sits at
				// the bottom of the track.
				this.apdat_.DrawVerticalScrollPage(g, x - 2, y, 6, 119, this.page_, pageCount - 1, 1);
			}
			else if (this.type_ == TYPE_TENANT_INFO_BUILD)
			{
				// The preview title has no page count, and the level is always shown as 1.
				this.apdat_.DrawWindow(g, 222, 183, 0, "ﾃﾅﾝﾄ情報");
				this.apdat_.DrawBox(g, 17, 68, 224, 191);
				if (this.page_ == 0)
				{
					this.apdat_.DrawBox2(g, 20, 116, 221, 173, 0);
				}
				data_kasa.ChipModel temp_model = SubForm.temp_model;
				// Base parameters for level 0. Index 0 is drawn as quality and index 3 as upkeep
				// below.
				int[] tenantBaseParam = this.GetTenantBaseParam(temp_model, 0);
				int num18 = 52;
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString(string.Empty + temp_model.name_, 47f, (float)num18);
				g.DrawImage(this.apdat_.resCom2_.img[17], 137f, (float)(num18 - 1));
				this.apdat_.DrawNumImage(g, 6, 1L, 154, num18, 0, 17);
				if (this.page_ == 0)
				{
					int num19 = 33;
					int num20 = 79;
					g.SetClip(num19, num20, 64f, 32f);
					// Same width-based centring and clamp as the placed tenant, but using the
					// model's size_yoko_.
					int num21 = 32 - 32 * temp_model.size_yoko_ / 2;
					if (num21 < 0)
					{
						num21 = 0;
					}
					// num18 is reused as a vertical offset for the sprite cases below.
					num18 = 0;
					// Model id 0 uses a fixed image shifted 8 px down. Types 2, 3 and 4 draw from
					// sprite sets, and everything else draws img_ directly.
					if (temp_model.id_ == 0)
					{
						g.DrawImage(this.apdat_.resCom_.img[8], (float)(num19 + num21), (float)(num20 + 8));
					}
					else if (temp_model.type_ == 2)
					{
						int[] array3 = null;
						if (temp_model.id_ == 1)
						{
							array3 = this.apdat_.resCom_.seb[2].GetSprite(0, 0);
							// Sprites are centred in the 64x32 box from their width [4] and height
							// [5]. A 40x20 sprite gives offsets 32-20 = 12 and 16-10 = 6.
							num21 = 32 - array3[4] / 2;
							num18 = 16 - array3[5] / 2;
							this.apdat_.resCom_.seb[2].DrawFrame(g, num19 + num21, num20 + num18, this.apdat_.resCom_.img, 0, -1);
						}
						if (temp_model.id_ == 2)
						{
							array3 = this.apdat_.resCom_.seb[3].GetSprite(0, 0);
							num21 = 32 - array3[4] / 2;
							num18 = 16 - array3[5] / 2;
							this.apdat_.resCom_.seb[3].DrawFrame(g, num19 + num21, num20 + num18, this.apdat_.resCom_.img, 0, -1);
						}
					}
					else if (temp_model.type_ == 3)
					{
						int[] array4 = null;
						array4 = this.apdat_.resCom_.seb[1].GetSprite(0, 0);
						num21 = 32 - array4[4] / 2;
						num18 = 16 - array4[5] / 2;
						this.apdat_.resCom_.seb[1].DrawFrame(g, num19 + num21, num20 + num18, this.apdat_.resCom_.img, 0, -1);
					}
					else if (temp_model.type_ == 4)
					{
						// Type 4 draws frame 1 at the box's top with only the width-based offset.
						this.apdat_.resCom_.seb[4].DrawFrame(g, num19 + num21, num20, this.apdat_.resCom_.img, 1, -1);
					}
					else
					{
						g.DrawImage(this.apdat_.resCom_.img[temp_model.img_], (float)(num19 + num21), (float)num20);
					}
					g.ClearClip();
					num21 = 129;
					num18 = 97;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					this.apdat_.DrawSeb(g, num21, num18 - 9, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 2);
					if (!MyFormBase.Jp())
					{
						if (this.apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
						{
							// Income follows the same ×10 rule as the placed tenant, but at x
							// offset 57 in every language.
							this.apdat_.DrawMoneyNumImage(g, 6, (long)(SubForm.temp_model.income_[0] * 10), num21 + 57, num18 - 9, 0, 20);
						}
						else
						{
							this.apdat_.DrawMoneyNumImage(g, 6, (long)SubForm.temp_model.income_[0], num21 + 57, num18 - 9, 0, 20);
						}
					}
					else
					{
						this.apdat_.DrawMoneyNumImage(g, 6, (long)SubForm.temp_model.income_[0], num21 + 57, num18 - 9, 0, 20);
					}
					num18 = 125;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					this.apdat_.DrawSeb(g, 29, num18 + 2, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 1);
					this.apdat_.DrawNumImage(g, 6, (long)tenantBaseParam[0], 94, num18 + 2, 0, 20);
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					this.apdat_.DrawSeb(g, 123, num18 + 2, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 3);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(this.p_data.GetTopicStr(SubForm.temp_model.topic_[0]), 186f, (float)(num18 + 1), 2);
					num21 = 29;
					num18 = 160;
					this.apdat_.DrawSeb(g, num21, num18 - 9, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 5);
					num18 -= 11;
					// Before placement, current and maximum stock are both stock_[0], so the gauge
					// below is always drawn full.
					this.apdat_.DrawNumImage(g, 6, (long)SubForm.temp_model.stock_[0], num21 + 54, num18, 0, 20);
					this.apdat_.DrawSeb(g, num21 + 54, num18 + 1, this.apdat_.resCom2_.seb[6], this.apdat_.resCom2_.img[5], 15);
					this.apdat_.DrawNumImage(g, 6, (long)SubForm.temp_model.stock_[0], num21 + 85, num18, 0, 20);
					num18 += 11;
					this.apdat_.DrawSeb(g, num21 + 25, num18, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 8);
					int width2 = game_kasa.GameUtil.RateConvert(SubForm.temp_model.stock_[0], 0, SubForm.temp_model.stock_[0], 0, 60, true);
					g.DrawImage(this.apdat_.resCom2_.img[80], (float)(num21 + 25), (float)num18, 1, 22, width2, 2);
					num18 = 160;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					this.apdat_.DrawSeb(g, 123, num18 - 9, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 4);
					if (!MyFormBase.Jp())
					{
						if (this.apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0)
						{
							this.apdat_.DrawMoneyNumImage(g, 6, (long)(tenantBaseParam[3] * 10), 191, num18 - 9, 0, 20);
						}
						else
						{
							this.apdat_.DrawMoneyNumImage(g, 6, (long)tenantBaseParam[3], 191, num18 - 9, 0, 20);
						}
					}
					else
					{
						this.apdat_.DrawMoneyNumImage(g, 6, (long)tenantBaseParam[3], 191, num18 - 9, 0, 20);
					}
					// The next-level requirement is for level 0, with no customers yet, and uses
					// the same Korean shift and en-US label rule as the placed tenant.
					int numNextLvUp = temp_model.GetNumNextLvUp(0);
					num18 = 176;
					int num22 = 0;
					if (Language.GetLanguageCode() == "ko")
					{
						num22 = 30;
					}
					if (Language.GetLanguageCode() != "en-US")
					{
						this.apdat_.DrawSeb(g, 72 + num22, num18, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 6);
					}
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(string.Empty + numNextLvUp, (float)(118 + num22), (float)(num18 - 1), 4);
					this.apdat_.DrawSeb(g, 120 + num22, num18, this.apdat_.resCom2_.seb[42], this.apdat_.resCom2_.img[80], 7);
				}
				num18 = 194;
			}
			else
			{
				// Every other type is drawn as the tenant list.
				this.DrawTenantLists(g);
			}
		}
	}
}
