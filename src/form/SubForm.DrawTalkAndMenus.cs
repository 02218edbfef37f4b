/*
 * Renders the SubForm window for the current frame, choosing the layout from type_. The types are
 * message dialogs with button rows, the main menu with its progress banner and sales footer, other
 * menus through DrawMenu, and the talk, event, config, manual, news, clear-point and build
 * windows. Any remaining type goes to DrawStore. Each branch paints with the Graphics passed in
 * and also registers its hit regions through GameView.AddTouch, so touch areas are rebuilt
 * alongside the drawing. Animation reads the shared counters frame_ and loopCounter_, while the
 * build branch also advances frame_ itself and counts touchBuildTab down.
 */
using main;
using System;
using data_kasa;
using game_kasa;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using surface;
using MyModel.Enum;
using FormBase = bririlin.unity.form.FormBase;
using JInteger = java.lang.JInteger;
using JString = java.lang.JString;
using TouchOption = bririlin.unity.surface.TouchOption;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Draws nothing while untilActiveHide_ is set or wait_ is positive. A form that is not
        /// special, not a menu and not the top form draws only when the top form has id 4 and, cast
        /// to SubForm, is a menu or has the same type_ as this one.
        /// </summary>
        private void DrawTalkAndMenus(Graphics g)
        {
            // err_method and err_line are progress markers: each later assignment raises err_line,
            // so the last stored value tells how far drawing got before a failure.
            err_method = "DrawTalkAndMenus()";
            err_line = 200;

            // Returning here skips the frame entirely, including every AddTouch call below, so the
            // form has no touch areas while hidden or waiting.
            if (untilActiveHide_ || wait_ > 0) {
                return;
            }

            err_line = 201;

            // Special windows, menus and the top form pass this gate directly; any other form must
            // sit beneath a matching SubForm to be drawn at all.
            if (!IsSpecialWindow() && !IsMenu() && !apdat_.IsTopForm(this)) {
                err_line = 202;
                FormBase sub = formMan_.GetTopForm();

                // With no top form there is nothing to match against, so nothing is drawn.
                if (sub == null) {
                    return;
                }

                if (sub.GetId() != 4) {
                    return;
                }

                err_line = 203;
                SubForm subSub = (SubForm) sub;

                // A menu on top lets this form show through beneath it; otherwise both forms must
                // share the same type_, for example a dialog under another dialog.
                if (!subSub.IsMenu() && subSub.type_ != type_) {
                    return;
                }

                err_line = 204;
            }

            // The font is fetched once and used only to measure button labels in the dialog
            // branches.
            Font font = g.GetFont(null);
            // saleResult is assigned only in the main-menu branch, where it feeds the footer sales
            // figure.
            int saleResult;

            // The plain dialog, save and no-my-menu types share one message window, a text box and
            // a centred row of choice buttons along the bottom.
            if (type_ == TYPE_DIALOG || type_ == TYPE_SAVE || type_ == TYPE_NO_MYMENU) {
                err_line = 205;
                apdat_.DrawWindow(g, 210, 110, 0, "メッセージ");
                apdat_.DrawBox(g, 26, 90, 213, 148);
                TextLayout.Draw(g, text_, 26, 105, 187, 32, SC_WINDOW_BLACK, 6, 34);
                err_line = 206;

                // Save dialogs show their buttons only when saveState_ equals 2; the other two
                // types always show them.
                if (type_ != TYPE_SAVE || saveState_ == 2) {
                    int btnWidth = 0;

                    // The widest label across all buttons sets one common width, so every
                    // highlight and touch box in the row has the same size.
                    for (int i = 0; i < selectButtons_.Length; i++) {
                        int sw = font.StringWidth(selectButtons_[i]);

                        if (btnWidth < sw) {
                            btnWidth = sw;
                        }
                    }

                    // Two pixels of padding go on the measured label width before the boxes are
                    // sized.
                    btnWidth += 2;
                    int btnDist = 64;

                    for (int i = 0; i < selectButtons_.Length; i++) {
                        // Buttons are centred on x = 120 with btnDist spacing. With two buttons
                        // the offset is (2 - 1) * 64 / 2 = 32, giving x = 88 and 152; with three
                        // it is 64, giving 56, 120 and 184.
                        int btnX = 120 - (selectButtons_.Length - 1) * btnDist / 2 + i * btnDist;

                        // Only the selected button gets the filled highlight, which is 5 pixels
                        // wider than the common width on each side.
                        if (i == select_) {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect(btnX - btnWidth / 2 - 5, 152, btnWidth + 10, 17);
                        }

                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(selectButtons_[i], btnX, 155, 2);

                        // A single button registers only the bare touch value 2 with no rectangle.
                        // Several buttons each get their own rectangle, with the index i combined
                        // into the touch value.
                        if (selectButtons_.Length == 1) {
                            GameView.AddTouch(2);
                        } else {
                            GameView.AddTouch(g, 2, btnX - btnWidth / 2 - 5, 154, btnWidth + 10, 14, 131072 | i);
                        }
                    }
                }

                err_line = 207;
            } else if (type_ == TYPE_DIALOG_CHARA) {
                // The character dialog uses a taller window and text area and draws its buttons 48
                // apart at y 164. Unlike the plain dialog, it registers no touch areas for them.
                apdat_.DrawWindow(g, 210, 128, 0, "メッセージ");
                apdat_.DrawBox(g, 26, 81, 213, 157);
                TextLayout.Draw(g, text_, 26, 81, 187, 76, SC_WINDOW_BLACK, 6, 34);

                if (type_ != TYPE_SAVE || saveState_ == 2) {
                    int btnWidth = 0;

                    for (int i = 0; i < selectButtons_.Length; i++) {
                        int sw = font.StringWidth(selectButtons_[i]);

                        if (btnWidth < sw) {
                            btnWidth = sw;
                        }
                    }

                    btnWidth += 2;
                    int btnDist = 48;

                    for (int i = 0; i < selectButtons_.Length; i++) {
                        // Same centring as the plain dialog with a spacing of 48: two buttons land
                        // at x = 120 - 24 = 96 and at 144.
                        int btnX = 120 - (selectButtons_.Length - 1) * btnDist / 2 + i * btnDist;

                        if (i == select_) {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect(btnX - btnWidth / 2 - 5, 161, btnWidth + 10, 17);
                        }

                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(selectButtons_[i], btnX, 164, 2);
                    }
                }
            } else if (type_ == TYPE_MAIN_MENU) {
                // A value1_ of -1 hides the progress banner; any other value is printed as a
                // percentage beside a line built from text_.
                if (value1_ != -1) {
                    int flashFrame = 3;
                    int margin = 2;
                    int xx = 5;
                    int yy = 14;
                    int marginX2 = 0;

                    // In landscape, where game width exceeds height, the whole banner shifts 21
                    // pixels right.
                    if (view_.GetGameWidth() > view_.GetGameHeight()) {
                        marginX2 += 21;
                    }

                    // The banner size is taken from frame_ through GameUtil.RateConvert, with
                    // flashFrame and the 175 and 20 limits as arguments, so the panel size follows
                    // frame_ during its first frames.
                    int width = GameUtil.RateConvert(frame_, 0, flashFrame, 0, 175, true);
                    int height = GameUtil.RateConvert(frame_, 0, flashFrame, 0, 20, true);
                    g.SetColor(Graphics.GetColorOfRGB(49, 72, 166));
                    // Four nested rectangles, each inset one pixel from the last, form a bordered
                    // panel; margin, xx, yy and marginX2 shift all four together.
                    g.DrawRect(62 + margin + marginX2, 24 + xx - 2, width - margin, height + yy);
                    g.SetColor(Graphics.GetColorOfRGB(252, 252, 254));
                    g.DrawRect(63 + margin + marginX2, 25 + xx - 2, width - 2 - margin, height - 2 + yy);
                    g.SetColor(Graphics.GetColorOfRGB(138, 200, 232));
                    g.DrawRect(64 + margin + marginX2, 26 + xx - 2, width - 4 - margin, height - 4 + yy);
                    g.SetColor(Graphics.GetColorOfRGB(63, 116, 240));
                    g.FillRect(65 + margin + marginX2, 27 + xx - 2, width - 5 - margin, height - 5 + yy);

                    // Text, percentage and icon appear only once frame_ reaches flashFrame, after
                    // the panel has finished sizing.
                    if (frame_ >= flashFrame) {
                        g.SetColor(Graphics.GetColorOfRGB(255, 236, 245));
                        // The localized template's <0> marker is filled with text_ through
                        // StringUtil.Replace before it is drawn.
                        g.DrawString(StringUtil.Replace(LT("<0>を開発中"), JString.ValueOf((object) text_)), 156 + marginX2, 32, 2);
                        g.DrawString(value1_ + "%", 230 + marginX2, 44, 4);
                        g.DrawImage(apdat_.resCom2_.img[101], 86 + marginX2, 42, 16, 0, 16, 17);
                    }
                }

                // The main menu draws its items in DrawMenu mode 0, while every other menu type
                // below passes 1.
                DrawMenu(g, 0);
                Image img_r_button = apdat_.resCom_.img[135]; // 右ボタン
                int iXx = view_.GetGameWidth() - 50;
                Image img_l_button = apdat_.resCom_.img[133]; // 左ボタン

                // The right and left buttons are drawn and made touchable only when
                // GameDefines.isshowbutton is set. Each 215x215 source image is scaled down to
                // 43x43, one at y 30 and one at y 80.
                if (GameDefines.isshowbutton) {
                    g.DrawScaledImage(img_r_button, iXx, 30, 43, 43, 0, 0, 215, 215);
                    GameView.AddTouch(g, 4, iXx, 30, 43, 43, 1114112); // 右ボタン
                    g.DrawScaledImage(img_l_button, iXx, 80, 43, 43, 0, 0, 215, 215);
                    GameView.AddTouch(g, 4, iXx, 80, 43, 43, 983040); // 左ボタン（右ボタンのIDと同じ番号が存在するので紛らわしい）
                }

                // Scans the ordered model list for a model whose ChTenantExistDepart check is
                // false, skipping types 2 to 5 and id 0. The first hit ends the scan and turns on
                // the new badge.
                bool hasNewModel = false;

                for (int i = 0; i < p_data.getModelOrder_v.Size(); i++) {
                    JInteger idJInt = (JInteger)p_data.getModelOrder_v.ElementAt(i);
                    ChipModel cm = apdat_.chipModels_K_[idJInt.IntValue()];

                    if (cm.type_ == 2 || cm.type_ == 3 || cm.type_ == 4 || cm.type_ == 5) {
                        continue;
                    }

                    if (!p_data.ChTenantExistDepart(cm.id_) && cm.id_ != 0) {
                        hasNewModel = true;

                        break;
                    }
                }

                // The badge waits until frame_ reaches 3, the same frame at which the banner text
                // appears.
                if (hasNewModel && frame_ >= 3) {
                    g.DrawImage(apdat_.resCom2_.img[34], 3, NEW_ZURE_Y);
                }

                // The footer bar is a left cap at plusX, a middle piece stretched to width2 and a
                // right cap after it. width2 is the game width minus 240 minus twice plusX, so a
                // 240-wide view with no side width gives width2 = 0 and the right cap starts at
                // 96.
                int posY = TestForm.VIEW_H - 40;
                int plusX = view_.GetSideSoftWidth();
                int width2 = view_.GetGameWidth() - 240 - 2 * plusX;
                g.DrawImage(apdat_.resCom2_.img[112], plusX, posY);
                g.DrawImage(apdat_.resCom2_.img[113], plusX + 96, posY, 0, 0, width2, 37);
                g.DrawImage(apdat_.resCom2_.img[114], plusX + 96 + width2, posY);
                // The sales figure is read from player_income using the index stored in
                // save_.ints[2].
                saleResult = p_data.player_income[0][1][apdat_.save_.ints[2]][0];

                // Outside Japanese, sales are shown ×10 when the currency setting is 0 and unscaled
                // otherwise. Japanese always shows the stored value.
                if (!Jp()) {
                    if (apdat_.sysSave_.ints[(int)SysPropies.UsdConvertRate] == 0) {
                        apdat_.DrawMoneyNumImage(g, 6, saleResult * 10, 175 + plusX + width2, posY + 7, 0, 20);
                    } else {
                        apdat_.DrawMoneyNumImage(g, 6, saleResult, 175 + plusX + width2, posY + 7, 0, 20);
                    }
                } else {
                    apdat_.DrawMoneyNumImage(g, 6, saleResult, 175 + plusX + width2, posY + 7, 0, 20);
                }

                int subX;
                subX = 0;

                // English shifts only the active-human count 16 pixels right; the yearly customer
                // count keeps its position in every language.
                if (Language.GetLanguageCode() == "en-US") {
                    subX = 16;
                }

                // Two counters follow: the active human count from HumanManager and
                // p_data.numCustomer_year.
                apdat_.DrawNumImage(g, 6, HumanManager.GetInstance().GetActiveHumanNum(), 145 + plusX + width2 + subX, posY + 23, 0, 4);
                apdat_.DrawNumImage(g, 6, p_data.numCustomer_year, 222 + plusX + width2, posY + 23, 0, 4);
                // business_value is bucketed by 20 and capped at 4. For example, 35 gives 1 and
                // 120 gives 6, which is then cut down to 4.
                int businessValue = p_data.business_value / 20;

                if (businessValue > 4) {
                    businessValue = 4;
                }

                apdat_.DrawSeb(g, 44 + plusX, posY + 22, apdat_.resSale_.seb[3], apdat_.resSale_.img[8], businessValue);
                int adjustX = 0;

                // Buckets 1 and 2 nudge the second sprite 4 pixels left, and non-Japanese
                // languages move it 6 pixels right. That sprite is drawn with 2 + businessValue as
                // its last argument.
                if (businessValue == 1 || businessValue == 2) {
                    adjustX = -4;
                }

                if (Jp()) {
                    apdat_.DrawSeb(g, 76 + adjustX + plusX, posY + 22, apdat_.resSale_.seb[2], apdat_.resSale_.img[4], 2 + businessValue);
                } else {
                    apdat_.DrawSeb(g, 76 + adjustX + plusX + 6, posY + 22, apdat_.resSale_.seb[2], apdat_.resSale_.img[4], 2 + businessValue);
                }

                // This touch entry (4, 22, option 2) is also added by the setting, action, info,
                // system and save menus below.
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            } else if (type_ == TYPE_SETTING_MENU) {
                // The setting, action, info, system and save menus are identical here: DrawMenu
                // mode 1 plus the same touch entry.
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            } else if (type_ == TYPE_ACTION_MENU) {
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            } else if (type_ == TYPE_LIST_MENU) {
                // The list menu draws its items but adds none of the touch entries its
                // neighbouring menu types register.
                DrawMenu(g, 1);
            } else if (type_ == TYPE_INFO_MENU) {
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            } else if (type_ == TYPE_SYSTEM_MENU) {
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            } else if (type_ == TYPE_SAVE_MENU) {
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            } else if (type_ == TYPE_TALK) {
                // The talk window draws its text from textLay_, then a speaker icon and name
                // chosen by humanCharaIndex_. The values -1 and -2 are fixed speakers, values
                // below 1000 index apdat_.customer, and 1000 or more index apdat_.clerk after
                // subtracting 1000.
                apdat_.DrawWindow(g, 202, 122, 0, "会話ウィンドウ");
                apdat_.DrawBox(g, 27, 82, 214, 159);
                g.DrawImage(apdat_.resCom2_.img[12], 174, 157);
                textLay_.Draw(g, 37, 90);
                g.SetColor(Graphics.GetColorOfRGB(28, 61, 25));

                if (humanCharaIndex_ == -1) {
                    g.DrawImage(apdat_.resCom2_.img[101], 181, 159, 0, 0, 16, 20);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("姫山ﾃﾞﾊﾟｰｺ", 84, 164);
                } else if (humanCharaIndex_ == -2) {
                    g.DrawImage(apdat_.resCom2_.img[102], 181, 159, 0, 0, 16, 20);
                    g.SetColor(SC_WINDOW_BLACK);
                    // Outside Japanese, this name and the clerk names below shift 30 pixels left;
                    // customer names and the -1 speaker keep x = 84.
                    int subX = 0;

                    if (humanCharaIndex_ == -2 && !Jp()) {
                        subX = -30;
                    }

                    g.DrawString("ﾊﾟﾝﾌﾟｷﾝ商会", 84 + subX, 164);
                } else if (humanCharaIndex_ < 1000) {
                    Customer c = apdat_.customer[humanCharaIndex_];
                    g.DrawImage(apdat_.resHuman_.img[c.imgId_], 181, 159, 0, 0, 14, 20);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(string.Empty + c.name_, 84, 164);
                } else {
                    // The clerk index is humanCharaIndex_ minus 1000; for example, 1003 shows
                    // clerk 3 with its own image and name.
                    int in_ = humanCharaIndex_ - 1000;
                    Clerk clerk = apdat_.clerk[in_];
                    g.DrawImage(apdat_.resCom2_.img[clerk.imgId_], 181, 161, 0, 0, 14, 18);
                    g.SetColor(SC_WINDOW_BLACK);
                    int subX = 0;

                    if (!Jp()) {
                        subX = -30;
                    }

                    g.DrawString(string.Empty + clerk.name_, 84 + subX, 164);
                }

                // The talk window registers the bare touch value 2, the same as a single-button
                // dialog.
                GameView.AddTouch(2);
            } else if (type_ == TYPE_EVENT) {
                // page_ is set to 0 on every draw, so only the first event id and the first event
                // text are shown.
                page_ = 0;
                int evId = eventIds_[page_];
                apdat_.DrawWindow(g, 204, 176, 0, "イベント");
                apdat_.DrawBox(g, 26, 52, 215, 202);
                int eventY = 0;
                eventY = 61;
                
                // Event ids 0 and 1 each pick a background image and draw four small characters at
                // x 45, 65, 175 and 195. Any other id draws neither.
                if (evId == 0) {
                    g.DrawImage(apdat_.resCom2_.img[31], 30, eventY);
                    Draw_miniC(g, 0, 45);
                    Draw_miniC(g, 1, 65);
                    Draw_miniC(g, 2, 175);
                    Draw_miniC(g, 3, 195);
                } else if (evId == 1) {
                    g.DrawImage(apdat_.resEvent_.img[5], 30, eventY);
                    Draw_miniC_sad(g, 0, 45);
                    Draw_miniC_sad(g, 1, 65);
                    Draw_miniC_sad(g, 2, 175);
                    Draw_miniC_sad(g, 3, 195);
                }

                eventY = 147;
                // The event text is revealed through a clip whose height comes from frame_ through
                // RateConvert, with 5, 60, 0 and 48 as bounds. The clip is popped right after the
                // text.
                int height = GameUtil.RateConvert(frame_, 5, 60, 0, 48, true);
                g.ClipRect(0, eventY, 240, height, true);
                TextLayout.Draw(g, eventTexts_[page_], 28, eventY, 182, 49, Graphics.GetColorOfRGB(37, 35, 54), 4, 2);
                g.PopClip();

                // From frame 60 on, the prompt sprite blinks: it shows only when frame_ % 40 is 21
                // to 39, for example on frames 61 to 79 and 101 to 119.
                if (frame_ >= 60 && frame_ % 40 > 20) {
                    apdat_.DrawSeb(g, 203, 192, apdat_.resCom2_.seb[24], apdat_.resCom2_.img[47], 0);
                }

                eventY = 61;
                g.ClipRect(0, eventY, 240, 79, true);
                // The two characters step through their offset table once every two frames. loop
                // is clamped to the last entry so they hold their final pose.
                int loop = frame_ / 2;

                if (evId == 0) {
                    if (loop > EVENT_HAPPY_ANIME_OY.Length - 1) {
                        loop = EVENT_HAPPY_ANIME_OY.Length - 1;
                    }

                    eventY = EVENT_HAPPY_ANIME_OY[loop];
                    // Both characters use sprite set evId + 1 and image evId + 2; they differ only
                    // in x (98 and 142) and in the frame argument (0 and 1).
                    apdat_.DrawSeb(g, 98, 140 + eventY, apdat_.resEvent_.seb[evId + 1], apdat_.resEvent_.img[evId + 2], 0);
                    apdat_.DrawSeb(g, 142, 140 + eventY, apdat_.resEvent_.seb[evId + 1], apdat_.resEvent_.img[evId + 2], 1);
                } else if (evId == 1) {
                    if (loop > EVENT_SAD_ANIME_OY.Length - 1) {
                        loop = EVENT_SAD_ANIME_OY.Length - 1;
                    }

                    eventY = EVENT_SAD_ANIME_OY[loop];
                    apdat_.DrawSeb(g, 98, 140 + eventY, apdat_.resEvent_.seb[evId + 1], apdat_.resEvent_.img[evId + 2], 0);
                    apdat_.DrawSeb(g, 142, 140 + eventY, apdat_.resEvent_.seb[evId + 1], apdat_.resEvent_.img[evId + 2], 1);
                }

                g.PopClip();
                GameView.AddTouch(2);
            } else if (type_ == TYPE_CONFIG) { // 設定
                // The config window has six rows spaced dist apart. In languages other than
                // Japanese and English, the currency row is dropped and the window is one row
                // shorter.
                int dist = 24;
                int plus;
                plus = 0;

                if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US") {
                    plus = dist;
                }

                // Only entries 4 to 7 of the returned array are used: a[7] and a[4] position the
                // first label, a[5] gives the right limit, and a[6] is passed to GetBoxFooterY.
                int[] a = DrawWindow(g, 210, 210 - plus, "設定", 4, 4, 39, 80, 4);
                int subX = a[7] + 10;
                int configY = a[4] + 10;
                int subX2 = subX + 65;
                int lastX = a[5] - 15;

                for (int i = 0; i < 6; i++, configY += dist) {
                    // A skipped row subtracts dist before the loop's increment adds it back, so
                    // the next row takes the skipped row's place.
                    if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && i == CONFIG_CURRENCY) {
                        configY -= dist;

                        continue;
                    }

                    // The highlight is 54 wide for the volume rows, 48 for currency and
                    // orientation and 36 otherwise. Non-Japanese languages always use a fixed
                    // width of 56.
                    int width = 36;

                    if (i == CONFIG_BGM || i == CONFIG_SE) {
                        width = 54;
                    } else if (i == CONFIG_CURRENCY || i == CONFIG_ORIENTATION) {
                        width = 48;
                    }

                    if (select_ == i) {
                        g.SetColor(159, 189, 255);

                        if (Jp()) {
                            g.FillRect(subX - 1, configY - 1, width + 2, 14);
                        } else {
                            g.FillRect(subX - 1, configY - 1, 56, 14);
                        }
                    }

                    int touchX2 = subX + 30;
                    // The label touch area runs from x = -120 to touchX2 and carries the row index
                    // i, so touching a row's label selects that row.
                    GameView.AddTouch(g, 6, -120, configY - 6, 120 + touchX2, dist, 131072 | i);
                    g.SetColor(30, 30, 30);
                    g.DrawString(CONFIG_NAMES[i], subX, configY);
                    // Reversed rows flip the stored value with (val + 1) % 2, so 0 displays as 1
                    // and 1 displays as 0.
                    int val = GetTouchValue(CONFIG_VALUES[i], 0);

                    if (CONFIG_VALUE_REVERSE[i]) {
                        val = (val + 1) % 2;
                    }

                    // Volume rows show the number and register three touches: a step area left of
                    // the number, a step area out to the right edge, and a drag strip from subX2 +
                    // 25 to lastX - 25 bound to CONFIG_VALUES[i].
                    if (i == CONFIG_BGM || i == CONFIG_SE) {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        g.DrawString(val, subX2 - 12, configY, 4);
                        GameView.AddTouch(g, 21, touchX2, configY - 6, subX2 + 20 - touchX2, dist, 131072 | i, TouchOption.Create().ExtendValues(65552));
                        GameView.AddTouch(g, 20, lastX - 20, configY - 6, 240, dist, 131072 | i, TouchOption.Create().ExtendValues(65554));
                        GameView.AddTouch(g, 19, subX2 + 25, configY - 6, lastX - subX2 - 50, dist, CONFIG_VALUES[i], TouchOption.Drag(subX2 + 25, 0, lastX - subX2 - 50, 0, 6, 0).Flag(4).ExtendValues(131072 | i));
                    } else {
                        for (int j = 0; j < CONFIG_VALUE_NAMES[i].Length; j++) {
                            // plusX2[0] and plusX2[1] serve as the left and right ends of option
                            // j's area; their midpoint centres both the label and its 54-wide
                            // highlight.
                            int[] plusX2 = apdat_.GetEvenlyDivisionArea(subX2, lastX, 2, j, 2);
                            bool selectting = false;

                            // Orientation counts as its first option when the value is -1 and as
                            // its second for any other value.
                            if (i == CONFIG_ORIENTATION) { // 縦　横
                                if (j == 0 && val == -1) {
                                    selectting = true;
                                }

                                if (j == 1 && val != -1) {
                                    selectting = true;
                                }
                            } else if (val == j) {
                                selectting = true;
                            }

                            if (selectting) {
                                g.SetColor(159, 189, 255);
                                g.FillRect(plusX2[0] + (plusX2[1] - plusX2[0]) / 2 - 26 - 1, configY - 1, 54, 14);
                            }

                            g.SetColor(30, 30, 30);

                            // While sysSave_.ints[11] is 0, the first speed option is greyed out,
                            // and the continue below gives it no touch area.
                            if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[11] == 0) {
                                g.SetColor(128, 128, 128);
                            }

                            // Trial builds with ADMOB_ENABLE grey out the first orientation
                            // option.
                            if (i == CONFIG_ORIENTATION && j == 0 && GameDefines.ADMOB_ENABLE && Config.TRIAL_VERSION) {
                                g.SetColor(128, 128, 128);
                            }

                            g.DrawString(CONFIG_VALUE_NAMES[i][j], plusX2[0] + (plusX2[1] - plusX2[0]) / 2, configY, 2);

                            if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[11] == 0) {
                                continue;
                            }

                            int kVal;

                            // The value written on touch is -1 or app_.GetOrientation() for
                            // orientation. Other rows use j, flipped for reversed rows, and Tv
                            // pairs it with CONFIG_VALUES[i].
                            if (i == CONFIG_ORIENTATION) { // 向き
                                if (j == 0) {
                                    kVal = -1;
                                } else {
                                    kVal = app_.GetOrientation();
                                }
                            } else {
                                kVal = j;

                                if (CONFIG_VALUE_REVERSE[i]) {
                                    kVal = (kVal + 1) % 2;
                                }
                            }

                            // The first option's touch area starts at touchX2; later options start
                            // 2 pixels left of their own area and run 240 wide.
                            if (j == 0) {
                                GameView.AddTouch(g, 6, touchX2, configY - 6, plusX2[1] + 2 - touchX2, dist, Tv(CONFIG_VALUES[i], kVal), TouchOption.Create().ExtendValues(131072 | i));
                            } else {
                                GameView.AddTouch(g, 6, plusX2[0] - 2, configY - 6, 240, dist, Tv(CONFIG_VALUES[i], kVal), TouchOption.Create().ExtendValues(131072 | i));
                            }
                        }

                        // The arrow sprites on either side bob outward by loopCounter_ % 20 / 5,
                        // which is 0 to 3 pixels.
                        apdat_.resCom2_.DrawSeb(g, subX2 - 7 - loopCounter_ % 20 / 5 + 3, configY + 5, 11, 0);
                        apdat_.resCom2_.DrawSeb(g, lastX + loopCounter_ % 20 / 5 + 3, configY + 5, 11, 1);
                    }
                }

                // The footer help text depends on the selected row; rows with no branch below
                // leave the footer empty.
                configY = GetBoxFooterY(a[6]);

                if (select_ == CONFIG_QUALITY) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("速度優先にすると一部の演出や", a[7] + 15, configY, 17);
                    g.DrawString("表示が削除されます", a[7] + 15, configY + 18, 17);
                } else if (select_ == CONFIG_SPEED) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("ゲームの動作速度を変更します", a[7] + 15, configY, 17);
                    g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                    g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", a[7] + 15, configY + 18);
                } else if (select_ == CONFIG_BGM || select_ == CONFIG_SE) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("ゲーム中のボリュームを", a[7] + 15, configY, 17);
                    g.DrawString("設定します", a[7] + 15, configY + 18, 17);
                } else if (select_ == CONFIG_CURRENCY) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("お金の表記を変更できます", a[7] + 15, configY, 17);
                    g.DrawString("\\100 = $1というレートです", a[7] + 15, configY + 18, 17);
                } else if (select_ == CONFIG_ORIENTATION) {
                    // In trial builds with ADMOB_ENABLE, the orientation footer switches to a red
                    // notice in place of the usual description.
                    if (GameDefines.ADMOB_ENABLE && Config.TRIAL_VERSION) {
                        g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                        g.DrawString("横画面モードは", a[7] + 15, configY, 17);
                        g.DrawString("正式版でご利用頂けます!!", a[7] + 15, configY + 18, 17);
                    } else {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        g.DrawString("本体の向きに合わせて", a[7] + 15, configY, 17);
                        g.DrawString("画面を回転するか設定します", a[7] + 15, configY + 18, 17);
                    }
                }
            } else if (type_ == TYPE_MANUAL) {
                // In non-Japanese languages the manual window is 40 pixels wider, and the arrows
                // and text box shift by half that.
                int subX = 0;

                if (!Jp()) {
                    subX = 40;
                }

                apdat_.DrawWindow(g, 180 + subX, 180, 0, LT("遊び方") + " " + (page_ + 1) + "/" + apdat_.manualTexts_.Length);
                // The page arrows move outward by frame_ % 20 / 5, which is 0 to 3 pixels, and
                // each registers its own touch.
                GameView.AddTouch(g, 1, 135 - ARROW_WIDTH - 6 - frame_ % 20 / 5 - subX / 2, 37, apdat_.resCom2_.seb[11], 3, 16);
                GameView.AddTouch(g, 1, 105 + ARROW_WIDTH + 3 + frame_ % 20 / 5 + subX / 2, 37, apdat_.resCom2_.seb[11], 2, 18);
                apdat_.DrawBox(g, 37 - subX / 2, 55, 203 + subX / 2, 202);

                // The last manual page is an about page drawn by Draw_manual under fixed titles;
                // earlier pages come from textLay_.
                if (page_ == apdat_.manualTexts_.Length - 1) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("このゲームについて", 120, 70, 2);
                    g.DrawString(LT("開店デパート日記") + (Config.TRIAL_VERSION ? " Lite" : string.Empty), 120, 162, 2);
                    g.DrawString("(C)callelin", 120, 178, 2);
                    Draw_manual(g);
                } else {
                    textLay_.Draw(g, 48 - subX / 2, 70);
                }

                GameView.AddTouch(2, TouchOption.Create(2));
            } else if (type_ == TYPE_NEWS) {
                // The news title uses a fixed English string in English and the localized title
                // elsewhere, both followed by the page counter.
                if (Language.GetLanguageCode() != "en-US") {
                    apdat_.DrawWindow(g, 194, 186, 0, LT("バザール通信") + " " + (page_ + 1) + "/" + pagesNum_);
                } else {
                    apdat_.DrawWindow(g, 194, 186, 0, "Mall News " + (page_ + 1) + "/" + pagesNum_);
                }

                g.DrawImage(apdat_.resCom2_.img[104], 35, 46);
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString(name_, 120, 69, 2);

                // Page arrows appear only when there is more than one page.
                if (pagesNum_ > 1) {
                    GameView.AddTouch(g, 1, 120 - ARROW_WIDTH - 6 - frame_ % 20 / 5, 37, apdat_.resCom2_.seb[11], 3, 16);
                    GameView.AddTouch(g, 1, 120 + ARROW_WIDTH + 3 + frame_ % 20 / 5, 37, apdat_.resCom2_.seb[11], 2, 18);
                }

                apdat_.DrawBox(g, 31, 82, 210, 209);
                // textLay_ is drawn from offset page_ * 18 * 6, so page 2 starts at 216.
                textLay_.Draw(g, 41, 96, page_ * 18 * 6);
                GameView.AddTouch(2, TouchOption.Create(2));
            } else if (type_ == TYPE_WAIT) {
            } else if (type_ == TYPE_CLEARPOINT) {
                // TYPE_WAIT and TYPE_ENDING draw nothing here, while the clear-point type is
                // delegated entirely to Draw_clearPoint.
                Draw_clearPoint(g);
                GameView.AddTouch(2);
            } else if (type_ == TYPE_ENDING) {
            } else if (type_ == TYPE_BUILD) {
                // The build list advances frame_ itself and holds it at moveFrame (3), so the row
                // touch heights below settle after three draws.
                huwatype_ = type_;
                int moveFrame = 3;
                int size = 2;
                frame_++;

                if (frame_ > moveFrame) {
                    frame_ = moveFrame;
                }

                int baseX = 32;
                int baseY = 25;
                g.SetColor(Graphics.GetColorOfRGB(138, 200, 232));
                g.DrawRect(baseX, baseY, 175, 210);
                g.SetColor(Graphics.GetColorOfRGB(49, 72, 166));
                g.DrawRect(baseX + 1, baseY + 1, 173, 208);
                g.SetColor(Graphics.GetColorOfRGB(80, 168, 251));
                g.DrawLine(baseX + 2, baseY + 2, baseX + 2, baseY + 208, 1);
                int categoryW = 56;
                int categoryH = 16;
                string[] categoryNames = new []{"設備", "店舗", "特殊"};

                int cateX = baseX + 2;
                int cateY = baseY + categoryH + 4;
                g.SetColor(Graphics.GetColorOfRGB(144, 201, 255));
                g.DrawLine(cateX, cateY - 1, cateX + 171, cateY - 1, 1.0f);
                g.DrawLine(cateX, cateY + 1, cateX + 171, cateY + 1, 1.0f);
                g.SetColor(Graphics.GetColorOfRGB(79, 116, 150));
                g.DrawLine(cateX, cateY, cateX + 171, cateY, 1.0f);

                int listX = baseX + 2;
                int listY = baseY + categoryH + 6;
                g.SetColor(Graphics.GetColorOfRGB(80, 168, 251));
                g.DrawRect(listX, listY, 165, 186);
                g.SetColor(Graphics.GetColorOfRGB(130, 184, 217));
                g.DrawRect(listX + 1, listY, 163, 185);
                g.SetColor(Graphics.GetColorOfRGB(231, 245, 255));
                g.FillRect(listX + 2, listY + 1, 162, 184);
                g.SetColor(Graphics.GetColorOfRGB(130, 184, 217));

                // Four separators 37 pixels apart divide the list area into five rows.
                for (int i = 0; i < 4; i++) {
                    g.DrawLine(listX + 2, listY + 37 + 37 * i, listX + 2 + 162, listY + 37 + 37 * i, 1);
                }

                ChipModel cm = null;
                // sel is the selected row relative to the visible window, which starts at
                // scrollValue_.
                int sel = select_ - scrollValue_;

                for (int i = 0; i < 5; i++) {
                    // The row touch height is 37 * frame_ / moveFrame: 12, then 24, then the full
                    // 37. It is registered before the end-of-list check.
                    GameView.AddTouch(g, 11, baseX + 1, 11 + 37 * (i + 1), 168, 37 * frame_ / moveFrame, 131072 | scrollValue_ + i, TouchOption.Create(16).Margin(0, 0, 0, 0));
                    int bIdx = scrollValue_ + i;

                    // The loop stops at the end of the category's list, so short categories show
                    // fewer than five rows.
                    if (bIdx >= buildList_[buildCategory_].Length) {
                        break;
                    }

                    // Entry [0] of a row is -1 for removal or -2 for rearranging; for any other
                    // value, entry [1] is the chip model id.
                    int j = buildList_[buildCategory_][bIdx][0];
                    int instX = baseX + 2 + 8;
                    int instY = baseY + categoryH + 6 + 3 + 37 * i;
                    g.SetColor(Graphics.GetColorOfRGB(187, 229, 242));
                    g.FillRect(instX, instY, 64, 32);
                    // The preview is drawn clipped to its 64x32 cell, and the clip is cleared
                    // afterwards.
                    g.SetClip(instX, instY, 64, 32);
                    int mId = (j == -1 || j == -2) ? -1 : buildList_[buildCategory_][bIdx][1];

                    if (j == -1) {
                        g.DrawImage(apdat_.resCom_.img[19], instX + 10, instY + 3); // 「撤去」画像
                    } else if (j == -2) {
                        g.DrawImage(apdat_.resCom_.img[126], instX + 12, instY + 1);
                    } else {
                        cm = apdat_.chipModels_K_[mId];
                        ResourceManager r = apdat_.resCom_;
                        int size_x = cm.size_yoko_;
                        // The preview is centred by footprint width: size 1 gives ax = 16, size 2
                        // gives 0, and larger sizes go negative and are clamped to 0.
                        int ax = 32 - 32 * size_x / 2;

                        if (ax < 0) {
                            ax = 0;
                        }

                        int ay = 0;

                        if (cm.id_ == 0) {
                            g.DrawImage(r.img[8], instX + ax, instY + 8);
                        } else if (cm.type_ == 2) {
                            // Type 2 draws a sprite only for ids 1 and 2, each centred in the cell
                            // by halving entries 4 and 5 of its sprite array.
                            int[] sp = null;

                            if (cm.id_ == 1) {
                                sp = r.seb[2].GetSprite(0, 0);
                                ax = 32 - sp[4] / 2;
                                ay = 16 - sp[5] / 2;
                                r.seb[2].DrawFrame(g, instX + ax, instY + ay, r.img, 0, -1);
                            }

                            if (cm.id_ == 2) {
                                sp = r.seb[3].GetSprite(0, 0);
                                ax = 32 - sp[4] / 2;
                                ay = 16 - sp[5] / 2;
                                r.seb[3].DrawFrame(g, instX + ax, instY + ay, r.img, 0, -1);
                            }
                        } else if (cm.type_ == 3) {
                            int[] sp;
                            sp = r.seb[1].GetSprite(0, 0);
                            ax = 32 - sp[4] / 2;
                            ay = 16 - sp[5] / 2;
                            r.seb[1].DrawFrame(g, instX + ax, instY + ay, r.img, 0, -1);
                        } else if (cm.type_ == 4) {
                            r.seb[4].DrawFrame(g, instX + ax, instY, r.img, 1, -1);
                        } else {
                            g.DrawImage(r.img[cm.img_], instX + ax, instY);
                        }
                    }

                    g.ClearClip();

                    // The new badge uses the same test as the main-menu and tab scans: buildable
                    // type, ChTenantExistDepart false, and id not 0.
                    if (j != -1 && j != -2 && cm.type_ != 2 && cm.type_ != 3 && cm.type_ != 4 && !p_data.ChTenantExistDepart(cm.id_) && cm.id_ != 0) {
                        g.DrawImage(apdat_.resCom2_.img[34], instX + 70, instY + 20); // 「new」フォント
                    }

                    string name = String.Empty;
                    int price = -1;

                    if (j == -1) {
                        name = "撤去";
                        price = 0;
                    } else if (j == -2) {
                        name = "配置替え";
                        price = 50;
                    } else {
                        name = apdat_.chipModels_K_[mId].name_;
                        price = apdat_.chipModels_K_[mId].build_cost_;
                    }

                    // The selected row gets an orange name highlight. Models of types 0, 6 and 8
                    // also show a strip read from source y 11 * (size_yoko_ - 1), so size 2 reads
                    // from y 11.
                    if (sel == i) {
                        g.SetColor(248, 193, 108);
                        g.FillRect(instX + 64 + 13 - 8, instY + 2 - 2, GetStringLength(g, name) + 16, 15);

                        if (j != -1 && j != -2) {
                            cm = apdat_.chipModels_K_[mId];

                            if (cm.type_ == 0 || cm.type_ == 6 || cm.type_ == 8) {
                                g.DrawImage(apdat_.resCom2_.img[25], instX - 4, instY + 22, 0, 11 * (cm.size_yoko_ - 1), 24, 11);
                            }
                        }
                    }

                    g.SetColor(SC_BUILD_NAME);
                    g.DrawString(name, instX + 64 + 13, instY + 2);
                    // dif holds for every entry except removal; those entries draw their price 12
                    // pixels further left, followed by a range mark.
                    bool dif = j != -1;

                    if (price != 0) {
                        // The price turns red when it exceeds save_.lngs[0].
                        if (price > apdat_.save_.lngs[0]) {
                            g.SetColor(SC_BUILD_PRICE_RED);
                        } else {
                            g.SetColor(SC_BUILD_PRICE_BLACK);
                        }

                        g.DrawString(YEN("万円", price), baseX + 164 + (dif ? -12 : 0), instY + 18, 4);

                        if (dif) {
                            if (Language.Japanese()) {
                                g.DrawString("～", baseX + 164, instY + 18, 4);
                            } else {
                                g.DrawString("-", baseX + 164 - 3, instY + 18, 4);
                            }
                        }
                    } else {
                        // A zero price, which removal always has, is drawn at the right edge with
                        // no range mark.
                        g.SetColor(SC_BUILD_PRICE_BLACK);
                        g.DrawString(YEN("万円", price), baseX + 164, instY + 18, 4);
                    }
                }

                int posX = baseX - 62;
                int posY = 4;
                int subX = 164;

                // Three tab touch areas carry the tab index combined with a constant, each with a
                // margin option.
                for (int i = 0; i < 3; i++) {
                    int tabX = posX + 66 + categoryW * i;
                    GameView.AddTouch(g, 3, tabX, posY + 20 + 6, 54, 20, 327680 | i, TouchOption.Create().Margin(0, 0, 30, 0));
                }

                int scrlX = baseX + 170;
                int scrlY = 46;
                g.SetColor(Graphics.GetColorOfRGB(79, 116, 150));
                g.DrawLine(scrlX - 1, 47, scrlX - 1, 233, 1);
                g.SetColor(Graphics.GetColorOfRGB(144, 201, 255));
                g.DrawLine(scrlX - 2, 47, scrlX - 2, 233, 1);
                // The scrollbar receives scrollValue_, the list's last index and the five visible
                // rows.
                apdat_.DrawVerticalScroll2(g, scrlX, scrlY, 4, 189, scrollValue_, buildList_[buildCategory_].Length - 1, 5);

                for (int i = 0; i < 3; i++) {
                    int catX = baseX + 3 + (categoryW + 1) * i;
                    int catY = baseY + 2;

                    if (i == buildCategory_) {
                        g.SetColor(Graphics.GetColorOfRGB(142, 191, 206));
                        g.DrawRect(catX, catY, categoryW, categoryH);
                        g.SetColor(Graphics.GetColorOfRGB(228, 116, 250));
                        g.FillRect(catX + 1, catY + 1, categoryW - 1, categoryH - 1);
                    } else {
                        g.SetColor(Graphics.GetColorOfRGB(79, 193, 227));
                        g.DrawRect(catX, catY, categoryW, categoryH);
                        g.SetColor(Graphics.GetColorOfRGB(166, 214, 240));
                        g.FillRect(catX + 1, catY + 1, categoryW - 1, categoryH - 1);
                    }
                }

                for (int i = 0; i < 3; i++) {
                    int catX = baseX + 3 + (categoryW + 1) * i;
                    int catY = baseY + 2;

                    // After a tab touch, the selected tab flashes: touchBuildTab drops by one each
                    // draw and the overlay closes in by 16 - touchBuildTab. At 16 it matches the
                    // tab; at 10 it spreads 6 pixels on each side. At 0, oldTouchBuildTab resets
                    // to -1.
                    if (i == buildCategory_ && touchBuildTab > 0) {
                        int plus = 14 * touchBuildTab;

                        if (plus <= 0) {
                            plus = 0;
                        }

                        g.SetRenderMode(1, plus, 255 - plus);
                        g.SetColor(228, 116, 250);
                        g.FillRect(catX + 1 - (16 - touchBuildTab), catY - (16 - touchBuildTab), 55 + (16 - touchBuildTab) * 2, 15 + (16 - touchBuildTab) * 2);
                        g.SetRenderMode(0, 255, 0);
                        touchBuildTab--;

                        if (touchBuildTab == 0) {
                            oldTouchBuildTab = -1;
                        }
                    }

                    // newTouchBuildTab records the current category on every pass through the
                    // tabs.
                    newTouchBuildTab = buildCategory_;

                    if (i == buildCategory_) {
                        g.SetColor(SC_BUILD_TAB_SELECT);
                    } else {
                        g.SetColor(SC_BUILD_TAB_NOTSELECT);
                    }

                    g.DrawString(categoryNames[i], catX + categoryW / 2, catY + 3, 2);
                    bool findNew = false;

                    // Runs the same new-model scan as the main menu, limited to models in category
                    // i, to decide whether this tab gets a badge.
                    for (int j = 0; j < p_data.getModelOrder_v.Size(); j++) {
                        JInteger idJInt = (JInteger)p_data.getModelOrder_v.ElementAt(j);
                        ChipModel chip = apdat_.chipModels_K_[idJInt.IntValue()];

                        if (chip.category_ != i) {
                            continue;
                        }

                        if (chip.type_ == 2 || chip.type_ == 3 || chip.type_ == 4 || chip.type_ == 5) {
                            continue;
                        }

                        if (!p_data.ChTenantExistDepart(chip.id_) && chip.id_ != 0) {
                            findNew = true;

                            break;
                        }
                    }

                    if (findNew) {
                        g.DrawImage(apdat_.resCom2_.img[34], catX + i + categoryW / 2 - 29, catY - size); // new
                    }
                }

                // The category arrows bob by loopCounter_ % 20 / 5 and carry margin options on
                // their touch areas.
                int lrY = posY + 31 + 4 - size;
                GameView.AddTouch(g, 18, posX + ARROW_WIDTH + 10 - loopCounter_ % 20 / 5 - 5 - 20, lrY, apdat_.resCom2_.seb[11], 3, 16, TouchOption.Create().Margin(20, 5, 20, 5));
                GameView.AddTouch(g, 18, posX + ARROW_WIDTH + subX + loopCounter_ % 20 / 5 - 20, lrY, apdat_.resCom2_.seb[11], 1, 18, TouchOption.Create().Margin(5, 20, 20, 5));
                int sel2 = select_ - scrollValue_;
                // The cursor sprite sits at the selected visible row, 37 pixels per row from y 58;
                // for example, row 2 is at y 132.
                apdat_.resCom2_.seb[1].Draw(g, baseX + 2 + 8 + 64 - 3, 58 + 37 * sel2, apdat_.resCom2_.img, -1);
            } else {
                // Any other type, including unknown ones, is drawn by DrawStore.
                DrawStore(g);
            }
        }
    }
}
