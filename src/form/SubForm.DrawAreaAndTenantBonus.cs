/*
 * Draws three SubForm screens: the neighbouring-area view, the rival information panel, and a
 * tenant's bonus list, which is built by Init_tenantBonusInfo and then paged through by
 * Draw_tenantBonusInfo. Draw_areaTop2 maps world x positions to the screen through the shared
 * AREA_CAMERA_PX camera value. It also registers touch regions with surface.GameView as it draws,
 * so what can be touched depends on page_, value1_, type_ and whether the camera is moving. The
 * bonus list in tBonusInfo_v stores each entry as an int[] whose first element is a kind code, and
 * the builder and the drawer must agree on that layout. Init_tenantBonusInfo has to run before
 * Draw_tenantBonusInfo so that the list matches the current tenant.
 */
using main;
using game_kasa;
using java.lang;
using java.util;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using data_kasa;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Renders one area page (page_ 0..3, shown as "1/4".."4/4") in layers: a clipped skyline
        /// strip of scrolling buildings, the area name and visitor counts, page arrows,
        /// weather/business icons, an optional two-command menu, and the development-plan panel.
        /// err_line is set to increasing markers as each stage starts, so its value shows how far
        /// drawing got.
        /// </summary>
        public void Draw_areaTop2(bririlin.unity.ui.Graphics g)
        {
            string areaTitle = LT("周辺地域");
            this.apdat_.DrawWindow(g, 234, 189, 0, areaTitle + " " + (this.page_ + 1) + "/4");
            this.apdat_.DrawBox(g, 11, 65, 230, 211);
            ApartProject2 projApart = null;
            ApartArea[] areaApart = this.apdat_.apart_area;
            this.err_line = 1;
            // clipLeft/clipRight bound both the clip rectangle and the per-image visibility tests
            // below, so the two stay consistent if either value changes.
            int clipLeft = 14;
            int clipRight = 226;
            int posY = 35;
            // The skyline is clipped to x 14..226, y 70..150; everything until PopClip is cut to
            // that strip.
            g.ClipRect((float)clipLeft, 70f, (float)(clipRight - clipLeft), 80f, true);
            // World coordinates are in units of 1/10000 pixel: screen x = (worldX - AREA_CAMERA_PX
            // + MC_INIT_PY4) / 10000. The background tile repeats every 800000 world units (80
            // px), starting 1060000 units left of the first building.
            int bgStep = 800000;
            int bgRange = 1060000;
            int bgX = SubForm.AREAAPART_CX[0] - bgRange;
            while (bgX <= SubForm.AREA_CAMERA_PX + bgRange)
            {
                // A tile is drawn only if its right edge (bgX + bgStep) reaches the left edge of
                // the window around the camera. The loop condition already stops tiles that start
                // past the right edge, so off-screen tiles are skipped on both sides.
                if (bgX + bgStep >= SubForm.AREA_CAMERA_PX - bgRange)
                {
                    g.DrawImage(this.apdat_.resArea_.img[0], (float)((bgX - SubForm.AREA_CAMERA_PX + MC_INIT_PY4) / 10000), 70f);
                }
                bgX += bgStep;
            }
            this.err_line = 2;
            int drawX = 0;
            int imgW = 0;
            int imgH = 0;
            // Each area owns four building slots, so i walks every slot of every area; areaIdx = i
            // / 4 and blockIdx = i % 4. For example, i = 6 is block 2 of area 1, and AREAAPART_CX
            // is indexed by the flat i.
            for (int i = 0; i < this.apdat_.apart_area.Length * 4; i++)
            {
                int areaIdx = i / 4;
                int blockIdx = i % 4;
                int imgId = areaApart[areaIdx].apart_img_id[blockIdx];
                // The current plan is fetched once per area, at its first block, and reused for
                // that area's other three blocks.
                if (i % 4 == 0)
                {
                    projApart = (ApartProject2)areaApart[areaIdx].task_data.ElementAt(areaApart[areaIdx].task_index);
                }
                // A block under development takes priority over its stored image id: when the
                // area's task is in progress (task_state 1), the plan's event_id_ is 1 and the
                // plan targets this block, img[2] is drawn instead.
                if (areaApart[areaIdx].task_state == 1 && projApart.event_id_ == 1 && projApart.block_id_ == blockIdx)
                {
                    imgW = this.apdat_.resArea_.img[2].GetWidth();
                    imgH = this.apdat_.resArea_.img[2].GetHeight();
                    // Every branch centres the image on the block's world x and bottom-aligns it
                    // at y = posY + 92 (127). It is drawn only when some part of it lies within
                    // clipLeft..clipRight.
                    drawX = (SubForm.AREAAPART_CX[i] - SubForm.AREA_CAMERA_PX + MC_INIT_PY4) / 10000 - imgW / 2;
                    if (drawX + imgW >= clipLeft && drawX <= clipRight)
                    {
                        g.DrawImage(this.apdat_.resArea_.img[2], (float)drawX, (float)(posY + 92 - imgH));
                    }
                }
                else if (imgId == -1)
                {
                    imgW = this.apdat_.resArea_.img[4].GetWidth();
                    imgH = this.apdat_.resArea_.img[4].GetHeight();
                    drawX = (SubForm.AREAAPART_CX[i] - SubForm.AREA_CAMERA_PX + MC_INIT_PY4) / 10000 - imgW / 2;
                    if (drawX + imgW >= clipLeft && drawX <= clipRight)
                    {
                        g.DrawImage(this.apdat_.resArea_.img[4], (float)drawX, (float)(posY + 92 - imgH));
                    }
                }
                else
                {
                    // The negative ids are special slots: -3 draws nothing, -2 and -1 use fixed
                    // images, and -4 is the rival's building. Id 0 is the player's own building,
                    // and any other id indexes resArea_.img directly.
                    if (imgId == -3)
                    {
                        continue;
                    }
                    if (imgId == -2)
                    {
                        imgW = this.apdat_.resArea_.img[1].GetWidth();
                        imgH = this.apdat_.resArea_.img[1].GetHeight();
                        drawX = (SubForm.AREAAPART_CX[i] - SubForm.AREA_CAMERA_PX + MC_INIT_PY4) / 10000 - imgW / 2;
                        if (drawX + imgW >= clipLeft && drawX <= clipRight)
                        {
                            g.DrawImage(this.apdat_.resArea_.img[1], (float)drawX, (float)(posY + 92 - imgH));
                        }
                    }
                    else if (imgId == 0)
                    {
                        // The player's building grows with depart_lv: images 20, 21, 22... are
                        // used for levels 0-1, 2-3, 4-5 and so on.
                        Image img = this.apdat_.resArea_.img[20 + this.p_data.depart_lv / 2];
                        imgW = img.GetWidth();
                        imgH = img.GetHeight();
                        drawX = (SubForm.AREAAPART_CX[i] - SubForm.AREA_CAMERA_PX + MC_INIT_PY4) / 10000 - imgW / 2;
                        if (drawX + imgW >= clipLeft && drawX <= clipRight)
                        {
                            g.DrawImage(img, (float)drawX, (float)(posY + 92 - imgH));
                        }
                    }
                    else if (imgId == -4)
                    {
                        // The rival slot stays empty while no rival exists. Otherwise the rival's
                        // level picks from images 23 onward, using the same halving as the
                        // player's building.
                        if (Rival.GetInstance().ChExistNow())
                        {
                            Image img = this.apdat_.resArea_.img[23 + Rival.GetInstance().rival_departLv / 2];
                            imgW = img.GetWidth();
                            imgH = img.GetHeight();
                            drawX = (SubForm.AREAAPART_CX[i] - SubForm.AREA_CAMERA_PX + MC_INIT_PY4) / 10000 - imgW / 2;
                            if (drawX + imgW >= clipLeft && drawX <= clipRight)
                            {
                                g.DrawImage(img, (float)drawX, (float)(posY + 92 - imgH));
                            }
                        }
                    }
                    else
                    {
                        imgW = this.apdat_.resArea_.img[imgId].GetWidth();
                        imgH = this.apdat_.resArea_.img[imgId].GetHeight();
                        drawX = (SubForm.AREAAPART_CX[i] - SubForm.AREA_CAMERA_PX + MC_INIT_PY4) / 10000 - imgW / 2;
                        if (drawX + imgW >= clipLeft && drawX <= clipRight)
                        {
                            g.DrawImage(this.apdat_.resArea_.img[imgId], (float)drawX, (float)(posY + 92 - imgH));
                        }
                    }
                }
            }
            // Ends the skyline clip; the rest of the screen draws unclipped.
            g.PopClip();
            this.err_line = 3;
            posY = 49;
            ApartArea currentArea = this.apdat_.apart_area[this.page_];
            string areaName = string.Empty;
            // Page 1 is the rival's area during rival appear/escape events and otherwise shows the
            // name stored in save_.strs[0]; pages 0, 2 and 3 use fixed names.
            if (this.page_ == 0)
            {
                areaName = "住宅街";
            }
            else if (this.page_ == 1)
            {
                if (this.type_ == SubForm.TYPE_EVENT_RIVALAPPEAR || this.type_ == SubForm.TYPE_EVENT_RIVALESCAPE)
                {
                    areaName = Rival.GetInstance().name_;
                }
                else
                {
                    areaName = this.apdat_.save_.strs[0];
                }
            }
            else if (this.page_ == 2)
            {
                areaName = "オフィス街";
            }
            else if (this.page_ == 3)
            {
                areaName = "公園";
            }
            // Page 1 shows only a centred name (alignment 2 at x 120). The other pages add
            // customer and regular counts, right-aligned (alignment 4) against their "人" labels.
            if (this.page_ == 1)
            {
                g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                g.DrawString(LF(" 11 "), areaName, 120f, 49f, 2);
            }
            else
            {
                g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                g.DrawString(LF(" 11 "), areaName, 17f, 49f);
                g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                g.DrawString(LF(" 11 "), "利用者", 97f, (float)posY);
                g.DrawString("人", 150f, (float)posY);
                // en-US needs a different layout for the "常連" label and its number, passed through
                // LF.
                if (Language.GetLanguageCode() != "en-US")
                {
                    g.DrawString("常連", 174f, (float)posY);
                } else {
                    g.DrawString(LF(" 11, -10 "), "常連", 174f, (float)posY);
                }

                g.DrawString("人", 215f, (float)posY);
                g.SetColor(MyFormBase.SC_WINDOW_BLUE);
                g.DrawString("" + currentArea.num_customer, 150f, (float)posY, 4);

                if (Language.GetLanguageCode() != "en-US")
                {
                    g.DrawString("" + currentArea.num_regular, 215f, (float)posY, 4);
                } else {
                    g.DrawString(LF(",+16"), "" + currentArea.num_regular, 215f, (float)posY, 4);
                }
            }
            this.err_line = 4;
            this.err_line = 5;
            int arrowY = 75;
            g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
            // Gives a 0..6 px vertical bob for the down arrow: frame2_ % 12 = 11 yields 7 * 11 /
            // 12 = 6.
            int bounce = 7 * (this.frame2_ % 12) / 12;
            if (this.value1_ == 0)
            {
                g.DrawImage(this.apdat_.resCom2_.img[26], 117f, (float)(arrowY + bounce));
            }
            this.err_line = 6;
            // During rival events, and while the camera is still panning (AREA_CAMERA_CNT > 0),
            // drawing stops here. No page arrows, icons, commands or plan panel are drawn or made
            // touchable until the view settles.
            if (this.type_ == SubForm.TYPE_EVENT_RIVALAPPEAR || this.type_ == SubForm.TYPE_EVENT_RIVALESCAPE)
            {
                return;
            }
            if (SubForm.AREA_CAMERA_CNT > 0)
            {
                return;
            }
            if (this.value1_ == 0)
            {
                surface.GameView.AddTouch(2);
            }
            this.err_line = 7;
            // areaFrames maps page_ to the frame of seb[43] that labels that page. frameWidths is
            // indexed by frame id, not by page, so the next-page label can be right-aligned at x
            // 215.
            int[] areaFrames = new int[]
            {
                0,
                3,
                1,
                2
            };
            int[] frameWidths = new int[]
            {
                41,
                54,
                31,
                41,
                54
            };
            // The previous-page label and left arrow appear only when a previous page exists. The
            // arrow x cycles 18, 17, 16, 15 as frame2_ % 20 / 5 steps 0..3.
            if (this.page_ - 1 >= 0)
            {
                this.apdat_.resCom2_.seb[43].DrawFrame(g, 27f, 81f, this.apdat_.resCom2_.img, areaFrames[this.page_ - 1], -1);
                if (this.value1_ == 0)
                {
                    surface.GameView.AddTouch(g, 1, 18 - this.frame2_ % 20 / 5, 81, this.apdat_.resCom2_.seb[11], 3, 16);
                }
            }
            // Right-alignment example: on page 0 the next frame is areaFrames[1] = 3, whose width
            // is 41, so the label starts at 215 - 41 = 174. The right arrow moves outward from 222
            // to 225.
            if (this.page_ + 1 <= areaFrames.Length - 1)
            {
                int nextFrame = areaFrames[this.page_ + 1];
                this.apdat_.resCom2_.seb[43].DrawFrame(g, (float)(215 - frameWidths[nextFrame]), 81f, this.apdat_.resCom2_.img, nextFrame, -1);
                if (this.value1_ == 0)
                {
                    surface.GameView.AddTouch(g, 1, 222 + this.frame2_ % 20 / 5, 81, this.apdat_.resCom2_.seb[11], 2, 18);
                }
            }
            this.err_line = 8;
            this.err_line = 9;
            // The two thresholds stack: a step_rain of 100 or more draws icons at both x 21 and x
            // 15, 50..99 draws only the x 15 icon, and below 50 draws none. step_business works
            // the same with frame 5 at x 55 and x 49.
            if (areaApart[this.page_].step_rain >= 100)
            {
                this.apdat_.DrawSeb(g, 21, 126, this.apdat_.resCom2_.seb[37], this.apdat_.resCom2_.img[69], 4);
            }
            if (areaApart[this.page_].step_rain >= 50)
            {
                this.apdat_.DrawSeb(g, 15, 126, this.apdat_.resCom2_.seb[37], this.apdat_.resCom2_.img[69], 4);
            }
            if (areaApart[this.page_].step_business >= 100)
            {
                this.apdat_.DrawSeb(g, 55, 126, this.apdat_.resCom2_.seb[37], this.apdat_.resCom2_.img[69], 5);
            }
            if (areaApart[this.page_].step_business >= 50)
            {
                this.apdat_.DrawSeb(g, 49, 126, this.apdat_.resCom2_.seb[37], this.apdat_.resCom2_.img[69], 5);
            }
            this.err_line = 10;
            this.err_line = 11;
            // value1_ 1 is menu mode: two stacked buttons 27 px apart, with the one at select_
            // highlighted in orange and marked by the seb[0] cursor.
            if (this.value1_ == 1)
            {
                surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
                for (int cmd = 0; cmd < 2; cmd++)
                {
                    g.SetColor(Graphics.GetColorOfRGB(142, 193, 212));
                    g.DrawRect(142f, (float)(103 + 27 * cmd), 73f, 17f);
                    g.SetColor(Graphics.GetColorOfRGB(228, 246, 253));
                    g.FillRect(143f, (float)(104 + 27 * cmd), 72f, 16f);
                    if (cmd == this.select_)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(248, 193, 108));
                        g.FillRect(145f, (float)(105 + 27 * cmd), 68f, 14f);
                        this.apdat_.resCom2_.seb[0].Draw(g, 218f, (float)(111 + 27 * cmd), this.apdat_.resCom2_.img, -1);
                    }
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    if (cmd == 0)
                    {
                        string label = "投資する";
                        int[] rect = this.DrawCommand(g, label, 179, 105 + 27 * cmd + 1, 2, false, 1, true);
                        // On page 1 with no rival present, the "投資する" touch area is moved up 5 px
                        // and made 8 px shorter than the drawn command rectangle. Every other case
                        // uses the rectangle unchanged. Touch id 131072 is this command and 131073
                        // is the second.
                        if (this.page_ == 1)
                        {
                            if (!Rival.GetInstance().ChExistNow())
                            {
                                surface.GameView.AddTouch(g, 2, rect[0], rect[1] - 5, rect[2], rect[3] - 8, 131072, TouchOption.Create(2));
                            }
                            else
                            {
                                surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 131072, TouchOption.Create(2));
                            }
                        }
                        else
                        {
                            surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 131072, TouchOption.Create(2));
                        }
                    }
                    else if (cmd == 1)
                    {
                        // The second command reads "ﾗｲﾊﾞﾙ情報" on page 1 whether or not a rival
                        // exists, and "住民を見る" on every other page.
                        if (this.page_ == 1)
                        {
                            if (!Rival.GetInstance().ChExistNow())
                            {
                                string label = "ﾗｲﾊﾞﾙ情報";
                                int[] rect = this.DrawCommand(g, label, 179, 105 + 27 * cmd + 1, 2, false, 1, true);
                                surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 131073, TouchOption.Create(2));
                            }
                            else
                            {
                                string label = "ﾗｲﾊﾞﾙ情報";
                                int[] rect = this.DrawCommand(g, label, 179, 105 + 27 * cmd + 1, 2, false, 1, true);
                                surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 131073, TouchOption.Create(2));
                            }
                        }
                        else
                        {
                            string label = "住民を見る";
                            int[] rect = this.DrawCommand(g, label, 179, 105 + 27 * cmd + 1, 2, false, 1, true);
                            surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 131073, TouchOption.Create(2));
                        }
                    }
                }
            }
            this.err_line = 12;
            this.err_line = 13;
            // The plan panel always describes the current page's task at task_index, whatever
            // state that task is in.
            projApart = (ApartProject2)areaApart[this.page_].task_data.ElementAt(areaApart[this.page_].task_index);
            this.apdat_.DrawBox2(g, 22, 151, 219, 188, 0);
            this.apdat_.resCom2_.seb[16].DrawFrame(g, 177f, 185f, this.apdat_.resCom2_.img, 4, -1);
            // task_state picks the panel text: 1 means a plan is under way, 2 and -1 mean nothing
            // is offered, and any other value lists the plan itself.
            if (areaApart[this.page_].task_state == 1)
            {
                posY = 156;
                g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                g.DrawString(bririlin.unity.util.StringUtil.Replace(LT("現在<0>を開発中です。"), JString.ValueOf((object)projApart.name_)), 120f, (float)posY, 2);
                posY += 16;
                g.DrawString("しばらくお待ちください。", 120f, (float)posY, 2);
                posY += 20;
                g.DrawString("姫山ﾃﾞﾊﾟｰｺ", 120f, (float)posY, 2);
                g.DrawImage(this.apdat_.resCom2_.img[101], 190f, (float)(posY - 3), 0, 0, 16, 19);
            }
            else if (areaApart[this.page_].task_state == 2 || areaApart[this.page_].task_state == -1)
            {
                // With nothing offered, task_lv equal to the number of plans means every plan is
                // done. A smaller task_lv shows the "no new plan" message instead.
                if (areaApart[this.page_].task_lv == areaApart[this.page_].task_data.Size())
                {
                    posY = 156;
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    g.DrawString("全ての計画を達成しました。", 120f, (float)(posY + 8), 2);
                    posY += 16;
                    posY += 20;
                    g.DrawString("姫山ﾃﾞﾊﾟｰｺ", 120f, (float)posY, 2);
                    g.DrawImage(this.apdat_.resCom2_.img[101], 190f, 189f, 0, 0, 16, 19);
                }
                else
                {
                    posY = 156;
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    g.DrawString("新しい開発計画がないようです。", 120f, (float)(posY + 8), 2);
                    posY += 16;
                    posY += 20;
                    g.DrawString("姫山ﾃﾞﾊﾟｰｺ", 120f, (float)posY, 2);
                    g.DrawImage(this.apdat_.resCom2_.img[101], 190f, 189f, 0, 0, 16, 19);
                }
            }
            else
            {
                posY = 156;
                g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                g.DrawString(projApart.comment_, 120f, (float)posY, 2);
                posY += 16;
                g.DrawString("費用", 70f, (float)posY);
                g.DrawString(MyFormBase.YEN("万円", (long)projApart.cost_), 170f, (float)posY, 4);
                posY += 20;
                // A c_id of -1 marks the player's own plan. Only that requester is drawn as a
                // touchable command (id 0) when value1_ is 0, and as plain text while the menu is
                // open. A customer's plan is always touchable and shows that customer's portrait.
                if (projApart.c_id == -1)
                {
                    if (this.value1_ == 0)
                    {
                        string label = "姫山ﾃﾞﾊﾟｰｺ";
                        int[] rect = this.DrawCommand(g, label, 120, posY, 2, true, 1, true);
                        surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 0, TouchOption.Create(2));
                    }
                    else
                    {
                        g.DrawString("姫山ﾃﾞﾊﾟｰｺ", 120f, (float)posY, 2);
                    }
                    g.DrawImage(this.apdat_.resCom2_.img[101], 190f, (float)(posY - 4), 0, 0, 16, 20);
                }
                else
                {
                    string label = projApart.name_request_;
                    int[] rect = this.DrawCommand(g, label, 120, posY, 2, true, 1, true);
                    surface.GameView.AddTouch(g, 2, rect[0], rect[1], rect[2], rect[3], 0, TouchOption.Create(2));
                    g.DrawImage(this.apdat_.resHuman_.img[this.apdat_.customer[projApart.c_id].imgId_], 190f, (float)(posY - 7), 0, 0, 14, 23);
                }
                // Queued customers are shown as a row of portrait slices, 14 px apart from x 30.
                // The slices come from source y 23, 17 px tall, and are clipped to the strip at y
                // 191..208.
                if (nextCustomer_v.Size() > 0)
                {
                    posY = 191;
                    g.ClipRect(0f, (float)posY, 240f, 17f, true);
                    for (int idx = 0; idx < nextCustomer_v.Size(); idx++)
                    {
                        Customer customer = (Customer)nextCustomer_v.ElementAt(idx);
                        g.DrawImage(this.apdat_.resHuman_.img[customer.imgId_], (float)(30 + idx * 14), (float)posY, 0, 23, 14, 17);
                    }
                    g.PopClip();
                }
            }
            this.err_line = 14;
            this.err_line = 99;
        }

        /// <summary>
        /// Draws the rival panel: the rival's name, a five-slot level display, its building, a
        /// monthly income bar chart, each area's share, and its yearly profit. It ends by
        /// registering touch 2.
        /// </summary>
        public void Draw_areaRivalInfo(bririlin.unity.ui.Graphics g)
        {
            this.apdat_.DrawWindow(g, 234, 190, 0, "ライバル情報");
            this.apdat_.DrawBox(g, 11, 64, 230, 194);
            this.apdat_.DrawBox2(g, 18, 132, 223, 189, 0);
            Rival rival = Rival.GetInstance();
            int y = 48;
            g.SetColor(MyFormBase.SC_WINDOW_BLACK);
            g.DrawString(rival.name_, 36f, (float)y);
            // The first rival_departLv slots get animated stars; the rest get an empty star cut
            // from img[18]. A level of 5 or more fills all five.
            for (int i = 0; i < 5; i++)
            {
                if (rival.rival_departLv > i)
                {
                    this.DrawStar(g, 146 + 13 * i + 5, y + 5, this.frame_);
                }
                else
                {
                    g.DrawImage(this.apdat_.resCom2_.img[18], (float)(146 + 13 * i), (float)(y - 1), 11, 0, 11, 12);
                }
            }
            // Chooses the building image with the same 23 + level / 2 rule as the rival slot in
            // Draw_areaTop2, so both screens show the same building.
            Image img = this.apdat_.resArea_.img[23 + rival.rival_departLv / 2];
            g.DrawImage(img, (float)(50 - img.GetWidth() / 2), (float)(122 - img.GetHeight()));
            g.SetColor(Graphics.GetColorOfRGB(168, 190, 173));
            g.DrawRect(85f, 74f, 136f, 53f);
            g.SetColor(Graphics.GetColorOfRGB(228, 246, 253));
            g.FillRect(86f, 75f, 135f, 52f);
            // maxIncome is the largest absolute monthly value, so profit bars and loss bars share
            // one scale.
            int maxIncome = 0;
            for (int j = 0; j < rival.rival_income.Length; j++)
            {
                if (maxIncome < JMath.Abs(rival.rival_income[j]))
                {
                    maxIncome = JMath.Abs(rival.rival_income[j]);
                }
            }
            int barHeight = 0;
            int plusMaxHeight = 42;
            int minusMaxHeight = 6;
            g.SetColor(Graphics.GetColorOfRGB(34, 93, 170));
            int barIdx = 0;
            // Only months the rival has existed are plotted, capped at the array length. For
            // example, exist_month 3 plots indexes 2, 1, 0.
            int lastMonth = rival.exist_month - 1;
            if (lastMonth > rival.rival_income.Length - 1)
            {
                lastMonth = rival.rival_income.Length - 1;
            }
            // k runs from the most recent month down, so the newest month is the leftmost bar at x
            // 90 and older months step right by 11 px.
            for (int k = lastMonth; k >= 0; k--)
            {
                if (rival.rival_income[k] >= 0)
                {
                    // Profit bars rise from the baseline y 119 (77 + 42) by up to 42 px. Loss bars
                    // hang below it by up to 6 px, both scaled by RateConvert from 0..maxIncome.
                    barHeight = GameUtil.RateConvert(JMath.Abs(rival.rival_income[k]), 0, maxIncome, 0, plusMaxHeight, true);
                    g.SetColor(Graphics.GetColorOfRGB(32, 255, 74));
                    g.FillRect(90 + 11 * barIdx, 77 + plusMaxHeight - barHeight, 6f, barHeight);
                }
                else
                {
                    barHeight = GameUtil.RateConvert(JMath.Abs(rival.rival_income[k]), 0, maxIncome, 0, minusMaxHeight, true);
                    g.SetColor(Graphics.GetColorOfRGB(255, 32, 76));
                    g.FillRect(90 + 11 * barIdx, 77 + plusMaxHeight, 6f, barHeight);
                }
                barIdx++;
            }
            g.SetColor(Graphics.GetColorOfRGB(172, 172, 172));
            g.DrawLine(85f, 118f, 221f, 118f, 1f);
            g.SetColor(Graphics.GetColorOfRGB(159, 175, 203));
            g.DrawRect(129f, 69f, 59f, 12f);
            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
            g.FillRect(130f, 70f, 58f, 11f);
            g.DrawImage(this.apdat_.resCom2_.img[105], 134f, 70f);
            string[] areaNames = new string[]
            {
                "住宅街",
                "ｵﾌｨｽ街",
                "公園"
            };
            g.SetColor(MyFormBase.SC_WINDOW_BLUE);
            g.DrawString(LF("10,-3"), "ｼｪｱ率", 23f, 155f);
            y = 139;
            for (int l = 0; l < 3; l++)
            {
                g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                g.DrawString(LF("10,-13"), areaNames[l], 63f, (float)y);
                g.DrawImage(this.apdat_.resCom2_.img[95], 107f, (float)(y + 1), 0, 0, 77, 9);
                // depart_share holds the player's share per area, so the rival's share is 100
                // minus it. That share sets the gauge width, converted from 0..100 to 0..75 px,
                // and the number drawn at x 206.
                int w = GameUtil.RateConvert(100 - this.p_data.depart_share[l], 0, 100, 0, 75, true);
                g.DrawImage(this.apdat_.resCom2_.img[95], 108f, (float)(y + 1 + 1), 1, 9, w, 7);
                this.apdat_.DrawNumImage(g, 15, (long)(100 - this.p_data.depart_share[l]), 206, y, 0, 20);
                this.apdat_.resCom2_.seb[15].DrawFrame(g, 206f, (float)y, this.apdat_.resCom2_.img, 10, -1);
                y += 16;
            }
            // Yearly profit sums every slot of rival_income, not just the months plotted above.
            int totalIncome = 0;
            for (int m = 0; m < rival.rival_income.Length; m++)
            {
                totalIncome += rival.rival_income[m];
            }
            y = 199;
            g.SetColor(MyFormBase.SC_WINDOW_BLACK);
            g.DrawString("年間利益", 51f, (float)y);
            g.DrawString(MyFormBase.YEN("万円", (long)totalIncome), 189f, (float)y, 4);
            surface.GameView.AddTouch(2);
        }

        /// <summary>
        /// Rebuilds tBonusInfo_v for the current tenant. Each bonus becomes an int[]: the first
        /// element is its kind code, and the layout after it is what Draw_tenantBonusInfo expects
        /// for that kind. Entries are added in kind order 0, 1, 3, 4, 5.
        /// </summary>
        private void Init_tenantBonusInfo()
        {
            if (tBonusInfo_v.Size() > 0)
            {
                tBonusInfo_v.RemoveAllElements();
            }
            TenantData tenantData = tenant.tenantData;
            // SetParamData runs first so that the flags read below (flg_spFloor, flg_equipBonus)
            // match the tenant's current data.
            tenantData.SetParamData();
            for (int i = 0; i < this.apdat_.spFloor.Length; i++)
            {
                // Bit i of flg_spFloor marks special floor i as applying to this tenant.
                if ((tenantData.flg_spFloor & 1 << i) != 0)
                {
                    // Collects the special floor's nonzero stats as (param id, value) pairs:
                    // quality is 0, topic 1, income 2. A zero stat is left out, and unused slots
                    // stay 0. The entry is {0, floor id, id1, value1, id2, value2}.
                    int[][] bonus = JTool.MakeArray<int[][]>(new int[]{2, 2});
                    int bonusCount = 0;
                    if (this.apdat_.spFloor[i].quality_ > 0)
                    {
                        bonus[bonusCount][0] = 0;
                        bonus[bonusCount][1] = this.apdat_.spFloor[i].quality_;
                        bonusCount++;
                    }
                    if (this.apdat_.spFloor[i].topic_ > 0)
                    {
                        bonus[bonusCount][0] = 1;
                        bonus[bonusCount][1] = this.apdat_.spFloor[i].topic_;
                        bonusCount++;
                    }
                    if (this.apdat_.spFloor[i].income_ > 0)
                    {
                        bonus[bonusCount][0] = 2;
                        bonus[bonusCount][1] = this.apdat_.spFloor[i].income_;
                        bonusCount++;
                    }
                    tBonusInfo_v.AddElement(new int[]{0, i, bonus[0][0], bonus[0][1], bonus[1][0], bonus[1][1]});
                }
            }
            // A clerk bonus applies only when a clerk is assigned to this tenant's floor and that
            // clerk's bonus kind matches the tenant's kind. It is stored as {1, param id 0, bonus
            // value}.
            int clerkId = this.p_data.GetClerkIdFromFloor(tenant.floor);
            if (clerkId != -1 && tenant.chip_tenant.kind_ == this.apdat_.clerk[clerkId].bonus_tenantKind_)
            {
                tBonusInfo_v.AddElement(new int[]
                {
                    1,
                    0,
                    this.apdat_.clerk[clerkId].bonus_param_
                });
            }
            // Each set bit i of flg_equipBonus names equipment i in equipBuild_v. Bits at or above
            // the list size are never checked.
            if (tenantData.flg_equipBonus != 0)
            {
                int count = this.p_data.equipBuild_v.Size();
                for (int i = 0; i < count; i++)
                {
                    if ((tenantData.flg_equipBonus & 1 << i) != 0)
                    {
                        ChipModel chipModel = this.p_data.GetEquipBuildModel(i);
                        int param_ = 0;
                        TenantData otherData = null;
                        // The bonus value is the highest GetTopic among tenants on the same floor
                        // built from this equipment model, or 0 if there are none. The entry is
                        // {3, model id, floor, param id 1, value}.
                        for (int j = 0; j < this.p_data.tenantData_v.Size(); j++)
                        {
                            otherData = (TenantData)this.p_data.tenantData_v.ElementAt(j);
                            if (otherData.parent.floor == tenantData.parent.floor)
                            {
                                if (otherData.parent.chip_tenant.id_ == chipModel.id_)
                                {
                                    if (otherData.GetTopic() > param_)
                                    {
                                        param_ = otherData.GetTopic();
                                    }
                                }
                            }
                        }
                        tBonusInfo_v.AddElement(new int[]
                        {
                            3,
                            chipModel.id_,
                            tenantData.parent.floor,
                            1,
                            param_
                        });
                    }
                }
            }
            // Adds one entry for each like_floor value equal to the tenant's floor, so a floor
            // listed twice gives two entries. The entry is {4, floor, 0, value, 1, value}, with
            // values taken from FLOOR_BONUS_LIKE for that floor.
            for (int i = 0; i < tenant.chip_tenant.like_floor.Length; i++)
            {
                if (tenant.floor == tenant.chip_tenant.like_floor[i])
                {
                    tBonusInfo_v.AddElement(new int[]
                    {
                        4,
                        tenant.floor,
                        0,
                        TenantData.FLOOR_BONUS_LIKE[tenant.floor][0],
                        1,
                        TenantData.FLOOR_BONUS_LIKE[tenant.floor][1]
                    });
                }
            }
            // Tenants of kind 5 get no height bonus. Otherwise floors 14 and up use
            // FLOOR_BOUNUS_FLOOR[0], 9..13 use [1], below 5 use [2], and floors 5..8 get nothing.
            // The entry is {5, floor, param id 1, value}.
            if (tenant.chip_tenant.kind_ != 5)
            {
                if (tenant.floor >= 14)
                {
                    tBonusInfo_v.AddElement(new int[]
                    {
                        5,
                        tenant.floor,
                        1,
                        TenantData.FLOOR_BOUNUS_FLOOR[0]
                    });
                }
                else if (tenant.floor >= 9)
                {
                    tBonusInfo_v.AddElement(new int[]
                    {
                        5,
                        tenant.floor,
                        1,
                        TenantData.FLOOR_BOUNUS_FLOOR[1]
                    });
                }
                else if (tenant.floor < 5)
                {
                    tBonusInfo_v.AddElement(new int[]
                    {
                        5,
                        tenant.floor,
                        1,
                        TenantData.FLOOR_BOUNUS_FLOOR[2]
                    });
                }
            }
        }

        /// <summary>
        /// Draws one page of the bonus list, at most six rows 16 px apart from y 82. page_ counts
        /// from 1 here: page 2 shows entries 6..11, and drawing stops at the end of the list.
        /// </summary>
        private void Draw_tenantBonusInfo(bririlin.unity.ui.Graphics g)
        {
            int pos = 0;
            int start = 0;
            start = (this.page_ - 1) * 6;
            int posY = 82;
            for (int i = 0; i < 6; i++)
            {
                pos = 0;
                if (start + i >= tBonusInfo_v.Size())
                {
                    break;
                }
                int[] info = (int[])tBonusInfo_v.ElementAt(start + i);
                // pos walks the entry after the kind code. Each branch reads its fields in the
                // order Init_tenantBonusInfo wrote them, so the two methods must change together.
                int kind = info[pos++];
                // Kind 2 is read as {2, param id, value}. Init_tenantBonusInfo never adds it.
                if (kind == 2)
                {
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    g.DrawString("SALEﾎﾞｰﾅｽ", 31f, (float)posY);
                    this.Draw_tenantBonusInfoParam1(g, posY, 0, TenantData.PID_STR[info[pos]], info[pos + 1]);
                    pos += 2;
                }
                else if (kind == 0)
                {
                    int spFloorId = info[pos++];
                    SpFloor spFloor = this.apdat_.spFloor[spFloorId];
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    g.DrawString(spFloor.name_, 31f, (float)posY);
                    this.Draw_tenantBonusInfoParam2(g, posY, 0, TenantData.PID_STR[info[pos]], info[pos + 1], TenantData.PID_STR[info[pos + 2]], info[pos + 3]);
                    pos += 4;
                }
                else if (kind == 1)
                {
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    g.DrawString("店員ﾎﾞｰﾅｽ", 31f, (float)posY);
                    this.Draw_tenantBonusInfoParam1(g, posY, 0, TenantData.PID_STR[info[pos]], info[pos + 1]);
                    pos += 2;
                }
                else if (kind == 3)
                {
                    // Floor indexes count from 5 as ground level, so index 5 is 1F, 7 is 3F and 3
                    // is B2F. Whether the label is above or below ground is decided by
                    // tenant.floor, while the number comes from the entry's own floor.
                    int modelId = info[pos++];
                    ChipModel chipModel = this.apdat_.chipModels_K_[modelId];
                    int floor = info[pos++];
                    string floorLabel = string.Empty;
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    if (Jp())
                    {
                        if (tenant.floor >= 5)
                        {
                            floorLabel = floor - 5 + 1 + "F";
                        }
                        else
                        {
                            floorLabel = "B" + -(floor - 5) + "F";
                        }
                    }
                    else if (tenant.floor >= 5)
                    {
                        floorLabel = LT("<0>階", (long)(floor - 5 + 1));
                    }
                    else
                    {
                        floorLabel = LT("B<0>F", (long)(-(floor - 5)));
                    }
                    g.DrawString(floorLabel + " " + chipModel.name_, 31f, (float)posY);
                    this.Draw_tenantBonusInfoParam1(g, posY, 0, TenantData.PID_STR[info[pos]], info[pos + 1]);
                    // pos is a local for this row only and resets each iteration, so advancing it
                    // here affects nothing after the row.
                    pos += 4;
                }
                else if (kind == 4)
                {
                    int floor = info[pos++];
                    // floorNum uses the same ground-at-5 rule: floor 8 gives 4, and floor 2 gives
                    // (2 - 5) * -1 = 3 for B3F.
                    int floorNum = floor - 5 + 1;
                    if (floor < 5)
                    {
                        floorNum = (floor - 5) * -1;
                    }
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    if (Language.GetLanguageCode() != "en-US")
                    {
                        string floorText = string.Empty;
                        if (floor >= 5)
                        {
                            floorText = bririlin.unity.util.StringUtil.Replace(Jp() ? "<0>F" : LT("<0>階"), floorNum.ToString());
                        }
                        else
                        {
                            floorText = bririlin.unity.util.StringUtil.Replace(LT("B<0>F"), floorNum.ToString());
                        }
                        // For zh-CN and ko the label is drawn in a 10-size font and moved down 1
                        // px; the original size is set back before the font is disposed. Other
                        // non-English languages keep the default font.
                        Font myFont = new Font();
                        int size = myFont.GetSize();
                        int offsetY = 0;
                        if (Language.GetLanguageCode() == "zh-CN" || Language.GetLanguageCode() == "ko")
                        {
                            myFont.SetSize(10, true);
                            g.SetFont(myFont);
                            offsetY = 1;
                        }
                        g.DrawString(bririlin.unity.util.StringUtil.Replace(LT("<0>相性抜群"), floorText + " "), 31f, (float)(posY + offsetY));
                        if (Language.GetLanguageCode() == "zh-CN" || Language.GetLanguageCode() == "ko")
                        {
                            myFont.SetSize(size, true);
                            g.SetFont(myFont);
                        }
                        myFont.Dispose();
                    }
                    else if (floor >= 5)
                    {
                        g.DrawString(LF("11"), floorNum + "F Compatibility", 21f, (float)posY);
                    }
                    else
                    {
                        g.DrawString(LF("11"), "B" + floorNum + "F Compatibility", 21f, (float)posY);
                    }
                    this.Draw_tenantBonusInfoParam2(g, posY, 0, TenantData.PID_STR[info[pos]], info[pos + 1], TenantData.PID_STR[info[pos + 2]], info[pos + 3]);
                    pos += 4;
                }
                else if (kind == 5)
                {
                    // The band label is chosen by the same floor ranges Init_tenantBonusInfo used
                    // to pick the bonus value, so a kind 5 entry's label always matches its value.
                    int floor = info[pos++];
                    g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                    if (floor >= 14)
                    {
                        g.DrawString("高層ボーナス", 31f, (float)posY);
                    }
                    else if (floor >= 9)
                    {
                        g.DrawString("中層ボーナス", 31f, (float)posY);
                    }
                    else if (floor < 5)
                    {
                        g.DrawString("地下ボーナス", 31f, (float)posY);
                    }
                    this.Draw_tenantBonusInfoParam1(g, posY, 0, TenantData.PID_STR[info[pos]], info[pos + 1]);
                    pos += 3;
                }
                posY += 16;
            }
        }

        /// <summary>
        /// Draws two labelled bonuses on row oy: labels in blue at x 115 and 169, values in black
        /// 28 px to the right of each. add_mode 0 shows "+n"; add_mode 1 shows "+n%" 3 px further
        /// left to fit the sign. Any other mode draws nothing.
        /// </summary>
        private void Draw_tenantBonusInfoParam2(bririlin.unity.ui.Graphics g, int oy, int add_mode, string str1, int p1, string str2, int p2)
        {
            if (add_mode == 0)
            {
                g.SetColor(MyFormBase.SC_WINDOW_BLUE);
                g.DrawString(str1, 115f, (float)oy);
                g.DrawString(str2, 169f, (float)oy);
                g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                g.DrawString("+" + p1, 143f, (float)oy);
                g.DrawString("+" + p2, 197f, (float)oy);
            }
            else if (add_mode == 1)
            {
                g.SetColor(MyFormBase.SC_WINDOW_BLUE);
                g.DrawString(str1, 115f, (float)oy);
                g.DrawString(str2, 169f, (float)oy);
                g.SetColor(MyFormBase.SC_WINDOW_BLACK);
                g.DrawString("+" + p1 + "%", 140f, (float)oy);
                g.DrawString("+" + p2 + "%", 194f, (float)oy);
            }
        }
    }
}
