/*
 * Draws the monthly rank-up dialog and supports the form's other window handling. The dialog shows
 * a row of five rank icons. Unless the rank is already 5, it also lists the four conditions for
 * the next rank from ranking_eva with their achieved flags, plus one command button whose
 * rectangle is registered as touch ID 2. A separate layout helper computes window edges into one
 * reused eight-slot array. Finish calls SetBgmVolume for a fixed set of form types before
 * deferring to the base class.
 */
using UnityEngine;
using java.lang;
using bririlin.unity.sound;
using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using System.IO;
using data_kasa;
using main;

/// <summary>
/// サブフォーム
/// </summary>
namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Draws the monthly rank-up dialog when type_ is TYPE_MONTH_RANKUP. The TYPE_TWITTED
        /// branch draws nothing, and any other type also draws nothing.
        /// </summary>
        private void DrawRankUp (Graphics g)
        {

            /*  月間ランクアップの画面。  */
            if (this.type_ == TYPE_MONTH_RANKUP) {

                //ウィンドウ
                this.apdat_.DrawWindow (g, 222, 204, 0, "ﾗﾝｸｱｯﾌﾟ");
                this.apdat_.DrawBox (g, 17, 55, 224, 198);


                int dy = 39;
                g.SetColor (SC_WINDOW_BLACK);
                g.DrawString (this.apdat_.save_.strs [0], 33.0f, dy);

                //ランク
                for (int i = 0; i < 5; i++) {

                    // Ranks below depart_lv use the left half of the sprite (source x 0) and the
                    // rest use the right half (source x 11). For example, with depart_lv 3, the
                    // icons at x 146, 159 and 172 use the first half, and those at 185 and 198 use
                    // the second.
                    if (i < this.p_data.depart_lv) {
                        g.DrawImage (this.apdat_.resCom2_.img [18],
                                     146 + 13 * i, dy, 0, 0, 11, 12);

                    } else {
                        g.DrawImage (this.apdat_.resCom2_.img [18],
                                     146 + 13 * i, dy, 11, 0, 11, 12);
                    }
                }


                //最高ランクだったら以降の説明は省く。
                if (this.p_data.depart_lv >= 5)
                    return;

                // The entry is indexed by the current depart_lv, so it holds the requirements for
                // reaching the next rank. The early return above keeps the index below 5.
                RankingEva eva = this.apdat_.ranking_eva [this.p_data.depart_lv];


                dy = 64;

                g.DrawImage (this.apdat_.resCom2_.img [100], 45.0f, dy - 7,
                            16, 0, 16, 21);
                g.DrawImage (this.apdat_.resCom2_.img [101], 178.0f, dy - 7,
                            0, 0, 16, 21);
                g.SetColor (SC_WINDOW_BLACK);
                g.DrawString ("ランクアップ条件", 120f, dy, 2);

                //月間売上
                dy += 28;
                g.SetColor (SC_WINDOW_BLUE);
                g.DrawString (LF ("10"), "月間売上", 25f, dy);
                g.SetColor (SC_WINDOW_BLACK);
                g.DrawString (LF ("10"), StringUtil.Replace (LT ("<0>以上"),
                              JString.ValueOf (YEN ("万円", eva.monthRankUp_term_income))),
                              169f, dy, 4);
                // Each flg_rup slot pairs with one condition in drawing order: 0 is income, 1 is
                // store count, 2 is regular customers and 3 is the tenant to build.
                this.DrawRankUpResult (g, this.p_data.flg_rup [0], dy);

                //店舗数
                dy += 27;
                g.SetColor (SC_WINDOW_BLUE);
                g.DrawString (LF ("10"), "店舗数", 25f, dy);
                g.SetColor (SC_WINDOW_BLACK);
                g.DrawString (LF ("10"), StringUtil.Replace (LT ("<0>軒以上"),
                              JString.ValueOf (AppData.CommaSeparate (eva.monthRankUp_term_tenantRootNum))),
                              169f, dy, 4);
                this.DrawRankUpResult (g, this.p_data.flg_rup [1], dy);

                //常連数
                dy += 27;
                g.SetColor (SC_WINDOW_BLUE);
                g.DrawString (LF ("10"), "常連数 ", 25f, dy);
                g.SetColor (SC_WINDOW_BLACK);
                g.DrawString (LF ("10"), StringUtil.Replace (LT ("<0>人以上"),
                              JString.ValueOf (AppData.CommaSeparate (eva.monthRankUp_term_regularNum))),
                              169f, dy, 4);
                this.DrawRankUpResult (g, this.p_data.flg_rup [2], dy);

                //建設するチップ
                ChipModel model = this.apdat_.chipModels_K_ [eva.monthRankUp_term_tenantId];
                // The build condition has no blue label, so its text is drawn alone at x 90 with
                // alignment 2.
                dy += 27;
                g.SetColor (SC_WINDOW_BLACK);
                g.DrawString (LF ("10"), StringUtil.Replace (LT ("<0>を建設する"),
                              JString.ValueOf (model.name_)),
                              90f, dy, 2);
                this.DrawRankUpResult (g, this.p_data.flg_rup [3], dy);

                // The cursor rows start at y 204 and are 18 pixels apart. For example, with
                // select_ 1 the highlight fills from y 219 and the pointer sprite is drawn at y
                // 227.
                dy = 204;

                //カーソル
                g.SetColor (SC_WINDOW_SELECT);
                g.FillRect (82f, dy - 3 + 18 * this.select_, 76f, 17f);
                this.apdat_.resCom2_.seb [0]
                .Draw (g, 165f, dy + 5 + 18 * this.select_,
                            this.apdat_.resCom2_.img, -1);
                g.SetColor (SC_WINDOW_BLACK);

                string str;
                // When value1_ is zero the button reads 申請する, and otherwise 閉じる.
                if (this.value1_ == 0)
                    str = "申請する";                
                else
                    str = "閉じる";                
                    
                // DrawCommand returns the button's rectangle as four ints, which become the bounds
                // of touch region ID 2.
                int[] arw_rect = this.DrawCommand (g, str, 120, dy, 2, true, 1, true);
                surface.GameView.AddTouch (g, 2, //ID
                                           arw_rect [0], arw_rect [1],
                                           arw_rect [2], arw_rect [3], 0,
                                           TouchOption.Create (2));
            }

                /*  Twittedの表示。  */
            else if (this.type_ == TYPE_TWITTED) {
            
            }
        }

        /// <summary>
        /// ランクアップ条件の達成状況を表示する。
        /// </summary>
        private void DrawRankUpResult (Graphics g, bool achieved, int dy)
        {
            // The status text is drawn at x 199 on the same row as its condition, in black when
            // achieved and red when not.
            if (achieved) {
                g.SetColor (SC_WINDOW_BLACK);
                g.DrawString (LF ("10"), "達成", 199f, dy, 2);
            } else {
                g.SetColor (SC_WINDOW_RED);
                g.DrawString (LF ("10"), "未達成", 199f, dy, 2);
            }
        }



        /// <summary>
        /// Centres the window on 120 and returns its edges as top [0], right [1], bottom [2] and
        /// left [3], with the inner bounds in [4] to [7]. For example, with width 200, height 100
        /// and all spacings 10, the outer edges are 86, 220, 170 and 20, and the inner bounds are
        /// 96, 210, 160 and 30. The same array is returned on every call, so each call overwrites
        /// what the previous call returned.
        /// </summary>
        internal override int[] DrawWindow (Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int barArwSpace, int flag)
        {
            // The array is allocated once on first use and reused for the lifetime of the form.
            if (drawWindow_tmp == null)
                drawWindow_tmp = new int[8];

            this.apdat_.DrawWindow (g, width, height, 0, title);

            this.drawWindow_tmp [0] = 120 - height / 2 + 16;
            this.drawWindow_tmp [3] = 120 - width / 2;
            this.drawWindow_tmp [1] = this.drawWindow_tmp [3] + width;
            this.drawWindow_tmp [2] = this.drawWindow_tmp [0] + height - 16;
            this.drawWindow_tmp [7] = this.drawWindow_tmp [3] + sideSpace;
            this.drawWindow_tmp [5] = this.drawWindow_tmp [1] - sideSpace;
            this.drawWindow_tmp [4] = this.drawWindow_tmp [0] + topSpace;
            this.drawWindow_tmp [6] = this.drawWindow_tmp [2] - bottomSpace;

            // The inner box is drawn only when BitUtil.Check(flag, 4) holds, and it uses the
            // bounds computed in [4] to [7].
            if (BitUtil.Check (flag, 4))
                this.apdat_.DrawBox (g, this.drawWindow_tmp [7],
                                     this.drawWindow_tmp [4],
                                    this.drawWindow_tmp [5],
                                     this.drawWindow_tmp [6]);
            return this.drawWindow_tmp;
        }



        public override bool Finish()
        {
            // For these seven form types, SetBgmVolume is called before the base Finish runs.
            if (this.type_ == TYPE_EVENT
                || this.type_ == TYPE_DEPART_POLICY_EVENT_T
                || this.type_ == TYPE_TENANT_LVUP
                || this.type_ == TYPE_SALE_RESULT_RANKUP
                || this.type_ == TYPE_EVENT_EXPAND
                || this.type_ == TYPE_EVENT_NEWCUSTOMER
                || this.type_ == TYPE_EVENT_NEWREGULAR) {
                this.apdat_.SetBgmVolume ();
            }
            return base.Finish ();
        }


        /// <summary>
        /// Resume adds nothing and returns the result of the base Resume.
        /// </summary>
        public override bool Resume()
        {
            return base.Resume ();
        }
    }
}
