/*
 * Draws the tenant skill screens, selected by type_: the skill-equip list with its equip-change
 * animation, the shop top menu, the tenant and special-floor purchase lists, the skill-get notice
 * and the service-introduce confirmation. DrawSkillEquip handles the two equip states and passes
 * any other type_ to DrawSkillShop, which passes whatever it does not handle to
 * DrawServicesCustomers, so the three form one dispatch chain. The methods only read shared form
 * state (tenant, select_, scrollValue_, tempAnime_cnt, frame_, the model_v and service_v lists)
 * and register touch areas while drawing. A few fields are also written here: value_reset,
 * scrollValue_ and select_ in the list screens, and huwatype_.
 */
using System;
using System.Text;
using main;
using bririlin.unity.ui;
using data_kasa;

namespace form
{
    public partial class SubForm : main.MyFormBase
    {
        /// <summary>
        /// Draws the skill-equip list and the equip-change animation. Every other type_ falls
        /// through to DrawSkillShop, and from there to DrawServicesCustomers.
        /// </summary>
        private void DrawSkillEquip(Graphics g)
		{
			if (type_ == TYPE_SKILL_EQUIP)
			{
				apdat_.DrawWindow(g, 222, 170, 0, "ｽｷﾙ装備");
				apdat_.DrawBox(g, 17, 74, 224, 176 - 8);
				TenantData data = tenant.tenantData;
				int py = 59;
				g.SetColor(SC_WINDOW_BLACK);
				string strfloor = string.Empty;
				// Floors from 5 upward count as above ground and lower ones as basements: floor 5
				// gives "1F", floor 7 gives "3F", floor 3 gives "B2F".
				if (tenant.floor >= 5)
				{
					strfloor = (tenant.floor - (5) + 1) + string.Empty;
				}
				else
				{
					strfloor = "B" + (5 - tenant.floor);
				}
				g.DrawString(strfloor + "F", 29, py);
				g.DrawString(string.Empty + tenant.chip_tenant.name_, 53, py);
				g.DrawImage(apdat_.resCom2_.img[17], 143, py - 1);
				apdat_.DrawNumImage(g, 6, data.tenant_lv + 1 + (0), 160, py, 0, 17);
				g.DrawString(bririlin.unity.util.StringUtil.Replace(MyFormBase.LT("<0>号店"), java.lang.JString.ValueOf(tenant.tenantData.number_shop + 1)), 215, py, 4);
				int oy = 83;
				// Slots fill a two-column grid of five rows, with x = i / 5 * 100 and y = i % 5 *
				// 16. Slot 7 lands in column 1 (x offset 100) on row 2 (y offset 32).
				for (int i = 0; i < data.num_serviceEquip; i++)
				{
					// For an empty slot (-1) the icon is taken from the first 16-pixel cell of the
					// icon sheet. For a filled slot it comes from the cell at 16 * (kind_ + 1), so
					// cell 0 is reserved for "no equipment".
					if (data.service_id[i] == -1)
					{
						g.DrawImage(apdat_.resCom2_.img[24], 24 + i / 5 * 100, oy + i % 5 * 16 - 2, 0, 0, 16, 16);
					}
					else
					{
						g.DrawImage(apdat_.resCom2_.img[24], 24 + i / 5 * 100, oy + i % 5 * 16 - 2, 16 * (apdat_.service[data.service_id[i]].kind_ + 1), 0, 16, 16);
					}
					if (i == select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(40 + i / 5 * 100, oy + i % 5 * 16 - 2, 80, 17);
					}
					if (data.service_id[i] == -1)
					{
						g.SetColor(SC_WINDOW_GRAY);
						g.DrawString("装備無し", 44 + i / 5 * 100, oy + i % 5 * 16);
					}
					else
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(apdat_.service[data.service_id[i]].name_, 44 + i / 5 * 100, oy + i % 5 * 16);
					}
				}
				// The cursor sprite uses the same column and row arithmetic as the list, so it
				// follows select_ across both columns.
				apdat_.resCom2_.seb[0].Draw(g, 122 + select_ / 5 * 100, oy + 6 + (select_) % 5 * 16, apdat_.resCom2_.img, -1);
				oy = 172;
				// Only a filled slot shows its description and its quality, topic and stock
				// values. An empty slot shows the prompt to add equipment instead.
				if (data.service_id[select_] != -1)
				{
					int id = data.service_id[select_];
					Service s = apdat_.service[id];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(s.explain_, 120, oy, 2);
					oy += 17;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("品質", 14, oy);
					g.DrawString("話題", 85, oy);
					g.DrawString("在庫", 156, oy);
					g.SetColor(SC_WINDOW_BLACK);
					Draw_equipParam(g, 73, oy + 1, s.quality_);
					Draw_equipParam(g, 144, oy + 1, s.topic_);
					Draw_equipParam(g, 227, oy + 1, s.stockMax_);
				}
				else if (data.service_id[select_] == -1 && select_ < data.num_serviceEquip)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("決定ｷｰで装備を追加します。", 120, oy, 2);
				}
			}
			else if (type_ == TYPE_SKILL_EQUIPCHANGE)
			{
				apdat_.DrawWindow(g, 222, 145, 0, "装備変更");
				apdat_.DrawBox(g, 17, 68, 224, 189);
				int py = 73;
				Service newService = service_change;
				Service oldService = serviceSelect_equip;
				// powAry holds the change for quality, topic, stock max and upkeep, in that order.
				// The same indices are used in every phase below.
				int[] powAry = GetItemSub(newService, oldService);
				// The width of the whole line is the icon (19), the name at 6 pixels per byte, a
				// gap of 9 and a 60-pixel tail. It is centred on x = 120. A 10-byte name gives
				// 148, so drawing starts at x = 46.
				int all_width = 19 + java.lang.StringEx.GetBytes(newService.name_).Length * 6 + 9 + 60;
				int px = 120 - all_width / 2;
				g.DrawImage(apdat_.resCom2_.img[24], (float)px, (float)py, 16 * (newService.kind_ + 1), 0, 16, 16);
				px += 19;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(newService.name_, px, py + 3);
				px += java.lang.StringEx.GetBytes(newService.name_).Length * 6 + 9;
				g.DrawString("を装備した", px, py + 3);
				int px2 = 88;
				int py2 = 93;
				g.SetClip(px2, py2, 64, 32);
				// Centres the tenant image in a 64-pixel clip by its width in tiles. With integer
				// division, size 1 gives 16 and size 2 gives 0.
				px = 32 - 32 * tenant.size_yoko[0] / 2;
				g.DrawImage(apdat_.resCom_.img[tenant.chip_tenant.img_], (float)px2 + px, (float)py2);
				g.ClearClip();
				px = 35;
				py = 130;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("品質", px, py, 2);
				g.DrawString("話題", px, py + 18, 2);
				g.DrawString("在庫", px + 101, py, 2);
				g.DrawString("維持費", px + 101, py + 18, 2);
				py = 130;
				int left = px + 12 + 3 + 24;
				int left2 = px + 101 + 18 + 3 + 24;
				// equipChange_animeTime splits the current-value column into phases. Before [2] it
				// shows the current values, from [2] to [3] it uses ANIME_DISP_MODE_COUNTER with prog / prog_max
				// towards the target, and afterwards it shows the target values.
				if (tempAnime_cnt < equipChange_animeTime[2])
				{
					Draw_paramEffect(g, left, py, ANIME_DISP_MODE_NORMAL, tenant.tenantData.GetQuality(), null);
					Draw_paramEffect(g, left, py + 18, ANIME_DISP_MODE_NORMAL, tenant.tenantData.GetTopic(), null);
					Draw_paramEffect(g, left2, py, ANIME_DISP_MODE_NORMAL, tenant.tenantData.GetStock_max(), null);
					Draw_paramEffect(g, left2, py + 18, ANIME_DISP_MODE_NORMAL, tenant.tenantData.GetUpkeep(), null);
				}
				else if (tempAnime_cnt < equipChange_animeTime[3])
				{
					int prog = tempAnime_cnt - equipChange_animeTime[2];
					int prog_max = equipChange_animeTime[3] - equipChange_animeTime[2];
					// Each counter target is the base value from the getter with false plus the
					// delta, capped at 999. The final phase below uses the same expression, so the
					// counter ends on the value that is then shown still.
					Draw_paramEffect(g, left, py, ANIME_DISP_MODE_COUNTER, tenant.tenantData.GetQuality(), new int[] { prog, prog_max, AppData.ClampMax(tenant.tenantData.GetQuality(false) + powAry[0], 999) });
					Draw_paramEffect(g, left, py + 18, ANIME_DISP_MODE_COUNTER, tenant.tenantData.GetTopic(), new int[] { prog, prog_max, AppData.ClampMax(tenant.tenantData.GetTopic(false) + powAry[1], 999) });
					Draw_paramEffect(g, left2, py, ANIME_DISP_MODE_COUNTER, tenant.tenantData.GetStock_max(), new int[] { prog, prog_max, AppData.ClampMax(tenant.tenantData.GetStock_max(false) + powAry[2], 999) });
					Draw_paramEffect(g, left2, py + 18, ANIME_DISP_MODE_COUNTER, tenant.tenantData.GetUpkeep(), new int[] { prog, prog_max, AppData.ClampMax(tenant.tenantData.GetUpkeep(false) + powAry[3], 999) });
				}
				else
				{
					Draw_paramEffect(g, left, py, ANIME_DISP_MODE_NORMAL, AppData.ClampMax(tenant.tenantData.GetQuality(false) + powAry[0], 999), null);
					Draw_paramEffect(g, left, py + 18, ANIME_DISP_MODE_NORMAL, AppData.ClampMax(tenant.tenantData.GetTopic(false) + powAry[1], 999), null);
					Draw_paramEffect(g, left2, py, ANIME_DISP_MODE_NORMAL, AppData.ClampMax(tenant.tenantData.GetStock_max(false) + powAry[2], 999), null);
					Draw_paramEffect(g, left2, py + 18, ANIME_DISP_MODE_NORMAL, AppData.ClampMax(tenant.tenantData.GetUpkeep(false) + powAry[3], 999), null);
				}
				py = 130;
				// The delta column sits 27 pixels to the right of the value column.
				int left3 = px + 12 + 3 + 24 + 3 + 24;
				int left4 = px + 101 + 18 + 3 + 24 + 3 + 24;
				// Before equipChange_animeTime[0] no deltas are drawn at all.
				if (tempAnime_cnt < equipChange_animeTime[0])
				{
				}
				else if (tempAnime_cnt < equipChange_animeTime[1])
				{
					// During the jump phase the vertical position comes from the jump object's py
					// scaled down by 10000, offset from 138. Past the phase midpoint, movePy is
					// held at 130 or above, so the falling numbers come to rest on the row and do
					// not drop below it.
					int movePy = 130 + 8 - tempAnime_jampObj.py / 10000;
					if (tempAnime_cnt - equipChange_animeTime[0] > (equipChange_animeTime[1] - equipChange_animeTime[0]) / 2)
					{
						if (movePy > 130)
						{
							movePy = 130;
						}
					}
					// Here the single extra value is a clip line, 140 for the first row and 158
					// for the second. Passing it with CLIPLINE mode cuts the rising numbers at
					// that line.
					Draw_paramEffect(g, left3, movePy, ANIME_DISP_MODE_CLIPLINE, powAry[0], new int[] { py + 18 - 8 }, true, 21);
					Draw_paramEffect(g, left3, movePy + 18, ANIME_DISP_MODE_CLIPLINE, powAry[1], new int[] { py + 18 - (8) + (18) }, true, 21);
					Draw_paramEffect(g, left4, movePy, ANIME_DISP_MODE_CLIPLINE, powAry[2], new int[] { py + 18 - 8 }, true, 21);
					Draw_paramEffect(g, left4, movePy + 18, ANIME_DISP_MODE_CLIPLINE, powAry[3], new int[] { py + 18 - (8) + (18) }, true, 21);
				}
				else if (tempAnime_cnt < equipChange_animeTime[2])
				{
					Draw_paramEffect(g, left3, py, ANIME_DISP_MODE_NORMAL, powAry[0], null, true, 21);
					Draw_paramEffect(g, left3, py + 18, ANIME_DISP_MODE_NORMAL, powAry[1], null, true, 21);
					Draw_paramEffect(g, left4, py, ANIME_DISP_MODE_NORMAL, powAry[2], null, true, 21);
					Draw_paramEffect(g, left4, py + 18, ANIME_DISP_MODE_NORMAL, powAry[3], null, true, 21);
				}
				else if (tempAnime_cnt < equipChange_animeTime[3])
				{
					Draw_paramEffect(g, left3, py, ANIME_DISP_MODE_NORMAL, powAry[0], null, true, 21);
					Draw_paramEffect(g, left3, py + 18, ANIME_DISP_MODE_NORMAL, powAry[1], null, true, 21);
					Draw_paramEffect(g, left4, py, ANIME_DISP_MODE_NORMAL, powAry[2], null, true, 21);
					Draw_paramEffect(g, left4, py + 18, ANIME_DISP_MODE_NORMAL, powAry[3], null, true, 21);
				}
				else
				{
					Draw_paramEffect(g, left3, py, ANIME_DISP_MODE_NORMAL, powAry[0], null, true, 21);
					Draw_paramEffect(g, left3, py + 18, ANIME_DISP_MODE_NORMAL, powAry[1], null, true, 21);
					Draw_paramEffect(g, left4, py, ANIME_DISP_MODE_NORMAL, powAry[2], null, true, 21);
					Draw_paramEffect(g, left4, py + 18, ANIME_DISP_MODE_NORMAL, powAry[3], null, true, 21);
				}
				// Once equipChange_animeTime[4] is reached, a sprite blinks. frame_ % 40 > 20 is
				// true for 21 through 39, so it shows for 19 of every 40 frames.
				if (tempAnime_cnt >= equipChange_animeTime[4])
				{
					if (frame_ % 40 > 20)
					{
						apdat_.DrawSeb(g, 395 - 184, 181, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47], 0);
					}
				}
			}
			else
			{
				this.DrawSkillShop(g);
			}
			// err_line is set after every branch, including after DrawSkillShop returns.
			err_line = 299;
		}
		/// <summary>
		/// Draws the shop menu and purchase lists, the item notice and the service-introduce
		/// confirmation. Any other type_ goes to DrawServicesCustomers.
		/// </summary>
		private void DrawSkillShop(Graphics g)
		{
			// This font is read once here and used only in the introduce branch, to measure the
			// service name.
			bririlin.unity.ui.Font font = g.GetFont(null);
			if (type_ == TYPE_SKILL_BUY_TOP)
			{
				apdat_.DrawWindow(g, 210, 151, 0, "ﾊﾟﾝﾌﾟｷﾝ商会");
				apdat_.DrawBox(g, 20, 84, 222, 193);
				int py = 68;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("パンプキン商会", 120, py, 2);
				g.DrawImage(apdat_.resCom2_.img[101], 48, py - 3, 16, 0, 16, 19);
				py = 90 + 1;
				// The top menu always has four fixed entries. Only the entry at select_ gets the
				// highlight bar, the black text and the cursor sprite.
				for (int i = 0; i < 4; i++)
				{
					g.SetColor(Graphics.GetColorOfRGB(215, 205, 227));
					g.DrawRect(34, py + 24 * i, 176, 22f);
					g.SetColor(Graphics.GetColorOfRGB(239, 232, 248));
					g.FillRect(35, py + 1 + 24 * i, 175, 21);
					if (i == select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(70, py + 3 + 24 * i, 100, 17);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(SKILLBUYTOP_ELEMENTNAME[i], 120, py + 6 + 24 * i, 2);
						apdat_.resCom2_.seb[0].Draw(g, 175, py + 1 + 10 + 24 * i, apdat_.resCom2_.img, -1);
					}
					else
					{
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(SKILLBUYTOP_ELEMENTNAME[i], 120, py + 6 + 24 * i, 2);
					}
				}
			}
			else if (type_ == TYPE_SKILL_BUY)
			{
			}
			else if (type_ == TYPE_SKILL_BUY_TENANT)
			{
				apdat_.DrawWindow(g, 222, 200, 0, "ﾊﾟﾝﾌﾟｷﾝ商会");
				apdat_.DrawBox(g, 17, 54, 224, 201);
				int dx = 0;
				int dy = 0;
				int textWidth = 0;
				string mess = string.Empty;
				dy = 41;
				g.SetColor(SC_WINDOW_BLACK);
				// mess is empty here, so the length term adds nothing and textWidth equals
				// 43.
				textWidth = 43 + (mess.Length) * 8;
				dx = 120 - textWidth / 2;
				g.DrawString(LF(",-20"), "現在", dx, dy);
				dx += 27;
				g.DrawImage(apdat_.resCom2_.img[14], dx, dy - 2, 0, 0, 15, 15);
				dx += 18;
				apdat_.DrawNumImage(g, 6, p_data.num_heart, dx, dy + 1);
				// value_reset is a one-shot request. The first draw after it is set moves
				// scrollValue_ and select_ back to the top, then clears the flag.
				if (value_reset)
				{
					scrollValue_ = 0;
					select_ = 0;
					value_reset = false;
				}
				dx = 30;
				dy = 58;
				data_kasa.ChipModel tempModel = null;
				// Up to four rows are drawn, starting at scrollValue_. The loop stops early when
				// the list runs out. A row is highlighted when its visible position equals select_
				// - scrollValue_.
				for (int i = 0; i < 4; i++)
				{
					int num = scrollValue_ + i;
					if (num >= model_v.Size())
					{
						break;
					}
					tempModel = (data_kasa.ChipModel)model_v.ElementAt(num);
					if (i == select_ - scrollValue_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(dx + 64, dy + 35 * i, 83, 15);
					}
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(tempModel.name_, dx + 64 + 3, dy + 35 * i + 1);
					int sizeYoko = tempModel.size_yoko_;
					// Centres the model image in a 64-pixel cell. Wide models give a negative
					// offset, which is clamped to 0 so they start at the left edge of the clip.
					int px2 = 32 - 32 * sizeYoko / 2;
					if (px2 < 0)
					{
						px2 = 0;
					}
					int py = 0;
					g.ClipRect(dx, dy + 35 * i, 64f, 32f, true);
					g.DrawImage(apdat_.resCom_.img[tempModel.img_], dx + px2, dy + py + 35 * i);
					g.PopClip();
					// The size badge is chosen by row from its sprite sheet: 11 * (size_yoko_ -
					// 1), so size 1 uses the top row.
					g.DrawImage(apdat_.resCom2_.img[25], dx - 4, dy + 22 + 35 * i, 0, 11 * (tempModel.size_yoko_ - 1), 24, 11);
					bool shareOk = false;
					// A model counts as shareable when its id_ appears anywhere in
					// AppData.shareBlockTenantID. Shareable models show a message in place of a
					// price.
					for (int ii = 0; ii < AppData.shareBlockTenantID.Length; ii++)
					{
						if (AppData.shareBlockTenantID[ii] == tempModel.id_)
						{
							shareOk = true;
						}
					}
					if (shareOk)
					{
						// A nonzero sysSave_.ints[16] selects the free-purchase text. Zero selects
						// the prompt in the orange colour.
						if (apdat_.sysSave_.ints[16] != 0)
						{
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString2(MyFormBase.LT("[シェア済]"), dx + 184 + 3, dy + 35 * i + 1, 4);
							g.DrawString2(MyFormBase.LT("無料で購入できます。"), dx + 64 + 3, dy + 35 * i + 1 + 17);
						}
						else
						{
							g.SetColor(Graphics.GetColorOfRGB(0xff, 0xc0, 0x80));
							g.DrawString2(MyFormBase.LT("シェアするとGET!"), dx + 64 + 3, dy + 35 * i + 1 + 17);
						}
					}
					else
					{
						g.DrawImage(apdat_.resCom2_.img[14], dx + 148, dy + 17 + 35 * i, 0, 0, 15, 15);
						// The price uses number-image set 6 when the player's hearts cover it and
						// set 25 when they do not.
						if (p_data.num_heart >= tempModel.buy_price_)
						{
							apdat_.DrawNumImage(g, 6, tempModel.buy_price_, dx + 188, dy + 19 + 1 + 35 * i, 0, 4);
						}
						else
						{
							apdat_.DrawNumImage(g, 25, tempModel.buy_price_, dx + 188, dy + 19 + 1 + 35 * i, 0, 4);
						}
					}
					// No separator line is drawn under the fourth visible row.
					if (i != 3)
					{
						g.SetColor(Graphics.GetColorOfRGB(185, 229, 245));
						g.DrawLine(18, dy + 35 * i + 32 + 1, 222, dy + 35 * i + 32 + 1, 1);
					}
					huwatype_ = TYPE_SKILL_BUY_TENANT;
					// The touch value combines 128 * 1024 with the absolute list index
					// (scrollValue_ + i), so input handling receives the model's index and not its
					// visible row. huwatype_ is written to the same value on every row.
					surface.GameView.AddTouch(g, 11, dx + 63, dy + 35 * i, 85, 16, 128 * 1024 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create(16).Margin(dx + 45, 123 - dy - 64 + 46, 1, 19));
				}
				int srl_px = 225;
				int srl_py = 56;
				// The scroll bar is given model_v.Size() - 1 as its range and 4 as the visible
				// count.
				apdat_.DrawVerticalScroll2(g, srl_px, srl_py, 4, 144, scrollValue_, model_v.Size() - 1, 4);
				dy = 204;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("どの店舗を導入しますか", 64, dy);
				g.DrawImage(apdat_.resCom2_.img[102], 35, dy - 3, 18, 0, 18, 18);
				int selectY = select_ - scrollValue_;
				apdat_.resCom2_.seb[0].Draw(g, 181, 64 + selectY * 35, apdat_.resCom2_.img, -1);
			}
			else if (type_ == TYPE_SKILL_BUY_SECRET)
			{
				apdat_.DrawWindow(g, 222, 136, 0, "ﾊﾟﾝﾌﾟｷﾝ商会");
				apdat_.DrawBox(g, 17, 89, 224, 184);
				int py = 75;
				g.DrawImage(apdat_.resCom2_.img[102], 20, py - 5, 18, 0, 18, 19);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名称", 56, py);
				g.DrawString("価格", 175, py);
				int dy = 98;
				data_kasa.SpFloor tempModel = null;
				// The secret list shows five rows of 16 pixels. It uses the same scroll offset,
				// highlight test and absolute-index touch value as the tenant list.
				for (int i = 0; i < 5; i++)
				{
					int num = scrollValue_ + i;
					if (num >= service_v.Size())
					{
						break;
					}
					tempModel = (data_kasa.SpFloor)service_v.ElementAt(num);
					g.DrawImage(apdat_.resCom2_.img[59], 28, dy + i * (16) - 2);
					if (i == select_ - scrollValue_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(44, dy + i * (16) - 2, 175, 16);
					}
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(tempModel.name_, 50, dy + i * (16));
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.YEN("万", tempModel.buy_price_), 207, dy + i * (16), 4);
					int value_h = 16;
					surface.GameView.AddTouch(g, 11, 44, dy + value_h * i - 2, 176, value_h, 128 * 1024 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create(16).Margin(0, 0, 0, 0));
					// select_ is pulled back to the last entry when it is past the end of
					// service_v. This runs inside the row loop, so it only happens when at least
					// one row was drawn.
					if (select_ >= service_v.Size())
					{
						select_ = service_v.Size() - 1;
					}
				}
				int srl_px = 225;
				int srl_py = 108 - 17;
				int touchCnt = 5;
				int scroll_value = touchCnt;
				// Taken together, these two checks leave scroll_value equal to service_v.Size() in
				// every case: 3 gives 3, 5 gives 5 and 8 gives 8. It is passed to the scroll touch
				// with touchCnt as the visible count.
				if (service_v.Size() > scroll_value)
				{
					scroll_value = service_v.Size();
				}
				if (service_v.Size() < touchCnt)
				{
					scroll_value = service_v.Size();
				}
				int srl_h = 90 + 1;
				surface.GameView.AddTouch(g, 12, srl_px - 3 + 4, srl_py + 1, 2, srl_h - 2 + 5 - 4, 0x40000, bririlin.unity.surface.TouchOption.Create(new int[] { scroll_value, touchCnt, 131072 }));
				int selectY = select_ - scrollValue_;
				apdat_.resCom2_.seb[0].Draw(g, 179 + 41, 103 + selectY * 16, apdat_.resCom2_.img, -1);
			}
			else if (type_ == TYPE_SKILL_SELL)
			{
			}
			else if (type_ == TYPE_SKILL_GET)
			{
				apdat_.DrawWindow(g, 222, 128, 0, "ｽｷﾙ入手");
				apdat_.DrawBox(g, 17, 76, 224, 181);
				int py = 86;
				// The names and counts here are fixed literals. Nothing from tenant or save data
				// is shown in this notice.
				string[] names = new string[]{
					"J_POP有線放送",
					"店員の名札表示",
					"ｽﾎﾟｰﾂ根性教育",
					"夢見がちの心"
				};
				int[] counts = new int[]{1, 1, 1, 1};
				for (int i = 0; i < 4; i++)
				{
					g.SetColor(Graphics.GetColorOfRGB(51, 255, 112));
					g.FillRect(51, py + i * (16) - 2, 15, 15);
					g.SetColor(Graphics.GetColorOfRGB(0, 82, 112));
					g.DrawRect(51, py + i * (16) - 2, 15, 15);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(names[i], 74, py + i * (16));
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(counts[i] + "個", 187, py + i * (16), 4);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("を手にいれました。", 120, 164, 2);
			}
			else if (type_ == TYPE_SERVICE_INTRODUCE || type_ == TYPE_SERVICE_INTRODUCE2)
			{
				apdat_.DrawWindow(g, 222, 155, 0, "ｻｰﾋﾞｽ導入");
				apdat_.DrawBox(g, 17, 81, 224, 177);
				apdat_.DrawBox2(g, 21, 85, 218, 137, 0);
				data_kasa.TenantData data = tenant.tenantData;
				apdat_.resCom2_.seb[16].DrawFrame(g, 176, 134, apdat_.resCom2_.img, 4, -1);
				int oy = 68;
				g.SetColor(SC_WINDOW_BLACK);
				string strfloor = string.Empty;
				// Japanese builds the floor text directly, with the same floor-to-label rule as
				// the equip screen. Other languages go through LT templates.
				if (MyFormBase.Jp())
				{
					if (tenant.floor >= 5)
					{
						strfloor = (tenant.floor - (5) + 1) + "F";
					}
					else
					{
						strfloor = "B" + (5 - tenant.floor) + "F";
					}
				}
				else
				{
					if (tenant.floor >= 5)
					{
						strfloor = MyFormBase.LT("<0>階", (tenant.floor - (5) + 1) + string.Empty);
					}
					else
					{
						strfloor = MyFormBase.LT("B<0>F", (5 - tenant.floor) + string.Empty);
					}
				}
				bririlin.unity.ui.Font floorFont = new bririlin.unity.ui.Font();
				int p_size = floorFont.GetSize();
				int yofs = 0;
				// For zh-CN the floor label is drawn with a size-7 font and moved down 3 pixels.
				// The previous size is restored afterwards, and the temporary font is disposed of
				// in every language.
				if (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
				{
					floorFont.SetSize(7, true);
					g.SetFont(floorFont);
					yofs = 3;
				}
				g.DrawString(LF(",-7,"), strfloor, 29, oy + yofs);
				if (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
				{
					floorFont.SetSize(p_size, true);
					g.SetFont(floorFont);
				}
				floorFont.Dispose();
				g.DrawString(string.Empty + tenant.chip_tenant.name_, 53, oy);
				g.DrawImage(apdat_.resCom2_.img[17], 143, oy - 1);
				apdat_.DrawNumImage(g, 6, data.tenant_lv + 1 + (0), 160, oy, 0, 17);
				g.DrawString(LF(",+8"), bririlin.unity.util.StringUtil.Replace(MyFormBase.LT("<0>号店"), java.lang.JString.ValueOf(tenant.tenantData.number_shop + 1)), 215, oy, 4);
				int px2 = 146;
				int py = 139;
				g.SetClip(px2, py, 64, 32);
				// Same centring as the purchase list: the offset is clamped to 0 so wide tenants
				// begin at the left edge of the 64-pixel clip.
				int px = 32 - 32 * tenant.size_yoko[0] / 2;
				if (px < 0)
				{
					px = 0;
				}
				g.DrawImage(apdat_.resCom_.img[tenant.chip_tenant.img_], px2 + px, py);
				g.ClearClip();
				g.SetColor(Graphics.GetColorOfRGB(201, 204, 208));
				g.FillRect(px2 + 31, py, 1, 1);
				g.SetColor(Graphics.GetColorOfRGB(245, 242, 225));
				g.FillRect(px2 + 31 + 1, py, 1, 1);
				g.SetColor(Graphics.GetColorOfRGB(201, 204, 208));
				g.FillRect(px2 + 31 + 2, py, 1, 1);
				g.SetColor(Graphics.GetColorOfRGB(201, 204, 208));
				g.FillRect(px2 + 31 + 1, py + 1, 1, 1);
				// TYPE_SERVICE_INTRODUCE takes the tenant's current slot_nowIndex.
				// TYPE_SERVICE_INTRODUCE2 takes the slot from value1_. That slot index selects
				// which service id of the tenant's chip is offered.
				int slotIndex = 0;
				if (type_ == TYPE_SERVICE_INTRODUCE)
				{
					slotIndex = tenant.tenantData.slot_nowIndex;
				}
				else if (type_ == TYPE_SERVICE_INTRODUCE2)
				{
					slotIndex = value1_;
				}
				int serviceId = tenant.chip_tenant.service_id[slotIndex];
				Service service = apdat_.service[serviceId];
				oy = 96;
				oy += 8;
				g.SetColor(SC_WINDOW_BLACK);
				// Centres the request line on x = 120, using the measured width of the name plus a
				// fixed 106 pixels for the surrounding text.
				int px3 = 120 - (font.StringWidth(service.name_) + 10 + 96) / 2;
				string message = bririlin.unity.util.StringUtil.Replace(MyFormBase.LT("<0>を導入したいです"), java.lang.JString.ValueOf((object)service.name_));
				g.DrawString(message, px3, oy);
				oy = 166 - 25;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(LF("11,-15"), "難度", 36, oy);
				string difficulty = GetStrServiceIntroduce(service, tenant.tenantData);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LF("11"), difficulty, 102, oy, 2);
				oy += 18;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(LF("11,-15"), "費用", 36, oy);
				g.SetColor(SC_WINDOW_BLACK);
				// On the plain introduce screen the cost is a quarter of challenge_cost_, using
				// integer division: 1000 becomes 250 and 7 becomes 1. INTRODUCE2 shows the full
				// cost.
				int nowcost = service.challenge_cost_;
				if (type_ == TYPE_SERVICE_INTRODUCE)
				{
					nowcost /= 4;
				}
				g.DrawImage(apdat_.resCom2_.img[14], 78, oy - 2, 0, 0, 15, 15);
				apdat_.DrawNumImage(g, 6, nowcost, 111, oy + 1, 0, 2);
				oy = 165;
				// en-US swaps the order: the sprite is drawn at 180 and the know-how number at
				// 212. Other languages draw the number first.
				if (bririlin.unity.util.Language.GetLanguageCode() == "en-US")
				{
					apdat_.DrawNumImage(g, 6, tenant.tenantData.service_knowhow + 1 + (0), 212, oy, 0, 20);
					apdat_.DrawSeb(g, 180, oy, apdat_.resCom2_.seb[6], apdat_.resCom2_.img[5], 18);
				}
				else
				{
					apdat_.DrawNumImage(g, 6, tenant.tenantData.service_knowhow + 1 + (0), 198, oy, 0, 20);
					apdat_.DrawSeb(g, 200, oy, apdat_.resCom2_.seb[6], apdat_.resCom2_.img[5], 18);
				}
				py = 181;
				// select_ 0 highlights the left command and select_ 1 the right one. Any other
				// value leaves both plain.
				if (select_ == 0)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(45, py - 2, 60, 16);
					apdat_.resCom2_.seb[0].Draw(g, 111, py + 1 + 4, apdat_.resCom2_.img, -1);
				}
				if (select_ == 1)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(141, py - 2, 48, 16);
					apdat_.resCom2_.seb[0].Draw(g, 195, py + 1 + 4, apdat_.resCom2_.img, -1);
				}
				int[] pArray;
				string dText = "導入する";
				// DrawCommand returns the drawn rectangle as x, y, width and height, and the touch
				// area is registered on exactly that rectangle. The left command sends 128 * 1024
				// and the right one sends 128 * 1024 | 1, matching select_ 0 and 1.
				pArray = DrawCommand(g, dText, 75, py, 2, false, 1, true);
				surface.GameView.AddTouch(g, 2, pArray[0], pArray[1], pArray[2], pArray[3], 128 * 1024, bririlin.unity.surface.TouchOption.Create(2));
				dText = "見送る";
				pArray = DrawCommand(g, dText, 166, py, 2, false, 1, true);
				surface.GameView.AddTouch(g, 2, pArray[0], pArray[1], pArray[2], pArray[3], 128 * 1024 | 1, bririlin.unity.surface.TouchOption.Create(2));
			}
			else
			{
				this.DrawServicesCustomers(g);
			}
		}
    }
}
