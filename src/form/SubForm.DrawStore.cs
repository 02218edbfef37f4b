/*
 * Draws the body of the sub-form's pop-up for the current type_, reading the player's saved
 * figures from p_data and PlayerData and art from apdat_'s resource banks. Only the removal
 * choice, department overview, event notice and special-floor dictionary are drawn here; other
 * types go to DrawTenantInfo or draw nothing. Apart from fixed layout, the drawing depends on
 * select_, page_ and value1_. frame_ drives the blinking, bobbing and reveal effects. Several
 * branches register touch regions through GameView.AddTouch while drawing, so the touch ids
 * produced here are what input handling receives back.
 */
namespace form
{
    using game_kasa;
    using java.lang;
    using java.util;
    using bririlin.unity.ui;
    using bririlin.unity.util;
    using bririlin.unity.surface;
    using data_kasa;
    using main;
    using System;

    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Draws the pop-up body chosen by type_. TYPE_DEPART_POLICY_RANKUP and
        /// TYPE_DEPART_POLICY_CHANGE draw nothing here, and any other unlisted type is handed to
        /// DrawTenantInfo.
        /// </summary>
        private void DrawStore(Graphics g)
        {
            // Removal choice: the tenant chip and the step chip each go in a 64x32 light cell,
            // side by side, with the name above. The player picks one, and select_ 0 or 1 marks
            // the pick.
            if (this.type_ == TYPE_DESTRUCT)
            {
                this.apdat_.DrawWindow(g, 210, 0x7f, 0, "メッセージ");
                this.apdat_.DrawBox(g, 0x1a, 0x5c, 0xd5, 0xb1);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("どちらを撤去しますか", 120f, 78f, 2);
                // x and num2 are the top-left of the left cell (41,125). The right cell reuses
                // num2 and moves x to 130.
                int x = 0x29;
                int num2 = 0x7d;
                g.SetColor(Graphics.GetColorOfRGB(0xbb, 0xe5, 0xf2));
                g.FillRect((float) x, (float) num2, 64f, 32f);
                // The clip keeps chip art inside the cell. It is cleared only after the touch
                // region is added, and it must be cleared before the name is drawn above the cell,
                // or the name would be cut off.
                g.SetClip((float) x, (float) num2, 64f, 32f);
                ChipModel chipModel = tenant.chip_tenant;
                // Centres a chip that is size_yoko_ tiles wide (32 px each) in the 64 px cell.
                // Size 1 gives 32-16 = 16, size 2 gives 0, and size 3 gives -16, which is clamped
                // to 0 below so the chip starts at the cell's left edge.
                int num3 = 0x20 - (0x20 * chipModel.size_yoko_) / 2;
                if (num3 < 0)
                {
                    num3 = 0;
                }
                int num4 = 0;
                // Chip id 0 uses one fixed image, drawn 8 px lower. Type 2 with id 1 or 2, and
                // type 3, use animated sprite banks centred on the sprite's own extents. Type 4
                // draws frame 1 of bank 4. Anything else draws the model's own img_.
                if (chipModel.id_ == 0)
                {
                    g.DrawImage(this.apdat_.resCom_.img[8], (float) (x + num3), (float) (num2 + 8));
                }
                else if (chipModel.type_ == 2)
                {
                    int[] iSrc = null;
                    if (chipModel.id_ == 1)
                    {
                        // Entries 4 and 5 of the sprite array serve as its horizontal and vertical
                        // extents. Subtracting half of each from 32 and 16 centres the sprite in
                        // the 64x32 cell, and this replaces the size_yoko_ based offset.
                        iSrc = this.apdat_.resCom_.seb[2].GetSprite(0, 0);
                        num3 = 0x20 - (iSrc[4] / 2);
                        num4 = 0x10 - (iSrc[5] / 2);
                        this.apdat_.resCom_.seb[2].DrawFrame(g, (float) (x + num3), (float) (num2 + num4), this.apdat_.resCom_.img, 0, -1);
                    }
                    if (chipModel.id_ == 2)
                    {
                        iSrc = this.apdat_.resCom_.seb[3].GetSprite(0, 0);
                        num3 = 0x20 - (iSrc[4] / 2);
                        num4 = 0x10 - (iSrc[5] / 2);
                        this.apdat_.resCom_.seb[3].DrawFrame(g, (float) (x + num3), (float) (num2 + num4), this.apdat_.resCom_.img, 0, -1);
                    }
                }
                else if (chipModel.type_ == 3)
                {
                    int[] numArray3 = null;
                    numArray3 = this.apdat_.resCom_.seb[1].GetSprite(0, 0);
                    num3 = 0x20 - (numArray3[4] / 2);
                    num4 = 0x10 - (numArray3[5] / 2);
                    this.apdat_.resCom_.seb[1].DrawFrame(g, (float) (x + num3), (float) (num2 + num4), this.apdat_.resCom_.img, 0, -1);
                }
                else if (chipModel.type_ == 4)
                {
                    this.apdat_.resCom_.seb[4].DrawFrame(g, (float) (x + num3), (float) num2, this.apdat_.resCom_.img, 1, -1);
                }
                else
                {
                    g.DrawImage(this.apdat_.resCom_.img[chipModel.img_], (float) (x + num3), (float) num2);
                }
                // The touch area pads the cell by 3 px left, 2 px top and 4 px right and bottom: x
                // 38 = 41-3 and width 71 = 64+7. Id 0x20000 marks the left choice, and the right
                // cell uses 0x20001.
                GameView.AddTouch(g, 11, 0x26, (int) (num2 - 2), (int) (0x40 + 7), (int) (0x20 + 6), 0x20000, TouchOption.Create(0x10).Margin(20, 20, 20, 20));
                g.ClearClip();
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(tenant.chip_tenant.name_, (float) (x + 0x20), (float) (num2 - 18), 2);
                int num5 = 0x40;
                int num6 = 0x20;
                x = 130;
                g.SetColor(Graphics.GetColorOfRGB(0xbb, 0xe5, 0xf2));
                g.FillRect((float) x, (float) num2, 64f, 32f);
                g.SetClip((float) x, (float) num2, 64f, 32f);
                // Same drawing as the left cell, now for the step chip. num4 is reset because the
                // sprite branches may not set it.
                chipModel = tenant.chip_step;
                num3 = 0x20 - (0x20 * chipModel.size_yoko_) / 2;
                num4 = 0;
                if (chipModel.id_ == 0)
                {
                    g.DrawImage(this.apdat_.resCom_.img[8], (float) (x + num3), (float) (num2 + 8));
                }
                else if (chipModel.type_ == 2)
                {
                    int[] iSrc = null;
                    if (chipModel.id_ == 1)
                    {
                        iSrc = this.apdat_.resCom_.seb[2].GetSprite(0, 0);
                        num3 = 0x20 - (iSrc[4] / 2);
                        num4 = 0x10 - (iSrc[5] / 2);
                        this.apdat_.resCom_.seb[2].DrawFrame(g, (float) (x + num3), (float) (num2 + num4), this.apdat_.resCom_.img, 0, -1);
                    }
                    if (chipModel.id_ == 2)
                    {
                        iSrc = this.apdat_.resCom_.seb[3].GetSprite(0, 0);
                        num3 = 0x20 - (iSrc[4] / 2);
                        num4 = 0x10 - (iSrc[5] / 2);
                        this.apdat_.resCom_.seb[3].DrawFrame(g, (float) (x + num3), (float) (num2 + num4), this.apdat_.resCom_.img, 0, -1);
                    }
                }
                else if (chipModel.type_ == 3)
                {
                    int[] numArray5 = null;
                    numArray5 = this.apdat_.resCom_.seb[1].GetSprite(0, 0);
                    num3 = 0x20 - (numArray5[4] / 2);
                    num4 = 0x10 - (numArray5[5] / 2);
                    this.apdat_.resCom_.seb[1].DrawFrame(g, (float) (x + num3), (float) (num2 + num4), this.apdat_.resCom_.img, 0, -1);
                }
                else if (chipModel.type_ == 4)
                {
                    this.apdat_.resCom_.seb[4].DrawFrame(g, (float) (x + num3), (float) num2, this.apdat_.resCom_.img, 1, -1);
                }
                else
                {
                    g.DrawImage(this.apdat_.resCom_.img[chipModel.img_], (float) (x + num3), (float) num2);
                }
                // 0x7f = 127 = 130-3 gives the same padding as the left cell, using the num5/num6
                // cell size. The id is one higher than the left cell's.
                GameView.AddTouch(g, 11, 0x7f, (int) (num2 - 2), (int) (num5 + 7), (int) (num6 + 6), 0x20001, TouchOption.Create(0x10).Margin(20, 20, 20, 20));
                g.ClearClip();
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(tenant.chip_step.name_, (float) (x + 0x20), (float) (num2 - 18), 2);
                // Blink with a 16-frame period: frames 9..15 of each cycle use the brighter orange
                // and frames 0..8 the paler one.
                if ((this.frame_ % 0x10) > 8)
                {
                    g.SetColor(Graphics.GetColorOfRGB(0xff, 0xb2, 0x74));
                }
                else
                {
                    g.SetColor(Graphics.GetColorOfRGB(0xf4, 0xc4, 0xa4));
                }
                // The cursor box tracks select_ with a step of 89 px: select_ 0 gives x 41 (left
                // cell) and select_ 1 gives 130 (right cell). Values other than 0 or 1 draw
                // outside both cells.
                g.DrawRect((float) (0x29 + (0x59 * this.select_)), (float) num2, 64f, 32f);
                // The pointer sprite sits 57 px right of the chosen cell's left edge (98 or 187),
                // halfway down the cell.
                this.apdat_.resCom2_.seb[0].Draw(g, (float) (0x62 + (0x59 * this.select_)), (float) (num2 + 15), this.apdat_.resCom2_.img, -1);
            }
            else if (this.type_ == TYPE_DEPART_INFO)
            {
                this.apdat_.DrawWindow(g, 0xde, 170, 0, "全体情報");
                this.apdat_.DrawBox(g, 0x11, 0x4a, 0xe0, 0xb8);
                if (this.page_ == 0)
                {
                    this.apdat_.DrawBox2(g, 0x50, 0x6c, 0xdd, 180, 0);
                }
                if (this.page_ == 2)
                {
                    // Year arrows only appear on page 2, where left and right change select_.
                    // (frame_ % 20) / 5 steps 0..3 over 20 frames, so both arrows bounce outward
                    // by up to 3 px.
                    GameView.AddTouch(g, 1, ((120 - ARROW_WIDTH) - 6) - ((this.frame_ % 20) / 5), 0x2a, this.apdat_.resCom2_.seb[11], 3, 0x10);
                    GameView.AddTouch(g, 1, ((120 + ARROW_WIDTH) + 3) + ((this.frame_ % 20) / 5), 0x2a, this.apdat_.resCom2_.seb[11], 2, 0x12);
                }
                int num10 = 0x3b;
                if (this.page_ == 0)
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(this.apdat_.save_.strs[0], 33f, (float) num10);
                    // Five star slots, 13 px apart from x 146. The first depart_lv slots draw an
                    // animated star and the rest draw a fixed empty-star slice. A level of 0 shows
                    // five empty slots, and 5 or more fills all of them.
                    for (int i = 0; i < 5; i++)
                    {
                        if (i < this.p_data.depart_lv)
                        {
                            this.DrawStar(g, ((0x92 + (13 * i)) + 5), (num10 + 5), this.frame_);
                        }
                        else
                        {
                            g.DrawImage(this.apdat_.resCom2_.img[0x12], (float) (0x92 + (13 * i)), (float) (num10 - 1), 11, 0, 11, 12);
                        }
                    }
                }
                else if (this.page_ == 1)
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(this.LF("10,,+1"), "店舗ﾊﾞﾗﾝｽ", 120f, (float) num10, 2);
                }
                else if (this.page_ == 2)
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    // select_ picks the year: 0 this year, 1 last year, 2 two years ago. It must
                    // stay in 0..2, both for this label array and for the first index of
                    // player_income.
                    string[] strArray = new string[] { "今年", "去年", "2年前" };
                    g.DrawString(this.LF("10,,+1"), strArray[this.select_], 29f, (float) num10);
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(this.LF("10,,+1"), "月間利益", 81f, (float) num10);
                    // Profit for the month in value1_ of the chosen year is entry 0 minus entry 1
                    // of income block 5. For example, 120 and 150 give -30, which is drawn in red
                    // below.
                    int monthProfit = (this.p_data.player_income[this.select_][5][this.value1_][0] - this.p_data.player_income[this.select_][5][this.value1_][1]);
                    if (monthProfit >= 0)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                    }
                    else
                    {
                        g.SetColor(SC_WINDOW_RED);
                    }
                    g.DrawString(this.LF("10,,+1"), MyFormBase.YEN("万", (long) monthProfit), 220f, (float) num10, 4);
                }
                if (this.page_ == 0)
                {
                    // The building picture steps every two levels: depart_lv 0-1 uses image 20,
                    // 2-3 uses 21 and 4-5 uses 22. It is centred on x 51, with its bottom edge at
                    // y 129.
                    Image image = this.apdat_.resArea_.img[20 + (this.p_data.depart_lv / 2)];
                    g.DrawImage(image, (float) (0x33 - (image.GetWidth() / 2)), (float) (0x81 - image.GetHeight()));
                    num10 = 0x56;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(this.LF("10,,+1"), "全国ﾗﾝｸ", 88f, (float) num10);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(this.LF("10,,+1"), StringUtil.Replace(MyFormBase.LT("<0>位"), AppData.CommaSeparate(this.p_data.now_departRank)), 215f, (float) num10, 4);
                    num10 = 0x73;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(this.LF("10,,+1"), "総合評判", 88f, (float) num10);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(this.LF("10,,+1"), AppData.CommaSeparate(this.p_data.depart_topic), 202f, (float) num10, 4);
                    num10 += 0x10;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(this.LF("10,,+1"), "平均単価", 88f, (float) num10);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(this.LF("10,,+1"), MyFormBase.YEN("万", (long) this.p_data.depart_averageIncome), 215f, (float) num10, 4);
                    num10 += 0x10;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(this.LF("10,,+1"), "地上", 25f, (float) num10);
                    g.DrawString(this.LF("10,,+1"), "全体維持費", 88f, (float) num10);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(this.LF("10,,+1"), StringUtil.Replace(MyFormBase.LT("<0>階"), java.lang.JString.ValueOf(PlayerData.now_FNum)), 75f, (float) num10, 4);
                    g.SetColor(SC_WINDOW_RED);
                    g.DrawString(this.LF("10,,+1"), MyFormBase.YEN("万", (long) this.p_data.depart_upkeep), 215f, (float) num10, 4);
                    num10 += 0x11;
                    g.SetColor(SC_WINDOW_BLUE);
                    // The basement floor label and count are drawn only when there is at least one
                    // basement floor. The regulars row beside them is always drawn.
                    if (PlayerData.now_BFNum > 0)
                    {
                        g.DrawString(this.LF("10,,+1"), "地下", 25f, (float) num10);
                    }
                    g.DrawString(this.LF("10,,+1"), "常連数 ", 88f, (float) num10);
                    g.SetColor(SC_WINDOW_BLACK);
                    if (PlayerData.now_BFNum > 0)
                    {
                        g.DrawString(this.LF("10,,+1"), StringUtil.Replace(MyFormBase.LT("<0>階"), java.lang.JString.ValueOf(PlayerData.now_BFNum)), 75f, (float) num10, 4);
                    }
                    g.DrawString(this.LF("10,,+1"), StringUtil.Replace(MyFormBase.LT("<0>人"), java.lang.JString.ValueOf(this.p_data.depart_numRegular)), 215f, (float) num10, 4);
                    num10 = 0xbc;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(this.LF("10,,+1"), "月間最高売上", 22f, (float) num10);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(this.LF("10,,+1"), MyFormBase.YEN("万", (long) this.p_data.depart_topMonthIncome), 215f, (float) num10, 4);
                    // Page 0 and page 1 set the same soft labels. Page 2 adds an extra left label
                    // before its bars.
                    this.SetSoftLabel(string.Empty, AppData.softLabels_[3], null, null);
                }
                else if (this.page_ == 1)
                {
                    // Two 86x51 frames, each split at 35 px into a label strip and a 50 px dark
                    // bar area. The kind bars below are scaled to fit those 50 px.
                    int num12 = 0x4e;
                    int aw = 0x33;
                    g.SetColor(Graphics.GetColorOfRGB(0x89, 0x9f, 0x8e));
                    g.DrawRect(30f, (float) num12, 86f, (float) aw);
                    g.DrawLine(65f, (float) num12, 65f, (float) (num12 + aw), 1f);
                    g.DrawRect(124f, (float) num12, 86f, (float) aw);
                    g.DrawLine(159f, (float) num12, 159f, (float) (num12 + aw), 1f);
                    g.SetColor(Graphics.GetColorOfRGB(0x26, 0x4e, 0x29));
                    g.FillRect(66f, (float) (num12 + 1), 50f, (float) (aw - 1));
                    g.FillRect(160f, (float) (num12 + 1), 50f, (float) (aw - 1));
                    num12 = 0x52;
                    // Every kind name except the last one is laid out column-first, three rows per
                    // column. k/3 picks the column (x 37 or 131) and k%3 the row, 16 px apart. For
                    // example, k = 4 lands in column 1, row 1.
                    for (int k = 0; k < (data_kasa.TenantData.KIND_NAME.Length - 1); k++)
                    {
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(this.LF("10,-3,+1"), data_kasa.TenantData.KIND_NAME[k], (float) (0x25 + (0x5e * (k / 3))), (float) (num12 + (0x10 * (k % 3))));
                        // Each kind's percentage is passed to RateConvert with a 0–100 source
                        // range and a 0–50 target range. The result is the width cut from the bar
                        // image, matching the 50 px dark area.
                        int width = GameUtil.RateConvert(this.p_data.depart_kindPercent[k], 0x0, 100, 0, 0x32, true);
                        g.DrawImage(this.apdat_.resCom2_.img[0x5f], (float) ((0x25 + (0x5e * (k / 3))) + 0x1d), (float) ((num12 + (0x10 * (k % 3))) + 1), 0, 0x10, width, 8);
                    }
                    string[] strArray2 = new string[] { "住宅街", "ｵﾌｨｽ街", "公園" };
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(this.LF("10,-4,+1"), "ｼｪｱ率", 26f, 150f);
                    num12 = 136;
                    for (int m = 0; m < 3; m++)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(this.LF("10,-13,+1"), strArray2[m], 67f, (float) num12);
                        // With a rival present, each district bar and number show depart_share
                        // scaled from 0–100 into a 75 px width. Without one, every district shows
                        // a full 75 px bar and 100.
                        if (Rival.GetInstance().ChExistNow())
                        {
                            g.DrawImage(this.apdat_.resCom2_.img[0x5f], 110f, (float) (num12 + 1), 0, 0, 0x4d, 9);
                            int num16 = GameUtil.RateConvert(this.p_data.depart_share[m], 0x0, 100, 0, 0x4b, true);
                            g.DrawImage(this.apdat_.resCom2_.img[0x5f], 111f, (float) ((num12 + 1) + 1), 1, 9, num16, 7);
                            this.apdat_.DrawNumImage(g, 15, (long) this.p_data.depart_share[m], 0xd1, num12, 0, 20);
                            this.apdat_.resCom2_.seb[15].DrawFrame(g, 209f, (float) num12, this.apdat_.resCom2_.img, 10, -1);
                        }
                        else
                        {
                            g.DrawImage(this.apdat_.resCom2_.img[0x5f], 110f, (float) (num12 + 1), 0, 0, 0x4d, 9);
                            g.DrawImage(this.apdat_.resCom2_.img[0x5f], 111f, (float) ((num12 + 1) + 1), 1, 9, 0x4b, 7);
                            this.apdat_.DrawNumImage(g, 15, 100L, 0xd1, num12, 0, 20);
                            this.apdat_.resCom2_.seb[15].DrawFrame(g, 209f, (float) num12, this.apdat_.resCom2_.img, 10, -1);
                        }
                        num12 += 0x10;
                    }
                    this.SetSoftLabel(string.Empty, AppData.softLabels_[3], null, null);
                }
                else if (this.page_ == 2)
                {
                    // Graph origin: bars start at x 27 and the plot top is y 77. Each month takes
                    // a 16 px column.
                    int num18 = 0x1b;
                    int num13 = 0x4d;
                    g.SetColor(Graphics.GetColorOfRGB(0x8e, 0xcc, 0xce));
                    g.DrawRect(23f, 77f, 193f, 103f);
                    g.DrawLine(23f, 159f, 216f, 159f, 1f);
                    g.DrawImage(this.apdat_.resCom2_.img[0x17], 24f, 160f);
                    g.SetColor(Graphics.GetColorOfRGB(0xf1, 0xf1, 0xf1));
                    g.FillRect(24f, 78f, 192f, 81f);
                    int yearProfit = 0;
                    for (int j = 0; j < this.p_data.depart_benefit_month.Length; j++)
                    {
                        // Each draw overwrites the stored depart_benefit_month entries with the
                        // monthly figures of the year in select_ (entry 0 minus entry 1 of income
                        // block 5). Anything that reads depart_benefit_month later sees the year
                        // that was drawn last, and yearProfit becomes that year's total.
                        this.p_data.depart_benefit_month[j] = this.p_data.player_income[this.select_][5][j][0] - this.p_data.player_income[this.select_][5][j][1];
                        yearProfit += this.p_data.depart_benefit_month[j];
                    }
                    // The scan starts at 0, so if every month is zero, maxMagnitude stays 0 and
                    // becomes the upper bound handed to RateConvert for all bar heights.
                    int maxMagnitude = 0;
                    // maxMagnitude is the largest absolute monthly value. It is the shared scale for the
                    // bars and the line, so the biggest month, gain or loss, reaches the full
                    // image height.
                    for (int m = 0; m < this.p_data.depart_benefit_month.Length; m++)
                    {
                        if (maxMagnitude < JMath.Abs(this.p_data.depart_benefit_month[m]))
                        {
                            maxMagnitude = JMath.Abs(this.p_data.depart_benefit_month[m]);
                        }
                    }
                    int num20 = 0;
                    int num21 = 0;
                    int num22 = 0;
                    Image image2 = this.apdat_.resCom2_.img[0x16];
                    int height = image2.GetHeight();
                    g.SetColor(Graphics.GetColorOfRGB(0x22, 0x5d, 170));
                    this.SetSoftLabel(AppData.softLabels_[0x31], AppData.softLabels_[3], null, null);
                    for (int n = 0; n < this.p_data.depart_benefit_month.Length; n++)
                    {
                        // num20 picks the half of the bar image to use: 0 for a gain or zero
                        // month, 1 for a loss, cut from x offset 9. Gains and losses differ in
                        // look, not in direction.
                        if (this.p_data.depart_benefit_month[n] >= 0)
                        {
                            num20 = 0;
                        }
                        else
                        {
                            num20 = 1;
                        }
                        // Bar height is the month's absolute value scaled from 0..maxMagnitude
                        // onto 0..height. For example, with height 80 and maxMagnitude 500, a
                        // month of -250 gives 40. The bar is then drawn from y 77+2+80-40 = 119
                        // down to the baseline at 159.
                        num21 = GameUtil.RateConvert(JMath.Abs(this.p_data.depart_benefit_month[n]), 0, maxMagnitude, 0, height, true);
                        g.DrawImage(image2, (float) (num18 + (0x10 * n)), (float) (((num13 + 2) + height) - num21), (int) (num20 * 9), 0, 9, num21);
                        // A 3x3 dot caps each bar. The same top coordinates are recomputed for the
                        // connecting line below, so that line passes through these dots.
                        g.FillRect((float) ((num18 + (0x10 * n)) + 3), (float) (((num13 + 2) + height) - num21) - 1f, 3f, 3f);
                        // Each month column gets a touch area covering the plot's full height. The
                        // id carries the month index in its low bits (0x0e0000 | n), so touching a
                        // column can identify the month.
                        GameView.AddTouch(g, 0x1d, num18 + (0x10 * n), num13 + 2, 0x10, height, 0x0e0000 | n);
                    }
                    g.SetColor(Graphics.GetColorOfRGB(0xa7, 0xcd, 0xff));
                    // The line joins adjacent bar tops, so it has one segment fewer than there are
                    // months. It uses magnitudes, so a loss month raises the line as a gain would.
                    for (int num23 = 0; num23 < (this.p_data.depart_benefit_month.Length - 1); num23++)
                    {
                        num21 = GameUtil.RateConvert(JMath.Abs(this.p_data.depart_benefit_month[num23]), 0, maxMagnitude, 0, height, true);
                        num22 = GameUtil.RateConvert(JMath.Abs(this.p_data.depart_benefit_month[num23 + 1]), 0, maxMagnitude, 0, height, true);
                        g.DrawLine((float) ((num18 + 3) + (0x10 * num23)), (float) (((num13 + 2) + height) - num21), (float) ((num18 + 3) + (0x10 * (num23 + 1))), (float) (((num13 + 2) + height) - num22), 1f);
                    }
                    int num24 = 0x46;
                    g.SetColor(Graphics.GetColorOfRGB(0xff, 0xff, 0));
                    // (7 * (frame_ % 12)) / 12 steps 0..6 over 12 frames, making the marker bob.
                    // The marker's x of 29 + 16*value1_ places it over the column of the month
                    // shown in the monthly-profit header.
                    int num25 = (7 * (this.frame_ % 12)) / 12;
                    g.DrawImage(this.apdat_.resCom2_.img[0x1a], (float) (0x1d + (this.value1_ * 0x10)), (float) (num24 + num25));
                    num10 = 0xbd;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(this.LF("10,,+1"), "年間利益", 81f, (float) num10);
                    g.SetColor(SC_WINDOW_BLACK);
                    // Only the sign of the yearly total sets the colour. The black set just above
                    // is overwritten in both cases.
                    if (yearProfit >= 0)
                    {
                        g.SetColor(SC_WINDOW_BLACK);
                    }
                    else
                    {
                        g.SetColor(SC_WINDOW_RED);
                    }
                    g.DrawString(this.LF("10,,+1"), MyFormBase.YEN("万", (long) yearProfit), 220f, (float) num10, 4);
                }
                int ay = 0xe2;
                int az = 0x4c;
                // The page indicator is drawn on the right edge at (226,76) for every page, with
                // page_ as the current position.
                this.apdat_.DrawVerticalScrollPage2(g, ay, az, 4, 0x6b, this.page_, 2, 1);
            }
            else if (this.type_ == TYPE_DEPART_POLICY_EVENT_T)
            {
                this.apdat_.DrawWindow(g, 0xcc, 0xb0, 0, "イベント");
                this.apdat_.DrawBox(g, 0x1a, 0x34, 0xd7, 0xca);
                int y = 0x3d;
                g.DrawImage(this.apdat_.resEvent_.img[7], 30f, (float) y);
                y += 0x18;
                ChipModel model2 = this.apdat_.chipModels_K_[this.value1_];
                // Models with id 3 and id 4 are drawn through DrawSeb with their sprite bank, at
                // different x positions and frame arguments. Any other model is a still image
                // centred on x 120 by its tile width, e.g. size 2 starts at 120-32 = 88.
                if (model2.id_ == 3)
                {
                    this.apdat_.DrawSeb(g, 0x5c, y, this.apdat_.resCom_.seb[model2.seb_], this.apdat_.resCom_.img[model2.img_], 0);
                }
                else if (model2.id_ == 4)
                {
                    this.apdat_.DrawSeb(g, 0x68, y, this.apdat_.resCom_.seb[model2.seb_], this.apdat_.resCom_.img[model2.img_], 1);
                }
                else
                {
                    g.DrawImage(this.apdat_.resCom_.img[model2.img_], (float) (120 - ((model2.size_yoko_ * 0x20) / 2)), (float) y);
                }
                this.Draw_miniC(g, 0, 0x2d);
                this.Draw_miniC(g, 1, 0x41);
                this.Draw_miniC(g, 2, 0xaf);
                this.Draw_miniC(g, 3, 0xc3);
                y = 0x93;
                // frame_ goes to RateConvert with source range 5..40 and target range 0..44. The
                // result is the clip height for the three message lines, which start at y 147 and
                // are 16 px apart.
                int width = GameUtil.RateConvert(this.frame_, 5, 40, 0, 0x2c, true);
                g.SetClip(0f, (float) y, 240f, (float) width);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("新しく", 120f, (float) y, 2);
                // Both quote widths come from the current font, so the centring still works when
                // the text is translated or the font changes.
                int leftQuoteWidth = g.GetFont(null).StringWidth(MyFormBase.LT("「"));
                int rightQuoteWidth = g.GetFont(null).StringWidth(MyFormBase.LT("」が"));
                y += 0x10;
                int quotedWidth = (leftQuoteWidth + GetStringLength(g, model2.name_)) + leftQuoteWidth;
                // The line starts half the combined width left of 120, then moves left by another
                // half of the trailing text's width. This puts the opening quote, the blue name
                // and the closing text around the centre.
                int x = 120 - (quotedWidth / 2);
                x -= rightQuoteWidth / 2;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("「", (float) x, (float) y);
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString(model2.name_, (float) (x + leftQuoteWidth), (float) y);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("」が", (float) ((x + leftQuoteWidth) + GetStringLength(g, model2.name_)), (float) y);
                y += 0x10;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("建設可能になりました。", 120f, (float) y, 2);
                value_reset = true;
                // The clip must be cleared here, or it would stay at the partial-reveal height for
                // whatever is drawn after this branch.
                g.ClearClip();
                GameView.AddTouch(2);
            }
            else if ((this.type_ == TYPE_SPFLOOR_DICTIONARY) || (this.type_ == TYPE_SPFLOOR_DICTIONARY_TBUY))
            {
                if (this.type_ == TYPE_SPFLOOR_DICTIONARY)
                {
                    string str2 = Language.TranslateText("専門フロア辞典", true);
                    // TYPE_SPFLOOR_DICTIONARY is the browsable catalogue. The title shows page_ + 1 out of the
                    // list size, and page_ must be below spFloor_v.Size().
                    this.apdat_.DrawWindow(g, 0xde, 170, 0, str2 + " " + (this.page_ + 1) + "/" + spFloor_v.Size());
                    this.apdat_.DrawBox(g, 0x11, 0x4a, 0xe0, 0xb8);
                    GameView.AddTouch(g, 1, ((120 - ARROW_WIDTH) - 6) - ((this.frame_ % 20) / 5), 0x2a, this.apdat_.resCom2_.seb[11], 3, 0x10);
                    GameView.AddTouch(g, 1, ((120 + ARROW_WIDTH) + 3) + ((this.frame_ % 20) / 5), 0x2a, this.apdat_.resCom2_.seb[11], 2, 0x12);
                }
                else
                {
                    string str3 = Language.TranslateText("専門フロア辞典", true);
                    // TYPE_SPFLOOR_DICTIONARY_TBUY shows one entry without arrows and ends with the purchase message
                    // instead of the in-store status.
                    this.apdat_.DrawWindow(g, 0xde, 170, 0, str3);
                    this.apdat_.DrawBox(g, 0x11, 0x4a, 0xe0, 0xb8);
                    GameView.AddTouch(2);
                }
                // With an empty list only the window and box (plus arrows or the touch in the two
                // modes) are drawn. Returning here keeps ElementAt from being called with no
                // elements.
                if (spFloor_v.Size() == 0)
                    return;
                // page_ picks the entry in both modes. In the purchase mode it has to already
                // point at the floor just bought.
                SpFloor floor = (SpFloor) spFloor_v.ElementAt(this.page_);
                int y = 0x3b;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("" + floor.name_, 52f, (float) y);
                // The buildable flag is indexed by the floor's id_, not by page_.
                if (this.p_data.spFloor_numBuild[floor.id_])
                {
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("建設可能", 136f, (float) y);
                }
                else
                {
                    g.SetColor(SC_WINDOW_RED);
                    g.DrawString("建設不可", 136f, (float) y);
                }
                y = 0x4a;
                y += 11;
                g.SetColor(SC_WINDOW_BLUE);
                // Each of the three required chips is named in blue once found (chipModel_find)
                // and in gray otherwise. The three names sit at x 54, 120 and 186, matching the
                // picture slots below.
                if (!this.p_data.chipModel_find[floor.spFloorId[0]])
                {
                    g.SetColor(SC_WINDOW_GRAY);
                }
                g.DrawString(this.LF("10"), "" + this.apdat_.chipModels_K_[floor.spFloorId[0]].name_, 54f, (float) y, 2);
                g.SetColor(SC_WINDOW_BLUE);
                if (!this.p_data.chipModel_find[floor.spFloorId[1]])
                {
                    g.SetColor(SC_WINDOW_GRAY);
                }
                g.DrawString(this.LF("10"), "" + this.apdat_.chipModels_K_[floor.spFloorId[1]].name_, 120f, (float) y, 2);
                g.SetColor(SC_WINDOW_BLUE);
                if (!this.p_data.chipModel_find[floor.spFloorId[2]])
                {
                    g.SetColor(SC_WINDOW_GRAY);
                }
                g.DrawString(this.LF("10"), "" + this.apdat_.chipModels_K_[floor.spFloorId[2]].name_, 186f, (float) y, 2);
                y += 0x18;
                int[] numArray2 = new int[] { 0x36, 120, 0xba };
                for (int i = 0; i < 3; i++)
                {
                    // Each picture is clipped to a 64x32 box around its centre. The PopClip
                    // further down must pair with this ClipRect so the next slot and the text
                    // below are not clipped.
                    g.ClipRect(numArray2[i] - 0x20, (int) y, (int) 0x40, (int) 0x20, true);
                    ChipModel model = this.apdat_.chipModels_K_[floor.spFloorId[i]];
                    // The chip is centred by tile width and then clamped to the box's left edge.
                    // Size 1 at centre 54 starts at 38, while size 3 would start at 6 and is
                    // clamped to 22.
                    int num32 = numArray2[i] - ((0x20 * model.size_yoko_) / 2);
                    if (num32 < (numArray2[i] - 0x20))
                    {
                        num32 = numArray2[i] - 0x20;
                    }
                    g.DrawImage(this.apdat_.resCom_.img[model.img_], (float) num32, (float) y);
                    g.PopClip();
                    if (this.p_data.chipModel_find[floor.spFloorId[i]])
                    {
                        // A found chip gets a badge strip cut from row 11*(size_yoko_-1) of the
                        // badge image. The row is chosen by tile width, e.g. size 2 uses the row
                        // at y 11.
                        g.DrawImage(this.apdat_.resCom2_.img[0x19], (float) (num32 - 2), (float) ((y + 0x16) + 6), 0, 11 * (model.size_yoko_ - 1), (int) 0x18, (int) 11);
                    }
                    else
                    {
                        // An unfound chip is covered by a dark overlay using a different render
                        // mode. The overlay covers at most two tiles, 65 px, and the mode is reset
                        // right after so later drawing is not tinted.
                        g.SetRenderMode(1, 0xff, 0x87);
                        g.SetColor(0, 0, 0);
                        int num34 = model.size_yoko_;
                        if (num34 >= 2)
                        {
                            num34 = 2;
                        }
                        g.FillRect((float) num32, (float) y, (float) ((0x20 * num34) + 1), 33f);
                        g.SetRenderMode(0, 0xff, 0xff);
                    }
                }
                // Up to two bonuses are shown, taken in the order quality, topic and income, and
                // only when positive. If all three are positive, income is dropped.
                string[] bonusNames = new string[2];
                int[] bonusValues = new int[2];
                int bonusCount = 0;
                if ((floor.quality_ > 0) && (bonusCount < 2))
                {
                    bonusNames[bonusCount] = "品質";
                    bonusValues[bonusCount] = floor.quality_;
                    bonusCount++;
                }
                if ((floor.topic_ > 0) && (bonusCount < 2))
                {
                    bonusNames[bonusCount] = "評判";
                    bonusValues[bonusCount] = floor.topic_;
                    bonusCount++;
                }
                if ((floor.income_ > 0) && (bonusCount < 2))
                {
                    bonusNames[bonusCount] = "価格";
                    bonusValues[bonusCount] = floor.income_;
                    bonusCount++;
                }
                y += 0x2f;
                g.SetColor(SC_WINDOW_BLUE);
                // If no bonus is positive, slot 0 keeps its defaults, a null name and a value of
                // 0. The left column is still drawn with "+0", while the right column appears only
                // when there are two bonuses.
                g.DrawString(bonusNames[0], 45f, (float) y);
                if (bonusCount > 1)
                {
                    g.DrawString(bonusNames[1], 136f, (float) y);
                }
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("+" + bonusValues[0], 100f, (float) y, 4);
                if (bonusCount > 1)
                {
                    g.DrawString("+" + bonusValues[1], 191f, (float) y, 4);
                }
                y = 0xbc;
                // The catalogue mode reports whether the floor exists in the store now, while the
                // purchase mode shows the thank-you line in the same place.
                if (this.type_ == TYPE_SPFLOOR_DICTIONARY)
                {
                    if (PlayerData.GetInstance().spFloor_numExist[floor.id_])
                    {
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString("店内に存在します", 120f, (float) y, 2);
                    }
                    else
                    {
                        g.SetColor(SC_WINDOW_RED);
                        g.DrawString("店内に存在しません", 120f, (float) y, 2);
                    }
                }
                else
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("お買い上げありがとうございます。", 120f, (float) y, 2);
                }
            }
            else if ((this.type_ != TYPE_DEPART_POLICY_RANKUP) && (this.type_ != TYPE_DEPART_POLICY_CHANGE))
            {
                this.DrawTenantInfo(g);
            }
        }
    }
}
